using System;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Wird geworfen für den Fall, dass der RightsServer nicht initialisiert wurde.
    /// </summary>
    public class RightsServerNotInstanciatedException : Exception
    {
        /// <summary>
        /// The text always comes from the localized resources; no message can be passed in.
        /// </summary>
        public override string Message
        {
            get
            {
                return XRayOfficeCore.Properties.Resources.RightsServerNotInstanciatedExceptionMessage;
            }
        }
    }
}
