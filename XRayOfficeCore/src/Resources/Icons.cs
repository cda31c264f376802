using System.Drawing;
using System.Resources;

namespace XRayOfficeCore.Resources
{
    /// <summary>
    /// The core's own images (Icons.resx): the splash status images and the tray icon.
    /// </summary>
    internal static class Icons
    {
        private static ResourceManager s_resourceManager = new ResourceManager("XRayOfficeCore.Resources.Icons", typeof(Icons).Assembly);

        internal static Image OK
        {
            get { return (Image)s_resourceManager.GetObject("OK"); }
        }

        internal static Image Critical
        {
            get { return (Image)s_resourceManager.GetObject("Critical"); }
        }

        internal static Image Warning
        {
            get { return (Image)s_resourceManager.GetObject("Warning"); }
        }

        internal static Icon XRayOfficeIcon
        {
            get { return (Icon)s_resourceManager.GetObject("XRayOfficeIcon"); }
        }
    }
}
