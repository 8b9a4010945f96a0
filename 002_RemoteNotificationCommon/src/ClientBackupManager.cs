using System;
using System.Collections.Generic;
using Microsoft.HomeServer.BackupConfiguration;

namespace RemoteNotification.Common
{
    /// <summary>
    /// The server's client computers and their last backup, read from the host on Update().
    /// </summary>
    public class ClientBackupManager
    {
        public List<ClientBackup> clientBackups = new List<ClientBackup>();

        public void Update()
        {
            List<ClientBackup> backups = new List<ClientBackup>();
            foreach (ClientComputer computer in ClientComputers.GetAll())
            {
                backups.Add(new ClientBackup(computer.Name, computer.Health, computer.LastStatus, computer.LastGoodBackupTime));
            }
            clientBackups = backups;
        }
    }

    /// <summary>
    /// One client computer's backup state. A computer never backed up has lastGoodBackupTime
    /// 1601-01-01 UTC in local time, the Windows FILETIME zero.
    /// </summary>
    public class ClientBackup
    {
        public string machineName;
        public ClientHealth health;
        public ClientJobStatus lastStatus;
        public DateTime lastGoodBackupTime;

        public ClientBackup(string machineName, ClientHealth health, ClientJobStatus lastStatus, DateTime lastGoodBackupTime)
        {
            this.machineName = machineName;
            this.health = health;
            this.lastStatus = lastStatus;
            this.lastGoodBackupTime = lastGoodBackupTime;
        }
    }
}
