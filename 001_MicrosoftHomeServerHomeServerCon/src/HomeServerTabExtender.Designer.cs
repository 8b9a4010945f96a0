namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    partial class HomeServerTabExtender
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeServerTabExtender));
            this.NotificationsTabControl = new Microsoft.HomeServer.Controls.CustomTabControl();
            this.ActiveNotificationsPage = new System.Windows.Forms.TabPage();
            this.ActiveNotificationsListView = new System.Windows.Forms.ListView();
            this.DateCreatedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActiveSeverityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActiveTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActiveDescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ActiveSuppressedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.NotificationHistoryPage = new System.Windows.Forms.TabPage();
            this.NotificationHistoryListView = new System.Windows.Forms.ListView();
            this.ReportedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ClearedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SeverityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TitleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistoryPage = new System.Windows.Forms.TabPage();
            this.MessageHistoryListView = new System.Windows.Forms.ListView();
            this.MessageHistoryDateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistoryEventColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistorySeverityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistoryRecipientColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistoryTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistorySuccessColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.MessageHistoryTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ClientStatusPage = new System.Windows.Forms.TabPage();
            this.MacClientListView = new System.Windows.Forms.ListView();
            this.HostNameColumn = new System.Windows.Forms.ColumnHeader();
            this.BackupStatusColumn = new System.Windows.Forms.ColumnHeader();
            this.LastBackupAttemptColumn = new System.Windows.Forms.ColumnHeader();
            this.AvailableColumn = new System.Windows.Forms.ColumnHeader();
            this.LastUpdatedColumn = new System.Windows.Forms.ColumnHeader();
            this.consoleToolBar1 = new Microsoft.HomeServer.Controls.ConsoleToolBar();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.NumHistoryItemsToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.LicenseStatusLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton2 = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SelectedItemDetailsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.SelectedItemDescriptionTextTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SelectedItemIDTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemIDLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemSuppressedTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemSuppressedLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemSeverityTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemSeverityLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemDateClearedTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemDateClearedLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemDateCreatedTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemDateCreatedLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SelectedItemTitleTextLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SelectedItemTitleLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.NotificationsTabControl.SuspendLayout();
            this.ActiveNotificationsPage.SuspendLayout();
            this.NotificationHistoryPage.SuspendLayout();
            this.MessageHistoryPage.SuspendLayout();
            this.ClientStatusPage.SuspendLayout();
            this.consoleToolBar1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SelectedItemDetailsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // NotificationsTabControl
            // 
            this.NotificationsTabControl.Controls.Add(this.ActiveNotificationsPage);
            this.NotificationsTabControl.Controls.Add(this.NotificationHistoryPage);
            this.NotificationsTabControl.Controls.Add(this.MessageHistoryPage);
            this.NotificationsTabControl.Controls.Add(this.ClientStatusPage);
            this.NotificationsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotificationsTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.NotificationsTabControl.HeaderColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.NotificationsTabControl.HeaderFont = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationsTabControl.HeaderForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.NotificationsTabControl.Location = new System.Drawing.Point(0, 0);
            this.NotificationsTabControl.Name = "NotificationsTabControl";
            this.NotificationsTabControl.Padding = new System.Drawing.Point(8, 4);
            this.NotificationsTabControl.SelectedIndex = 0;
            this.NotificationsTabControl.Size = new System.Drawing.Size(982, 400);
            this.NotificationsTabControl.TabHeaderColor = System.Drawing.Color.FromArgb(228, 235, 243);
            this.NotificationsTabControl.TabIndex = 4;
            this.NotificationsTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.NotificationsTabControl_Selected);
            // 
            // ActiveNotificationsPage
            // 
            this.ActiveNotificationsPage.Controls.Add(this.ActiveNotificationsListView);
            this.ActiveNotificationsPage.Location = new System.Drawing.Point(4, 24);
            this.ActiveNotificationsPage.Name = "ActiveNotificationsPage";
            this.ActiveNotificationsPage.Padding = new System.Windows.Forms.Padding(3);
            this.ActiveNotificationsPage.Size = new System.Drawing.Size(974, 372);
            this.ActiveNotificationsPage.TabIndex = 0;
            this.ActiveNotificationsPage.Text = "Active Notifications";
            this.ActiveNotificationsPage.UseVisualStyleBackColor = true;
            // 
            // ActiveNotificationsListView
            // 
            this.ActiveNotificationsListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ActiveNotificationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DateCreatedColumnHeader,
            this.ActiveSeverityColumnHeader,
            this.ActiveTitleColumnHeader,
            this.ActiveDescriptionColumnHeader,
            this.ActiveSuppressedColumnHeader});
            this.ActiveNotificationsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActiveNotificationsListView.FullRowSelect = true;
            this.ActiveNotificationsListView.Location = new System.Drawing.Point(3, 3);
            this.ActiveNotificationsListView.MultiSelect = false;
            this.ActiveNotificationsListView.Name = "ActiveNotificationsListView";
            this.ActiveNotificationsListView.Size = new System.Drawing.Size(968, 366);
            this.ActiveNotificationsListView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.ActiveNotificationsListView.TabIndex = 0;
            this.ActiveNotificationsListView.UseCompatibleStateImageBehavior = false;
            this.ActiveNotificationsListView.View = System.Windows.Forms.View.Details;
            this.ActiveNotificationsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ActiveNotificationsListView_ColumnClick);
            this.ActiveNotificationsListView.SelectedIndexChanged += new System.EventHandler(this.ActiveNotificationsListView_SelectedIndexChanged);
            // 
            // DateCreatedColumnHeader
            // 
            this.DateCreatedColumnHeader.Text = "Date Created";
            this.DateCreatedColumnHeader.Width = 140;
            // 
            // ActiveSeverityColumnHeader
            // 
            this.ActiveSeverityColumnHeader.Text = "Severity";
            this.ActiveSeverityColumnHeader.Width = 70;
            // 
            // ActiveTitleColumnHeader
            // 
            this.ActiveTitleColumnHeader.Text = "Title";
            this.ActiveTitleColumnHeader.Width = 250;
            // 
            // ActiveDescriptionColumnHeader
            // 
            this.ActiveDescriptionColumnHeader.Text = "Description";
            this.ActiveDescriptionColumnHeader.Width = 400;
            // 
            // ActiveSuppressedColumnHeader
            // 
            this.ActiveSuppressedColumnHeader.Text = "Suppressed";
            this.ActiveSuppressedColumnHeader.Width = 90;
            // 
            // NotificationHistoryPage
            // 
            this.NotificationHistoryPage.Controls.Add(this.NotificationHistoryListView);
            this.NotificationHistoryPage.Location = new System.Drawing.Point(4, 24);
            this.NotificationHistoryPage.Name = "NotificationHistoryPage";
            this.NotificationHistoryPage.Padding = new System.Windows.Forms.Padding(3);
            this.NotificationHistoryPage.Size = new System.Drawing.Size(974, 372);
            this.NotificationHistoryPage.TabIndex = 1;
            this.NotificationHistoryPage.Text = "Notification History";
            this.NotificationHistoryPage.UseVisualStyleBackColor = true;
            // 
            // NotificationHistoryListView
            // 
            this.NotificationHistoryListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NotificationHistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ReportedColumnHeader,
            this.ClearedColumnHeader,
            this.SeverityColumnHeader,
            this.TitleColumnHeader,
            this.DescriptionColumnHeader});
            this.NotificationHistoryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotificationHistoryListView.FullRowSelect = true;
            this.NotificationHistoryListView.Location = new System.Drawing.Point(3, 3);
            this.NotificationHistoryListView.MultiSelect = false;
            this.NotificationHistoryListView.Name = "NotificationHistoryListView";
            this.NotificationHistoryListView.Size = new System.Drawing.Size(968, 366);
            this.NotificationHistoryListView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.NotificationHistoryListView.TabIndex = 1;
            this.NotificationHistoryListView.UseCompatibleStateImageBehavior = false;
            this.NotificationHistoryListView.View = System.Windows.Forms.View.Details;
            this.NotificationHistoryListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.NotificationHistoryListView_ColumnClick);
            this.NotificationHistoryListView.SelectedIndexChanged += new System.EventHandler(this.NotificationHistoryListView_SelectedIndexChanged);
            // 
            // ReportedColumnHeader
            // 
            this.ReportedColumnHeader.Text = "Date Created";
            this.ReportedColumnHeader.Width = 140;
            // 
            // ClearedColumnHeader
            // 
            this.ClearedColumnHeader.Text = "Date Cleared";
            this.ClearedColumnHeader.Width = 140;
            // 
            // SeverityColumnHeader
            // 
            this.SeverityColumnHeader.Text = "Severity";
            this.SeverityColumnHeader.Width = 70;
            // 
            // TitleColumnHeader
            // 
            this.TitleColumnHeader.Text = "Title";
            this.TitleColumnHeader.Width = 200;
            // 
            // DescriptionColumnHeader
            // 
            this.DescriptionColumnHeader.Text = "Description";
            this.DescriptionColumnHeader.Width = 418;
            // 
            // MessageHistoryPage
            // 
            this.MessageHistoryPage.Controls.Add(this.MessageHistoryListView);
            this.MessageHistoryPage.Location = new System.Drawing.Point(4, 24);
            this.MessageHistoryPage.Name = "MessageHistoryPage";
            this.MessageHistoryPage.Padding = new System.Windows.Forms.Padding(3);
            this.MessageHistoryPage.Size = new System.Drawing.Size(974, 372);
            this.MessageHistoryPage.TabIndex = 2;
            this.MessageHistoryPage.Text = "Message History";
            this.MessageHistoryPage.UseVisualStyleBackColor = true;
            // 
            // MessageHistoryListView
            // 
            this.MessageHistoryListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MessageHistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MessageHistoryDateColumnHeader,
            this.MessageHistoryEventColumnHeader,
            this.MessageHistorySeverityColumnHeader,
            this.MessageHistoryRecipientColumnHeader,
            this.MessageHistoryTypeColumnHeader,
            this.MessageHistorySuccessColumnHeader,
            this.MessageHistoryTitleColumnHeader});
            this.MessageHistoryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageHistoryListView.FullRowSelect = true;
            this.MessageHistoryListView.Location = new System.Drawing.Point(3, 3);
            this.MessageHistoryListView.MultiSelect = false;
            this.MessageHistoryListView.Name = "MessageHistoryListView";
            this.MessageHistoryListView.Size = new System.Drawing.Size(968, 366);
            this.MessageHistoryListView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.MessageHistoryListView.TabIndex = 0;
            this.MessageHistoryListView.UseCompatibleStateImageBehavior = false;
            this.MessageHistoryListView.View = System.Windows.Forms.View.Details;
            this.MessageHistoryListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.MessageHistoryListView_ColumnClick);
            this.MessageHistoryListView.SelectedIndexChanged += new System.EventHandler(this.MessageHistoryListView_SelectedIndexChanged);
            // 
            // MessageHistoryDateColumnHeader
            // 
            this.MessageHistoryDateColumnHeader.Text = "Send Date";
            this.MessageHistoryDateColumnHeader.Width = 140;
            // 
            // MessageHistoryEventColumnHeader
            // 
            this.MessageHistoryEventColumnHeader.Text = "Event";
            this.MessageHistoryEventColumnHeader.Width = 70;
            // 
            // MessageHistorySeverityColumnHeader
            // 
            this.MessageHistorySeverityColumnHeader.Text = "Severity";
            this.MessageHistorySeverityColumnHeader.Width = 70;
            // 
            // MessageHistoryRecipientColumnHeader
            // 
            this.MessageHistoryRecipientColumnHeader.Text = "Recipient";
            this.MessageHistoryRecipientColumnHeader.Width = 160;
            // 
            // MessageHistoryTypeColumnHeader
            // 
            this.MessageHistoryTypeColumnHeader.Text = "Type";
            // 
            // MessageHistorySuccessColumnHeader
            // 
            this.MessageHistorySuccessColumnHeader.Text = "Status";
            // 
            // MessageHistoryTitleColumnHeader
            // 
            this.MessageHistoryTitleColumnHeader.Text = "Message";
            this.MessageHistoryTitleColumnHeader.Width = 408;
            // 
            // ClientStatusPage
            // 
            this.ClientStatusPage.Controls.Add(this.MacClientListView);
            this.ClientStatusPage.Location = new System.Drawing.Point(4, 24);
            this.ClientStatusPage.Name = "ClientStatusPage";
            this.ClientStatusPage.Padding = new System.Windows.Forms.Padding(3);
            this.ClientStatusPage.Size = new System.Drawing.Size(974, 372);
            this.ClientStatusPage.TabIndex = 3;
            this.ClientStatusPage.Text = "Mac Clients";
            this.ClientStatusPage.UseVisualStyleBackColor = true;
            // 
            // MacClientListView
            // 
            this.MacClientListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MacClientListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HostNameColumn,
            this.BackupStatusColumn,
            this.LastBackupAttemptColumn,
            this.AvailableColumn,
            this.LastUpdatedColumn});
            this.MacClientListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MacClientListView.FullRowSelect = true;
            this.MacClientListView.Location = new System.Drawing.Point(3, 3);
            this.MacClientListView.MultiSelect = false;
            this.MacClientListView.Name = "MacClientListView";
            this.MacClientListView.Size = new System.Drawing.Size(968, 366);
            this.MacClientListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.MacClientListView.TabIndex = 0;
            this.MacClientListView.UseCompatibleStateImageBehavior = false;
            this.MacClientListView.View = System.Windows.Forms.View.Details;
            this.MacClientListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.MacClientListView_ColumnClick);
            this.MacClientListView.SelectedIndexChanged += new System.EventHandler(this.MacClientListView_SelectedIndexChanged);
            // 
            // HostNameColumn
            // 
            this.HostNameColumn.Text = "Host Name";
            this.HostNameColumn.Width = 200;
            // 
            // BackupStatusColumn
            // 
            this.BackupStatusColumn.Text = "Backup Status";
            this.BackupStatusColumn.Width = 180;
            // 
            // LastBackupAttemptColumn
            // 
            this.LastBackupAttemptColumn.Text = "Last Backup Attempt";
            this.LastBackupAttemptColumn.Width = 180;
            // 
            // AvailableColumn
            // 
            this.AvailableColumn.Text = "Available";
            this.AvailableColumn.Width = 120;
            // 
            // LastUpdatedColumn
            // 
            this.LastUpdatedColumn.Text = "Last Updated";
            this.LastUpdatedColumn.Width = 180;
            // 
            // consoleToolBar1
            // 
            this.consoleToolBar1.AutoSize = false;
            this.consoleToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("consoleToolBar1.BackgroundImage")));
            this.consoleToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.consoleToolBar1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.consoleToolBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripLabel1,
            this.NumHistoryItemsToolStripTextBox,
            this.toolStripLabel2,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.LicenseStatusLabel,
            this.toolStripButton2});
            this.consoleToolBar1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.consoleToolBar1.Location = new System.Drawing.Point(0, 0);
            this.consoleToolBar1.Name = "consoleToolBar1";
            this.consoleToolBar1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.consoleToolBar1.Size = new System.Drawing.Size(982, 31);
            this.consoleToolBar1.TabIndex = 0;
            this.consoleToolBar1.Text = "consoleToolBar1";
            this.consoleToolBar1.VisibleChanged += new System.EventHandler(this.consoleToolBar1_VisibleChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripButton1.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.gear;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(179, 28);
            this.toolStripButton1.Text = "Remote Notification Settings";
            this.toolStripButton1.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(45, 28);
            this.toolStripLabel1.Text = "Display";
            // 
            // NumHistoryItemsToolStripTextBox
            // 
            this.NumHistoryItemsToolStripTextBox.MaxLength = 500;
            this.NumHistoryItemsToolStripTextBox.Name = "NumHistoryItemsToolStripTextBox";
            this.NumHistoryItemsToolStripTextBox.Size = new System.Drawing.Size(30, 31);
            this.NumHistoryItemsToolStripTextBox.Text = "30";
            this.NumHistoryItemsToolStripTextBox.Leave += new System.EventHandler(this.NumHistoryItemsToolStripTextBox_Leave);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(113, 28);
            this.toolStripLabel2.Text = "items in history tabs";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // LicenseStatusLabel
            // 
            this.LicenseStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.LicenseStatusLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.LicenseStatusLabel.Name = "LicenseStatusLabel";
            this.LicenseStatusLabel.Size = new System.Drawing.Size(142, 28);
            this.LicenseStatusLabel.Text = "Unregistered Trial License";
            this.LicenseStatusLabel.Click += new System.EventHandler(this.LicenseStatusLabel_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripButton2.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.refresh;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStripButton2.Size = new System.Drawing.Size(113, 28);
            this.toolStripButton2.Text = "Refresh Data";
            this.toolStripButton2.Click += new System.EventHandler(this.RefreshDataButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.NotificationsTabControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SelectedItemDetailsGroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(982, 534);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 5;
            // 
            // SelectedItemDetailsGroupBox
            // 
            this.SelectedItemDetailsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDescriptionTextTextbox);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemIDTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemIDLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemSuppressedTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemSuppressedLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemSeverityTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemSeverityLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDateClearedTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDateClearedLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDateCreatedTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDateCreatedLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemDescriptionLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemTitleTextLabel);
            this.SelectedItemDetailsGroupBox.Controls.Add(this.SelectedItemTitleLabel);
            this.SelectedItemDetailsGroupBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.SelectedItemDetailsGroupBox.Location = new System.Drawing.Point(7, -2);
            this.SelectedItemDetailsGroupBox.Name = "SelectedItemDetailsGroupBox";
            this.SelectedItemDetailsGroupBox.Size = new System.Drawing.Size(971, 129);
            this.SelectedItemDetailsGroupBox.TabIndex = 0;
            this.SelectedItemDetailsGroupBox.TabStop = false;
            this.SelectedItemDetailsGroupBox.Text = "Selected Item Details";
            // 
            // SelectedItemDescriptionTextTextbox
            // 
            this.SelectedItemDescriptionTextTextbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.SelectedItemDescriptionTextTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SelectedItemDescriptionTextTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemDescriptionTextTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.SelectedItemDescriptionTextTextbox.Location = new System.Drawing.Point(465, 47);
            this.SelectedItemDescriptionTextTextbox.Multiline = true;
            this.SelectedItemDescriptionTextTextbox.Name = "SelectedItemDescriptionTextTextbox";
            this.SelectedItemDescriptionTextTextbox.ReadOnly = true;
            this.SelectedItemDescriptionTextTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SelectedItemDescriptionTextTextbox.Size = new System.Drawing.Size(500, 76);
            this.SelectedItemDescriptionTextTextbox.TabIndex = 3;
            this.SelectedItemDescriptionTextTextbox.Text = "XPVM1 has not been successfully backed up since 4/2/2010. Ensure that XPVM1 is turned on and connected to you network, or use \"Backup Now\" to back it up manually.";
            // 
            // SelectedItemIDTextLabel
            // 
            this.SelectedItemIDTextLabel.AutoSize = true;
            this.SelectedItemIDTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemIDTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemIDTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemIDTextLabel.Location = new System.Drawing.Point(97, 91);
            this.SelectedItemIDTextLabel.Name = "SelectedItemIDTextLabel";
            this.SelectedItemIDTextLabel.Size = new System.Drawing.Size(228, 13);
            this.SelectedItemIDTextLabel.TabIndex = 13;
            this.SelectedItemIDTextLabel.Text = "{6A295FE1-0E24-41e8-BDA2-06B586340536}";
            this.SelectedItemIDTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemIDTextLabel.UseMnemonic = false;
            // 
            // SelectedItemIDLabel
            // 
            this.SelectedItemIDLabel.AutoSize = true;
            this.SelectedItemIDLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemIDLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemIDLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemIDLabel.Location = new System.Drawing.Point(6, 91);
            this.SelectedItemIDLabel.Name = "SelectedItemIDLabel";
            this.SelectedItemIDLabel.Size = new System.Drawing.Size(23, 13);
            this.SelectedItemIDLabel.TabIndex = 12;
            this.SelectedItemIDLabel.Text = "ID:";
            this.SelectedItemIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemSuppressedTextLabel
            // 
            this.SelectedItemSuppressedTextLabel.AutoSize = true;
            this.SelectedItemSuppressedTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemSuppressedTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemSuppressedTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemSuppressedTextLabel.Location = new System.Drawing.Point(97, 76);
            this.SelectedItemSuppressedTextLabel.Name = "SelectedItemSuppressedTextLabel";
            this.SelectedItemSuppressedTextLabel.Size = new System.Drawing.Size(29, 13);
            this.SelectedItemSuppressedTextLabel.TabIndex = 11;
            this.SelectedItemSuppressedTextLabel.Text = "True";
            this.SelectedItemSuppressedTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemSuppressedTextLabel.UseMnemonic = false;
            // 
            // SelectedItemSuppressedLabel
            // 
            this.SelectedItemSuppressedLabel.AutoSize = true;
            this.SelectedItemSuppressedLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemSuppressedLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemSuppressedLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemSuppressedLabel.Location = new System.Drawing.Point(6, 76);
            this.SelectedItemSuppressedLabel.Name = "SelectedItemSuppressedLabel";
            this.SelectedItemSuppressedLabel.Size = new System.Drawing.Size(76, 13);
            this.SelectedItemSuppressedLabel.TabIndex = 10;
            this.SelectedItemSuppressedLabel.Text = "Suppressed:";
            this.SelectedItemSuppressedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemSeverityTextLabel
            // 
            this.SelectedItemSeverityTextLabel.AutoSize = true;
            this.SelectedItemSeverityTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemSeverityTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemSeverityTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemSeverityTextLabel.Location = new System.Drawing.Point(97, 61);
            this.SelectedItemSeverityTextLabel.Name = "SelectedItemSeverityTextLabel";
            this.SelectedItemSeverityTextLabel.Size = new System.Drawing.Size(42, 13);
            this.SelectedItemSeverityTextLabel.TabIndex = 9;
            this.SelectedItemSeverityTextLabel.Text = "ERROR";
            this.SelectedItemSeverityTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemSeverityTextLabel.UseMnemonic = false;
            // 
            // SelectedItemSeverityLabel
            // 
            this.SelectedItemSeverityLabel.AutoSize = true;
            this.SelectedItemSeverityLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemSeverityLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemSeverityLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemSeverityLabel.Location = new System.Drawing.Point(6, 61);
            this.SelectedItemSeverityLabel.Name = "SelectedItemSeverityLabel";
            this.SelectedItemSeverityLabel.Size = new System.Drawing.Size(58, 13);
            this.SelectedItemSeverityLabel.TabIndex = 8;
            this.SelectedItemSeverityLabel.Text = "Severity:";
            this.SelectedItemSeverityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemDateClearedTextLabel
            // 
            this.SelectedItemDateClearedTextLabel.AutoSize = true;
            this.SelectedItemDateClearedTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDateClearedTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemDateClearedTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemDateClearedTextLabel.Location = new System.Drawing.Point(97, 46);
            this.SelectedItemDateClearedTextLabel.Name = "SelectedItemDateClearedTextLabel";
            this.SelectedItemDateClearedTextLabel.Size = new System.Drawing.Size(110, 13);
            this.SelectedItemDateClearedTextLabel.TabIndex = 7;
            this.SelectedItemDateClearedTextLabel.Text = "12/07/2010 12:12:12";
            this.SelectedItemDateClearedTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemDateClearedTextLabel.UseMnemonic = false;
            // 
            // SelectedItemDateClearedLabel
            // 
            this.SelectedItemDateClearedLabel.AutoSize = true;
            this.SelectedItemDateClearedLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDateClearedLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemDateClearedLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemDateClearedLabel.Location = new System.Drawing.Point(6, 46);
            this.SelectedItemDateClearedLabel.Name = "SelectedItemDateClearedLabel";
            this.SelectedItemDateClearedLabel.Size = new System.Drawing.Size(83, 13);
            this.SelectedItemDateClearedLabel.TabIndex = 6;
            this.SelectedItemDateClearedLabel.Text = "Date Cleared:";
            this.SelectedItemDateClearedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemDateCreatedTextLabel
            // 
            this.SelectedItemDateCreatedTextLabel.AutoSize = true;
            this.SelectedItemDateCreatedTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDateCreatedTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemDateCreatedTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemDateCreatedTextLabel.Location = new System.Drawing.Point(97, 31);
            this.SelectedItemDateCreatedTextLabel.Name = "SelectedItemDateCreatedTextLabel";
            this.SelectedItemDateCreatedTextLabel.Size = new System.Drawing.Size(110, 13);
            this.SelectedItemDateCreatedTextLabel.TabIndex = 5;
            this.SelectedItemDateCreatedTextLabel.Text = "12/07/2010 12:12:12";
            this.SelectedItemDateCreatedTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemDateCreatedTextLabel.UseMnemonic = false;
            // 
            // SelectedItemDateCreatedLabel
            // 
            this.SelectedItemDateCreatedLabel.AutoSize = true;
            this.SelectedItemDateCreatedLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDateCreatedLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemDateCreatedLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemDateCreatedLabel.Location = new System.Drawing.Point(6, 31);
            this.SelectedItemDateCreatedLabel.Name = "SelectedItemDateCreatedLabel";
            this.SelectedItemDateCreatedLabel.Size = new System.Drawing.Size(85, 13);
            this.SelectedItemDateCreatedLabel.TabIndex = 4;
            this.SelectedItemDateCreatedLabel.Text = "Date Created:";
            this.SelectedItemDateCreatedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemDescriptionLabel
            // 
            this.SelectedItemDescriptionLabel.AutoSize = true;
            this.SelectedItemDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemDescriptionLabel.Location = new System.Drawing.Point(462, 31);
            this.SelectedItemDescriptionLabel.Name = "SelectedItemDescriptionLabel";
            this.SelectedItemDescriptionLabel.Size = new System.Drawing.Size(74, 13);
            this.SelectedItemDescriptionLabel.TabIndex = 2;
            this.SelectedItemDescriptionLabel.Text = "Description:";
            this.SelectedItemDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedItemTitleTextLabel
            // 
            this.SelectedItemTitleTextLabel.AutoSize = true;
            this.SelectedItemTitleTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemTitleTextLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.SelectedItemTitleTextLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemTitleTextLabel.Location = new System.Drawing.Point(97, 16);
            this.SelectedItemTitleTextLabel.Name = "SelectedItemTitleTextLabel";
            this.SelectedItemTitleTextLabel.Size = new System.Drawing.Size(133, 13);
            this.SelectedItemTitleTextLabel.TabIndex = 1;
            this.SelectedItemTitleTextLabel.Text = "Notification title goes here";
            this.SelectedItemTitleTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectedItemTitleTextLabel.UseMnemonic = false;
            // 
            // SelectedItemTitleLabel
            // 
            this.SelectedItemTitleLabel.AutoSize = true;
            this.SelectedItemTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.SelectedItemTitleLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SelectedItemTitleLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.SelectedItemTitleLabel.Location = new System.Drawing.Point(6, 16);
            this.SelectedItemTitleLabel.Name = "SelectedItemTitleLabel";
            this.SelectedItemTitleLabel.Size = new System.Drawing.Size(35, 13);
            this.SelectedItemTitleLabel.TabIndex = 0;
            this.SelectedItemTitleLabel.Text = "Title:";
            this.SelectedItemTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HomeServerTabExtender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.consoleToolBar1);
            this.DoubleBuffered = true;
            this.Name = "HomeServerTabExtender";
            this.Size = new System.Drawing.Size(982, 565);
            this.Load += new System.EventHandler(this.HomeServerTabExtender_Load);
            this.NotificationsTabControl.ResumeLayout(false);
            this.ActiveNotificationsPage.ResumeLayout(false);
            this.NotificationHistoryPage.ResumeLayout(false);
            this.MessageHistoryPage.ResumeLayout(false);
            this.ClientStatusPage.ResumeLayout(false);
            this.consoleToolBar1.ResumeLayout(false);
            this.consoleToolBar1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.SelectedItemDetailsGroupBox.ResumeLayout(false);
            this.SelectedItemDetailsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private Microsoft.HomeServer.Controls.ConsoleToolBar consoleToolBar1;
        private System.Windows.Forms.ListView NotificationHistoryListView;
        private System.Windows.Forms.ColumnHeader ReportedColumnHeader;
        private System.Windows.Forms.ColumnHeader SeverityColumnHeader;
        private System.Windows.Forms.ColumnHeader TitleColumnHeader;
        private System.Windows.Forms.ColumnHeader DescriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader ClearedColumnHeader;
        private Microsoft.HomeServer.Controls.CustomTabControl NotificationsTabControl;
        private System.Windows.Forms.TabPage ActiveNotificationsPage;
        private System.Windows.Forms.TabPage NotificationHistoryPage;
        private System.Windows.Forms.TabPage MessageHistoryPage;
        private System.Windows.Forms.ListView ActiveNotificationsListView;
        private System.Windows.Forms.ColumnHeader ActiveSeverityColumnHeader;
        private System.Windows.Forms.ColumnHeader ActiveTitleColumnHeader;
        private System.Windows.Forms.ColumnHeader ActiveDescriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader ActiveSuppressedColumnHeader;
        private System.Windows.Forms.ListView MessageHistoryListView;
        private System.Windows.Forms.ColumnHeader MessageHistoryDateColumnHeader;
        private System.Windows.Forms.ColumnHeader MessageHistoryTypeColumnHeader;
        private System.Windows.Forms.ColumnHeader MessageHistoryTitleColumnHeader;
        private System.Windows.Forms.ColumnHeader MessageHistoryRecipientColumnHeader;
        private System.Windows.Forms.ColumnHeader MessageHistoryEventColumnHeader;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ColumnHeader MessageHistorySeverityColumnHeader;
        private System.Windows.Forms.ColumnHeader MessageHistorySuccessColumnHeader;
        private System.Windows.Forms.ColumnHeader DateCreatedColumnHeader;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox NumHistoryItemsToolStripTextBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Microsoft.HomeServer.Controls.ConsoleToolBarButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel LicenseStatusLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Microsoft.HomeServer.Controls.PropertyPageGroupBox SelectedItemDetailsGroupBox;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemTitleLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox SelectedItemDescriptionTextTextbox;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemDescriptionLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemTitleTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemDateClearedTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemDateClearedLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemDateCreatedTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemDateCreatedLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemSeverityTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemSeverityLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemSuppressedTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemSuppressedLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel SelectedItemIDTextLabel;
        private Microsoft.HomeServer.Controls.WizardPageBoldLabel SelectedItemIDLabel;
        private System.Windows.Forms.TabPage ClientStatusPage;
        private System.Windows.Forms.ListView MacClientListView;
        private System.Windows.Forms.ColumnHeader HostNameColumn;
        private System.Windows.Forms.ColumnHeader BackupStatusColumn;
        private System.Windows.Forms.ColumnHeader AvailableColumn;
        private System.Windows.Forms.ColumnHeader LastBackupAttemptColumn;
        private System.Windows.Forms.ColumnHeader LastUpdatedColumn;
    }
}
