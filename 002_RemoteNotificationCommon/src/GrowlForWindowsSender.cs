using Growl.Connector;

namespace RemoteNotification.Common
{
    /// <summary>
    /// Registers the application and its one notification type with the recipient's Growl host
    /// before every send, so a Growl restarted since the last send still knows them; a Growl error
    /// answer throws so Sender records it as a failed delivery.
    /// </summary>
    public class GrowlForWindowsSender
    {
        private const string applicationName = "Remote Notification";
        private const string notificationType = "Health Notification";

        public void SendMessage(NotificationMessage message, Recipient recipient)
        {
            GrowlConnector growl = new GrowlConnector(recipient.GrowlForWindowsPassword, recipient.GrowlForWindowsHostname, recipient.GrowlForWindowsPort);
            growl.Register(applicationName, notificationType);
            growl.Notify(applicationName, notificationType, message.subject, message.body);
        }
    }
}
