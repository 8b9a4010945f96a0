using System;
using Microsoft.HomeServer.SDK.Interop.v1;

namespace RemoteNotification.Common
{
    /// <summary>
    /// A host notification as stored in the Notifications table. An uncleared one has clearTime
    /// DateTime.MinValue.
    /// </summary>
    public class Notification
    {
        public int id;
        public string uniqueID;
        public WHS_Notification_Type type;
        public WHS_Notification_Severity severity;
        public int isSuppressed;
        public string textHeader;
        public string textDescription;
        public DateTime createTime;
        public DateTime clearTime;
        public bool isCleared;

        /// <summary>
        /// type and severity are the names their ToString() stored.
        /// </summary>
        public Notification(string uniqueID, string type, string severity, int isSuppressed, string textHeader,
            string textDescription, DateTime createTime, DateTime clearTime, bool isCleared)
        {
            this.uniqueID = uniqueID;
            this.type = (WHS_Notification_Type)Enum.Parse(typeof(WHS_Notification_Type), type);
            this.severity = (WHS_Notification_Severity)Enum.Parse(typeof(WHS_Notification_Severity), severity);
            this.isSuppressed = isSuppressed;
            this.textHeader = textHeader;
            this.textDescription = textDescription;
            this.createTime = createTime;
            this.clearTime = clearTime;
            this.isCleared = isCleared;
        }
    }
}
