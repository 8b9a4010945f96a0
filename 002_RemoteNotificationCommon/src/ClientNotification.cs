using System;
using Microsoft.HomeServer.SDK.Interop.v1;

namespace RemoteNotification.Common
{
    /// <summary>
    /// The notification state of one client computer, keyed by ClientID.
    /// </summary>
    public class ClientNotification
    {
        public string ClientID;
        public WHS_Notification_Severity Severity;
        public bool IsActive;
        public bool IsSuppressed;

        /// <summary>
        /// severity is the name its ToString() stored.
        /// </summary>
        public ClientNotification(string clientID, string severity, bool isActive, bool isSuppressed)
        {
            ClientID = clientID;
            Severity = (WHS_Notification_Severity)Enum.Parse(typeof(WHS_Notification_Severity), severity);
            IsActive = isActive;
            IsSuppressed = isSuppressed;
        }
    }
}
