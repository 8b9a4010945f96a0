namespace VNotify
{
    /// <summary>
    /// A simple general purpose class for sending notifications to any valid recipient.
    /// </summary>
    public class AppNotificationClient : AppNotificationSwitchableClient
    {
        /// <summary>
        /// Basic useage AppNotificationClient which allows code to notify an appropriate recipient in a general purpose manner.
        /// </summary>
        public AppNotificationClient()
            : base(new AppNotificationSenderFactory<AppNotificationSender>())
        { }
    }
}
