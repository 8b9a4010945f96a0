/*
 * Tests the settings tab end to end. Controls and dialogs are reached by name, Apply is done
 * through Commit, and results are read back from the saved Settings file, the shared store, a
 * one-message SMTP server and the text of message boxes. Each test body is passed to Ui.Run.
 * Dialog handlers are given to Ui.Expect before the click that opens them, listed in the order the
 * dialogs appear. Store() returns the process's single store with its recipients removed. Some
 * tests delete the settings file or the old registry key, or move the presets file, to get a
 * first-load state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification;
using RemoteNotification.Common;
using Xunit;

namespace Settings.Tests
{
    public class SettingsTabTests
    {
        static readonly string SettingsFile = Ui.AppFolder + "\\Settings.XML";

        // The store the tab opens (one per process), emptied of recipients for each test.
        static RemoteNotificationManagerSQLite Store()
        {
            // The same path is used on every call, so every test gets the same store, and any
            // recipients left by earlier tests are removed first.
            RemoteNotificationManagerSQLite store = RemoteNotificationManagerSQLite.GetInstance(Ui.AppFolder + "\\RemoteNotificationDB.db");
            store.GetAllActiveRecipients().ForEach(store.DeleteRecipient);
            return store;
        }

        [Fact]
        public void ApplyWritesSettingsOnlyAfterAChange()
        {
            Ui.Run(() =>
            {
                // Without a settings file, the tab starts from defaults and nothing has been saved
                // yet.
                File.Delete(SettingsFile);
                Services services = new Services();
                // no presets: the program folder holds none and the update site does not answer
                File.Move("Remote Notification/SMTPPresets.xml", "SMTPPresets.xml.away");
                HomeServerSettingsExtender tab;
                // The presets file is put back even if showing the tab throws, so later tests
                // still see the "Local" preset.
                try { tab = Ui.Show(services); }
                finally { File.Move("SMTPPresets.xml.away", "Remote Notification/SMTPPresets.xml"); }
                // Before any edit, Commit returns false and writes no file.
                Assert.False(tab.Commit());
                Assert.False(File.Exists(SettingsFile));

                Ui.Find<TextBox>(tab, "SenderNameTextBox").Text = "Home server";
                // Editing a field enables Apply through services.applyEnabled, and only then does
                // Commit save.
                Assert.True(services.applyEnabled);
                Assert.True(tab.Commit());
                Assert.Equal("Home server", global::RemoteNotification.Common.Settings.Load(Ui.AppFolder).smtpSettings.senderName);

                // a port too large for a number is put back to 25, and Apply saves that
                TextBox port = Ui.Find<TextBox>(tab, "SMTPPortTextbox");
                port.Text = "2525";
                port.Text = "99999999999";
                Assert.Equal("25", port.Text);
                Assert.True(tab.Commit());
                Assert.Equal(25, global::RemoteNotification.Common.Settings.Load(Ui.AppFolder).smtpSettings.SMTPPortnumber);
            });
        }

        [Fact]
        public void AddedEmailRecipientKeepsItsFilterAndSchedule()
        {
            Ui.Run(() =>
            {
                RemoteNotificationManagerSQLite store = Store();
                HomeServerSettingsExtender tab = Ui.Show(new Services());
                // The handlers follow the add flow: the recipient dialog, the filter list, the
                // filter editor, back to the filter list, and then back to the recipient dialog to
                // save.
                Ui.Expect(
                    ("AddEditRecipient", f =>
                    {
                        Ui.Find<ComboBox>(f, "AddEditNotificationTypeComboBox").SelectedItem = "Email";
                        Ui.Find<TextBox>(f, "AddEditUsernameTextBox").Text = "alice";
                        Ui.Find<ComboBox>(f, "AddEditHostnameComboBox").Text = "example.org";
                        Ui.Find<CheckBox>(f, "NotificationScheduleEnableCheckbox").Checked = true;
                        // Only the hour is checked later, through index 1 of the recipient's
                        // schedule, so the date part of this value does not matter.
                        Ui.Find<DateTimePicker>(f, "NotificationScheduleOffTimeDatePicker").Value = new DateTime(2000, 1, 1, 23, 0, 0);
                        Ui.Click(f, "ConfigureFiltersButton");
                    }),
                    ("ConfigureFilters", f => Ui.Click(f, "ConfigureFilterAddButton")),
                    ("AddEditConfigureFilters", f =>
                    {
                        Ui.Find<TextBox>(f, "AddEditConfigureExcludeFilterTextBox").Text = "Backup";
                        Ui.Click(f, "AddEditConfigureFilterSaveButton");
                    }),
                    ("ConfigureFilters", f => Ui.Click(f, "ConfigureFiltersSaveButton")),
                    ("AddEditRecipient", f => Ui.Click(f, "AddEditSaveButton")));
                Ui.Click(tab, "RecipientAddButton");

                Recipient alice = store.GetAllActiveRecipients().Single();
                Assert.Equal("alice", alice.username);
                Assert.True(alice.notificationScheduleEnabled);
                Assert.Equal(new[] { "Backup" }, store.GetAllFiltersByRecipient(alice.id));
                Assert.Equal(23, store.GetScheduleByRecipient(alice.id)[1].Hour);
                // The first column of the recipients list shows the recipient's enabled state.
                Assert.Equal("Enabled", Ui.Find<ListView>(tab, "RecipientsListView").Items[0].Text);
            });
        }

        [Fact]
        public void DuplicateEmailRecipientIsRefused()
        {
            Ui.Run(() =>
            {
                RemoteNotificationManagerSQLite store = Store();
                // A recipient with the same type, username and host is already stored, so the add
                // below must be refused.
                store.AddRecipient(new Recipient(true, RecipientType.Email, "bob", "example.org", true, true, false), new System.Collections.Generic.List<string>(), DateTime.Now, DateTime.Now);
                HomeServerSettingsExtender tab = Ui.Show(new Services());
                string message = null;
                Ui.Expect(
                    ("AddEditRecipient", f =>
                    {
                        Ui.Find<ComboBox>(f, "AddEditNotificationTypeComboBox").SelectedItem = "Email";
                        Ui.Find<TextBox>(f, "AddEditUsernameTextBox").Text = "bob";
                        Ui.Find<ComboBox>(f, "AddEditHostnameComboBox").Text = "example.org";
                        Ui.Click(f, "AddEditSaveButton");
                    }),
                    ("MessageBoxForm", f => { message = Ui.MessageText(f); f.Close(); }),
                    ("AddEditRecipient", f => Ui.Click(f, "AddEditCancelButton")));
                Ui.Click(tab, "RecipientAddButton");

                Assert.StartsWith("A recipient already exists", message);
                Assert.Single(store.GetAllActiveRecipients());
            });
        }

        [Fact]
        public void TestSendsToTheSmtpServerAndShowsAFailure()
        {
            Ui.Run(() =>
            {
                RemoteNotificationManagerSQLite store = Store();
                store.AddRecipient(new Recipient(true, RecipientType.Email, "carol", "example.org", true, true, false), new System.Collections.Generic.List<string>(), DateTime.Now, DateTime.Now);
                HomeServerSettingsExtender tab = Ui.Show(new Services());
                Ui.Find<TextBox>(tab, "SenderNameTextBox").Text = "Server";
                Ui.Find<TextBox>(tab, "SenderEmailTextBox").Text = "server@example.org";
                // The test expects the mail on port 18825, so the "Local" preset must point the
                // tab at the listener opened below.
                Ui.Find<ComboBox>(tab, "SMTPPresetsComboBox").SelectedItem = "Local";
                tab.Commit();
                TcpListener listener = new TcpListener(IPAddress.Loopback, 18825);
                listener.Start();
                // The listener is bound before the Test click, so the send has something to
                // connect to.
                Task<string> mail = Task.Run(() => ReceiveMail(listener));
                Label status = Ui.Find<Label>(tab, "SendSampleStatusLabel");
                ListView list = Ui.Find<ListView>(tab, "RecipientsListView");

                list.Items[0].Selected = true;
                Ui.Click(tab, "RecipientTestButton");
                // Waits until the listener task has finished and the Test button is visible again
                // before reading the status label.
                Ui.Until(() => mail.IsCompleted && Ui.Find<Button>(tab, "RecipientTestButton").Visible);
                Assert.Equal("Sample notification sent successfully!", status.Text);
                Assert.Contains("TEST: Remote Notification test message", mail.Result);

                // nothing listens on the port now
                Ui.Find<TextBox>(tab, "SMTPPortTextbox").Text = "18826";
                tab.Commit();
                list.Items[0].Selected = true;
                Ui.Click(tab, "RecipientTestButton");
                Ui.Until(() => Ui.Find<Button>(tab, "RecipientTestButton").Visible);
                Assert.StartsWith("Error: ", status.Text);
                // A failed test send is recorded in the history as unsuccessful.
                Assert.False(store.GetMessageHistoryEntriesByDateDesc(1)[0].isSuccess);
            });
        }

        // A minimal SMTP server for one message; returns the message's data.
        static string ReceiveMail(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(client.GetStream());
                StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder data = new StringBuilder();
                writer.WriteLine("220 test");
                // Every command is answered with 250, including the end of DATA, which
                // acknowledges the message. QUIT ends the session.
                for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        for (line = reader.ReadLine(); line != "."; line = reader.ReadLine()) data.AppendLine(line);
                    }
                    writer.WriteLine("250 ok");
                }
                writer.WriteLine("221 bye");
                // The listener stops after one session, which frees port 18825.
                listener.Stop();
                return data.ToString();
            }
        }

        [Fact]
        public void DiskWarningStaysAboveError()
        {
            Ui.Run(() =>
            {
                HomeServerSettingsExtender tab = Ui.Show(new Services());
                NumericUpDown warn = Ui.Find<NumericUpDown>(tab, "ReportsFreeDiskPercentWarnNumericUpDown");
                NumericUpDown error = Ui.Find<NumericUpDown>(tab, "ReportsFreeDiskPercentErrorNumericUpDown");
                // The warning percentage has to stay above the error percentage, and 20 over 10
                // satisfies that.
                warn.Value = 20;
                error.Value = 10;

                Ui.Expect(("MessageBoxForm", f => f.Close()));
                // 8 is below the error value of 10, so a message box appears and the value becomes
                // 11, one above the error value.
                warn.Value = 8;
                Assert.Equal(11, warn.Value);
                Ui.Expect(("MessageBoxForm", f => f.Close()));
                // 30 is above the warning value of 11, so it is refused. The expected 10 is both
                // the previous value and one below the warning value.
                error.Value = 30;
                Assert.Equal(10, error.Value);
            });
        }

        [Fact]
        public void EnterLicenseRefusesAMadeUpKey()
        {
            Ui.Run(() =>
            {
                HomeServerSettingsExtender tab = Ui.Show(new Services());
                string message = null;
                Ui.Expect(
                    ("EnterLicense", f =>
                    {
                        Ui.Find<TextBox>(f, "LicenseNameTextbox").Text = "Dave";
                        Ui.Find<TextBox>(f, "LicenseEmailTextbox").Text = "dave@example.org";
                        Ui.Find<TextBox>(f, "LicenseLicenseTextbox").Text = "ABCD-1234-EFGH-5678";
                        Ui.Click(f, "LicenseApplyButton");
                    }),
                    ("MessageBoxForm", f => { message = Ui.MessageText(f); f.Close(); }),
                    ("EnterLicense", f => Ui.Click(f, "LicenseCancelButton")));
                // The About page is selected before EnterLicenseButton is clicked.
                Ui.Find<TabControl>(tab, "SettingsTabControl").SelectedTab = Ui.Find<TabPage>(tab, "AboutPage");
                Ui.Click(tab, "EnterLicenseButton");

                Assert.StartsWith("Invalid licensing information", message);
            });
        }

        [Fact]
        public void FirstLoadMigratesTheV1Recipient()
        {
            Ui.Run(() =>
            {
                RemoteNotificationManagerSQLite store = Store();
                File.Delete(SettingsFile);
                // With false as the second argument, DeleteSubKeyTree does not throw when the key
                // is missing.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("Software\\Remote Notification", false);
                using (Microsoft.Win32.RegistryKey v1 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Remote Notification"))
                {
                    // Every value is written as a string, including the flags and the port.
                    foreach (string[] value in new[] { new[] { "ServiceEnabled", "True" }, new[] { "SenderName", "Old server" }, new[] { "SenderAddress", "old@example.org" },
                        new[] { "Recipient", "erin" }, new[] { "RecipientServer", "example.org" }, new[] { "SMTPHost", "127.0.0.1" }, new[] { "SMTPPort", "25" },
                        new[] { "SMTPUser", "" }, new[] { "SMTPPass", "" }, new[] { "SMTPAuth", "False" }, new[] { "SMTPSSL", "False" },
                        new[] { "Error", "True" }, new[] { "Warning", "False" }, new[] { "SendSuppressed", "False" } })
                        v1.SetValue(value[0], value[1]);
                }
                // Accepting the migration dialog when the tab loads is what triggers the import.
                Ui.Expect(("MigrateDialog", f => Ui.Click(f, "MigrateOKButton")));
                Ui.Show(new Services());

                Recipient erin = store.GetAllActiveRecipients().Single();
                Assert.Equal("erin", erin.username);
                // Warning "False" must become getsWarnings false on the migrated recipient.
                Assert.False(erin.getsWarnings);
                Assert.Equal("Old server", global::RemoteNotification.Common.Settings.Load(Ui.AppFolder).smtpSettings.senderName);
                // After migration, the old registry key must be gone.
                Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Remote Notification"));
            });
        }
    }
}
