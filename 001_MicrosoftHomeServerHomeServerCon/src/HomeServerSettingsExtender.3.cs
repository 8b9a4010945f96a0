/*
 * Backs the add-in's settings tab: it loads stored values into the controls, tracks edits and
 * writes the controls back into storage. InitializeSettings fills the controls, and ApplySettings
 * copies them back. Values are kept in two places: fields of the settings object, and named string
 * values read and written through remoteNotificationManager, where "1" means on and "0" means off.
 * The change handlers compare each control with its stored value and, while startupMode is false,
 * set guiChanged and enable the host's Apply button. Selecting a tab refreshes that page: the
 * recipients list, the license and update details on About, the RSS controls on Configure, or the
 * Windows service state on Advanced.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using System.Drawing;
using NLog;
using Microsoft.HomeServer.Extensibility;
using RemoteNotification.Common;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    public partial class HomeServerSettingsExtender : UserControl, ISettingsTab, IConsoleTab
    {
        private void HideSuppressedCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Both operators have the same precedence and group left to right, so this reads as
            // (stored == "1") != Checked. Only the exact string "1" counts as on, and any other
            // stored text counts as off. For example, stored "1" with the box unchecked gives true
            // != false, so a change is flagged. This handler only ever sets guiChanged, so putting
            // the box back to its stored state leaves the flag set.
            if (remoteNotificationManager.GetSettingValue("hideSuppressedNotifications") == "1" != HideSuppressedCheckbox.Checked && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }

        private void RecipientsRightClickMenu_Opening(object sender, CancelEventArgs e)
        {
            //If there are no items selected, disable the menu item options.
            if (RecipientsListView.SelectedItems.Count == 0)
            {
                editToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                testToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Any selection count above zero enables all three items, including when several
                // rows are selected.
                editToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
                testToolStripMenuItem.Enabled = true;    
            }
        }

        /// <summary>
        /// Keeps the Edit, Delete and Test buttons in step with the list selection, by the same
        /// rule the context menu uses.
        /// </summary>
        private void RecipientsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RecipientsListView.SelectedItems.Count == 0)
            {
                RecipientEditButton.Enabled = false;
                RecipientDeleteButton.Enabled = false;
                RecipientTestButton.Enabled = false; 
            }
            else
            {
                RecipientEditButton.Enabled = true;
                RecipientDeleteButton.Enabled = true;
                RecipientTestButton.Enabled = true;
            }
        }

        /// <summary>
        /// VisibleChanged fires both when the list is shown and when it is hidden, so the list is
        /// rebuilt on each of those transitions.
        /// </summary>
        private void RecipientsListView_VisibleChanged(object sender, EventArgs e)
        {
            UpdateRecipients();
        }

        private void UpdateRecipients()
        {
            // BeginUpdate and EndUpdate hold back repainting while every row is replaced, so the
            // list redraws once instead of once per row.
            RecipientsListView.BeginUpdate();
            // Clearing drops the old rows and any selection they had. The buttons below are then
            // set from the selection of the rebuilt list.
            RecipientsListView.Items.Clear();
            List<Recipient> currentRecipients = remoteNotificationManager.GetAllActiveRecipients();
            foreach (Recipient rec in currentRecipients)
            {
                // Each row's subitems are, in order: "Enabled" or "Disabled", the recipient type's
                // enum name, and the friendly name. No Recipient is attached to the row, so a
                // row's position is its only link back to the list returned by
                // GetAllActiveRecipients.
                RecipientsListView.Items.Add(new ListViewItem(new string[]{(rec.enabled ? "Enabled" : "Disabled"), rec.recipientType.ToString(),rec.FriendlyName}));
            }
            RecipientsListView.EndUpdate();
            if (RecipientsListView.SelectedItems.Count == 0)
            {
                RecipientEditButton.Enabled = false;
                RecipientDeleteButton.Enabled = false;
                RecipientTestButton.Enabled = false;
            }
            else
            {
                RecipientEditButton.Enabled = true;
                RecipientDeleteButton.Enabled = true;
                RecipientTestButton.Enabled = true;
            }
             
        }

        private void EnterLicenseButton_Click(object sender, EventArgs e)
        {
            // The dialog receives licenseManager. Any result other than OK, such as Cancel or
            // closing the window, returns before the thank-you message and before anything is
            // saved.
            using (EnterLicense entry = new EnterLicense(licenseManager))
            {
                DialogResult val = entry.ShowDialog();
                if (val != DialogResult.OK)
                    return;
            }
            MessageBox.Show("Thank you for registering Remote Notification!" + Environment.NewLine + Environment.NewLine +  "Make sure to check your settings to ensure you are taking advantage of all the features.");
            // Saves the settings to the application folder and then rebuilds the About page.
            // UpdateAboutPage calls licenseManager.Initialize, so the labels show the newly
            // entered license.
            settings.Save(applicationFolder.Path);
            UpdateAboutPage();
        }
        private void UpdatePresetsButton_Click(object sender, EventArgs e)
        {
            // UpdateSMTPPresets runs on a new background thread. The thread field is replaced on
            // each click, so it refers only to the most recent run.
            thread = new Thread(new ThreadStart(UpdateSMTPPresets));
            // After Start, the next line spins until IsAlive turns true, so the click returns once
            // the worker has begun. The handler does not wait for the worker to finish.
            thread.Start();
            while (!thread.IsAlive) ;
        }
        private void SoftwareUpdateDownloadButton_Click(object sender, EventArgs e)
        {
            // The download address comes from the stored "updateLink" value, not from a fixed
            // string.
            services.OpenUrl(remoteNotificationManager.GetSettingValue("updateLink"));
        }
        private void GetLicenseLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            services.OpenUrl(registrationURL);
        }

        private void UpdateAboutPage()
        {
            AboutVersionLabel.Text = "Version: " + remoteNotificationManager.GetSettingValue("currentVersion");
            // The stored date is parsed with the invariant culture and shown as a short date in
            // the current culture. This method has no catch, so a missing or unparsable value
            // throws to whichever handler called it.
            AboutReleaseDateLabel.Text = "Released: " + DateTime.Parse(remoteNotificationManager.GetSettingValue("currentReleaseDate"), CultureInfo.InvariantCulture).ToShortDateString();
            // Only the exact value "1" shows the update details. Any other value hides them and
            // shows the "No update available" text.
            if (remoteNotificationManager.GetSettingValue("updateAvailable") == "1")
            {
                SoftwareUpdateStatusLabel.Visible = false;
                SoftwareUpdateVersionLabel.Text = "A new version is available: " + remoteNotificationManager.GetSettingValue("updateVersion");
                SoftwareUpdateVersionLabel.Visible = true;
                SoftwareUpdateDateLabel.Text = "Release date: " + DateTime.Parse(remoteNotificationManager.GetSettingValue("updateDate"), CultureInfo.InvariantCulture).ToShortDateString();
                SoftwareUpdateDateLabel.Visible = true;
                // Newlines in the stored message are turned into Environment.NewLine so the label
                // breaks lines as the text intends.
                SoftwareUpdateMessageLabel.Text = remoteNotificationManager.GetSettingValue("updateMessage").Replace("\n", Environment.NewLine);
                SoftwareUpdateMessageLabel.Visible = true;
                SoftwareUpdateDownloadButton.Visible = true;
            }
            else
            {
                SoftwareUpdateStatusLabel.Text = "No update available";
                SoftwareUpdateStatusLabel.Visible = true;
                SoftwareUpdateVersionLabel.Visible = false;
                SoftwareUpdateDateLabel.Visible = false;
                SoftwareUpdateMessageLabel.Visible = false;
                SoftwareUpdateDownloadButton.Visible = false;
            }
            // Initialize runs before status and licenseInfo are read, so the labels reflect the
            // current license and not an earlier load.
            licenseManager.Initialize();
            RegisteredNameLabel.Text = licenseManager.licenseInfo.name;
            if (licenseManager.status == LicenseStatus.Trial)
            {
                // In Trial the email label is reused to show the trial days remaining.
                RegisteredEmailLabel.Text = licenseManager.GetTrialDaysRemaining().ToString() + " days remaining";
            }
            else
            {
                RegisteredEmailLabel.Text = licenseManager.licenseInfo.email;
            }
            // Lite shows no date, Trial labels the date as the trial start, and every other status
            // labels it as the registration date.
            if (licenseManager.status == LicenseStatus.Lite)
            {
                RegisteredDateLabel.Text = "";
            }
            else if (licenseManager.status == LicenseStatus.Trial)
            {
                RegisteredDateLabel.Text = "Trial started: " + licenseManager.licenseInfo.registrationDate.ToString();
            }
            else
            {
                RegisteredDateLabel.Text = "Registered: " + licenseManager.licenseInfo.registrationDate.ToString();
            }
            // Only the Registered status hides the license link and the Enter License button.
            // Trial, Lite and any other status keep them visible.
            if (licenseManager.status == LicenseStatus.Registered)
            {
                GetLicenseLinkLabel.Visible = false;
                EnterLicenseButton.Visible = false;
            }
            else
            {
                GetLicenseLinkLabel.Visible = true;
                EnterLicenseButton.Visible = true;
            }
        }

        private void DeleteEverythingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same dirty check as the other handlers, made against settings.cleanOnUninstall.
            if (settings.cleanOnUninstall != DeleteEverythingCheckBox.Checked && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }
        /// <summary>
        /// Returns true only when every enabled recipient other than selectedRecipient is GrowlForWindows or
        /// Report, so the selected one can be the sole enabled recipient of another type. With no
        /// active recipients it returns true.
        /// </summary>
        private bool EnforceLiteMode(Recipient selectedRecipient)
        {
            List<Recipient> currentRecipients = remoteNotificationManager.GetAllActiveRecipients();
            foreach (Recipient rec in currentRecipients)
            {
                // Only enabled recipients whose type is neither GrowlForWindows nor Report are
                // counted. Disabled recipients of any type are skipped.
                if (rec.recipientType != RecipientType.GrowlForWindows && rec.recipientType != RecipientType.Report && rec.enabled == true)
                {
                    // Matching on id lets the selected recipient pass itself. Example: an enabled
                    // email recipient with id 3 and a Report recipient are active. Selecting id 3
                    // returns true, while selecting id 5 returns false.
                    if (rec.id != selectedRecipient.id)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private void AboutCopyrightLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed web address through the host's OpenUrl.
            services.OpenUrl("http://www.norlato.com");
        }

        /// <summary>
        /// Marks each empty required field's label in red and resets filled ones to the normal
        /// label colour. A field holding only spaces counts as filled, because IsNullOrEmpty is the
        /// only test.
        /// </summary>
        private void ValidateSendStatus()
        {
            if (string.IsNullOrEmpty(SenderNameTextBox.Text))
                SenderNameLabel.ForeColor = Color.Red;
            else
                SenderNameLabel.ForeColor = Color.FromArgb(17, 42, 74);

            if (string.IsNullOrEmpty(SenderEmailTextBox.Text))
                SenderEmailLabel.ForeColor = Color.Red;
            else
                SenderEmailLabel.ForeColor = Color.FromArgb(17, 42, 74);

            if (string.IsNullOrEmpty(SMTPHostTextbox.Text))
                HostnameLabel.ForeColor = Color.Red;
            else
                HostnameLabel.ForeColor = Color.FromArgb(17, 42, 74);

            if (string.IsNullOrEmpty(SMTPPortTextbox.Text))
                PortLabel.ForeColor = Color.Red;
            else
                PortLabel.ForeColor = Color.FromArgb(17, 42, 74);

            // The username and password are required only when authentication is checked. When it
            // is unchecked, both labels are reset and the whole auth group is disabled.
            if (SMTPUseAuthCheckbox.Checked)
            {
                SMTPAuthGroupBox.Enabled = true;
                if (string.IsNullOrEmpty(SMTPAuthUsernameTextbox.Text))
                    SMTPAuthUsernameLabel.ForeColor = Color.Red;
                else
                    SMTPAuthUsernameLabel.ForeColor = Color.FromArgb(17, 42, 74);

                if (string.IsNullOrEmpty(SMTPAuthPasswordTextbox.Text))
                    SMTPAuthPasswordLabel.ForeColor = Color.Red;
                else
                    SMTPAuthPasswordLabel.ForeColor = Color.FromArgb(17, 42, 74);
            }
            else
            {
                SMTPAuthUsernameLabel.ForeColor = Color.FromArgb(17, 42, 74);
                SMTPAuthPasswordLabel.ForeColor = Color.FromArgb(17, 42, 74);
                SMTPAuthGroupBox.Enabled = false;
            }
            // Repeats the checks above to choose the status text. Example: authentication is
            // checked, the password is empty and everything else is filled. The password label
            // turns red and this line yields the "required" message.
            if (string.IsNullOrEmpty(SenderNameTextBox.Text) ||
                string.IsNullOrEmpty(SenderEmailTextBox.Text) ||
                string.IsNullOrEmpty(SMTPHostTextbox.Text) ||
                string.IsNullOrEmpty(SMTPPortTextbox.Text) ||
                (SMTPUseAuthCheckbox.Checked && string.IsNullOrEmpty(SMTPAuthUsernameTextbox.Text)) ||
                (SMTPUseAuthCheckbox.Checked && string.IsNullOrEmpty(SMTPAuthPasswordTextbox.Text)))
            {
                SMTPStatusLabel.Text = "Fields marked in red are required!";
            }
            else
            {
                SMTPStatusLabel.Text = "All required fields have values, go to the Receive tab to send a test message";
            }
        }

        private void InitializeSettings()
        {
            // One try covers every assignment, so the first exception stops the rest. Controls
            // after the failing line keep their old values, and the failure is logged only as a
            // warning.
            try
            {
                // Setting a control here raises its change handler. Those handlers compare against
                // the same stored value, so loading an unchanged value does not flag an edit.
                ServiceEnabledCheckBox.Checked = settings.serviceEnabled;
                HideSuppressedCheckbox.Checked = remoteNotificationManager.GetSettingValue("hideSuppressedNotifications") == "1" ? true : false;
                AutoUpdatesCheckBox.Checked = settings.updateCheck;
                // NumericUpDown.Value throws ArgumentOutOfRangeException when a stored number lies
                // outside the control's range, which sends control to the outer catch.
                HistoryRetentionNumericUpDown.Value = settings.historyRetentionPeriod;
                RSSEnableFeedCheckBox.Checked = settings.RSSEnabled;
                RSSAuthCheckBox.Checked = settings.RSSAuth;
                UpdateRSSWebsiteLinks();
                NotificationWindowNumericUpDown.Value = settings.notificationWindow;
                DeleteEverythingCheckBox.Checked = settings.cleanOnUninstall;
                LogOutputCheckBox.Checked = settings.useDebug;
                ReportsHideSuppressedCheckbox.Checked = settings.reportsHideSuppressed;
                ReportsHideAddInsDetailsCheckbox.Checked = settings.reportsHideAddInsDetails;
                // Each of these two assignments raises a handler that clamps against the other
                // control's current value. While the warn value is loaded, the error control still
                // holds its previous value, so the order of these two lines decides whether a
                // clamp and its message box fire during loading.
                ReportsFreeDiskPercentWarnNumericUpDown.Value = settings.reportsFreeDiskPercentWarn;
                ReportsFreeDiskPercentErrorNumericUpDown.Value = settings.reportsFreeDiskPercentError;
                ReportsHideGoogleChartsInReports.Checked = remoteNotificationManager.GetSettingValue("reportsHideGoogleCharts") == "1" ? true : false;
                SMTPPresetsComboBox.SelectedItem = settings.SMTPselectedPreset;
                SenderNameTextBox.Text = settings.smtpSettings.senderName;
                SenderEmailTextBox.Text = settings.smtpSettings.senderAddress;
                SMTPHostTextbox.Text = settings.smtpSettings.SMTPHostname;
                SMTPPortTextbox.Text = settings.smtpSettings.SMTPPortnumber.ToString();
                SMTPUseSSLCheckbox.Checked = settings.smtpSettings.useSMTPSSL;
                SMTPUseAuthCheckbox.Checked = settings.smtpSettings.useSMTPAuth;
                SMTPAuthUsernameTextbox.Text = settings.smtpSettings.SMTPUsername;
                try
                {
                    // The stored password is decrypted with serviceName as the key argument. An
                    // ArgumentNullException leaves the box empty, and any other exception reaches
                    // the outer catch, which skips the Mac settings below.
                    SMTPAuthPasswordTextbox.Text = EncDec.Decrypt(settings.smtpSettings.SMTPPassword, serviceName);
                }
                catch (ArgumentNullException)
                {
                    SMTPAuthPasswordTextbox.Text = string.Empty;
                }
                if (SMTPUseAuthCheckbox.Checked)
                {
                    SMTPAuthGroupBox.Enabled = true;
                }
                else
                {
                    SMTPAuthGroupBox.Enabled = false;
                }
                MacAlertsEnabledCheckBox.Checked = remoteNotificationManager.GetSettingValue("MacAlertsEnabled") == "1" ? true : false;
                // int.Parse throws on a missing or non-numeric stored threshold. The warn
                // threshold is set before the error threshold, and its handler clamps against
                // whatever the error control holds at that moment.
                MacWarnThresholdNumericUpDown.Value = int.Parse(remoteNotificationManager.GetSettingValue("clientWarnThreshold"));
                MacErrorThresholdNumericUpDown.Value = int.Parse(remoteNotificationManager.GetSettingValue("clientErrorThreshold"));
            }
            catch (Exception ex)
            {
                logger.WarnException("Error initializing settings: ", ex);
            }
            // Runs even after a failed load, so the red required-field marks always match what the
            // controls now show.
            ValidateSendStatus();
        }

        private void ApplySettings()
        {
            // Values are written into the settings object and, for named values, through
            // remoteNotificationManager as "1" or "0" strings. This method itself does not call
            // settings.Save.
            settings.firstLoad = false;
            settings.serviceEnabled = ServiceEnabledCheckBox.Checked;
            remoteNotificationManager.UpdateSettingValue("hideSuppressedNotifications", HideSuppressedCheckbox.Checked ? "1" : "0");
            settings.updateCheck = AutoUpdatesCheckBox.Checked;
            // The cast from decimal truncates toward zero, so 7.9 would be stored as 7.
            settings.historyRetentionPeriod = (int)HistoryRetentionNumericUpDown.Value;
            settings.RSSEnabled = RSSEnableFeedCheckBox.Checked;
            settings.RSSAuth = RSSAuthCheckBox.Checked;
            settings.notificationWindow = (int)NotificationWindowNumericUpDown.Value;
            settings.cleanOnUninstall = DeleteEverythingCheckBox.Checked;
            settings.useDebug = LogOutputCheckBox.Checked;
            // The selected preset's name; with no presets loaded (no file, no download) nothing is
            // selected and the name is empty.
            settings.SMTPselectedPreset = SMTPPresetsComboBox.Text;
            settings.smtpSettings.senderName = SenderNameTextBox.Text;
            settings.smtpSettings.senderAddress = SenderEmailTextBox.Text;
            settings.smtpSettings.SMTPHostname = SMTPHostTextbox.Text;
            // The port box's TextChanged handler puts "25" in place of text that int.Parse
            // refuses, so this parses. ValidateSendStatus only checks that the field is not empty.
            settings.smtpSettings.SMTPPortnumber = int.Parse(SMTPPortTextbox.Text);
            settings.smtpSettings.useSMTPSSL = SMTPUseSSLCheckbox.Checked;
            settings.smtpSettings.useSMTPAuth = SMTPUseAuthCheckbox.Checked;
            settings.smtpSettings.SMTPUsername = SMTPAuthUsernameTextbox.Text;
            try
            {
                // Encrypted with serviceName, matching the Decrypt call in InitializeSettings. On
                // ArgumentNullException both the stored password and the box are cleared, so the
                // two agree.
                settings.smtpSettings.SMTPPassword = EncDec.Encrypt(SMTPAuthPasswordTextbox.Text, serviceName);
            }
            catch (ArgumentNullException)
            {
                settings.smtpSettings.SMTPPassword = string.Empty;
                SMTPAuthPasswordTextbox.Text = string.Empty;
            }
            settings.reportsHideSuppressed = ReportsHideSuppressedCheckbox.Checked;
            settings.reportsHideAddInsDetails = ReportsHideAddInsDetailsCheckbox.Checked;
            settings.reportsFreeDiskPercentError = (int)ReportsFreeDiskPercentErrorNumericUpDown.Value;
            settings.reportsFreeDiskPercentWarn = (int)ReportsFreeDiskPercentWarnNumericUpDown.Value;
            remoteNotificationManager.UpdateSettingValue("reportsHideGoogleCharts", ReportsHideGoogleChartsInReports.Checked ? "1" : "0");
            remoteNotificationManager.UpdateSettingValue("MacAlertsEnabled", MacAlertsEnabledCheckBox.Checked ? "1" : "0");
            // Thresholds are stored as decimal text. InitializeSettings and the Mac warn handler
            // read them back with int.Parse, so the text must stay a plain integer.
            remoteNotificationManager.UpdateSettingValue("clientWarnThreshold", MacWarnThresholdNumericUpDown.Value.ToString());
            remoteNotificationManager.UpdateSettingValue("clientErrorThreshold", MacErrorThresholdNumericUpDown.Value.ToString());
        }
        private void UpdateConfigurePage()
        {
            // The RSS auth option and both feed links are usable only while the feed itself is
            // enabled.
            if (RSSEnableFeedCheckBox.Checked)
            {
                RSSAuthCheckBox.Enabled = true;
                RSSWebsiteInternalLinkLabel.Enabled = true;
                RSSWebsiteExternalLinkLabel.Enabled = true;
            }
            else
            {
                RSSAuthCheckBox.Enabled = false;
                RSSWebsiteInternalLinkLabel.Enabled = false;
                RSSWebsiteExternalLinkLabel.Enabled = false;
            }
        }

        private void RemoteNotificationSettingsPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Shows the Lite notice only for the Lite status, only when the panel becomes visible,
            // and at most once per instance of this control.
            if (licenseManager.status == LicenseStatus.Lite && liteModeAlertDisplayed == false && RemoteNotificationSettingsPanel.Visible == true)
            {
                using (LiteModeDialog litemodealert = new LiteModeDialog(services))
                {
                    litemodealert.ShowDialog();
                    // The flag is set after ShowDialog returns, so the notice does not reopen
                    // while the user is still closing it.
                    liteModeAlertDisplayed = true;
                }
            }
        }

        private void HistoryRetentionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Same dirty check, made against the stored retention period.
            if (settings.historyRetentionPeriod != (int)HistoryRetentionNumericUpDown.Value && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }
        private void ReportsFreeDiskPercentWarnNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            //Validate that Warn level is not lower then Error level and the fix it and alert the user 
            if (ReportsFreeDiskPercentWarnNumericUpDown.Value <= ReportsFreeDiskPercentErrorNumericUpDown.Value)
            {
                // Pushes warn one above error. Example: error 10 with warn set to 10 becomes 11.
                // Setting Value re-raises this handler; that second pass finds 11 above 10 and
                // only runs the dirty check, and then this first pass shows the message.
                ReportsFreeDiskPercentWarnNumericUpDown.Value = ReportsFreeDiskPercentErrorNumericUpDown.Value + 1;
                MessageBox.Show("Warning: Minimum Warning Disk Freespace cannot be set lower then the Minimum Error Disk Freespace value.  \n The value has been set to match the Minimum Error Disk Freespace value.", "Validation Error");
            }
            if (settings.reportsFreeDiskPercentWarn != (int)ReportsFreeDiskPercentWarnNumericUpDown.Value && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }
        private void ReportsFreeDiskPercentErrorNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            //Validate that Error level is not higher then Warn level and the fix it and alert the user
            if (ReportsFreeDiskPercentErrorNumericUpDown.Value >= ReportsFreeDiskPercentWarnNumericUpDown.Value)
            {
                // Pushes error one below warn. Example: warn 20 with error set to 20 becomes 19.
                // Setting Value re-raises this handler, which then passes the check.
                ReportsFreeDiskPercentErrorNumericUpDown.Value = ReportsFreeDiskPercentWarnNumericUpDown.Value - 1;
                MessageBox.Show("Warning: Minimum Error Disk Freespace cannot be set higher then the Minimum Warning Disk Freespace value.  \n The value has been set to match the Minimum Warning Disk Freespace value.", "Validation Error");
            }
            if (settings.reportsFreeDiskPercentError != (int)ReportsFreeDiskPercentErrorNumericUpDown.Value && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }

        private void ReportsHideSuppressedCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Same dirty check, made against settings.reportsHideSuppressed.
            if (settings.reportsHideSuppressed != ReportsHideSuppressedCheckbox.Checked && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }
        private void ReportsHideAddInsDetailsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Same dirty check, made against settings.reportsHideAddInsDetails.
            if (settings.reportsHideAddInsDetails != ReportsHideAddInsDetailsCheckbox.Checked && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }

        private void DocumentationSupportLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help address held in the helpLink field.
            services.OpenUrl(helpLink);
        }

        private void SettingsTabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Tabs are matched by their control Name, so renaming a tab page stops its refresh.
            // Tabs not named here refresh nothing.
            if (SettingsTabControl.SelectedTab.Name == "AboutPage")
            {
                UpdateAboutPage();
            }
            if (SettingsTabControl.SelectedTab.Name == "ConfigurePage")
            {
                UpdateConfigurePage();
            }
            if (SettingsTabControl.SelectedTab.Name == "AdvancedPage")
            {
                UpdateAdvancedPage();
            }
        }
        private void UpdateAdvancedPage()
        {
            // The button's text encodes the action that StartServiceButton_Click will take, so
            // these exact strings must stay in step with that handler.
            if (IsServiceRunning() == true)
            {
                ServiceLabel.Text = "The Remote Notification Service is running";
                StartServiceButton.Text = "Stop Service";
            }
            else
            {
                ServiceLabel.Text = "The Remote Notification Service is NOT running";
                StartServiceButton.Text = "Start Service";
            }
            // Centres the label in the group box. For example, a box 400 wide and a label 200 wide
            // gives Left = 100.
            ServiceLabel.Left = ServiceGroupBox.Width / 2 - ServiceLabel.Width / 2;
        }
        private bool IsServiceRunning()
        {
            try
            {
                // The service is looked up by the name "Remote Notification Service". Any
                // exception, such as the service not being installed, is logged and reported as
                // not running.
                using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("Remote Notification Service"))
                {
                    if (service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error checking service status: ", ex);
                return false;
            }
        }

        private void StartServiceButton_Click(object sender, EventArgs e)
        {
            // The action is chosen from the button text set by UpdateAdvancedPage, not from a
            // fresh status query.
            if (StartServiceButton.Text == "Start Service")
            {
                try
                {
                    using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("Remote Notification Service"))
                    {
                        service.Start();
                        // Blocks the UI thread for up to 10 seconds. If the status is not reached,
                        // WaitForStatus throws a timeout exception, which the catch below logs.
                        service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new System.TimeSpan(0, 0, 10));
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error starting service: ", ex);
                }
            }
            else
            {
                try
                {
                    using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("Remote Notification Service"))
                    {
                        service.Stop();
                        service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new System.TimeSpan(0, 0, 10));
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error stopping service: ", ex);
                }
            }
            // Refreshes the label and button text whether the start or stop succeeded or failed.
            UpdateAdvancedPage();
        }

        private void CreateDebugFileButton_Click(object sender, EventArgs e)
        {
            // The folder the logging setup writes its files to; where a backslash is no separator,
            // the folder holding the files' whole names.
            string url = Path.GetDirectoryName(Path.GetFullPath(HomeServerTabExtender.logPath + "RemoteNotification.log"));
            // The share name written into the success message. It is also passed to
            // CreateDebugFile.
            string destination = "software";
            try
            {
                string archive = Util.CreateDebugFile(url, applicationFolder.Path + "\\", pfilesPath, destination);
                // Builds a network path from the machine name, the share name and the returned
                // archive name, in the form \\machine\software\archive.
                MessageBox.Show("Successfully created debug log file: \n \\\\" + System.Environment.MachineName + @"\" + destination + @"\" + archive);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error creating debug file: ", ex);
                // Failures are both logged and shown, with only the exception message given to the
                // user.
                MessageBox.Show("Error creating debug file: " + ex.Message);
            }
        }

        private void MacPurgeButton_Click(object sender, EventArgs e)
        {
            // Deletes every client notification and then every client status right away, with no
            // confirmation and no need for Apply.
            remoteNotificationManager.DeleteAllClientNotifications();
            remoteNotificationManager.DeleteAllClientStatuses();
        }

        private void MacAlertsEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same "1" comparison as the hide-suppressed handler, made against the stored
            // "MacAlertsEnabled" value.
            if (remoteNotificationManager.GetSettingValue("MacAlertsEnabled") == "1" != MacAlertsEnabledCheckBox.Checked && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }

        private void MacWarnThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Keeps warn below error. Example: with error 5, a warn value of 7 becomes 4. Each
            // Value assignment here re-raises this handler before the lines after it run.
            if (MacWarnThresholdNumericUpDown.Value >= MacErrorThresholdNumericUpDown.Value)
            {
                MacWarnThresholdNumericUpDown.Value = MacErrorThresholdNumericUpDown.Value - 1;
            }
            // Raises a warn value of zero or less to 1.
            if (MacWarnThresholdNumericUpDown.Value <= 0)
            {
                MacWarnThresholdNumericUpDown.Value = 1;
            }
            // The stored threshold is parsed on each change, so a missing or non-numeric value
            // throws from this handler.
            if (int.Parse(remoteNotificationManager.GetSettingValue("clientWarnThreshold")) != (int)MacWarnThresholdNumericUpDown.Value && startupMode == false)
            {
                guiChanged = true;
                services.EnableSettingsApply();
            }
        }

    }
}
