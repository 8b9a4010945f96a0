using System.Drawing;

namespace Microsoft.HomeServer.HomeServerConsoleTab.RemoteNotification.Properties
{
    /// <summary>
    /// The add-in's images. The art is missing, so each is a blank placeholder of the icon's size.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap RemoteNotification_32 { get { return new Bitmap(32, 32); } }
        internal static Bitmap add { get { return new Bitmap(16, 16); } }
        internal static Bitmap delete { get { return new Bitmap(16, 16); } }
        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
        internal static Bitmap gear { get { return new Bitmap(16, 16); } }
        internal static Bitmap refresh { get { return new Bitmap(16, 16); } }
    }
}
