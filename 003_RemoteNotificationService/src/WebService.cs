/*
 * Exposes a WCF REST contract with two operations. GET /Notifications returns an XML document of
 * active notifications, and POST /Status takes a JSON client status and stores it. Both operations
 * check the license status loaded when the single service object is built. Trial or Registered
 * status gets full behaviour. Lite status gets a fixed warning notification instead of data and
 * has its status posts dropped. Notifications and client status are read and written through the
 * RemoteNotificationManagerSQLite instance this object holds.
 */
using NLog;
using RemoteNotification.Common;
using System;
using System.Security;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Xml;

namespace RemoteNotification.Service {
  #region Interface
  [ServiceContract(Namespace = "RemoteNotification.Service")]
  interface IRemoteNotificationWebService {
    [OperationContract]
    [WebGet(ResponseFormat=WebMessageFormat.Xml, UriTemplate="/Notifications")]
    XmlElement GetActiveNotifications();

    [OperationContract]
    [WebInvoke(Method="POST", RequestFormat = WebMessageFormat.Json, UriTemplate="/Status", BodyStyle = WebMessageBodyStyle.Bare)]
    void PostStatus(ClientStatusJson status);
  }
  #endregion

  #region Service Implementation
  /// <summary>
  /// One instance handles every request, and requests may run at the same time, so both manager
  /// fields are shared across concurrent calls.
  /// </summary>
  [ServiceBehavior(
    InstanceContextMode = InstanceContextMode.Single, 
    ConcurrencyMode = ConcurrencyMode.Multiple)]
  [AspNetCompatibilityRequirements(
    RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  public class WebService : IRemoteNotificationWebService 
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The manager instance comes from GetInstance, using the given database file.
    /// </summary>
    private RemoteNotificationManagerSQLite remoteNotificationManager = RemoteNotificationManagerSQLite.GetInstance("D:\\folders\\{00979F7B-36E8-4121-8B80-C399B161DFD9}\\RemoteNotificationDB.db");
    private LicensingManager licenseManager = new LicensingManager();

    /// <summary>
    /// Because the instance mode is Single, Initialize runs once and the license status it sets is
    /// read by every later call.
    /// </summary>
    public WebService() {
      licenseManager.Initialize();
    }

    /// <summary>
    /// Falls through to an empty document when the status is neither full nor Lite, or when
    /// anything throws. The caller therefore always gets a HomeServerHealth root, never a fault.
    /// </summary>
    public XmlElement GetActiveNotifications() {
      try {
        // Check license, go in lite mode if expired
        if (licenseManager.status == LicenseStatus.Trial ||
            licenseManager.status == LicenseStatus.Registered) {
          return GenerateNotificationsXML(remoteNotificationManager.GetActiveNotifications());

        } else if (licenseManager.status == LicenseStatus.Lite) {
          return GenerateLiteModeXml();
        }
      } catch (Exception e) {
        logger.ErrorException("Web Service error generating Notifications: ", e);
      }
      return GenerateEmptyNotificationsXML();
    }

    /// <summary>
    /// With any status other than Trial or Registered, the post is accepted but silently ignored.
    /// </summary>
    public void PostStatus(ClientStatusJson status) {
      try {
        // Check license, only accept the status when in trial or valid
        if (licenseManager.status == LicenseStatus.Trial ||
            licenseManager.status == LicenseStatus.Registered) {
          ClientStatus clientStatus = new ClientStatus(status.ClientID, 
                                                       status.ResultCode, 
                                                       Convert.ToDateTime(status.BackupCompleteDate),
                                                       status.OSVersion,
                                                       Convert.ToDateTime(status.DateOfLatestWarning),
                                                       status.HostName);
          remoteNotificationManager.UpdateClientStatus(clientStatus);
        }

      } catch (Exception e) {
        logger.ErrorException("Web Service error in Post Status: ", e);
        // Rethrown after logging, so the caller sees a failure instead of a silent success.
        throw;
      }
    }

    private XmlElement GenerateEmptyNotificationsXML() {
      return GenerateNotificationsXML(new List<Notification>());
    }

    /// <summary>
    /// Builds HomeServerHealth &gt; Notifications &gt; Notification, with one element per list
    /// entry. An empty list yields an empty Notifications element.
    /// </summary>
    private XmlElement GenerateNotificationsXML(List<Notification> activeNotifications) {
      XmlDocument xmlDoc = new XmlDocument();
      {
        // The writer appends straight into xmlDoc. Its content is only complete once it is closed,
        // which has to happen before DocumentElement is read.
        using (XmlWriter writer = xmlDoc.CreateNavigator().AppendChild())  {
          writer.WriteStartElement("HomeServerHealth");
          // The "u" format gives a sortable time ending in Z, so the time written is UTC.
          writer.WriteAttributeString("LastUpdated", DateTime.UtcNow.ToString("u"));
          writer.WriteAttributeString("SchemaVersion", "1.0");

          writer.WriteStartElement("Notifications");
          foreach (Notification notification in activeNotifications) {
            writer.WriteStartElement("Notification");
            writer.WriteAttributeString("UniqueID", SecurityElement.Escape(notification.uniqueID));
            writer.WriteAttributeString("Severity", notification.severity.ToString());
            writer.WriteAttributeString("IsSuppressed", notification.isSuppressed.ToString());
            writer.WriteAttributeString("TextHeader", SecurityElement.Escape(notification.textHeader));
            writer.WriteAttributeString("TextDescription", SecurityElement.Escape(notification.textDescription));
            writer.WriteEndElement();
          }
          writer.WriteEndElement();

          writer.WriteEndElement();
          writer.Flush();
          writer.Close();
        }
      }
      return xmlDoc.DocumentElement;
    }

    /// <summary>
    /// When in Lite Mode, the webservice responds with a fake notification about lite mode.
    /// </summary>
    private XmlElement GenerateLiteModeXml() {
      // Same document shape as GenerateNotificationsXML, but with exactly one hard-coded
      // Notification whose attribute values are written as literals.
      XmlDocument xmlDoc = new XmlDocument();
      {
        using (XmlWriter writer = xmlDoc.CreateNavigator().AppendChild()) {
          writer.WriteStartElement("HomeServerHealth");
          writer.WriteAttributeString("LastUpdated", DateTime.UtcNow.ToString("u"));
          writer.WriteAttributeString("SchemaVersion", "1.0");

          writer.WriteStartElement("Notifications");
          writer.WriteStartElement("Notification");
          writer.WriteAttributeString("UniqueID", SecurityElement.Escape("Remote Notification Lite Mode"));
          writer.WriteAttributeString("Severity", "WHS_WARNING");
          writer.WriteAttributeString("IsSuppressed", "0");
          writer.WriteAttributeString("TextHeader", SecurityElement.Escape("Remote Notification Lite Mode"));
          writer.WriteAttributeString("TextDescription", SecurityElement.Escape("Your trial period has expired and the Mac features are not available in Lite mode." + Environment.NewLine +
                                                                                                   " Please register in order to continue using this feature."));
          writer.WriteEndElement();
          writer.WriteEndElement();

          writer.WriteEndElement();
          writer.Flush();
          writer.Close();
        }
      }
      return xmlDoc.DocumentElement;
    }
    
  }
  #endregion
}
