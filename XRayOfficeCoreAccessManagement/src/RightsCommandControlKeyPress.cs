using System;
using System.Windows.Forms;
using System.Drawing;

using de.Bravavex.MELTEFEN.Controls;

namespace XRayOfficeCore.AccessManagement
{   
    /// <summary>
    /// Runs a callback for one key combination on a control, but only while the command is granted.
    /// </summary>
    class RightsCommandControlKeyPress : RightsCommandSimple
    {
        #region FIELDS
        private Control _ctrl;
        private Keys _keysToPress;
        private DelegateWithoutParam _callback;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the execution of the given delegate, depending
        /// on the given Icon and permission during runtime.
        /// </summary>
        /// <param name="id">The command's Id</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="icon">The command's Icon</param>
        /// <param name="key">The triggering key</param>
        /// <param name="modifiers">The triggering mofiers</param>
        /// <param name="del">A delegates to be executed when the command was invoked</param>
        public RightsCommandControlKeyPress(
            Guid id,
            Control ctrl,
            Icon icon,
            Keys key,
            Keys modifiers,
            DelegateWithoutParam del)
            : this(id, ctrl,
            icon.ToBitmap(),
            key, modifiers, del) { }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the execution of the given delegate, depending
        /// on the given Image and permission during runtime.
        /// </summary>
        /// <param name="id">The command's Id</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="image">The command's Image</param>
        /// <param name="key">The triggering key</param>
        /// <param name="modifiers">The triggering mofiers</param>
        /// <param name="del">A delegates to be executed when the command was invoked</param>
        public RightsCommandControlKeyPress(
            Guid id,
            Control ctrl,
            Image image,
            Keys key,
            Keys modifiers,
            DelegateWithoutParam del)
            : base(id, image)
        {
            this.ParentId = RessourceManager.getInstance().RightsServer.NullGuid;
            _ctrl = ctrl;
            _callback = del;

            // Key and modifiers are combined into one value, e.g. Keys.S with Keys.Control gives
            // Control|S.
            this._keysToPress = key | modifiers;

            // we allways set the "keypreview" property if recieving a form (normally, form are set in designer)
            if (ctrl is System.Windows.Forms.Form)
            {
                ((System.Windows.Forms.Form)ctrl).KeyPreview = true;
            }

            _ctrl.KeyDown += new System.Windows.Forms.KeyEventHandler(Ctrl_KeyDown);
        }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the execution of the given delegate, depending
        /// on the given Icon and permission during runtime.
        /// </summary>
        /// <param name="id">The command's Id</param>
        /// <param name="parentId">The command's parent Id</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="icon">The command's Icon</param>
        /// <param name="key">The triggering key</param>
        /// <param name="modifiers">The triggering mofiers</param>
        /// <param name="del">A delegates to be executed when the command was invoked</param>
        public RightsCommandControlKeyPress(
            Guid id,
            Guid parentId,
            Control ctrl, 
            Icon icon,
            Keys key,
            Keys modifiers,
            DelegateWithoutParam del)
            : this(id, parentId, ctrl,
            icon.ToBitmap(),
            key, modifiers, del) { }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the execution of the given delegate, depending
        /// on the given Image and permission during runtime.
        /// </summary>
        /// <param name="id">The command's Id</param>
        /// <param name="parentId">The command's parent Id</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="image">The command's Image</param>
        /// <param name="key">The triggering key</param>
        /// <param name="modifiers">The triggering mofiers</param>
        /// <param name="del">A delegates to be executed when the command was invoked</param>
        public RightsCommandControlKeyPress(
            Guid id,
            Guid parentId,
            Control ctrl,
            Image image,
            Keys key,
            Keys modifiers,
            DelegateWithoutParam del) : this(id, ctrl, image, key, modifiers, del)
        {
            this.ParentId = parentId;
        }
        #endregion

        #region IRightsCommand Member

        /// <see cref="IRightsCommand.Grant"/>
        public override void Grant()
        {
            base.Grant();
        }

        /// <see cref="IRightsCommand.Deny"/>
        public override void Deny()
        {
            base.Deny();
        }
        #endregion
        #region EVENTHANDLER
        private void Ctrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsGranted == true)
            {
                // pack together both the normal keysevent value and the modifier value (alt,ctrl,shift)
                Keys newKeyData = e.Modifiers | e.KeyData;

                // Exact match only: extra modifiers held down prevent the callback.
                if (_keysToPress == newKeyData)
                {
                    _callback();
                    // Marked handled only when the callback ran, so other key handling goes on for
                    // other keys.
                    e.Handled = true;
                }
            }
        }
        #endregion
    }
}
