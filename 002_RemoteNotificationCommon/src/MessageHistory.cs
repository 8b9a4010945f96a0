/*
 * Holds one row of the message history: the message, who it went to, whether delivery worked and
 * which notification it belongs to. The second constructor rebuilds a row from stored columns and
 * turns the stored type and severity names back into enums.
 */
using System;
using Microsoft.HomeServer.SDK.Interop.v1;

namespace RemoteNotification.Common
{
    /// <summary>
    /// One sent (or failed) message, as stored in the MessageHistory table.
    /// </summary>
    public class MessageHistory
    {
        public int id;
        public NotificationMessage message;
        public string emailAddress;
        public string recipientType;
        public WHS_Notification_Severity severity;
        public DateTime sendTime;
        public bool isSuccess;
        public string errorText;
        public int recipientId;
        public int notificationId;

        /// <summary>
        /// Fields not passed here keep their defaults (id 0, sendTime DateTime.MinValue, isSuccess
        /// false) until the caller sets them.
        /// </summary>
        public MessageHistory(NotificationMessage message, int recipientId)
        {
            this.message = message;
            this.recipientId = recipientId;
        }

        /// <summary>
        /// messageType and severity are the names their ToString() stored.
        /// </summary>
        public MessageHistory(string subject, string body, string messageType, string emailAddress, string recipientType,
            string severity, DateTime sendTime, bool isSuccess, string errorText, int recipientId, int notificationId)
        {
            // Enum.Parse is case-sensitive, so "WHS_ERROR" parses but "whs_error" or a name
            // outside the enum throws ArgumentException; severity below is parsed the same way.
            message = new NotificationMessage((MESSAGE_TYPE)Enum.Parse(typeof(MESSAGE_TYPE), messageType));
            message.subject = subject;
            message.body = body;
            this.emailAddress = emailAddress;
            this.recipientType = recipientType;
            this.severity = (WHS_Notification_Severity)Enum.Parse(typeof(WHS_Notification_Severity), severity);
            this.sendTime = sendTime;
            this.isSuccess = isSuccess;
            this.errorText = errorText;
            this.recipientId = recipientId;
            this.notificationId = notificationId;
        }
    }
}
