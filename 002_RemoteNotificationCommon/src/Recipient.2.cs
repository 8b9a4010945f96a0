/*
 * Declares enums for recipient kinds, report formats and push services used to describe
 * recipients.
 */
using System.Data.SQLite;
using System.Xml.Serialization ;

namespace RemoteNotification.Common
{
    public enum RecipientType { Email, SMS, Report, Twitter, GrowlForWindows, Push };
    public enum ReportType { Text, Html };
    public enum PushType { Push, Prowl, Toasty, NMA };
}
