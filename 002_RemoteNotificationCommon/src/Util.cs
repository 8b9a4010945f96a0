/*
 * Static helpers for a notification service on a home server. They provision the service's
 * application folder and its registry entry, patch the web.config and websites XML files that
 * publish its discovery endpoint, and refresh an SMTP presets file from an update URL when the
 * remote version is newer. Both report builders first gather C: drive and storage pool sizes,
 * memory figures from GlobalMemoryStatusEx, active notifications, client backup records and
 * client-reported statuses, then append sections in a fixed order to a StringBuilder; the HTML
 * builder also colors rows through GetSystemStatusTableColor. The remaining methods support
 * diagnostics: a debug zip of logs and key files, an unhandled exception logger, an assembly
 * resolver for the install folder and a dump of loaded assemblies. The class keeps no fields of
 * its own, and each method that logs fetches its own NLog logger through
 * LogManager.GetCurrentClassLogger.
 */
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System;
using System.Xml;
using System.Net;

using NLog;
using Ionic.Zip;
using RemoteNotification.Interop.WUApiLib;
using Microsoft.HomeServer.SDK.Interop.v1;
using Microsoft.HomeServer.Controls.QSM;
using Microsoft.HomeServer.BackupConfiguration;
using Microsoft.Win32;

namespace RemoteNotification.Common
{
    /// <summary>
    /// Utility class
    /// </summary>
	public class Util
	{
        /// <summary>
        /// Memory status structure for GlobalMemoryStatusEx.
        /// </summary>
        public struct MEMORYSTATUSEX
        {
            /// <summary>
            /// Must hold the byte size of this struct before the call: two ints and seven ulongs
            /// give 4 + 4 + 7 * 8 = 64, the value both report builders set. Field order mirrors the
            /// native layout, which holds because a struct is marshaled sequentially by default.
            /// </summary>
            public int dwLength;
            /// <summary>
            /// Percentage of physical memory in use, 0 to 100; the report code does not read it and
            /// derives its own free percentage from the byte counts instead.
            /// </summary>
            public int dwMemoryLoad;
            /// <summary>
            /// Byte counts filled in by the call; the report builders read only the total and
            /// available physical and virtual figures and divide them by 1048576 to get MB.
            /// </summary>
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        /// <summary>
        /// Memory status check method.  Returns false on failure, true on success.
        /// </summary>  
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX mse);

        /// <summary>
        /// Gets the application folder for the given guid, creating it when it does not exist yet.
        /// </summary>
        /// <param name="WHS"></param>
        /// <param name="guid"></param>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static IApplicationFolder GetApplicationFolder(WHSInfoClass WHS, Guid guid, string serviceName)
        {
            // Lookup comes first and creation happens on failure: the home server API signals a
            // missing folder by throwing COMException, so the catch block is the creation path,
            // and any other exception type leaves the method unchanged.
            IApplicationFolder obj;
            try
            {
                obj = WHS.GetApplicationFolder(guid);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Only reached when the lookup threw; if creation throws as well, the exception
                // propagates and nothing is written to the registry.
                obj = WHS.CreateApplicationFolder(guid, serviceName);
                
                // Update the registry entry of the new application folder
                string ServiceKey = guid.ToString().Replace("{", string.Empty).Replace("}", string.Empty);

                // The key name is the guid in hyphenated form without braces, for example
                // 0f8fad5b-d9cb-469f-a165-70867728950e under the Services key. The key is opened
                // writable because two values change. OpenSubKey returns null when the key is
                // absent, so the key has to exist once CreateApplicationFolder returns.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WHSA\Services\" + ServiceKey + @"\ApplicationFolder", true);
                // Passing true makes DeleteValue throw ArgumentException when Path is missing, so
                // this step requires the value to be present. Path is removed before the flag is
                // set, so a failure here leaves RequestWebConfigUpdate unset.
                key.DeleteValue("Path", true);
                key.SetValue("RequestWebConfigUpdate", 1);
                key.Close();
            }
            // On the lookup path the registry is not touched, and the folder is returned as found.
            return obj;
        }

        /// <summary>
        /// Update portal/webaccess web.config file to add/remove Disco
        /// </summary>
        /// <param name="name">Name of site node</param>
        /// <param name="remove">Remove node</param>
		public static void UpdateWebConfig(string name, bool remove)
		{
			// Removal deletes the site's whole web.config rather than only the copied section;
			// File.Delete does nothing when the file does not exist.
			if (remove)
			{
				File.Delete(@"C:\inetpub\" + name + @"\web.config");
				return;
			}
			// The add path copies the microsoft.web.services2 section from the anywhere site's
			// web.config into the named site's web.config, replacing any copy already there.
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(@"C:\inetpub\anywhere\web.config");
			// The source file must contain this element. With none, the indexer yields null and
			// the import below fails.
			XmlElement xmlElement = (XmlElement)xmlDocument.GetElementsByTagName("microsoft.web.services2")[0];
			XmlDocument xmlDocument2 = new XmlDocument();
			xmlDocument2.Load(@"C:\inetpub\" + name + @"\web.config");
			// A bare name selects a child of the document node, so configuration must be the root
			// element of the target file.
			XmlNode xmlNode = xmlDocument2.SelectSingleNode("configuration");
			// Existing copies under configuration are removed first, so repeated calls leave one
			// section as a direct child of configuration instead of piling up duplicates.
			foreach (XmlNode xmlNode2 in xmlNode.SelectNodes("microsoft.web.services2"))
			{
				xmlNode2.ParentNode.RemoveChild(xmlNode2);
			}
			// ImportNode with deep set to true copies the element and all its descendants into the
			// target document, because a node owned by another XmlDocument cannot be inserted
			// directly. PrependChild then makes it the first child of configuration.
			xmlNode.PrependChild(xmlDocument2.ImportNode(xmlElement, true));
			// The target file is overwritten in place; the anywhere file is only read.
			xmlDocument2.Save(@"C:\inetpub\" + name + @"\web.config");
		}

        /// <summary>
        /// Updates websites.xml to add/remove discovery service path
        /// </summary>
        /// <param name="name">appName</param>
        /// <param name="pathName">path on whs</param>
        /// <param name="filename">to websites.xml</param>
        /// <param name="Add">true = add</param>
		public static void UpdateWebsitesXML(string name, string pathName, string filename, bool Add)
		{
			// The prefix of the path variable written below depends on the file. A filename
			// containing "shared" anywhere yields $(sharedPaths.Sites.Anywhere), and any other
			// filename yields $(DefaultPaths.Sites.Anywhere). String.Contains is case-sensitive,
			// so "Shared" does not match.
			string Default = "Default";
			if (filename.Contains("shared"))
			{
				Default = "shared";
			}
			//Read existing file
			XmlReaderSettings settings = new XmlReaderSettings();
			// CloseInput lets reader.Close release the file, which has to happen before the same
			// path is reopened for writing at the end of the method.
			settings.CloseInput = true;
			XmlReader reader = XmlReader.Create(filename, settings);
			reader.ReadOuterXml();
			XmlDocument doc = new XmlDocument();
			// The whole file is loaded into memory. All edits happen on the DOM and are written
			// back in one save.
			doc.Load(reader);
			reader.Close();

			//Remove references to discovery
			XmlNode list = doc.GetElementsByTagName("webSiteList")[0];
			// A copy of the children: removing a node ends an enumeration of the live list.
			var v = new List<XmlNode>(System.Linq.Enumerable.Cast<XmlNode>(list.ChildNodes)).GetEnumerator();
			// Every direct child of webSiteList whose name attribute equals name exactly is
			// removed, so a call with Add false strips the entries and a call with Add true
			// replaces them. Children without attributes, such as text or comment nodes, are
			// skipped by the null checks.
			while (v.MoveNext())
			{
				XmlNode n = (XmlNode)v.Current;
				if (n.Attributes != null && n.Attributes["name"] != null && n.Attributes["name"].Value == name)
				{
					list.RemoveChild(n);
				}
			}

			//Add discovery again
			if (Add && list != null)
			{
				XmlElement element = doc.CreateElement("webSite");
				XmlAttribute attribName = doc.CreateAttribute("name");
				attribName.Value = name;
				element.Attributes.Append(attribName);
				attribName = doc.CreateAttribute("InstallLocation");
				attribName.Value = "$(" + pathName;
				element.Attributes.Append(attribName);
				attribName = doc.CreateAttribute("WebsiteVirtualPath");
				attribName.Value = "$(" + Default + "Paths.Sites.Anywhere)/" + pathName + @"/Discovery/Configuration/DiscoveryMetadata.xml";
				element.Attributes.Append(attribName);
				attribName = doc.CreateAttribute("VirtualDirectoryPath");
				attribName.Value = @"/Discovery";
				element.Attributes.Append(attribName);
				// Appended last, so the new entry follows any unrelated sites already in the list.
				list.AppendChild(element);
			}

            // Indent reformats the whole file on save, not only the new element. CloseOutput makes
            // closing the writer release the file handle.
            XmlWriterSettings settings2 = new XmlWriterSettings();
            settings2.Indent = true;
            settings2.CloseOutput = true;
			using (XmlWriter writer2 = XmlWriter.Create(filename, settings2))
			{
				doc.Save(writer2);
				writer2.Close();
			}
		}

        /// <summary>
        /// Get latest SMTP presets version
        /// </summary>
        /// <param name="filename">SMTPPresets.xml file</param>
        /// <param name="updateURL">URL for SMTPPresets.xml</param>
        /// <param name="productVersion">Current product version</param>
        /// <returns>true if updated</returns>
        public static bool DownloadSMTPPresetsXML(string filename, string updateURL, string productVersion)
        {
            // Returns true only when the remote file's version is strictly greater than the local
            // one and the file was saved. An equal or older remote version returns false and
            // leaves the local file untouched. Every catch below logs and rethrows, so an error
            // never shows up as a false result.
            Logger logger = LogManager.GetCurrentClassLogger();
            
            Version v = GetCurrentSMTPPresetsVersion(filename);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("User-Agent", "RemoteNotificationService " + productVersion);
                    // The file name is appended after a slash, so updateURL is expected without a
                    // trailing slash; a URL ending in /presets fetches /presets/SMTPPresets.xml.
                    string result = client.DownloadString(updateURL + "/SMTPPresets.xml");
                    XmlDocument doc = new XmlDocument();
                    // With XmlResolver set to null, no external DTD or entity is fetched while the
                    // downloaded text is parsed.
                    doc.XmlResolver = null;
                    doc.LoadXml(result);
                    // The first version element anywhere in the document decides. If there is
                    // none, the cast yields null and reading InnerText throws, which the general
                    // catch logs and rethrows.
                    XmlElement element = (XmlElement)doc.GetElementsByTagName("version")[0];
                    // Version text needs two to four numeric components. Text such as 3 or 1.x
                    // throws and ends up in the general catch.
                    Version smtpPresetsVersion = new Version(element.InnerText);
                    if (smtpPresetsVersion > v)
                    {
                        logger.Info("Downloading latest SMTP Presets to filename");
                        // The parsed document is saved, not the downloaded string, so the file on
                        // disk is written through XmlDocument's serializer.
                        doc.Save(filename);
                        return true;
                    }
                }
            }
            catch (WebException e)
            {
                // The catches differ only in their log message. Each rethrows with a bare throw,
                // which keeps the original stack trace.
                logger.WarnException("WebException downloading SMTP Presets.", e);
                throw;
            }
            catch (XmlException e)
            {
                logger.WarnException("Error processing XML.", e);
                throw;
            }
            catch (Exception e)
            {
                logger.WarnException("Error downloading SMTP Presets.", e);
                throw;
            }
            // Reached only when the remote version is not newer than the local one.
            return false;
        }

        /// <summary>
        /// Get SMTP Presets version from filename
        /// </summary>
        /// <param name="filename">SMTPPresets.xml file</param>
        /// <returns>Version number of current file</returns>
        public static Version GetCurrentSMTPPresetsVersion(string filename)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            Version v = new Version("0.0.0.0");
            try
            {
                // FileMode.Open throws FileNotFoundException when the file is absent, which lands
                // in the first catch.
                using (Stream stream = new FileStream(filename, FileMode.Open))
                {
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        // Only the first version element in document order is read, and the rest
                        // of the file is never parsed. If there is no such element, the reader
                        // ends up at end of file and the content read that follows fails.
                        reader.ReadToFollowing("version");
                        // Version text that is not two to four numbers throws exceptions such as
                        // ArgumentException or FormatException, which none of the catches below
                        // handle, so they reach the caller.
                        v = new Version(reader.ReadElementContentAsString());
                    }
                }
            }
            catch (System.IO.FileNotFoundException e)
            {
                logger.WarnException("Presets file not found", e);
            }
            catch (DirectoryNotFoundException e)
            {
                logger.WarnException("Presets file not found", e);
            }
            catch (InvalidOperationException e)
            {
                logger.WarnException("Presets file not found", e);
            }
            catch (XmlException e)
            {
                logger.WarnException("Presets file not found", e);
            }
            logger.Debug("Current SMTP Presets verion: {0}", v.ToString());
            return v;
        }

