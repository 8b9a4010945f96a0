/*
 * Declares the license status values for the common namespace.
 */
using System.Data.SQLite;
using System.Xml.Serialization ;

namespace RemoteNotification.Common
{
    public enum LicenseStatus { Trial, Lite, Registered };
}
