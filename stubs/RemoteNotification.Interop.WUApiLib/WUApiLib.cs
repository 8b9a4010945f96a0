// Stands in for the Windows Update Agent interop (RemoteNotification.Interop.WUApiLib): the update state of
// this machine's own updater, Debian's apt (unattended upgrades, dpkg's last install, apt's last list update,
// reboot-required flag).
using System;
using System.IO;

namespace RemoteNotification.Interop.WUApiLib
{
    public enum AutomaticUpdatesNotificationLevel { aunlDisabled = 1, aunlScheduledInstallation = 4 }

    public class AutomaticUpdatesSettings
    {
        public AutomaticUpdatesNotificationLevel NotificationLevel
        {
            get
            {
                const string file = "/etc/apt/apt.conf.d/20auto-upgrades";
                return File.Exists(file) && File.ReadAllText(file).Contains("APT::Periodic::Unattended-Upgrade \"1\"")
                    ? AutomaticUpdatesNotificationLevel.aunlScheduledInstallation : AutomaticUpdatesNotificationLevel.aunlDisabled;
            }
        }
    }

    // Dates in UTC, as the agent gives them.
    public class AutomaticUpdatesResults
    {
        public object LastInstallationSuccessDate
        {
            get { return File.GetLastWriteTimeUtc("/var/lib/dpkg/status"); }
        }

        public object LastSearchSuccessDate
        {
            get { return Directory.GetLastWriteTimeUtc("/var/lib/apt/lists"); }
        }
    }

    public class AutomaticUpdatesClass
    {
        public AutomaticUpdatesSettings Settings
        {
            get { return new AutomaticUpdatesSettings(); }
        }

        public AutomaticUpdatesResults Results
        {
            get { return new AutomaticUpdatesResults(); }
        }
    }

    public class SystemInformationClass
    {
        public bool RebootRequired
        {
            get { return File.Exists("/var/run/reboot-required"); }
        }
    }
}
