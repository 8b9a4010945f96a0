// Stands in for the interfaces of the Windows Home Server SDK interop (Microsoft.HomeServer.SDK.Interop.v1).
using System;

namespace Microsoft.HomeServer.SDK.Interop.v1
{
    public interface IApplicationFolder
    {
        string Path { get; }
    }

    // Passed to INotificationCallback.PhysicalDiskChanged, which this stand-in never calls.
    public interface IDiskInfo { }

    public interface INotificationCallback
    {
        void NotificationChanged(String UniqueID, WHS_Notification_Type Type, WHS_Notification_Severity Severity, int IsSuppressed,
            String textHeader, String textDescription, String helpFilename, String helpSection, String helpLinkText);
        void Disconnected();
        void ReConnected();
        void BackupStateChanged(WHSBackupState State);
        void UserInfoChanged();
        void PhysicalDiskChanged(IDiskInfo pDiskInfo);
    }
}
