/*
 * Holds the service's configuration and moves it to and from a Settings.XML file in a given folder
 * using XmlSerializer. The constructor supplies the defaults that Load returns when the file is
 * missing or unreadable. XmlSerializer also runs the constructor before it fills properties from
 * the file, so any element missing from a stored file keeps its default. Load retries while the
 * file is in use. Save overwrites the file and reports success as a bool instead of throwing.
 * Every public property passes straight through to its private field with no range checks.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using NLog;
using System.Threading;

namespace RemoteNotification.Common
{
    public class Settings
    {
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public Settings()
        {
            settingsVersion = new System.Version("1.5.2");
            firstLoad = true;
            serviceEnabled = true;
            updateCheck = true;
            RSSEnabled = false;
            RSSAuth = false;
            cleanOnUninstall = false;
            notificationWindow = 60;
            serviceUpdateInterval = 15;
            historyRetentionPeriod = 180;
            smtpSettings = new SMTPSettings();
            // Only the port gets a default. The rest of SMTPSettings starts with null strings and
            // false flags. Port 25 is the standard SMTP port.
            smtpSettings.SMTPPortnumber = 25;
            // Empty rather than null, so the value is written to the file as an empty element.
            SMTPselectedPreset = string.Empty;
            reportsHideSuppressed = false;
            reportsHideAddInsDetails = false;
            // The warn threshold of 10 sits above the error threshold of 5. The setters don't
            // enforce that order.
            reportsFreeDiskPercentWarn = 10;
            reportsFreeDiskPercentError = 5;
            useDebug = false;
        }

        private System.Version _settingsVersion;
        private bool _firstLoad;
        private bool _serviceEnabled;
        private bool _updateCheck;
        private bool _RSSEnabled;
        private bool _RSSAuth;
        private bool _cleanOnUninstall;
        private int _notificationWindow;
        private int _serviceUpdateInterval;
        private int _historyRetentionPeriod;
        private SMTPSettings _smtpSettings;
        private string _SMTPselectedPreset;
        private bool _reportsHideSuppressed;
        private bool _reportsHideAddInsDetails;
        private int _reportsFreeDiskPercentWarn;
        private int _reportsFreeDiskPercentError;
        private bool _useDebug;

        public System.Version settingsVersion
        {
            get { return _settingsVersion; }
            set { _settingsVersion = value; }
        }

        public bool firstLoad
        {
            get { return _firstLoad; }
            set { _firstLoad = value; }
        }

        public bool serviceEnabled
        {
            get { return _serviceEnabled; }
            set { _serviceEnabled = value; }
        }

        public bool updateCheck
        {
            get { return _updateCheck; }
            set { _updateCheck = value; }
        }

        public bool RSSEnabled
        {
            get { return _RSSEnabled; }
            set { _RSSEnabled = value; }
        }

        public bool RSSAuth
        {
            get { return _RSSAuth; }
            set { _RSSAuth = value; }
        }

        public bool cleanOnUninstall
        {
            get { return _cleanOnUninstall; }
            set { _cleanOnUninstall = value; }
        }

        public int notificationWindow
        {
            get { return _notificationWindow; }
            set { _notificationWindow = value; }
        }

        public int serviceUpdateInterval
        {
            get { return _serviceUpdateInterval; }
            set { _serviceUpdateInterval = value; }
        }

        public int historyRetentionPeriod
        {
            get { return _historyRetentionPeriod; }
            set { _historyRetentionPeriod = value; }
        }

        public SMTPSettings smtpSettings
        {
            get { return _smtpSettings; }
            set { _smtpSettings = value; }
        }

        public string SMTPselectedPreset
        {
            get { return _SMTPselectedPreset; }
            set { _SMTPselectedPreset = value; }
        }

        public bool reportsHideSuppressed
        {
            get { return _reportsHideSuppressed; }
            set { _reportsHideSuppressed = value; }
        }

        public bool reportsHideAddInsDetails
        {
            get { return _reportsHideAddInsDetails; }
            set { _reportsHideAddInsDetails = value; }
        }

        public int reportsFreeDiskPercentWarn
        {
            get { return _reportsFreeDiskPercentWarn; }
            set { _reportsFreeDiskPercentWarn = value; }
        }

        public int reportsFreeDiskPercentError
        {
            get { return _reportsFreeDiskPercentError; }
            set { _reportsFreeDiskPercentError = value; }
        }

        public bool useDebug
        {
            get { return _useDebug; }
            set { _useDebug = value; }
        }

        public static Settings Load(string filePath)
        {
            logger.Info("Loading settings");

            // filePath names a folder, and Settings.XML is appended after a backslash separator.
            if (File.Exists(filePath + "\\Settings.XML"))
            {
                // Up to 10 attempts spaced 100 ms apart, about one second in all. If all ten hit
                // an IOException, the loop ends and the defaults below are returned.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        // FileShare.Read lets other readers in but fails while a writer such as
                        // Save holds the file, and that failure is retried in the IOException
                        // branch.
                        using (Stream fstream = new FileStream(filePath + "\\Settings.XML", FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                            // A malformed file makes Deserialize throw InvalidOperationException,
                            // not IOException, so it is not retried and the defaults are used.
                            Settings temp = (Settings)serializer.Deserialize(fstream);
                            fstream.Close();
                            return temp;
                        }
                    }
                    catch (IOException ex)
                    {
                        // file is still in use.. let's try again after a little pause
                        logger.DebugException("Exception trying to read settings: ", ex);
                        Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorException("Error while reading settings", ex);
                        break; // break out and return default settings
                    }
                }
            }
            

            // Also reached after ten failed retries or a non-I/O error, not only when the file is
            // missing.
            logger.Info("Settings file not found, will use default values");
            // A fresh default object is returned but not saved, so the file on disk is left as it
            // was.
            return new Settings();
        }

        public bool Save(string filePath)
        {
            logger.Info("Saving settings");

            try
            {
                // FileMode.Create makes the file or truncates the existing one. While this stream
                // is open, Load's FileShare.Read open fails and is retried.
                using (Stream fs = new FileStream(filePath + "\\Settings.XML", FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                    XmlTextWriter writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    serializer.Serialize(writer, this);
                    fs.Close();
                    // Reached only when Serialize finished without throwing.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing folder or denied access, is logged and reported
                // as false instead of thrown.
                logger.ErrorException("Error while writing settings", ex);
            }
            
            return false;
        }
    }
}
