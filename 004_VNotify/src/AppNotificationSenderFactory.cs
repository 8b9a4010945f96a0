using System;

namespace VNotify
{
    /// <summary>
    /// Default IAppNotificationSenderFactory that produces an IAppNotification sender of default or specified type.
    /// </summary>
    /// <typeparam name="TSender">The specific IAppNotification sender to build. "new()" constrained so as to be instantiable.</typeparam>
    internal class AppNotificationSenderFactory<TSender> : IAppNotificationSenderFactory where TSender : IAppNotificationSender, new()
    {
        #region IAppNotificationSenderFactory Members

        /// <summary>
        /// Default IAppNotificationSenderFactory that produces an IAppNotification sender of default or specified type.
        /// </summary>
        /// <param name="apiKey"><see cref="IAppNotificationSender.ApiKey"/></param>
        /// <returns>Returns a Sender ready for send from your specified request</returns>
        public virtual IAppNotificationSender BuildSender(string apiKey)
        {
            // Same 4-character minimum as the recipient check, so a key that passes here also
            // passes Initialize on the built sender.
            if (string.IsNullOrEmpty(apiKey) || apiKey.Length < 4)
            {
                throw new ArgumentException("API Key");
            }

            // A new sender is built for every request, so no sender state or lock is shared
            // between calls through this factory.
            TSender returnSender = new TSender();
            returnSender.Initialize(apiKey);

            return returnSender;
        }

        #endregion
    }
}
