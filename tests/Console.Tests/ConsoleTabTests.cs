/*
 * Tests the HomeServerTabExtender console tab from end to end. Each test fills the shared store
 * directly, shows a new tab on a form, and reads its private list views and labels through
 * reflection. Every touch of a control goes through OnUi, which runs it on the one STA thread that
 * owns the forms. The static constructor sets up the data directory, the store and that thread
 * once. The instance constructor runs before each test and empties the tables, deletes the licence
 * file and resets the settings the tests change.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.HomeServer.Extensibility;
using Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification;
using Microsoft.HomeServer.SDK.Interop.v1;
using RemoteNotification.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsoleTab.Tests
{
    /// <summary>
    /// The console tab as the console shows it, on a form of one UI thread, in one data directory (the host
    /// stand-in keeps its state in the current directory) whose store each test empties and fills.
    /// </summary>
    public class ConsoleTabTests : IConsoleServices
    {
        /// <summary>
        /// The constructor opens the database at this path directly, while the store was opened
        /// through Util.GetApplicationFolder; the cleanup works only if both name the same file.
        /// </summary>
        const string AppFolder = "D:\\folders\\{00979F7B-36E8-4121-8B80-C399B161DFD9}";
        static readonly RemoteNotificationManagerSQLite store;
        /// <summary>
        /// This control's handle belongs to the UI thread, and Invoke on it is how every other
        /// thread reaches that thread.
        /// </summary>
        static Control ui;

        /// <summary>
        /// The tab receives this test class as its console services, and every call to these
        /// services is ignored.
        /// </summary>
        void IConsoleServices.OpenUrl(string url) { }
        void IConsoleServices.EnableSettingsApply() { }
        void IConsoleServices.OpenSettings(Guid settingsGuid) { }

        static ConsoleTabTests()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "console-tests-" + Guid.NewGuid().ToString("N"))).FullName;
            WHSInfoClass whs = new WHSInfoClass();
            whs.Init("Console tests");
            store = RemoteNotificationManagerSQLite.GetInstance(Util.GetApplicationFolder(whs, new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}"), "Remote Notification").Path + "\\RemoteNotificationDB.db");
            // The UI thread must not touch this class's statics while this constructor runs.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control marshal = null;
            // A tab's failure is printed, as the console does, instead of stopping the tests in an error dialog.
            Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
            // CreateControl forces the handle to be created, since Invoke needs a handle. The
            // thread signals only after that and then runs the message loop. Because it is a
            // background thread, it does not keep the test process alive.
            Thread thread = new Thread(() => { marshal = new Control(); marshal.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment on the thread that owns its
            // controls.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // ui is assigned only after the handle exists, so no test can Invoke on a control that
            // is not ready.
            ready.WaitOne();
            ui = marshal;
        }

        public ConsoleTabTests()
        {
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + AppFolder + "\\RemoteNotificationDB.db"))
            {
                db.Open();
                // Only these three tables are emptied; filters, schedules and client statuses stay
                // from earlier tests.
                new SQLiteCommand("delete from Notifications; delete from MessageHistory; delete from Recipients", db).ExecuteNonQuery();
            }
            // With no key file, the tab starts a new 30-day trial, which
            // LicenceLabelFollowsTheLicenceStatus expects.
            File.Delete(AppFolder + "\\RNLicense.key");
            // Both settings are reset because tests change them: the history test sets the count
            // to 3, and the count box test saves values up to 500.
            store.UpdateSettingValue("hideSuppressedNotifications", "1");
            store.UpdateSettingValue("numHistoryItemsDisplayed", "30");
        }

        static T OnUi<T>(Func<T> body)
        {
            // Invoke blocks until the body has run on the UI thread, and an exception thrown there
            // is raised again to the caller.
            return (T)ui.Invoke(body);
        }

        /// <summary>A new tab on a shown form (its Load fills the lists). Forms stay open: the host keeps calling their tabs.</summary>
        HomeServerTabExtender Show()
        {
            return OnUi(() =>
            {
                HomeServerTabExtender tab = new HomeServerTabExtender(982, 565, this);
                Form form = new Form { ClientSize = new Size(982, 565) };
                form.Controls.Add(tab.TabControl);
                form.Show();
                return tab;
            });
        }

        static T Field<T>(HomeServerTabExtender tab, string name)
        {
            // This only reads the field's reference, so it is safe off the UI thread; reading the
            // control's properties still needs OnUi. A misspelt name makes GetField return null
            // and fails with a NullReferenceException.
            return (T)typeof(HomeServerTabExtender).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab);
        }

        static void Call(HomeServerTabExtender tab, string method, params object[] args)
        {
            // Event handlers are private, so tests call them through reflection on the UI thread
            // in place of a real click or focus change. An exception in a handler arrives wrapped
            // in a TargetInvocationException.
            OnUi(() => typeof(HomeServerTabExtender).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tab, args));
        }

        static string[][] Rows(HomeServerTabExtender tab, string list)
        {
            // Each row becomes the texts of all its subitems, so r[2] is the third column.
            return OnUi(() => Field<ListView>(tab, list).Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
        }

        static void Notify(string id, string severity, int suppressed, string header, DateTime created)
        {
            // Every notification added here is active (clear time MinValue), and its description
            // is its header plus " text".
            store.AddNotification(new Notification(id, "WHS_SYSTEM", severity, suppressed, header, header + " text", created, DateTime.MinValue, false));
        }

        [Fact]
        public void ActiveListShowsActiveNotificationsWithSeverityAndHidesSuppressed()
        {
            Notify("e", "WHS_ERROR", 0, "Disk failing", DateTime.Now.AddMinutes(-2));
            Notify("w", "WHS_WARNING", 0, "Low space", DateTime.Now.AddMinutes(-1));
            Notify("s", "WHS_INFO", 1, "Suppressed", DateTime.Now);
            Notify("c", "WHS_ERROR", 0, "Gone", DateTime.Now);
            Notification cleared = store.GetNotificationByUniqueID("c");
            cleared.clearTime = DateTime.Now;
            store.ClearNotification(cleared);

            HomeServerTabExtender tab = Show();
            // The suppressed notification is hidden because hideSuppressedNotifications is 1, and
            // the cleared one is not active. Of the two left, "Low space" is one minute newer, so
            // it comes first.
            Assert.Equal(new[] { "Low space", "Disk failing" }, Rows(tab, "ActiveNotificationsListView").Select(r => r[2]));
            ListViewItem error = OnUi(() => Field<ListView>(tab, "ActiveNotificationsListView").Items[1]);
            // Column 1 shows the severity without its WHS_ prefix, and column 4 shows the
            // suppressed flag as "No".
            Assert.Equal(new[] { "ERROR", "No" }, new[] { error.SubItems[1].Text, error.SubItems[4].Text });
            Assert.Equal(Color.Red, error.SubItems[1].ForeColor);
            Assert.Equal(Color.Orange, OnUi(() => Field<ListView>(tab, "ActiveNotificationsListView").Items[0].SubItems[1].ForeColor));
        }

        [Fact]
        public void HostNotificationAppearsWithoutRestart()
        {
            HomeServerTabExtender tab = Show();
            Assert.Empty(Rows(tab, "ActiveNotificationsListView"));

            // The service stores the host's notification; then the host tells its sinks.
            Notify("n1", "WHS_ERROR", 0, "Backup failed", DateTime.Now);
            // This is the event as the host raises it, which the tab must receive while already
            // shown, not only on Load.
            NotificationInfo raised = new NotificationInfo { UniqueID = "n1", Type = WHS_Notification_Type.WHS_SYSTEM, Severity = WHS_Notification_Severity.WHS_ERROR, textHeader = "Backup failed", textDescription = "Backup failed text" };
            // The host stand-in reads the file each second; a write that meets that read is tried again.
            for (int tries = 1; ; tries++)
            {
                try
                {
                    using (Stream file = File.Create(WHSInfoClass.NotificationsFile))
                        new XmlSerializer(typeof(NotificationInfo[])).Serialize(file, new[] { raised });
                    // The write succeeded, so the retry loop ends. On the 20th failure the
                    // exception filter no longer matches and the test fails with the IOException.
                    break;
                }
                catch (IOException) when (tries < 20) { Thread.Sleep(50); }
            }
            for (int i = 0; i < 100 && Rows(tab, "ActiveNotificationsListView").Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            File.Delete(WHSInfoClass.NotificationsFile);
            // Single also checks that the event added exactly one row.
            Assert.Equal("Backup failed", Rows(tab, "ActiveNotificationsListView").Single()[2]);
        }

        [Fact]
        public void SelectingARowFillsTheDetails()
        {
            store.AddNotification(new Notification("{6A29}", "WHS_SYSTEM", "WHS_ERROR", 0, "Disk failing", "Disk 2\nfails", DateTime.Now, DateTime.MinValue, false));
            HomeServerTabExtender tab = Show();
            OnUi(() => Field<ListView>(tab, "ActiveNotificationsListView").Items[0].Selected = true);

            // The "\n" in the description is shown as Environment.NewLine in the text box. An
            // active notification leaves the cleared-date label empty.
            Assert.Equal(new[] { "Disk failing", "Disk 2" + Environment.NewLine + "fails", "ERROR", "No", "{6A29}", "" },
                new[] { "SelectedItemTitleTextLabel", "SelectedItemDescriptionTextTextbox", "SelectedItemSeverityTextLabel",
                    "SelectedItemSuppressedTextLabel", "SelectedItemIDTextLabel", "SelectedItemDateClearedTextLabel" }
                .Select(name => OnUi(() => Field<Control>(tab, name).Text)));
            Assert.Equal(Color.Red, OnUi(() => Field<Control>(tab, "SelectedItemSeverityTextLabel").ForeColor));
        }

        [Fact]
        public void HistoriesShowAtMostTheSetCountNewestFirst()
        {
            // As text, "1/5/2024" sorts before "12/20/2023": the lists order them as dates.
            DateTime[] times = { new DateTime(2023, 12, 20, 9, 0, 0), new DateTime(2024, 1, 5, 9, 0, 0), new DateTime(2023, 11, 1, 9, 0, 0), new DateTime(2023, 10, 1, 9, 0, 0) };
            foreach (string user in new[] { "me", "gone" })
                store.AddRecipient(new Recipient(true, RecipientType.Email, user, "example.org", true, true, false), null, DateTime.MinValue, DateTime.MinValue);
            Recipient me = store.GetAllActiveRecipients().Single(r => r.username == "me"), gone = store.GetAllActiveRecipients().Single(r => r.username == "gone");
            for (int i = 0; i < times.Length; i++)
            {
                Notify("h" + i, "WHS_WARNING", 0, "Event " + i, times[i]);
                // Entry 0 belongs to "gone" and the rest to "me"; with the limit of 3, entry 3
                // from October 2023 is the one left out.
                store.AddMessageHistory(new MessageHistory("Subject " + i, "Body " + i, "New", "", "Email", "WHS_WARNING", times[i], true, null, (i == 0 ? gone : me).id, 0));
            }
            // The history of a deleted recipient shows the address stored with it.
            store.DeleteRecipient(gone);
            store.UpdateSettingValue("numHistoryItemsDisplayed", "3");

            HomeServerTabExtender tab = Show();
            // Column 3 is the header. Ordered as dates, the list is 2024-01-05, 2023-12-20 and
            // then 2023-11-01.
            Assert.Equal(new[] { "Event 1", "Event 0", "Event 2" }, Rows(tab, "NotificationHistoryListView").Select(r => r[3]));
            // Column 6 is the body and column 3 is the recipient's address; "gone" still shows its
            // address after its deletion.
            Assert.Equal(new[] { "Body 1 me@example.org", "Body 0 gone@example.org", "Body 2 me@example.org" }, Rows(tab, "MessageHistoryListView").Select(r => r[6] + " " + r[3]));
            // Index 2 is the message history tab; with it selected, a selected row fills the
            // details from the message history.
            OnUi(() => Field<TabControl>(tab, "NotificationsTabControl").SelectedIndex = 2);
            // Item 1 is Body 0, the entry of the deleted recipient.
            OnUi(() => Field<ListView>(tab, "MessageHistoryListView").Items[1].Selected = true);
            Assert.Equal("gone@example.org", OnUi(() => Field<Control>(tab, "SelectedItemTitleTextLabel").Text));
        }

        [Fact]
        public void HistoryCountBoxClampsToOneToFiveHundredAndRefusesText()
        {
            HomeServerTabExtender tab = Show();
            ToolStripTextBox box = Field<ToolStripTextBox>(tab, "NumHistoryItemsToolStripTextBox");
            // Each pair is the text typed and the value expected in both the box and the saved
            // setting. "many" comes after "900", so the 500 it expects is the value already saved.
            foreach (string[] typed in new[] { new[] { "0", "1" }, new[] { "900", "500" }, new[] { "many", "500" } })
            {
                OnUi(() => box.Text = typed[0]);
                // The Leave handler is called directly, because focus never moves in the test.
                Call(tab, "NumHistoryItemsToolStripTextBox_Leave", box, EventArgs.Empty);
                Assert.Equal(typed[1], OnUi(() => box.Text));
                Assert.Equal(typed[1], store.GetSettingValue("numHistoryItemsDisplayed"));
            }
        }

        [Fact]
        public void ColumnClickSortsBothWays()
        {
            Notify("b", "WHS_ERROR", 0, "Beta", DateTime.Now.AddMinutes(-3));
            Notify("a", "WHS_ERROR", 0, "Alpha", DateTime.Now.AddMinutes(-1));
            Notify("c", "WHS_ERROR", 0, "Gamma", DateTime.Now.AddMinutes(-2));
            HomeServerTabExtender tab = Show();

            // The initial order is newest first: Alpha, Gamma, Beta. The first click on the header
            // column sorts it descending, and the second click reverses that.
            Call(tab, "ActiveNotificationsListView_ColumnClick", null, new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, Rows(tab, "ActiveNotificationsListView").Select(r => r[2]));
            Call(tab, "ActiveNotificationsListView_ColumnClick", null, new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Rows(tab, "ActiveNotificationsListView").Select(r => r[2]));
        }

        [Fact]
        public void LicenceLabelFollowsTheLicenceStatus()
        {
            HomeServerTabExtender tab = Show();
            ToolStripLabel label = Field<ToolStripLabel>(tab, "LicenseStatusLabel");
            // The constructor deleted the key file, so the tab starts a new trial with all 30 days
            // left.
            Assert.Equal("Unregistered Trial License expires in 30 days", OnUi(() => label.Text));

            // The name, address and key are empty, and the registration date is 40 days ago, past
            // the 30-day trial. The refresh reads the file again, and the label falls to Lite.
            File.WriteAllLines(AppFolder + "\\RNLicense.key", new[] { "", "", DateTime.Now.AddDays(-40).ToString("o"), "" });
            Call(tab, "RefreshDataButton_Click", null, EventArgs.Empty);
            Assert.Equal("Unregistered Lite License", OnUi(() => label.Text));
        }
    }
}
