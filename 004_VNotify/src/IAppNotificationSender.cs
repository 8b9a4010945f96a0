namespace VNotify
{
    /// <summary>
    /// An interface to represent objects responsible for delivering notifications to app notifications service.
    /// </summary>
    public interface IAppNotificationSender
    {
        string ApiKey { get; }
        /// <summary>
        /// Called once by the factory before SendNotification. The default sender rejects keys
        /// shorter than 4 characters.
        /// </summary>
        void Initialize(string apiKey);

        void SendNotification(AppNotification source);
    }
}
