/*
 * Holds the access token, token secret and screen name that TwitterSender.SubmitPIN returns after
 * a user signs in with a PIN, as plain read/write properties. The empty constructor sets all three
 * to empty strings rather than null.
 */
namespace RemoteNotification.Common
{
    public class TwitterRecipient
    {
        private string _accessKey;
        private string _accessSecret;
        private string _screenName;

        public TwitterRecipient()
        {
            accessKey = string.Empty;
            accessSecret = string.Empty;
            screenName = string.Empty;
        }

        public TwitterRecipient(string token, string tokenSecret, string name)
        {
            accessKey = token;
            accessSecret = tokenSecret;
            screenName = name;
        }

        public string accessKey
        {
            get { return _accessKey; }
            set { _accessKey = value; }
        }

        public string accessSecret
        {
            get { return _accessSecret; }
            set { _accessSecret = value; }
        }

        public string screenName
        {
            get { return _screenName; }
            set { _screenName = value; }
        }

    }
}