        /// <summary>
        /// Format report body
        /// </summary>
        /// <param name="settings">RemoteNotifications Settings</param>
        /// <param name="remoteNotificationManager"></param>
        /// <param name="clientBackupManager"></param>
        /// <param name="licenseManager"></param>
        /// <param name="sendSample"></param>
        /// <returns></returns>
        public static string GenerateTextReportBody(Settings settings, RemoteNotificationManagerSQLite remoteNotificationManager, ClientBackupManager clientBackupManager, LicensingManager licenseManager, Boolean sendSample)
        {
            // Builds the plain-text report in two phases. Most figures are gathered first; then
            // sections are appended in a fixed order: header, license notices, system statistics,
            // update status, notification counts, client backup summaries, notification lists,
            // per-client details and add-ins. A Lite license ends the report right after its
            // notice unless sendSample is set.
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug("Generating text formatted report");

            // Element 0 is free bytes and element 1 is total bytes. Both are zero when the C:
            // drive could not be read.
            long[] diskstats = Util.GetSystemDriveStats();
            // 1073741824 is 2^30, so bytes become whole GB by truncation: 53,687,091,200 bytes
            // gives 50, and 1,073,741,823 bytes gives 0.
            long systemFreeGB = diskstats[0] / 1073741824;
            long systemSizeGB = diskstats[1] / 1073741824;

            // The storage pool figures come from QSMMgr. Unlike the drive and memory figures,
            // nothing here catches their exceptions, so a failure aborts the whole report.
            long systemStorageFreeGB = QSMMgr.GetStorageFreeSpace() / 1073741824;
            long systemStorageSizeGB = QSMMgr.GetStorageSize() / 1073741824;

            // These stay zero when the memory query fails or throws, and the report still prints
            // those lines as 0 of 0 MB.
            long TotalPhysMB = 0;
            long AvailPhysMB = 0;

            long TotalVirtualMB = 0;
            long AvailVirtualMB = 0;
            try
            {
                MEMORYSTATUSEX memory = new MEMORYSTATUSEX();
                // The API checks this size field before it fills in the struct.
                memory.dwLength = 64;
                bool ret = GlobalMemoryStatusEx(ref memory);
                if (ret)
                {
                    // 1048576 is 2^20, so bytes become whole MB: 17,179,869,184 bytes of physical
                    // memory gives 16384.
                    TotalPhysMB = (long)memory.ullTotalPhys / 1048576;
                    AvailPhysMB = (long)memory.ullAvailPhys / 1048576;
                    TotalVirtualMB = (long)memory.ullTotalVirtual / 1048576;
                    AvailVirtualMB = (long)memory.ullAvailVirtual / 1048576;
                }
                else
                {
                    logger.Warn("Could not get memory status. GlobalMemoryStatusEx returned 0.");
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error while getting memory status.", e);
            }

            // Fetched once and reused for the counts here and for both listing loops below, so the
            // counts and the lists describe the same snapshot.
            List<Notification> dbnotifications = remoteNotificationManager.GetActiveNotifications();

            int warnCount = 0;
            int errorCount = 0;
            int warnSupCount = 0;
            int errorSupCount = 0;
            // Only warnings and errors are counted, so other severities fall through both
            // branches. isSuppressed is compared with 1, so any other value counts as not
            // suppressed. Three errors with one suppressed give errorCount 3 and errorSupCount 1.
            foreach (Notification notification in dbnotifications)
            {
                if (notification.severity == WHS_Notification_Severity.WHS_WARNING)
                {
                    warnCount++;
                    if (notification.isSuppressed == 1) { warnSupCount++; }
                }
                else if (notification.severity == WHS_Notification_Severity.WHS_ERROR)
                {
                    errorCount++;
                    if (notification.isSuppressed == 1) { errorSupCount++; }
                }
            }

            int clientCountGood = 0;
            int clientCountWarning = 0;
            int clientCountError = 0;
            int clientCountUnknown = 0;
            int clientStatusSuccessCount = 0;
            int clientStatusUnknownCount = 0;
            int clientStatusWarningCount = 0;
            int clientStatusRunningCount = 0;
            int clientStatusStoppedCount = 0;
            int clientStatusErrorCount = 0;

            int clientStatusComputerReportedStatusCompleted = 0;
            int clientStatusComputerReportedStatusInsufficientData = 0;
            int clientStatusComputerReportedStatusOther = 0;

            // Each client adds to at most one health counter and at most one status counter. A
            // value outside the listed enum members adds to none, so the counters can sum to less
            // than the client total printed later.
            foreach (ClientBackup client in clientBackupManager.clientBackups)
            {
                if (client.health == ClientHealth.Error) { clientCountError++; }
                else if (client.health == ClientHealth.Healthy) { clientCountGood++; }
                else if (client.health == ClientHealth.Warning) { clientCountWarning++; }
                else if (client.health == ClientHealth.Unknown) { clientCountUnknown++; }

                if (client.lastStatus == ClientJobStatus.Error) { clientStatusErrorCount++; }
                else if (client.lastStatus == ClientJobStatus.Running) { clientStatusRunningCount++; }
                else if (client.lastStatus == ClientJobStatus.Stopped) { clientStatusStoppedCount++; }
                else if (client.lastStatus == ClientJobStatus.Success) { clientStatusSuccessCount++; }
                else if (client.lastStatus == ClientJobStatus.Unknown) { clientStatusUnknownCount++; }
                else if (client.lastStatus == ClientJobStatus.Warning) { clientStatusWarningCount++; }
            }

            // Client computer reported status stats
            foreach (ClientStatus cstatus in remoteNotificationManager.GetClientStatuses())
            {
                // Client-reported history falls into three classes. A backup completed after the
                // latest warning counts as completed. Both dates at DateTime.MinValue means
                // nothing was reported. Anything else counts as other, including a warning at or
                // after the last completion, or a warning with no completion at all, since
                // MinValue is never later than a real warning.
                if (cstatus.BackupCompleteDate > cstatus.DateOfLatestWarning) { clientStatusComputerReportedStatusCompleted++; }
                else if (cstatus.BackupCompleteDate == DateTime.MinValue && cstatus.DateOfLatestWarning == DateTime.MinValue) { clientStatusComputerReportedStatusInsufficientData++; }
                else { clientStatusComputerReportedStatusOther++; }
            }

            // File header
            StringBuilder builder = new StringBuilder();
            // One timestamp feeds both the header and the message history counts below, which ask
            // for the day before it.
            DateTime now = DateTime.Now;
            builder.AppendLine(""+now.ToString());

            // A sample leaves out the product title and, further down, is not cut short by a Lite
            // license.
            if (sendSample)
            {
                // The repeated {1} puts two line breaks after the machine name, leaving a blank
                // line.
                builder.AppendFormat("{0} {1}{1}", Environment.MachineName, Environment.NewLine);
            }
            else
            {
                builder.AppendFormat("WHS RemoteNotifications for {0} {1}{1}", Environment.MachineName, Environment.NewLine);
            }

            // Only a setting value matching the text true exactly shows the warning; the
            // comparison is case-sensitive.
            if (remoteNotificationManager.GetSettingValue("currentlyAtInstallGrp") == "true")
            {
                builder.AppendLine();
                builder.AppendFormat("WARNING: {0}{1}", remoteNotificationManager.GetSettingValue("transitionMessage"), Environment.NewLine);
            }

            // For a non-sample Lite report the body ends here with the license prompt, and no
            // statistics or notifications follow.
            if (licenseManager.status == LicenseStatus.Lite)
            {
                builder.AppendLine();
                builder.AppendLine("RemoteNotifications Lite in use.");
                builder.AppendLine("Features are limited.  Please enter a valid Premium Edition license key for full functionality and notifications.");
                builder.AppendLine("With RemoteNotifications Premium Edition");

                if (!sendSample)
                {
                    builder.AppendLine("Click \"Enter License Key\" in RemoteNotifications");
                    logger.Debug("Report body complete");
                    return builder.ToString();
                }
            }

            // A trial adds a countdown line, but the full report still follows.
            if (licenseManager.status == LicenseStatus.Trial)
            {
                builder.AppendLine();
                builder.AppendFormat("Trial Expires in {0} days.{1}", licenseManager.GetTrialDaysRemaining(), Environment.NewLine);
                builder.AppendLine("Upgrade today at www.notifier-vendor.example");
                builder.AppendLine("With RemoteNotifications Premium Edition");
            }

			// System Uptime
			builder.AppendLine();
			builder.AppendLine("System Statistics");
			builder.AppendLine("------------------");
			builder.AppendFormat("System Uptime: {0}{1}", Util.GetSystemUptime(), Environment.NewLine);

			// The free percentage is computed from the already truncated GB values and then
			// truncated again: 12 of 48 GB gives 25, while 0.9 GB free shows as 0 GB and 0%.
			double freeSpacePercent = ((double)systemFreeGB / (double)systemSizeGB) * 100;
			builder.AppendFormat("System Disk: {0} of {1} GB free ({2}%) {3}", systemFreeGB, systemSizeGB, (int)freeSpacePercent, Environment.NewLine);
			freeSpacePercent = ((double)systemStorageFreeGB / (double)systemStorageSizeGB) * 100;
			builder.AppendFormat("Storage Disk: {0} of {1} GB free ({2}%) {3}", systemStorageFreeGB, systemStorageSizeGB, (int)freeSpacePercent, Environment.NewLine);
			freeSpacePercent = ((double)AvailPhysMB / (double)TotalPhysMB) * 100;
			builder.AppendFormat("Physical Memory: {0} of {1} MB free ({2}%) {3}", AvailPhysMB, TotalPhysMB, (int)freeSpacePercent, Environment.NewLine);
			freeSpacePercent = ((double)AvailVirtualMB / (double)TotalVirtualMB) * 100;
			builder.AppendFormat("Virtual Memory: {0} of {1} MB free ({2}%) {3}", AvailVirtualMB, TotalVirtualMB, (int)freeSpacePercent, Environment.NewLine);
			// The Windows Update state is read through its COM automation objects. Any failure in
			// this block is logged and the remaining update lines are skipped, while lines
			// appended before the failure stay in the report.
			try
			{
				AutomaticUpdatesClass automaticUpdates = new AutomaticUpdatesClass();
				SystemInformationClass sysInfo = new SystemInformationClass();
				// Only the disabled notification level counts as not configured; every other level
				// is reported as configured for automatic updates.
				bool configured = (automaticUpdates.Settings.NotificationLevel == AutomaticUpdatesNotificationLevel.aunlDisabled) ? false : true;

                builder.AppendFormat("Windows Update: {0}{1}", configured ? "Configured for automatic updates" : "not configured", Environment.NewLine);
                // The date comes back as an object and takes a round trip through its string form.
                // The parsed value has no time zone, so ToLocalTime treats it as UTC and shifts it
                // by the local offset.
                builder.AppendFormat("Last Update: {0}{1}", DateTime.Parse(automaticUpdates.Results.LastInstallationSuccessDate.ToString()).ToLocalTime().ToString(), Environment.NewLine);
                builder.AppendFormat("Last Check: {0}{1}", DateTime.Parse(automaticUpdates.Results.LastSearchSuccessDate.ToString()).ToLocalTime().ToString(), Environment.NewLine);
                builder.AppendFormat("Reboot Required: {0}{1}", sysInfo.RebootRequired.ToString(), Environment.NewLine);
			}
			catch (Exception e)
			{
				logger.ErrorException("Error checking for updates.", e);
			}

			// Notification counts
			builder.AppendLine();
			// The total counts every active notification, so it can exceed errors plus warnings
			// when other severities are present.
			builder.AppendFormat("Notifications: {0}{1}", dbnotifications.Count.ToString(), Environment.NewLine);
			builder.AppendFormat("Errors: {0} ({1} suppressed) {2}", errorCount, errorSupCount, Environment.NewLine);
			builder.AppendFormat("Warnings: {0} ({1} suppressed) {2}", warnCount, warnSupCount, Environment.NewLine);

			// Client Backup Status
			builder.AppendLine();
			// The count in the heading is the number of client backup records, including any whose
			// health matched no counter.
			builder.AppendFormat("Last Client Backup Info ({0}): {1}", clientBackupManager.clientBackups.Count.ToString(), Environment.NewLine);
			builder.AppendLine("------------------------");
			builder.AppendLine("Health:");
            // The healthy line is always printed; the other health lines appear only when their
            // count is non-zero.
            builder.AppendFormat("Healthy Clients: {0}{1}", clientCountGood, Environment.NewLine);
            if (clientCountWarning > 0) { builder.AppendFormat("Warning Clients: {0}{1}", clientCountWarning, Environment.NewLine); }
            if (clientCountError > 0) { builder.AppendFormat("Error Clients: {0}{1}", clientCountError, Environment.NewLine); }
            if (clientCountUnknown > 0) { builder.AppendFormat("Unknown Clients: {0}{1}", clientCountUnknown, Environment.NewLine); }
            builder.AppendLine();

            builder.AppendLine("Last Status:");
			builder.AppendLine("------------------------");
			builder.AppendFormat("Success: {0}{1}", clientStatusSuccessCount, Environment.NewLine);
            if (clientStatusRunningCount > 0) { builder.AppendFormat("Running: {0}{1}", clientStatusRunningCount, Environment.NewLine); }
            // The Stopped status is labelled Canceled in the report.
            if (clientStatusStoppedCount > 0) { builder.AppendFormat("Canceled: {0}{1}", clientStatusStoppedCount, Environment.NewLine); }
            if (clientStatusErrorCount > 0) { builder.AppendFormat("Error: {0}{1}", clientStatusErrorCount, Environment.NewLine); }
            if (clientStatusWarningCount > 0) { builder.AppendFormat("Warning: {0}{1}", clientStatusWarningCount, Environment.NewLine); }
            if (clientStatusUnknownCount > 0) { builder.AppendFormat("Unknown: {0}{1}", clientStatusUnknownCount, Environment.NewLine); }
            builder.AppendLine();

            // This section is skipped when no client reported a completion or another outcome, so
            // clients with no data on their own do not produce it.
            if (clientStatusComputerReportedStatusCompleted > 0 || clientStatusComputerReportedStatusOther > 0)
            {
                builder.AppendLine("Client as reported:");
			    builder.AppendLine("------------------------");
			    builder.AppendFormat("Success: {0}{1}", clientStatusComputerReportedStatusCompleted, Environment.NewLine);
                if (clientStatusComputerReportedStatusOther > 0) { builder.AppendFormat("Error: {0}{1}", clientStatusComputerReportedStatusOther, Environment.NewLine); }
                if (clientStatusComputerReportedStatusInsufficientData > 0) { builder.AppendFormat("No Information: {0}{1}", clientStatusComputerReportedStatusInsufficientData, Environment.NewLine); }
                builder.AppendLine();
            }

			// Message History Count
			builder.AppendFormat("Message History: {0}{1}", remoteNotificationManager.GetNotificationCountForDay(now.AddDays(-1)), Environment.NewLine);
			builder.AppendLine();
            // Both history lines carry the same label. The first shows GetNotificationCountForDay
            // and this one shows GetMessageHistoryCountForDay, each for the day before now.
            builder.AppendFormat("Message History: {0}{1}", remoteNotificationManager.GetMessageHistoryCountForDay(now.AddDays(-1)), Environment.NewLine);
			builder.AppendLine();
            builder.AppendLine("Notifications");
			builder.AppendLine("-----------------------");
            builder.AppendLine();
			builder.AppendLine("By Severity:");
			builder.AppendLine();

			// Error Notifications
			builder.AppendLine("Errors");
			builder.AppendLine("------");
			// The counter numbers the listed entries from 1 and skips hidden ones, so hiding
			// leaves no gaps: with three errors and the middle one hidden, the list reads 1 and 2.
			int count = 0;
			foreach (Notification notification in dbnotifications)
			{
				if (notification.severity == WHS_Notification_Severity.WHS_ERROR)
				{
					// Suppressed entries are left out only when reportsHideSuppressed is on; the
					// counts printed earlier still include them.
					if (settings.reportsHideSuppressed && notification.isSuppressed == 1)
					{
					}
					else
					{
						count++;
						builder.AppendFormat("{0}. {1}:{2}", count, notification.textHeader, Environment.NewLine);
						builder.AppendFormat("{0}{1}", notification.textDescription, Environment.NewLine);
					}

				}
			}
			builder.AppendLine();

			// Warning Notifications
			builder.AppendLine("Warnings");
			builder.AppendLine("--------");
			// Numbering restarts at 1 for the warnings list.
			count = 0;
			foreach (Notification notification in dbnotifications)
			{
				if (notification.severity == WHS_Notification_Severity.WHS_WARNING)
				{
					if (settings.reportsHideSuppressed && notification.isSuppressed == 1)
					{
					}
					else
					{
						count++;
						builder.AppendFormat("{0}. {1}:{2}", count, notification.textHeader, Environment.NewLine);
						// In warning descriptions, "(<a href" is replaced by a line break plus
						// "Detail Link: <a href", so the link text moves to its own line after the
						// description. Error descriptions above are printed unchanged.
						builder.AppendFormat("{0}{1}", notification.textDescription.Replace("(<a href", Environment.NewLine + "Detail Link: <a href"), Environment.NewLine);
					}
				}
			}
			builder.AppendLine();

			// Client Backup Status
			builder.AppendLine("System Computer Statistics");
			builder.AppendLine();

			foreach (ClientBackup client in clientBackupManager.clientBackups)
			{
                builder.AppendFormat("{0} is {1} {2}", client.machineName, client.health, Environment.NewLine);
                builder.AppendFormat("Last backup status: {0}{1}", client.lastStatus, Environment.NewLine);
				// A last good backup time equal to the FILETIME zero point, converted to local
				// time, is printed as Never. The comparison is exact, so only a stored value that
				// matches that local conversion gets this treatment.
				if (client.lastGoodBackupTime == new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime())
				{
                    builder.AppendFormat("Last good backup: {0}{1}", "Never", Environment.NewLine);
				}
				else
				{
                    builder.AppendFormat("Last good backup: {0}{1}", client.lastGoodBackupTime, Environment.NewLine);
				}
				builder.AppendLine();
			}

            // Client Statistics
            List<ClientStatus> computerStatus = remoteNotificationManager.GetClientStatuses();
            // The statuses are fetched again rather than reused from the earlier counting loop.
            // The whole section, heading included, is omitted when the list is empty.
            if (computerStatus.Count > 0)
            {
                builder.AppendLine("System Client Statistics");
                builder.AppendLine();
                foreach (ClientStatus computer in computerStatus)
                {
                    // Healthy only when the completion is strictly later than the latest warning,
                    // so equal times show Error. The Never override below takes precedence when
                    // neither event was recorded.
                    string historyStatus = (computer.BackupCompleteDate > computer.DateOfLatestWarning) ? "Healthy" : "Error";

                    if (computer.DateOfLatestWarning == DateTime.MinValue && computer.BackupCompleteDate == DateTime.MinValue)
                    {
                        historyStatus = "Never";
                    }

                    builder.AppendFormat("{0} {1}", computer.HostName, Environment.NewLine);
                    builder.AppendFormat("Last backup status: {0}{1}", historyStatus, Environment.NewLine);
                    
                    if (computer.DateOfLatestWarning == DateTime.MinValue && computer.BackupCompleteDate == DateTime.MinValue)
                    {
                        builder.AppendFormat("Last good backup: {0}{1}", "Never", Environment.NewLine);
                    }
                    else
                    {
                        builder.AppendFormat("Last good backup: {0}{1}", computer.BackupCompleteDate, Environment.NewLine);
                    }
                }
                builder.AppendLine();
            }

            // The add-in list is read from the registry at report time. When the registry root is
            // missing, only the heading is printed.
            if (!settings.reportsHideAddInsDetails)
            {
                builder.AppendLine();
                builder.AppendLine("Linked Add-Ins:");
                foreach (KeyValuePair<string, string> kvp in GetRegisteredAdditions())
                {
                    builder.AppendFormat("{0}: {1}{2}", kvp.Key, kvp.Value, Environment.NewLine);
                }
                builder.AppendLine();
            }

            // Full reports end with the same license prompt as the Lite early exit.
            builder.AppendLine("Click \"Enter License Key\" in RemoteNotifications");
			logger.Debug("Report body complete");
			return builder.ToString();
        }

        /// <summary>
        /// Format report body
        /// </summary>
        /// <param name="settings">RemoteNotifications Settings</param>
        /// <param name="remoteNotificationManager"></param>
        /// <param name="clientBackupManager"></param>
        /// <param name="licenseManager"></param>
        /// <param name="sendSample"></param>
        /// <returns>Formatted HTML report</returns>
        public static string GenerateHtmlReportBody(Settings settings, RemoteNotificationManagerSQLite remoteNotificationManager, ClientBackupManager clientBackupManager, LicensingManager licenseManager, Boolean sendSample)
        {
            // Builds the HTML report with the same data gathering as the text version, but each
            // section is a table row whose background and text colors show its state. Colors are
            // bare hex strings that the format strings prefix with #. The percentages are computed
            // up front because they drive both the optional bar graphs and the colored statistic
            // rows.
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug("Generating HTML report");
            // Neutral, ok, warning and error color pairs. The ok pair reuses the neutral pair, so
            // a healthy row and an unclassified row look alike.
            string tableRowBgColor1 = "eeeeee";
            string tableRowBgColor2 = "cccccc";
            string okBgColor = tableRowBgColor1;
            string okFgColor = tableRowBgColor2;
            string warningBgColor = "ffff99";
            string warningFgColor = "ff9900";
            string errorBgColor = "ff9999";
            string errorFgColor = "cc0000";
            // A working pair that is reassigned before each colored row; each colored branch sets
            // both values first.
            string bgcolor = "eeeeee";
            string fgcolor = "cccccc";

            long[] diskstats = Util.GetSystemDriveStats();
            long systemFreeGB = diskstats[0] / 1073741824;
            long systemSizeGB = diskstats[1] / 1073741824;
            // Free percentage of C:, computed from the truncated GB values: 30 of 120 GB gives
            // 25.0.
            double systemStoragePercent = ((double)systemFreeGB / (double)systemSizeGB) * 100;

            long systemStorageFreeGB = QSMMgr.GetStorageFreeSpace() / 1073741824;
            long systemStorageSizeGB = QSMMgr.GetStorageSize() / 1073741824;
            double systemStoragePercent2 = ((double)systemStorageFreeGB / (double)systemStorageSizeGB) * 100;

            long TotalPhysMB = 0;
            long AvailPhysMB = 0;
            // Stays zero unless the memory query succeeds. With warn 20 and error 10, a zero is
            // below both thresholds and picks the error pair.
            double MemoryStatusPercent = 0.0;

            long TotalVirtualMB = 0;
            long AvailVirtualMB = 0;
            double MemoryStatusPercent2 = 0.0;
            try
            {
                MEMORYSTATUSEX memory = new MEMORYSTATUSEX();
                memory.dwLength = 64;
                bool ret = GlobalMemoryStatusEx(ref memory);
                if (ret)
                {
                    TotalPhysMB = (long)memory.ullTotalPhys / 1048576;
                    AvailPhysMB = (long)memory.ullAvailPhys / 1048576;
                    // Computed only after a successful query, so a failed query never divides by
                    // the zero totals.
                    MemoryStatusPercent = ((double)AvailPhysMB / (double)TotalPhysMB) * 100;
                    TotalVirtualMB = (long)memory.ullTotalVirtual / 1048576;
                    AvailVirtualMB = (long)memory.ullAvailVirtual / 1048576;
                    MemoryStatusPercent2 = ((double)AvailVirtualMB / (double)TotalVirtualMB) * 100;
                }
                else
                {
                    logger.Warn("Could not get memory status. GlobalMemoryStatusEx returned 0.");
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error while getting memory status.", e);
            }

            List<Notification> dbnotifications = remoteNotificationManager.GetActiveNotifications();

            int warnCount = 0;
            int errorCount = 0;
            int warnSupCount = 0;
            int errorSupCount = 0;
            foreach (Notification notification in dbnotifications)
            {
                if (notification.severity == WHS_Notification_Severity.WHS_WARNING)
                {
                    warnCount++;
                    if (notification.isSuppressed == 1) { warnSupCount++; }
                }
                else if (notification.severity == WHS_Notification_Severity.WHS_ERROR)
                {
                    errorCount++;
                    if (notification.isSuppressed == 1) { errorSupCount++; }
                }
            }

            int clientCountGood = 0;
            int clientCountWarning = 0;
            int clientCountError = 0;
            int clientCountUnknown = 0;
            int clientStatusSuccessCount = 0;
            int clientStatusUnknownCount = 0;
            int clientStatusWarningCount = 0;
            int clientStatusRunningCount = 0;
            int clientStatusStoppedCount = 0;
            int clientStatusErrorCount = 0;

            foreach (ClientBackup client in clientBackupManager.clientBackups)
            {
                if (client.health == ClientHealth.Error) { clientCountError++; }
                else if (client.health == ClientHealth.Healthy) { clientCountGood++; }
                else if (client.health == ClientHealth.Warning) { clientCountWarning++; }
                else if (client.health == ClientHealth.Unknown) { clientCountUnknown++; }

                if (client.lastStatus == ClientJobStatus.Error) { clientStatusErrorCount++; }
                else if (client.lastStatus == ClientJobStatus.Running) { clientStatusRunningCount++; }
                else if (client.lastStatus == ClientJobStatus.Stopped) { clientStatusStoppedCount++; }
                else if (client.lastStatus == ClientJobStatus.Success) { clientStatusSuccessCount++; }
                else if (client.lastStatus == ClientJobStatus.Unknown) { clientStatusUnknownCount++; }
                else if (client.lastStatus == ClientJobStatus.Warning) { clientStatusWarningCount++; }
            }

            // Client computer reported status stats
            int clientStatusComputerReportedStatusCompleted = 0;
            int clientStatusComputerReportedStatusInsufficientData = 0;
            int clientStatusComputerReportedStatusOther = 0;
            foreach (ClientStatus cstatus in remoteNotificationManager.GetClientStatuses())
            {
                // Same classification as in the text report: completed after the latest warning,
                // no data when both dates are MinValue, otherwise other.
                if (cstatus.BackupCompleteDate > cstatus.DateOfLatestWarning) { clientStatusComputerReportedStatusCompleted++; }
                else if (cstatus.BackupCompleteDate == DateTime.MinValue && cstatus.DateOfLatestWarning == DateTime.MinValue) { clientStatusComputerReportedStatusInsufficientData++; }
                else { clientStatusComputerReportedStatusOther++; }
            }

            // File header
            DateTime now = DateTime.Now;
            StringBuilder builder = new StringBuilder();
            // An empty header table with blank cells comes first, followed by a right-aligned
            // table at 80% width that holds the title, the timestamp and the notices.
            builder.AppendFormat("<table><tr><td nowrap><b> </b></td><td align=\"right\"> </td></tr></table>{0}{1}", Environment.NewLine, Environment.NewLine);

            builder.AppendLine("<table width=\"80%\" cellspacing=\"4\" align=\"right\" >");
            builder.AppendLine("<tr>");
            builder.AppendLine("<td colspan=\"2\" align=\"right\" nowrap>");
			if (sendSample)
			{
                // The sample title reads Sample; the timestamp is now in the current culture's
                // default format.
                builder.AppendFormat("<font face=\"arial\" size=\"2\"><b>RemoteNotifications Sample for {0} </b><br>{1}</font>{2}", Environment.MachineName, now, Environment.NewLine);
			}
			else
			{
                builder.AppendFormat("<font face=\"arial\" size=\"2\"><b>RemoteNotifications for {0} </b><br>{1}</font>{2}", Environment.MachineName, now, Environment.NewLine);
			}
            builder.AppendLine("</td></tr>");
            if (remoteNotificationManager.GetSettingValue("currentlyAtInstallGrp") == "true")
            {
                // The install-group warning uses the neutral ok colors, not the warning or error
                // pair.
                builder.AppendFormat("<tr bgcolor=\"#{0}\"> <td colspan=\"2\" nowrap style=\"color:#{1}\">{2}", okBgColor, okFgColor, Environment.NewLine);
                builder.AppendLine("<b><i><font face=\"arial\" size=\"3\">WARNING:</font></i></b>");
                builder.AppendLine("<br>");
                builder.AppendFormat("<font face=\"arial\" size=\"2\" >{0}</font>", remoteNotificationManager.GetSettingValue("transitionMessage"));
                builder.AppendLine("</td></tr>");
            }
            if (licenseManager.status == LicenseStatus.Lite)
            {
                // The Lite notice uses the error color pair.
                builder.AppendFormat("<tr bgcolor=\"#{0}\"> <td colspan=\"2\" nowrap style=\"color:#{1}\">{2}", errorBgColor, errorFgColor, Environment.NewLine);
                builder.AppendLine("<b><i><font face=\"arial\" size=\"3\">RemoteNotifications Lite</font></i></b><br>");
                builder.AppendLine("<font face=\"arial\" size=\"2\" >Features are limited.  Please enter a valid</font><br>");
                builder.AppendLine("<font face=\"arial\" size=\"2\" >Premium Edition license key for full functionality and notifications.</font>");
                builder.AppendLine("</td></tr>");
                // Non-sample Lite reports close the open table and add the footer before
                // returning, so the shortened report still closes every table it opened.
                if (!sendSample)
                {
                    // Footer
                    builder.AppendLine("</table><table width=\"80%\" cellspacing=\"4\" align=\"right\" ><tr><td align=\"right\">");
                    builder.AppendFormat("<font face=\"arial\" size=\"1\">To subscribe to this report, enter RemoteNotifications Settings.</font><br><font face=\"arial\" size=\"1\">{0}</font>", remoteNotificationManager.GetSettingValue("homepageURL"));
                    builder.AppendFormat("</td></tr></table>{0}{1}", Environment.NewLine, Environment.NewLine);

                    logger.Debug("Report body complete");

                    return builder.ToString();
                }
            }
            // The trial notice uses the warning color pair, and the full report continues after
            // it.
            if (licenseManager.status == LicenseStatus.Trial)
            {
                builder.AppendFormat("<tr bgcolor=\"#{0}\"> <td colspan=\"2\" nowrap style=\"color:#{1}\">{2}", warningBgColor, warningFgColor, Environment.NewLine);
                builder.AppendLine("<b><i><font face=\"arial\" size=\"3\">Trial edition</font></i></b><br>");
                builder.AppendFormat("<font face=\"arial\" size=\"2\" >Expires in {0} days.</font><br>", licenseManager.GetTrialDaysRemaining());
                builder.AppendLine("<font face=\"arial\" size=\"2\" >Upgrade today at <a href=\"http://www.notifier-vendor.example/purchase-premium/\">www.notifier-vendor.example</a></font><br>");
                builder.AppendLine("<font face=\"arial\" size=\"2\" >With RemoteNotifications Premium Edition</font>");
                builder.AppendLine("</td></tr>");
            }
            builder.AppendLine("</table>");

            // System Statistics
            builder.AppendLine("<table width=\"900\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\" bgcolor='#ffffff' align=\"right\"><tr valign=\"top\"><td nowrap>");
            // Layout: an outer 900-pixel table whose first cell holds the statistic tables and
            // whose second row, opened further down, holds the notification and client tables.
            // Each inner table is closed with </table><br>.
            builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
            builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>System Statistics</u></b></font></td></tr>");

            string[] colors;

            //HTML Usage Graphs
			if (remoteNotificationManager.GetSettingValue("systemStatisticsDiskGraphEnable") == "true")
			{
				// The bar graphs are drawn only when the setting text is exactly true. Each bar is
				// a 200-pixel table of two cells: the first, in the status text color, spans the
				// used share, and the second, in the status background color, spans the free
				// share. At 30% free the cells get widths of 70% and 30%.
				builder.AppendLine("<tr><td colspan=\"3\"><table cellspacing=\"1\" cellpadding=\"0\" border=\"0\">");

				// The color helper is called once for each array element of every bar. The Replace
				// calls strip any semicolons from the returned strings before they go into
				// attributes.
				bgcolor = GetSystemStatusTableColor((int)systemStoragePercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[0].Replace(";", string.Empty);
				fgcolor = GetSystemStatusTableColor((int)systemStoragePercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[1].Replace(";", string.Empty);
				builder.AppendFormat("<tr><td align=\"right\"><font face=\"arial\" size=\"2\">System</font></td><td><table width=\"200\" cellspacing=\"0\" cellpadding=\"0\"><tr><td bgcolor=\"#{0}\" width=\"{2}%\"> </td><td bgcolor=\"#{1}\" width=\"{3}%\"> </td></tr></table></td></tr>", fgcolor, bgcolor, 100 - (int)systemStoragePercent, (int)systemStoragePercent);

				bgcolor = GetSystemStatusTableColor((int)systemStoragePercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[0].Replace(";", string.Empty);
				fgcolor = GetSystemStatusTableColor((int)systemStoragePercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[1].Replace(";", string.Empty);
				builder.AppendFormat("<tr><td align=\"right\"><font face=\"arial\" size=\"2\">Storage</font></td><td><table width=\"200\" cellspacing=\"0\" cellpadding=\"0\"><tr><td bgcolor=\"#{0}\" width=\"{2}%\"> </td><td bgcolor=\"#{1}\" width=\"{3}%\"> </td></tr></table></td></tr>", fgcolor, bgcolor, 100 - (int)systemStoragePercent2, (int)systemStoragePercent2);

				// Memory bars are judged against the disk free-percent thresholds, as are the
				// memory rows further down.
				bgcolor = GetSystemStatusTableColor((int)MemoryStatusPercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[0].Replace(";", string.Empty);
				fgcolor = GetSystemStatusTableColor((int)MemoryStatusPercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[1].Replace(";", string.Empty);
				builder.AppendFormat("<tr><td align=\"right\"><font face=\"arial\" size=\"2\">Physical</font></td><td><table width=\"200\" cellspacing=\"0\" cellpadding=\"0\"><tr><td bgcolor=\"#{0}\" width=\"{2}%\"> </td><td bgcolor=\"#{1}\" width=\"{3}%\"> </td></tr></table></td></tr>", fgcolor, bgcolor, 100 - (int)MemoryStatusPercent, (int)MemoryStatusPercent);

				bgcolor = GetSystemStatusTableColor((int)MemoryStatusPercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[0].Replace(";", string.Empty);
				fgcolor = GetSystemStatusTableColor((int)MemoryStatusPercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError)[1].Replace(";", string.Empty);
				builder.AppendFormat("<tr><td align=\"right\"><font face=\"arial\" size=\"2\">Virtual</font></td><td><table width=\"200\" cellspacing=\"0\" cellpadding=\"0\"><tr><td bgcolor=\"#{0}\" width=\"{2}%\"> </td><td bgcolor=\"#{1}\" width=\"{3}%\"> </td></tr></table></td></tr>", fgcolor, bgcolor, 100 - (int)MemoryStatusPercent2, (int)MemoryStatusPercent2);

				builder.AppendLine("</table></td></tr>");
			}

			// System Uptime
            builder.AppendFormat("<tr valign=\"top\"><td align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" size=\"2\">System Uptime: {0}</font></td></tr>{1}", Util.GetSystemUptime(), Environment.NewLine);

            // Disk and memory
            logger.Debug("System disk free percent: {0}", (int)systemStoragePercent);
            // Row colors come from the free percentage truncated to int. With warn 20 and error
            // 10, 25 is ok, 15 is warning and 5 is error, while exactly 20 or 10 keeps the neutral
            // pair.
            colors = GetSystemStatusTableColor((int)systemStoragePercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError);
            bgcolor = colors[0];
            fgcolor = colors[1];
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">System Disk: {2} of {3} GB free ({4}%)</font></td></tr>{5}", bgcolor, fgcolor, systemFreeGB, systemSizeGB, (int)systemStoragePercent, Environment.NewLine);

            logger.Debug("Storage disk free percent: {0}", (int)systemStoragePercent2);
            colors = GetSystemStatusTableColor((int)systemStoragePercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError);
            bgcolor = colors[0];
            fgcolor = colors[1];
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Storage Disk: {2} of {3} GB free ({4}%)</font></td></tr>{5}", bgcolor, fgcolor, systemStorageFreeGB, systemStorageSizeGB, (int)systemStoragePercent2, Environment.NewLine);

            logger.Debug("Physical memory free percent: {0}", (int)MemoryStatusPercent);
            colors = GetSystemStatusTableColor((int)MemoryStatusPercent, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError);
            bgcolor = colors[0];
            fgcolor = colors[1];
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Physical Memory: {2} of {3} MB free ({4}%)</font></td></tr>{5}", bgcolor, fgcolor, AvailPhysMB, TotalPhysMB, (int)MemoryStatusPercent, Environment.NewLine);

            logger.Debug("Virtual memory free percent: {0}", (int)MemoryStatusPercent2);
            colors = GetSystemStatusTableColor((int)MemoryStatusPercent2, settings.reportsFreeDiskPercentWarn, settings.reportsFreeDiskPercentError);
            bgcolor = colors[0];
            fgcolor = colors[1];
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Virtual Memory: {2} of {3} MB free ({4}%)</font></td></tr>{5}", bgcolor, fgcolor, AvailVirtualMB, TotalVirtualMB, (int)MemoryStatusPercent2, Environment.NewLine);

			// Any failure in this block is caught below. The update rows are then incomplete, but
			// the enclosing table is still closed after the catch.
			try
			{
				AutomaticUpdatesClass automaticUpdates = new AutomaticUpdatesClass();
				SystemInformationClass sysInfo = new SystemInformationClass();
				bool configured = (automaticUpdates.Settings.NotificationLevel == AutomaticUpdatesNotificationLevel.aunlDisabled) ? false : true;
				// Disabled updates are shown in the warning pair, and any other level in the ok
				// pair.
				if (configured)
				{
					bgcolor = okBgColor;
					fgcolor = okFgColor;
				}
				else
				{
					bgcolor = warningBgColor;
					fgcolor = warningFgColor;
				}

				builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Windows Update: {2}</font></td></tr>{3}", bgcolor, fgcolor, configured ? "Configured for automatic updates" : "not configured", Environment.NewLine);
				// Both dates are parsed from their string form and shifted to local time as if
				// they were UTC, the same way as in the text report.
				builder.AppendFormat("<tr valign=\"top\"><td align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" size=\"2\">Last Update: {0}<br>Last Check: {1}<br>Reboot Required: {2}</font></td></tr>{3}", DateTime.Parse(automaticUpdates.Results.LastInstallationSuccessDate.ToString()).ToLocalTime().ToString(), DateTime.Parse(automaticUpdates.Results.LastSearchSuccessDate.ToString()).ToLocalTime().ToString(), sysInfo.RebootRequired.ToString(), Environment.NewLine);
			}
			catch (Exception e)
			{
				logger.ErrorException("Error checking for updates.", e);
			}
			builder.AppendLine("</table><br>");

			// Notification counts
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Notifications</u></b></font></td></tr>");
			// The error and warning rows are colored only when their count is above zero. The
			// suppressed count sits outside the colored font tag.
			if (errorCount > 0)
			{
				bgcolor = errorBgColor;
				fgcolor = errorFgColor;
			}
			else
			{
				bgcolor = okBgColor;
				fgcolor = okFgColor;
			}
			builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Errors: {2}</font> ({3} suppressed)</td></tr>{4}", bgcolor, fgcolor, errorCount, errorSupCount, Environment.NewLine);
			if (warnCount > 0)
			{
				bgcolor = warningBgColor;
				fgcolor = warningFgColor;
			}
			else
			{
				bgcolor = okBgColor;
				fgcolor = okFgColor;
			}
			builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Warnings: {2}</font> ({3} suppressed)</td></tr>{4}", bgcolor, fgcolor, warnCount, warnSupCount, Environment.NewLine);

			// Message History Count
            builder.AppendFormat("<tr valign=\"top\"><td align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" size=\"2\">Message History: {0}</font></td></tr>{1}", remoteNotificationManager.GetNotificationCountForDay(now.AddDays(-1)), Environment.NewLine);
			// The two history rows carry the same label: the first shows the notification count
			// and this one the message history count, both for the day before now.
			builder.AppendFormat("<tr valign=\"top\"><td align=\"left\" colspan=\"3\" nowrap><font face=\"arial\" size=\"2\">Message History: {0}</font></td></tr>{1}", remoteNotificationManager.GetMessageHistoryCountForDay(now.AddDays(-1)), Environment.NewLine);
			builder.AppendLine("</table><br>");

			// Health
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Last Client Backup Info - Health:</u></b></font></td></tr>");
			// Unlike the text report, the warning and error client rows are always shown here and
			// are colored only when non-zero. Unknown clients appear only when present, in the
			// warning pair.
			builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Healthy Clients: {2}</font></td></tr>{3}", okBgColor, okFgColor, clientCountGood, Environment.NewLine);
            if (clientCountWarning > 0)
            {
                bgcolor = warningBgColor;
                fgcolor = warningFgColor;
            }
            else
            {
                bgcolor = okBgColor;
                fgcolor = okFgColor;
            }
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Warning Clients: {2}</font></td></tr>{3}", bgcolor, fgcolor, clientCountWarning, Environment.NewLine);
            if (clientCountError > 0)
            {
                bgcolor = errorBgColor;
                fgcolor = errorFgColor;
            }
            else
            {
                bgcolor = okBgColor;
                fgcolor = okFgColor;
            }
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Error Clients: {2}</font></td></tr>{3}", bgcolor, fgcolor, clientCountError, Environment.NewLine);
            if (clientCountUnknown > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Unknown Clients: {2}</font></td></tr>{3}", warningBgColor, warningFgColor, clientCountUnknown, Environment.NewLine);
            }
			builder.AppendLine("</table><br>");

			// Last Status
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Last Status:</u></b></font></td></tr>");
            // Running jobs are shown in the error pair and canceled (Stopped) jobs in the warning
            // pair. Unknown statuses get no color.
            builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Success: {2}</font></td></tr>{3}", okBgColor, okFgColor, clientStatusSuccessCount, Environment.NewLine);
            if (clientStatusRunningCount > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Running: {2}</font></td></tr>{3}", errorBgColor, errorFgColor, clientStatusRunningCount, Environment.NewLine);
            }
            if (clientStatusStoppedCount > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Canceled: {2}</font></td></tr>{3}", warningBgColor, warningFgColor, clientStatusStoppedCount, Environment.NewLine);
            }
            if (clientStatusErrorCount > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Error: {2}</font></td></tr>{3}", errorBgColor, errorFgColor, clientStatusErrorCount, Environment.NewLine);
            }
            if (clientStatusWarningCount > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Warning: {2}</font></td></tr>{3}", warningBgColor, warningFgColor, clientStatusWarningCount, Environment.NewLine);
            }
            if (clientStatusUnknownCount > 0)
            {
                builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Unknown: {0}</font></td></tr>{1}", clientStatusUnknownCount, Environment.NewLine);
            }
			builder.AppendLine("</table><br>");

            // Client computer reported status stats
            if (clientStatusComputerReportedStatusCompleted > 0 || clientStatusComputerReportedStatusOther > 0)
            {
                // Printed only when at least one client reported a completion or another outcome.
                // The no-information row uses the neutral pair.
                builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
                builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Client as reported:</u></b></font></td></tr>");
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Success: {2}</font></td></tr>{3}", okBgColor, okFgColor, clientStatusComputerReportedStatusCompleted, Environment.NewLine);

                if (clientStatusComputerReportedStatusOther > 0)
                {
                    builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">Error: {2}</font></td></tr>{3}", errorBgColor, errorFgColor, clientStatusComputerReportedStatusOther, Environment.NewLine);
                }

                if (clientStatusComputerReportedStatusInsufficientData > 0)
                {
                    builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font face=\"arial\" color=\"#{1}\" size=\"2\">No Information: {2}</font></td></tr>{3}", tableRowBgColor1, tableRowBgColor2, clientStatusComputerReportedStatusInsufficientData, Environment.NewLine);
                }
                builder.AppendLine("</table><br>");
            }

			// Notifications
			builder.AppendLine("</td></tr>");
			// Ends the statistics cell and opens the second row of the outer table, which holds
			// the detail sections.
			builder.AppendLine("<tr valign=\"top\"><td nowrap>");
			builder.AppendLine("<font face=\"arial\" size=\"2\" ><b><u>Notifications By Severity</u></b></font>");

			// Error Notifications
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Errors</u></b></font></td></tr>");
			// Descriptions are inserted without HTML encoding, so their anchor tags render as
			// links, and "(<a href" becomes "<br><a href" to move the link to its own line.
			// Suppressed entries are hidden only when reportsHideSuppressed is on.
			foreach (Notification notification in dbnotifications)
			{
				if (notification.severity == WHS_Notification_Severity.WHS_ERROR)
				{
					if (settings.reportsHideSuppressed && notification.isSuppressed == 1)
					{
					}
					else
					{
						builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\"><font face=\"arial\" color=\"#{1}\" size=\"2\"><b>{2}</b>: {3}</font></td></tr>{4}", errorBgColor, errorFgColor, notification.textHeader, notification.textDescription.Replace("(<a href", "<br><a href"), Environment.NewLine);
					}
				}
			}
			builder.AppendLine("</table><br>");

			// Warning Notifications
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Warnings</u></b></font></td></tr>");
			// Same filtering and link rewrite as the error list, drawn in the warning pair.
			foreach (Notification notification in dbnotifications)
			{
				if (notification.severity == WHS_Notification_Severity.WHS_WARNING)
				{
					if (settings.reportsHideSuppressed && notification.isSuppressed == 1)
					{
					}
					else
					{
						builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"left\" colspan=\"3\"><font face=\"arial\" color=\"#{1}\" size=\"2\"><b>{2}</b>: {3}</font></td></tr>{4}", warningBgColor, warningFgColor, notification.textHeader, notification.textDescription.Replace("(<a href", "<br><a href"), Environment.NewLine);
					}
				}
			}
			builder.AppendLine("</table><br>");

			// Client Backup Status
			builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
			builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>System Computer Statistics</u></b></font></td></tr>");
			foreach (ClientBackup client in clientBackupManager.clientBackups)
			{
				// Each row starts neutral and is then colored by health, so Unknown health keeps
				// the neutral pair. A client that was never backed up is reset to neutral whatever
				// its health.
				bgcolor = tableRowBgColor1;
				fgcolor = tableRowBgColor2;

				if (client.health == ClientHealth.Healthy) { bgcolor = okBgColor; fgcolor = okFgColor; }
				else if (client.health == ClientHealth.Warning) { bgcolor = warningBgColor; fgcolor = warningFgColor; }
				else if (client.health == ClientHealth.Error) { bgcolor = errorBgColor; fgcolor = errorFgColor; }
				if (client.lastGoodBackupTime == new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime())
				{
					bgcolor = tableRowBgColor1; fgcolor = tableRowBgColor2;
				}

                // Health and last status are printed through their enum names.
                builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font color=\"#{1}\" face=\"arial\" size=\"2\">{2} is {3}</font></td></tr>{4}", bgcolor, fgcolor, client.machineName, client.health, Environment.NewLine);
				builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last backup status: {0}</font></td></tr>{1}", client.lastStatus, Environment.NewLine);
				if (client.lastGoodBackupTime == new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime())
				{
					builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last good backup: {0}</font></td></tr>{1}", "Never", Environment.NewLine);
				}
				else
				{
					builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last good backup: {0}</font></td></tr>{1}", client.lastGoodBackupTime, Environment.NewLine);
				}
			}
			builder.AppendLine("</table><br>");

            // Client Statistics
            List<ClientStatus> computerStatus = remoteNotificationManager.GetClientStatuses();
            if (computerStatus.Count > 0)
            {
                builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
                builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>System Client Statistics</u></b></font></td></tr>");

                foreach (ClientStatus computer in computerStatus)
                {
                    // The neutral pair set here is always replaced by the if/else below; only the
                    // Never case puts it back.
                    bgcolor = tableRowBgColor1;
                    fgcolor = tableRowBgColor2;

                    // Client is healthy if the backup completed after the latest warning
                    if (computer.BackupCompleteDate > computer.DateOfLatestWarning)
                    {
                        bgcolor = okBgColor;
                        fgcolor = okFgColor;
                    }
                    else
                    {
                        bgcolor = errorBgColor;
                        fgcolor = errorFgColor;
                    }
                    // Equal completion and warning times count as Error, which matches the color
                    // chosen above.
                    string historyStatus = (computer.BackupCompleteDate > computer.DateOfLatestWarning) ? "Healthy" : "Error";

                    if (computer.DateOfLatestWarning == DateTime.MinValue && computer.BackupCompleteDate == DateTime.MinValue) 
                    { 
                        bgcolor = tableRowBgColor1; 
                        fgcolor = tableRowBgColor2; 
                        historyStatus = "Never"; 
                    }

                    builder.AppendFormat("<tr valign=\"top\"><td bgcolor=\"#{0}\" align=\"right\" nowrap><font color=\"#{1}\" face=\"arial\" size=\"2\">{2} last reported status: {3}</font></td></tr>{4}", bgcolor, fgcolor, computer.HostName, historyStatus, Environment.NewLine);
                    if (computer.DateOfLatestWarning == DateTime.MinValue && computer.BackupCompleteDate == DateTime.MinValue)
                    {
                        builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last good backup: {0}</font></td></tr>{1}", "Never", Environment.NewLine);
                    }
                    else
                    {
                        builder.AppendFormat("<tr valign=\"top\"><td align=\"right\" nowrap><font face=\"arial\" size=\"2\">Last good backup: {0}</font></td></tr>{1}", computer.BackupCompleteDate, Environment.NewLine);
                    }
                }
                builder.AppendLine("</table><br>");
            }

            if (!settings.reportsHideAddInsDetails)
            {
                builder.AppendLine("<table width=\"100%\" cellspacing=\"1\" cellpadding=\"1\" border=\"0\">");
                builder.AppendLine("<tr><td colspan=\"3\" nowrap><font face=\"arial\" size=\"2\" ><b><u>Linked Add-Ins:</u></b></font></td></tr>");
                foreach (KeyValuePair<string, string> kvp in GetRegisteredAdditions())
                {
                    // Each add-in's homepage value serves both as the link target and as the
                    // visible second cell, and the display name is the link text. Both are
                    // inserted without encoding.
                    builder.AppendFormat("<tr><td><font face=\"arial\" size=\"2\"><a href=\"{1}\">{0}</a></font></td><td><font face=\"arial\" size=\"2\">{1}</font></td></tr>{2}", kvp.Key, kvp.Value, Environment.NewLine);
                }
                builder.AppendLine("</table>");
            }

            // Closes the detail cell. The footer then closes the outer table and adds a
            // right-aligned line with the homepageURL setting.
            builder.AppendLine("</td></tr>");

            // Footer
            builder.AppendLine("</table><table width=\"80%\" cellspacing=\"4\" align=\"right\" ><tr><td align=\"right\">");
            builder.AppendFormat("<font face=\"arial\" size=\"1\">To subscribe to this report, enter RemoteNotifications Settings.</font><br><font face=\"arial\" size=\"1\">{0}</font>", remoteNotificationManager.GetSettingValue("homepageURL"));
            builder.AppendFormat("</td></tr></table>{0}{1}", Environment.NewLine, Environment.NewLine);

			logger.Debug("Report body complete");
			return builder.ToString();
        }

        /// <summary>
        /// Return a System table color for a given status
        /// </summary>
        /// <param name="a">Status value to check</param>
        /// <param name="e">Sets Warning level</param>
        /// <param name="n">Sets Error level</param>
        /// <returns>[0] is the background color, [1] is the text color</returns>
		private static string[] GetSystemStatusTableColor(int a, int e, int n)
		{
            // Classifies a free percentage a against warn level e and error level n using strict
            // comparisons, expecting e to be above n. Above e is ok, strictly between e and n is
            // warning, and below n is error. Values equal to e or n match no branch and keep the
            // neutral pair, which has the same colors as the ok pair.
            string tableRowBgColor1 = "eeeeee";
            string tableRowBgColor2 = "cccccc";
            string okBgColor = tableRowBgColor1;
            string okFgColor = tableRowBgColor2;
            string warningBgColor = "ffff99";
            string warningFgColor = "ff9900";
            string errorBgColor = "ff9999";
            string errorFgColor = "cc0000";
			string SystemDiskStatusBgColor = tableRowBgColor1;
			string SystemDiskStatusFgColor = tableRowBgColor2;

			if (a > e)
			{
				SystemDiskStatusBgColor = okBgColor;
				SystemDiskStatusFgColor = okFgColor;
			}
			else if (a < e && a > n)
			{
				SystemDiskStatusBgColor = warningBgColor;
				SystemDiskStatusFgColor = warningFgColor;
			}
			else if (a < n)
			{
				SystemDiskStatusBgColor = errorBgColor;
				SystemDiskStatusFgColor = errorFgColor;
			}

			// A new two-element array is returned on each call: [0] holds the background and [1]
			// the text color, both as hex without #.
			string[] colors = new string[2];
			colors[0] = SystemDiskStatusBgColor;
			colors[1] = SystemDiskStatusFgColor;

			return colors;
		}

        /// <summary>
        /// Gets WHS system uptime via the performance counters
        /// </summary>
        /// <returns>Formatted time since last restart</returns>
		public static string GetSystemUptime()
		{
			Logger logger = NLog.LogManager.GetCurrentClassLogger();
			string time;
			try
			{
				// The counter reads the seconds since boot from the System category. When the
				// counter cannot be created or read, the catch returns an error text instead of
				// throwing.
				using (PerformanceCounter up = new PerformanceCounter("System", "System Up Time"))
				{
					// The first NextValue of a counter can return 0 because no earlier sample
					// exists; the second read gives the real value.
					up.NextValue();
					TimeSpan ts = TimeSpan.FromSeconds(up.NextValue());
					logger.Debug("System Up Time: {0}", ts.ToString());
                    // The parts come from the TimeSpan: 93784 seconds gives 1 Days, 2 Hours, 3
                    // Min, Seconds: 4. Fractional seconds are dropped.
                    time = string.Format("{0} Days, {1} Hours, {2} Min, Seconds: {3}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
				}
			}
			catch (Exception e)
			{
				logger.ErrorException("Failed to retrieve system uptime with performance counters.", e);
                // Callers always get a string back, so the reports print this text where the
                // uptime would go.
                time = "Error retrieving system uptime.";
			}
            return time;
		}

        /// <summary>
        /// Get disk size and free disk stats for OS drive
        /// </summary>
        /// <returns>Long Array: [0] is free bytes, [1] is total size bytes</returns>
		public static long[] GetSystemDriveStats()
		{
			// Both slots start at zero and stay zero unless the C:\ drive is found and read, so
			// callers then show 0 of 0.
			long[] returnResults = new long[2];
            Logger logger = NLog.LogManager.GetCurrentClassLogger();

			DriveInfo[] allDrives = DriveInfo.GetDrives();
			foreach (DriveInfo d in allDrives)
			{
				try
				{
					// Only the exact root name C:\ matches. A system installed on another drive
					// letter is not found, and the stats stay zero.
					if (d.Name == @"C:\")
					{
						// AvailableFreeSpace is the space available to the current user, which can
						// be less than the drive's total free space when quotas apply.
						logger.Debug("Free Space: {0}, Total Size: {1}", d.AvailableFreeSpace, d.TotalSize);
						returnResults[0] = d.AvailableFreeSpace;
						returnResults[1] = d.TotalSize;
						return returnResults;
					}
				}
				catch (Exception ex)
				{
					// Reading the sizes of a drive that is not ready throws IOException. Any
					// exception here ends the search and returns the zeros.
					logger.ErrorException("Error while reading disk stats.", ex);
					return returnResults;
				}
			}
			logger.Debug("Could not find C:\\");
			return returnResults;
		}

        /// <summary>
        /// Enumerates all registered additions and retuns a dictionary of names and homepage urls
        /// </summary>
        /// <returns></returns>
		public static Dictionary<string, string> GetRegisteredAdditions()
		{
			Logger logger = NLog.LogManager.GetCurrentClassLogger();
			Dictionary<string, string> ret = new Dictionary<string, string>();
            // Names of the subkeys under the add-in registry root. The array is empty when the
            // root is missing, and the result is then an empty dictionary.
            string[] subKeys = GetSubKeys();
			foreach (string key in subKeys)
			{
                try
                {
                    // Each subkey contributes its DisplayName mapped to its HomepageUrl. A
                    // vanished subkey, a null or duplicate DisplayName, or a non-string value
                    // makes this entry throw; the catch logs it and moves on, so with duplicate
                    // names the first entry wins.
                    using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WHS\Services\Client\General\0\" + key))
                    {
                        ret.Add((string)k.GetValue("DisplayName"), (string)k.GetValue("HomepageUrl"));
                    }
                }
                catch (Exception e)
                {
                    logger.ErrorException("Couldn't read registry key properties for " + key, e);
                }
			}
            return ret;
		}

		private static string[] GetSubKeys()
		{
            Logger logger = NLog.LogManager.GetCurrentClassLogger();
			// The empty default is returned when the root key cannot be opened: OpenSubKey yields
			// null, the member call throws, and the catch logs at debug level only.
			string[] subKeys = new string[0];
			try
			{
				using (RegistryKey k2 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WHS\Services\Client\General\0\"))
				{
					subKeys = k2.GetSubKeyNames();
				}
			}
			catch (Exception e)
			{
				logger.DebugException("WHS Installed Applications Registry Key not found.", e);
			}
			return subKeys;
		}

        /// <summary>
        /// Get friendly description of severity
        /// </summary>
        /// <param name="severity">WHS_Notification_Severity</param>
        /// <returns>ERROR/WARNING/Information/INVALID, the texts the console tab compares</returns>
		public static string GetFriendlySeverity(WHS_Notification_Severity severity)
		{
			// Three severities map to upper-case text and WHS_INFO maps to Information. Any value
			// outside the four named members returns none.
			switch (severity)
			{
				case WHS_Notification_Severity.WHS_ERROR:
					return "ERROR";
				case WHS_Notification_Severity.WHS_WARNING:
					return "WARNING";
				case WHS_Notification_Severity.WHS_INFO:
					return "Information";
				case WHS_Notification_Severity.WHS_INVALID:
					return "INVALID";
				default:
					return "none";
			}
		}

        /// <summary>
        /// Create debug zip file
        /// </summary>
        /// <param name="logPath">Path to RemoteNotificationsService.log</param>
        /// <param name="appFolderPath">Path to ApplicationFolder</param>
        /// <param name="pfilesPath">Path to the install folder holding SMTPPresets.xml</param>
        /// <param name="shareName">Name of network share, without letter or colon</param>
        /// <returns>Name of the file that was created</returns>
		public static string CreateDebugFile(string logPath, string appFolderPath, string pfilesPath, string shareName)
		{
            Logger logger = NLog.LogManager.GetCurrentClassLogger();
			// The zip is named after today's date in yyyy-MM-dd form, so all runs on the same day
			// target the same file name. The same prefix also serves as the folder inside the
			// archive.
			string dataFilePrefix = @"RemoteNotificationDebug-" + DateTime.Now.ToString("yyyy-MM-dd");
			logger.Info("Creating zip: {0}", dataFilePrefix + ".zip");
            
			using (ZipFile zip = new ZipFile())
			{
                string logFiles = "*.log";
	            // Adds each *.log file directly in logPath, without recursing into subfolders,
	            // under the prefix folder in the archive.
	            zip.AddSelectedFiles(logFiles, logPath, dataFilePrefix, false);
				// appFolderPath and pfilesPath must end with a path separator because file names are
				// appended directly. Adding a missing file throws.
				zip.AddFile(pfilesPath + "SMTPPresets.xml", dataFilePrefix);
                zip.AddFile(appFolderPath + "RNLicense.key", dataFilePrefix);
				// Saved through a UNC path on the local machine, so shareName must name an
				// existing share that the process can write to. The returned name is relative to
				// that share.
				zip.Save(@"\\localhost\" + shareName + @"\" + dataFilePrefix + ".zip");
			}
			logger.Info("Zip complete.");
			return dataFilePrefix + ".zip";
		}

        /// <summary>
        /// Exception Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
            // The signature matches AppDomain.UnhandledException. The handler only logs and cannot
            // stop a process that the runtime is terminating.
            Logger logger = NLog.LogManager.GetCurrentClassLogger();
			logger.ErrorException("Runtime Unhandled Error", (Exception)e.ExceptionObject);
		}

		public static Assembly ResolveHandler(object sender, ResolveEventArgs args)
		{
			// The signature matches AppDomain.AssemblyResolve. The lookup folder is fixed to
			// Remote Notifications under Program Files.
			string program_path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Remote Notifications\";
            
            // The simple name is the text before the first comma of the display name: "NLog,
            // Version=..., Culture=neutral" becomes NLog.dll, and a name without a comma is used
            // whole.
            int i = args.Name.IndexOf(",");
            string dll;
            if (i >= 0)
            {
                dll = args.Name.Substring(0, i);
            }
            else
            {
                dll = args.Name;
            }
			dll = dll + ".dll";

            // The version and public key of the request are not checked: whichever file has the
            // name is loaded with LoadFrom. Returning null tells the runtime that this handler
            // could not supply the assembly.
            if (System.IO.File.Exists(program_path + dll))
            {
                return Assembly.LoadFrom(program_path + dll);
            }
            else
            {
                return null;
            }
		}

        /// <summary>
        /// Writes assembly info to log file.
        /// </summary>
		public static void GetAssemblyInfo()
		{
            Logger logger = NLog.LogManager.GetCurrentClassLogger();
			logger.Debug("--- .NET Assemblies Loaded into AppDomain ---");
			// Lists the assemblies loaded into the current AppDomain at the moment of the call,
			// with three debug lines each; assemblies loaded later are not included.
			foreach (Assembly assm in AppDomain.CurrentDomain.GetAssemblies())
			{
				logger.Debug("Name: {0}", assm.FullName);
				logger.Debug("Is in GAC: {0}", assm.GlobalAssemblyCache);
				logger.Debug("Location on disk: {0}", assm.Location);
			}
		}
	}
}
