/*
 * Carries everything a mail sender needs: the sender's name and address, SMTP host, port,
 * credentials, SSL and authentication flags, and a service name. Each property passes straight
 * through to its private field with no checks, so an empty host, port 0 or null credentials are
 * kept as given. Settings creates one and sets port 25 on it. Sender passes it to the Mailer
 * constructor when the Sender is built and again on ReloadConfig. Settings is written with
 * XmlSerializer, so each public read/write property here, the password included, goes into
 * Settings.XML as element text.
 */
namespace RemoteNotification.Common
{
    public class SMTPSettings
    {
        private string _senderName;
        private string _senderAddress;
        private string _SMTPHostname;
        private int _SMTPPortnumber;
        private string _SMTPUsername;
        private string _SMTPPassword;
        private bool _useSMTPSSL;
        private bool _useSMTPAuth;
        private string _serviceName;
        
        /// <summary>
        /// Sets nothing itself, so every field starts at its default. XmlSerializer needs this
        /// parameterless form to rebuild the object when Settings is loaded.
        /// </summary>
        public SMTPSettings()
        {
        }

        public string senderName
        {
            get
            {
                return _senderName;
            }
            set
            {
                _senderName = value;
            }
        }

        public string senderAddress
        {
            get
            {
                return _senderAddress;
            }
            set
            {
                _senderAddress = value;
            }
        }

        public string SMTPHostname
        {
            get
            {
                return _SMTPHostname;
            }
            set
            {
                _SMTPHostname = value;
            }
        }

        public int SMTPPortnumber
        {
            get
            {
                return _SMTPPortnumber;
            }
            set
            {
                _SMTPPortnumber = value;
            }
        }

        public string SMTPUsername
        {
            get
            {
                return _SMTPUsername;
            }
            set
            {
                _SMTPUsername = value;
            }
        }

        public string SMTPPassword
        {
            get
            {
                return _SMTPPassword;
            }
            set
            {
                _SMTPPassword = value;
            }
        }

        public bool useSMTPSSL
        {
            get
            {
                return _useSMTPSSL;
            }
            set
            {
                _useSMTPSSL = value;
            }
        }

        public bool useSMTPAuth
        {
            get
            {
                return _useSMTPAuth;
            }
            set
            {
                _useSMTPAuth = value;
            }
        }

        public string serviceName
        {
            get
            {
                return _serviceName;
            }
            set
            {
                _serviceName = value;
            }
        }
    }
}
