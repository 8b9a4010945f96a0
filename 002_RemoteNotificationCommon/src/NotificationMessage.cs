namespace RemoteNotification.Common
{
    /// <summary>
    /// One message to send: its kind, subject and body.
    /// </summary>
    public class NotificationMessage
    {
        public MESSAGE_TYPE type;
        public string subject;
        public string body;

        public NotificationMessage(MESSAGE_TYPE type)
        {
            this.type = type;
        }
    }
}
