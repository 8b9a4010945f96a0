/*
 * Runs the modal dialog that creates or edits one notification recipient and returns the result
 * through its public properties. One constructor starts an Add with defaults. The other loads
 * every control from an existing Recipient plus its filters and schedule hours. The notification
 * type combo decides which field group is visible. Nearly every control event goes to
 * CheckEnableSaveButton, which checks the required fields for the current type. Save copies all
 * controls into recipient, scheduleStart and scheduleEnd, refuses an Add that Equals an existing
 * recipient, and otherwise closes with OK so the caller can read the properties back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using RemoteNotification.Common;
using Microsoft.HomeServer.Extensibility;
using System.Runtime.Remoting;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    public partial class AddEditRecipient : Form
    {
        /// <summary>
        /// The recipient being built or edited. In Edit mode it is the caller's own object, so Save
        /// writes straight into it; Cancel leaves it untouched because nothing is copied before
        /// Save.
        /// </summary>
        public Recipient recipient { get; set; }
        /// <summary>
        /// Read only by the duplicate check in Save.
        /// </summary>
        public List<Recipient> allRecipients { get; set; }
        /// <summary>
        /// Exclude filters for this recipient; replaced wholesale by the ConfigureFilters result
        /// each time that dialog returns OK.
        /// </summary>
        public List<string> filters { get; set; }
        /// <summary>
        /// Overwritten from ConfigureFilters' isChanged on every OK, so a later OK that reports no
        /// change sets it back to false.
        /// </summary>
        public Boolean filtersChanged { get; set; }
        /// <summary>
        /// Only ever set to true, just before a successful Save closes the dialog; it stays false
        /// on Cancel.
        /// </summary>
        public Boolean recipientChanged { get; set; }
        /// <summary>
        /// Taken from the on-time picker, the second time in "Do not receive notifications between:
        /// X and Y"; read back by the caller after Save.
        /// </summary>
        public DateTime scheduleStart { get; set; }
        /// <summary>
        /// Taken from the off-time picker, the first time in that sentence. With the Add defaults
        /// this is 22:00 and scheduleStart is 6:00, shown as "10:00 PM and 06:00 AM".
        /// </summary>
        public DateTime scheduleEnd { get; set; }

        /// <summary>
        /// Both steps of Twitter authorization, getting the URI and submitting the PIN, go through
        /// this one instance.
        /// </summary>
        private TwitterSender twitter = new TwitterSender();
        /// <summary>
        /// Holds the access key, secret and screen name that Save copies into recipient. It is
        /// empty in Add mode until a PIN is accepted, and rebuilt from the stored values in Edit
        /// mode.
        /// </summary>
        private TwitterRecipient twitterRecipient = new TwitterRecipient();

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Consulted only by the duplicate check in Save.
        /// </summary>
        Boolean isEditMode = false;
        /// <summary>
        /// When true, the filter button and the schedule controls are disabled, and labels say they
        /// are unavailable in Lite Mode.
        /// </summary>
        Boolean isLiteMode = false;
        /// <summary>
        /// Used only to open the Twitter authorization URI.
        /// </summary>
        IConsoleServices services;

        /// <summary>
        /// Add constructor. It starts from a fresh Recipient and an empty filter list. The designer
        /// leaves Save disabled, and it stays so until a type is chosen and that type's fields are
        /// filled.
        /// </summary>
        public AddEditRecipient(List<Recipient> recipients, Boolean liteMode, IConsoleServices consoleServices)
        {
            logger.Debug("Creating AddEditRecipient dialog for Add");
            this.recipient = new Recipient();
            allRecipients = recipients;
            filters = new List<string>();
            filtersChanged = false;
            recipientChanged = false;
            this.isEditMode = false;
            this.isLiteMode = liteMode;
            services = consoleServices;

            InitializeComponent();

            // Set default values
            AddEditHostnameComboBox.Text = null;
            AddEditUsernameTextBox.Text = null;
            TextReportRadioButton.Checked = true;
            // Stays hidden until the type handler shows it; only the Email, SMS, Push and
            // GrowlForWindows branches do.
            this.NotificationScheduleGroupBox.Visible = false;

            if (this.isLiteMode)
            {
                // In LiteMode, filtering notifications and the NotificationSchedule are not available, so disable the child notification options
                this.ConfigureFiltersButton.Enabled = false;
                this.NotificationScheduleLiteModeLabel.Visible = true;
                this.NotificationScheduleEnableCheckbox.Enabled = false;
                this.NotificationScheduleOffTimeDatePicker.Enabled = false;
                this.NotificationScheduleOnTimeDatePicker.Enabled = false;
            }
            
            // We need some default values, even though the Notification Schedule UI will be hidden until the user selects it                
            NotificationScheduleEnableCheckbox.Checked = false;
            // Both pickers use the "hh:00 tt" format, so only the hour shows: 6 displays as "06:00
            // AM" and 22 as "10:00 PM".
            NotificationScheduleOnTimeDatePicker.Value = new DateTime(1975, 02, 16, 6, 0, 0, DateTimeKind.Local);
            NotificationScheduleOffTimeDatePicker.Value = new DateTime(1975, 02, 16, 22, 0, 0, DateTimeKind.Local);

            this.Text = "Add Recipient";
            // Must run after isLiteMode is set, because the label text depends on it. With the
            // empty list it reads "0 filters configured for this recipient".
            UpdateFilterCountLabel();

            AddEditNotificationTypeComboBox.Focus();
        }

        /// <summary>
        /// Edit constructor. It preloads every control from selectedRecipient, then disables Save
        /// so the dialog opens unchanged.
        /// </summary>
        public AddEditRecipient(List<Recipient> recipients, Boolean liteMode, Recipient selectedRecipient, List<string> filters, DateTime scheduleStart, DateTime scheduleEnd, IConsoleServices consoleServices)
        {
            logger.Debug("Creating AddEditRecipient dialog for Edit");
            this.recipient = selectedRecipient;
            allRecipients = recipients;
            this.filters = filters;
            filtersChanged = false;
            recipientChanged = false;
            this.isEditMode = true;
            this.isLiteMode = liteMode;
            services = consoleServices;

            InitializeComponent();

            // The screen name is filled before the type is assigned below. The Twitter branch of
            // the type handler then finds it non-empty and shows the authorized layout instead of
            // the Authorize and PIN controls.
            TwitterScreenNameTextBox.Text = selectedRecipient.TwitterScreenName;
            TwitterDirectMessageEnabledCheckbox.Checked = selectedRecipient.TwitterUseDirectMessage;
            TwitterDirectMessageRecipientTextBox.Text = selectedRecipient.TwitterDirectMessageRecipient;

            // Rebuilt from the stored credentials so Save writes them back unchanged unless a new
            // PIN is submitted.
            twitterRecipient = new TwitterRecipient(selectedRecipient.TwitterAccessKey, selectedRecipient.TwitterAccessSecret, selectedRecipient.TwitterScreenName);

            // Works only if pushType's enum name matches one of the combo items exactly.
            PushTypeCombobox.Text = selectedRecipient.pushType.ToString();
            PushApiKeyTextbox.Text = selectedRecipient.pushAPIKey;
            PushFriendlyNameTextbox.Text = selectedRecipient.pushFriendlyName;

            GrowlForWindowsHostnameTextbox.Text = selectedRecipient.GrowlForWindowsHostname;
            GrowlForWindowsPortTextbox.Text = selectedRecipient.GrowlForWindowsPort.ToString();
            GrowlForWindowsPasswordTextbox.Text = selectedRecipient.GrowlForWindowsPassword;

            AddEditRecipientEnabledCheckBox.Checked = selectedRecipient.enabled;
            // Username and hostname are set before the type. For a Twitter recipient the type
            // handler clears them again.
            AddEditUsernameTextBox.Text = selectedRecipient.username;
            AddEditHostnameComboBox.Text = selectedRecipient.hostname;
            // Assigning Text selects the matching item and fires SelectedIndexChanged. That lays
            // out this type's fields and runs CheckEnableSaveButton.
            AddEditNotificationTypeComboBox.Text = selectedRecipient.recipientType.ToString();
            if (selectedRecipient.recipientType == RecipientType.Push)
            {
                // The notification type of an existing Push recipient cannot be changed
                AddEditNotificationTypeComboBox.Enabled = false;
            }
            if (selectedRecipient.reportType == ReportType.Text)
            {
                TextReportRadioButton.Checked = true;
            }
            else
            {
                HtmlReportRadioButton.Checked = true;
            }
            AddEditSendErrorsCheckBox.Checked = selectedRecipient.getsErrors;
            AddEditSendWarningsCheckBox.Checked = selectedRecipient.getsWarnings;
            AddEditSendSuppressedCheckBox.Checked = selectedRecipient.getsSuppressed;
            // Applied after the type so it overrides the false that the Report and Twitter
            // branches force. Checking it also enables both pickers through its handler.
            NotificationScheduleEnableCheckbox.Checked = selectedRecipient.notificationScheduleEnabled;
            // Same mapping as Save: scheduleEnd goes to the off picker and scheduleStart to the on
            // picker.
            NotificationScheduleOffTimeDatePicker.Value=scheduleEnd;
            NotificationScheduleOnTimeDatePicker.Value=scheduleStart;

            // In LiteMode, filtering notifications and the NotificationSchedule are not available, so disable the child notification options
            if (this.isLiteMode)
            {
                // Must come after the schedule checkbox is loaded, since checking it enables the
                // pickers; these lines disable them again.
                this.ConfigureFiltersButton.Enabled = false;
                this.NotificationScheduleLiteModeLabel.Visible = true;
                this.NotificationScheduleEnableCheckbox.Enabled = false;
                this.NotificationScheduleOffTimeDatePicker.Enabled = false;
                this.NotificationScheduleOnTimeDatePicker.Enabled = false;
            }

            this.Text = "Edit Recipient";
            UpdateFilterCountLabel();

            // The control assignments above raise change events that may have enabled Save.
            // Resetting it here keeps Save off until the user's first change triggers a re-check.
            this.AddEditSaveButton.Enabled = false;
        }

        private void AddEditCancelButton_Click(object sender, EventArgs e)
        {
            // Nothing is copied into recipient, so in Edit mode the caller's object keeps its old
            // values.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Save: copies every control into recipient and the schedule properties, blocks a
        /// duplicate Add, then closes with OK.
        /// </summary>
        private void AddEditSaveButton_Click(object sender, EventArgs e)
        {
            // Store the recipient values
            recipient.enabled = AddEditRecipientEnabledCheckBox.Checked;
            // Enum.Parse is case-sensitive and throws on unknown names, so the combo items must
            // match RecipientType names exactly. Save cannot be enabled with an empty type, so
            // Text is never empty here.
            recipient.recipientType = (RecipientType)Enum.Parse(typeof(RecipientType), AddEditNotificationTypeComboBox.Text);
            if (HtmlReportRadioButton.Checked)
            {
                recipient.reportType = ReportType.Html;
            }
            else
            {
                recipient.reportType = ReportType.Text;
            }
            // All type-specific fields are copied whatever the type. An Email recipient still
            // receives the Growl boxes' values ("localhost" and 23053 in a fresh Add) and the
            // Twitter fields.
            recipient.username = AddEditUsernameTextBox.Text;
            recipient.hostname = AddEditHostnameComboBox.Text;
            recipient.getsErrors = AddEditSendErrorsCheckBox.Checked ;
            recipient.getsWarnings = AddEditSendWarningsCheckBox.Checked;
            recipient.getsSuppressed = AddEditSendSuppressedCheckBox.Checked;
            this.recipient.notificationScheduleEnabled = NotificationScheduleEnableCheckbox.Checked;

            recipient.TwitterAccessKey = twitterRecipient.accessKey;
            recipient.TwitterAccessSecret = twitterRecipient.accessSecret;
            recipient.TwitterScreenName = twitterRecipient.screenName;
            recipient.TwitterUseDirectMessage = TwitterDirectMessageEnabledCheckbox.Checked;
            recipient.TwitterDirectMessageRecipient =  TwitterDirectMessageRecipientTextBox.Text;

            recipient.pushAPIKey = PushApiKeyTextbox.Text;
            recipient.pushFriendlyName = PushFriendlyNameTextbox.Text;
            // With no provider chosen, recipient keeps its previous pushType. A Push recipient
            // cannot reach Save with an empty provider anyway.
            if (!String.IsNullOrEmpty(PushTypeCombobox.Text))
            {
                recipient.pushType = (PushType)Enum.Parse(typeof(PushType), PushTypeCombobox.Text);
            }

            recipient.GrowlForWindowsHostname = GrowlForWindowsHostnameTextbox.Text;
            // The port box's TextChanged handler replaces any text int.Parse rejects with 23053,
            // so the box holds a parsable number by the time Save runs.
            recipient.GrowlForWindowsPort = int.Parse(GrowlForWindowsPortTextbox.Text);
            recipient.GrowlForWindowsPassword = GrowlForWindowsPasswordTextbox.Text;

            // The off picker maps to scheduleEnd and the on picker to scheduleStart.
            this.scheduleEnd = NotificationScheduleOffTimeDatePicker.Value;
            this.scheduleStart = NotificationScheduleOnTimeDatePicker.Value;

            // Make sure there's not already a duplicate recipient
            foreach (Recipient r in this.allRecipients)
            {
                // When this matches, the values are already written into recipient, but return
                // keeps the dialog open so the user can change the entry and save again. In Edit
                // mode isEditMode makes the test false, so edits never stop here.
                if (this.recipient.Equals(r) && !isEditMode)
                {
                    MessageBox.Show("A recipient already exists with that Username, Hostname, and Notification Type.");
                    return;
                }
            }

            // If this was an Edit, then filtersChanged or recipientChanged will indicate to the main form that it needs to update,
            // but if it was an Add, we always tell the main form it needs to add the recipient
            recipientChanged = true;

            logger.Debug("Saving recipient {0} {1}", recipient.FriendlyName, recipient.recipientType);
            // Setting DialogResult before Close tells the caller to read recipient, filters and
            // the flags.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Shows one field group per type. It also sets which of these apply: the error, warning
        /// and suppressed checkboxes, the filters box, the schedule box and the report-format
        /// radios. Email and SMS share the last branch, which differs only in its description text.
        /// It ends with a Save re-check because the required fields depend on the type.
        /// </summary>
        private void AddEditNotificationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AddEditNotificationTypeComboBox.Text == "Report")
            {
                ShowEmailFields();
                HideTwitterFields();
                HidePushFields();
                HideGrowlFields();
                this.RecipientTypeDescriptionLabel.Text = "The Report recipient type sends a daily summary report to an email address.";
                this.RecipientTypeDescriptionLabel.Visible = true;
                // Report recipients get a summary instead of individual notifications, so the
                // per-notification options and filters are hidden and the Text/HTML choice is
                // shown.
                AddEditSendErrorsCheckBox.Visible = false;
                AddEditSendWarningsCheckBox.Visible = false;
                AddEditSendSuppressedCheckBox.Visible = false;
                AddRecipientExcludeFiltersGroupBox.Visible = false;
                this.NotificationScheduleGroupBox.Visible = false;
                TextReportRadioButton.Visible = true;
                HtmlReportRadioButton.Visible = true;
                // Report recipients cannot keep a schedule. Unchecking here fires the schedule
                // handler, which disables both pickers.
                this.NotificationScheduleEnableCheckbox.Checked = false;
            }
            else if (AddEditNotificationTypeComboBox.Text == "Twitter")
            {
                HideEmailFields();
                HidePushFields();
                HideGrowlFields();
                // An empty screen name means no PIN has been accepted yet, so the Authorize and
                // PIN controls show instead of the account and direct message fields.
                if (String.IsNullOrEmpty(this.TwitterScreenNameTextBox.Text))
                {
                    // need to authorize Twitter
                    this.TwitterScreenNameLabel.Visible = false;
                    this.TwitterScreenNameTextBox.Visible = false;
                    this.TwitterAuthorizeButton.Visible = true;
                    this.TwitterPINLabel.Visible = true;
                    this.TwitterPINTextBox.Visible = true;
                    this.TwitterPINButton.Visible = true;
                    this.TwitterDirectMessageEnabledCheckbox.Visible = false;
                    this.TwitterDirectMessageRecipientTextBox.Visible = false;
                    this.TwitterMessageDescriptionLabel.Visible = false;
                }
                else
                {
                    this.TwitterScreenNameLabel.Visible = true;
                    this.TwitterScreenNameTextBox.Visible = true;
                    this.TwitterAuthorizeButton.Visible = false;
                    this.TwitterPINLabel.Visible = false;
                    this.TwitterPINTextBox.Visible = false;
                    this.TwitterPINButton.Visible = false;
                    this.TwitterDirectMessageEnabledCheckbox.Visible = true;
                    this.TwitterDirectMessageRecipientTextBox.Visible = true;
                    this.TwitterMessageDescriptionLabel.Visible = true;
                }
                this.RecipientTypeDescriptionLabel.Text = "The Twitter recipient type forwards the Health Notifications generated by the server to a Twitter account in a shortened format.";
                this.RecipientTypeDescriptionLabel.Visible = true;
                AddEditSendErrorsCheckBox.Visible = true;
                AddEditSendWarningsCheckBox.Visible = true;
                AddEditSendSuppressedCheckBox.Visible = true;
                AddRecipientExcludeFiltersGroupBox.Visible = true;
                this.NotificationScheduleGroupBox.Visible = false;
                TextReportRadioButton.Visible = false;
                HtmlReportRadioButton.Visible = false;
                // Twitter recipients also lose any schedule, just as Report ones do, since their
                // schedule box is hidden.
                this.NotificationScheduleEnableCheckbox.Checked = false;
                // Twitter recipients are saved with empty username and hostname. Clearing them
                // fires their TextChanged handlers, which only re-check Save.
                this.AddEditUsernameTextBox.Text = String.Empty;
                this.AddEditHostnameComboBox.Text = String.Empty;
            }
            else if (AddEditNotificationTypeComboBox.Text == "Push")
            {
                HideEmailFields();
                HideTwitterFields();
                ShowPushFields();
                HideGrowlFields();
                this.RecipientTypeDescriptionLabel.Text = "The Push recipient type forwards the Health Notifications generated by the server to your mobile phone via a push notification service.";
                this.RecipientTypeDescriptionLabel.Visible = true;
                AddEditSendErrorsCheckBox.Visible = true;
                AddEditSendWarningsCheckBox.Visible = true;
                AddEditSendSuppressedCheckBox.Visible = true;
                AddRecipientExcludeFiltersGroupBox.Visible = true;
                // Push and GrowlForWindows keep the schedule box. Unlike Twitter, they do not
                // clear username or hostname.
                this.NotificationScheduleGroupBox.Visible = true;
                TextReportRadioButton.Visible = false;
                HtmlReportRadioButton.Visible = false;
            }
            else if (AddEditNotificationTypeComboBox.Text == "GrowlForWindows")
            {
                HideEmailFields();
                HideTwitterFields();
                HidePushFields();
                ShowGrowlFields();
                this.RecipientTypeDescriptionLabel.Text = "The GrowlForWindows recipient type forwards the Health Notifications generated by the server to GrowlForWindows running on either the server or another PC.";
                this.RecipientTypeDescriptionLabel.Visible = true;
                AddEditSendErrorsCheckBox.Visible = true;
                AddEditSendWarningsCheckBox.Visible = true;
                AddEditSendSuppressedCheckBox.Visible = true;
                AddRecipientExcludeFiltersGroupBox.Visible = true;
                this.NotificationScheduleGroupBox.Visible = true;
                TextReportRadioButton.Visible = false;
                HtmlReportRadioButton.Visible = false;
            }
            else
            {
                ShowEmailFields();
                HideTwitterFields();
                HidePushFields();
                HideGrowlFields();
                // Only the description differs between Email and SMS. Both need a username and
                // hostname to enable Save.
                if (AddEditNotificationTypeComboBox.Text == "Email")
                {
                    this.RecipientTypeDescriptionLabel.Text = "The Email recipient type forwards the Health Notifications generated by the server to an email address.";
                }
                else if (AddEditNotificationTypeComboBox.Text == "SMS")
                {
                    this.RecipientTypeDescriptionLabel.Text = "The SMS recipient type forwards the Health Notifications generated by the server to an email address in a mobile-friendly format.";
                }
                this.RecipientTypeDescriptionLabel.Visible = true;
                AddEditSendErrorsCheckBox.Visible = true;
                AddEditSendWarningsCheckBox.Visible = true;
                AddEditSendSuppressedCheckBox.Visible = true;
                AddRecipientExcludeFiltersGroupBox.Visible = true;
                this.NotificationScheduleGroupBox.Visible = true;
                TextReportRadioButton.Visible = false;
                HtmlReportRadioButton.Visible = false;
            }
            CheckEnableSaveButton();
        }
        /// <summary>
        /// The Show/Hide helpers switch one type's controls in the Recipient Info box as a group.
        /// The Twitter group has only a Hide helper, because its visible layout depends on whether
        /// an account is authorized.
        /// </summary>
        private void HideEmailFields()
        {
            this.RecipientInfoDescriptionLabel.Visible = false;
            this.RecipientInfoUsernameLabel.Visible = false;
            this.RecipientInfoHostnameLabel.Visible = false;
            this.AddEditHostnameComboBox.Visible = false;
            this.RecipientInfoAtSignLabel.Visible = false;
            this.AddEditUsernameTextBox.Visible = false;
        }
        private void ShowEmailFields()
        {
            this.RecipientInfoDescriptionLabel.Visible = true;
            this.RecipientInfoUsernameLabel.Visible = true;
            this.RecipientInfoHostnameLabel.Visible = true;
            this.AddEditHostnameComboBox.Visible = true;
            this.RecipientInfoAtSignLabel.Visible = true;
            this.AddEditUsernameTextBox.Visible = true;
        }
        private void HideTwitterFields()
        {
            this.TwitterScreenNameLabel.Visible = false;
            this.TwitterScreenNameTextBox.Visible = false;
            this.TwitterAuthorizeButton.Visible = false;
            this.TwitterPINLabel.Visible = false;
            this.TwitterPINTextBox.Visible = false;
            this.TwitterPINButton.Visible = false;
            this.TwitterDirectMessageEnabledCheckbox.Visible = false;
            this.TwitterDirectMessageRecipientTextBox.Visible = false;
            this.TwitterMessageDescriptionLabel.Visible = false;
        }
        private void HidePushFields()
        {
            this.PushApiKeyLabel.Visible = false;
            this.PushApiKeyTextbox.Visible = false;
            this.PushFriendlyNameLabel.Visible = false;
            this.PushFriendlyNameTextbox.Visible = false;
            this.PushTypeLabel.Visible = false;
            this.PushTypeCombobox.Visible = false;
            this.PushDescriptionLabel.Visible = false;
        }
        private void ShowPushFields()
        {
            this.PushApiKeyLabel.Visible = true;
            this.PushApiKeyTextbox.Visible = true;
            this.PushFriendlyNameLabel.Visible = true;
            this.PushFriendlyNameTextbox.Visible = true;
            this.PushTypeLabel.Visible = true;
            this.PushTypeCombobox.Visible = true;
            this.PushDescriptionLabel.Visible = true;
        }
        private void HideGrowlFields()
        {
            this.GrowlForWindowsHostnameLabel.Visible = false;
            this.GrowlForWindowsHostnameTextbox.Visible = false;
            this.GrowlForWindowsPortLabel.Visible = false;
            this.GrowlForWindowsPortTextbox.Visible = false;
            this.GrowlForWindowsPasswordLabel.Visible = false;
            this.GrowlForWindowsPasswordTextbox.Visible = false;
            this.GrowlForWindowsDescriptionLabel.Visible = false;
        }
        private void ShowGrowlFields()
        {
            this.GrowlForWindowsHostnameLabel.Visible = true;
            this.GrowlForWindowsHostnameTextbox.Visible = true;
            this.GrowlForWindowsPortLabel.Visible = true;
            this.GrowlForWindowsPortTextbox.Visible = true;
            this.GrowlForWindowsPasswordLabel.Visible = true;
            this.GrowlForWindowsPasswordTextbox.Visible = true;
            this.GrowlForWindowsDescriptionLabel.Visible = true;
        }
        /// <summary>
        /// Opens the filter editor on the current list.
        /// </summary>
        private void ConfigureFiltersButton_Click(object sender, EventArgs e)
        {
            using (ConfigureFilters cf = new ConfigureFilters(filters))
            {
                // Show form as modal dialog.
                DialogResult dr = cf.ShowDialog();
                // Any result other than OK leaves filters and filtersChanged as they were.
                if (dr != DialogResult.OK)
                {
                    return;
                }
                this.filtersChanged = cf.isChanged;
                this.filters = cf.filters;
            }
            UpdateFilterCountLabel();
            // Save is re-checked only when the filter dialog reports a change. The check still
            // requires the current type's fields, so a filter change alone cannot enable Save for
            // an incomplete entry.
            if (filtersChanged)
            {
                CheckEnableSaveButton();
            }
        }

        /// <summary>
        /// In Lite Mode the label explains why filters are unavailable. Otherwise it shows the list
        /// size; three filters give "3 filters configured for this recipient".
        /// </summary>
        private void UpdateFilterCountLabel()
        {
            if (this.isLiteMode)
            {
                this.AddEditRecipientExcludeFiltersCountLabel.Text = "Filters are not available in Lite Mode";
            }
            else
            {
                this.AddEditRecipientExcludeFiltersCountLabel.Text = filters.Count.ToString() + " filters configured for this recipient";
            }
        }

        /// <summary>
        /// Username, hostname and most other control handlers below only re-run the Save check.
        /// </summary>
        private void AddEditUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void AddEditHostnameComboBox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        /// <summary>
        /// Decides Save's state from the current contents alone, not from whether anything changed.
        /// A valid existing recipient therefore gets Save enabled by any edit. The rules per type:
        /// Twitter needs a screen name, plus a direct message recipient when that box is checked.
        /// Push needs all three push fields. GrowlForWindows needs hostname and port. Email, SMS
        /// and Report need both parts of the address.
        /// </summary>
        private void CheckEnableSaveButton()
        {
            // Only a fresh Add dialog has no type selected, since the combo is a drop-down list.
            if (AddEditNotificationTypeComboBox.Text == "")
            {
                this.AddEditSaveButton.Enabled = false;
            }
            else
            {
                if (AddEditNotificationTypeComboBox.Text == "Twitter")
                {
                    if (String.IsNullOrEmpty(this.TwitterScreenNameTextBox.Text))
                    {
                        this.AddEditSaveButton.Enabled = false;
                    }
                    else if (TwitterDirectMessageEnabledCheckbox.Checked && String.IsNullOrEmpty(this.TwitterDirectMessageRecipientTextBox.Text))
                    {
                        this.AddEditSaveButton.Enabled = false;
                    }
                    else
                    {
                        this.AddEditSaveButton.Enabled = true;
                    }
                }
                else if (AddEditNotificationTypeComboBox.Text == "Push")
                {
                    // Example: API key "abc", provider "Prowl" and an empty friendly name keep
                    // Save off.
                    if (String.IsNullOrEmpty(this.PushApiKeyTextbox.Text) ||
                        String.IsNullOrEmpty(this.PushFriendlyNameTextbox.Text) ||
                        String.IsNullOrEmpty(this.PushTypeCombobox.Text))
                    {
                        this.AddEditSaveButton.Enabled = false;
                    }
                    else
                    {
                        this.AddEditSaveButton.Enabled = true;
                    }
                }
                else if (AddEditNotificationTypeComboBox.Text == "GrowlForWindows")
                {
                    // The port box resets itself to 23053 when cleared, so in practice only the
                    // hostname can block Save here.
                    if (String.IsNullOrEmpty(this.GrowlForWindowsHostnameTextbox.Text) ||
                        String.IsNullOrEmpty(this.GrowlForWindowsPortTextbox.Text) )
                    {
                        this.AddEditSaveButton.Enabled = false;
                    }
                    else
                    {
                        this.AddEditSaveButton.Enabled = true;
                    }
                }
                else if (this.AddEditUsernameTextBox.Text == "" || this.AddEditHostnameComboBox.Text == "")
                {
                    this.AddEditSaveButton.Enabled = false;
                }
                else
                {
                    this.AddEditSaveButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The two radio handlers keep exactly one format checked. Each sets the other, whose
        /// handler then assigns this one its current value. No change event follows, so the
        /// recursion stops.
        /// </summary>
        private void TextReportRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (TextReportRadioButton.Checked)
            {
                HtmlReportRadioButton.Checked = false;
            }
            else
            {
                HtmlReportRadioButton.Checked = true;
            }
            CheckEnableSaveButton();
        }

        private void HtmlReportRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (HtmlReportRadioButton.Checked)
            {
                TextReportRadioButton.Checked = false;
            }
            else
            {
                TextReportRadioButton.Checked = true;
            }
            CheckEnableSaveButton();
        }

        /// <summary>
        /// The pickers are editable only while the schedule is on. In Lite Mode the checkbox itself
        /// is disabled, so the pickers stay off.
        /// </summary>
        private void NotificationScheduleEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (NotificationScheduleEnableCheckbox.Checked)
            {
                NotificationScheduleOnTimeDatePicker.Enabled = true;
                NotificationScheduleOffTimeDatePicker.Enabled = true;
            }
            else
            {
                NotificationScheduleOnTimeDatePicker.Enabled = false;
                NotificationScheduleOffTimeDatePicker.Enabled = false;
            }
            CheckEnableSaveButton();
        }

#region Twitter
        /// <summary>
        /// First step of authorization: fetches an authorization URI and opens it through the
        /// console services. The second step is TwitterPINButton_Click with the PIN box text.
        /// </summary>
        private void TwitterAuthorizeButton_Click(object sender, EventArgs e)
        {
            try
            {
                string authUri = twitter.GetAuthorizationUri();
                this.services.OpenUrl(authUri);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error getting Twitter Authorization Uri: ", ex);
                // A failure only reports the error; the Authorize and PIN controls stay visible so
                // the user can try again.
                MessageBox.Show("Failed to connect to Twitter API Service: \n" + ex.Message);
            }
        }

        private void TwitterPINButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The result replaces twitterRecipient, whose key, secret and screen name Save
                // later copies into recipient.
                twitterRecipient = twitter.SubmitPIN(this.TwitterPINTextBox.Text);
                this.TwitterScreenNameTextBox.Text = twitterRecipient.screenName;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error verifying Twitter PIN: ", ex);
                MessageBox.Show("Failed to verify Twitter PIN: \n" + ex.Message);
                // On failure the layout is left as it was, so the PIN can be corrected and
                // submitted again.
                return;
            }

            // Display the screenname, and hide the auth stuff
            this.TwitterScreenNameLabel.Visible = true;
            this.TwitterScreenNameTextBox.Visible = true;
            this.TwitterAuthorizeButton.Visible = false;
            this.TwitterPINLabel.Visible = false;
            this.TwitterPINTextBox.Visible = false;
            this.TwitterPINButton.Visible = false;
            this.TwitterDirectMessageEnabledCheckbox.Visible = true;
            this.TwitterDirectMessageRecipientTextBox.Visible = true;
            this.TwitterMessageDescriptionLabel.Visible = true;

            // With the screen name now filled, Save can be enabled if the other Twitter rules
            // hold.
            CheckEnableSaveButton();
        }

        private void TwitterPINTextBox_TextChanged(object sender, EventArgs e)
        {
            // Submit PIN stays disabled while the box is empty. The designer caps the box at 10
            // characters.
            if (this.TwitterPINTextBox.Text.Length > 0)
            {
                this.TwitterPINButton.Enabled = true;
            }
            else
            {
                this.TwitterPINButton.Enabled = false;
            }
        }

        private void TwitterDirectMessageEnabledCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // The recipient box is editable only while direct messages are on. The Save check
            // requires it to be filled only in that case.
            if (TwitterDirectMessageEnabledCheckbox.Checked)
            {
                this.TwitterDirectMessageRecipientTextBox.Enabled = true;
            }
            else
            {
                this.TwitterDirectMessageRecipientTextBox.Enabled = false;
            }
            CheckEnableSaveButton();
        }

        private void TwitterDirectMessageRecipientTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }
#endregion Twitter

        private void AddEditSendErrorsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void AddEditSendWarningsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void AddEditSendSuppressedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }
        
        private void AddEditRecipientEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void PushTypeCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void PushApiKeyTextbox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void PushFriendlyNameTextbox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        private void GrowlForWindowsHostnameTextbox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }

        /// <summary>
        /// Rejects any port text that int.Parse cannot read, including empty, non-digit or
        /// out-of-range text.
        /// </summary>
        private void GrowlForWindowsPortTextbox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int port = int.Parse(GrowlForWindowsPortTextbox.Text);
            }
            catch
            {
                // Assigning Text re-enters this handler with "23053", which parses, so recursion
                // stops after one level. Clearing the box or typing "12a" therefore puts 23053
                // back, and the port can never be left empty.
                GrowlForWindowsPortTextbox.Text = "23053";
            }
            CheckEnableSaveButton();
        }

        private void GrowlForWindowsPasswordTextbox_TextChanged(object sender, EventArgs e)
        {
            CheckEnableSaveButton();
        }
    }
}
