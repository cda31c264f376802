using System;
using System.Windows.Forms;
using System.Drawing;
using de.Bravavex.MELTEFEN.Controls;
using System.ComponentModel;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// Use this instead of the System.Windows.Forms.Panel
    /// </summary>
    public class ToolPanel : Form, IToolPanel, IPanel, IEZRTEnableControl, IFloatablePanel
    {
        string _strLocked;

        ToolDockStyle m_dockStyle;
        bool _hasDoneOnLoad;
        Control _dockContainer;
        Guid _refWindow;
        bool _bFloatable;

        /// <summary>
        /// Gets or sets an XRayOffice- or .Net-Control that contains the panel.
        /// </summary>
        public Control DockContainer
        {
            get
            {
                return _dockContainer;
            }
            set
            {
                _dockContainer = value;
                // Each assignment subscribes the resize forwarder once more on the given
                // container.
                _dockContainer.Resize += new EventHandler(_dockContainer_Resize);
            }
        }

        /// <summary>
        /// Gets the WindowUid of this panel
        /// </summary>
        public Guid refWindow
        {
            get
            {
                return _refWindow;
            }
            set
            {
                _refWindow = value;
            }
        }

        protected RessourceManager XRayOfficeRessourceManager
        {
            get
            {
                return RessourceManager.getInstance();
            }
        }

        /// <summary>
        /// Gets or Sets the title of the window
        /// </summary>
        [XRayOfficeAdditionalSetting("Der Text der in der Titelzeile des Fensters angezeigt wird.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                if (this.DockContainer != null)
                {
                    // Keeps the container's caption in step with the panel title.
                    this.DockContainer.Text = value;
                }
            }
        }

        protected Tool XRayOfficeTool
        {
            get
            {
                // Looked up on every access. ActivatePanel, ClosePanel and OpenPanel check for
                // null; the other panel actions use the result directly.
                return XRayOfficeRessourceManager.FindTool(this);
            }
        }

        /// <summary>
        /// Locks and Unlocks the tool.
        /// </summary>
        /// <param name="strLocked">0 if it is unlocked, everything else locks it.</param>
        public string Locked
        {
            set
            {
                // Only stored here; applied once in OnLoad. "0" unlocks, any other value locks,
                // and null leaves the lock untouched.
                _strLocked = value;
            }
        }

        /// <summary>
        /// Komischerweise gibt es von einem Fenster den Event VisibleChanged usw
        /// aber keine standardisierte Möglichkeit das Enable-Verhalten (wo auch immer es in einer
        /// Plugin aufgerufen wurde) selbst abzufangen.
        /// In Kombination mit auto-enable der ToolNode müsste man sich wohl bis zur XRayOffice-Library
        /// durchschussseln um es abzufangen.
        /// Darum Enabled mit dem Event EnabledSet.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Raised after the base value is set, so handlers see the new state; it is raised
                // even when the value is unchanged.
                base.Enabled = value;
                if (EnabledSet != null)
                    EnabledSet(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each ToolPanel may have a unique icon.
        /// </summary>
        public virtual Icon TabIcon
        {
            get
            {
                return this.Icon;
            }
        }

        /// <summary>
        /// Each ToolPanel may have a static menu-item.
        /// Dynamic items can be specified in the XRay.Menu.file via the 'activecontrol' tag.
        /// </summary>
        public virtual System.Windows.Forms.ToolStripMenuItem StaticMenuItem
        {
            get
            {
                return null;
            }
        }

        [XRayOfficeAdditionalSetting("Ob das Panel ausdockbar ist oder nicht")]
        public bool Floatable
        {
            get
            {
                return _bFloatable;
            }
            set
            {
                _bFloatable = value;
            }
        }

        public event EventHandler DockContainerResize;

        public event ToolPanelAction_Handler PanelActivating;

        public event ToolPanelAction_Handler PanelCollapsing;

        public event ToolPanelAction_Handler PanelClosing;

        public event ToolPanelAction_Handler PanelOpening;

        public event ToolPanelDock_Handler PanelDocking;

        public event ToolPanelAction_Handler PanelReerecting;

        public event EventHandler EnabledSet;

        /// <summary>
        /// Forwards with the container as sender, not the panel.
        /// </summary>
        void _dockContainer_Resize(object sender, EventArgs e)
        {
            if (this.DockContainerResize != null)
                DockContainerResize(sender, e);
        }

        #region obsoletes

        [Obsolete("ApplyUserLevel isn't supported any more.")]
        public virtual bool ApplyUserLevel(int nUserLevel)
        {
            return true;
        }

        [Obsolete("ApplyUserLevel isn't supported any more.")]
        protected void ApplyUserLevelToControl(bool bAllowed, object obj)
        {

        }
        #endregion

        /// <summary>
        /// to make sure that the event PanelActivating will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelActivating()
        {
            if (this.PanelActivating != null)
                PanelActivating(this, EventArgs.Empty);
        }

        /// <summary>
        /// to make sure that the event PanelCollpsing will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelCollapsing()
        {
            if (this.PanelCollapsing != null)
                PanelCollapsing(this, EventArgs.Empty);
        }

        /// <summary>
        /// to make sure that the event PanelReerect will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelReerecting()
        {
            if (this.PanelReerecting != null)
                PanelReerecting(this, EventArgs.Empty);
        }

        /// <summary>
        /// to make sure that the event PanelClosing will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelClosing()
        {
            if (this.PanelClosing != null)
                PanelClosing(this, EventArgs.Empty);
        }

        /// <summary>
        /// to make sure that the event PanelOpening will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelOpening()
        {
            if (this.PanelOpening != null)
                PanelOpening(this, EventArgs.Empty);
        }

        /// <summary>
        /// to make sure that the event PanelDocking will
        /// be fired to notify the mainform of thisfunction
        /// every panel has to call this function
        /// </summary>
        protected void OnPanelDocking(ToolDockStyle dockStyle)
        {
            if (this.PanelDocking != null)
                PanelDocking(this, new ToolPanelDockEventArgs(dockStyle));
        }

        /// <summary>
        /// This function brings the panel in front of all other panels.
        /// </summary>
        public void ActivatePanel()
        {
            // Subscribers are notified before activation; Activate is only called when the panel
            // does not already have focus. A desk panel's tool is not registered (see ClosePanel).
            this.OnPanelActivating();
            if (!this.Focused && this.XRayOfficeTool != null)
            {
                this.XRayOfficeTool.Activate();
            }
        }

        /// <summary>
        /// This function calls the collapse method of a tool with this panel as its child.
        /// </summary>
        public void CollapsePanel()
        {
            this.OnPanelCollapsing();

            this.XRayOfficeTool.Collapse();
        }

        /// <summary>
        /// This function return the panel from an undocked state into its last collapsed status.
        /// </summary>
        public void ReerectPanel()
        {
            this.OnPanelReerecting();

            this.XRayOfficeTool.Reerect();
        }

        /// <summary>
        /// This function calls the close method of a tool with this panel as its child.
        /// </summary>
        public void ClosePanel()
        {
            this.OnPanelClosing();

            if (this.XRayOfficeTool != null)
                this.XRayOfficeTool.Close();
        }

        /// <summary>
        /// This function calls the open method of a tool with this panel as its child.
        /// </summary>
        public void OpenPanel()
        {
            this.OnPanelOpening();

            if (this.XRayOfficeTool != null)
                this.XRayOfficeTool.Open();
        }

        /// <summary>
        /// This function causes the panel to be docked or undocked.
        /// </summary>
        public void DockPanel(ToolDockStyle dockStyle)
        {
            // The event fires before the style is stored, so handlers calling PanelDocked still
            // see the previous style.
            this.OnPanelDocking(dockStyle);
            m_dockStyle = dockStyle;
        }

        /// <summary>
        /// This method indicates how the panel is currently docked and returns an enumerated type.
        /// </summary>
        public ToolDockStyle PanelDocked()
        {
            return m_dockStyle;
        }

        /// <summary>
        /// Call this after creation.
        /// also Events are hooked.
        /// </summary>
        public void CallOnLoad()
        {
            OnLoad(EventArgs.Empty);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The guard ensures the base load and the lock are applied only once, even when both
            // CallOnLoad and the form's own load run.
            if (!_hasDoneOnLoad)
            {
                base.OnLoad(e);

                if (_strLocked != null)
                {
                    if (_strLocked != "0")
                        this.XRayOfficeTool.Lock(true);
                    else
                        this.XRayOfficeTool.Lock(false);
                }
                _hasDoneOnLoad = true;
            }

            // Outside the guard, so every OnLoad call adds another ParentChanged subscription.
            if (this.Parent != null)
                this.Parent.ParentChanged += new EventHandler(Parent_ParentChanged);
        }

        /// <summary>
        /// Get the unique ID of the ToolPanel class, which is specified in the AccessUidAttribute of the sub class.
        /// </summary>
        /// <returns>The Guid from the AccessUidAttribute of the sub class.</returns>
        protected Guid GetAccessUid()
        {
            // Returns an empty Guid when the attribute is missing. Inherit is false, so an
            // attribute on a base class is not found.
            Guid accessUid = new Guid();

            object[] obj = this.GetType().GetCustomAttributes(typeof(AccessUidAttribute), false);
            if (obj.Length > 0)
            {
                AccessUidAttribute attr = (AccessUidAttribute)obj[0];
                accessUid = attr.Uid;
            }
            return accessUid;
        }

        #region ToolTips löschen
        // Delete all toolTips in the toolStrip
        // Problem: each untimed ToolTip generates an own Thread
        void Parent_ParentChanged(object sender, EventArgs e)
        {
            // Runs when the parent is re-parented, e.g. when docking or floating moves the panel.
            foreach (Control ctrl in this.Controls)
            {
                DeleteAllToolTipsInToolStrip(ctrl);
            }
        }

        private void DeleteAllToolTipsInToolStrip(Control inControl)
        {
            if (inControl is System.Windows.Forms.ToolStrip)
            {
                // ToolStrip keeps its ToolTip in a non-public property, so reflection is needed to
                // reach it; where the runtime has no such property (Mono) there is nothing to remove.
                // The recursion does not descend into a strip once it is found.
                System.Reflection.PropertyInfo pi = inControl.GetType().GetProperty("ToolTip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                ToolTip toolTip = pi == null ? null : (ToolTip)pi.GetValue(inControl, null);
                if (toolTip != null)
                    toolTip.RemoveAll();
            }
            else
            {
                foreach (Control child in inControl.Controls)
                {
                    DeleteAllToolTipsInToolStrip(child);
                }
            }
        }
        #endregion

        public virtual void ApplyResources(System.Globalization.CultureInfo culture)
        {
            // Resources are applied to the tool's registered panel and its hosted panes, which
            // need not be this instance.
            IToolPanel toolPanel = (IToolPanel)this.XRayOfficeTool.ToolPanel;

            if (this.XRayOfficeTool.HostedPanes.Count > 0)
            {
                foreach (Form hostedPanel in this.XRayOfficeTool.HostedPanes)
                {
                    // Failures are swallowed per pane so that one bad pane does not stop the
                    // others or the main panel.
                    try
                    {
                        System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(hostedPanel.GetType());
                        this.ApplyLanguageToControl(res, hostedPanel);

                        // The form-level "$this" entries are applied after the children.
                        res.ApplyResources(hostedPanel, "$this");
                    }
                    catch
                    {

                    }
                }
            }

            try
            {
                System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(toolPanel.GetType());
                this.ApplyLanguageToControl(res, toolPanel);

                res.ApplyResources(toolPanel, "$this");
            }
            catch
            {

            }
        }

        protected void ApplyLanguageToControl(System.ComponentModel.ComponentResourceManager res, object obj)
        {
            if (obj is Control)
            {
                Control control = (Control)obj;
                // Enabled is saved, forced to true during the update, and restored at the end, so
                // a resource value for Enabled never overrides the current state.
                bool bEnabled = control.Enabled;

                res.ApplyResources(control, control.Name);

                control.Enabled = true;
                if (obj is System.Windows.Forms.ToolStrip)
                {
                    System.Windows.Forms.ToolStrip toolStrip = (System.Windows.Forms.ToolStrip)obj;

                    foreach (ToolStripItem item in toolStrip.Items)
                    {
                        this.ApplyLanguageToControl(res, item);
                    }
                }

                foreach (Control childControl in control.Controls)
                {
                    try
                    {
                        // A child with its own resource type uses its own resources. If that
                        // fails, the parent's manager is used with the child's name.
                        System.ComponentModel.ComponentResourceManager childRes = new System.ComponentModel.ComponentResourceManager(childControl.GetType());
                        this.ApplyLanguageToControl(childRes, childControl);
                        childRes.ApplyResources(childControl, "$this");
                    }
                    catch
                    {
                        this.ApplyLanguageToControl(res, childControl);
                    }
                }
                // Restores the state captured before the resource update.
                control.Enabled = bEnabled;
            }
            else if (obj is ToolStripItem)
            {
                ToolStripItem control = (ToolStripItem)obj;
                bool bEnabled = control.Enabled;

                res.ApplyResources(control, control.Name);
                control.Enabled = true;

                if (obj is ToolStripDropDownItem)
                {
                    ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)control;

                    foreach (ToolStripItem childControl in dropDownItem.DropDownItems)
                    {
                        // Drop-down entries are looked up in the same resource set as their owner.
                        this.ApplyLanguageToControl(res, childControl);
                    }
                }

                control.Enabled = bEnabled;
            }
        }
    }
}
