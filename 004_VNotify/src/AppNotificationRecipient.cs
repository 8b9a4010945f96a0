using System;

namespace VNotify
{
    /// <summary>
    /// Represents a recipient for an AppNotification that must be authenticated by API Key.
    /// </summary>
    [Serializable]
    public class AppNotificationRecipient
    {
        /// <summary>
        /// Constructor for a notifcation recipient that does not require a name for notification originator recognition.
        /// </summary>
        /// <param name="apiKey"><see cref="ApiKey"/></param>
        /// <exception cref="ArgumentException">When the provided API Key does not match a necessary format requirement.</exception>
        public AppNotificationRecipient(string apiKey)
        {
            SetValidateAPIKey(apiKey);
        }

        /// <summary>
        /// Constructor for a notification recipient that requires a friendly name for notification originator recognition.
        /// </summary>
        /// <param name="name"><see cref="Name"/></param>
        /// <param name="apiKey"><see cref="ApiKey"/></param>
        /// <exception cref="ArgumentException">When an invalid name object is provided, or where the API Key does not match a necessary format requirement.</exception>
        public AppNotificationRecipient(string name, string apiKey)
        {
            // Only null is rejected, so an empty name is accepted and stored as given.
            if (name == null)
            {
                throw new ArgumentException("Invalid Name");
            }

            Name = name;

            SetValidateAPIKey(apiKey);
        }

        /// <summary>
        /// A friendly display name associated with this notification recipient inside API Notifications for ease of management.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The API KEY generated in the desired recipient's client application to receive notifications. 
        /// </summary>
        public string ApiKey { get; private set; }

        /// <summary>
        /// Shared rule for both constructors: the key must be non-null and at least 4 characters,
        /// so "abc" fails and "abcd" passes. This is the same minimum the factory, sender and post
        /// builder check again later.
        /// </summary>
        private void SetValidateAPIKey(string apiKey)
        {
            if (string.IsNullOrEmpty(apiKey) || apiKey.Length < 4)
            {
                throw new ArgumentException("Invalid API Key!");
            }

            // Set only after validation passes, so a rejected key never leaves a partly built
            // recipient.
            ApiKey = apiKey;
        }
    }
}
