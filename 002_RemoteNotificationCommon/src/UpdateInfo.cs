/*
 * Describes one product's latest release as an update server reports it: version, date, message
 * and link. GetLatestVersion downloads an XML document and finds the child of the first updates
 * element whose name attribute equals this object's name. It then copies that child's version,
 * date, message and link elements into the properties. Network and XML errors are logged as
 * warnings and leave the properties as they were, so after the productName constructor the version
 * stays 1.0.0. Other exceptions, such as a malformed version or date, propagate to the caller. The
 * method returns nothing, and the result is read from the properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml;
using NLog;

namespace RemoteNotification.Common
{
    public class UpdateInfo
    {
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private string _name;
        private Version _version;
        private DateTime _date;
        private string _message;
        private string _link;

        /// <summary>
        /// Leaves every property unset: name, version, message and link are null and date is
        /// DateTime.MinValue.
        /// </summary>
        public UpdateInfo() { }

        public UpdateInfo(string productName)
        {
            name = productName;
            // The baseline version 1.0.0 and the MinValue date remain unless a download finds this
            // product.
            version = new Version("1.0.0");
            date = DateTime.MinValue;
            message = null;
            link = null;
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Version version
        {
            get { return _version; }
            set { _version = value; }
        }

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        public string link
        {
            get { return _link; }
            set { _link = value; }
        }

        public void GetLatestVersion(Version currentVersion, string customerID, string updateURL)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    logger.Debug("Connecting to update server...");
                    // The header value is name, a slash and the current version: a name of "Abc"
                    // with version 1.5.2 sends "Abc/1.5.2".
                    client.Headers.Add("User-Agent", name + "/" + currentVersion);
                    // customerID is concatenated after "?customerID=" without URL encoding.
                    string updateInfo = client.DownloadString(updateURL + "?customerID=" + customerID);

                    logger.Debug("Downloaded updated information.");
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops LoadXml from fetching any external DTD or entity that
                    // the downloaded text refers to.
                    doc.XmlResolver = null;
                    doc.LoadXml(updateInfo);
                    // Only the first updates element is used; if none exists an empty one stands
                    // in, so no update is found.
                    XmlNode nodeList = doc.GetElementsByTagName("updates")[0] ?? doc.CreateElement("updates");

                    System.Collections.IEnumerator ienum = nodeList.ChildNodes.GetEnumerator();
                    while (ienum.MoveNext())
                    {
                        XmlNode update = (XmlNode)ienum.Current;
                        // The first child whose name attribute equals this product's name is used;
                        // a comment or a child without that attribute is passed over.
                        if (update.Attributes?["name"]?.Value == name)
                        {
                            logger.Debug("Found xml node for our Update");
                            foreach (XmlNode item in update.ChildNodes)
                            {
                                if (item.Name == "version")
                                {
                                    // new Version throws on text such as "1.x", and that exception
                                    // is not among those caught below.
                                    version = new Version(item.InnerXml);
                                }
                                if (item.Name == "date")
                                {
                                    // Invariant culture makes the text parse the same way whatever
                                    // the machine's regional settings.
                                    date = DateTime.Parse(item.InnerXml, CultureInfo.InvariantCulture);
                                }
                                if (item.Name == "message")
                                {
                                    // InnerXml returns the raw markup rather than the text, so an
                                    // escaped "&amp;" in the file stays "&amp;" in message and
                                    // link.
                                    message = item.InnerXml;
                                }
                                if (item.Name == "link")
                                {
                                    link = item.InnerXml;
                                }
                            }
                            // Stops after the first match, so later entries with the same name are
                            // ignored.
                            break;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                logger.WarnException("Update Exception: ", ex);
            }
            catch (XmlException ex)
            {
                logger.WarnException("Update Exception: ", ex);
            }
            // Logged on every path, failures included, and then version still holds the value it
            // had before the call.
            logger.Debug("compare current {0} against online {1}", currentVersion, version);
        }
    }
}
