/*
 * Gives each derived wrapper a visibility state computed from an access GUID declared as an
 * attribute on its class and the matching command from the rights server.
 */
using System; 
using System.Windows.Forms;
using System.Reflection;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.AccessManagement;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;

namespace XRayOfficeCore.GUI
{
    public abstract class WrapperBase
    {
        public enum HideNess:int { Enabled, Disabled, Hidden }

        private Guid _accessGuid;
        private Boolean _isInitialized = false;

        private IRightsCommand _rCommand;

        /// <summary>
        /// Reads AccessUidAttribute from the runtime type, so each derived class supplies its own;
        /// returns an empty GUID when the class has none.
        /// </summary>
        protected Guid GetAccessUid()
        {
            // Falls es einen Access Attribut gibt - setze dies
            Guid accessUid = new Guid();

            Object[] customAttributes = this.GetType().GetCustomAttributes(typeof(AccessUidAttribute), false);
            if (customAttributes.Length > 0)
            {
                AccessUidAttribute attr = (AccessUidAttribute)customAttributes[0];
                accessUid = attr.Uid;
            }
            return accessUid;
        }

        public WrapperBase.HideNess GetVisibleState()
        {
            WrapperBase.HideNess hNess = WrapperBase.HideNess.Enabled;

            // The GUID is read once and cached for later calls.
            if (!_isInitialized)
            {
                this._accessGuid = this.GetAccessUid();
                _isInitialized = true;
            }

            // Without an access GUID the wrapper is always Enabled.
            if (_accessGuid != new Guid())
            {
                // The command is fetched once and kept; a null result is not cached, so the lookup
                // repeats on the next call.
                if (_rCommand == null)
                    _rCommand = RessourceManager.getInstance().RightsServer.GetCommand(_accessGuid);

                if (_rCommand != null)
                {
                    // Hidden takes precedence over a denied grant, and a missing command leaves
                    // the state Enabled.
                    if (_rCommand.IsHidden)
                        hNess = WrapperBase.HideNess.Hidden;
                    else if (!_rCommand.IsGranted)
                        hNess = WrapperBase.HideNess.Disabled;
                }
            }

            return hNess;
        }
    }
}
