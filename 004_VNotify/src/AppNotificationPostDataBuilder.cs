/*
 * Turns an AppNotification and an API key into a URL-encoded form body for an HTTP POST. The
 * constructor checks the key and calls GetPostValues. GetPostValues maps each notification
 * property to a field name through AddNotificationValue. That helper runs fields listed in
 * specialConverters through their converter and all others through Convert.ToString, and drops
 * empty results. EncodedPostValues then joins the stored pairs with & and appends the credentials
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace VNotify
{
    /// <summary>
    /// Builds data to upload to the notification API via HTTP POST.
    /// </summary>
    class AppNotificationPostDataBuilder
    {
        private string apiKey = string.Empty;
        private Dictionary<string, string> notificationPostValues = new Dictionary<string, string>();

        #region Public Properties

        public string EncodedPostValues
        {
            get
            {
                List<string> encodedPairs = new List<string>();
                
                Func<string, string, string> encodeNoficationPair = (string KeyName, string Value) =>
                {
                    // Both the field name and the value are URL-encoded and wrapped as
                    // notification[name]; for example, title "Hi there" gives
                    // notification[title]=Hi+there, because HttpUtility.UrlEncode writes a space
                    // as +.
                    return "notification[" + HttpUtility.UrlEncode(KeyName) + "]=" + HttpUtility.UrlEncode(Value);
                };

                notificationPostValues.Keys.ToList().ForEach(k => encodedPairs.Add(encodeNoficationPair(k, notificationPostValues[k])));
                // The key pair is always appended last, after all notification pairs, and its
                // value is not passed through UrlEncode.
                encodedPairs.Add("user_credentials" + "=" + apiKey);

                // If every notification field was empty, the body holds only the user_credentials
                // pair.
                return string.Join("&", encodedPairs.ToArray());
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for a notification post builder.
        /// </summary>
        /// <param name="source">The notification which is to be uploaded.</param>
        /// <param name="apiKey">The API key required to validate your ability to send a notification via the API service.</param>
        /// <exception cref="ArgumentException">When your API key is invalid.</exception>
        public AppNotificationPostDataBuilder(AppNotification source, string apiKey)
        {
            // A key that is null, empty or shorter than four characters raises ArgumentException
            // before any values are built.
            if (apiKey == null || string.IsNullOrEmpty(apiKey) || apiKey.Length < 4)
            {
                throw new ArgumentException("Invalid API Key!");
            }

            this.apiKey = apiKey;

            // GetPostValues throws ArgumentNullException for a null source, so a builder is never
            // left without its values.
            this.notificationPostValues = GetPostValues(source);
        }

        #endregion

        #region Private Implementation
        
        private static Dictionary<string, string> GetPostValues(AppNotification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            Dictionary<string, string> postValues = new Dictionary<string, string>();

            // Dictionary.Add throws on a duplicate key, so each field name may be added only once
            // in this list.
            AddNotificationValue(postValues, "message", notification.Message);
            AddNotificationValue(postValues, "long_message", notification.LongMessage);
            AddNotificationValue(postValues, "title", notification.Title);
            AddNotificationValue(postValues, "long_message_preview", notification.LongMessagePreview);
            AddNotificationValue(postValues, "message_level", notification.MessageLevel);
            AddNotificationValue(postValues, "silent", notification.Silent);
            AddNotificationValue(postValues, "action_loc_key", notification.NotificationButtonText);
            AddNotificationValue(postValues, "run_command", notification.RunCommand);
            AddNotificationValue(postValues, "sound", notification.Sound);
            AddNotificationValue(postValues, "icon_url", notification.IconUrl);
            AddNotificationValue(postValues, "subtitle", notification.Subtitle);

            return postValues;
        }

        /// <summary>
        /// Gets a dictionary of special converters for notifications and their types with default delegates for those requiring special attention to ToString()
        /// </summary>
        private static Dictionary<string, Func<object, string>> specialConverters = new Dictionary<string, Func<object, string>>()
        {
            { "sound", (value) =>
                {
                    // The cast requires the value to be an AppNotificationSound; ClientDefault
                    // returns an empty string, so AddNotificationValue leaves the sound field out.
                    AppNotificationSound enumValue = (AppNotificationSound)value;

                    if (enumValue == AppNotificationSound.ClientDefault)
                    {
                        return string.Empty;
                    }

                    // Any other sound becomes its numeric value plus ".caf"; for example,
                    // MagicWave (4) gives "4.caf".
                    return ((int)value).ToString(CultureInfo.CurrentCulture) + ".caf";
                }
            }
        };

        private static void AddNotificationValue<TValue>(Dictionary<string, string> target, string key, TValue value)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentException("Invalid Key!");
            }

            string valueString = string.Empty;

            // Only "sound" has a converter; every other key goes through Convert.ToString with the
            // current culture, which turns a null value into an empty string.
            if (specialConverters.Keys.Contains(key))
            {
                valueString = specialConverters[key].Invoke(value);
            }
            else
            {
                valueString = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            
            // Empty strings are skipped, so unset properties never reach the POST body.
            if (!string.IsNullOrEmpty(valueString))
            {
                target.Add(key, valueString);
            }
        }

        #endregion
    }
}
