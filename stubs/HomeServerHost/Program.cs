// Stands in for the Windows Home Server host itself: sets the host state that the stand-ins of its SDK
// (WHSInfoClass, WHS) and of HomeServerExt (ClientComputers) read, in files of the data directory.
// Run it in the data directory (the current directory):
//   mono HomeServerHost.exe add    ID TYPE SEVERITY SUPPRESSED HEADER DESCRIPTION   a new health notification
//   mono HomeServerHost.exe change ID TYPE SEVERITY SUPPRESSED HEADER DESCRIPTION   new values of notification ID
//   mono HomeServerHost.exe clear  ID                                               removes notification ID
//   mono HomeServerHost.exe client NAME HEALTH STATUS LASTGOODBACKUP                adds or sets a client computer
//   mono HomeServerHost.exe domain URL                                              the Remote Access domain name
// TYPE: WHS_SYSTEM | WHS_ADDIN; SEVERITY: WHS_INFO | WHS_WARNING | WHS_ERROR; SUPPRESSED: 0 | 1;
// HEALTH: Unknown | Healthy | Warning | Error; STATUS: Unknown | Success | Warning | Error | Running | Stopped;
// LASTGOODBACKUP: a local date and time ("2024-05-01 03:00") or "never".
// Files: WHSNotifications.xml, WHSClientComputers.xml, WHSDomainName.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Microsoft.HomeServer.BackupConfiguration;
using Microsoft.HomeServer.SDK.Interop.v1;

namespace HomeServerHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : string.Empty;
            if ((verb == "add" || verb == "change") && args.Length == 7)
            {
                List<NotificationInfo> notifications = new List<NotificationInfo>(new WHSInfoClass().GetNotifications());
                int i = notifications.FindIndex(n => n.UniqueID == args[1]);
                if ((verb == "add") != (i < 0))
                {
                    return Fail(verb == "add" ? "Notification " + args[1] + " exists already." : "No notification " + args[1] + ".");
                }
                NotificationInfo notification = new NotificationInfo
                {
                    UniqueID = args[1],
                    Type = (WHS_Notification_Type)Enum.Parse(typeof(WHS_Notification_Type), args[2], true),
                    Severity = (WHS_Notification_Severity)Enum.Parse(typeof(WHS_Notification_Severity), args[3], true),
                    IsSuppressed = int.Parse(args[4]),
                    textHeader = args[5],
                    textDescription = args[6]
                };
                if (i < 0) { notifications.Add(notification); } else { notifications[i] = notification; }
                Save(WHSInfoClass.NotificationsFile, notifications.ToArray());
            }
            else if (verb == "clear" && args.Length == 2)
            {
                List<NotificationInfo> notifications = new List<NotificationInfo>(new WHSInfoClass().GetNotifications());
                if (notifications.RemoveAll(n => n.UniqueID == args[1]) == 0)
                {
                    return Fail("No notification " + args[1] + ".");
                }
                Save(WHSInfoClass.NotificationsFile, notifications.ToArray());
            }
            else if (verb == "client" && args.Length == 5)
            {
                List<ClientComputer> clients = new List<ClientComputer>(ClientComputers.GetAll());
                clients.RemoveAll(c => c.Name == args[1]);
                clients.Add(new ClientComputer
                {
                    Name = args[1],
                    Health = (ClientHealth)Enum.Parse(typeof(ClientHealth), args[2], true),
                    LastStatus = (ClientJobStatus)Enum.Parse(typeof(ClientJobStatus), args[3], true),
                    LastGoodBackup = args[4] == "never" ? 0 : DateTime.Parse(args[4], CultureInfo.InvariantCulture).ToFileTime()
                });
                Save(ClientComputers.File, clients.ToArray());
            }
            else if (verb == "domain" && args.Length == 2)
            {
                File.WriteAllText("WHSDomainName.txt", args[1]);
            }
            else
            {
                return Fail("Usage: HomeServerHost add|change ID TYPE SEVERITY SUPPRESSED HEADER DESCRIPTION | clear ID"
                    + " | client NAME HEALTH STATUS LASTGOODBACKUP|never | domain URL");
            }
            return 0;
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }

        // Written aside and moved in, so a reader never sees half a file.
        static void Save<T>(string file, T value)
        {
            using (Stream stream = File.Create(file + ".tmp"))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
            if (File.Exists(file)) { File.Replace(file + ".tmp", file, null); } else { File.Move(file + ".tmp", file); }
        }
    }
}
