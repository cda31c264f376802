using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using de.Bravavex.MELTEFEN.Controls;

using XRayOfficeCore.GUI;
using XRayOfficeCore.AccessManagement;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Ties a command's permission to a control's Enabled and Visible state, and restores the
    /// control's own state when permission returns.
    /// </summary>
    class RightsCommandControl : RightsCommandSimple
    {
        #region FIELDS
        /// <summary>
        /// Set just before this class changes Enabled, so the next EnabledSet event is not taken as
        /// the host's own wish.
        /// </summary>
        bool _bEnabledSetByClass = false;
        bool _bVisibleSetByClass = false;
        IEZRTEnableControl _ctrl;
        /// <summary>
        /// The Enabled value the host last asked for; used to decide whether to re-enable after a
        /// grant.
        /// </summary>
        bool _bCtrlEnabledState;
        bool _bCtrlVisibleState;

        // some little helping variables for the visible - stateproperty of any toolstrip 
        // (any base object from toolstripitem - like toolstrip button, menueitem or something)
        ToolStripDropDownItem _ownerItem;
        /// <summary>
        /// Position within the owner's drop-down, kept so a hidden item can be put back in the same
        /// place.
        /// </summary>
        int _nItemIndex;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the passed control's visibility (requires win 2000)
        /// and event execution (for the host control) depending on the permission during runtime.
        /// </summary>
        /// <param name="id">The command's ID</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="icon">The command's icon</param>
        public RightsCommandControl(
            Guid id,
            IEZRTEnableControl ctrl,
            Icon icon
            ) : this(id, ctrl, icon.ToBitmap()) { }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the passed control's visibility (requires win 2000)
        /// and event execution (for the host control) depending on the permission during runtime.
        /// </summary>
        /// <param name="id">The command's ID</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="image">The command's image</param>
        public RightsCommandControl(
            Guid id,
            IEZRTEnableControl ctrl,
            Image image
            ) : base(id, image)
        {
            // No parent by default; the overloads taking parentId replace it afterwards.
            this.ParentId = RessourceManager.getInstance().RightsServer.NullGuid;
            _ctrl = ctrl;
            _ctrl.EnabledSet += new EventHandler(Ctrl_EnabledSet);
            _ctrl.VisibleChanged += new EventHandler(Ctrl_VisibleChanged);

            // Visible state is captured here and then follows the control's VisibleChanged
            // events.
            _bCtrlEnabledState = _ctrl.Enabled;
            _bCtrlVisibleState = _ctrl.Visible;

            // Items in a drop-down get their permissions applied again every time it opens.
            if (_ctrl is ToolStripDropDown)
            {
                ToolStripDropDown toolstripOption = (ToolStripDropDown)_ctrl;
                toolstripOption.Opened += new EventHandler(ToolStripDropDown_Opened);
            }
        }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the passed control's visibility (requires win 2000)
        /// and event execution (for the host control) depending on the permission during runtime.
        /// </summary>
        /// <param name="id">The command's ID</param>
        /// <param name="parentId">The command's parent ID</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="icon">The command's icon</param>
        public RightsCommandControl(
            Guid id,
            Guid parentId,
            IEZRTEnableControl ctrl,
            Icon icon
            ) : this(id, parentId, ctrl, icon.ToBitmap()) { }

        /// <summary>
        /// Constructs a new instance which adds a permission to created resources and 
        /// controls access to the passed control's visibility (requires win 2000)
        /// and event execution (for the host control) depending on the permission during runtime.
        /// </summary>
        /// <param name="id">The command's ID</param>
        /// <param name="parentId">The command's parent ID</param>
        /// <param name="ctrl">The control to be managed</param>
        /// <param name="image">The command's image</param>
        public RightsCommandControl(
            Guid id, 
            Guid parentId,
            IEZRTEnableControl ctrl,
            Image image
            ) : this(id, ctrl, image)
        {
            this.ParentId = parentId;
        }
        #endregion

        #region METHODS
        internal IEZRTEnableControl HostedControl
        {
            get { return _ctrl; }
        }

        void ToolStripDropDown_Opened(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripDropDown)
                {
                    ToolStripDropDown context = (ToolStripDropDown)sender;

                    IEZRTEnableControl ctrl;
                    IRightsCommand command;

                    foreach (ToolStripItem tmp in context.Items)
                    {
                        ctrl = tmp as IEZRTEnableControl;

                        if (ctrl != null)
                        {
                            command = RessourceManager.getInstance().RightsServer.GetCommandByControl(ctrl);

                            // Commands not registered for an item are skipped.
                            if (command != null)
                                RessourceManager.getInstance().RightsServer.SetPermissionToCommand(command);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.FATAL);
            }
        }
        #endregion

        #region IRightsCommand Member

        /// <see cref="IRightsCommand.Grant"/>
        public override void Grant()
        {
            // State flags must be set before the Set calls, which read IsGranted and IsHidden.
            IsGranted = true;
            IsHidden = false;
            SetEnabledProperty();
            SetVisibleProperty();
            base.Grant();
        }

        /// <see cref="IRightsCommand.Deny"/>
        public override void Deny()
        {
            IsGranted = false;
            IsHidden = false;
            SetEnabledProperty();
            SetVisibleProperty();
            base.Deny();
        }

        /// <see cref="IRightsCommand.Hide"/>
        public override void Hide()
        {
            // Hidden also means not granted, so a hidden control is disabled as well.
            IsHidden = true;
            IsGranted = false;
            SetEnabledProperty();
            SetVisibleProperty();
            base.Hide();
        }

        internal bool IsControlEqualWithHosted(IEZRTEnableControl ctrl)
        {
            bool bRet = false;
            if (ctrl.Equals(_ctrl))
            {
                bRet = true;
            }

            return bRet;
        }
        #endregion
        #region EVENTHANDLER
        private void Ctrl_EnabledSet(object sender, EventArgs e)
        {
            if (this._bEnabledSetByClass == false)
            {
                // A change made by the host records the requested state and is then re-checked
                // against the permission, so a denied control cannot be re-enabled from outside.
                this._bCtrlEnabledState = this._ctrl.Enabled;
                SetEnabledProperty();
            }
            else
            {
                // Only the one event following this class's own change is skipped.
                this._bEnabledSetByClass = false;
            }
        }
        private void Ctrl_VisibleChanged(object sender, EventArgs e)
        {
            if (false == _bVisibleSetByClass)
            {
                this._bCtrlVisibleState = this._ctrl.Visible;
            }
            else
            {
                _bVisibleSetByClass = false;
            }
        }
        #endregion

        #region SETPROPERTIES
        private void SetEnabledProperty()
        {
            if (this._ctrl != null)
            {
                // The Enabled property of the control is currently enabled
                // but the user on administrator deny the enables state of this control
                if (_ctrl.Enabled == true)
                {
                    if (this.IsGranted == false)
                    {
                        _bEnabledSetByClass = true;
                        // Disabling always wins when not granted, whatever the host wanted.
                        _ctrl.Enabled = false;
                    }
                }
                // The Enabled property of the control is currently disabled 
                // but the user is granted to enable this control
                else
                {
                    // Re-enabling happens only if the host itself last wanted the control enabled.
                    if (this.IsGranted == true && _bCtrlEnabledState == true)
                    {
                        _bEnabledSetByClass = true;
                        _ctrl.Enabled = true;
                    }
                }
            }
        }

        private void SetVisibleProperty()
        {
            if (_ctrl != null)
            {
                // Panels keep their visibility; only Enabled is managed for them.
                if (_ctrl is IPanel)
                {
                    // nothing to do;
                }
                else if (_ctrl is ToolStripDropDownItem)
                {
                    SetVisiblePropertyToolStripDropDownItem();
                }
                else
                {
                    // The Visible property of the control is currently enabled
                    // but the user on administrator deny the visible state of this control
                    if (_ctrl.Visible == true)
                    {
                        if (this.IsHidden == true)
                        {
                            _bVisibleSetByClass = true;
                            _ctrl.Visible = false;
                        }
                    }
                    else
                    {
                        if (this.IsHidden == false && _bCtrlVisibleState == true)
                        {
                            _bVisibleSetByClass = true;
                            _ctrl.Visible = true;
                        }
                        else if (this.IsHidden == false && _ctrl is ToolStripItem)
                        {
                            this._bVisibleSetByClass = true;
                            _ctrl.Visible = true;
                        }
                    }
                }
            }
        }

        private void SetVisiblePropertyToolStripDropDownItem()
        {
            ToolStripDropDownItem ctrlAsDropDownItem =
                _ctrl as ToolStripDropDownItem;

            // Owner and index are captured only while the item is still attached; once removed,
            // OwnerItem is null.
            if (ctrlAsDropDownItem.OwnerItem != null && this._ownerItem == null)
            {
                this._ownerItem = ctrlAsDropDownItem.OwnerItem as ToolStripDropDownItem;

                if (this._ownerItem != null)
                {
                    this._nItemIndex = this._ownerItem.DropDownItems.IndexOf(ctrlAsDropDownItem);
                }
            }

            if (_ownerItem != null)
            {
                if (IsHidden)
                {
                    _ownerItem.DropDownItems.Remove((ToolStripItem)_ctrl);
                }
                else
                {
                    if (!_ownerItem.DropDownItems.Contains(ctrlAsDropDownItem))
                    {
                        // If the list has shrunk, the item goes to the end instead of an
                        // out-of-range index.
                        if (_ownerItem.DropDownItems.Count > _nItemIndex)
                        {
                            _ownerItem.DropDownItems.Insert(_nItemIndex, (ToolStripItem)_ctrl);
                        }
                        else
                        {
                            _ownerItem.DropDownItems.Add(ctrlAsDropDownItem);
                        }
                        // Cleared after reinsertion so the next hide captures the owner and index
                        // afresh.
                        this._ownerItem = null;
                    }
                }
            }
        }
        #endregion
    }
}
