using System;

namespace XRayOfficeCore
{
    /// <summary>
    /// The former debug output, kept for RessourceManager.Debug; Logger took its place.
    /// </summary>
    [Obsolete("use the XRayOfficeCore.Logger instead")]
    public class DebugLogger
    {
        private static DebugLogger s_instance;

        private DebugLogger()
        {
        }

        public static DebugLogger getInstance()
        {
            if (s_instance == null)
                s_instance = new DebugLogger();
            return s_instance;
        }
    }
}
