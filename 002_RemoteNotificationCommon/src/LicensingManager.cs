using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.HomeServer.SDK.Interop.v1;

namespace RemoteNotification.Common
{
    /// <summary>
    /// Who the licence is for, and when it was registered (or, in trial, when the trial began).
    /// </summary>
    public class LicenseInfo
    {
        public string name;
        public string email;
        public DateTime registrationDate;
    }

    /// <summary>
    /// The licence of this server, kept in RNLicense.key of the application folder as four lines:
    /// name, email, date, key. The first start writes a trial (empty name, email and key); a key
    /// is an RSA signature of name and email that only the product's public key below verifies.
    /// </summary>
    public class LicensingManager
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private const string serviceName = "Remote Notification";
        private static readonly Guid AppFolderGuid = new Guid("{00979F7B-36E8-4121-8B80-C399B161DFD9}");
        private const string licenseFilename = "RNLicense.key";
        private const int TrialDays = 30;
        private const string PublicKey = "<RSAKeyValue><Modulus>sR1Qz8Xg3qdPyBgI4u3xSU8szYpud+FM4jQTDWu2Z7fi5qq1u/gORyz0DPEvtq/bORDhtbhL9h3cSVzii2Oubta07IlKjXnQmpNYOR3LyZUG2oqv9D5jPoL149Mj3Oi/U4jh5+zUrPzGNj/wm5DFT4llpuOuDvYRRrXuLOZns3IUhO5tg+sTNDj1Yfk2N2B24QhejPAHMcb+LuSAuMNue5ZO7OuzMWWaJZvE4TZTZBek/kqxvFwOS5FhzA5UHw8S71U8ZbiVYvDiEq09GnL2AVzQ2s8jUOn4qJQvPZlmZ9L6JTPPJj4k7YQ4Mv/exsTyrfiIIevUL3s4yyViCIUt+w==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private readonly string licenseFile;

        public LicenseStatus status;
        public LicenseInfo licenseInfo = new LicenseInfo();

        public LicensingManager()
        {
            // The same application folder the tabs open (and Util.CreateDebugFile zips from).
            WHSInfoClass WHS = new WHSInfoClass();
            WHS.Init(serviceName + " Licensing");
            licenseFile = Util.GetApplicationFolder(WHS, AppFolderGuid, serviceName).Path + "\\" + licenseFilename;
        }

        /// <summary>
        /// Reads the licence file, beginning a trial when there is none. A stored key is verified
        /// again on every call; a file that cannot be read counts as an expired trial.
        /// </summary>
        public void Initialize()
        {
            try
            {
                if (!File.Exists(licenseFile))
                {
                    logger.Info("No licence found, starting the trial");
                    licenseInfo = new LicenseInfo { name = string.Empty, email = string.Empty, registrationDate = DateTime.Now };
                    Save(string.Empty);
                }

                string[] lines = File.ReadAllLines(licenseFile);
                licenseInfo = new LicenseInfo { name = lines[0], email = lines[1], registrationDate = DateTime.Parse(lines[2], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) };

                if (lines[3].Length > 0 && IsValidKey(licenseInfo.name, licenseInfo.email, lines[3]))
                    status = LicenseStatus.Registered;
                else
                    status = GetTrialDaysRemaining() > 0 ? LicenseStatus.Trial : LicenseStatus.Lite;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not read the licence file " + licenseFile, ex);
                status = LicenseStatus.Lite;
            }
            logger.Info("Licence status: {0}", status);
        }

        /// <summary>
        /// Days left of the trial that began at licenseInfo.registrationDate, never below 0.
        /// </summary>
        public int GetTrialDaysRemaining()
        {
            return Math.Max(0, TrialDays - (int)(DateTime.Now - licenseInfo.registrationDate).TotalDays);
        }

        /// <summary>
        /// Stores the licence and makes the status Registered when the key verifies for this name
        /// and email; otherwise nothing changes.
        /// </summary>
        public bool ValidateNewLicense(string name, string email, string key)
        {
            if (!IsValidKey(name, email, key))
            {
                logger.Info("Licence key refused for {0}", name);
                return false;
            }

            licenseInfo = new LicenseInfo { name = name, email = email, registrationDate = DateTime.Now };
            Save(key);
            status = LicenseStatus.Registered;
            return true;
        }

        private void Save(string key)
        {
            File.WriteAllLines(licenseFile, new string[] { licenseInfo.name, licenseInfo.email,
                licenseInfo.registrationDate.ToString("o", CultureInfo.InvariantCulture), key });
        }

        private static bool IsValidKey(string name, string email, string key)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PublicKey);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(name + "\n" + email), CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(key));
                }
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
