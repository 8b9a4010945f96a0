/*
 * Holds one notification recipient's settings: a delivery type plus the fields each type uses,
 * namely an email-style username and hostname, Twitter credentials, Growl for Windows host details
 * or a push service key. The recipient type decides which group of fields matters: Equals compares
 * only that group, and FriendlyName picks a display value from it. Constructors set the report
 * type to Text and the push type to Prowl, and the string constructor splits an address and parses
 * the type name. Nothing here checks that the fields fit together, so callers must fill the group
 * their chosen type reads.
 */
using System;

namespace RemoteNotification.Common
{
    public class Recipient
    {
        private bool _enabled;
        private RecipientType _type;
        private String _username;
        private String _hostname;
        private bool _getsErrors;
        private bool _getsWarnings;
        private bool _getsSuppressed;
        private int _id;
        private bool _isDeleted;
        private ReportType _reportType;
        private bool _notificationSchedule;

        // Twitter
        private String _twitterAccessKey;
        private String _twitterAccessSecret;
        private String _twitterScreenName;

        private bool _twitterUseDirectMessage;
        private String _twitterDirectMessage;

        //Growl for Windows
        private String _growlForWindowsHostname;
        private String _growlForWindowsPassword;
        private int _growlForWindowsPort;

        // Push
        private String _pushAPIKey;
        private PushType _pushType;
        private String _pushFriendlyName;

        /// <summary>
        /// Gives a disabled email recipient that gets errors only and has no address yet; username
        /// and hostname stay null until set.
        /// </summary>
        public Recipient()
        {
            enabled = false;
            recipientType = RecipientType.Email;
            username = null;
            hostname = null;
            getsErrors = true;
            getsWarnings = false;
            getsSuppressed = false;
            isDeleted = false;
            reportType = ReportType.Text;
            notificationScheduleEnabled = false;
            pushType = PushType.Prowl;
        }

        /// <summary>
        /// Sets only the type, report type and push type. Every other field keeps its language
        /// default, so enabled and all three gets-flags are false, including getsErrors, unlike the
        /// parameterless constructor.
        /// </summary>
        public Recipient(RecipientType type)
        {
            recipientType = type;
            reportType = ReportType.Text;
            pushType = PushType.Prowl;
        }

        /// <summary>
        /// type must name a RecipientType member, matched case-sensitively, or Enum.Parse throws
        /// ArgumentException. The address is split by parseEmailAddress, and all flags stay false.
        /// </summary>
        public Recipient(String emailAddress, String type)
        {
            recipientType = (RecipientType)Enum.Parse(typeof(RecipientType), type);
            reportType = ReportType.Text;
            parseEmailAddress(emailAddress);
            pushType = PushType.Prowl;
        }

        /// <summary>
        /// Builds a recipient from explicit flags and address parts; isDeleted and the schedule
        /// flag always start false here.
        /// </summary>
        public Recipient(bool isEnabled, RecipientType recipientType, String user, String host, bool errors, bool warnings, bool suppressed)
        {
            enabled = isEnabled;
            this.recipientType = recipientType;
            username = user;
            hostname = host;
            getsErrors = errors;
            getsWarnings = warnings;
            getsSuppressed = suppressed;
            isDeleted = false;
            reportType = ReportType.Text;
            notificationScheduleEnabled = false;
            pushType = PushType.Prowl;
        }

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public RecipientType recipientType
        {
            get { return _type; }
            set { _type = value; }
        }

        public String username
        {
            get { return _username; }
            set { _username = value; }
        }

        public String hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }

        public String EmailAddress { get { return username + "@" + hostname; } }

        public bool getsErrors
        {
            get { return _getsErrors; }
            set { _getsErrors = value; }
        }

        public bool getsWarnings
        {
            get { return _getsWarnings; }
            set { _getsWarnings = value; }
        }

