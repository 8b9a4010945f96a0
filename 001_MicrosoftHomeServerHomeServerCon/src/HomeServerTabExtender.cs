/*
 * Builds the console tab that shows active notifications, notification history, message history
 * and client backup status, all read from one SQLite-backed manager opened in the constructor. The
 * constructor sets up logging, settings, licensing and the data manager, then registers with the
 * home server for notification callbacks. Load adds a settings-file watcher and fills three of the
 * lists; after that, each tab is refreshed when it is selected, when Refresh Data is pressed, or
 * on host callbacks for the active list. Every list keeps its own sort column and order, and each
 * item's Tag holds the key used to look up the record for the shared details panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using System.DirectoryServices;
using System.ServiceProcess;
using Microsoft.HomeServer.SDK.Interop.v1;
using System.Collections.Generic;
using NLog;
using RemoteNotification.Common;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification
{
    public partial class HomeServerTabExtender : System.Windows.Forms.UserControl, IConsoleTab, INotificationCallback
    {
        /// <summary>
        /// Static but assigned in every constructor call, after SetupLogging has installed the
        /// configuration, so the logger it gets writes to this tab's file target.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// Kept so the configuration built in SetupLogging stays referenced for the tab's lifetime.
        /// </summary>
        private NLog.Config.LoggingConfiguration logConfig;

        /// <summary>
        /// Used as the tab caption and as the name passed to the host info object and the
        /// application-folder lookup.
        /// </summary>
        static string serviceName = "Remote Notification";
        static Guid settingsGuid = new Guid("{7F5ED6F7-5482-49ca-A610-60D8FCF4A5AA}");
        static Guid AppFolderGuid = new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}");

        /// <summary>
        /// Opened by LicenseStatusLabel_Click for any status other than Registered.
        /// </summary>
        static String registrationURL = "http://www.product-site.example";
        /// <summary>
        /// Database file name, joined to the application folder path in the constructor.
        /// </summary>
        static string dbFilename = "RemoteNotificationDB.db";
        /// <summary>
        /// Shared log folder under CommonApplicationData; SetupLogging appends the file names to
        /// it, so it must end with a backslash.
        /// </summary>
        internal static string logPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Windows Home Server\\logs\\";
        static string helpLink = "http://www.product-site.example/documentation";
        /// <summary>
        /// Re-initialized on Refresh Data and on each settings-file change, so the license label
        /// reflects the latest state.
        /// </summary>
        LicensingManager licenseManager;
        /// <summary>
        /// Column index each list is sorted on; UpdateX and ColumnClick use it so a refresh keeps
        /// the user's last chosen column.
        /// </summary>
        int sortColumnActives = 0;
        int sortColumnMessageHistory = 0;
        /// <summary>
        /// Notification history starts sorted on column 1, which the designer titles "Date
        /// Cleared".
        /// </summary>
        int sortColumnNotificationHistory = 1;
        int sortColumnMacClients = 0;

        /// <summary>
        /// Replaced whenever the watcher sees Settings.xml change; only useDebug is read here, by
        /// SetLogLevel.
        /// </summary>
        private Settings settings;
        /// <summary>
        /// Created in Load, not in the constructor, so no change events arrive before the controls
        /// are shown.
        /// </summary>
        private FileSystemWatcher settingsWatcher;
        private IConsoleServices services;
        private WHSInfoClass WHS;
        private IApplicationFolder applicationFolder;

        /// <summary>
        /// Set to an empty list in the constructor and not read anywhere in this class.
        /// </summary>
        List<Notification> allActiveNotifications;
        /// <summary>
        /// Single source of every row and detail shown by the tab, obtained through GetInstance
        /// with the database path.
        /// </summary>
        RemoteNotificationManagerSQLite remoteNotificationManager;

        /// <summary>
        /// Runs once per AppDomain before the first instance, so the assembly-resolve and
        /// unhandled-exception handlers are in place before any constructor code loads dependent
        /// assemblies.
        /// </summary>
        static HomeServerTabExtender()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Util.ResolveHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Util.UnhandledException);
        }

        /// <summary>
        /// The order of steps matters: logging before the logger, the application folder before
        /// Settings.Load, settings before SetLogLevel, and the data manager before the
        /// history-count box reads its stored value.
        /// </summary>
        public HomeServerTabExtender(int width, int height, IConsoleServices consoleServices)
        {
            // Must precede GetCurrentClassLogger so the logger binds to the file target configured
            // here.
            SetupLogging();
            logger = LogManager.GetCurrentClassLogger();
            logger.Info("*************************************");
            logger.Info("***");
            logger.Info("*************************************");
            logger.Info("Creating Console tab");
            
            // Creates the designer controls; everything below that touches a control depends on
            // this call.
            this.InitializeComponent();
            services = consoleServices;
            WHS = new WHSInfoClass();
            WHS.Init(serviceName + " Console");
            applicationFolder = Util.GetApplicationFolder(WHS, AppFolderGuid, serviceName);
            // Settings.Load receives the application folder, so the folder lookup above must
            // succeed first.
            settings = Settings.Load(applicationFolder.Path);
            // Applies useDebug from the loaded settings, overriding the Info threshold
            // SetupLogging set.
            SetLogLevel();
            licenseManager = new LicensingManager();
            licenseManager.Initialize();

            allActiveNotifications = new List<Notification>();

            remoteNotificationManager = RemoteNotificationManagerSQLite.GetInstance(applicationFolder.Path + "\\" + dbFilename);
            // Shows the stored history count; NumHistoryItemsToolStripTextBox_Leave writes it back
            // after validation.
            NumHistoryItemsToolStripTextBox.Text = remoteNotificationManager.GetSettingValue("numHistoryItemsDisplayed");
            // The host reports notification changes from now on, so the active list follows them.
            WHS.RegisterForNotifications(this);

            logger.Debug("Finished creating Console tab");
        }

        public string TabText
        {
            get { return serviceName; }
        }

        public Bitmap TabImage
        {
            get { return Properties.Resources.RemoteNotification_32; }
        }

        public Control TabControl
        {
            get { return this; }
        }

        /// <summary>
        /// Opens the help page through the console services and reports the request as handled.
        /// </summary>
        public bool GetHelp()
        {
            services.OpenUrl(helpLink);
            return true;
        }

        /// <summary>
        /// Returned to the console so it can open the matching settings page; SettingsButton_Click
        /// passes the same value.
        /// </summary>
        public Guid SettingsGuid
        {
            get { return settingsGuid; }
        }

        /// <summary>
        /// Host callback for any notification change; the arguments are only forwarded on
        /// re-invoke, because the list is rebuilt from the database rather than from them.
        /// </summary>
        public void NotificationChanged(
            String                  UniqueID,
            WHS_Notification_Type       Type,
            WHS_Notification_Severity   Severity,
            int                     IsSuppressed,
            String                  textHeader,
            String                  textDescription,
            String                  helpFilename,
            String                  helpSection,
            String                  helpLinkText
            )
        {
            // The host calls from its own thread; the tab's controls are updated on theirs. A tab not
            // shown yet (or closed) has nothing to update: Load fills the lists.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                {
                    // Re-enters this method on the UI thread with the same arguments, where
                    // InvokeRequired is false and the update branch runs.
                    BeginInvoke(new Action(() => NotificationChanged(UniqueID, Type, Severity, IsSuppressed, textHeader, textDescription, helpFilename, helpSection, helpLinkText)));
                }
                return;
            }
            // Only rebuilds the active list when its tab is selected and the tab control is
            // visible; other tabs pick up changes when selected or refreshed.
            if (NotificationsTabControl.SelectedTab.Name == "ActiveNotificationsPage" && NotificationsTabControl.Visible)
            {
                UpdateActiveNotifications();
            }
            // Runs on every callback on the UI thread, even when the list is not rebuilt.
            UpdateLicenseStatusString();
        }
        
        public void Disconnected()
        {
            // Disconnected and ReConnected only log; the lists are not cleared or reloaded on
            // either.
            logger.Debug("Disconnected");
        }

        public void ReConnected()
        {
            logger.Debug("ReConnected");
        }

        /// <summary>
        /// This and the next two callbacks are required by the callback interface and do nothing
        /// here.
        /// </summary>
        public void BackupStateChanged(WHSBackupState State)
        {
        }

        public void UserInfoChanged()
        {
        }

        public void PhysicalDiskChanged(IDiskInfo pDiskInfo)
        {
        }

        /// <summary>
        /// Sets up NLog in code so that we can have a log file location that's dynamically determined at runtime
        /// </summary>
        private void SetupLogging()
        {
            logConfig = new NLog.Config.LoggingConfiguration();
            NLog.Targets.FileTarget fileTarget = new NLog.Targets.FileTarget();
            // The target is registered before its properties are set; the rule below refers to the
            // same object, so the later settings still apply.
            logConfig.AddTarget("file", fileTarget);
            fileTarget.FileName = logPath + "RemoteNotificationConsoleTab.log";
            fileTarget.Layout = "${longdate} ${level} :  ${message} ${exception:format=tostring}";
            // Rolls the log daily; rolling numbering with MaxArchiveFiles 9 keeps at most nine
            // numbered archives beside the current file.
            fileTarget.ArchiveEvery = NLog.Targets.FileArchivePeriod.Day;
            fileTarget.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Rolling;
            fileTarget.ArchiveFileName = logPath + "RemoteNotificationConsoleTab.{#}.log";
            fileTarget.MaxArchiveFiles = 9;
            // Matches any logger whose name contains RemoteNotification at Debug and above, but
            // GlobalThreshold below still drops Debug until SetLogLevel lowers it.
            logConfig.LoggingRules.Add(new NLog.Config.LoggingRule("*RemoteNotification*", LogLevel.Debug, fileTarget));

            LogManager.Configuration = logConfig;
            // Info is the starting threshold, so Debug messages written before SetLogLevel runs
            // are dropped.
            LogManager.GlobalThreshold = LogLevel.Info;
        }

        /// <summary>
        /// Rebuilds the active-notification list from the database, then reapplies the stored sort
        /// column and order.
        /// </summary>
        private void UpdateActiveNotifications()
        {
            logger.Debug("Updating Active Notifications");
            // BeginUpdate and EndUpdate stop the list from repainting for each added item.
            ActiveNotificationsListView.BeginUpdate();
            ActiveNotificationsListView.Items.Clear();

            List<Notification> activeNotifications = remoteNotificationManager.GetActiveNotifications();
            foreach (Notification n in activeNotifications)
            {
                // Skips suppressed notifications only while the hideSuppressedNotifications
                // setting equals "1"; the setting is read again for every suppressed item.
                if (n.isSuppressed == 1 && remoteNotificationManager.GetSettingValue("hideSuppressedNotifications") == "1")
                {
                    continue;
                }
                // Sub-items follow the designer's column order: created, severity, title,
                // description, suppressed; newlines in the description become spaces so each row
                // stays on one line.
                string[] subItems = { 
                    n.createTime.ToString(), 
                    Util.GetFriendlySeverity(n.severity), 
                    n.textHeader, 
                    n.textDescription.Replace("\n", " "), 
                    n.isSuppressed == 1 ? "Yes" : "No" };

                ListViewItem aListViewItem = new ListViewItem(subItems);
                // The database id in Tag is what ActiveNotificationsListView_SelectedIndexChanged
                // casts to int to fetch the full record.
                aListViewItem.Tag = n.id;
                // Required for sub-item ForeColor to take effect; with it true, every cell would
                // use the item's style.
                aListViewItem.UseItemStyleForSubItems = false;
                if (n.severity == WHS_Notification_Severity.WHS_ERROR)
                {
                    // Sub-item 1 is the severity column in this list; errors are red and warnings
                    // orange.
                    aListViewItem.SubItems[1].ForeColor = Color.Red;
                }
                else if (n.severity == WHS_Notification_Severity.WHS_WARNING)
                {
                    aListViewItem.SubItems[1].ForeColor = Color.Orange;
                }

                ActiveNotificationsListView.Items.Add(aListViewItem);
            }

            // Sorting runs after all items are added, using the column and order the user last
            // chose.
            ListViewExtensions.SetSortIcon(ActiveNotificationsListView, sortColumnActives, ActiveNotificationsListView.Sorting);
            this.ActiveNotificationsListView.ListViewItemSorter = new ListViewItemComparer(sortColumnActives, ActiveNotificationsListView.Sorting);
            this.ActiveNotificationsListView.Sort();
            ActiveNotificationsListView.EndUpdate();
        }

        /// <summary>
        /// Shows at most the stored history count, with the newest created entries fetched first,
        /// before the list's own sort is applied.
        /// </summary>
        private void UpdateNotificationHistory()
        {
            logger.Debug("Updating Notification History");
            // int.Parse throws if the stored value is not a number;
            // NumHistoryItemsToolStripTextBox_Leave stores only text that parsed and was clamped
            // to 1..500.
            int numHistoryItems = int.Parse(remoteNotificationManager.GetSettingValue("numHistoryItemsDisplayed"));
            List<Notification> notificationHistory = remoteNotificationManager.GetNotificationHistoryByDateDesc(numHistoryItems);
            NotificationHistoryListView.BeginUpdate();
            NotificationHistoryListView.Items.Clear();

            foreach (Notification n in notificationHistory)
            {
                string[] subItems = { 
                    n.createTime.ToString(), 
                    n.clearTime.ToString(), 
                    Util.GetFriendlySeverity(n.severity), 
                    n.textHeader, 
                    n.textDescription.Replace("\n", " ") };
                ListViewItem aListViewItem = new ListViewItem(subItems);
                aListViewItem.UseItemStyleForSubItems = false;
                aListViewItem.Tag = n.id;
                if (n.severity == WHS_Notification_Severity.WHS_ERROR)
                {
                    // Severity is sub-item 2 here, because this list has Date Cleared as its
                    // second column.
                    aListViewItem.SubItems[2].ForeColor = Color.Red;
                }
                else if (n.severity == WHS_Notification_Severity.WHS_WARNING)
                {
                    aListViewItem.SubItems[2].ForeColor = Color.Orange;
                }
                NotificationHistoryListView.Items.Add(aListViewItem);
            }

            ListViewExtensions.SetSortIcon(NotificationHistoryListView, sortColumnNotificationHistory, NotificationHistoryListView.Sorting);
            this.NotificationHistoryListView.ListViewItemSorter = new ListViewItemComparer(sortColumnNotificationHistory, NotificationHistoryListView.Sorting);
            this.NotificationHistoryListView.Sort();
            NotificationHistoryListView.EndUpdate();
        }

        /// <summary>
        /// Lists sent messages, newest first by send date, up to the stored history count.
        /// </summary>
        private void UpdateMessageHistory()
        {
            logger.Debug("Updating Message History");
            int numHistoryItems = int.Parse(remoteNotificationManager.GetSettingValue("numHistoryItemsDisplayed"));
            List<MessageHistory> messageHistory = remoteNotificationManager.GetMessageHistoryEntriesByDateDesc(numHistoryItems);
            MessageHistoryListView.BeginUpdate();
            MessageHistoryListView.Items.Clear();
            foreach (MessageHistory m in messageHistory)
            {
                // A severity that maps to "INVALID" is shown as an empty cell.
                string friendlySeverity = Util.GetFriendlySeverity(m.severity) == "INVALID" ? "" : Util.GetFriendlySeverity(m.severity);
                string message = string.Empty;
                // Report rows show the delivery outcome instead of a body: the fixed success text,
                // or errorText on failure.
                if (m.recipientType == "Report")
                {
                    message = m.isSuccess ? "Message sent successfully" : m.errorText;
                }
                else
                {
                    // "\r\n" is replaced before "\n", so a CRLF becomes one space rather than two.
                    message = m.message.body.Replace("\r\n", " ").Replace("\n", " ");
                }
                string recipient = GetRecipientName(m);

                // The first seven values fill the seven designer columns; the id string follows
                // them.
                string[] subItems = { 
                    m.sendTime.ToString(),
                    m.message.type.ToString(),
                    friendlySeverity,
                    recipient,
                    m.recipientType,
                    m.isSuccess ? "Success" : "Failed",
                    message,
                    m.id.ToString() };

                ListViewItem aListViewItem = new ListViewItem(subItems);
                // Tag holds the int id that MessageHistoryListView_SelectedIndexChanged casts back
                // to look up the record.
                aListViewItem.Tag = m.id;
                aListViewItem.UseItemStyleForSubItems = false;

                if (m.severity == WHS_Notification_Severity.WHS_ERROR)
                {
                    aListViewItem.SubItems[2].ForeColor = Color.Red;
                }
                else if (m.severity == WHS_Notification_Severity.WHS_WARNING)
                {
                    aListViewItem.SubItems[2].ForeColor = Color.Orange;
                }

                // Sub-item 5 is the Status column; a failed send is shown in red there.
                if (!m.isSuccess)
                {
                    aListViewItem.SubItems[5].ForeColor = Color.Red;
                }

                MessageHistoryListView.Items.Add(aListViewItem);
            }

            ListViewExtensions.SetSortIcon(MessageHistoryListView, sortColumnMessageHistory, MessageHistoryListView.Sorting);
            this.MessageHistoryListView.ListViewItemSorter = new ListViewItemComparer(sortColumnMessageHistory, MessageHistoryListView.Sorting);
            this.MessageHistoryListView.Sort();
            MessageHistoryListView.EndUpdate();
        }

        /// <summary>
        /// Derives a backup and availability state for each client from stored dates.
        /// </summary>
        private void UpdateClientStatus()
        {
            logger.Debug("Updating client status");
            List<ClientStatus> clientStatuses = remoteNotificationManager.GetClientStatuses();
            MacClientListView.BeginUpdate();
            MacClientListView.Items.Clear();
            foreach (ClientStatus cs in clientStatuses)
            {
                // A completion date later than the latest warning counts as success; equal dates
                // or a newer warning count as FAILED. Example: completed on 3 Jan, warning on 5
                // Jan gives FAILED.
                string backupStatus = (cs.BackupCompleteDate > cs.DateOfLatestWarning) ? "SUCCESSFUL" : "FAILED";
                // With both dates at DateTime.MinValue the client has no record of any attempt, so
                // the status text is replaced and gets no color below.
                if (cs.BackupCompleteDate == DateTime.MinValue && cs.DateOfLatestWarning == DateTime.MinValue)
                {
                    backupStatus = "Never backed up";
                }
                // ONLINE only if LastUpdated is within the last five minutes of local time; at
                // 12:00, an update at 11:56 is ONLINE and one at 11:54 is OFFLINE.
                string availability = (cs.LastUpdated > DateTime.Now.Subtract(new TimeSpan(0,5,0))) ? "ONLINE" : "OFFLINE";

                string lastAttempt;
                if (cs.BackupCompleteDate == DateTime.MinValue && cs.DateOfLatestWarning == DateTime.MinValue)
                {
                    lastAttempt = "Never backed up";
                }
                else
                {
                    // Shows whichever of the two dates is later, matching the rule used for
                    // backupStatus; on equal dates the warning date is shown.
                    lastAttempt = (cs.BackupCompleteDate > cs.DateOfLatestWarning) ? cs.BackupCompleteDate.ToString() : cs.DateOfLatestWarning.ToString();
                }

                string[] subItems = {
                     cs.HostName,
                     backupStatus,
                     lastAttempt,
                     availability,
                     cs.LastUpdated.ToString()
                     };

                ListViewItem LVItem = new ListViewItem(subItems);
                LVItem.UseItemStyleForSubItems = false;
                // Tag holds the ClientID string, which MacClientListView_SelectedIndexChanged
                // casts back to string.
                LVItem.Tag = cs.ClientID;

                // Colors are chosen by comparing the status text set above, so changing those
                // strings also means changing these tests.
                if (backupStatus == "SUCCESSFUL")
                {
                    LVItem.SubItems[1].ForeColor = Color.Green;
                }
                else if (backupStatus == "FAILED")
                {
                    LVItem.SubItems[1].ForeColor = Color.Red;
                }

                if (availability == "ONLINE")
                {
                    LVItem.SubItems[3].ForeColor = Color.Green;
                }

                MacClientListView.Items.Add(LVItem);
            }

            ListViewExtensions.SetSortIcon(MacClientListView, sortColumnMacClients, MacClientListView.Sorting);
            this.MacClientListView.ListViewItemSorter = new ListViewItemComparer(sortColumnMacClients, MacClientListView.Sorting);
            this.MacClientListView.Sort();
            MacClientListView.EndUpdate();
        }

        /// <summary>
        /// Raised on the UI thread through SynchronizingObject; reloads license and settings, then
        /// refreshes the label, toolbar and log level.
        /// </summary>
        private void settingsWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            logger.Info("Settings file change detected, reloading");
            logger.Debug("Change type: {0}", e.ChangeType);
            try
            {
                // The license is re-read before the label is updated, because
                // UpdateLicenseStatusString reads licenseManager.status.
                licenseManager.Initialize();
                // If Load throws, the assignment is skipped and the previous settings object
                // remains in use.
                settings = Settings.Load(applicationFolder.Path);
                UpdateLicenseStatusString();
                this.consoleToolBar1.Refresh();
                SetLogLevel();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed reload leaves the tab running.
                logger.ErrorException("Error during settings watcher reload: ", ex);
            }

        }

        /// <summary>
        /// GlobalThreshold applies to every NLog logger in the process, not only this class's.
        /// </summary>
        private void SetLogLevel()
        {
            if (settings.useDebug)
            {
                logger.Info("Setting Debug log level");
                LogManager.GlobalThreshold = LogLevel.Debug;
            }
            else
            {
                logger.Info("Setting Info log level");
                LogManager.GlobalThreshold = LogLevel.Info;
            }
        }
        
        private void SettingsButton_Click(object sender, EventArgs e)
        {
            services.OpenSettings(SettingsGuid);
        }

        /// <summary>
        /// Re-reads the license, clears the details panel, then rebuilds only the selected tab's
        /// list.
        /// </summary>
        private void RefreshDataButton_Click(object sender, EventArgs e)
        {
            licenseManager.Initialize();
            UpdateLicenseStatusString();
            ResetSelectedItemDetails();
            if (NotificationsTabControl.SelectedTab.Name == "ActiveNotificationsPage")
            {
                UpdateActiveNotifications();
            }
            else if (NotificationsTabControl.SelectedTab.Name == "NotificationHistoryPage")
            {
                UpdateNotificationHistory();
            }
            else if (NotificationsTabControl.SelectedTab.Name == "MessageHistoryPage")
            {
                UpdateMessageHistory();
            }
            else if (NotificationsTabControl.SelectedTab.Name == "ClientStatusPage")
            {
                UpdateClientStatus();
            }
        }

        /// <summary>
        /// Validates the typed count when the box loses focus, stores it, and rebuilds both history
        /// lists.
        /// </summary>
        private void NumHistoryItemsToolStripTextBox_Leave(object sender, EventArgs e)
        {
            int numHistoryItems;
            // Text that is not an integer is replaced by the stored value and nothing else
            // changes; for example "abc" reverts to the saved count.
            if (!int.TryParse(NumHistoryItemsToolStripTextBox.Text, out numHistoryItems))
            {
                NumHistoryItemsToolStripTextBox.Text = remoteNotificationManager.GetSettingValue("numHistoryItemsDisplayed");
                return;
            }
            // Out-of-range values are clamped in the box before saving: "0" is stored as "1" and
            // "900" as "500".
            if (numHistoryItems < 1)
            {
                NumHistoryItemsToolStripTextBox.Text = "1";
            }
            if (numHistoryItems > 500)
            {
                NumHistoryItemsToolStripTextBox.Text = "500";
            }
            // The box text is saved rather than numHistoryItems, so the clamped value is what the
            // update methods later parse.
            remoteNotificationManager.UpdateSettingValue("numHistoryItemsDisplayed", NumHistoryItemsToolStripTextBox.Text);
            UpdateMessageHistory();
            UpdateNotificationHistory();
        }

        /// <summary>
        /// Does nothing when Registered; any other status opens the registration page.
        /// </summary>
        private void LicenseStatusLabel_Click(object sender, EventArgs e)
        {
            if (licenseManager.status != LicenseStatus.Registered)
            {
                services.OpenUrl(registrationURL);
            }
        }

        /// <summary>
        /// The three checks are independent; for a status not listed, the label keeps its previous
        /// text, which starts as the designer text.
        /// </summary>
        private void UpdateLicenseStatusString()
        {
            if (licenseManager.status == LicenseStatus.Lite)
            {
                LicenseStatusLabel.Text = "Unregistered Lite License";
            }
            if (licenseManager.status == LicenseStatus.Trial)
            {
                // Example: with 12 trial days left, the label reads "Unregistered Trial License
                // expires in 12 days".
                LicenseStatusLabel.Text = "Unregistered Trial License expires in " + licenseManager.GetTrialDaysRemaining().ToString() + " days";
            }
            if (licenseManager.status == LicenseStatus.Registered)
            {
                LicenseStatusLabel.Text = "Registered to " + licenseManager.licenseInfo.name;
            }
        }

        /// <summary>
        /// Starts watching the settings file and fills the license label, three lists and the
        /// details panel; the client list is filled when its tab is first selected.
        /// </summary>
        private void HomeServerTabExtender_Load(object sender, EventArgs e)
        {
            logger.Debug("Loading console tab");

            // set up a filesystemwatcher to determine when the settings file has changed
            settingsWatcher = new FileSystemWatcher(applicationFolder.Path);
            settingsWatcher.Filter = "Settings.xml";
            // Changes are reported on the tab's UI thread, which the handler's controls belong to.
            settingsWatcher.SynchronizingObject = this;
            settingsWatcher.Changed += new FileSystemEventHandler(settingsWatcher_Changed);
            // No change events are raised until this is set to true.
            settingsWatcher.EnableRaisingEvents = true;

            // Three lists start descending; the client list keeps the Ascending order set by the
            // designer.
            ActiveNotificationsListView.Sorting = SortOrder.Descending;
            NotificationHistoryListView.Sorting = SortOrder.Descending;
            MessageHistoryListView.Sorting = SortOrder.Descending;

            UpdateLicenseStatusString();
            UpdateActiveNotifications();
            UpdateNotificationHistory();
            UpdateMessageHistory();
            ResetSelectedItemDetails();

            SelectedItemDetailsGroupBox.Refresh();
        }

        /// <summary>
        /// Shows the selected active notification in the details panel, fetching it again by the id
        /// stored in Tag.
        /// </summary>
        private void ActiveNotificationsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting, which also happens while the selection moves between rows, clears the
            // panel.
            if (ActiveNotificationsListView.SelectedItems.Count == 0)
            {
                ResetSelectedItemDetails();
                return;
            }

            Notification notification = remoteNotificationManager.GetNotificationByID((int)ActiveNotificationsListView.SelectedItems[0].Tag);
            // A notification missing from the database leaves the panel unchanged.
            if (notification == null)
            {
                return;
            }

            SelectedItemTitleTextLabel.Text = notification.textHeader;
            SelectedItemDescriptionTextTextbox.Text = notification.textDescription.Replace("\n", Environment.NewLine);
            SelectedItemDateCreatedTextLabel.Text = notification.createTime.ToString();
            // Active notifications have not been cleared, so the cleared field is left empty.
            SelectedItemDateClearedTextLabel.Text = string.Empty;
            SelectedItemSeverityTextLabel.Text = Util.GetFriendlySeverity(notification.severity);
            SelectedItemSuppressedTextLabel.Text = notification.isSuppressed == 1 ? "Yes" : "No";
            SelectedItemIDTextLabel.Text = notification.uniqueID;

            // Must run after the severity text is set, because the color is chosen from that text.
            SetSelectedItemColors();
        }

        /// <summary>
        /// Same as the active handler, but also fills the cleared time.
        /// </summary>
        private void NotificationHistoryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NotificationHistoryListView.SelectedItems.Count == 0)
            {
                ResetSelectedItemDetails();
                return;
            }

            Notification notification = remoteNotificationManager.GetNotificationByID((int)NotificationHistoryListView.SelectedItems[0].Tag);
            if (notification == null)
            {
                return;
            }

            SelectedItemTitleTextLabel.Text = notification.textHeader;
            SelectedItemDescriptionTextTextbox.Text = notification.textDescription.Replace("\n", Environment.NewLine);
            SelectedItemDateCreatedTextLabel.Text = notification.createTime.ToString();
            SelectedItemDateClearedTextLabel.Text = notification.clearTime.ToString();
            SelectedItemSeverityTextLabel.Text = Util.GetFriendlySeverity(notification.severity);
            SelectedItemSuppressedTextLabel.Text = notification.isSuppressed == 1 ? "Yes" : "No";
            SelectedItemIDTextLabel.Text = notification.uniqueID;

            SetSelectedItemColors();
        }

        /// <summary>
        /// Reuses the panel for message records by renaming its captions;
        /// NotificationsTabControl_Selected calls ResetSelectedItemDetails to restore them when the
        /// tab changes.
        /// </summary>
        private void MessageHistoryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MessageHistoryListView.SelectedItems.Count == 0)
            {
                ResetSelectedItemDetails();
                return;
            }

            MessageHistory message = remoteNotificationManager.GetMessageHistoryByID((int)MessageHistoryListView.SelectedItems[0].Tag);
            if (message == null)
            {
                return;
            }
            SelectedItemTitleLabel.Text = "Recipient:";
            SelectedItemTitleTextLabel.Text = GetRecipientName(message);
            // Successful sends show the body, or the fixed text for Report rows; failures show the
            // error under an "Error:" caption.
            if (message.isSuccess)
            {
                SelectedItemDescriptionLabel.Text = "Message:";
                if (message.recipientType == "Report")
                {
                    SelectedItemDescriptionTextTextbox.Text = "Message sent successfully";
                }
                else
                {
                    SelectedItemDescriptionTextTextbox.Text = message.message.body;
                }
            }
            else
            {
                SelectedItemDescriptionLabel.Text = "Error:";
                SelectedItemDescriptionTextTextbox.Text = message.errorText;
            }
            SelectedItemDateCreatedLabel.Text = "Send Date:";
            SelectedItemDateCreatedTextLabel.Text = message.sendTime.ToString();
            SelectedItemDateClearedLabel.Text = "Event:";
            SelectedItemDateClearedTextLabel.Text = message.message.type.ToString();
            SelectedItemSeverityTextLabel.Text = Util.GetFriendlySeverity(message.severity) == "INVALID" ? string.Empty : Util.GetFriendlySeverity(message.severity);
            SelectedItemSuppressedLabel.Text = "Type:";
            SelectedItemSuppressedTextLabel.Text = message.recipientType;
            // The ID field carries "Success" or "Failed", which SetSelectedItemColors turns red on
            // failure.
            SelectedItemIDLabel.Text = "Status:";
            SelectedItemIDTextLabel.Text = message.isSuccess ? "Success" : "Failed";

            SetSelectedItemColors();
        }

        /// <summary>
        /// The recipient's FriendlyName, or the address the history row stores once the recipient is deleted.
        /// </summary>
        private string GetRecipientName(MessageHistory message)
        {
            try
            {
                // Expects GetRecipientByID to throw ArgumentOutOfRangeException when no recipient
                // has that id; any other exception reaches the caller.
                return remoteNotificationManager.GetRecipientByID(message.recipientId).FriendlyName;
            }
            catch (ArgumentOutOfRangeException)
            {
                return message.emailAddress;
            }
        }

        /// <summary>
        /// Relabels the panel for client records; the ID caption is not renamed, so it keeps "ID:"
        /// from the last reset while showing the ClientID.
        /// </summary>
        private void MacClientListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MacClientListView.SelectedItems.Count == 0)
            {
                ResetSelectedItemDetails();
                return;
            }

            ClientStatus clientStatus = remoteNotificationManager.GetClientStatusByClientID((string)MacClientListView.SelectedItems[0].Tag);
            if (clientStatus == null)
            {
                return;
            }

            SelectedItemTitleLabel.Text = "Host Name:";
            SelectedItemTitleTextLabel.Text = clientStatus.HostName;
            SelectedItemDateCreatedLabel.Text = "Last Success:";
            // A DateTime.MinValue date means no such event was recorded and is shown as an empty
            // field.
            SelectedItemDateCreatedTextLabel.Text = clientStatus.BackupCompleteDate == DateTime.MinValue ? "" : clientStatus.BackupCompleteDate.ToString();
            SelectedItemDateClearedLabel.Text = "Last Warning:";
            SelectedItemDateClearedTextLabel.Text = clientStatus.DateOfLatestWarning == DateTime.MinValue ? "" : clientStatus.DateOfLatestWarning.ToString();
            SelectedItemSeverityLabel.Text = "Result Code:";
            SelectedItemSeverityTextLabel.Text = clientStatus.ResultCode.ToString();
            SelectedItemSuppressedLabel.Text = "OS Version:";
            SelectedItemSuppressedTextLabel.Text = clientStatus.OSVersion;
            SelectedItemIDTextLabel.Text = clientStatus.ClientID;
            SelectedItemDescriptionTextTextbox.Text = "Last Updated: " + clientStatus.LastUpdated.ToString();
        }

        /// <summary>
        /// Restores every caption to its notification wording and empties every value field,
        /// undoing the relabelling done by the message and client handlers.
        /// </summary>
        private void ResetSelectedItemDetails()
        {
            SelectedItemTitleLabel.Text = "Title:";
            SelectedItemTitleTextLabel.Text = string.Empty;
            SelectedItemDescriptionLabel.Text = "Description:";
            SelectedItemDescriptionTextTextbox.Text = string.Empty;
            SelectedItemDateCreatedLabel.Text = "Date Created:";
            SelectedItemDateCreatedTextLabel.Text = string.Empty;
            SelectedItemDateClearedLabel.Text = "Date Cleared:";
            SelectedItemDateClearedTextLabel.Text = string.Empty;
            SelectedItemSeverityLabel.Text = "Severity:";
            SelectedItemSeverityTextLabel.Text = string.Empty;
            SelectedItemSuppressedLabel.Text = "Suppressed:";
            SelectedItemSuppressedTextLabel.Text = string.Empty;
            SelectedItemIDLabel.Text = "ID:";
            SelectedItemIDTextLabel.Text = string.Empty;

            // Resets the value colors, since the severity and status texts are now empty.
            SetSelectedItemColors();
        }

        /// <summary>
        /// Colors are chosen from label text alone, so only the exact strings "ERROR", "WARNING"
        /// and "Failed" change them.
        /// </summary>
        private void SetSelectedItemColors()
        {
            if (SelectedItemSeverityTextLabel.Text == "ERROR")
            {
                SelectedItemSeverityTextLabel.ForeColor = Color.Red;
            }
            else if (SelectedItemSeverityTextLabel.Text == "WARNING")
            {
                SelectedItemSeverityTextLabel.ForeColor = Color.Orange;
            }
            else
            {
                // Any other text, including empty, gets the designer's default label color.
                SelectedItemSeverityTextLabel.ForeColor = Color.FromArgb(17, 42, 74);
            }

            if (SelectedItemIDTextLabel.Text == "Failed")
            {
                SelectedItemIDTextLabel.ForeColor = Color.Red;
            }
            else
            {
                SelectedItemIDTextLabel.ForeColor = Color.FromArgb(17, 42, 74);
            }
        }

        /// <summary>
        /// Refreshes the license text each time the toolbar becomes visible.
        /// </summary>
        private void consoleToolBar1_VisibleChanged(object sender, EventArgs e)
        {
            if (consoleToolBar1.Visible)
            {
                UpdateLicenseStatusString();
            }
        }

        /// <summary>
        /// A new column starts descending; clicking the same column again toggles the order.
        /// Example: sorted on column 0, clicking column 2 sorts it descending, and a second click
        /// sorts it ascending.
        /// </summary>
        private void ActiveNotificationsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumnActives)
            {
                sortColumnActives = e.Column;
                ActiveNotificationsListView.Sorting = SortOrder.Descending;
                ListViewExtensions.SetSortIcon(ActiveNotificationsListView, e.Column, SortOrder.Descending);
            }
            else
            {
                if (ActiveNotificationsListView.Sorting == SortOrder.Ascending)
                {
                    ActiveNotificationsListView.Sorting = SortOrder.Descending;
                    ListViewExtensions.SetSortIcon(ActiveNotificationsListView, e.Column, SortOrder.Descending);
                }
                else
                {
                    ActiveNotificationsListView.Sorting = SortOrder.Ascending;
                    ListViewExtensions.SetSortIcon(ActiveNotificationsListView, e.Column, SortOrder.Ascending);
                }
            }
            // A new comparer is assigned each time so the column and order just chosen are used;
            // UpdateActiveNotifications reuses the same stored values.
            this.ActiveNotificationsListView.ListViewItemSorter = new ListViewItemComparer(e.Column, ActiveNotificationsListView.Sorting);
            this.ActiveNotificationsListView.Sort();
        }

        /// <summary>
        /// Same toggle rule as the active list, kept in sortColumnNotificationHistory.
        /// </summary>
        private void NotificationHistoryListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumnNotificationHistory)
            {
                sortColumnNotificationHistory = e.Column;
                NotificationHistoryListView.Sorting = SortOrder.Descending;
                ListViewExtensions.SetSortIcon(NotificationHistoryListView, e.Column, SortOrder.Descending);
            }
            else
            {
                if (NotificationHistoryListView.Sorting == SortOrder.Ascending)
                {
                    NotificationHistoryListView.Sorting = SortOrder.Descending;
                    ListViewExtensions.SetSortIcon(NotificationHistoryListView, e.Column, SortOrder.Descending);
                }
                else
                {
                    NotificationHistoryListView.Sorting = SortOrder.Ascending;
                    ListViewExtensions.SetSortIcon(NotificationHistoryListView, e.Column, SortOrder.Ascending);
                }
            }
            this.NotificationHistoryListView.ListViewItemSorter = new ListViewItemComparer(e.Column, NotificationHistoryListView.Sorting);
            this.NotificationHistoryListView.Sort();
        }

        /// <summary>
        /// Same toggle rule, kept in sortColumnMessageHistory.
        /// </summary>
        private void MessageHistoryListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumnMessageHistory)
            {
                sortColumnMessageHistory = e.Column;
                MessageHistoryListView.Sorting = SortOrder.Descending;
                ListViewExtensions.SetSortIcon(MessageHistoryListView, e.Column, SortOrder.Descending);
            }
            else
            {
                if (MessageHistoryListView.Sorting == SortOrder.Ascending)
                {
                    MessageHistoryListView.Sorting = SortOrder.Descending;
                    ListViewExtensions.SetSortIcon(MessageHistoryListView, e.Column, SortOrder.Descending);
                }
                else
                {
                    MessageHistoryListView.Sorting = SortOrder.Ascending;
                    ListViewExtensions.SetSortIcon(MessageHistoryListView, e.Column, SortOrder.Ascending);
                }
            }
            this.MessageHistoryListView.ListViewItemSorter = new ListViewItemComparer(e.Column, MessageHistoryListView.Sorting);
            this.MessageHistoryListView.Sort();
        }

        /// <summary>
        /// Same toggle rule, kept in sortColumnMacClients; the first click on the default column 0
        /// switches the designer's ascending order to descending.
        /// </summary>
        private void MacClientListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumnMacClients)
            {
                sortColumnMacClients = e.Column;
                MacClientListView.Sorting = SortOrder.Descending;
                ListViewExtensions.SetSortIcon(MacClientListView, e.Column, SortOrder.Descending);
            }
            else
            {
                if (MacClientListView.Sorting == SortOrder.Ascending)
                {
                    MacClientListView.Sorting = SortOrder.Descending;
                    ListViewExtensions.SetSortIcon(MacClientListView, e.Column, SortOrder.Descending);
                }
                else
                {
                    MacClientListView.Sorting = SortOrder.Ascending;
                    ListViewExtensions.SetSortIcon(MacClientListView, e.Column, SortOrder.Ascending);
                }
            }
            this.MacClientListView.ListViewItemSorter = new ListViewItemComparer(e.Column, MacClientListView.Sorting);
            this.MacClientListView.Sort();
        }

        /// <summary>
        /// Reloads the newly selected page from the database on every tab switch, so pages not
        /// shown are never refreshed in the background.
        /// </summary>
        private void NotificationsTabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (NotificationsTabControl.SelectedTab.Name == "ActiveNotificationsPage")
            {
                UpdateActiveNotifications();
            }
            if (NotificationsTabControl.SelectedTab.Name == "NotificationHistoryPage")
            {
                UpdateNotificationHistory();
            }
            if (NotificationsTabControl.SelectedTab.Name == "MessageHistoryPage")
            {
                UpdateMessageHistory();
            }
            if (NotificationsTabControl.SelectedTab.Name == "ClientStatusPage")
            {
                UpdateClientStatus();
            }
            // Clears the panel last so captions relabelled by the previous tab's handler do not
            // remain.
            ResetSelectedItemDetails();
        }

    }
}
