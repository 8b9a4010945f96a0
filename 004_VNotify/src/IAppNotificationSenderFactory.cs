namespace VNotify
{
    /// <summary>
    /// An interface to abstract Sender creation for dynamic/switchable sender selection.
    /// </summary>
    public interface IAppNotificationSenderFactory
    {
        /// <summary>
        /// Called once for every recipient on each send. It should throw ArgumentException for an
        /// unusable key.
        /// </summary>
        IAppNotificationSender BuildSender(string apiKey);
    }
}
