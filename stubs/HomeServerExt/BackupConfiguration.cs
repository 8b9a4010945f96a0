// Stands in for the backup configuration of Windows Home Server (HomeServerExt, namespace
// Microsoft.HomeServer.BackupConfiguration): the server's client computers and their backup state,
// kept in WHSClientComputers.xml of the data directory (the current directory; stubs/HomeServerHost sets them).
using System;
using System.IO;
using System.Xml.Serialization;

namespace Microsoft.HomeServer.BackupConfiguration
{
    public enum ClientHealth { Unknown, Healthy, Warning, Error }

    public enum ClientJobStatus { Unknown, Success, Warning, Error, Running, Stopped }

    public class ClientComputer
    {
        public string Name;
        public ClientHealth Health;
        public ClientJobStatus LastStatus;
        // Windows FILETIME (UTC); 0 is never backed up.
        public long LastGoodBackup;

        [XmlIgnore]
        public DateTime LastGoodBackupTime
        {
            get { return DateTime.FromFileTime(LastGoodBackup); }
        }
    }

    public static class ClientComputers
    {
        public const string File = "WHSClientComputers.xml";

        public static ClientComputer[] GetAll()
        {
            if (!System.IO.File.Exists(File))
            {
                return new ClientComputer[0];
            }
            using (Stream stream = System.IO.File.OpenRead(File))
            {
                return (ClientComputer[])new XmlSerializer(typeof(ClientComputer[])).Deserialize(stream);
            }
        }
    }
}
