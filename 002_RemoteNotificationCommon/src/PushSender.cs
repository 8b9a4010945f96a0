using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using VNotify;

namespace RemoteNotification.Common
{
    /// <summary>
    /// Sends a message to a push recipient through the service of its pushType, with the recipient's
    /// API key: Push through VNotify (address: its VNotifyServiceUrl key), Prowl, Toasty and NMA through
    /// their public web APIs. Each address is an appSettings key, the service's own address when unset.
    /// A failure throws.
    /// </summary>
    public class PushSender
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private const string application = "Remote Notification";
        private static readonly string ProwlUrl = ConfigurationManager.AppSettings["ProwlServiceUrl"] ?? "https://api.prowlapp.com/publicapi/add";
        private static readonly string ToastyUrl = ConfigurationManager.AppSettings["ToastyServiceUrl"] ?? "http://api.supertoasty.com/notify/";
        private static readonly string NMAUrl = ConfigurationManager.AppSettings["NMAServiceUrl"] ?? "https://www.notifymyandroid.com/publicapi/notify";

        public void SendMessage(NotificationMessage message, Recipient recipient)
        {
            logger.Debug("sending {0} message to {1}", recipient.pushType, recipient.pushFriendlyName);
            if (recipient.pushType == PushType.Push)
            {
                new AppNotificationClient().Send(new AppNotification(message.body) { Title = message.subject }, new AppNotificationRecipient(recipient.pushAPIKey));
                return;
            }
            using (WebClient client = new WebClient())
            {
                if (recipient.pushType == PushType.Toasty)
                {
                    // Toasty takes the device ID (the API key) in the path and the text in the query.
                    client.QueryString = new NameValueCollection { { "title", message.subject }, { "text", message.body }, { "sender", application } };
                    client.DownloadString(ToastyUrl + WebUtility.UrlEncode(recipient.pushAPIKey));
                    return;
                }
                NameValueCollection fields = new NameValueCollection { { "apikey", recipient.pushAPIKey }, { "application", application }, { "event", message.subject }, { "description", message.body } };
                string reply = Encoding.UTF8.GetString(client.UploadValues(recipient.pushType == PushType.Prowl ? ProwlUrl : NMAUrl, fields));
                // Prowl and NMA answer <success code="200" .../> or <error code="...">reason</error>.
                if (!reply.Contains("<success"))
                {
                    throw new WebException(recipient.pushType + " refused the message: " + reply);
                }
            }
        }
    }
}
