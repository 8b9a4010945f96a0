// Stands in for the storage manager of Windows Home Server (HomeServerExt, namespace
// Microsoft.HomeServer.Controls.QSM): the server storage's size and free space, here those of the
// drive that holds the data directory (the current directory).
using System.IO;

namespace Microsoft.HomeServer.Controls.QSM
{
    public static class QSMMgr
    {
        public static long GetStorageFreeSpace()
        {
            return new DriveInfo(Directory.GetCurrentDirectory()).AvailableFreeSpace;
        }

        public static long GetStorageSize()
        {
            return new DriveInfo(Directory.GetCurrentDirectory()).TotalSize;
        }
    }
}
