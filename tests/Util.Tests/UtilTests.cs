/*
 * Tests the report builders, the status-table colour bands, the WebSites.xml edits, the SMTP
 * preset version reader and the debug zip, all against one temporary current directory and one
 * database. The static constructor seeds that state once: three notifications, two client statuses
 * and a serialized list of two computers, then refreshes the client manager. Licence rewrites the
 * licence key before each use, so each test picks trial or Lite itself. Several tests also write
 * files into the same directory, which is why parallel runs are disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Ionic.Zip;
using Microsoft.HomeServer.BackupConfiguration;
using Microsoft.HomeServer.SDK.Interop.v1;
using RemoteNotification.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteNotification.Tests
{
    // The host stand-in keeps its state (application folder, client computers) in the current directory:
    // every test runs in one temporary directory, with one database (the manager is a singleton).
    public class UtilTests
    {
        /// <summary>
        /// Expected multi-line report text is joined with the platform newline.
        /// </summary>
        static readonly string NL = Environment.NewLine;
        static readonly IApplicationFolder folder;
        static readonly RemoteNotificationManagerSQLite manager;
        static readonly ClientBackupManager clients = new ClientBackupManager();

        static UtilTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "UtilTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            WHSInfoClass whs = new WHSInfoClass();
            whs.Init("Util tests");
            folder = Util.GetApplicationFolder(whs, new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}"), "Remote Notification");
            // The database lives inside the application folder that was just resolved, next to the
            // licence file used later.
            manager = RemoteNotificationManagerSQLite.GetInstance(folder.Path + "\\RemoteNotificationDB.db");
            // Two errors are added, but the report tests expect "Errors: 1". The second differs
            // only in the fourth argument (1), and it is the one left out of the count.
            manager.AddNotification(new Notification("e1", "WHS_SYSTEM", "WHS_ERROR", 0, "Disk failing", "Disk 2 fails", DateTime.Now, DateTime.MinValue, false));
            manager.AddNotification(new Notification("e2", "WHS_SYSTEM", "WHS_ERROR", 1, "Suppressed error", "Ignored", DateTime.Now, DateTime.MinValue, false));
            manager.AddNotification(new Notification("w1", "WHS_SYSTEM", "WHS_WARNING", 0, "Low space", "Storage is low", DateTime.Now, DateTime.MinValue, false));
            // id-1 last reported a day ago. id-2 uses DateTime.MinValue for both dates, which the
            // reports show as "Never".
            manager.UpdateClientStatus(new ClientStatus("id-1", 0, DateTime.Now, "10.6", DateTime.Now.AddDays(-1), "mac-1"));
            manager.UpdateClientStatus(new ClientStatus("id-2", 0, DateTime.MinValue, "10.6", DateTime.MinValue, "mac-2"));
            // Written to ClientComputers.File in the current directory. PC2 has no LastGoodBackup,
            // so the reports print "Never" for it.
            using (Stream stream = File.Create(ClientComputers.File))
            {
                new XmlSerializer(typeof(ClientComputer[])).Serialize(stream, new[] {
                    new ClientComputer { Name = "PC1", Health = ClientHealth.Healthy, LastStatus = ClientJobStatus.Success, LastGoodBackup = DateTime.Now.ToFileTime() },
                    new ClientComputer { Name = "PC2", Health = ClientHealth.Error, LastStatus = ClientJobStatus.Error } });
            }
            // Must follow the file write so that clients reads both computers.
            clients.Update();
        }

        // A fresh licence file is a trial; one begun 60 days ago is Lite.
        static LicensingManager Licence(int daysAgo)
        {
            // The delete does not fail when the file is absent. With daysAgo 0 no file is written,
            // and Initialize then yields a trial.
            string file = folder.Path + "\\RNLicense.key";
            File.Delete(file);
            if (daysAgo > 0)
            {
                // Four lines, the third holding the start date in round-trip format. For example,
                // 60 puts the start 60 days back, which the Lite test expects.
                File.WriteAllLines(file, new[] { "", "", DateTime.Now.AddDays(-daysAgo).ToString("o"), "" });
            }
            LicensingManager licence = new LicensingManager();
            licence.Initialize();
            return licence;
        }

        [Fact]
        public void TextReportCountsNotificationsAndListsClients()
        {
            // The last argument false asks for a real report rather than a sample.
            string text = Util.GenerateTextReportBody(new Settings(), manager, clients, Licence(0), false);
            Assert.Contains("Trial Expires in 30 days.", text);
            Assert.Contains("Errors: 1 (0 suppressed)", text); // GetActiveNotifications leaves suppressed ones out
            Assert.Contains("Warnings: 1 (0 suppressed)", text);
            Assert.Contains("1. Disk failing:" + NL + "Disk 2 fails", text);
            Assert.Contains("Healthy Clients: 1" + NL + "Error Clients: 1", text);
            Assert.Contains("PC2 is Error " + NL + "Last backup status: Error" + NL + "Last good backup: Never", text);
            Assert.Contains("MAC-1 " + NL + "Last backup status: Healthy", text);
            Assert.Contains("MAC-2 " + NL + "Last backup status: Never" + NL + "Last good backup: Never", text);
        }

        [Fact]
        public void HtmlReportCountsNotificationsAndListsClients()
        {
            string html = Util.GenerateHtmlReportBody(new Settings(), manager, clients, Licence(0), false);
            Assert.Contains("Expires in 30 days.", html);
            Assert.Contains("Errors: 1</font> (0 suppressed)", html);
            Assert.Contains("Warnings: 1</font> (0 suppressed)", html);
            Assert.Contains("<b>Disk failing</b>: Disk 2 fails", html);
            Assert.Contains("PC1 is Healthy</font>", html);
            Assert.Contains("PC2 is Error</font></td></tr>" + NL + "<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last backup status: Error</font></td></tr>" + NL
                + "<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last good backup: Never", html);
            Assert.Contains("MAC-1 last reported status: Healthy", html);
            Assert.Contains("MAC-2 last reported status: Never", html);
        }

        [Fact]
        public void LiteReportStopsAfterTheNoticeUnlessSample()
        {
            // A non-sample Lite report stops after its notice, with no System Statistics. Passing
            // true for a sample still includes them.
            LicensingManager lite = Licence(60);
            string text = Util.GenerateTextReportBody(new Settings(), manager, clients, lite, false);
            Assert.Contains("RemoteNotifications Lite in use.", text);
            Assert.DoesNotContain("System Statistics", text);
            Assert.DoesNotContain("System Statistics", Util.GenerateHtmlReportBody(new Settings(), manager, clients, lite, false));
            Assert.Contains("System Statistics", Util.GenerateTextReportBody(new Settings(), manager, clients, lite, true));
            Assert.Contains("RemoteNotifications Lite", Util.GenerateHtmlReportBody(new Settings(), manager, clients, lite, true));
        }

        /// <summary>
        /// Each value is checked against a warning level of 20 and an error level of 10. Both
        /// comparisons are strict, so 20 and 10 get the default colours, and 15 falls into the
        /// warning pair.
        /// </summary>
        [Theory]
        [InlineData(25, "eeeeee", "cccccc")] // above the warning level: ok
        [InlineData(15, "ffff99", "ff9900")] // between the levels: warning
        [InlineData(5, "ff9999", "cc0000")]  // below the error level: error
        [InlineData(20, "eeeeee", "cccccc")] // on either level: default colors
        [InlineData(10, "eeeeee", "cccccc")]
        public void SystemStatusTableColorBands(int value, string background, string text)
        {
            // The method is private and is reached by reflection. A rename or a signature change
            // fails here at run time, not at compile time.
            MethodInfo method = typeof(Util).GetMethod("GetSystemStatusTableColor", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(new[] { background, text }, (string[])method.Invoke(null, new object[] { value, 20, 10 }));
        }

        [Fact]
        public void UpdateWebsitesXmlAddsOneEntryAndRemovesIt()
        {
            // The file starts with one foreign entry. Adding twice and then counting 2 shows the
            // second add does not duplicate the entry.
            File.WriteAllText("WebSites.xml", "<webSites><webSiteList><webSite name=\"Other\" /></webSiteList></webSites>");
            Util.UpdateWebsitesXML("RemoteNotification", "RemoteNotification", "WebSites.xml", true);
            Util.UpdateWebsitesXML("RemoteNotification", "RemoteNotification", "WebSites.xml", true);
            XmlDocument doc = new XmlDocument();
            doc.Load("WebSites.xml");
            XmlElement site = (XmlElement)doc.SelectSingleNode("//webSite[@name='RemoteNotification']");
            Assert.Equal(2, doc.SelectNodes("//webSite").Count);
            // The virtual path is built from the site name given to UpdateWebsitesXML.
            Assert.Equal("$(DefaultPaths.Sites.Anywhere)/RemoteNotification/Discovery/Configuration/DiscoveryMetadata.xml", site.GetAttribute("WebsiteVirtualPath"));

            // Passing false removes the entry and leaves the foreign one in place.
            Util.UpdateWebsitesXML("RemoteNotification", "RemoteNotification", "WebSites.xml", false);
            doc.Load("WebSites.xml");
            Assert.Equal("Other", ((XmlElement)doc.SelectSingleNode("//webSite")).GetAttribute("name"));
            Assert.Equal(1, doc.SelectNodes("//webSite").Count);
        }

        [Fact]
        public void CurrentSmtpPresetsVersionIsZeroWithoutOne()
        {
            // A version element is parsed as written.
            File.WriteAllText("SMTPPresets.xml", "<SMTPPresets><version>3.3.3</version></SMTPPresets>");
            Assert.Equal(new Version("3.3.3"), Util.GetCurrentSMTPPresetsVersion("SMTPPresets.xml"));
            File.WriteAllText("SMTPPresets.xml", "<SMTPPresets><preset /></SMTPPresets>");
            // Without a version element the result has four components. new Version(0, 0) would
            // not be equal, since its build and revision are -1.
            Assert.Equal(new Version("0.0.0.0"), Util.GetCurrentSMTPPresetsVersion("SMTPPresets.xml"));
        }

        [Fact]
        public void CreateDebugFileZipsTheLogsAndBothFiles()
        {
            Directory.CreateDirectory("logs");
            File.WriteAllText("logs/RemoteNotificationService.log", "log");
            File.WriteAllText("logs/notes.txt", "not a log");
            // SMTPPresets.xml lies in the install folder, where the settings tab keeps it.
            File.WriteAllText(Directory.CreateDirectory("Remote Notification").FullName + "/SMTPPresets.xml", "<SMTPPresets />");
            // Makes sure RNLicense.key exists so it can be zipped.
            Licence(0);

            // The arguments are the logs directory, the application folder with a trailing
            // backslash, the relative install folder and a share name. The zip is then read
            // through the UNC path of that share.
            string name = Util.CreateDebugFile(Path.GetFullPath("logs"), folder.Path + "\\", "Remote Notification/", "share");
            using (ZipFile zip = ZipFile.Read(@"\\localhost\share\" + name))
            {
                string[] entries = zip.Select(e => e.FileName).OrderBy(e => e).ToArray();
                // Only the .log file is taken from logs, not notes.txt, plus the presets and the
                // licence key.
                Assert.Equal(3, entries.Length);
                // Every entry sits under a folder named after the zip without its extension.
                Assert.All(entries, e => Assert.StartsWith(name.Replace(".zip", "/"), e));
                Assert.Contains(entries, e => e.EndsWith("/RemoteNotificationService.log"));
                Assert.Contains(entries, e => e.EndsWith("SMTPPresets.xml"));
                Assert.Contains(entries, e => e.EndsWith("RNLicense.key"));
            }
        }
    }
}
