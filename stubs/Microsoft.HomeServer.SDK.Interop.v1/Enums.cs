// Stands in for the enums of the Windows Home Server SDK interop (Microsoft.HomeServer.SDK.Interop.v1).
namespace Microsoft.HomeServer.SDK.Interop.v1
{
    public enum WHS_Notification_Severity { WHS_INVALID, WHS_INFO, WHS_WARNING, WHS_ERROR }

    public enum WHS_Notification_Type { WHS_SYSTEM, WHS_ADDIN }

    // Passed to INotificationCallback.BackupStateChanged, which this stand-in never calls.
    public enum WHSBackupState { }
}
