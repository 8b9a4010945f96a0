/*
 * Runs the notification service's work cycle directly against a real store in a temporary working
 * directory. The host's notifications come from a file the tests write, and mail is captured by a
 * loopback SMTP server. ServiceFixture saves Settings that point at that server, starts the
 * service once for the test class, and opens the store by its path under AppFolder. TestService
 * exposes start, stop and a single cycle so a test can run work exactly when it needs to. The
 * ServiceTests constructor resets host notifications, client data, recipients and captured mail
 * before every test. Tests then check mail, store rows, history, setting values and web answers
 * after one or more cycles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.HomeServer.SDK.Interop.v1;
using RemoteNotification.Common;
using RemoteNotification.Service;
using Xunit;

namespace Service.Tests
{
    // The service as mono-service starts it, in a data directory of its own; the host stand-in's
    // notifications file, the store and a local SMTP listener are what the tests set and read.
    public class ServiceFixture : IDisposable
    {
        public const int RetentionDays = 10;
        /// <summary>
        /// The settings file is saved under this folder, and the store path and license key path
        /// are built from it, so all of them must agree.
        /// </summary>
        public const string AppFolder = @"D:\folders\{00979F7B-36E8-4121-8B80-C399B161DFD9}";
        public readonly TestService Service = new TestService();
        public readonly SmtpListener Smtp = new SmtpListener(18603);
        public readonly RemoteNotificationManagerSQLite Store;
        readonly string dir;

        public ServiceFixture()
        {
            // A fresh directory for each fixture is made the current directory, so relative paths
            // resolve inside it. Dispose leaves it before deleting it, because Windows will not
            // delete a process's current directory.
            dir = Path.Combine(Path.GetTempPath(), "Service.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            Settings settings = new Settings();
            settings.smtpSettings.SMTPHostname = "127.0.0.1";
            settings.smtpSettings.SMTPPortnumber = 18603;
            settings.smtpSettings.senderAddress = "server@test.example";
            settings.historyRetentionPeriod = RetentionDays;
            // The settings file is saved before Service.Start, so it is already present when the
            // service starts.
            settings.Save(AppFolder);
            Service.Start();
            Store = RemoteNotificationManagerSQLite.GetInstance(AppFolder + @"\RemoteNotificationDB.db");
        }

        public void Dispose()
        {
            // The service is halted before the SMTP listener stops and the directory is deleted.
            Service.Halt();
            Smtp.Dispose();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(dir, true);
        }
    }

    public class TestService : RemoteNotificationService
    {
        public void Start() { OnStart(null); }
        public void Halt() { OnStop(); }
        /// <summary>
        /// Cycle calls one pass of the service's work directly, and the tests assert on its effects
        /// as soon as it returns.
        /// </summary>
        public void Cycle() { RunCycle(); }
    }

    // A plain SMTP server keeping "RCPT-address|Subject" of each mail.
    public class SmtpListener : IDisposable
    {
        readonly TcpListener listener;
        public readonly List<string> Mails = new List<string>();

        public SmtpListener(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public List<string> To(string address) { lock (Mails) return Mails.Where(m => m.StartsWith(address + "|")).ToList(); }

        /// <summary>
        /// Serves connections one after another on its background thread. Every command other than
        /// DATA and QUIT is answered with 250.
        /// </summary>
        void Serve()
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 test");
                    string line, to = null, subject = null;
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        // "RCPT TO:<a@b>" gives "a@b": the text after "<" with the closing ">"
                        // trimmed.
                        if (line.StartsWith("RCPT")) to = line.Substring(line.IndexOf('<') + 1).TrimEnd('>');
                        if (!line.StartsWith("DATA")) { writer.WriteLine("250 ok"); continue; }
                        writer.WriteLine("354 go");
                        while ((line = reader.ReadLine()) != ".")
                            if (line.StartsWith("Subject: ")) subject = line.Substring(9);
                        // Each DATA block adds one "address|subject" entry.
                        lock (Mails) Mails.Add(to + "|" + subject);
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
            }
        }

        public void Dispose() { listener.Stop(); }
    }

    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        const string Web = "http://127.0.0.1:18601/RemoteNotification";
        readonly ServiceFixture f;
        RemoteNotificationManagerSQLite Store => f.Store;

        // Each test starts with no host notifications, clients or recipients.
        public ServiceTests(ServiceFixture fixture)
        {
            f = fixture;
            Host();
            Store.DeleteAllClientNotifications();
            Store.DeleteAllClientStatuses();
            // This cycle runs while the previous test's recipients still exist. Anything left
            // active is processed against the empty host list now, and the mail it produces is
            // cleared below.
            f.Service.Cycle();
            foreach (Recipient r in Store.GetAllActiveRecipients()) Store.DeleteRecipient(r);
            lock (f.Smtp.Mails) f.Smtp.Mails.Clear();
        }

        // The host stand-in reads the file each second; a write that meets that read is tried again.
        static void Host(params NotificationInfo[] notifications)
        {
            // Tries up to 20 times with 50 ms between tries. On the 20th IOException the filter is
            // false and the exception propagates.
            for (int tries = 1; ; tries++)
            {
                try
                {
                    using (Stream s = File.Create(WHSInfoClass.NotificationsFile))
                        new XmlSerializer(typeof(NotificationInfo[])).Serialize(s, notifications);
                    return;
                }
                catch (IOException) when (tries < 20) { Thread.Sleep(50); }
            }
        }

        /// <summary>
        /// Tests find stored rows by the UniqueID given here, through StoredId and
        /// GetActiveNotifications.
        /// </summary>
        static NotificationInfo Info(string id, WHS_Notification_Severity severity, string header = "Disk failed", string description = "Disk 2 failed") =>
            new NotificationInfo { UniqueID = id, Type = WHS_Notification_Type.WHS_SYSTEM, Severity = severity, textHeader = header, textDescription = description };

        Recipient Add(RecipientType type, string user, bool errors, bool warnings, List<string> filters = null, int quietHoursFrom = 0, int quietHoursTo = 0)
        {
            // The schedule is enabled only when from and to differ. Both default to 0, which means
            // no quiet hours.
            var r = new Recipient(true, type, user, "test.example", errors, warnings, false) { notificationScheduleEnabled = quietHoursFrom != quietHoursTo };
            // The to-offset is passed before the from-offset. Add(..., -1, 1) passes now+1h and
            // then now-1h, a window around the present that the test expects to hold mail back.
            // The values 1 and 2 put the window an hour ahead.
            Store.AddRecipient(r, filters, DateTime.Now.AddHours(quietHoursTo), DateTime.Now.AddHours(quietHoursFrom));
            return r;
        }

        int StoredId(string uniqueID) => Store.GetNotificationByUniqueID(uniqueID).id;

        [Fact]
        public void NewErrorReachesRecipientAndIsStoredActiveAndInHistory()
        {
            Add(RecipientType.Email, "admin", true, false);
            Host(Info("disk", WHS_Notification_Severity.WHS_ERROR));
            f.Service.Cycle();

            // Single checks that exactly one mail reached the address, not merely at least one.
            Assert.Single(f.Smtp.To("admin@test.example"));
            Notification n = Store.GetActiveNotifications().Single(x => x.uniqueID == "disk");
            MessageHistory m = Store.GetMessageHistoryEntriesByDateDesc(1)[0];
            Assert.True(m.isSuccess);
            Assert.Equal(MESSAGE_TYPE.New, m.message.type);
            // The history row must point at the stored notification's id.
            Assert.Equal(n.id, m.notificationId);
            Assert.Equal(WHS_Notification_Severity.WHS_ERROR, m.severity);
        }

        [Fact]
        public void WarningIsHeldBackFromErrorsOnlyRecipientAndRecordedExcluded()
        {
            Recipient r = Add(RecipientType.Email, "admin", true, false);
            Host(Info("fan", WHS_Notification_Severity.WHS_WARNING));
            f.Service.Cycle();

            Assert.Empty(f.Smtp.Mails);
            // No mail is sent, but the recipient's id is still recorded against the stored
            // warning.
            Assert.Contains(r.id, Store.GetNotifiedRecipientIDs(StoredId("fan")));
        }

        [Fact]
        public void ExcludeFilterAndQuietHoursHoldTheMessageBack()
        {
            // The filter "DISK 2" differs in case from the description "Disk 2 failed", so this
            // expects exclude filters to match regardless of case.
            Add(RecipientType.Email, "filtered", true, true, new List<string> { "DISK 2" });
            Add(RecipientType.Email, "asleep", true, true, null, -1, 1);
            Add(RecipientType.Email, "awake", true, true, null, 1, 2);
            Host(Info("disk", WHS_Notification_Severity.WHS_ERROR));
            f.Service.Cycle();

            // Of the three recipients, only the one outside both the filter and the quiet hours is
            // mailed.
            Assert.Equal(new[] { "awake@test.example" }, f.Smtp.Mails.Select(m => m.Split('|')[0]));
        }

        [Fact]
        public void ClearedNotificationIsSentAndClearedInStore()
        {
            Add(RecipientType.Email, "admin", true, false);
            Add(RecipientType.Email, "warnings", false, true);
            Host(Info("disk", WHS_Notification_Severity.WHS_ERROR));
            f.Service.Cycle();
            int id = StoredId("disk");
            // An empty host list on the next cycle is what turns the stored notification into a
            // cleared one.
            Host();
            f.Service.Cycle();

            Assert.StartsWith("Cleared", f.Smtp.To("admin@test.example").Last().Split('|')[1]);
            // The warnings-only recipient never got the error, and it gets no cleared mail either.
            Assert.Empty(f.Smtp.To("warnings@test.example"));
            Assert.DoesNotContain(Store.GetActiveNotifications(), n => n.id == id);
            // Clearing sets clearTime away from DateTime.MinValue.
            Assert.NotEqual(DateTime.MinValue, Store.GetNotificationByID(id).clearTime);
        }

        [Fact]
        public void WebServiceAnswersActiveNotificationsAndStoresPostedStatus()
        {
            Host(Info("disk", WHS_Notification_Severity.WHS_ERROR, "Disk failed"));
            f.Service.Cycle();
            using (var web = new WebClient())
            {
                var xml = new XmlDocument();
                xml.LoadXml(web.DownloadString(Web + "/Notifications"));
                XmlElement n = (XmlElement)xml.SelectSingleNode("/HomeServerHealth/Notifications/Notification[@UniqueID='disk']");
                Assert.Equal("WHS_ERROR", n.GetAttribute("Severity"));
                Assert.Equal("Disk failed", n.GetAttribute("TextHeader"));

                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                // In the C# literal, "\\\\\\\\mac-1" is JSON for two backslashes followed by
                // mac-1. The store is expected to hold "MAC-1", so the backslashes are dropped and
                // the name is upper-cased. BackupCompleteDate arrives as a string and must be
                // parsed to a DateTime.
                web.UploadString(Web + "/Status", "{\"ClientID\":\"mac1\",\"ResultCode\":0,\"BackupCompleteDate\":\"2024-05-01 10:00\",\"OSVersion\":\"10.6\",\"DateOfLatestWarning\":\"2024-04-01 10:00\",\"HostName\":\"\\\\\\\\mac-1\"}");
            }
            ClientStatus status = Store.GetClientStatusByClientID("mac1");
            Assert.Equal("MAC-1", status.HostName);
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), status.BackupCompleteDate);
        }

        [Fact]
        public void WebServiceAnswersLiteModeXmlWhenTheTrialHasExpired()
        {
            string key = ServiceFixture.AppFolder + @"\RNLicense.key";
            // The third line holds a round-trip timestamp 40 days in the past, and the other lines
            // are empty. The test expects that age to count as an expired trial.
            File.WriteAllLines(key, new[] { "", "", DateTime.Now.AddDays(-40).ToString("o"), "" });
            try
            {
                // WebService is created and called directly here, not over HTTP.
                XmlElement xml = new WebService().GetActiveNotifications();
                Assert.Equal("Remote Notification Lite Mode", ((XmlElement)xml.SelectSingleNode("Notifications/Notification")).GetAttribute("UniqueID"));
            }
            finally { File.Delete(key); }
        }

        [Fact]
        public void ReportRecipientGetsOneReportADay()
        {
            Add(RecipientType.Report, "boss", false, false);
            // Setting the last report date to yesterday makes a report due. The second cycle
            // checks that no second report goes out the same day.
            Store.UpdateSettingValue("DateLastReportSent", DateTime.Today.AddDays(-1).ToString(CultureInfo.InvariantCulture));
            f.Service.Cycle();
            f.Service.Cycle();

            Assert.Single(f.Smtp.To("boss@test.example"));
            Assert.Equal(MESSAGE_TYPE.Report, Store.GetMessageHistoryEntriesByDateDesc(1)[0].message.type);
        }

        [Fact]
        public void PurgeRemovesOnlyRowsOlderThanTheRetentionPeriod()
        {
            Recipient r = Add(RecipientType.Email, "admin", true, false);
            // With RetentionDays = 10, the rows are 11 and 9 days old, one on each side of the
            // cutoff.
            int older = ServiceFixture.RetentionDays + 1, newer = ServiceFixture.RetentionDays - 1;
            foreach (int days in new[] { older, newer })
            {
                Store.AddMessageHistory(new MessageHistory("m" + days, "", "New", "", "Email", "WHS_ERROR", DateTime.Now.AddDays(-days), true, null, r.id, 0));
                Store.AddNotification(new Notification("n" + days, "WHS_SYSTEM", "WHS_ERROR", 0, "", "", DateTime.Now.AddDays(-days), DateTime.Now, true));
            }
            // MinValue for both last-purge dates makes a purge due on this cycle.
            Store.UpdateSettingValue("DateLastPurgedMessageHistory", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            Store.UpdateSettingValue("DateLastPurgedNotificationHistory", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            f.Service.Cycle();

            List<string> left = Store.GetMessageHistoryEntriesByDateDesc(-1).Select(m => m.message.subject)
                .Concat(Store.GetNotificationHistoryByDateDesc(-1).Select(n => n.uniqueID)).ToList();
            Assert.Contains("m" + newer, left);
            Assert.DoesNotContain("m" + older, left);
            Assert.Contains("n" + newer, left);
            Assert.DoesNotContain("n" + older, left);
        }

        [Fact]
        public void UpdateCheckStoresTheNewerVersionOfTheUpdatesFile()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18602/");
            listener.Start();
            try
            {
                // Answers one request with an updates document for version 99.0. The cycle's
                // update check has to request port 18602 for the assertions below to pass.
                Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("<updates><update name=\"Remote Notification\"><version>99.0</version><date>2030-01-02</date><message>New</message><link>http://127.0.0.1/get</link></update></updates>");
                    context.Response.KeepAlive = false;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                f.Service.Cycle();
            }
            finally { listener.Close(); }

            Assert.Equal("1", Store.GetSettingValue("updateAvailable"));
            Assert.Equal("99.0", Store.GetSettingValue("updateVersion"));
            Assert.Equal("http://127.0.0.1/get", Store.GetSettingValue("updateLink"));
        }

        [Fact]
        public void OverdueClientRaisesOneAlertUntilANewerBackup()
        {
            // The setting lives in the shared store, so it is switched back off in finally for the
            // tests that follow.
            Store.UpdateSettingValue("MacAlertsEnabled", "1");
            try
            {
                Add(RecipientType.Email, "admin", true, true);
                // A backup four days old is expected to be overdue. Two cycles must still produce
                // only one client notification and one mail.
                Store.UpdateClientStatus(new ClientStatus("mac1", 0, DateTime.Now.AddDays(-4), "10.6", DateTime.MinValue, "mac-1"));
                f.Service.Cycle();
                f.Service.Cycle();
                Assert.Equal(WHS_Notification_Severity.WHS_WARNING, Store.GetAllClientNotifications().Single().Severity);
                Assert.Single(f.Smtp.Mails);

                // A fresh backup date must remove the client notification and send a mail whose
                // subject starts with "Cleared".
                Store.UpdateClientStatus(new ClientStatus("mac1", 0, DateTime.Now, "10.6", DateTime.MinValue, "mac-1"));
                f.Service.Cycle();
                Assert.Empty(Store.GetAllClientNotifications());
                Assert.StartsWith("Cleared", f.Smtp.Mails.Last().Split('|')[1]);
            }
            finally { Store.UpdateSettingValue("MacAlertsEnabled", "0"); }
        }
    }
}