        public bool getsSuppressed
        {
            get { return _getsSuppressed; }
            set { _getsSuppressed = value; }
        }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool isDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public ReportType reportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }

        public bool notificationScheduleEnabled
        {
            get { return _notificationSchedule; }
            set { _notificationSchedule = value; }
        }

        public String TwitterAccessKey
        {
            get { return _twitterAccessKey; }
            set { _twitterAccessKey = value; }
        }

        public String TwitterAccessSecret
        {
            get { return _twitterAccessSecret; }
            set { _twitterAccessSecret = value; }
        }

        public String TwitterScreenName
        {
            get { return _twitterScreenName; }
            set { _twitterScreenName = value; }
        }

        public bool TwitterUseDirectMessage
        {
            get { return _twitterUseDirectMessage; }
            set { _twitterUseDirectMessage = value; }
        }

        public String TwitterDirectMessageRecipient
        {
            get { return _twitterDirectMessage; }
            set { _twitterDirectMessage = value; }
        }

        public String GrowlForWindowsHostname
        {
            get { return _growlForWindowsHostname; }
            set { _growlForWindowsHostname = value; }
        }

        public String GrowlForWindowsPassword
        {
            get { return _growlForWindowsPassword; }
            set { _growlForWindowsPassword = value; }
        }

        public int GrowlForWindowsPort
        {
            get { return _growlForWindowsPort; }
            set { _growlForWindowsPort = value; }
        }

        public String pushAPIKey
        {
            get { return _pushAPIKey; }
            set { _pushAPIKey = value; }
        }

        public PushType pushType
        {
            get { return _pushType; }
            set { _pushType = value; }
        }

        public String pushFriendlyName
        {
            get { return _pushFriendlyName; }
            set { _pushFriendlyName = value; }
        }

        /// <summary>
        /// Overloads rather than overrides object.Equals, so code that calls object.Equals does not
        /// reach this method. Recipients of different types are never equal; within a type only the
        /// fields that identify that kind of recipient are compared.
        /// </summary>
        public bool Equals(Recipient a)
        {
            if (this.recipientType == a.recipientType)
            {
                switch (this.recipientType)
                {
                    case RecipientType.Twitter:
                        // A Twitter recipient is identified by its access key and secret pair,
                        // compared with case-sensitive ordinal string equality; the screen name
                        // plays no part.
                        if (this.TwitterAccessKey == a.TwitterAccessKey && this.TwitterAccessSecret == a.TwitterAccessSecret)
                        {
                            return true;
                        }
                        return false;
                    case RecipientType.GrowlForWindows:
                        // Hostnames compare case-insensitively, and both must be non-null or
                        // ToLower throws. Port and password are not compared.
                        if (this.GrowlForWindowsHostname.ToLower() == a.GrowlForWindowsHostname.ToLower())
                        {
                            return true;
                        }
                        return false;
                    case RecipientType.Push:
                        // Both the push service and the API key must match, so the same key on two
                        // push services counts as two recipients.
                        if (this.pushType == a.pushType)
                        {
                            if (this.pushAPIKey == a.pushAPIKey)
                            {
                                return true;
                            }
                        }
                        return false;
                    default:
                        if (this.EmailAddress.ToLower() == a.EmailAddress.ToLower())
                        {
                            return true;
                        }
                        return false;
                }
            }
            return false;
        }

        public String FriendlyName
        {
            get
            {
                // Email-style types, and any type not listed, show the joined address; the other
                // types show their own field, which is null if it was never set.
                switch (recipientType)
                {
                    case RecipientType.Email:
                        return EmailAddress;
                    case RecipientType.SMS:
                        return EmailAddress;
                    case RecipientType.Report:
                        return EmailAddress;
                    case RecipientType.Twitter:
                        return TwitterScreenName;
                    case RecipientType.GrowlForWindows:
                        return GrowlForWindowsHostname;
                    case RecipientType.Push:
                        return pushFriendlyName;
                    default:
                        return EmailAddress;
                }

            }
        }

        /// <summary>
        /// Expects at least one '@': without one, index 1 throws IndexOutOfRangeException. With
        /// more than one, text after the second '@' is dropped, so "a@b@c" gives username "a" and
        /// hostname "b".
        /// </summary>
        private void parseEmailAddress(String emailAddress)
        {
            username = emailAddress.Split('@')[0];
            hostname = emailAddress.Split('@')[1];
        }
    }
}
