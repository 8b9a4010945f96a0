namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    partial class AddEditRecipient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AddEditSaveButton = new Microsoft.HomeServer.Controls.QButton();
            this.AddEditCancelButton = new Microsoft.HomeServer.Controls.QButton();
            this.AddEditSendErrorsCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.AddEditSendWarningsCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.AddEditSendSuppressedCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.RecipientInfoGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.GrowlForWindowsDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.GrowlForWindowsPasswordTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.GrowlForWindowsPasswordLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.GrowlForWindowsPortTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.GrowlForWindowsPortLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.GrowlForWindowsHostnameTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.GrowlForWindowsHostnameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.PushDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.PushFriendlyNameTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.PushTypeCombobox = new Microsoft.HomeServer.Controls.WizardPageComboBox();
            this.PushFriendlyNameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.PushTypeLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.TwitterPINButton = new Microsoft.HomeServer.Controls.QButton();
            this.PushApiKeyTextbox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.TwitterMessageDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.PushApiKeyLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.TwitterDirectMessageRecipientTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.TwitterDirectMessageEnabledCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.TwitterPINLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.TwitterPINTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.TwitterAuthorizeButton = new Microsoft.HomeServer.Controls.QButton();
            this.TwitterScreenNameTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.TwitterScreenNameLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.AddEditHostnameComboBox = new System.Windows.Forms.ComboBox();
            this.RecipientInfoDescriptionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.RecipientInfoHostnameLabel = new System.Windows.Forms.Label();
            this.RecipientInfoUsernameLabel = new System.Windows.Forms.Label();
            this.AddEditUsernameTextBox = new Microsoft.HomeServer.Controls.WizardPageTextBox();
            this.RecipientInfoAtSignLabel = new System.Windows.Forms.Label();
            this.propertyPageSectionLabel1 = new Microsoft.HomeServer.Controls.PropertyPageSectionLabel();
            this.AddEditRecipientEnabledCheckBox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.AddEditNotificationTypeComboBox = new Microsoft.HomeServer.Controls.WizardPageComboBox();
            this.SettingsGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.NotificationScheduleGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.NotificationScheduleEnableCheckbox = new Microsoft.HomeServer.Controls.PropertyPageCheckBox();
            this.NotificationScheduleLiteModeLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.NotificationScheduleOnTimeLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.NotificationScheduleOnTimeDatePicker = new Microsoft.HomeServer.Controls.QDateTimePicker();
            this.NotificationScheduleOffTimeLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.NotificationScheduleOffTimeDatePicker = new Microsoft.HomeServer.Controls.QDateTimePicker();
            this.RecipientTypeDescriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.HtmlReportRadioButton = new Microsoft.HomeServer.Controls.QRadioButton();
            this.AddRecipientExcludeFiltersGroupBox = new Microsoft.HomeServer.Controls.PropertyPageGroupBox();
            this.wizardPageFieldLabel1 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.AddEditRecipientExcludeFiltersCountLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.ConfigureFiltersButton = new Microsoft.HomeServer.Controls.QButton();
            this.TextReportRadioButton = new Microsoft.HomeServer.Controls.QRadioButton();
            this.RecipientInfoGroupBox.SuspendLayout();
            this.SettingsGroupBox.SuspendLayout();
            this.NotificationScheduleGroupBox.SuspendLayout();
            this.AddRecipientExcludeFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddEditSaveButton
            // 
            this.AddEditSaveButton.AutoSize = true;
            this.AddEditSaveButton.BackColor = System.Drawing.Color.Transparent;
            this.AddEditSaveButton.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.AddEditSaveButton.Enabled = false;
            this.AddEditSaveButton.FlatAppearance.BorderSize = 0;
            this.AddEditSaveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.AddEditSaveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.AddEditSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditSaveButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditSaveButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.AddEditSaveButton.IsHovered = false;
            this.AddEditSaveButton.IsPressed = false;
            this.AddEditSaveButton.Location = new System.Drawing.Point(87, 511);
            this.AddEditSaveButton.Margins = 0;
            this.AddEditSaveButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.AddEditSaveButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.AddEditSaveButton.Name = "AddEditSaveButton";
            this.AddEditSaveButton.Size = new System.Drawing.Size(72, 21);
            this.AddEditSaveButton.TabIndex = 3;
            this.AddEditSaveButton.Text = "Save";
            this.AddEditSaveButton.UseVisualStyleBackColor = true;
            this.AddEditSaveButton.Click += new System.EventHandler(this.AddEditSaveButton_Click);
            // 
            // AddEditCancelButton
            // 
            this.AddEditCancelButton.AutoSize = true;
            this.AddEditCancelButton.BackColor = System.Drawing.Color.Transparent;
            this.AddEditCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AddEditCancelButton.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.AddEditCancelButton.FlatAppearance.BorderSize = 0;
            this.AddEditCancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.AddEditCancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.AddEditCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditCancelButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditCancelButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.AddEditCancelButton.IsHovered = false;
            this.AddEditCancelButton.IsPressed = false;
            this.AddEditCancelButton.Location = new System.Drawing.Point(165, 511);
            this.AddEditCancelButton.Margins = 0;
            this.AddEditCancelButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.AddEditCancelButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.AddEditCancelButton.Name = "AddEditCancelButton";
            this.AddEditCancelButton.Size = new System.Drawing.Size(72, 21);
            this.AddEditCancelButton.TabIndex = 4;
            this.AddEditCancelButton.Text = "Cancel";
            this.AddEditCancelButton.UseVisualStyleBackColor = true;
            this.AddEditCancelButton.Click += new System.EventHandler(this.AddEditCancelButton_Click);
            // 
            // AddEditSendErrorsCheckBox
            // 
            this.AddEditSendErrorsCheckBox.AutoSize = true;
            this.AddEditSendErrorsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AddEditSendErrorsCheckBox.Checked = true;
            this.AddEditSendErrorsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AddEditSendErrorsCheckBox.FlatAppearance.BorderSize = 0;
            this.AddEditSendErrorsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditSendErrorsCheckBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditSendErrorsCheckBox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.AddEditSendErrorsCheckBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.AddEditSendErrorsCheckBox.Location = new System.Drawing.Point(9, 89);
            this.AddEditSendErrorsCheckBox.Name = "AddEditSendErrorsCheckBox";
            this.AddEditSendErrorsCheckBox.Size = new System.Drawing.Size(79, 17);
            this.AddEditSendErrorsCheckBox.TabIndex = 2;
            this.AddEditSendErrorsCheckBox.Text = "Send Errors";
            this.AddEditSendErrorsCheckBox.UseVisualStyleBackColor = true;
            this.AddEditSendErrorsCheckBox.Visible = false;
            this.AddEditSendErrorsCheckBox.CheckedChanged += new System.EventHandler(this.AddEditSendErrorsCheckBox_CheckedChanged);
            // 
            // AddEditSendWarningsCheckBox
            // 
            this.AddEditSendWarningsCheckBox.AutoSize = true;
            this.AddEditSendWarningsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AddEditSendWarningsCheckBox.FlatAppearance.BorderSize = 0;
            this.AddEditSendWarningsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditSendWarningsCheckBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditSendWarningsCheckBox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.AddEditSendWarningsCheckBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.AddEditSendWarningsCheckBox.Location = new System.Drawing.Point(135, 89);
            this.AddEditSendWarningsCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.AddEditSendWarningsCheckBox.Name = "AddEditSendWarningsCheckBox";
            this.AddEditSendWarningsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.AddEditSendWarningsCheckBox.TabIndex = 3;
            this.AddEditSendWarningsCheckBox.Text = "Send Warnings";
            this.AddEditSendWarningsCheckBox.UseVisualStyleBackColor = true;
            this.AddEditSendWarningsCheckBox.Visible = false;
            this.AddEditSendWarningsCheckBox.CheckedChanged += new System.EventHandler(this.AddEditSendWarningsCheckBox_CheckedChanged);
            // 
            // AddEditSendSuppressedCheckBox
            // 
            this.AddEditSendSuppressedCheckBox.AutoSize = true;
            this.AddEditSendSuppressedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AddEditSendSuppressedCheckBox.FlatAppearance.BorderSize = 0;
            this.AddEditSendSuppressedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditSendSuppressedCheckBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditSendSuppressedCheckBox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.AddEditSendSuppressedCheckBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.AddEditSendSuppressedCheckBox.Location = new System.Drawing.Point(9, 112);
            this.AddEditSendSuppressedCheckBox.Name = "AddEditSendSuppressedCheckBox";
            this.AddEditSendSuppressedCheckBox.Size = new System.Drawing.Size(168, 17);
            this.AddEditSendSuppressedCheckBox.TabIndex = 6;
            this.AddEditSendSuppressedCheckBox.Text = "Send Suppressed Notifications";
            this.AddEditSendSuppressedCheckBox.UseVisualStyleBackColor = true;
            this.AddEditSendSuppressedCheckBox.Visible = false;
            this.AddEditSendSuppressedCheckBox.CheckedChanged += new System.EventHandler(this.AddEditSendSuppressedCheckBox_CheckedChanged);
            // 
            // RecipientInfoGroupBox
            // 
            this.RecipientInfoGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsDescriptionLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsPasswordTextbox);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsPasswordLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsPortTextbox);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsPortLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsHostnameTextbox);
            this.RecipientInfoGroupBox.Controls.Add(this.GrowlForWindowsHostnameLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.PushDescriptionLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.PushFriendlyNameTextbox);
            this.RecipientInfoGroupBox.Controls.Add(this.PushTypeCombobox);
            this.RecipientInfoGroupBox.Controls.Add(this.PushFriendlyNameLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.PushTypeLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterPINButton);
            this.RecipientInfoGroupBox.Controls.Add(this.PushApiKeyTextbox);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterMessageDescriptionLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.PushApiKeyLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterDirectMessageRecipientTextBox);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterDirectMessageEnabledCheckbox);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterPINLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterPINTextBox);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterAuthorizeButton);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterScreenNameTextBox);
            this.RecipientInfoGroupBox.Controls.Add(this.TwitterScreenNameLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.AddEditHostnameComboBox);
            this.RecipientInfoGroupBox.Controls.Add(this.RecipientInfoDescriptionLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.RecipientInfoHostnameLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.RecipientInfoUsernameLabel);
            this.RecipientInfoGroupBox.Controls.Add(this.AddEditUsernameTextBox);
            this.RecipientInfoGroupBox.Controls.Add(this.RecipientInfoAtSignLabel);
            this.RecipientInfoGroupBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.RecipientInfoGroupBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.RecipientInfoGroupBox.Location = new System.Drawing.Point(12, 35);
            this.RecipientInfoGroupBox.Name = "RecipientInfoGroupBox";
            this.RecipientInfoGroupBox.Size = new System.Drawing.Size(305, 111);
            this.RecipientInfoGroupBox.TabIndex = 1;
            this.RecipientInfoGroupBox.TabStop = false;
            this.RecipientInfoGroupBox.Text = "Recipient Info";
            // 
            // GrowlForWindowsDescriptionLabel
            // 
            this.GrowlForWindowsDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.GrowlForWindowsDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.GrowlForWindowsDescriptionLabel.Location = new System.Drawing.Point(36, 80);
            this.GrowlForWindowsDescriptionLabel.Name = "GrowlForWindowsDescriptionLabel";
            this.GrowlForWindowsDescriptionLabel.Size = new System.Drawing.Size(237, 28);
            this.GrowlForWindowsDescriptionLabel.TabIndex = 25;
            this.GrowlForWindowsDescriptionLabel.Text = "The defaults should work if you have Growl For Windows installed on the server.";
            this.GrowlForWindowsDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GrowlForWindowsDescriptionLabel.UseMnemonic = false;
            this.GrowlForWindowsDescriptionLabel.Visible = false;
            // 
            // GrowlForWindowsPasswordTextbox
            // 
            this.GrowlForWindowsPasswordTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GrowlForWindowsPasswordTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsPasswordTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.GrowlForWindowsPasswordTextbox.Location = new System.Drawing.Point(100, 57);
            this.GrowlForWindowsPasswordTextbox.Name = "GrowlForWindowsPasswordTextbox";
            this.GrowlForWindowsPasswordTextbox.Size = new System.Drawing.Size(162, 20);
            this.GrowlForWindowsPasswordTextbox.TabIndex = 24;
            this.GrowlForWindowsPasswordTextbox.UseSystemPasswordChar = true;
            this.GrowlForWindowsPasswordTextbox.Visible = false;
            this.GrowlForWindowsPasswordTextbox.TextChanged += new System.EventHandler(this.GrowlForWindowsPasswordTextbox_TextChanged);
            // 
            // GrowlForWindowsPasswordLabel
            // 
            this.GrowlForWindowsPasswordLabel.AutoSize = true;
            this.GrowlForWindowsPasswordLabel.BackColor = System.Drawing.Color.Transparent;
            this.GrowlForWindowsPasswordLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsPasswordLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.GrowlForWindowsPasswordLabel.Location = new System.Drawing.Point(6, 59);
            this.GrowlForWindowsPasswordLabel.Name = "GrowlForWindowsPasswordLabel";
            this.GrowlForWindowsPasswordLabel.Size = new System.Drawing.Size(87, 13);
            this.GrowlForWindowsPasswordLabel.TabIndex = 23;
            this.GrowlForWindowsPasswordLabel.Text = "Growl Password:";
            this.GrowlForWindowsPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GrowlForWindowsPasswordLabel.UseMnemonic = false;
            this.GrowlForWindowsPasswordLabel.Visible = false;
            // 
            // GrowlForWindowsPortTextbox
            // 
            this.GrowlForWindowsPortTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GrowlForWindowsPortTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsPortTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.GrowlForWindowsPortTextbox.Location = new System.Drawing.Point(101, 36);
            this.GrowlForWindowsPortTextbox.Name = "GrowlForWindowsPortTextbox";
            this.GrowlForWindowsPortTextbox.Size = new System.Drawing.Size(46, 20);
            this.GrowlForWindowsPortTextbox.TabIndex = 22;
            this.GrowlForWindowsPortTextbox.Text = "23053";
            this.GrowlForWindowsPortTextbox.Visible = false;
            this.GrowlForWindowsPortTextbox.TextChanged += new System.EventHandler(this.GrowlForWindowsPortTextbox_TextChanged);
            // 
            // GrowlForWindowsPortLabel
            // 
            this.GrowlForWindowsPortLabel.AutoSize = true;
            this.GrowlForWindowsPortLabel.BackColor = System.Drawing.Color.Transparent;
            this.GrowlForWindowsPortLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsPortLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.GrowlForWindowsPortLabel.Location = new System.Drawing.Point(6, 38);
            this.GrowlForWindowsPortLabel.Name = "GrowlForWindowsPortLabel";
            this.GrowlForWindowsPortLabel.Size = new System.Drawing.Size(61, 13);
            this.GrowlForWindowsPortLabel.TabIndex = 21;
            this.GrowlForWindowsPortLabel.Text = "Growl Port:";
            this.GrowlForWindowsPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GrowlForWindowsPortLabel.UseMnemonic = false;
            this.GrowlForWindowsPortLabel.Visible = false;
            // 
            // GrowlForWindowsHostnameTextbox
            // 
            this.GrowlForWindowsHostnameTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GrowlForWindowsHostnameTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsHostnameTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.GrowlForWindowsHostnameTextbox.Location = new System.Drawing.Point(101, 13);
            this.GrowlForWindowsHostnameTextbox.Name = "GrowlForWindowsHostnameTextbox";
            this.GrowlForWindowsHostnameTextbox.Size = new System.Drawing.Size(161, 20);
            this.GrowlForWindowsHostnameTextbox.TabIndex = 20;
            this.GrowlForWindowsHostnameTextbox.Text = "localhost";
            this.GrowlForWindowsHostnameTextbox.Visible = false;
            this.GrowlForWindowsHostnameTextbox.TextChanged += new System.EventHandler(this.GrowlForWindowsHostnameTextbox_TextChanged);
            // 
            // GrowlForWindowsHostnameLabel
            // 
            this.GrowlForWindowsHostnameLabel.AutoSize = true;
            this.GrowlForWindowsHostnameLabel.BackColor = System.Drawing.Color.Transparent;
            this.GrowlForWindowsHostnameLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GrowlForWindowsHostnameLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.GrowlForWindowsHostnameLabel.Location = new System.Drawing.Point(6, 16);
            this.GrowlForWindowsHostnameLabel.Name = "GrowlForWindowsHostnameLabel";
            this.GrowlForWindowsHostnameLabel.Size = new System.Drawing.Size(89, 13);
            this.GrowlForWindowsHostnameLabel.TabIndex = 19;
            this.GrowlForWindowsHostnameLabel.Text = "Growl Hostname:";
            this.GrowlForWindowsHostnameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GrowlForWindowsHostnameLabel.UseMnemonic = false;
            this.GrowlForWindowsHostnameLabel.Visible = false;
            // 
            // PushDescriptionLabel
            // 
            this.PushDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.PushDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.PushDescriptionLabel.Location = new System.Drawing.Point(44, 82);
            this.PushDescriptionLabel.Name = "PushDescriptionLabel";
            this.PushDescriptionLabel.Size = new System.Drawing.Size(216, 26);
            this.PushDescriptionLabel.TabIndex = 18;
            this.PushDescriptionLabel.Text = "Friendly Name allows you to more easily recognize items in the Message History.";
            this.PushDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PushDescriptionLabel.UseMnemonic = false;
            this.PushDescriptionLabel.Visible = false;
            // 
            // PushFriendlyNameTextbox
            // 
            this.PushFriendlyNameTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PushFriendlyNameTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushFriendlyNameTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.PushFriendlyNameTextbox.Location = new System.Drawing.Point(91, 57);
            this.PushFriendlyNameTextbox.Name = "PushFriendlyNameTextbox";
            this.PushFriendlyNameTextbox.Size = new System.Drawing.Size(208, 20);
            this.PushFriendlyNameTextbox.TabIndex = 15;
            this.PushFriendlyNameTextbox.Visible = false;
            this.PushFriendlyNameTextbox.TextChanged += new System.EventHandler(this.PushFriendlyNameTextbox_TextChanged);
            // 
            // PushTypeCombobox
            // 
            this.PushTypeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PushTypeCombobox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.PushTypeCombobox.FormattingEnabled = true;
            this.PushTypeCombobox.Items.AddRange(new object[] {
            "NMA",
            "Prowl",
            "Push",
            "Toasty"});
            this.PushTypeCombobox.Location = new System.Drawing.Point(91, 13);
            this.PushTypeCombobox.Name = "PushTypeCombobox";
            this.PushTypeCombobox.Size = new System.Drawing.Size(208, 21);
            this.PushTypeCombobox.TabIndex = 17;
            this.PushTypeCombobox.Visible = false;
            this.PushTypeCombobox.SelectedIndexChanged += new System.EventHandler(this.PushTypeCombobox_SelectedIndexChanged);
            // 
            // PushFriendlyNameLabel
            // 
            this.PushFriendlyNameLabel.AutoSize = true;
            this.PushFriendlyNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.PushFriendlyNameLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushFriendlyNameLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.PushFriendlyNameLabel.Location = new System.Drawing.Point(8, 59);
            this.PushFriendlyNameLabel.Name = "PushFriendlyNameLabel";
            this.PushFriendlyNameLabel.Size = new System.Drawing.Size(79, 13);
            this.PushFriendlyNameLabel.TabIndex = 14;
            this.PushFriendlyNameLabel.Text = "Friendly Name:";
            this.PushFriendlyNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PushFriendlyNameLabel.UseMnemonic = false;
            this.PushFriendlyNameLabel.Visible = false;
            // 
            // PushTypeLabel
            // 
            this.PushTypeLabel.AutoSize = true;
            this.PushTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.PushTypeLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushTypeLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.PushTypeLabel.Location = new System.Drawing.Point(8, 17);
            this.PushTypeLabel.Name = "PushTypeLabel";
            this.PushTypeLabel.Size = new System.Drawing.Size(77, 13);
            this.PushTypeLabel.TabIndex = 16;
            this.PushTypeLabel.Text = "Push Provider:";
            this.PushTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PushTypeLabel.UseMnemonic = false;
            this.PushTypeLabel.Visible = false;
            // 
            // TwitterPINButton
            // 
            this.TwitterPINButton.AutoSize = true;
            this.TwitterPINButton.BackColor = System.Drawing.Color.Transparent;
            this.TwitterPINButton.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.TwitterPINButton.Enabled = false;
            this.TwitterPINButton.FlatAppearance.BorderSize = 0;
            this.TwitterPINButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TwitterPINButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TwitterPINButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TwitterPINButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterPINButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TwitterPINButton.IsHovered = false;
            this.TwitterPINButton.IsPressed = false;
            this.TwitterPINButton.Location = new System.Drawing.Point(116, 78);
            this.TwitterPINButton.Margins = 0;
            this.TwitterPINButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.TwitterPINButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.TwitterPINButton.Name = "TwitterPINButton";
            this.TwitterPINButton.Size = new System.Drawing.Size(72, 21);
            this.TwitterPINButton.TabIndex = 8;
            this.TwitterPINButton.Text = "Submit PIN";
            this.TwitterPINButton.UseVisualStyleBackColor = true;
            this.TwitterPINButton.Visible = false;
            this.TwitterPINButton.Click += new System.EventHandler(this.TwitterPINButton_Click);
            // 
            // PushApiKeyTextbox
            // 
            this.PushApiKeyTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PushApiKeyTextbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushApiKeyTextbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.PushApiKeyTextbox.Location = new System.Drawing.Point(91, 36);
            this.PushApiKeyTextbox.Name = "PushApiKeyTextbox";
            this.PushApiKeyTextbox.Size = new System.Drawing.Size(208, 20);
            this.PushApiKeyTextbox.TabIndex = 13;
            this.PushApiKeyTextbox.Visible = false;
            this.PushApiKeyTextbox.TextChanged += new System.EventHandler(this.PushApiKeyTextbox_TextChanged);
            // 
            // TwitterMessageDescriptionLabel
            // 
            this.TwitterMessageDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.TwitterMessageDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterMessageDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.TwitterMessageDescriptionLabel.Location = new System.Drawing.Point(35, 66);
            this.TwitterMessageDescriptionLabel.Name = "TwitterMessageDescriptionLabel";
            this.TwitterMessageDescriptionLabel.Size = new System.Drawing.Size(227, 42);
            this.TwitterMessageDescriptionLabel.TabIndex = 11;
            this.TwitterMessageDescriptionLabel.Text = "Notifications either post as status updates to the configured user account, or as Direct Messages sent to a specific Twitter user.";
            this.TwitterMessageDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TwitterMessageDescriptionLabel.UseMnemonic = false;
            this.TwitterMessageDescriptionLabel.Visible = false;
            // 
            // PushApiKeyLabel
            // 
            this.PushApiKeyLabel.AutoSize = true;
            this.PushApiKeyLabel.BackColor = System.Drawing.Color.Transparent;
            this.PushApiKeyLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.PushApiKeyLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.PushApiKeyLabel.Location = new System.Drawing.Point(8, 38);
            this.PushApiKeyLabel.Name = "PushApiKeyLabel";
            this.PushApiKeyLabel.Size = new System.Drawing.Size(49, 13);
            this.PushApiKeyLabel.TabIndex = 12;
            this.PushApiKeyLabel.Text = "API Key:";
            this.PushApiKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PushApiKeyLabel.UseMnemonic = false;
            this.PushApiKeyLabel.Visible = false;
            // 
            // TwitterDirectMessageRecipientTextBox
            // 
            this.TwitterDirectMessageRecipientTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TwitterDirectMessageRecipientTextBox.Enabled = false;
            this.TwitterDirectMessageRecipientTextBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterDirectMessageRecipientTextBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.TwitterDirectMessageRecipientTextBox.Location = new System.Drawing.Point(128, 46);
            this.TwitterDirectMessageRecipientTextBox.MaxLength = 20;
            this.TwitterDirectMessageRecipientTextBox.Name = "TwitterDirectMessageRecipientTextBox";
            this.TwitterDirectMessageRecipientTextBox.Size = new System.Drawing.Size(100, 20);
            this.TwitterDirectMessageRecipientTextBox.TabIndex = 10;
            this.TwitterDirectMessageRecipientTextBox.Visible = false;
            this.TwitterDirectMessageRecipientTextBox.TextChanged += new System.EventHandler(this.TwitterDirectMessageRecipientTextBox_TextChanged);
            // 
            // TwitterDirectMessageEnabledCheckbox
            // 
            this.TwitterDirectMessageEnabledCheckbox.AutoSize = true;
            this.TwitterDirectMessageEnabledCheckbox.BackColor = System.Drawing.Color.Transparent;
            this.TwitterDirectMessageEnabledCheckbox.FlatAppearance.BorderSize = 0;
            this.TwitterDirectMessageEnabledCheckbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TwitterDirectMessageEnabledCheckbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterDirectMessageEnabledCheckbox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.TwitterDirectMessageEnabledCheckbox.Location = new System.Drawing.Point(6, 46);
            this.TwitterDirectMessageEnabledCheckbox.Name = "TwitterDirectMessageEnabledCheckbox";
            this.TwitterDirectMessageEnabledCheckbox.Size = new System.Drawing.Size(116, 17);
            this.TwitterDirectMessageEnabledCheckbox.TabIndex = 9;
            this.TwitterDirectMessageEnabledCheckbox.Text = "Direct Message to: ";
            this.TwitterDirectMessageEnabledCheckbox.UseVisualStyleBackColor = true;
            this.TwitterDirectMessageEnabledCheckbox.Visible = false;
            this.TwitterDirectMessageEnabledCheckbox.CheckedChanged += new System.EventHandler(this.TwitterDirectMessageEnabledCheckbox_CheckedChanged);
            // 
            // TwitterPINLabel
            // 
            this.TwitterPINLabel.AutoSize = true;
            this.TwitterPINLabel.BackColor = System.Drawing.Color.Transparent;
            this.TwitterPINLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterPINLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.TwitterPINLabel.Location = new System.Drawing.Point(52, 54);
            this.TwitterPINLabel.Name = "TwitterPINLabel";
            this.TwitterPINLabel.Size = new System.Drawing.Size(95, 13);
            this.TwitterPINLabel.TabIndex = 7;
            this.TwitterPINLabel.Text = "Authorization PIN:";
            this.TwitterPINLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TwitterPINLabel.UseMnemonic = false;
            this.TwitterPINLabel.Visible = false;
            // 
            // TwitterPINTextBox
            // 
            this.TwitterPINTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TwitterPINTextBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterPINTextBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.TwitterPINTextBox.Location = new System.Drawing.Point(153, 52);
            this.TwitterPINTextBox.MaxLength = 10;
            this.TwitterPINTextBox.Name = "TwitterPINTextBox";
            this.TwitterPINTextBox.Size = new System.Drawing.Size(100, 20);
            this.TwitterPINTextBox.TabIndex = 6;
            this.TwitterPINTextBox.Visible = false;
            this.TwitterPINTextBox.TextChanged += new System.EventHandler(this.TwitterPINTextBox_TextChanged);
            // 
            // TwitterAuthorizeButton
            // 
            this.TwitterAuthorizeButton.AutoSize = true;
            this.TwitterAuthorizeButton.BackColor = System.Drawing.Color.Transparent;
            this.TwitterAuthorizeButton.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.TwitterAuthorizeButton.FlatAppearance.BorderSize = 0;
            this.TwitterAuthorizeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TwitterAuthorizeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TwitterAuthorizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TwitterAuthorizeButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterAuthorizeButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TwitterAuthorizeButton.IsHovered = false;
            this.TwitterAuthorizeButton.IsPressed = false;
            this.TwitterAuthorizeButton.Location = new System.Drawing.Point(81, 19);
            this.TwitterAuthorizeButton.Margins = 0;
            this.TwitterAuthorizeButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.TwitterAuthorizeButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.TwitterAuthorizeButton.Name = "TwitterAuthorizeButton";
            this.TwitterAuthorizeButton.Size = new System.Drawing.Size(142, 21);
            this.TwitterAuthorizeButton.TabIndex = 5;
            this.TwitterAuthorizeButton.Text = "Authorize Twitter Account";
            this.TwitterAuthorizeButton.UseVisualStyleBackColor = true;
            this.TwitterAuthorizeButton.Visible = false;
            this.TwitterAuthorizeButton.Click += new System.EventHandler(this.TwitterAuthorizeButton_Click);
            // 
            // TwitterScreenNameTextBox
            // 
            this.TwitterScreenNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TwitterScreenNameTextBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterScreenNameTextBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.TwitterScreenNameTextBox.Location = new System.Drawing.Point(128, 14);
            this.TwitterScreenNameTextBox.Name = "TwitterScreenNameTextBox";
            this.TwitterScreenNameTextBox.ReadOnly = true;
            this.TwitterScreenNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.TwitterScreenNameTextBox.TabIndex = 4;
            this.TwitterScreenNameTextBox.Visible = false;
            // 
            // TwitterScreenNameLabel
            // 
            this.TwitterScreenNameLabel.AutoSize = true;
            this.TwitterScreenNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.TwitterScreenNameLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TwitterScreenNameLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.TwitterScreenNameLabel.Location = new System.Drawing.Point(6, 16);
            this.TwitterScreenNameLabel.Name = "TwitterScreenNameLabel";
            this.TwitterScreenNameLabel.Size = new System.Drawing.Size(77, 13);
            this.TwitterScreenNameLabel.TabIndex = 3;
            this.TwitterScreenNameLabel.Text = "Screen Name: ";
            this.TwitterScreenNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TwitterScreenNameLabel.UseMnemonic = false;
            this.TwitterScreenNameLabel.Visible = false;
            // 
            // AddEditHostnameComboBox
            // 
            this.AddEditHostnameComboBox.FormattingEnabled = true;
            this.AddEditHostnameComboBox.Items.AddRange(new object[] {
            "",
            "comcast.net",
            "gmail.com",
            "message.alltel.com",
            "mobile.mycingular.com",
            "messaging.nextel.com",
            "messaging.sprintpcs.com",
            "txt.att.net",
            "tms.suncom.com",
            "tmomail.net",
            "voicestream.net",
            "vtext.com",
            "yahoo.com"});
            this.AddEditHostnameComboBox.Location = new System.Drawing.Point(135, 33);
            this.AddEditHostnameComboBox.Name = "AddEditHostnameComboBox";
            this.AddEditHostnameComboBox.Size = new System.Drawing.Size(164, 21);
            this.AddEditHostnameComboBox.TabIndex = 2;
            this.AddEditHostnameComboBox.TextChanged += new System.EventHandler(this.AddEditHostnameComboBox_TextChanged);
            // 
            // RecipientInfoDescriptionLabel
            // 
            this.RecipientInfoDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.RecipientInfoDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.RecipientInfoDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(55, 68, 87);
            this.RecipientInfoDescriptionLabel.Location = new System.Drawing.Point(33, 58);
            this.RecipientInfoDescriptionLabel.Name = "RecipientInfoDescriptionLabel";
            this.RecipientInfoDescriptionLabel.Size = new System.Drawing.Size(240, 42);
            this.RecipientInfoDescriptionLabel.TabIndex = 0;
            this.RecipientInfoDescriptionLabel.Text = "Email username and provider, or mobile number and provider. For example: 9705551212@messaging.sprintpcs.com";
            this.RecipientInfoDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RecipientInfoHostnameLabel
            // 
            this.RecipientInfoHostnameLabel.AutoSize = true;
            this.RecipientInfoHostnameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.RecipientInfoHostnameLabel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.RecipientInfoHostnameLabel.Location = new System.Drawing.Point(132, 16);
            this.RecipientInfoHostnameLabel.Name = "RecipientInfoHostnameLabel";
            this.RecipientInfoHostnameLabel.Size = new System.Drawing.Size(55, 13);
            this.RecipientInfoHostnameLabel.TabIndex = 0;
            this.RecipientInfoHostnameLabel.Text = "Hostname";
            // 
            // RecipientInfoUsernameLabel
            // 
            this.RecipientInfoUsernameLabel.AutoSize = true;
            this.RecipientInfoUsernameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.RecipientInfoUsernameLabel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.RecipientInfoUsernameLabel.Location = new System.Drawing.Point(6, 16);
            this.RecipientInfoUsernameLabel.Name = "RecipientInfoUsernameLabel";
            this.RecipientInfoUsernameLabel.Size = new System.Drawing.Size(55, 13);
            this.RecipientInfoUsernameLabel.TabIndex = 0;
            this.RecipientInfoUsernameLabel.Text = "Username";
            // 
            // AddEditUsernameTextBox
            // 
            this.AddEditUsernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AddEditUsernameTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.AddEditUsernameTextBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.AddEditUsernameTextBox.Location = new System.Drawing.Point(6, 34);
            this.AddEditUsernameTextBox.Name = "AddEditUsernameTextBox";
            this.AddEditUsernameTextBox.Size = new System.Drawing.Size(100, 21);
            this.AddEditUsernameTextBox.TabIndex = 1;
            this.AddEditUsernameTextBox.TextChanged += new System.EventHandler(this.AddEditUsernameTextBox_TextChanged);
            // 
            // RecipientInfoAtSignLabel
            // 
            this.RecipientInfoAtSignLabel.AutoSize = true;
            this.RecipientInfoAtSignLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.RecipientInfoAtSignLabel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.RecipientInfoAtSignLabel.Location = new System.Drawing.Point(112, 36);
            this.RecipientInfoAtSignLabel.Name = "RecipientInfoAtSignLabel";
            this.RecipientInfoAtSignLabel.Size = new System.Drawing.Size(17, 13);
            this.RecipientInfoAtSignLabel.TabIndex = 0;
            this.RecipientInfoAtSignLabel.Text = "@";
            // 
            // propertyPageSectionLabel1
            // 
            this.propertyPageSectionLabel1.AutoSize = true;
            this.propertyPageSectionLabel1.BackColor = System.Drawing.Color.Transparent;
            this.propertyPageSectionLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.propertyPageSectionLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.propertyPageSectionLabel1.Location = new System.Drawing.Point(6, 16);
            this.propertyPageSectionLabel1.Name = "propertyPageSectionLabel1";
            this.propertyPageSectionLabel1.Size = new System.Drawing.Size(91, 13);
            this.propertyPageSectionLabel1.TabIndex = 0;
            this.propertyPageSectionLabel1.Text = "Recipient Type";
            this.propertyPageSectionLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddEditRecipientEnabledCheckBox
            // 
            this.AddEditRecipientEnabledCheckBox.AutoSize = true;
            this.AddEditRecipientEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AddEditRecipientEnabledCheckBox.Checked = true;
            this.AddEditRecipientEnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AddEditRecipientEnabledCheckBox.FlatAppearance.BorderSize = 0;
            this.AddEditRecipientEnabledCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddEditRecipientEnabledCheckBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditRecipientEnabledCheckBox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.AddEditRecipientEnabledCheckBox.Location = new System.Drawing.Point(12, 12);
            this.AddEditRecipientEnabledCheckBox.Name = "AddEditRecipientEnabledCheckBox";
            this.AddEditRecipientEnabledCheckBox.Size = new System.Drawing.Size(102, 17);
            this.AddEditRecipientEnabledCheckBox.TabIndex = 0;
            this.AddEditRecipientEnabledCheckBox.Text = "Enable Recipient";
            this.AddEditRecipientEnabledCheckBox.UseVisualStyleBackColor = true;
            this.AddEditRecipientEnabledCheckBox.CheckedChanged += new System.EventHandler(this.AddEditRecipientEnabledCheckBox_CheckedChanged);
            // 
            // AddEditNotificationTypeComboBox
            // 
            this.AddEditNotificationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddEditNotificationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditNotificationTypeComboBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.AddEditNotificationTypeComboBox.FormattingEnabled = true;
            this.AddEditNotificationTypeComboBox.Items.AddRange(new object[] {
            "Email",
            "SMS",
            "Report",
            "Twitter",
            "GrowlForWindows",
            "Push"});
            this.AddEditNotificationTypeComboBox.Location = new System.Drawing.Point(103, 13);
            this.AddEditNotificationTypeComboBox.Name = "AddEditNotificationTypeComboBox";
            this.AddEditNotificationTypeComboBox.Size = new System.Drawing.Size(128, 21);
            this.AddEditNotificationTypeComboBox.TabIndex = 1;
            this.AddEditNotificationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.AddEditNotificationTypeComboBox_SelectedIndexChanged);
            // 
            // SettingsGroupBox
            // 
            this.SettingsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.SettingsGroupBox.Controls.Add(this.NotificationScheduleGroupBox);
            this.SettingsGroupBox.Controls.Add(this.RecipientTypeDescriptionLabel);
            this.SettingsGroupBox.Controls.Add(this.HtmlReportRadioButton);
            this.SettingsGroupBox.Controls.Add(this.AddRecipientExcludeFiltersGroupBox);
            this.SettingsGroupBox.Controls.Add(this.AddEditSendSuppressedCheckBox);
            this.SettingsGroupBox.Controls.Add(this.AddEditNotificationTypeComboBox);
            this.SettingsGroupBox.Controls.Add(this.AddEditSendWarningsCheckBox);
            this.SettingsGroupBox.Controls.Add(this.propertyPageSectionLabel1);
            this.SettingsGroupBox.Controls.Add(this.TextReportRadioButton);
            this.SettingsGroupBox.Controls.Add(this.AddEditSendErrorsCheckBox);
            this.SettingsGroupBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SettingsGroupBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.SettingsGroupBox.Location = new System.Drawing.Point(12, 152);
            this.SettingsGroupBox.Name = "SettingsGroupBox";
            this.SettingsGroupBox.Size = new System.Drawing.Size(305, 353);
            this.SettingsGroupBox.TabIndex = 2;
            this.SettingsGroupBox.TabStop = false;
            this.SettingsGroupBox.Text = "Settings";
            // 
            // NotificationScheduleGroupBox
            // 
            this.NotificationScheduleGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleEnableCheckbox);
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleLiteModeLabel);
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleOnTimeLabel);
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleOnTimeDatePicker);
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleOffTimeLabel);
            this.NotificationScheduleGroupBox.Controls.Add(this.NotificationScheduleOffTimeDatePicker);
            this.NotificationScheduleGroupBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.NotificationScheduleGroupBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.NotificationScheduleGroupBox.Location = new System.Drawing.Point(7, 246);
            this.NotificationScheduleGroupBox.Name = "NotificationScheduleGroupBox";
            this.NotificationScheduleGroupBox.Size = new System.Drawing.Size(292, 101);
            this.NotificationScheduleGroupBox.TabIndex = 8;
            this.NotificationScheduleGroupBox.TabStop = false;
            this.NotificationScheduleGroupBox.Text = "Notification Schedule";
            // 
            // NotificationScheduleEnableCheckbox
            // 
            this.NotificationScheduleEnableCheckbox.AutoSize = true;
            this.NotificationScheduleEnableCheckbox.BackColor = System.Drawing.Color.Transparent;
            this.NotificationScheduleEnableCheckbox.FlatAppearance.BorderSize = 0;
            this.NotificationScheduleEnableCheckbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NotificationScheduleEnableCheckbox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationScheduleEnableCheckbox.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.NotificationScheduleEnableCheckbox.Location = new System.Drawing.Point(6, 19);
            this.NotificationScheduleEnableCheckbox.Name = "NotificationScheduleEnableCheckbox";
            this.NotificationScheduleEnableCheckbox.Size = new System.Drawing.Size(158, 17);
            this.NotificationScheduleEnableCheckbox.TabIndex = 1;
            this.NotificationScheduleEnableCheckbox.Text = "Enable Notification Schedule";
            this.NotificationScheduleEnableCheckbox.UseVisualStyleBackColor = true;
            this.NotificationScheduleEnableCheckbox.CheckedChanged += new System.EventHandler(this.NotificationScheduleEnableCheckbox_CheckedChanged);
            // 
            // NotificationScheduleLiteModeLabel
            // 
            this.NotificationScheduleLiteModeLabel.AutoSize = true;
            this.NotificationScheduleLiteModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.NotificationScheduleLiteModeLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationScheduleLiteModeLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.NotificationScheduleLiteModeLabel.Location = new System.Drawing.Point(25, 79);
            this.NotificationScheduleLiteModeLabel.Name = "NotificationScheduleLiteModeLabel";
            this.NotificationScheduleLiteModeLabel.Size = new System.Drawing.Size(241, 13);
            this.NotificationScheduleLiteModeLabel.TabIndex = 0;
            this.NotificationScheduleLiteModeLabel.Text = "Notification Schedule is not available in Lite Mode";
            this.NotificationScheduleLiteModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NotificationScheduleLiteModeLabel.UseMnemonic = false;
            this.NotificationScheduleLiteModeLabel.Visible = false;
            // 
            // NotificationScheduleOnTimeLabel
            // 
            this.NotificationScheduleOnTimeLabel.AutoSize = true;
            this.NotificationScheduleOnTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.NotificationScheduleOnTimeLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationScheduleOnTimeLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.NotificationScheduleOnTimeLabel.Location = new System.Drawing.Point(125, 58);
            this.NotificationScheduleOnTimeLabel.Name = "NotificationScheduleOnTimeLabel";
            this.NotificationScheduleOnTimeLabel.Size = new System.Drawing.Size(25, 13);
            this.NotificationScheduleOnTimeLabel.TabIndex = 0;
            this.NotificationScheduleOnTimeLabel.Text = "and";
            this.NotificationScheduleOnTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NotificationScheduleOnTimeLabel.UseMnemonic = false;
            // 
            // NotificationScheduleOnTimeDatePicker
            // 
            this.NotificationScheduleOnTimeDatePicker.BackColor = System.Drawing.SystemColors.Window;
            this.NotificationScheduleOnTimeDatePicker.CustomFormat = "hh:00 tt";
            this.NotificationScheduleOnTimeDatePicker.Enabled = false;
            this.NotificationScheduleOnTimeDatePicker.Font = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationScheduleOnTimeDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NotificationScheduleOnTimeDatePicker.Location = new System.Drawing.Point(156, 56);
            this.NotificationScheduleOnTimeDatePicker.Name = "NotificationScheduleOnTimeDatePicker";
            this.NotificationScheduleOnTimeDatePicker.ShowUpDown = true;
            this.NotificationScheduleOnTimeDatePicker.Size = new System.Drawing.Size(77, 20);
            this.NotificationScheduleOnTimeDatePicker.TabIndex = 2;
            // 
            // NotificationScheduleOffTimeLabel
            // 
            this.NotificationScheduleOffTimeLabel.AutoSize = true;
            this.NotificationScheduleOffTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.NotificationScheduleOffTimeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NotificationScheduleOffTimeLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.NotificationScheduleOffTimeLabel.Location = new System.Drawing.Point(29, 38);
            this.NotificationScheduleOffTimeLabel.Name = "NotificationScheduleOffTimeLabel";
            this.NotificationScheduleOffTimeLabel.Size = new System.Drawing.Size(217, 13);
            this.NotificationScheduleOffTimeLabel.TabIndex = 0;
            this.NotificationScheduleOffTimeLabel.Text = "Do not receive notifications between:";
            this.NotificationScheduleOffTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NotificationScheduleOffTimeLabel.UseMnemonic = false;
            // 
            // NotificationScheduleOffTimeDatePicker
            // 
            this.NotificationScheduleOffTimeDatePicker.BackColor = System.Drawing.SystemColors.Window;
            this.NotificationScheduleOffTimeDatePicker.CustomFormat = "hh:00 tt";
            this.NotificationScheduleOffTimeDatePicker.Enabled = false;
            this.NotificationScheduleOffTimeDatePicker.Font = new System.Drawing.Font("Tahoma", 8F);
            this.NotificationScheduleOffTimeDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NotificationScheduleOffTimeDatePicker.Location = new System.Drawing.Point(42, 56);
            this.NotificationScheduleOffTimeDatePicker.Name = "NotificationScheduleOffTimeDatePicker";
            this.NotificationScheduleOffTimeDatePicker.ShowUpDown = true;
            this.NotificationScheduleOffTimeDatePicker.Size = new System.Drawing.Size(77, 20);
            this.NotificationScheduleOffTimeDatePicker.TabIndex = 1;
            // 
            // RecipientTypeDescriptionLabel
            // 
            this.RecipientTypeDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.RecipientTypeDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.RecipientTypeDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.RecipientTypeDescriptionLabel.Location = new System.Drawing.Point(6, 37);
            this.RecipientTypeDescriptionLabel.Name = "RecipientTypeDescriptionLabel";
            this.RecipientTypeDescriptionLabel.Size = new System.Drawing.Size(293, 49);
            this.RecipientTypeDescriptionLabel.TabIndex = 0;
            this.RecipientTypeDescriptionLabel.Text = "The Email recipient type forwards the Health Notifications generated by your server to an email address.";
            this.RecipientTypeDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RecipientTypeDescriptionLabel.UseMnemonic = false;
            this.RecipientTypeDescriptionLabel.Visible = false;
            // 
            // HtmlReportRadioButton
            // 
            this.HtmlReportRadioButton.AutoSize = true;
            this.HtmlReportRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.HtmlReportRadioButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.HtmlReportRadioButton.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.HtmlReportRadioButton.Location = new System.Drawing.Point(153, 89);
            this.HtmlReportRadioButton.Name = "HtmlReportRadioButton";
            this.HtmlReportRadioButton.Size = new System.Drawing.Size(87, 17);
            this.HtmlReportRadioButton.TabIndex = 5;
            this.HtmlReportRadioButton.Text = "HTML Report";
            this.HtmlReportRadioButton.UseVisualStyleBackColor = true;
            this.HtmlReportRadioButton.Visible = false;
            this.HtmlReportRadioButton.CheckedChanged += new System.EventHandler(this.HtmlReportRadioButton_CheckedChanged);
            // 
            // AddRecipientExcludeFiltersGroupBox
            // 
            this.AddRecipientExcludeFiltersGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.AddRecipientExcludeFiltersGroupBox.Controls.Add(this.wizardPageFieldLabel1);
            this.AddRecipientExcludeFiltersGroupBox.Controls.Add(this.AddEditRecipientExcludeFiltersCountLabel);
            this.AddRecipientExcludeFiltersGroupBox.Controls.Add(this.ConfigureFiltersButton);
            this.AddRecipientExcludeFiltersGroupBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.AddRecipientExcludeFiltersGroupBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.AddRecipientExcludeFiltersGroupBox.Location = new System.Drawing.Point(6, 137);
            this.AddRecipientExcludeFiltersGroupBox.Name = "AddRecipientExcludeFiltersGroupBox";
            this.AddRecipientExcludeFiltersGroupBox.Size = new System.Drawing.Size(293, 102);
            this.AddRecipientExcludeFiltersGroupBox.TabIndex = 7;
            this.AddRecipientExcludeFiltersGroupBox.TabStop = false;
            this.AddRecipientExcludeFiltersGroupBox.Text = "Exclude Filters";
            this.AddRecipientExcludeFiltersGroupBox.Visible = false;
            // 
            // wizardPageFieldLabel1
            // 
            this.wizardPageFieldLabel1.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageFieldLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageFieldLabel1.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.wizardPageFieldLabel1.Location = new System.Drawing.Point(6, 16);
            this.wizardPageFieldLabel1.Name = "wizardPageFieldLabel1";
            this.wizardPageFieldLabel1.Size = new System.Drawing.Size(281, 30);
            this.wizardPageFieldLabel1.TabIndex = 0;
            this.wizardPageFieldLabel1.Text = "Exclude Filters prevent specific notifications from being sent based upon content you define.";
            this.wizardPageFieldLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel1.UseMnemonic = false;
            // 
            // AddEditRecipientExcludeFiltersCountLabel
            // 
            this.AddEditRecipientExcludeFiltersCountLabel.AutoSize = true;
            this.AddEditRecipientExcludeFiltersCountLabel.BackColor = System.Drawing.Color.Transparent;
            this.AddEditRecipientExcludeFiltersCountLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AddEditRecipientExcludeFiltersCountLabel.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.AddEditRecipientExcludeFiltersCountLabel.Location = new System.Drawing.Point(48, 84);
            this.AddEditRecipientExcludeFiltersCountLabel.Name = "AddEditRecipientExcludeFiltersCountLabel";
            this.AddEditRecipientExcludeFiltersCountLabel.Size = new System.Drawing.Size(197, 13);
            this.AddEditRecipientExcludeFiltersCountLabel.TabIndex = 0;
            this.AddEditRecipientExcludeFiltersCountLabel.Text = "0 filters are configured for this recipient";
            this.AddEditRecipientExcludeFiltersCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddEditRecipientExcludeFiltersCountLabel.UseMnemonic = false;
            // 
            // ConfigureFiltersButton
            // 
            this.ConfigureFiltersButton.AutoSize = true;
            this.ConfigureFiltersButton.BackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersButton.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.ConfigureFiltersButton.FlatAppearance.BorderSize = 0;
            this.ConfigureFiltersButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ConfigureFiltersButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConfigureFiltersButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ConfigureFiltersButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ConfigureFiltersButton.IsHovered = false;
            this.ConfigureFiltersButton.IsPressed = false;
            this.ConfigureFiltersButton.Location = new System.Drawing.Point(98, 60);
            this.ConfigureFiltersButton.Margins = 0;
            this.ConfigureFiltersButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.ConfigureFiltersButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.ConfigureFiltersButton.Name = "ConfigureFiltersButton";
            this.ConfigureFiltersButton.Size = new System.Drawing.Size(96, 21);
            this.ConfigureFiltersButton.TabIndex = 1;
            this.ConfigureFiltersButton.Text = "Configure Filters";
            this.ConfigureFiltersButton.UseVisualStyleBackColor = true;
            this.ConfigureFiltersButton.Click += new System.EventHandler(this.ConfigureFiltersButton_Click);
            // 
            // TextReportRadioButton
            // 
            this.TextReportRadioButton.AutoSize = true;
            this.TextReportRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.TextReportRadioButton.Checked = true;
            this.TextReportRadioButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.TextReportRadioButton.ForeColor = System.Drawing.Color.FromArgb(17, 42, 74);
            this.TextReportRadioButton.Location = new System.Drawing.Point(64, 89);
            this.TextReportRadioButton.Name = "TextReportRadioButton";
            this.TextReportRadioButton.Size = new System.Drawing.Size(83, 17);
            this.TextReportRadioButton.TabIndex = 4;
            this.TextReportRadioButton.TabStop = true;
            this.TextReportRadioButton.Text = "Text Report";
            this.TextReportRadioButton.UseVisualStyleBackColor = true;
            this.TextReportRadioButton.Visible = false;
            this.TextReportRadioButton.CheckedChanged += new System.EventHandler(this.TextReportRadioButton_CheckedChanged);
            // 
            // AddEditRecipient
            // 
            this.AcceptButton = this.AddEditSaveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.AddEditCancelButton;
            this.ClientSize = new System.Drawing.Size(334, 540);
            this.ControlBox = false;
            this.Controls.Add(this.SettingsGroupBox);
            this.Controls.Add(this.AddEditRecipientEnabledCheckBox);
            this.Controls.Add(this.RecipientInfoGroupBox);
            this.Controls.Add(this.AddEditCancelButton);
            this.Controls.Add(this.AddEditSaveButton);
            this.Name = "AddEditRecipient";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add recipient";
            this.RecipientInfoGroupBox.ResumeLayout(false);
            this.RecipientInfoGroupBox.PerformLayout();
            this.SettingsGroupBox.ResumeLayout(false);
            this.SettingsGroupBox.PerformLayout();
            this.NotificationScheduleGroupBox.ResumeLayout(false);
            this.NotificationScheduleGroupBox.PerformLayout();
            this.AddRecipientExcludeFiltersGroupBox.ResumeLayout(false);
            this.AddRecipientExcludeFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Microsoft.HomeServer.Controls.QButton AddEditSaveButton;
        private Microsoft.HomeServer.Controls.QButton AddEditCancelButton;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox AddEditSendErrorsCheckBox;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox AddEditSendWarningsCheckBox;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox AddEditSendSuppressedCheckBox;
        private Microsoft.HomeServer.Controls.PropertyPageGroupBox RecipientInfoGroupBox;
        private System.Windows.Forms.Label RecipientInfoHostnameLabel;
        private System.Windows.Forms.Label RecipientInfoUsernameLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox AddEditUsernameTextBox;
        private System.Windows.Forms.Label RecipientInfoAtSignLabel;
        private Microsoft.HomeServer.Controls.PropertyPageTitleLabel RecipientInfoDescriptionLabel;
        private Microsoft.HomeServer.Controls.PropertyPageSectionLabel propertyPageSectionLabel1;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox AddEditRecipientEnabledCheckBox;
        private Microsoft.HomeServer.Controls.WizardPageComboBox AddEditNotificationTypeComboBox;
        private Microsoft.HomeServer.Controls.PropertyPageGroupBox SettingsGroupBox;
        private System.Windows.Forms.ComboBox AddEditHostnameComboBox;
        private Microsoft.HomeServer.Controls.QButton ConfigureFiltersButton;
        private Microsoft.HomeServer.Controls.PropertyPageGroupBox AddRecipientExcludeFiltersGroupBox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel AddEditRecipientExcludeFiltersCountLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel wizardPageFieldLabel1;
        private Microsoft.HomeServer.Controls.QRadioButton HtmlReportRadioButton;
        private Microsoft.HomeServer.Controls.QRadioButton TextReportRadioButton;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel RecipientTypeDescriptionLabel;
        private Microsoft.HomeServer.Controls.PropertyPageGroupBox NotificationScheduleGroupBox;
        private Microsoft.HomeServer.Controls.QDateTimePicker NotificationScheduleOnTimeDatePicker;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel NotificationScheduleOffTimeLabel;
        private Microsoft.HomeServer.Controls.QDateTimePicker NotificationScheduleOffTimeDatePicker;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel NotificationScheduleOnTimeLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel NotificationScheduleLiteModeLabel;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox NotificationScheduleEnableCheckbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel TwitterScreenNameLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox TwitterScreenNameTextBox;
        private Microsoft.HomeServer.Controls.QButton TwitterAuthorizeButton;
        private Microsoft.HomeServer.Controls.QButton TwitterPINButton;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel TwitterPINLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox TwitterPINTextBox;
        private Microsoft.HomeServer.Controls.WizardPageTextBox TwitterDirectMessageRecipientTextBox;
        private Microsoft.HomeServer.Controls.PropertyPageCheckBox TwitterDirectMessageEnabledCheckbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel TwitterMessageDescriptionLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel PushDescriptionLabel;
        private Microsoft.HomeServer.Controls.WizardPageComboBox PushTypeCombobox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel PushTypeLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox PushFriendlyNameTextbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel PushFriendlyNameLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox PushApiKeyTextbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel PushApiKeyLabel;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel GrowlForWindowsDescriptionLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox GrowlForWindowsPasswordTextbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel GrowlForWindowsPasswordLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox GrowlForWindowsPortTextbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel GrowlForWindowsPortLabel;
        private Microsoft.HomeServer.Controls.WizardPageTextBox GrowlForWindowsHostnameTextbox;
        private Microsoft.HomeServer.Controls.WizardPageFieldLabel GrowlForWindowsHostnameLabel;
    }
}
