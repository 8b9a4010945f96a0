using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace VNotify
{
    /// <summary>
    /// Base class for sending notifications to the API framework.
    /// </summary>
    internal class AppNotificationSender : IAppNotificationSender
    {
        /// <summary>
        /// Overwritten with a copy on every send while the lock is held, so it only holds the last
        /// notification sent.
        /// </summary>
        private AppNotification currentNotification = new AppNotification();
        private object notificationSendLock = new object();

        /// <summary>
        /// The appSettings key VNotifyServiceUrl points the sender at another address than the service's own.
        /// </summary>
        private static readonly string ServiceUrl = ConfigurationManager.AppSettings["VNotifyServiceUrl"];

        #region IAppNotificationSender Members

        /// <summary>
        /// The callers API Key.
        /// </summary>
        public string ApiKey { get; private set; }

        /// <summary>
        /// Initializs this instance of an AppNotificationSender with your desired APIKey.
        /// </summary>
        /// <param name="apiKey">Your API Key <see cref="ApiKey"/></param>
        public void Initialize(string apiKey)
        {
            if (string.IsNullOrEmpty(apiKey) || apiKey.Length < 4)
            {
                throw new ArgumentException("API Key Invalid");
            }

            ApiKey = apiKey;
        }

        /// <summary>
        /// Sends a notification to the API framework for delivery.
        /// </summary>
        /// <param name="source">The notification to be sent.</param>
        /// <exception cref="ArgumentNullException">When the notification is not specified.</exception>
        /// <exception cref="WebException">When the API server returns a negative response.</exception>
        public void SendNotification(AppNotification source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            SendNotificationWork(source);
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// Implementation to send a specific notification to the notification service.
        /// </summary>
        /// <param name="originalSource">The original source notification which should be delivered.</param>
        private void SendNotificationWork(AppNotification originalSource)
        {
            if (originalSource == null)
            {
                throw new ArgumentNullException("originalSource");
            }

            // This is now the critical code block that may not be enterred by any other thread.
            Monitor.Enter(notificationSendLock);
            try
            {
                // always operate on an isolated copy of the source notification
                currentNotification = originalSource.DeepCopy();

                AppNotificationPostDataBuilder packageBuilder = new AppNotificationPostDataBuilder(currentNotification, ApiKey);

                UriBuilder notificationServiceUri = new UriBuilder
                {
                    Scheme = Uri.UriSchemeHttps,
                    Host = "www.appnotifications.com",
                    Path = "/account/notifications.xml"
                };

                // POST to the uploader actions in the API used to trigger subsequent notifications.
                HttpWebRequest newHttpRequest = WebRequest.Create(String.IsNullOrEmpty(ServiceUrl) ? notificationServiceUri.Uri : new Uri(ServiceUrl)) as HttpWebRequest;

                newHttpRequest.Method = "POST";
                newHttpRequest.ContentType = "application/x-www-form-urlencoded";
                newHttpRequest.UserAgent = "AppNotifications RNotify";

                // ContentLength must equal the UTF-8 byte count, not the string length, or the
                // request body is cut short or never finishes.
                byte[] buffer = Encoding.UTF8.GetBytes(packageBuilder.EncodedPostValues);
                newHttpRequest.ContentLength = buffer.Length;

                using (Stream requestStream = newHttpRequest.GetRequestStream())
                {
                    requestStream.Write(buffer, 0, buffer.Length);
                }

                // For most error statuses GetResponse itself throws WebException, so the check
                // below only sees other non-error responses.
                using (HttpWebResponse returnResponse = newHttpRequest.GetResponse() as HttpWebResponse)
                {
                    // 200 = OK, 202 = Accepted. Any other status is treated as a failure.
                    if (returnResponse == null || (returnResponse.StatusCode != HttpStatusCode.OK && returnResponse.StatusCode != HttpStatusCode.Accepted))
                    {
                        throw new WebException(String.Format(CultureInfo.CurrentCulture, "Negative response from server: {0}", returnResponse.StatusCode.ToString()));
                    }
                }
            }
            finally
            {
                // Runs even when the request throws, so the lock is never left held.
                Monitor.Exit(notificationSendLock);
            }
        }
        #endregion
    }
}
