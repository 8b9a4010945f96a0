/*
 * Runs the settings tab of a server console extension: it loads saved settings, offers a one-time
 * migration from version 1 registry data, and keeps the controls in step with the settings object.
 * Control change handlers compare each control with the saved setting and, outside startup mode,
 * mark the tab changed and enable the host's Apply button. The shared startupMode flag stays true
 * until the Load handler has filled the controls. Recipient buttons open the add and edit dialogs
 * against the recipient manager, and the test button sends a sample notification on a
 * BackgroundWorker. SMTP presets come from an XML file in the program folder and are downloaded
 * again when that file is missing or malformed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Security.Principal;
using System.DirectoryServices;

using Microsoft.HomeServer.Extensibility;
using Microsoft.HomeServer.SDK.Interop.v1;

using RemoteNotification.Common;

using NLog;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    public partial class HomeServerSettingsExtender : UserControl, ISettingsTab, IConsoleTab
    {

        /// <summary>
        /// Load runs its steps in a fixed order. The license manager and backup manager are created
        /// before settings load, because the report builders used by test sends take both.
        /// Migration runs before InitializeSettings so that migrated values are the ones shown.
        /// startupMode is cleared last, so control events raised while the tab is filled do not
        /// mark it changed.
        /// </summary>
        private void HomeServerSettingsExtender_Load(object sender, EventArgs e)
        {


            logger.Info("Loading Settings Tab");
            licenseManager.Initialize();
            clientBackupManager = new ClientBackupManager();

            //load settings file
            logger.Info("Loading settings file");
            // Replaces the settings field with what is stored under the application folder. Every
            // handler below compares controls against this object.
            settings = Settings.Load(applicationFolder.Path);



            // The v1 check runs only while firstLoad is set. Only a successful migration here
            // clears firstLoad and saves, so declining or a failed migration leaves firstLoad as
            // it was.
            if (settings.firstLoad)
            {
                // True only when the v1 registry key exists and holds a ServiceEnabled value.
                if (CheckForMigrationV1())
                {
                    logger.Info("Found settings from Remote Notification v1, offering to migrate");

                    using (MigrateDialog migrateDialog = new MigrateDialog())
                    {
                        DialogResult result = migrateDialog.ShowDialog();

                        // Any result other than OK, including closing the dialog, counts as
                        // declining and removes the v1 data without importing it.
                        if (result == DialogResult.OK)
                        {
                            // On failure the v1 data is kept and firstLoad stays set, so the offer
                            // can repeat on a later load if the v1 key is still present.
                            if (MigrateFromV1())
                            {
                                CleanUpV1();
                                settings.firstLoad = false;
                                settings.Save(applicationFolder.Path);
                                logger.Info("Successfully migrated from V1");
                            }
                        }
                        else
                        {
                            // The declined path deletes the v1 settings but does not clear or save
                            // firstLoad.
                            CleanUpV1();
                        }
                    }
                }
            }


            InitializeSettings();
            UpdateRSSFeed();

            // From here on, control changes that differ from the saved settings enable Apply.
            startupMode = false;

            UpdateAboutPage();

            logger.Info("Load Settings Tab complete");
        }

        #region Helpers

        /// <summary>
        /// Builds a test message whose subject and body depend on the recipient type, sends it
        /// through a new Sender made from the current settings and service name, and records the
        /// outcome in the manager's message history. It runs on the BackgroundWorker thread from
        /// backgroundWorker_DoWork. Exceptions inside the try become a failed history entry instead
        /// of propagating, so the worker normally receives a result.
        /// </summary>
        private MessageHistory SendSampleNotification(global::RemoteNotification.Common.Recipient recipient)
        {
            logger.Info("Sending sample {0} notification to {1}", recipient.recipientType, recipient.FriendlyName);

            Sender sender = new Sender(settings, serviceName);

            // Created before the try so the catch block can still read whatever subject and body
            // were set before the failure.
            NotificationMessage notificationMessage = new NotificationMessage(MESSAGE_TYPE.Test);
            try
            {

                // Report recipients get a full report body instead of a fixed sentence. The backup
                // manager is refreshed first so the report reflects current client backup state.
                if (recipient.recipientType == RecipientType.Report)
                {
                    clientBackupManager.Update();

                    notificationMessage.subject = "TEST Report for " + Environment.MachineName;

                    // The recipient's reportType picks the body format: Html gives the HTML
                    // builder, and any other value gives the plain text builder.
                    if (recipient.reportType == ReportType.Html)
                    {
                        string text = Util.GenerateHtmlReportBody(settings, remoteNotificationManager, clientBackupManager, licenseManager, true);
                        notificationMessage.body = text;
                    }
                    else
                    {
                        string text = Util.GenerateTextReportBody(settings, remoteNotificationManager, clientBackupManager, licenseManager, true);
                        notificationMessage.body = text;
                    }
                }
                else if (recipient.recipientType == RecipientType.GrowlForWindows)
                {
                    // GrowlForWindows and Twitter recipients get an empty subject, while the remaining
                    // types carry "TEST:" in the subject.
                    notificationMessage.subject = "";
                    notificationMessage.body = "This is a test message from the Remote Notification Service on " + Environment.MachineName;
                }
                else if (recipient.recipientType == RecipientType.SMS)
                {
                    notificationMessage.subject = "TEST: Remote Notification test message";
                    notificationMessage.body = "This is a test message from the Remote Notification Service on " + Environment.MachineName;
                }

                else  if (recipient.recipientType == RecipientType.Push)
                {
                    notificationMessage.subject = "TEST: Remote Notification test message";
                    notificationMessage.body = "This is a test message from the Remote Notification Service on " + Environment.MachineName;
                }
                else
                {
                    // Every type not matched above ends here, and Twitter is the only one given an
                    // empty subject.
                    if (recipient.recipientType == RecipientType.Twitter)
                    {
                        notificationMessage.subject = "";
                    }
                    else
                    {
                        notificationMessage.subject = "TEST: Remote Notification test message";
                    }

                    notificationMessage.body = "This is a test message from the Remote Notification Service on  " + Environment.MachineName;
                }


                // Severity is forced to WHS_INFO on the returned history before it is stored,
                // whatever Sender set.
                MessageHistory history = sender.Send(notificationMessage, recipient);
                history.severity = WHS_Notification_Severity.WHS_INFO;
                remoteNotificationManager.AddMessageHistory(history);
                return history;
            }
            catch (Exception ex)
            {
                //show the exception in the results
                logger.ErrorException("Error sending sample notification: ", ex);

                // The failure entry is built by hand, passing "Test", the recipient's name, type
                // and id, INFO severity, the current time, false and the exception message.
                // backgroundWorker_RunWorkerCompleted then reads isSuccess and errorText from this
                // entry.
                MessageHistory history = new MessageHistory(notificationMessage.subject, notificationMessage.body, "Test", recipient.FriendlyName, recipient.recipientType.ToString(), WHS_Notification_Severity.WHS_INFO.ToString(), DateTime.Now, false, ex.Message, recipient.id, 0);
                remoteNotificationManager.AddMessageHistory(history);
                return history;
            }
        }

        /// <summary>
        /// Finds the active recipient that matches the first selected list row on both friendly
        /// name (sub-item 2) and type text (sub-item 1). The first match wins if two recipients
        /// share both values, and null is returned when none match. With no row selected,
        /// SelectedItems[0] throws, so callers need a selection first.
        /// </summary>
        private global::RemoteNotification.Common.Recipient GetSelectedRecipient()
        {
            foreach (global::RemoteNotification.Common.Recipient recipient in this.remoteNotificationManager.GetAllActiveRecipients())
            {
                if (recipient.FriendlyName == this.RecipientsListView.SelectedItems[0].SubItems[2].Text && recipient.recipientType.ToString() == this.RecipientsListView.SelectedItems[0].SubItems[1].Text)
                {
                    return recipient;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for the v1 registry key under HKLM and reports true only when it opens and has a
        /// ServiceEnabled value. A key that exists without that value gives false.
        /// </summary>
        private bool CheckForMigrationV1()
        {
            logger.Debug("Check to see if we can migrate from V1.0 settings");
            //Try reading the registry key
            Microsoft.Win32.RegistryKey rKey = null;
            // OpenSubKey opens the key read-only and returns null when the key does not exist,
            // which is the common case on a fresh install.
            rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Remote Notification");
            if (rKey == null)
            {
                return false;
            }
            try
            {
                if (rKey.GetValue("ServiceEnabled") != null)
                {
                    rKey.Close();
                    return true;
                }
            }
            catch (Exception)
            {
                logger.Debug("No V1 settings found to migrate");
                return false;

            }
            finally
            {
                if (rKey != null)
                {
                    rKey.Close();
                }
            }
            return false;

        }

        /// <summary>
        /// Copies the v1 registry values into settings and creates one email recipient from them.
        /// It returns true only if every value read and parsed. The registry key is closed in the
        /// finally block on every path.
        /// </summary>
        private bool MigrateFromV1()
        {
            logger.Info("Migrating from V1");
            Microsoft.Win32.RegistryKey rKey = null;

            try
            {
                rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Remote Notification");
                if (rKey == null)
                {
                    return false;
                }

                // Every value read here is parsed without a null check, so a missing v1 value
                // throws and the catch below logs it and returns false: the caller then keeps the
                // v1 data. Settings fields assigned before the failing line keep their migrated values.
                settings.serviceEnabled = bool.Parse(rKey.GetValue("ServiceEnabled").ToString());
                settings.smtpSettings.senderName = (String)rKey.GetValue("SenderName");
                settings.smtpSettings.senderAddress = (String)rKey.GetValue("SenderAddress");

                String recipientemail = (String)rKey.GetValue("Recipient");
                String recipientserver = (String)rKey.GetValue("RecipientServer");

                settings.smtpSettings.SMTPHostname = (String)rKey.GetValue("SMTPHost");
                // The port is stored as text or a number in the registry, so it is round-tripped
                // through ToString and int.Parse. A non-numeric value throws FormatException and
                // ends the migration with false.
                settings.smtpSettings.SMTPPortnumber = int.Parse(rKey.GetValue("SMTPPort").ToString());
                settings.smtpSettings.SMTPUsername = (String)rKey.GetValue("SMTPUser");
                settings.smtpSettings.SMTPPassword = (String)rKey.GetValue("SMTPPass");

                settings.smtpSettings.useSMTPAuth = bool.Parse(rKey.GetValue("SMTPAuth").ToString());
                settings.smtpSettings.useSMTPSSL = bool.Parse(rKey.GetValue("SMTPSSL").ToString());

                // The three alert flags read here become the error, warning and suppressed-message
                // options of the migrated recipient.
                bool error = bool.Parse(rKey.GetValue("Error").ToString());
                bool warning = bool.Parse(rKey.GetValue("Warning").ToString());
                bool suppress = bool.Parse(rKey.GetValue("SendSuppressed").ToString());

                // The migrated recipient is created enabled, as Email type, with an empty filter
                // list and fixed schedule start and end values. Its address and server come from
                // the Recipient and RecipientServer values.
                remoteNotificationManager.AddRecipient(new global::RemoteNotification.Common.Recipient(true, RecipientType.Email, recipientemail, recipientserver, error, warning, suppress), new List<string>(), new DateTime(1975, 02, 16, 22, 0, 0, DateTimeKind.Local), new DateTime(1975, 02, 16, 6, 0, 0, DateTimeKind.Local));

                if (rKey != null)
                {
                    rKey.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Exception while migrating from V1", ex);
                return false;
            }
            finally
            {
                if (rKey != null)
                {
                    rKey.Close();
                }
            }
        }

        /// <summary>
        /// Removes the v1 data while keeping a single registry value. It reads the value named
        /// "1001" as a DateTime, deletes the whole v1 key, and recreates the key holding only that
        /// value if it parsed. It then deletes the old persistence file. Each step has its own try,
        /// so a failure in one step is logged and the next still runs.
        /// </summary>
        private static void CleanUpV1()
        {
            logger.Info("Removing Remote Notification v1 settings and files");
            // MinValue marks "nothing to keep". It stays MinValue if the key is missing or the
            // value cannot be read or parsed.
            DateTime lastUpdate = DateTime.MinValue;
            Microsoft.Win32.RegistryKey rKey = null;
            rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Remote Notification");
            if (rKey != null)
            {
                try
                {
                    lastUpdate = DateTime.Parse(rKey.GetValue("1001").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error saving reg key during v1 Cleanup: ", ex);
                }
                finally
                {
                    rKey.Close();
                }
            }
            try
            {
                // DeleteSubKey throws when the key is missing or still has subkeys. Either case is
                // logged as a warning and cleanup continues.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKey("Software\\Remote Notification");
            }
            catch (Exception ex)
            {
                logger.WarnException("Failed to delete old Remote Notification registry key", ex);
            }
            // Example: if "1001" parsed to some time T, the key is recreated and "1001" is written
            // back as T in invariant form. Otherwise the key is left deleted.
            if (lastUpdate != DateTime.MinValue)
            {
                try
                {
                    rKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Remote Notification");
                    if (rKey != null)
                    {
                        rKey.SetValue("1001", lastUpdate.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        rKey.Close();
                    }
                    else
                    {
                        logger.Error("Failed to set registry key during v1 Cleanup");
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Error setting registry key during v1 Cleanup: ", ex);
                    if (rKey != null)
                    {
                        rKey.Close();
                    }
                }
            }
            try
            {
                // The v1 data file is looked for under the Program Files special folder. The
                // existence check means a missing file is not an error.
                string odfn = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Windows Home Server\\RemoteNotification.dat";
                if (File.Exists(odfn))
                {
                    File.Delete(odfn);
                }
            }
            catch (Exception ex)
            {
                logger.WarnException("Failed to remove old Remote Notification persistence file", ex);
            }
        }

        #region SMTP

        #region SMTP Presets

        /// <summary>
        /// Rebuilds the preset list and the combo box from SMTPPresets.xml in the program folder. A
        /// preset with an empty name, port 25 and both flags off always goes in first, so combo
        /// index 0 is a blank choice. A missing or malformed file triggers a silent download, which
        /// calls this method again only when a new file was saved. Any other error is logged and
        /// leaves the list partly filled.
        /// </summary>
        private void SMTPLoadPresets()
        {
            logger.Info("Loading SMTP Presets");
            SMTPpresets.Clear();
            //hack start
            SMTPpresets.Add(new SMTPPreset("", "", 25, false, false));
            //hack end
            try
            {
                XmlDocument Xdoc = new XmlDocument();
                Xdoc.Load(pfilesPath + "SMTPPresets.xml");

                XmlNodeList presets = Xdoc.GetElementsByTagName("preset");

                foreach (XmlNode presetnode in presets)
                {
                    XmlElement preset = (XmlElement)presetnode;
                    // Each preset element needs a name attribute and one Hostname, SMTPPort,
                    // UseSSL and UseAuth child. If any is missing, the null result throws and the
                    // general catch gives up on the whole file.
                    string name = preset.Attributes["name"].InnerText;
                    string hostname = preset.GetElementsByTagName("Hostname")[0].InnerText;
                    int portnumber = int.Parse(preset.GetElementsByTagName("SMTPPort")[0].InnerText);
                    bool auth = bool.Parse(preset.GetElementsByTagName("UseSSL")[0].InnerText);
                    bool ssl = bool.Parse(preset.GetElementsByTagName("UseAuth")[0].InnerText);

                    SMTPpresets.Add(new SMTPPreset(name, hostname, portnumber, auth, ssl));

                }
                // The combo is cleared only after the whole file parsed. A parse failure therefore
                // leaves the earlier combo items in place.
                this.SMTPPresetsComboBox.Items.Clear();
                if (SMTPpresets != null)
                {
                    foreach (SMTPPreset smtpPreset in SMTPpresets)
                    {
                        this.SMTPPresetsComboBox.Items.Add(smtpPreset.name);
                    }
                }
                logger.Info("Successfully loaded SMTP Presets");
            }
            catch (FileNotFoundException ex)
            {
                logger.WarnException("Couldn't find SMTPPresets.xml file, downloading: ", ex);
                UpdateSMTPPresets(false);
            }
            catch (XmlException ex)
            {
                logger.WarnException("Error in SMTPPresets.xml file, downloading: ", ex);
                UpdateSMTPPresets(false);
            }
            catch (Exception ex)
            {
                logger.WarnException("Unknown error reading SMTPPresets.xml, giving up: ", ex);
            }
        }

        /// <summary>
        /// Parameterless form used where the user should see the result in a message box.
        /// </summary>
        private void UpdateSMTPPresets()
        {
            UpdateSMTPPresets(true);
        }

        /// <summary>
        /// Downloads the presets file over the existing one and reloads it when a newer copy was
        /// saved. displayMessageBox decides whether the outcome is shown to the user; logging
        /// happens either way. The silent form is used from SMTPLoadPresets after a missing or bad
        /// file.
        /// </summary>
        private void UpdateSMTPPresets(bool displayMessageBox)
        {
            logger.Info("Downloading SMTP Presets from Remote Notification website");
            string path = pfilesPath + "SMTPPresets.xml";

            try
            {
                // The current version setting is passed along with the update URL. A true result
                // means a new file was written to path, and false means the local copy is already
                // current.
                if (Util.DownloadSMTPPresetsXML(path, updateURL, remoteNotificationManager.GetSettingValue("currentVersion")))
                {
                    SMTPLoadPresets();
                    // The reload replaces the combo items, and the page is refreshed so the change
                    // shows at once.
                    SendPage.Refresh();
                    
                    if (displayMessageBox)
                    {
                        MessageBox.Show("An updated SMTP Presets file has been downloaded and saved");
                    }
                    logger.Info("Updated SMTP Presets file downloaded and saved");
                }
                else
                {
                    if (displayMessageBox)
                    {
                        MessageBox.Show("You already have the most up to date SMTP Presets file");
                    }
                    logger.Info("SMTP Presets file is up to date");
                }
            }
            catch (Exception ex)
            {
                logger.WarnException("Error downloading SMTPPresets.xml: ", ex);
                if (displayMessageBox)
                {
                    MessageBox.Show("There was a problem downloading the SMTP presets file, please try again later.");
                }
            }
        }
        #endregion

        /// <summary>
        /// The SMTP and general change handlers below share one pattern: Apply is enabled only when
        /// the control differs from the saved setting and startup is over. ValidateSendStatus runs
        /// on every change, including during startup.
        /// </summary>
        private void SMTPuseSSLCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.useSMTPSSL != this.SMTPUseSSLCheckbox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
            ValidateSendStatus();
        }

        /// <summary>
        /// Unlike the other handlers, this one updates the auth group box even during startup. It
        /// does so only when the checkbox differs from the saved setting, so an unchanged value
        /// leaves the group box as it was.
        /// </summary>
        private void SMTPUseAuthCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.useSMTPAuth != this.SMTPUseAuthCheckbox.Checked)
            {

                if (this.SMTPUseAuthCheckbox.Checked)
                {
                    this.SMTPAuthGroupBox.Enabled = true;
                }
                else
                {
                    this.SMTPAuthGroupBox.Enabled = false;
                }

                if (!startupMode)
                {
                    this.guiChanged = true;
                    this.services.EnableSettingsApply();
                }
            }
            ValidateSendStatus();
        }

        private void SenderNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.senderName != this.SenderNameTextBox.Text && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
            ValidateSendStatus();
        }

        private void SenderEmailTextBox_TextChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.senderAddress != this.SenderEmailTextBox.Text && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
            ValidateSendStatus();
        }

        private void SMTPHostTextbox_TextChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.SMTPHostname != this.SMTPHostTextbox.Text && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }

            ValidateSendStatus();
        }

        private void SMTPPortTextbox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A port that is not a number, or too large for one, is replaced with "25". That
                // assignment raises TextChanged again, and this time the value parses.
                if (settings.smtpSettings.SMTPPortnumber != int.Parse(this.SMTPPortTextbox.Text) && !startupMode)
                {
                    this.guiChanged = true;
                    this.services.EnableSettingsApply();
                }
            }
            catch (FormatException)
            {
                // Replacing the text re-enters this handler, which then compares 25 with the saved
                // port.
                this.SMTPPortTextbox.Text = "25";
            }
            catch (OverflowException)
            {
                this.SMTPPortTextbox.Text = "25";
            }
            ValidateSendStatus();
        }

        private void SMTPAuthUsernameTextbox_TextChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.SMTPUsername != this.SMTPAuthUsernameTextbox.Text && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
            ValidateSendStatus();
        }

        private void SMTPAuthPasswordTextbox_TextChanged(object sender, EventArgs e)
        {
            if (settings.smtpSettings.SMTPPassword != this.SMTPAuthPasswordTextbox.Text && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
            ValidateSendStatus();
        }




        #endregion

        #region Notification Window

        private void ServiceEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.serviceEnabled != this.ServiceEnabledCheckBox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
        }

        private void AutoUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.updateCheck != this.AutoUpdatesCheckBox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }

        }

        /// <summary>
        /// The RSS links and the auth option follow the checkbox immediately, even during startup,
        /// so they stay greyed out while the feed is off.
        /// </summary>
        private void RSSEnableFeedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RSSWebsiteInternalLinkLabel.Enabled = RSSEnableFeedCheckBox.Checked;
            RSSWebsiteExternalLinkLabel.Enabled = RSSEnableFeedCheckBox.Checked;
            RSSAuthCheckBox.Enabled = RSSEnableFeedCheckBox.Checked;

            if (settings.RSSEnabled != this.RSSEnableFeedCheckBox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }

        }

        private void RSSAuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.RSSAuth != this.RSSAuthCheckBox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
        }

        /// <summary>
        /// Publishes the feed settings to the web server. The entry in the remote WebSites.xml
        /// follows RSSEnabled. The home WebSites.xml entry is set true only when the feed is
        /// enabled and auth is off. Example: enabled with auth gives remote true and home false,
        /// and disabled gives false for both. The virtual directory, web.config and link labels are
        /// then brought into line.
        /// </summary>
        private void UpdateRSSFeed()
        {
            //Add the entry to the server software page
            Util.UpdateWebsitesXML("Remote Notification", "RemoteNotification", @"C:\inetpub\remote\WebSites.xml", settings.RSSEnabled);
            if (settings.RSSEnabled)
            {
                if (settings.RSSAuth)
                {
                    Util.UpdateWebsitesXML("Remote Notification", "RemoteNotification", @"C:\inetpub\home\WebSites.xml", false);
                }
                else
                {
                    Util.UpdateWebsitesXML("Remote Notification", "RemoteNotification", @"C:\inetpub\home\WebSites.xml", true);
                }
            }
            else
            {
                Util.UpdateWebsitesXML("Remote Notification", "RemoteNotification", @"C:\inetpub\home\WebSites.xml", false);
            }

            UpdateVirtualDir();
            UpdateWebConfig();
            UpdateRSSWebsiteLinks();

        }

        private void RSSWebsiteExternalLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            services.OpenUrl(RSSWebsiteExternalLinkLabel.Text);
        }

        private void RSSWebsiteInternalLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            services.OpenUrl(RSSWebsiteInternalLinkLabel.Text);
        }

        /// <summary>
        /// Builds the two feed addresses shown on the tab. https is used when auth is on and http
        /// otherwise. The internal link uses the machine name. The external link uses the host part
        /// of the remote access domain.
        /// </summary>
        private void UpdateRSSWebsiteLinks()
        {
            string protocol = "http://";
            if (settings.RSSAuth)
            {
                protocol = "https://";
            }
            string internalLink = protocol + Environment.MachineName + "/RemoteNotification";
            string externalLink = null;
            try
            {
                String remoteAccessDomainName = Microsoft.HomeServer.SDK.Interop.v1.WHS.GetDomainName();
                // new Uri needs an absolute URI. A value it rejects, or any failure from
                // GetDomainName, replaces the link with an explanatory sentence.
                externalLink = protocol + new Uri(remoteAccessDomainName).Host + "/RemoteNotification";
            }
            catch (Exception)
            {
                externalLink = "Remote Access does not appear to be configured";
            }

            RSSWebsiteInternalLinkLabel.Text = internalLink;
            // Centres the label horizontally. Example: client width 600 and label width 200 give
            // Left = 300 - 100 = 200.
            RSSWebsiteInternalLinkLabel.Left = (this.ClientSize.Width / 2) - (RSSWebsiteInternalLinkLabel.Width / 2);

            RSSWebsiteExternalLinkLabel.Text = externalLink;
            RSSWebsiteExternalLinkLabel.Left = (this.ClientSize.Width / 2) - (RSSWebsiteExternalLinkLabel.Width / 2);
        }

        /// <summary>
        /// Finds the child named RemoteNotification under the first IIS site root through the ADSI
        /// provider. It switches that child between anonymous access and NTLM with the SSL flags
        /// value, to match RSSAuth. Every child entry is disposed after it is checked, and any
        /// failure is logged rather than shown.
        /// </summary>
        private void UpdateVirtualDir()
        {
            try
            {
                using (DirectoryEntry appPoolEntry = new DirectoryEntry("IIS://localhost/W3SVC/1/ROOT"))
                {
                    foreach (DirectoryEntry childEntry in appPoolEntry.Children)
                    {
                        if (childEntry.Name == "RemoteNotification")
                        {
                            if (settings.RSSAuth)
                            {
                                logger.Debug("Changing virtual dir to secure");
                                // The auth properties are set by index 0, so they must already
                                // hold a value. An empty property collection throws and is caught
                                // below.
                                childEntry.Properties["AuthAnonymous"][0] = false;
                                childEntry.Properties["AuthNTLM"][0] = true;
                                childEntry.Properties["AccessSSLFlags"].Value = 8;
                            }
                            else
                            {
                                logger.Debug("Changing virtual dir to unsecure");
                                childEntry.Properties["AuthAnonymous"][0] = true;
                                childEntry.Properties["AuthNTLM"][0] = false;
                                childEntry.Properties["AccessSSLFlags"].Value = 0;
                            }
                            // CommitChanges writes the property changes back to the metabase.
                            // Without it the edits stay only on this DirectoryEntry object.
                            childEntry.CommitChanges();
                            logger.Debug("Updating complete");
                        }
                        childEntry.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Failed to update Virtual Directory: ", ex);
            }
        }

        /// <summary>
        /// With auth on, the web.config template from the program folder is copied into the web
        /// folder, but an existing copy is never overwritten. With auth off, the copy is deleted.
        /// File.Delete does not throw when the file is already absent.
        /// </summary>
        private void UpdateWebConfig()
        {
            try
            {
                if (settings.RSSAuth)
                {
                    if (!File.Exists(pfilesPath + "web\\web.config"))
                    {
                        File.Copy(pfilesPath + "web.config", pfilesPath + "web\\web.config");
                    }
                }
                else
                {
                    File.Delete(pfilesPath + "web\\web.config");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Failed to update web.config for virtual directory: ", ex);
            }
        }
        

        /// <summary>
        /// The decimal value is cast to int, which drops any fractional part before the comparison.
        /// </summary>
        private void NotificationWindowNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (settings.notificationWindow != (int)this.NotificationWindowNumericUpDown.Value && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }

        }

        #endregion

        #region Diagnostics

        /// <summary>
        /// Same pattern as the other handlers, applied to the debug logging option.
        /// </summary>
        private void LogOutputCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (settings.useDebug != this.LogOutputCheckBox.Checked && !startupMode)
            {
                this.guiChanged = true;
                this.services.EnableSettingsApply();
            }
        }

        #endregion


        /// <summary>
        /// Applies the chosen preset's host, port and flags to the SMTP controls. Each assignment
        /// raises that control's own change handler. The loop stops only once a preset whose name
        /// differs from the saved preset has been applied. When the choice equals the saved preset
        /// it keeps scanning, so a later preset with the same name would overwrite the fields.
        /// </summary>
        private void SMTPPresetsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            foreach (SMTPPreset preset in SMTPpresets)
            {
                if (preset.name == this.SMTPPresetsComboBox.Items[this.SMTPPresetsComboBox.SelectedIndex].ToString())
                {
                    this.SMTPHostTextbox.Text = preset.SMTPhostname;
                    this.SMTPPortTextbox.Text = preset.SMTPportNumber.ToString();
                    this.SMTPUseAuthCheckbox.Checked = preset.useSMTPAuth;
                    this.SMTPUseSSLCheckbox.Checked = preset.useSMTPSSL;
                    if (this.SMTPPresetsComboBox.Items[this.SMTPPresetsComboBox.SelectedIndex].ToString() != settings.SMTPselectedPreset)
                    {
                        if (startupMode)
                        {
                            break;
                        }
                        this.guiChanged = true;
                        this.services.EnableSettingsApply();
                        break;
                    }
                }
            }
            ValidateSendStatus();
        }

      

            /// <summary>
            /// In lite mode a blank Recipient is passed to EnforceLiteMode before the dialog opens.
            /// A false result blocks adding with a message. The dialog receives the active
            /// recipients and the lite flag, and only an OK result adds the recipient with its
            /// filters and schedule.
            /// </summary>
            private void RecipientAddButton_Click(object sender, EventArgs e)
            {
                bool liteMode = licenseManager.status == LicenseStatus.Lite;
                if (liteMode && !EnforceLiteMode(new global::RemoteNotification.Common.Recipient()))
                {
                    MessageBox.Show("Remote Notification is not registered and is currently operating in Lite Mode." + Environment.NewLine +
                        "Lite Mode only supports a single Enabled email recipient. Please register Remote Notification to unlock all features.");
                    return;
                }

                using (AddEditRecipient addEditRecipient = new AddEditRecipient(remoteNotificationManager.GetAllActiveRecipients(), liteMode, services))
                {

                    DialogResult result = addEditRecipient.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    remoteNotificationManager.AddRecipient(addEditRecipient.recipient, addEditRecipient.filters, addEditRecipient.scheduleStart, addEditRecipient.scheduleEnd);
                }

                UpdateRecipients();
            }

            /// <summary>
            /// Loads the selected recipient's filters and schedule into the dialog. schedule[0] is
            /// passed as the start and schedule[1] as the end. After OK, the lite limit is checked,
            /// history is cleared for a recipient changed into a Report, and the recipient is
            /// updated.
            /// </summary>
            private void RecipientEditButton_Click(object sender, EventArgs e)
            {
                global::RemoteNotification.Common.Recipient recipient = GetSelectedRecipient();
                if (recipient == null)
                {
                    logger.Error("Couldn't determine selected recipient");
                    return;
                }

                List<string> filterList = remoteNotificationManager.GetAllFiltersByRecipient(recipient.id);

                bool liteMode = licenseManager.status == LicenseStatus.Lite;
                DateTime[] schedule = remoteNotificationManager.GetScheduleByRecipient(recipient.id);

                using (AddEditRecipient addEditRecipient = new AddEditRecipient(remoteNotificationManager.GetAllActiveRecipients(), liteMode, recipient, filterList, schedule[0], schedule[1], services))
                {

                    DialogResult result = addEditRecipient.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    // In lite mode the limit is checked after editing and applies only to enabled
                    // recipients. Report and GrowlForWindows types are exempt from the limit.
                    if (liteMode && !EnforceLiteMode(recipient) && addEditRecipient.recipient.enabled && addEditRecipient.recipient.recipientType != RecipientType.Report && addEditRecipient.recipient.recipientType != RecipientType.GrowlForWindows)
                    {
                        MessageBox.Show("Remote Notification is not registered and is currently operating in Lite Mode." + Environment.NewLine +
                            "Lite Mode only supports a single Enabled email recipient. Please register Remote Notification to unlock all features.");
                        return;
                    }
                    // Notification history is cleared when a recipient is changed into a
                    // Report.
                    if (addEditRecipient.recipient.recipientType != recipient.recipientType && addEditRecipient.recipient.recipientType == RecipientType.Report)
                    {
                        remoteNotificationManager.DeleteAllNotifiedRecipient(addEditRecipient.recipient.id);
                    }
                    remoteNotificationManager.UpdateRecipient(addEditRecipient.recipient, addEditRecipient.filters, addEditRecipient.scheduleStart, addEditRecipient.scheduleEnd);
                }

                UpdateRecipients();
            }

            private void RecipientDeleteButton_Click(object sender, EventArgs e)
            {
                // Confirmation comes before the lookup, so a failed lookup after OK only logs an
                // error.
                if (MessageBox.Show("Are you sure you want to Remove this recipient?", "Confirm Remove", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }

                global::RemoteNotification.Common.Recipient recipient = GetSelectedRecipient();
                if (recipient == null)
                {
                    logger.Error("Couldn't determine selected recipient");
                    return;
                }

                // The list is rebuilt afterwards so the removed row no longer shows.
                remoteNotificationManager.DeleteRecipient(recipient);

                UpdateRecipients();
            }

            /// <summary>
            /// Locks the recipient buttons, shows progress, and starts a new BackgroundWorker with
            /// the selected recipient as its argument. A fresh worker is made on each click, so
            /// IsBusy is false when checked and the send always starts. The completed handler
            /// restores the buttons.
            /// </summary>
            private void RecipientTestButton_Click(object sender, EventArgs e)
            {
                global::RemoteNotification.Common.Recipient recipient = GetSelectedRecipient();
                if (recipient == null)
                {
                    logger.Error("Couldn't determine selected recipient");
                    return;
                }

                RecipientAddButton.Enabled = false;
                RecipientEditButton.Enabled = false;
                RecipientDeleteButton.Enabled = false;
                RecipientTestButton.Enabled = false;
                RecipientTestButton.Visible = false;
                SendSampleProgressBar.Visible = true;
                SendSampleStatusLabel.Visible = true;
                SendSampleStatusLabel.ForeColor = System.Drawing.Color.Black;
                SendSampleStatusLabel.Text = "Sending test message...";
                SendSampleStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                if (!backgroundWorker.IsBusy)
                {
                    backgroundWorker.RunWorkerAsync(recipient);
                }
            }

            /// <summary>
            /// Runs off the UI thread and touches no controls. The MessageHistory from the send is
            /// handed back as the worker's Result.
            /// </summary>
            private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                global::RemoteNotification.Common.Recipient recipient = e.Argument as global::RemoteNotification.Common.Recipient;
                MessageHistory history = SendSampleNotification(recipient);
                e.Result = history;
            }

            /// <summary>
            /// Runs on the UI thread once the send ends and turns the history into a status
            /// message. The error text is matched by substring. Argument exception names give a
            /// hint about unconfigured sender settings, SmtpException gets a send-failure prefix,
            /// and anything else gets a plain "Error:" prefix. The status label stays visible
            /// afterwards, and only the progress bar is hidden.
            /// </summary>
            private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
                MessageHistory history = e.Result as MessageHistory;
                if (history.isSuccess)
                {
                    SendSampleStatusLabel.Text = "Sample notification sent successfully!";
                    SendSampleStatusLabel.TextAlign = ContentAlignment.MiddleCenter;
                }
                else
                {
                    if (history.errorText.Contains("ArgumentNullException") || history.errorText.Contains("ArgumentException"))
                    {
                        SendSampleStatusLabel.ForeColor = Color.Red;
                        SendSampleStatusLabel.Text = "Error: The Sender settings must be configured and applied before emails can be sent.  ";
                        // The hint is prefixed to errorText on the history object the worker
                        // returned.
                        history.errorText = SendSampleStatusLabel.Text + history.errorText;
                    }
                    else if (history.errorText.Contains("SmtpException"))
                    {
                        SendSampleStatusLabel.ForeColor = Color.Red;
                        SendSampleStatusLabel.Text = "Error: Failed sending test message: " + history.errorText;
                    }
                    else
                    {
                        SendSampleStatusLabel.ForeColor = Color.Red;
                        SendSampleStatusLabel.Text = "Error: " + history.errorText;
                    }
                    // Error text can run to several lines, so it is aligned top-left rather than
                    // centred.
                    SendSampleStatusLabel.TextAlign = ContentAlignment.TopLeft;
                }
                SendSampleProgressBar.Visible = false;



                RecipientAddButton.Enabled = true;
                RecipientEditButton.Enabled = true;
                RecipientDeleteButton.Enabled = true;
                RecipientTestButton.Enabled = true;
                RecipientTestButton.Visible = true;
            }


            /// <summary>
            /// The context menu items reuse the button handlers, so the same checks and dialogs
            /// apply.
            /// </summary>
            private void addToolStripMenuItem_Click(object sender, EventArgs e)
            {
                RecipientAddButton_Click(sender, e);
            }

            private void editToolStripMenuItem_Click(object sender, EventArgs e)
            {
                RecipientEditButton_Click(sender, e);
            }

            private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
            {
                RecipientDeleteButton_Click(sender, e);
            }

            private void testToolStripMenuItem_Click(object sender, EventArgs e)
            {
                RecipientTestButton_Click(sender, e);
            }

            /// <summary>
            /// A double-click with no row selected adds a recipient. With a selection it edits,
            /// which keeps GetSelectedRecipient from indexing an empty selection.
            /// </summary>
            private void RecipientsListView_DoubleClick(object sender, EventArgs e)
            {
                // if unselected, add instead of edit
                if (this.RecipientsListView.SelectedItems.Count == 0)
                {
                    RecipientAddButton_Click(sender, e);
                    return;
                }
                RecipientEditButton_Click(sender, e);
            }
        }
    }
#endregion
