/*
 * Holds a named set of SMTP connection values (host, port, and whether SSL and authentication are
 * used) as a plain data object. Its public properties only read and write private fields. The
 * empty constructor leaves null strings, port 0 and false flags.
 */
namespace RemoteNotification.Common
{
    public class SMTPPreset
    {
        private string _name;
        private string _SMTPhostname;
        private int _SMTPportNumber;
        private bool _useSMTPSSL;
        private bool _useSMTPAuth;

        public SMTPPreset() { }

        /// <summary>
        /// Sets all five values through the properties, so nothing is checked: a null host or a
        /// negative port is stored as given.
        /// </summary>
        public SMTPPreset(string name, string host, int port, bool useSSL, bool useAuth)
        {
            this.name = name;
            this.SMTPhostname = host;
            this.SMTPportNumber = port;
            this.useSMTPSSL = useSSL;
            this.useSMTPAuth = useAuth;
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string SMTPhostname
        {
            get { return _SMTPhostname; }
            set { _SMTPhostname = value; }
        }

        public int SMTPportNumber
        {
            get { return _SMTPportNumber; }
            set { _SMTPportNumber = value; }
        }

        public bool useSMTPSSL
        {
            get { return _useSMTPSSL; }
            set { _useSMTPSSL = value; }
        }

        public bool useSMTPAuth
        {
            get { return _useSMTPAuth; }
            set { _useSMTPAuth = value; }
        }

    }

}
