namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    partial class HomeServerSettingsExtender
    {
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
            this.RemoteNotificationSettingsPanel = new System.Windows.Forms.Panel();
            this.SettingsTabControl = new Microsoft.HomeServer.Controls.CustomTabControl();
            this.ReceivePage = new System.Windows.Forms.TabPage();
            this.SendPage = new System.Windows.Forms.TabPage();
            this.ConfigurePage = new System.Windows.Forms.TabPage();
            this.AboutPage = new System.Windows.Forms.TabPage();
            this.AdvancedPage = new System.Windows.Forms.TabPage();
            this.MacPage = new System.Windows.Forms.TabPage();
            this.RecipientsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.RecipientsListView = new Microsoft.HomeServer.Controls.FancyListView();
            this.RecipientAddButton = new Microsoft.HomeServer.Controls.QButton();
            this.RecipientEditButton = new Microsoft.HomeServer.Controls.QButton();
            this.RecipientDeleteButton = new Microsoft.HomeServer.Controls.QButton();
            this.RecipientTestButton = new Microsoft.HomeServer.Controls.QButton();
            this.SendSampleProgressBar = new Microsoft.HomeServer.Controls.StandardProgressBar();
            this.SendSampleStatusLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SenderGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.SenderNameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SenderNameTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SenderEmailLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SenderEmailTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SMTPServerGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.SMTPPresetsBoldLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SMTPPresetsComboBox = new Microsoft.HomeServer.Controls.WizardPageComboBox();
            this.UpdatePresetsButton = new Microsoft.HomeServer.Controls.QButton();
            this.SMTPPresetsDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.HostnameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SMTPHostTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.PortLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SMTPPortTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SMTPUseSSLCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.SMTPUseAuthCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.SMTPAuthGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.SMTPAuthUsernameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SMTPAuthUsernameTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SMTPAuthPasswordLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SMTPAuthPasswordTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SMTPStatusLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.GeneralSettingsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.ServiceEnabledCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.AutoUpdatesCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.HideSuppressedCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.propertyPageGroupBox1 = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.RSSEnableFeedCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.RSSAuthCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.RSSWebsiteInternalLinkLabel = new System.Windows.Forms.LinkLabel();
            this.RSSWebsiteExternalLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ReportsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.wizardPageFieldLabel3 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.ReportsHideSuppressedCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.ReportsHideAddInsDetailsCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.ReportsHideGoogleChartsInReports = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.ReportsFreeDiskPercentWarnLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.ReportsFreeDiskPercentWarnNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.ReportsFreeDiskPercentErrorLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.ReportsFreeDiskPercentErrorNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.AboutGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AboutVersionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.AboutReleaseDateLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.AboutCopyrightLinkLabel = new System.Windows.Forms.LinkLabel();
            this.DocumentationSupportLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SoftwareUpdateStatusGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.SoftwareUpdateStatusLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.SoftwareUpdateVersionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SoftwareUpdateDateLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.SoftwareUpdateMessageLabel = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.SoftwareUpdateDownloadButton = new Microsoft.HomeServer.Controls.QButton();
            this.LicenseGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.RegisteredNameLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.RegisteredEmailLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.RegisteredDateLabel = new Microsoft.HomeServer.Controls.WizardPageBoldLabel();
            this.GetLicenseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.EnterLicenseButton = new Microsoft.HomeServer.Controls.QButton();
            this.AdvancedGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.NotificationWindowLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.NotificationWindowNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.NotificationWindowDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.HistoryRetentionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.HistoryRetentionNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.HistoryRetentionDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.LogOutputCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.DeleteEverythingCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.DeleteEverythinglDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.wizardPageFieldLabel1 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.CreateDebugFileButton = new Microsoft.HomeServer.Controls.QButton();
            this.ServiceGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.ServiceLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.StartServiceButton = new Microsoft.HomeServer.Controls.QButton();
            this.MacSettingsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.MacAlertsEnabledCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.MacClientHealthNotificationThresholdsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.MacThresholdsDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.MacWarningLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.MacWarnThresholdNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.MacCriticalLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.MacErrorThresholdNumericUpDown = new Microsoft.HomeServer.Controls.QNumericUpDown();
            this.MacResetClientsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.wizardPageFieldLabel2 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.MacPurgeButton = new Microsoft.HomeServer.Controls.QButton();
            this.EnabledColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.TypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RecipientColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RecipientsRightClickMenu = new Microsoft.HomeServer.Controls.RightClickMenu();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.RemoteNotificationSettingsPanel.SuspendLayout();
            this.SettingsTabControl.SuspendLayout();
            this.ReceivePage.SuspendLayout();
            this.SendPage.SuspendLayout();
            this.ConfigurePage.SuspendLayout();
            this.AboutPage.SuspendLayout();
            this.AdvancedPage.SuspendLayout();
            this.MacPage.SuspendLayout();
            this.RecipientsGroupBox.SuspendLayout();
            this.SenderGroupBox.SuspendLayout();
            this.SMTPServerGroupBox.SuspendLayout();
            this.SMTPAuthGroupBox.SuspendLayout();
            this.GeneralSettingsGroupBox.SuspendLayout();
            this.propertyPageGroupBox1.SuspendLayout();
            this.ReportsGroupBox.SuspendLayout();
            this.AboutGroupBox.SuspendLayout();
            this.SoftwareUpdateStatusGroupBox.SuspendLayout();
            this.LicenseGroupBox.SuspendLayout();
            this.AdvancedGroupBox.SuspendLayout();
            this.ServiceGroupBox.SuspendLayout();
            this.MacSettingsGroupBox.SuspendLayout();
            this.MacClientHealthNotificationThresholdsGroupBox.SuspendLayout();
            this.MacResetClientsGroupBox.SuspendLayout();
            this.RecipientsRightClickMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsFreeDiskPercentWarnNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsFreeDiskPercentErrorNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationWindowNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryRetentionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MacWarnThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MacErrorThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // RemoteNotificationSettingsPanel
            // 
            this.RemoteNotificationSettingsPanel.Controls.Add(this.SettingsTabControl);
            this.RemoteNotificationSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RemoteNotificationSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.RemoteNotificationSettingsPanel.Name = "RemoteNotificationSettingsPanel";
            this.RemoteNotificationSettingsPanel.Size = new System.Drawing.Size(480, 500);
            this.RemoteNotificationSettingsPanel.VisibleChanged += new System.EventHandler(this.RemoteNotificationSettingsPanel_VisibleChanged);
            // 
            // SettingsTabControl
            // 
            this.SettingsTabControl.Controls.Add(this.ReceivePage);
            this.SettingsTabControl.Controls.Add(this.SendPage);
            this.SettingsTabControl.Controls.Add(this.ConfigurePage);
            this.SettingsTabControl.Controls.Add(this.AboutPage);
            this.SettingsTabControl.Controls.Add(this.AdvancedPage);
            this.SettingsTabControl.Controls.Add(this.MacPage);
            this.SettingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsTabControl.SelectedIndex = 0;
            this.SettingsTabControl.Location = new System.Drawing.Point(0, 0);
            this.SettingsTabControl.Name = "SettingsTabControl";
            this.SettingsTabControl.Size = new System.Drawing.Size(480, 500);
            this.SettingsTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.SettingsTabControl_Selected);
            // 
            // ReceivePage
            // 
            this.ReceivePage.Controls.Add(this.RecipientsGroupBox);
            this.ReceivePage.Padding = new System.Windows.Forms.Padding(3);
            this.ReceivePage.UseVisualStyleBackColor = true;
            this.ReceivePage.Location = new System.Drawing.Point(4, 22);
            this.ReceivePage.Name = "ReceivePage";
            this.ReceivePage.Size = new System.Drawing.Size(472, 474);
            this.ReceivePage.Text = "Receive";
            // 
            // SendPage
            // 
            this.SendPage.Controls.Add(this.SenderGroupBox);
            this.SendPage.Controls.Add(this.SMTPServerGroupBox);
            this.SendPage.Controls.Add(this.SMTPStatusLabel);
            this.SendPage.Padding = new System.Windows.Forms.Padding(3);
            this.SendPage.UseVisualStyleBackColor = true;
            this.SendPage.Location = new System.Drawing.Point(4, 22);
            this.SendPage.Name = "SendPage";
            this.SendPage.Size = new System.Drawing.Size(472, 474);
            this.SendPage.Text = "Send";
            // 
            // ConfigurePage
            // 
            this.ConfigurePage.Controls.Add(this.GeneralSettingsGroupBox);
            this.ConfigurePage.Controls.Add(this.propertyPageGroupBox1);
            this.ConfigurePage.Controls.Add(this.ReportsGroupBox);
            this.ConfigurePage.Padding = new System.Windows.Forms.Padding(3);
            this.ConfigurePage.UseVisualStyleBackColor = true;
            this.ConfigurePage.Location = new System.Drawing.Point(4, 22);
            this.ConfigurePage.Name = "ConfigurePage";
            this.ConfigurePage.Size = new System.Drawing.Size(472, 474);
            this.ConfigurePage.Text = "Configure";
            // 
            // AboutPage
            // 
            this.AboutPage.Controls.Add(this.AboutGroupBox);
            this.AboutPage.Controls.Add(this.SoftwareUpdateStatusGroupBox);
            this.AboutPage.Controls.Add(this.LicenseGroupBox);
            this.AboutPage.Padding = new System.Windows.Forms.Padding(3);
            this.AboutPage.UseVisualStyleBackColor = true;
            this.AboutPage.Location = new System.Drawing.Point(4, 22);
            this.AboutPage.Name = "AboutPage";
            this.AboutPage.Size = new System.Drawing.Size(472, 474);
            this.AboutPage.Text = "About";
            // 
            // AdvancedPage
            // 
            this.AdvancedPage.Controls.Add(this.AdvancedGroupBox);
            this.AdvancedPage.Controls.Add(this.ServiceGroupBox);
            this.AdvancedPage.Padding = new System.Windows.Forms.Padding(3);
            this.AdvancedPage.UseVisualStyleBackColor = true;
            this.AdvancedPage.Location = new System.Drawing.Point(4, 22);
            this.AdvancedPage.Name = "AdvancedPage";
            this.AdvancedPage.Size = new System.Drawing.Size(472, 474);
            this.AdvancedPage.Text = "Advanced";
            // 
            // MacPage
            // 
            this.MacPage.Controls.Add(this.MacSettingsGroupBox);
            this.MacPage.Controls.Add(this.MacClientHealthNotificationThresholdsGroupBox);
            this.MacPage.Controls.Add(this.MacResetClientsGroupBox);
            this.MacPage.Padding = new System.Windows.Forms.Padding(3);
            this.MacPage.UseVisualStyleBackColor = true;
            this.MacPage.Location = new System.Drawing.Point(4, 22);
            this.MacPage.Name = "MacPage";
            this.MacPage.Size = new System.Drawing.Size(472, 474);
            this.MacPage.Text = "Mac";
            // 
            // RecipientsGroupBox
            // 
            this.RecipientsGroupBox.Controls.Add(this.RecipientsListView);
            this.RecipientsGroupBox.Controls.Add(this.RecipientAddButton);
            this.RecipientsGroupBox.Controls.Add(this.RecipientEditButton);
            this.RecipientsGroupBox.Controls.Add(this.RecipientDeleteButton);
            this.RecipientsGroupBox.Controls.Add(this.RecipientTestButton);
            this.RecipientsGroupBox.Controls.Add(this.SendSampleProgressBar);
            this.RecipientsGroupBox.Controls.Add(this.SendSampleStatusLabel);
            this.RecipientsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RecipientsGroupBox.Location = new System.Drawing.Point(8, 8);
            this.RecipientsGroupBox.Name = "RecipientsGroupBox";
            this.RecipientsGroupBox.Size = new System.Drawing.Size(456, 440);
            this.RecipientsGroupBox.Text = "Recipients";
            // 
            // RecipientsListView
            // 
            this.RecipientsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EnabledColumnHeader,
            this.TypeColumnHeader,
            this.RecipientColumnHeader});
            this.RecipientsListView.ContextMenuStrip = this.RecipientsRightClickMenu;
            this.RecipientsListView.FullRowSelect = true;
            this.RecipientsListView.HideSelection = false;
            this.RecipientsListView.MultiSelect = false;
            this.RecipientsListView.UseCompatibleStateImageBehavior = false;
            this.RecipientsListView.View = System.Windows.Forms.View.Details;
            this.RecipientsListView.Location = new System.Drawing.Point(10, 20);
            this.RecipientsListView.Name = "RecipientsListView";
            this.RecipientsListView.Size = new System.Drawing.Size(436, 300);
            this.RecipientsListView.DoubleClick += new System.EventHandler(this.RecipientsListView_DoubleClick);
            this.RecipientsListView.SelectedIndexChanged += new System.EventHandler(this.RecipientsListView_SelectedIndexChanged);
            this.RecipientsListView.VisibleChanged += new System.EventHandler(this.RecipientsListView_VisibleChanged);
            // 
            // RecipientAddButton
            // 
            this.RecipientAddButton.Location = new System.Drawing.Point(10, 330);
            this.RecipientAddButton.Name = "RecipientAddButton";
            this.RecipientAddButton.Size = new System.Drawing.Size(75, 23);
            this.RecipientAddButton.Text = "Add";
            this.RecipientAddButton.Click += new System.EventHandler(this.RecipientAddButton_Click);
            // 
            // RecipientEditButton
            // 
            this.RecipientEditButton.Enabled = false;
            this.RecipientEditButton.Location = new System.Drawing.Point(91, 330);
            this.RecipientEditButton.Name = "RecipientEditButton";
            this.RecipientEditButton.Size = new System.Drawing.Size(75, 23);
            this.RecipientEditButton.Text = "Edit";
            this.RecipientEditButton.Click += new System.EventHandler(this.RecipientEditButton_Click);
            // 
            // RecipientDeleteButton
            // 
            this.RecipientDeleteButton.Enabled = false;
            this.RecipientDeleteButton.Location = new System.Drawing.Point(172, 330);
            this.RecipientDeleteButton.Name = "RecipientDeleteButton";
            this.RecipientDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.RecipientDeleteButton.Text = "Delete";
            this.RecipientDeleteButton.Click += new System.EventHandler(this.RecipientDeleteButton_Click);
            // 
            // RecipientTestButton
            // 
            this.RecipientTestButton.Enabled = false;
            this.RecipientTestButton.Location = new System.Drawing.Point(253, 330);
            this.RecipientTestButton.Name = "RecipientTestButton";
            this.RecipientTestButton.Size = new System.Drawing.Size(75, 23);
            this.RecipientTestButton.Text = "Test";
            this.RecipientTestButton.Click += new System.EventHandler(this.RecipientTestButton_Click);
            // 
            // SendSampleProgressBar
            // 
            this.SendSampleProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.SendSampleProgressBar.Visible = false;
            this.SendSampleProgressBar.Location = new System.Drawing.Point(253, 330);
            this.SendSampleProgressBar.Name = "SendSampleProgressBar";
            this.SendSampleProgressBar.Size = new System.Drawing.Size(193, 23);
            // 
            // SendSampleStatusLabel
            // 
            this.SendSampleStatusLabel.Visible = false;
            this.SendSampleStatusLabel.Location = new System.Drawing.Point(10, 362);
            this.SendSampleStatusLabel.Name = "SendSampleStatusLabel";
            this.SendSampleStatusLabel.Size = new System.Drawing.Size(436, 70);
            this.SendSampleStatusLabel.Text = "Test message status";
            // 
            // SenderGroupBox
            // 
            this.SenderGroupBox.Controls.Add(this.SenderNameLabel);
            this.SenderGroupBox.Controls.Add(this.SenderNameTextBox);
            this.SenderGroupBox.Controls.Add(this.SenderEmailLabel);
            this.SenderGroupBox.Controls.Add(this.SenderEmailTextBox);
            this.SenderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SenderGroupBox.Location = new System.Drawing.Point(8, 8);
            this.SenderGroupBox.Name = "SenderGroupBox";
            this.SenderGroupBox.Size = new System.Drawing.Size(456, 80);
            this.SenderGroupBox.Text = "Sender";
            // 
            // SenderNameLabel
            // 
            this.SenderNameLabel.AutoSize = true;
            this.SenderNameLabel.Location = new System.Drawing.Point(10, 24);
            this.SenderNameLabel.Name = "SenderNameLabel";
            this.SenderNameLabel.Text = "Sender name:";
            // 
            // SenderNameTextBox
            // 
            this.SenderNameTextBox.Location = new System.Drawing.Point(140, 21);
            this.SenderNameTextBox.Name = "SenderNameTextBox";
            this.SenderNameTextBox.Size = new System.Drawing.Size(300, 20);
            this.SenderNameTextBox.TextChanged += new System.EventHandler(this.SenderNameTextBox_TextChanged);
            // 
            // SenderEmailLabel
            // 
            this.SenderEmailLabel.AutoSize = true;
            this.SenderEmailLabel.Location = new System.Drawing.Point(10, 50);
            this.SenderEmailLabel.Name = "SenderEmailLabel";
            this.SenderEmailLabel.Text = "Sender email address:";
            // 
            // SenderEmailTextBox
            // 
            this.SenderEmailTextBox.Location = new System.Drawing.Point(140, 47);
            this.SenderEmailTextBox.Name = "SenderEmailTextBox";
            this.SenderEmailTextBox.Size = new System.Drawing.Size(300, 20);
            this.SenderEmailTextBox.TextChanged += new System.EventHandler(this.SenderEmailTextBox_TextChanged);
            // 
            // SMTPServerGroupBox
            // 
            this.SMTPServerGroupBox.Controls.Add(this.SMTPPresetsBoldLabel);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPPresetsComboBox);
            this.SMTPServerGroupBox.Controls.Add(this.UpdatePresetsButton);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPPresetsDescriptionLabel);
            this.SMTPServerGroupBox.Controls.Add(this.HostnameLabel);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPHostTextbox);
            this.SMTPServerGroupBox.Controls.Add(this.PortLabel);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPPortTextbox);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPUseSSLCheckbox);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPUseAuthCheckbox);
            this.SMTPServerGroupBox.Controls.Add(this.SMTPAuthGroupBox);
            this.SMTPServerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SMTPServerGroupBox.Location = new System.Drawing.Point(8, 94);
            this.SMTPServerGroupBox.Name = "SMTPServerGroupBox";
            this.SMTPServerGroupBox.Size = new System.Drawing.Size(456, 260);
            this.SMTPServerGroupBox.Text = "SMTP Server";
            // 
            // SMTPPresetsBoldLabel
            // 
            this.SMTPPresetsBoldLabel.AutoSize = true;
            this.SMTPPresetsBoldLabel.Location = new System.Drawing.Point(10, 24);
            this.SMTPPresetsBoldLabel.Name = "SMTPPresetsBoldLabel";
            this.SMTPPresetsBoldLabel.Text = "Preset:";
            // 
            // SMTPPresetsComboBox
            // 
            this.SMTPPresetsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SMTPPresetsComboBox.Location = new System.Drawing.Point(140, 21);
            this.SMTPPresetsComboBox.Name = "SMTPPresetsComboBox";
            this.SMTPPresetsComboBox.Size = new System.Drawing.Size(200, 21);
            this.SMTPPresetsComboBox.SelectedIndexChanged += new System.EventHandler(this.SMTPPresetsComboBox_SelectedIndexChanged);
            // 
            // UpdatePresetsButton
            // 
            this.UpdatePresetsButton.Location = new System.Drawing.Point(346, 20);
            this.UpdatePresetsButton.Name = "UpdatePresetsButton";
            this.UpdatePresetsButton.Size = new System.Drawing.Size(100, 23);
            this.UpdatePresetsButton.Text = "Update Presets";
            this.UpdatePresetsButton.Click += new System.EventHandler(this.UpdatePresetsButton_Click);
            // 
            // SMTPPresetsDescriptionLabel
            // 
            this.SMTPPresetsDescriptionLabel.Location = new System.Drawing.Point(10, 48);
            this.SMTPPresetsDescriptionLabel.Name = "SMTPPresetsDescriptionLabel";
            this.SMTPPresetsDescriptionLabel.Size = new System.Drawing.Size(436, 28);
            this.SMTPPresetsDescriptionLabel.Text = "Choose a preset for your email provider to fill in the server settings below.";
            // 
            // HostnameLabel
            // 
            this.HostnameLabel.AutoSize = true;
            this.HostnameLabel.Location = new System.Drawing.Point(10, 84);
            this.HostnameLabel.Name = "HostnameLabel";
            this.HostnameLabel.Text = "SMTP server:";
            // 
            // SMTPHostTextbox
            // 
            this.SMTPHostTextbox.Location = new System.Drawing.Point(140, 81);
            this.SMTPHostTextbox.Name = "SMTPHostTextbox";
            this.SMTPHostTextbox.Size = new System.Drawing.Size(300, 20);
            this.SMTPHostTextbox.TextChanged += new System.EventHandler(this.SMTPHostTextbox_TextChanged);
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Location = new System.Drawing.Point(10, 110);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Text = "Port:";
            // 
            // SMTPPortTextbox
            // 
            this.SMTPPortTextbox.Location = new System.Drawing.Point(140, 107);
            this.SMTPPortTextbox.Name = "SMTPPortTextbox";
            this.SMTPPortTextbox.Size = new System.Drawing.Size(60, 20);
            this.SMTPPortTextbox.TextChanged += new System.EventHandler(this.SMTPPortTextbox_TextChanged);
            // 
            // SMTPUseSSLCheckbox
            // 
            this.SMTPUseSSLCheckbox.AutoSize = true;
            this.SMTPUseSSLCheckbox.Location = new System.Drawing.Point(220, 108);
            this.SMTPUseSSLCheckbox.Name = "SMTPUseSSLCheckbox";
            this.SMTPUseSSLCheckbox.Text = "Use SSL";
            this.SMTPUseSSLCheckbox.CheckedChanged += new System.EventHandler(this.SMTPuseSSLCheckbox_CheckedChanged);
            // 
            // SMTPUseAuthCheckbox
            // 
            this.SMTPUseAuthCheckbox.AutoSize = true;
            this.SMTPUseAuthCheckbox.Location = new System.Drawing.Point(10, 136);
            this.SMTPUseAuthCheckbox.Name = "SMTPUseAuthCheckbox";
            this.SMTPUseAuthCheckbox.Text = "Server requires authentication";
            this.SMTPUseAuthCheckbox.CheckedChanged += new System.EventHandler(this.SMTPUseAuthCheckbox_CheckedChanged);
            // 
            // SMTPAuthGroupBox
            // 
            this.SMTPAuthGroupBox.Controls.Add(this.SMTPAuthUsernameLabel);
            this.SMTPAuthGroupBox.Controls.Add(this.SMTPAuthUsernameTextbox);
            this.SMTPAuthGroupBox.Controls.Add(this.SMTPAuthPasswordLabel);
            this.SMTPAuthGroupBox.Controls.Add(this.SMTPAuthPasswordTextbox);
            this.SMTPAuthGroupBox.Enabled = false;
            this.SMTPAuthGroupBox.Location = new System.Drawing.Point(10, 160);
            this.SMTPAuthGroupBox.Name = "SMTPAuthGroupBox";
            this.SMTPAuthGroupBox.Size = new System.Drawing.Size(436, 88);
            this.SMTPAuthGroupBox.Text = "Authentication";
            // 
            // SMTPAuthUsernameLabel
            // 
            this.SMTPAuthUsernameLabel.AutoSize = true;
            this.SMTPAuthUsernameLabel.Location = new System.Drawing.Point(10, 26);
            this.SMTPAuthUsernameLabel.Name = "SMTPAuthUsernameLabel";
            this.SMTPAuthUsernameLabel.Text = "User name:";
            // 
            // SMTPAuthUsernameTextbox
            // 
            this.SMTPAuthUsernameTextbox.Location = new System.Drawing.Point(130, 23);
            this.SMTPAuthUsernameTextbox.Name = "SMTPAuthUsernameTextbox";
            this.SMTPAuthUsernameTextbox.Size = new System.Drawing.Size(296, 20);
            this.SMTPAuthUsernameTextbox.TextChanged += new System.EventHandler(this.SMTPAuthUsernameTextbox_TextChanged);
            // 
            // SMTPAuthPasswordLabel
            // 
            this.SMTPAuthPasswordLabel.AutoSize = true;
            this.SMTPAuthPasswordLabel.Location = new System.Drawing.Point(10, 54);
            this.SMTPAuthPasswordLabel.Name = "SMTPAuthPasswordLabel";
            this.SMTPAuthPasswordLabel.Text = "Password:";
            // 
            // SMTPAuthPasswordTextbox
            // 
            this.SMTPAuthPasswordTextbox.UseSystemPasswordChar = true;
            this.SMTPAuthPasswordTextbox.Location = new System.Drawing.Point(130, 51);
            this.SMTPAuthPasswordTextbox.Name = "SMTPAuthPasswordTextbox";
            this.SMTPAuthPasswordTextbox.Size = new System.Drawing.Size(296, 20);
            this.SMTPAuthPasswordTextbox.TextChanged += new System.EventHandler(this.SMTPAuthPasswordTextbox_TextChanged);
            // 
            // SMTPStatusLabel
            // 
            this.SMTPStatusLabel.Location = new System.Drawing.Point(14, 362);
            this.SMTPStatusLabel.Name = "SMTPStatusLabel";
            this.SMTPStatusLabel.Size = new System.Drawing.Size(450, 40);
            this.SMTPStatusLabel.Text = "Status of the required fields";
            // 
            // GeneralSettingsGroupBox
            // 
            this.GeneralSettingsGroupBox.Controls.Add(this.ServiceEnabledCheckBox);
            this.GeneralSettingsGroupBox.Controls.Add(this.AutoUpdatesCheckBox);
            this.GeneralSettingsGroupBox.Controls.Add(this.HideSuppressedCheckbox);
            this.GeneralSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GeneralSettingsGroupBox.Location = new System.Drawing.Point(8, 8);
            this.GeneralSettingsGroupBox.Name = "GeneralSettingsGroupBox";
            this.GeneralSettingsGroupBox.Size = new System.Drawing.Size(456, 96);
            this.GeneralSettingsGroupBox.Text = "General";
            // 
            // ServiceEnabledCheckBox
            // 
            this.ServiceEnabledCheckBox.AutoSize = true;
            this.ServiceEnabledCheckBox.Location = new System.Drawing.Point(10, 20);
            this.ServiceEnabledCheckBox.Name = "ServiceEnabledCheckBox";
            this.ServiceEnabledCheckBox.Text = "Enable the Remote Notification service";
            this.ServiceEnabledCheckBox.CheckedChanged += new System.EventHandler(this.ServiceEnabledCheckBox_CheckedChanged);
            // 
            // AutoUpdatesCheckBox
            // 
            this.AutoUpdatesCheckBox.AutoSize = true;
            this.AutoUpdatesCheckBox.Location = new System.Drawing.Point(10, 44);
            this.AutoUpdatesCheckBox.Name = "AutoUpdatesCheckBox";
            this.AutoUpdatesCheckBox.Text = "Check for software updates automatically";
            this.AutoUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.AutoUpdatesCheckBox_CheckedChanged);
            // 
            // HideSuppressedCheckbox
            // 
            this.HideSuppressedCheckbox.AutoSize = true;
            this.HideSuppressedCheckbox.Location = new System.Drawing.Point(10, 68);
            this.HideSuppressedCheckbox.Name = "HideSuppressedCheckbox";
            this.HideSuppressedCheckbox.Text = "Hide suppressed notifications in the console";
            this.HideSuppressedCheckbox.CheckedChanged += new System.EventHandler(this.HideSuppressedCheckbox_CheckedChanged);
            // 
            // propertyPageGroupBox1
            // 
            this.propertyPageGroupBox1.Controls.Add(this.RSSEnableFeedCheckBox);
            this.propertyPageGroupBox1.Controls.Add(this.RSSAuthCheckBox);
            this.propertyPageGroupBox1.Controls.Add(this.RSSWebsiteInternalLinkLabel);
            this.propertyPageGroupBox1.Controls.Add(this.RSSWebsiteExternalLinkLabel);
            this.propertyPageGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyPageGroupBox1.Location = new System.Drawing.Point(8, 110);
            this.propertyPageGroupBox1.Name = "propertyPageGroupBox1";
            this.propertyPageGroupBox1.Size = new System.Drawing.Size(456, 110);
            this.propertyPageGroupBox1.Text = "RSS Feed";
            // 
            // RSSEnableFeedCheckBox
            // 
            this.RSSEnableFeedCheckBox.AutoSize = true;
            this.RSSEnableFeedCheckBox.Location = new System.Drawing.Point(10, 20);
            this.RSSEnableFeedCheckBox.Name = "RSSEnableFeedCheckBox";
            this.RSSEnableFeedCheckBox.Text = "Publish notifications as an RSS feed";
            this.RSSEnableFeedCheckBox.CheckedChanged += new System.EventHandler(this.RSSEnableFeedCheckBox_CheckedChanged);
            // 
            // RSSAuthCheckBox
            // 
            this.RSSAuthCheckBox.AutoSize = true;
            this.RSSAuthCheckBox.Location = new System.Drawing.Point(10, 44);
            this.RSSAuthCheckBox.Name = "RSSAuthCheckBox";
            this.RSSAuthCheckBox.Text = "Require a user name and password for the feed (HTTPS)";
            this.RSSAuthCheckBox.CheckedChanged += new System.EventHandler(this.RSSAuthCheckBox_CheckedChanged);
            // 
            // RSSWebsiteInternalLinkLabel
            // 
            this.RSSWebsiteInternalLinkLabel.AutoSize = true;
            this.RSSWebsiteInternalLinkLabel.Location = new System.Drawing.Point(10, 68);
            this.RSSWebsiteInternalLinkLabel.Name = "RSSWebsiteInternalLinkLabel";
            this.RSSWebsiteInternalLinkLabel.Text = "Feed address at home";
            this.RSSWebsiteInternalLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RSSWebsiteInternalLinkLabel_LinkClicked);
            // 
            // RSSWebsiteExternalLinkLabel
            // 
            this.RSSWebsiteExternalLinkLabel.AutoSize = true;
            this.RSSWebsiteExternalLinkLabel.Location = new System.Drawing.Point(10, 88);
            this.RSSWebsiteExternalLinkLabel.Name = "RSSWebsiteExternalLinkLabel";
            this.RSSWebsiteExternalLinkLabel.Text = "Feed address through Remote Access";
            this.RSSWebsiteExternalLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RSSWebsiteExternalLinkLabel_LinkClicked);
            // 
            // ReportsGroupBox
            // 
            this.ReportsGroupBox.Controls.Add(this.wizardPageFieldLabel3);
            this.ReportsGroupBox.Controls.Add(this.ReportsHideSuppressedCheckbox);
            this.ReportsGroupBox.Controls.Add(this.ReportsHideAddInsDetailsCheckbox);
            this.ReportsGroupBox.Controls.Add(this.ReportsHideGoogleChartsInReports);
            this.ReportsGroupBox.Controls.Add(this.ReportsFreeDiskPercentWarnLabel);
            this.ReportsGroupBox.Controls.Add(this.ReportsFreeDiskPercentWarnNumericUpDown);
            this.ReportsGroupBox.Controls.Add(this.ReportsFreeDiskPercentErrorLabel);
            this.ReportsGroupBox.Controls.Add(this.ReportsFreeDiskPercentErrorNumericUpDown);
            this.ReportsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportsGroupBox.Location = new System.Drawing.Point(8, 226);
            this.ReportsGroupBox.Name = "ReportsGroupBox";
            this.ReportsGroupBox.Size = new System.Drawing.Size(456, 170);
            this.ReportsGroupBox.Text = "Reports";
            // 
            // wizardPageFieldLabel3
            // 
            this.wizardPageFieldLabel3.AutoSize = true;
            this.wizardPageFieldLabel3.Location = new System.Drawing.Point(10, 18);
            this.wizardPageFieldLabel3.Name = "wizardPageFieldLabel3";
            this.wizardPageFieldLabel3.Text = "Options of the daily summary report:";
            // 
            // ReportsHideSuppressedCheckbox
            // 
            this.ReportsHideSuppressedCheckbox.AutoSize = true;
            this.ReportsHideSuppressedCheckbox.Location = new System.Drawing.Point(10, 38);
            this.ReportsHideSuppressedCheckbox.Name = "ReportsHideSuppressedCheckbox";
            this.ReportsHideSuppressedCheckbox.Text = "Leave suppressed notifications out of reports";
            this.ReportsHideSuppressedCheckbox.CheckedChanged += new System.EventHandler(this.ReportsHideSuppressedCheckbox_CheckedChanged);
            // 
            // ReportsHideAddInsDetailsCheckbox
            // 
            this.ReportsHideAddInsDetailsCheckbox.AutoSize = true;
            this.ReportsHideAddInsDetailsCheckbox.Location = new System.Drawing.Point(10, 60);
            this.ReportsHideAddInsDetailsCheckbox.Name = "ReportsHideAddInsDetailsCheckbox";
            this.ReportsHideAddInsDetailsCheckbox.Text = "Leave add-in details out of reports";
            this.ReportsHideAddInsDetailsCheckbox.CheckedChanged += new System.EventHandler(this.ReportsHideAddInsDetailsCheckbox_CheckedChanged);
            // 
            // ReportsHideGoogleChartsInReports
            // 
            this.ReportsHideGoogleChartsInReports.AutoSize = true;
            this.ReportsHideGoogleChartsInReports.Location = new System.Drawing.Point(10, 82);
            this.ReportsHideGoogleChartsInReports.Name = "ReportsHideGoogleChartsInReports";
            this.ReportsHideGoogleChartsInReports.Text = "Leave charts out of HTML reports";
            // 
            // ReportsFreeDiskPercentWarnLabel
            // 
            this.ReportsFreeDiskPercentWarnLabel.AutoSize = true;
            this.ReportsFreeDiskPercentWarnLabel.Location = new System.Drawing.Point(10, 112);
            this.ReportsFreeDiskPercentWarnLabel.Name = "ReportsFreeDiskPercentWarnLabel";
            this.ReportsFreeDiskPercentWarnLabel.Text = "Warning when free disk space is below (%):";
            // 
            // ReportsFreeDiskPercentWarnNumericUpDown
            // 
            this.ReportsFreeDiskPercentWarnNumericUpDown.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.ReportsFreeDiskPercentWarnNumericUpDown.Location = new System.Drawing.Point(300, 110);
            this.ReportsFreeDiskPercentWarnNumericUpDown.Name = "ReportsFreeDiskPercentWarnNumericUpDown";
            this.ReportsFreeDiskPercentWarnNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.ReportsFreeDiskPercentWarnNumericUpDown.ValueChanged += new System.EventHandler(this.ReportsFreeDiskPercentWarnNumericUpDown_ValueChanged);
            // 
            // ReportsFreeDiskPercentErrorLabel
            // 
            this.ReportsFreeDiskPercentErrorLabel.AutoSize = true;
            this.ReportsFreeDiskPercentErrorLabel.Location = new System.Drawing.Point(10, 138);
            this.ReportsFreeDiskPercentErrorLabel.Name = "ReportsFreeDiskPercentErrorLabel";
            this.ReportsFreeDiskPercentErrorLabel.Text = "Error when free disk space is below (%):";
            // 
            // ReportsFreeDiskPercentErrorNumericUpDown
            // 
            this.ReportsFreeDiskPercentErrorNumericUpDown.Maximum = new decimal(new int[] {99, 0, 0, 0});
            this.ReportsFreeDiskPercentErrorNumericUpDown.Location = new System.Drawing.Point(300, 136);
            this.ReportsFreeDiskPercentErrorNumericUpDown.Name = "ReportsFreeDiskPercentErrorNumericUpDown";
            this.ReportsFreeDiskPercentErrorNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.ReportsFreeDiskPercentErrorNumericUpDown.ValueChanged += new System.EventHandler(this.ReportsFreeDiskPercentErrorNumericUpDown_ValueChanged);
            // 
            // AboutGroupBox
            // 
            this.AboutGroupBox.Controls.Add(this.pictureBox1);
            this.AboutGroupBox.Controls.Add(this.AboutVersionLabel);
            this.AboutGroupBox.Controls.Add(this.AboutReleaseDateLabel);
            this.AboutGroupBox.Controls.Add(this.AboutCopyrightLinkLabel);
            this.AboutGroupBox.Controls.Add(this.DocumentationSupportLinkLabel);
            this.AboutGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AboutGroupBox.Location = new System.Drawing.Point(8, 8);
            this.AboutGroupBox.Name = "AboutGroupBox";
            this.AboutGroupBox.Size = new System.Drawing.Size(456, 120);
            this.AboutGroupBox.Text = "About Remote Notification";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.RemoteNotification_32;
            this.pictureBox1.Location = new System.Drawing.Point(10, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            // 
            // AboutVersionLabel
            // 
            this.AboutVersionLabel.AutoSize = true;
            this.AboutVersionLabel.Location = new System.Drawing.Point(52, 22);
            this.AboutVersionLabel.Name = "AboutVersionLabel";
            this.AboutVersionLabel.Text = "Version:";
            // 
            // AboutReleaseDateLabel
            // 
            this.AboutReleaseDateLabel.AutoSize = true;
            this.AboutReleaseDateLabel.Location = new System.Drawing.Point(52, 42);
            this.AboutReleaseDateLabel.Name = "AboutReleaseDateLabel";
            this.AboutReleaseDateLabel.Text = "Release Date:";
            // 
            // AboutCopyrightLinkLabel
            // 
            this.AboutCopyrightLinkLabel.AutoSize = true;
            this.AboutCopyrightLinkLabel.Location = new System.Drawing.Point(52, 66);
            this.AboutCopyrightLinkLabel.Name = "AboutCopyrightLinkLabel";
            this.AboutCopyrightLinkLabel.Text = "Copyright and web site";
            this.AboutCopyrightLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AboutCopyrightLinkLabel_LinkClicked);
            // 
            // DocumentationSupportLinkLabel
            // 
            this.DocumentationSupportLinkLabel.AutoSize = true;
            this.DocumentationSupportLinkLabel.Location = new System.Drawing.Point(52, 90);
            this.DocumentationSupportLinkLabel.Name = "DocumentationSupportLinkLabel";
            this.DocumentationSupportLinkLabel.Text = "Documentation and support";
            this.DocumentationSupportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DocumentationSupportLinkLabel_LinkClicked);
            // 
            // SoftwareUpdateStatusGroupBox
            // 
            this.SoftwareUpdateStatusGroupBox.Controls.Add(this.SoftwareUpdateStatusLabel);
            this.SoftwareUpdateStatusGroupBox.Controls.Add(this.SoftwareUpdateVersionLabel);
            this.SoftwareUpdateStatusGroupBox.Controls.Add(this.SoftwareUpdateDateLabel);
            this.SoftwareUpdateStatusGroupBox.Controls.Add(this.SoftwareUpdateMessageLabel);
            this.SoftwareUpdateStatusGroupBox.Controls.Add(this.SoftwareUpdateDownloadButton);
            this.SoftwareUpdateStatusGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftwareUpdateStatusGroupBox.Location = new System.Drawing.Point(8, 134);
            this.SoftwareUpdateStatusGroupBox.Name = "SoftwareUpdateStatusGroupBox";
            this.SoftwareUpdateStatusGroupBox.Size = new System.Drawing.Size(456, 150);
            this.SoftwareUpdateStatusGroupBox.Text = "Software Update";
            // 
            // SoftwareUpdateStatusLabel
            // 
            this.SoftwareUpdateStatusLabel.AutoSize = true;
            this.SoftwareUpdateStatusLabel.Location = new System.Drawing.Point(10, 22);
            this.SoftwareUpdateStatusLabel.Name = "SoftwareUpdateStatusLabel";
            this.SoftwareUpdateStatusLabel.Text = "Update status";
            // 
            // SoftwareUpdateVersionLabel
            // 
            this.SoftwareUpdateVersionLabel.AutoSize = true;
            this.SoftwareUpdateVersionLabel.Visible = false;
            this.SoftwareUpdateVersionLabel.Location = new System.Drawing.Point(10, 22);
            this.SoftwareUpdateVersionLabel.Name = "SoftwareUpdateVersionLabel";
            this.SoftwareUpdateVersionLabel.Text = "New version";
            // 
            // SoftwareUpdateDateLabel
            // 
            this.SoftwareUpdateDateLabel.AutoSize = true;
            this.SoftwareUpdateDateLabel.Visible = false;
            this.SoftwareUpdateDateLabel.Location = new System.Drawing.Point(10, 42);
            this.SoftwareUpdateDateLabel.Name = "SoftwareUpdateDateLabel";
            this.SoftwareUpdateDateLabel.Text = "Release date of the new version";
            // 
            // SoftwareUpdateMessageLabel
            // 
            this.SoftwareUpdateMessageLabel.Multiline = true;
            this.SoftwareUpdateMessageLabel.ReadOnly = true;
            this.SoftwareUpdateMessageLabel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SoftwareUpdateMessageLabel.Visible = false;
            this.SoftwareUpdateMessageLabel.Location = new System.Drawing.Point(10, 62);
            this.SoftwareUpdateMessageLabel.Name = "SoftwareUpdateMessageLabel";
            this.SoftwareUpdateMessageLabel.Size = new System.Drawing.Size(436, 52);
            // 
            // SoftwareUpdateDownloadButton
            // 
            this.SoftwareUpdateDownloadButton.Visible = false;
            this.SoftwareUpdateDownloadButton.Location = new System.Drawing.Point(10, 120);
            this.SoftwareUpdateDownloadButton.Name = "SoftwareUpdateDownloadButton";
            this.SoftwareUpdateDownloadButton.Size = new System.Drawing.Size(120, 23);
            this.SoftwareUpdateDownloadButton.Text = "Download Update";
            this.SoftwareUpdateDownloadButton.Click += new System.EventHandler(this.SoftwareUpdateDownloadButton_Click);
            // 
            // LicenseGroupBox
            // 
            this.LicenseGroupBox.Controls.Add(this.RegisteredNameLabel);
            this.LicenseGroupBox.Controls.Add(this.RegisteredEmailLabel);
            this.LicenseGroupBox.Controls.Add(this.RegisteredDateLabel);
            this.LicenseGroupBox.Controls.Add(this.GetLicenseLinkLabel);
            this.LicenseGroupBox.Controls.Add(this.EnterLicenseButton);
            this.LicenseGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseGroupBox.Location = new System.Drawing.Point(8, 290);
            this.LicenseGroupBox.Name = "LicenseGroupBox";
            this.LicenseGroupBox.Size = new System.Drawing.Size(456, 120);
            this.LicenseGroupBox.Text = "License";
            // 
            // RegisteredNameLabel
            // 
            this.RegisteredNameLabel.AutoSize = true;
            this.RegisteredNameLabel.Location = new System.Drawing.Point(10, 22);
            this.RegisteredNameLabel.Name = "RegisteredNameLabel";
            this.RegisteredNameLabel.Text = "Licensed to";
            // 
            // RegisteredEmailLabel
            // 
            this.RegisteredEmailLabel.AutoSize = true;
            this.RegisteredEmailLabel.Location = new System.Drawing.Point(10, 42);
            this.RegisteredEmailLabel.Name = "RegisteredEmailLabel";
            this.RegisteredEmailLabel.Text = "Email address";
            // 
            // RegisteredDateLabel
            // 
            this.RegisteredDateLabel.AutoSize = true;
            this.RegisteredDateLabel.Location = new System.Drawing.Point(10, 62);
            this.RegisteredDateLabel.Name = "RegisteredDateLabel";
            this.RegisteredDateLabel.Text = "Registration date";
            // 
            // GetLicenseLinkLabel
            // 
            this.GetLicenseLinkLabel.AutoSize = true;
            this.GetLicenseLinkLabel.Location = new System.Drawing.Point(10, 92);
            this.GetLicenseLinkLabel.Name = "GetLicenseLinkLabel";
            this.GetLicenseLinkLabel.Text = "Get a license";
            this.GetLicenseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetLicenseLinkLabel_LinkClicked);
            // 
            // EnterLicenseButton
            // 
            this.EnterLicenseButton.Location = new System.Drawing.Point(326, 88);
            this.EnterLicenseButton.Name = "EnterLicenseButton";
            this.EnterLicenseButton.Size = new System.Drawing.Size(120, 23);
            this.EnterLicenseButton.Text = "Enter License...";
            this.EnterLicenseButton.Click += new System.EventHandler(this.EnterLicenseButton_Click);
            // 
            // AdvancedGroupBox
            // 
            this.AdvancedGroupBox.Controls.Add(this.NotificationWindowLabel);
            this.AdvancedGroupBox.Controls.Add(this.NotificationWindowNumericUpDown);
            this.AdvancedGroupBox.Controls.Add(this.NotificationWindowDescriptionLabel);
            this.AdvancedGroupBox.Controls.Add(this.HistoryRetentionLabel);
            this.AdvancedGroupBox.Controls.Add(this.HistoryRetentionNumericUpDown);
            this.AdvancedGroupBox.Controls.Add(this.HistoryRetentionDescriptionLabel);
            this.AdvancedGroupBox.Controls.Add(this.LogOutputCheckBox);
            this.AdvancedGroupBox.Controls.Add(this.DeleteEverythingCheckBox);
            this.AdvancedGroupBox.Controls.Add(this.DeleteEverythinglDescriptionLabel);
            this.AdvancedGroupBox.Controls.Add(this.wizardPageFieldLabel1);
            this.AdvancedGroupBox.Controls.Add(this.CreateDebugFileButton);
            this.AdvancedGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvancedGroupBox.Location = new System.Drawing.Point(8, 8);
            this.AdvancedGroupBox.Name = "AdvancedGroupBox";
            this.AdvancedGroupBox.Size = new System.Drawing.Size(456, 280);
            this.AdvancedGroupBox.Text = "Advanced";
            // 
            // NotificationWindowLabel
            // 
            this.NotificationWindowLabel.AutoSize = true;
            this.NotificationWindowLabel.Location = new System.Drawing.Point(10, 24);
            this.NotificationWindowLabel.Name = "NotificationWindowLabel";
            this.NotificationWindowLabel.Text = "Notification window (minutes):";
            // 
            // NotificationWindowNumericUpDown
            // 
            this.NotificationWindowNumericUpDown.Maximum = new decimal(new int[] {1440, 0, 0, 0});
            this.NotificationWindowNumericUpDown.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.NotificationWindowNumericUpDown.Value = new decimal(new int[] {60, 0, 0, 0});
            this.NotificationWindowNumericUpDown.Location = new System.Drawing.Point(300, 22);
            this.NotificationWindowNumericUpDown.Name = "NotificationWindowNumericUpDown";
            this.NotificationWindowNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.NotificationWindowNumericUpDown.ValueChanged += new System.EventHandler(this.NotificationWindowNumericUpDown_ValueChanged);
            // 
            // NotificationWindowDescriptionLabel
            // 
            this.NotificationWindowDescriptionLabel.Location = new System.Drawing.Point(10, 46);
            this.NotificationWindowDescriptionLabel.Name = "NotificationWindowDescriptionLabel";
            this.NotificationWindowDescriptionLabel.Size = new System.Drawing.Size(436, 28);
            this.NotificationWindowDescriptionLabel.Text = "The time window the service uses for the health notifications it forwards.";
            // 
            // HistoryRetentionLabel
            // 
            this.HistoryRetentionLabel.AutoSize = true;
            this.HistoryRetentionLabel.Location = new System.Drawing.Point(10, 82);
            this.HistoryRetentionLabel.Name = "HistoryRetentionLabel";
            this.HistoryRetentionLabel.Text = "Keep history for (days):";
            // 
            // HistoryRetentionNumericUpDown
            // 
            this.HistoryRetentionNumericUpDown.Maximum = new decimal(new int[] {3650, 0, 0, 0});
            this.HistoryRetentionNumericUpDown.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.HistoryRetentionNumericUpDown.Value = new decimal(new int[] {180, 0, 0, 0});
            this.HistoryRetentionNumericUpDown.Location = new System.Drawing.Point(300, 80);
            this.HistoryRetentionNumericUpDown.Name = "HistoryRetentionNumericUpDown";
            this.HistoryRetentionNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.HistoryRetentionNumericUpDown.ValueChanged += new System.EventHandler(this.HistoryRetentionNumericUpDown_ValueChanged);
            // 
            // HistoryRetentionDescriptionLabel
            // 
            this.HistoryRetentionDescriptionLabel.Location = new System.Drawing.Point(10, 104);
            this.HistoryRetentionDescriptionLabel.Name = "HistoryRetentionDescriptionLabel";
            this.HistoryRetentionDescriptionLabel.Size = new System.Drawing.Size(436, 28);
            this.HistoryRetentionDescriptionLabel.Text = "Message and notification history older than this is deleted.";
            // 
            // LogOutputCheckBox
            // 
            this.LogOutputCheckBox.AutoSize = true;
            this.LogOutputCheckBox.Location = new System.Drawing.Point(10, 138);
            this.LogOutputCheckBox.Name = "LogOutputCheckBox";
            this.LogOutputCheckBox.Text = "Write debug output to the log";
            this.LogOutputCheckBox.CheckedChanged += new System.EventHandler(this.LogOutputCheckBox_CheckedChanged);
            // 
            // DeleteEverythingCheckBox
            // 
            this.DeleteEverythingCheckBox.AutoSize = true;
            this.DeleteEverythingCheckBox.Location = new System.Drawing.Point(10, 162);
            this.DeleteEverythingCheckBox.Name = "DeleteEverythingCheckBox";
            this.DeleteEverythingCheckBox.Text = "Delete all data when uninstalling";
            this.DeleteEverythingCheckBox.CheckedChanged += new System.EventHandler(this.DeleteEverythingCheckBox_CheckedChanged);
            // 
            // DeleteEverythinglDescriptionLabel
            // 
            this.DeleteEverythinglDescriptionLabel.Location = new System.Drawing.Point(28, 184);
            this.DeleteEverythinglDescriptionLabel.Name = "DeleteEverythinglDescriptionLabel";
            this.DeleteEverythinglDescriptionLabel.Size = new System.Drawing.Size(418, 28);
            this.DeleteEverythinglDescriptionLabel.Text = "Removes the database, settings and logs when Remote Notification is uninstalled.";
            // 
            // wizardPageFieldLabel1
            // 
            this.wizardPageFieldLabel1.Location = new System.Drawing.Point(10, 224);
            this.wizardPageFieldLabel1.Name = "wizardPageFieldLabel1";
            this.wizardPageFieldLabel1.Size = new System.Drawing.Size(300, 40);
            this.wizardPageFieldLabel1.Text = "Collect the logs into a file for support:";
            // 
            // CreateDebugFileButton
            // 
            this.CreateDebugFileButton.Location = new System.Drawing.Point(326, 222);
            this.CreateDebugFileButton.Name = "CreateDebugFileButton";
            this.CreateDebugFileButton.Size = new System.Drawing.Size(120, 23);
            this.CreateDebugFileButton.Text = "Create Debug File";
            this.CreateDebugFileButton.Click += new System.EventHandler(this.CreateDebugFileButton_Click);
            // 
            // ServiceGroupBox
            // 
            this.ServiceGroupBox.Controls.Add(this.ServiceLabel);
            this.ServiceGroupBox.Controls.Add(this.StartServiceButton);
            this.ServiceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ServiceGroupBox.Location = new System.Drawing.Point(8, 294);
            this.ServiceGroupBox.Name = "ServiceGroupBox";
            this.ServiceGroupBox.Size = new System.Drawing.Size(456, 80);
            this.ServiceGroupBox.Text = "Service";
            // 
            // ServiceLabel
            // 
            this.ServiceLabel.AutoSize = true;
            this.ServiceLabel.Location = new System.Drawing.Point(10, 22);
            this.ServiceLabel.Name = "ServiceLabel";
            this.ServiceLabel.Text = "Service status";
            // 
            // StartServiceButton
            // 
            this.StartServiceButton.Location = new System.Drawing.Point(168, 46);
            this.StartServiceButton.Name = "StartServiceButton";
            this.StartServiceButton.Size = new System.Drawing.Size(120, 23);
            this.StartServiceButton.Text = "Start Service";
            this.StartServiceButton.Click += new System.EventHandler(this.StartServiceButton_Click);
            // 
            // MacSettingsGroupBox
            // 
            this.MacSettingsGroupBox.Controls.Add(this.MacAlertsEnabledCheckBox);
            this.MacSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MacSettingsGroupBox.Location = new System.Drawing.Point(8, 8);
            this.MacSettingsGroupBox.Name = "MacSettingsGroupBox";
            this.MacSettingsGroupBox.Size = new System.Drawing.Size(456, 56);
            this.MacSettingsGroupBox.Text = "Mac Clients";
            // 
            // MacAlertsEnabledCheckBox
            // 
            this.MacAlertsEnabledCheckBox.AutoSize = true;
            this.MacAlertsEnabledCheckBox.Location = new System.Drawing.Point(10, 24);
            this.MacAlertsEnabledCheckBox.Name = "MacAlertsEnabledCheckBox";
            this.MacAlertsEnabledCheckBox.Text = "Send alerts about the backups of Mac clients";
            this.MacAlertsEnabledCheckBox.CheckedChanged += new System.EventHandler(this.MacAlertsEnabledCheckBox_CheckedChanged);
            // 
            // MacClientHealthNotificationThresholdsGroupBox
            // 
            this.MacClientHealthNotificationThresholdsGroupBox.Controls.Add(this.MacThresholdsDescriptionLabel);
            this.MacClientHealthNotificationThresholdsGroupBox.Controls.Add(this.MacWarningLabel);
            this.MacClientHealthNotificationThresholdsGroupBox.Controls.Add(this.MacWarnThresholdNumericUpDown);
            this.MacClientHealthNotificationThresholdsGroupBox.Controls.Add(this.MacCriticalLabel);
            this.MacClientHealthNotificationThresholdsGroupBox.Controls.Add(this.MacErrorThresholdNumericUpDown);
            this.MacClientHealthNotificationThresholdsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MacClientHealthNotificationThresholdsGroupBox.Location = new System.Drawing.Point(8, 70);
            this.MacClientHealthNotificationThresholdsGroupBox.Name = "MacClientHealthNotificationThresholdsGroupBox";
            this.MacClientHealthNotificationThresholdsGroupBox.Size = new System.Drawing.Size(456, 112);
            this.MacClientHealthNotificationThresholdsGroupBox.Text = "Client Health Notification Thresholds";
            // 
            // MacThresholdsDescriptionLabel
            // 
            this.MacThresholdsDescriptionLabel.Location = new System.Drawing.Point(10, 18);
            this.MacThresholdsDescriptionLabel.Name = "MacThresholdsDescriptionLabel";
            this.MacThresholdsDescriptionLabel.Size = new System.Drawing.Size(436, 28);
            this.MacThresholdsDescriptionLabel.Text = "Days without a backup before a Mac client is reported:";
            // 
            // MacWarningLabel
            // 
            this.MacWarningLabel.AutoSize = true;
            this.MacWarningLabel.Location = new System.Drawing.Point(10, 56);
            this.MacWarningLabel.Name = "MacWarningLabel";
            this.MacWarningLabel.Text = "Warning after (days):";
            // 
            // MacWarnThresholdNumericUpDown
            // 
            this.MacWarnThresholdNumericUpDown.Maximum = new decimal(new int[] {365, 0, 0, 0});
            this.MacWarnThresholdNumericUpDown.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.MacWarnThresholdNumericUpDown.Value = new decimal(new int[] {1, 0, 0, 0});
            this.MacWarnThresholdNumericUpDown.Location = new System.Drawing.Point(300, 54);
            this.MacWarnThresholdNumericUpDown.Name = "MacWarnThresholdNumericUpDown";
            this.MacWarnThresholdNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.MacWarnThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.MacWarnThresholdNumericUpDown_ValueChanged);
            // 
            // MacCriticalLabel
            // 
            this.MacCriticalLabel.AutoSize = true;
            this.MacCriticalLabel.Location = new System.Drawing.Point(10, 82);
            this.MacCriticalLabel.Name = "MacCriticalLabel";
            this.MacCriticalLabel.Text = "Critical after (days):";
            // 
            // MacErrorThresholdNumericUpDown
            // 
            this.MacErrorThresholdNumericUpDown.Maximum = new decimal(new int[] {366, 0, 0, 0});
            this.MacErrorThresholdNumericUpDown.Minimum = new decimal(new int[] {2, 0, 0, 0});
            this.MacErrorThresholdNumericUpDown.Value = new decimal(new int[] {366, 0, 0, 0});
            this.MacErrorThresholdNumericUpDown.Location = new System.Drawing.Point(300, 80);
            this.MacErrorThresholdNumericUpDown.Name = "MacErrorThresholdNumericUpDown";
            this.MacErrorThresholdNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // MacResetClientsGroupBox
            // 
            this.MacResetClientsGroupBox.Controls.Add(this.wizardPageFieldLabel2);
            this.MacResetClientsGroupBox.Controls.Add(this.MacPurgeButton);
            this.MacResetClientsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MacResetClientsGroupBox.Location = new System.Drawing.Point(8, 188);
            this.MacResetClientsGroupBox.Name = "MacResetClientsGroupBox";
            this.MacResetClientsGroupBox.Size = new System.Drawing.Size(456, 64);
            this.MacResetClientsGroupBox.Text = "Reset Clients";
            // 
            // wizardPageFieldLabel2
            // 
            this.wizardPageFieldLabel2.Location = new System.Drawing.Point(10, 22);
            this.wizardPageFieldLabel2.Name = "wizardPageFieldLabel2";
            this.wizardPageFieldLabel2.Size = new System.Drawing.Size(300, 34);
            this.wizardPageFieldLabel2.Text = "Forget all Mac clients and their notifications.";
            // 
            // MacPurgeButton
            // 
            this.MacPurgeButton.Location = new System.Drawing.Point(326, 22);
            this.MacPurgeButton.Name = "MacPurgeButton";
            this.MacPurgeButton.Size = new System.Drawing.Size(120, 23);
            this.MacPurgeButton.Text = "Purge Clients";
            this.MacPurgeButton.Click += new System.EventHandler(this.MacPurgeButton_Click);
            // 
            // EnabledColumnHeader
            // 
            this.EnabledColumnHeader.Text = "Enabled";
            this.EnabledColumnHeader.Width = 80;
            // 
            // TypeColumnHeader
            // 
            this.TypeColumnHeader.Text = "Type";
            this.TypeColumnHeader.Width = 110;
            // 
            // RecipientColumnHeader
            // 
            this.RecipientColumnHeader.Text = "Recipient";
            this.RecipientColumnHeader.Width = 240;
            // 
            // RecipientsRightClickMenu
            // 
            this.RecipientsRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.testToolStripMenuItem});
            this.RecipientsRightClickMenu.Name = "RecipientsRightClickMenu";
            this.RecipientsRightClickMenu.Opening += new System.ComponentModel.CancelEventHandler(this.RecipientsRightClickMenu_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.add;
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.edit;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties.Resources.gear;
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // HomeServerSettingsExtender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RemoteNotificationSettingsPanel);
            this.Name = "HomeServerSettingsExtender";
            this.Size = new System.Drawing.Size(480, 500);
            this.Load += new System.EventHandler(this.HomeServerSettingsExtender_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ReportsFreeDiskPercentWarnNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsFreeDiskPercentErrorNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationWindowNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryRetentionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MacWarnThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MacErrorThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.RecipientsRightClickMenu.ResumeLayout(false);
            this.MacResetClientsGroupBox.ResumeLayout(false);
            this.MacResetClientsGroupBox.PerformLayout();
            this.MacClientHealthNotificationThresholdsGroupBox.ResumeLayout(false);
            this.MacClientHealthNotificationThresholdsGroupBox.PerformLayout();
            this.MacSettingsGroupBox.ResumeLayout(false);
            this.MacSettingsGroupBox.PerformLayout();
            this.ServiceGroupBox.ResumeLayout(false);
            this.ServiceGroupBox.PerformLayout();
            this.AdvancedGroupBox.ResumeLayout(false);
            this.AdvancedGroupBox.PerformLayout();
            this.LicenseGroupBox.ResumeLayout(false);
            this.LicenseGroupBox.PerformLayout();
            this.SoftwareUpdateStatusGroupBox.ResumeLayout(false);
            this.SoftwareUpdateStatusGroupBox.PerformLayout();
            this.AboutGroupBox.ResumeLayout(false);
            this.AboutGroupBox.PerformLayout();
            this.ReportsGroupBox.ResumeLayout(false);
            this.ReportsGroupBox.PerformLayout();
            this.propertyPageGroupBox1.ResumeLayout(false);
            this.propertyPageGroupBox1.PerformLayout();
            this.GeneralSettingsGroupBox.ResumeLayout(false);
            this.GeneralSettingsGroupBox.PerformLayout();
            this.SMTPAuthGroupBox.ResumeLayout(false);
            this.SMTPAuthGroupBox.PerformLayout();
            this.SMTPServerGroupBox.ResumeLayout(false);
            this.SMTPServerGroupBox.PerformLayout();
            this.SenderGroupBox.ResumeLayout(false);
            this.SenderGroupBox.PerformLayout();
            this.RecipientsGroupBox.ResumeLayout(false);
            this.RecipientsGroupBox.PerformLayout();
            this.MacPage.ResumeLayout(false);
            this.AdvancedPage.ResumeLayout(false);
            this.AboutPage.ResumeLayout(false);
            this.ConfigurePage.ResumeLayout(false);
            this.SendPage.ResumeLayout(false);
            this.ReceivePage.ResumeLayout(false);
            this.SettingsTabControl.ResumeLayout(false);
            this.RemoteNotificationSettingsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
