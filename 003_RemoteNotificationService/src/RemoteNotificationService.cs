/*
 * Runs as a Windows service that forwards the home server's health notifications, and alerts about
 * overdue client backups, to recipients through Sender, and records each message in the SQLite
 * store. It also hosts the clients' web service over the same store. Work arrives by three paths:
 * the host calls NotificationChanged, a timer calls RunCycle every serviceUpdateInterval minutes,
 * and a file watcher reloads Settings.XML. All three take cycleLock, so only one of them touches
 * the store or the settings at a time. OnStart builds every field these paths use, so none of them
 * may run before it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceProcess;
using System.Threading;
using Microsoft.HomeServer.SDK.Interop.v1;
using NLog;
using RemoteNotification.Common;

namespace RemoteNotification.Service {
  /// <summary>
  /// Forwards the server's health notifications to the recipients, hosts the web service of the
  /// clients and, every serviceUpdateInterval minutes, runs the daily jobs.
  /// </summary>
  public class RemoteNotificationService : ServiceBase, INotificationCallback {
    /// <summary>
    /// Assigned in OnStart only after SetupLogging has installed the configuration, and null before
    /// that.
    /// </summary>
    private static Logger logger;

    static string serviceName = "Remote Notification";
    static Guid AppFolderGuid = new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}");
    static string dbFilename = "RemoteNotificationDB.db";
    static string logPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Microsoft\\Windows Home Server\\logs\\";
    /// <summary>
    /// Each of these addresses comes from its appSettings key, with the literal as the default when
    /// the key is absent.
    /// </summary>
    static readonly string webServiceAddress = ConfigurationManager.AppSettings["WebServiceBaseAddress"] ?? "http://localhost:8090/RemoteNotification";
    static readonly string updateURL = ConfigurationManager.AppSettings["UpdateURL"] ?? "http://www.product-site.example/updates.xml";

    /// <summary>
    /// Shared by the timer thread (RunCycle), the host callback (NotificationChanged) and the
    /// watcher thread (reload). Because of it, two notification syncs never overlap, and settings
    /// are never replaced in the middle of a cycle.
    /// </summary>
    private readonly object cycleLock = new object();
    private WHSInfoClass WHS;
    private IApplicationFolder applicationFolder;
    private Settings settings;
    private RemoteNotificationManagerSQLite remoteNotificationManager;
    private LicensingManager licenseManager;
    private ClientBackupManager clientBackupManager;
    private Sender sender;
    private WebServiceHost webServiceHost;
    private FileSystemWatcher settingsWatcher;
    private Timer cycleTimer;

    public RemoteNotificationService() {
      ServiceName = "Remote Notification Service";
    }

    protected override void OnStart(string[] args) {
      // Logging is configured before anything else, so the logger fetched next and every later
      // step write to the service log.
      SetupLogging();
      logger = LogManager.GetCurrentClassLogger();
      logger.Info("Starting " + ServiceName);

      WHS = new WHSInfoClass();
      WHS.Init(serviceName + " Service");
      applicationFolder = Util.GetApplicationFolder(WHS, AppFolderGuid, serviceName);
      settings = Settings.Load(applicationFolder.Path);
      SetLogLevel();
      // Opened before the web service, which gets the same instance.
      remoteNotificationManager = RemoteNotificationManagerSQLite.GetInstance(applicationFolder.Path + "\\" + dbFilename);
      // The value is written in the invariant format that SendDailyReport parses. A stored
      // DateTime.MinValue is never today, so the first cycle that finds it sends the report.
      remoteNotificationManager.CreateSetting("DateLastReportSent", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
      licenseManager = new LicensingManager();
      licenseManager.Initialize();
      clientBackupManager = new ClientBackupManager();
      sender = new Sender(settings, serviceName);

      webServiceHost = new WebServiceHost(typeof(WebService), new Uri(webServiceAddress));
      webServiceHost.Open();
      logger.Info("Web service listening at {0}", webServiceAddress);

      WHS.RegisterForNotifications(this);
      // The first call comes one interval after start, not at once. With serviceUpdateInterval 5,
      // cycles run at 5, 10 and 15 minutes. The timer must exist before the watcher is enabled,
      // because the reload handler calls cycleTimer.Change.
      cycleTimer = new Timer(delegate { RunCycle(); }, null, CycleInterval(), CycleInterval());

      // The settings file is applicationFolder.Path + "\\Settings.XML", as Settings.Load reads it; where a
      // backslash is no separator, that whole path is one name in the current directory, hence the "*".
      string settingsFile = Path.GetFullPath(applicationFolder.Path + "\\Settings.XML");
      settingsWatcher = new FileSystemWatcher(Path.GetDirectoryName(settingsFile), "*Settings.XML");
      // One save can raise several Changed events, and each of them reloads under the lock.
      settingsWatcher.Changed += new FileSystemEventHandler(settingsWatcher_Changed);
      settingsWatcher.EnableRaisingEvents = true;
    }

    protected override void OnStop() {
      logger.Info("Stopping " + ServiceName);
      cycleTimer.Dispose();
      settingsWatcher.Dispose();
      webServiceHost.Close();
    }

    /// <summary>
    /// The arguments are not used: CheckNotifications rereads the whole list from
    /// WHS.GetNotifications, so one callback also catches any other change. Errors are logged here
    /// instead of being thrown back into the host.
    /// </summary>
    public void NotificationChanged(String UniqueID, WHS_Notification_Type Type, WHS_Notification_Severity Severity, int IsSuppressed,
                                    String textHeader, String textDescription, String helpFilename, String helpSection, String helpLinkText) {
      logger.Debug("Notification changed: {0}", UniqueID);
      lock (cycleLock) {
        try {
          // false: recipients held back earlier stay held back until the next timer cycle weighs
          // them again.
          CheckNotifications(false);
        } catch (Exception ex) {
          logger.ErrorException("Error forwarding notifications: ", ex);
        }
      }
    }

    public void Disconnected() {
      logger.Debug("Disconnected");
    }

    public void ReConnected() {
      logger.Debug("ReConnected");
    }

    /// <summary>
    /// This and the next two members exist only to satisfy INotificationCallback and do nothing.
    /// </summary>
    public void BackupStateChanged(WHSBackupState State) {
    }

    public void UserInfoChanged() {
    }

    public void PhysicalDiskChanged(IDiskInfo pDiskInfo) {
    }

    /// <summary>
    /// The work of every serviceUpdateInterval minutes; the daily parts look at their dates.
    /// </summary>
    protected void RunCycle() {
      lock (cycleLock) {
        // One try covers every step, so a failure in one step skips the steps after it until the
        // next cycle.
        try {
          licenseManager.Initialize();
          // CheckClients runs before CheckNotifications, so a client notification it adds or
          // deletes is sent, or cleared, in the same cycle.
          CheckClients();
          CheckNotifications(true);
          SendDailyReport();
          PurgeHistory();
          CheckForUpdate();
        } catch (Exception ex) {
          logger.ErrorException("Error in service cycle: ", ex);
        }
      }
    }

    /// <summary>
    /// Brings the store in line with what the host and the clients report now: new notifications
    /// are stored, changed ones updated, the others cleared; then the recipients are told. With
    /// weighHeldBack (each cycle), recipients held back before are weighed again.
    /// </summary>
    private void CheckNotifications(bool weighHeldBack) {
      // While the service is disabled, nothing is stored, sent or cleared. Notifications that
      // vanish meanwhile are cleared, with Cleared messages, on the first run after it is enabled
      // again.
      if (!settings.serviceEnabled)
        return;

      List<Notification> reported = new List<Notification>();
      foreach (NotificationInfo info in WHS.GetNotifications()) {
        // Every reported entry starts with createTime now; for a known one it is replaced by the
        // stored time below.
        reported.Add(new Notification(info.UniqueID, info.Type.ToString(), info.Severity.ToString(), info.IsSuppressed,
                                      info.textHeader, info.textDescription, DateTime.Now, DateTime.MinValue, false));
      }
      foreach (ClientNotification clientNotification in remoteNotificationManager.GetAllClientNotifications()) {
        ClientStatus clientStatus = remoteNotificationManager.GetClientStatusByClientID(clientNotification.ClientID);
        if (!clientNotification.IsActive || clientStatus == null)
          continue;
        // The "Client." prefix gives each client a single entry. The description carries the
        // backup date, so a newer backup changes the text and is stored as a change.
        reported.Add(new Notification("Client." + clientStatus.ClientID, WHS_Notification_Type.WHS_ADDIN.ToString(), clientNotification.Severity.ToString(),
                                      clientNotification.IsSuppressed ? 1 : 0, "Backup of client " + clientStatus.HostName + " is overdue",
                                      "Last completed backup: " + (clientStatus.BackupCompleteDate == DateTime.MinValue ? "never" : clientStatus.BackupCompleteDate.ToString()),
                                      DateTime.Now, DateTime.MinValue, false));
      }

      // A notification reported again after it was cleared is a new one, so only uncleared rows count.
      List<Notification> stored = remoteNotificationManager.GetNotificationHistoryByDateDesc(-1).FindAll(n => n.clearTime == DateTime.MinValue);
      foreach (Notification notification in reported) {
        Notification known = stored.Find(n => n.uniqueID == notification.uniqueID);
        if (known == null) {
          logger.Info("New notification {0}", notification.uniqueID);
          remoteNotificationManager.AddNotification(notification);
          // The newest row by date is taken to be the one just added, and its id links recipients
          // and history.
          notification.id = remoteNotificationManager.GetNotificationHistoryByDateDesc(1)[0].id;
        } else {
          // Removing each matched row leaves in stored only the notifications the host and clients
          // no longer report; the loop below clears those.
          stored.Remove(known);
          notification.id = known.id;
          notification.createTime = known.createTime;
          if (notification.severity != known.severity || notification.isSuppressed != known.isSuppressed ||
              notification.textHeader != known.textHeader || notification.textDescription != known.textDescription) {
            logger.Info("Changed notification {0}", notification.uniqueID);
            remoteNotificationManager.UpdateNotification(notification);
          }
        }
        // Example: with quiet hours from 22:00 to 07:00, a notification at 23:00 is recorded as
        // held back. The first cycle after 07:00 deletes that mark, IsAllowed now passes, and the
        // New message goes out. A change in severity or text alone does not resend to recipients
        // already notified.
        if (weighHeldBack)
          remoteNotificationManager.DeleteAllExcludedRecipients(notification.id);
        foreach (Recipient recipient in remoteNotificationManager.GetAllEnabledUnNotifiedRecipients(notification.id)) {
          // Report recipients get only the daily report. They are never recorded here, so they are
          // skipped again on every run.
          if (recipient.recipientType == RecipientType.Report)
            continue;
          bool allowed = IsAllowed(recipient, notification);
          if (allowed)
            Send(notification, recipient, MESSAGE_TYPE.New);
          // The recipient is recorded whether or not the message was sent; !allowed marks it as
          // held back, so DeleteAllExcludedRecipients can release it later.
          remoteNotificationManager.AddNotifiedRecipient(recipient.id, notification.id, !allowed);
        }
      }

      // Whatever was not matched above is no longer reported, so it gets a clear time and Cleared
      // messages.
      foreach (Notification notification in stored) {
        logger.Info("Cleared notification {0}", notification.uniqueID);
        notification.clearTime = DateTime.Now;
        remoteNotificationManager.ClearNotification(notification);
        // Held-back recipients are dropped first, so only those that received the New message get
        // the Cleared one.
        remoteNotificationManager.DeleteAllExcludedRecipients(notification.id);
        foreach (Recipient recipient in remoteNotificationManager.GetEnabledNotifiedRecipients(notification.id)) {
          if (recipient.enabled)
            Send(notification, recipient, MESSAGE_TYPE.Cleared);
        }
      }
    }

    /// <summary>
    /// A recipient gets a notification when it takes its severity (and suppressed ones when
    /// suppressed), no exclude filter matches its text and it is outside the recipient's quiet
    /// hours ("Do not receive notifications between" the off time and the on time).
    /// </summary>
    private bool IsAllowed(Recipient recipient, Notification notification) {
      // Only errors and warnings can pass; a notification of any other severity reaches no
      // recipient.
      if (!(notification.severity == WHS_Notification_Severity.WHS_ERROR && recipient.getsErrors) &&
          !(notification.severity == WHS_Notification_Severity.WHS_WARNING && recipient.getsWarnings))
        return false;
      if (notification.isSuppressed != 0 && !recipient.getsSuppressed)
        return false;
      // A filter matches as a case-insensitive substring of the header or the description. An
      // empty filter string matches every text, so it blocks all notifications for that recipient.
      foreach (string filter in remoteNotificationManager.GetAllFiltersByRecipient(recipient.id)) {
        if (notification.textHeader.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0 ||
            notification.textDescription.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
          return false;
      }
      if (recipient.notificationScheduleEnabled) {
        DateTime[] schedule = remoteNotificationManager.GetScheduleByRecipient(recipient.id);
        // Example: off 22:00 and on 07:00 wraps past midnight, so 23:30 and 06:59 are quiet and
        // 07:00 is not. Off 09:00 and on 17:00 is quiet from 09:00 up to 17:00. When off equals
        // on, neither test holds, so nothing is quiet.
        TimeSpan now = DateTime.Now.TimeOfDay, off = schedule[1].TimeOfDay, on = schedule[0].TimeOfDay;
        if (off <= on ? (now >= off && now < on) : (now >= off || now < on))
          return false;
      }
      return true;
    }

    private void Send(Notification notification, Recipient recipient, MESSAGE_TYPE type) {
      // The subject reads like "Cleared on <machine name>: <header>", or starts with the friendly
      // severity for a New message.
      string what = type == MESSAGE_TYPE.Cleared ? "Cleared" : Util.GetFriendlySeverity(notification.severity);
      NotificationMessage message = new NotificationMessage(type);
      message.subject = what + " on " + Environment.MachineName + ": " + notification.textHeader;
      message.body = what + ": " + notification.textHeader + Environment.NewLine + notification.textDescription;

      MessageHistory history = sender.Send(message, recipient);
      // Sender does not know the notification, so its severity and id are added here; report
      // histories keep the defaults.
      history.severity = notification.severity;
      history.notificationId = notification.id;
      remoteNotificationManager.AddMessageHistory(history);
    }

    /// <summary>
    /// Keeps a client notification for each posted client whose last completed backup is at least
    /// clientWarnThreshold (warning) or clientErrorThreshold (error) days old.
    /// </summary>
    private void CheckClients() {
      // Alerts are on only when the setting is exactly "1" and the license is not Lite. When they
      // are off, stored client notifications are left untouched and are still reported by
      // CheckNotifications.
      if (remoteNotificationManager.GetSettingValue("MacAlertsEnabled") != "1" || licenseManager.status == LicenseStatus.Lite)
        return;

      // A missing or non-numeric threshold throws, which ends the whole cycle in RunCycle.
      int warnDays = int.Parse(remoteNotificationManager.GetSettingValue("clientWarnThreshold"));
      int errorDays = int.Parse(remoteNotificationManager.GetSettingValue("clientErrorThreshold"));
      foreach (ClientStatus clientStatus in remoteNotificationManager.GetClientStatuses()) {
        // Example with warn 3 and error 7: 4.5 days gives a warning, 8 days an error, and 2 days
        // deletes the client's notification, which the next CheckNotifications then clears. A
        // client that has never completed a backup (DateTime.MinValue) is always past both
        // thresholds.
        double days = (DateTime.Now - clientStatus.BackupCompleteDate).TotalDays;
        if (days >= warnDays) {
          WHS_Notification_Severity severity = days >= errorDays ? WHS_Notification_Severity.WHS_ERROR : WHS_Notification_Severity.WHS_WARNING;
          remoteNotificationManager.UpdateClientNotification(new ClientNotification(clientStatus.ClientID, severity.ToString(), true, false));
        } else {
          remoteNotificationManager.DeleteClientNotificationByClientID(clientStatus.ClientID);
        }
      }
    }

    /// <summary>
    /// Once a day (DateLastReportSent) each enabled Report recipient gets the summary report.
    /// </summary>
    private void SendDailyReport() {
      // The report goes out on the first cycle of each calendar day. A report sent at 23:58 allows
      // another one on the 00:03 cycle.
      if (DateTime.Parse(remoteNotificationManager.GetSettingValue("DateLastReportSent"), CultureInfo.InvariantCulture).Date == DateTime.Today)
        return;

      clientBackupManager.Update();
      foreach (Recipient recipient in remoteNotificationManager.GetAllEnabledReportRecipients()) {
        if (recipient.recipientType != RecipientType.Report)
          continue;
        NotificationMessage message = new NotificationMessage(MESSAGE_TYPE.Report);
        message.subject = "Report for " + Environment.MachineName;
        // The HTML report starts with markup, which is how Mailer decides to send it as HTML.
        if (recipient.reportType == ReportType.Html)
          message.body = Util.GenerateHtmlReportBody(settings, remoteNotificationManager, clientBackupManager, licenseManager, false);
        else
          message.body = Util.GenerateTextReportBody(settings, remoteNotificationManager, clientBackupManager, licenseManager, false);
        remoteNotificationManager.AddMessageHistory(sender.Send(message, recipient));
      }
      // The date is stored only after the loop. If an exception escapes mid-loop, the next cycle
      // sends the report to every recipient again.
      remoteNotificationManager.UpdateSettingValue("DateLastReportSent", DateTime.Now.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Once a day, drops the message and notification history older than settings.historyRetentionPeriod days.
    /// </summary>
    private void PurgeHistory() {
      // Each purge keeps its own date and stores it right after it runs, so one failing does not
      // repeat the other.
      if (DateTime.Parse(remoteNotificationManager.GetSettingValue("DateLastPurgedMessageHistory"), CultureInfo.InvariantCulture).Date != DateTime.Today) {
        int purged = remoteNotificationManager.PurgeMessageHistory(settings.historyRetentionPeriod);
        logger.Info("Purged {0} messages", purged);
        remoteNotificationManager.UpdateSettingValue("DateLastPurgedMessageHistory", DateTime.Now.ToString(CultureInfo.InvariantCulture));
      }
      if (DateTime.Parse(remoteNotificationManager.GetSettingValue("DateLastPurgedNotificationHistory"), CultureInfo.InvariantCulture).Date != DateTime.Today) {
        int purged = remoteNotificationManager.PurgeNotificationHistory(settings.historyRetentionPeriod);
        logger.Info("Purged {0} notifications", purged);
        remoteNotificationManager.UpdateSettingValue("DateLastPurgedNotificationHistory", DateTime.Now.ToString(CultureInfo.InvariantCulture));
      }
    }

    /// <summary>
    /// When settings.updateCheck, stores what the update site offers for the About page.
    /// </summary>
    private void CheckForUpdate() {
      if (!settings.updateCheck)
        return;

      Version currentVersion = new Version(remoteNotificationManager.GetSettingValue("currentVersion"));
      UpdateInfo updateInfo = new UpdateInfo(serviceName);
      updateInfo.GetLatestVersion(currentVersion, licenseManager.licenseInfo.email, updateURL);
      // An update counts as available only when the offered version is strictly greater than the
      // current one.
      remoteNotificationManager.UpdateSettingValue("updateAvailable", updateInfo.version > currentVersion ? "1" : "0");
      remoteNotificationManager.UpdateSettingValue("updateVersion", updateInfo.version.ToString());
      remoteNotificationManager.UpdateSettingValue("updateDate", updateInfo.date.ToString(CultureInfo.InvariantCulture));
      remoteNotificationManager.UpdateSettingValue("updateMessage", updateInfo.message);
      remoteNotificationManager.UpdateSettingValue("updateLink", updateInfo.link);
    }

    private TimeSpan CycleInterval() {
      // An interval of 0 gives TimeSpan.Zero, which makes the timer fire once at once and then
      // never again, since a period of zero disables repeats.
      return TimeSpan.FromMinutes(settings.serviceUpdateInterval);
    }

    private void settingsWatcher_Changed(object sender, FileSystemEventArgs e) {
      logger.Info("Settings file change detected, reloading");
      lock (cycleLock) {
        try {
          licenseManager.Initialize();
          settings = Settings.Load(applicationFolder.Path);
          this.sender.settings = settings;
          this.sender.ReloadConfig(settings);
          SetLogLevel();
          // Restarting the timer puts the next cycle one full, possibly new, interval after the
          // reload.
          cycleTimer.Change(CycleInterval(), CycleInterval());
        } catch (Exception ex) {
          logger.ErrorException("Error during settings watcher reload: ", ex);
        }
      }
    }

    /// <summary>
    /// Sets up NLog as the console tab does, into RemoteNotificationService.log of the same logs folder.
    /// </summary>
    private void SetupLogging() {
      NLog.Config.LoggingConfiguration logConfig = new NLog.Config.LoggingConfiguration();
      NLog.Targets.FileTarget fileTarget = new NLog.Targets.FileTarget();
      logConfig.AddTarget("file", fileTarget);
      fileTarget.FileName = logPath + "RemoteNotificationService.log";
      fileTarget.Layout = "${longdate} ${level} :  ${message} ${exception:format=tostring}";
      fileTarget.ArchiveEvery = NLog.Targets.FileArchivePeriod.Day;
      fileTarget.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Rolling;
      fileTarget.ArchiveFileName = logPath + "RemoteNotificationService.{#}.log";
      fileTarget.MaxArchiveFiles = 9;
      // Only loggers whose names contain RemoteNotification are written. The Info global threshold
      // set next hides their Debug messages until SetLogLevel lowers it when settings.useDebug is
      // set.
      logConfig.LoggingRules.Add(new NLog.Config.LoggingRule("*RemoteNotification*", LogLevel.Debug, fileTarget));

      LogManager.Configuration = logConfig;
      LogManager.GlobalThreshold = LogLevel.Info;
    }

    private void SetLogLevel() {
      LogManager.GlobalThreshold = settings.useDebug ? LogLevel.Debug : LogLevel.Info;
    }
  }
}
