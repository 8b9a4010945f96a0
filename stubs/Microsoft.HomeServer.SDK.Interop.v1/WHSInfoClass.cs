// Stands in for WHSInfoClass of the Windows Home Server SDK interop: application folders in the host's own form
// (D:\folders\{GUID}, a literal name in the data directory, the current directory) and the server's health
// notifications, kept in WHSNotifications.xml of the data directory (stubs/HomeServerHost sets them), with
// their registered sinks in WHSNotificationSinks.txt.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Microsoft.HomeServer.SDK.Interop.v1
{
    public class NotificationInfo
    {
        public string UniqueID;
        public WHS_Notification_Type Type;
        public WHS_Notification_Severity Severity;
        public int IsSuppressed;
        public string textHeader;
        public string textDescription;
    }

    public class WHSInfoClass
    {
        public const string NotificationsFile = "WHSNotifications.xml";
        const string SinksFile = "WHSNotificationSinks.txt";
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(NotificationInfo[]));

        class ApplicationFolder : IApplicationFolder
        {
            public string Path { get; set; }
        }

        string applicationName;
        readonly List<INotificationCallback> callbacks = new List<INotificationCallback>();
        Dictionary<string, NotificationInfo> known;
        Timer timer;
        int rank;

        public void Init(string applicationName)
        {
            this.applicationName = applicationName;
        }

        static string FolderPath(Guid guid)
        {
            return @"D:\folders\" + guid.ToString("B").ToUpperInvariant();
        }

        public IApplicationFolder GetApplicationFolder(Guid guid)
        {
            if (!Directory.Exists(FolderPath(guid)))
            {
                throw new COMException("Application folder not found: " + guid.ToString("B"));
            }
            return new ApplicationFolder { Path = FolderPath(guid) };
        }

        // Creates the folder and the host's registry record of it (its Path value).
        public IApplicationFolder CreateApplicationFolder(Guid guid, string name)
        {
            Directory.CreateDirectory(FolderPath(guid));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WHSA\Services\" + guid.ToString() + @"\ApplicationFolder"))
            {
                key.SetValue("Path", FolderPath(guid));
            }
            return new ApplicationFolder { Path = FolderPath(guid) };
        }

        public NotificationInfo[] GetNotifications()
        {
            if (!File.Exists(NotificationsFile))
            {
                return new NotificationInfo[0];
            }
            using (Stream stream = File.OpenRead(NotificationsFile))
            {
                return (NotificationInfo[])serializer.Deserialize(stream);
            }
        }

        // The callback gets NotificationChanged, on a timer thread, for each notification added, changed or
        // removed since registration; a removed one comes with its last values and is gone from GetNotifications().
        // As on the host, sinks hear of a change in the order they registered, across processes: the live
        // registrations are listed in WHSNotificationSinks.txt, and the n-th polls at n quarters past each second.
        public void RegisterForNotifications(INotificationCallback callback)
        {
            lock (callbacks)
            {
                callbacks.Add(callback);
                if (timer == null)
                {
                    known = Index(GetNotifications());
                    List<string> sinks = new List<string>(File.Exists(SinksFile) ? File.ReadAllLines(SinksFile) : new string[0]);
                    sinks.RemoveAll(pid => !Alive(pid));
                    rank = Math.Min(sinks.Count, 3);
                    sinks.Add(Process.GetCurrentProcess().Id.ToString());
                    File.WriteAllLines(SinksFile, sinks.ToArray());
                    timer = new Timer(Poll, null, Delay(), Timeout.Infinite);
                }
            }
        }

        static bool Alive(string pid)
        {
            try
            {
                return !Process.GetProcessById(int.Parse(pid)).HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }

        int Delay()
        {
            int delay = (rank * 250 - DateTime.Now.Millisecond + 1000) % 1000;
            return delay < 100 ? delay + 1000 : delay;
        }

        static Dictionary<string, NotificationInfo> Index(NotificationInfo[] notifications)
        {
            Dictionary<string, NotificationInfo> index = new Dictionary<string, NotificationInfo>();
            foreach (NotificationInfo n in notifications)
            {
                index[n.UniqueID] = n;
            }
            return index;
        }

        static bool Same(NotificationInfo a, NotificationInfo b)
        {
            return a.Type == b.Type && a.Severity == b.Severity && a.IsSuppressed == b.IsSuppressed
                && a.textHeader == b.textHeader && a.textDescription == b.textDescription;
        }

        void Poll(object state)
        {
            lock (callbacks)
            {
                DateTime time = DateTime.Now;
                DateTime second = time.AddMilliseconds(-time.Millisecond);
                Dictionary<string, NotificationInfo> now = null;
                try
                {
                    // A change written in this second waits for the next, so that every sink sees it after the earlier ones.
                    if (File.GetLastWriteTime(NotificationsFile) < second)
                    {
                        now = Index(GetNotifications());
                    }
                }
                catch (Exception)
                {
                    // the file is being written; read it on the next tick
                }
                timer.Change(Delay(), Timeout.Infinite);
                if (now == null)
                {
                    return;
                }
                List<NotificationInfo> changed = new List<NotificationInfo>();
                foreach (NotificationInfo n in now.Values)
                {
                    NotificationInfo old;
                    if (!known.TryGetValue(n.UniqueID, out old) || !Same(old, n))
                    {
                        changed.Add(n);
                    }
                }
                foreach (NotificationInfo n in known.Values)
                {
                    if (!now.ContainsKey(n.UniqueID))
                    {
                        changed.Add(n);
                    }
                }
                known = now;
                foreach (NotificationInfo n in changed)
                {
                    foreach (INotificationCallback callback in callbacks)
                    {
                        callback.NotificationChanged(n.UniqueID, n.Type, n.Severity, n.IsSuppressed, n.textHeader, n.textDescription,
                            string.Empty, string.Empty, string.Empty);
                    }
                }
            }
        }
    }
}
