/*
 * Holds the last status that a client computer reported, as public fields that either constructor
 * fills once.
 */
using System;

namespace RemoteNotification.Common
{
    /// <summary>
    /// The last status a client computer posted, keyed by ClientID.
    /// </summary>
    public class ClientStatus
    {
        public string ClientID;
        public int ResultCode;
        public DateTime BackupCompleteDate;
        public string OSVersion;
        public DateTime DateOfLatestWarning;
        public string HostName;
        /// <summary>
        /// Stays default(DateTime), which is DateTime.MinValue, when the six-argument constructor
        /// is used.
        /// </summary>
        public DateTime LastUpdated;

        public ClientStatus(string clientID, int resultCode, DateTime backupCompleteDate, string osVersion,
            DateTime dateOfLatestWarning, string hostName)
        {
            ClientID = clientID;
            ResultCode = resultCode;
            BackupCompleteDate = backupCompleteDate;
            OSVersion = osVersion;
            DateOfLatestWarning = dateOfLatestWarning;
            HostName = hostName;
        }

        /// <summary>
        /// Chains to the six-argument constructor for the shared fields, then adds the time of the
        /// last update.
        /// </summary>
        public ClientStatus(string clientID, int resultCode, DateTime backupCompleteDate, string osVersion,
            DateTime dateOfLatestWarning, string hostName, DateTime lastUpdated)
            : this(clientID, resultCode, backupCompleteDate, osVersion, dateOfLatestWarning, hostName)
        {
            LastUpdated = lastUpdated;
        }
    }
}
