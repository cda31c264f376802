/*
 * Builds a menu item that opens or activates one docked panel. The constructor takes the
 * DockControl's first child as the hosted form, copies its text and icon, and subscribes to
 * container text changes and current-user changes. On each user change, the item looks up the
 * form's rights command and then shows, hides or disables itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Logging;
using XRayOfficeCore.AccessManagement;
using TD.SandDock;
using WindowOpenMethod = TD.SandDock.WindowOpenMethod;

namespace XRayOffice
{
    //*************************************************************************************************
    public class MenuStripPanelItem : ToolStripMenuItem
    {
        private DockControl m_refPanel;
		private Form _hostedForm;
		private IRightsCommand _command;
		private bool _hasCommand = true;
        public MenuStripPanelItem(DockControl dockcontrol)
        {
            DockControl = dockcontrol;

            // Requires at least one child control, and the first one must be a Form; otherwise the
            // index or the cast throws.
            _hostedForm = (Form)dockcontrol.Controls[0];
            if (_hostedForm is IPanel)
            {
                IPanel panel = (IPanel)_hostedForm;
                panel.DockContainer.TextChanged += new EventHandler(DockContainer_TextChanged);
                // Seeds the form title from the container so the item text set below starts from
                // the value that DockContainer_TextChanged later keeps in sync.
                _hostedForm.Text = panel.DockContainer.Text;
            }
            Click += new EventHandler(ToolStripPanelButton_Click);
            Text = _hostedForm.Text;
            if (_hostedForm is IAppPanel)
                Image = (Image)((IPanel)(IAppPanel)_hostedForm).TabIcon.ToBitmap();
            else
                Image = (Image)_hostedForm.Icon.ToBitmap();
            RessourceManager.getInstance().CurrentUserChanged += new CurrentUserChanged_Handler(RessourceManager_CurrentUserChanged);
        }

        public DockControl DockControl
        {
            get { return m_refPanel; }
            private set
            {
                m_refPanel = value;
            }
        }

        private void DockContainer_TextChanged(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl != null)
                Text = ctrl.Text;
        }

        private void RessourceManager_CurrentUserChanged(User sender, EventArgs args)
        {
            IRightsServer rights = RessourceManager.getInstance().RightsServer;
            // With no rights server, the item keeps its current visibility and enabled state.
            if (rights != null)
            {
                // _hasCommand turns false after a lookup returns null, so a form without a command
                // is not looked up again on later user changes; a found command is cached in
                // _command.
                if (_hasCommand && _command == null)
                {
                    _command = rights.GetCommandByControl(_hostedForm);
                    if (_command == null)
                        _hasCommand = false;
                }
                if (_command != null)
                {
                    // Granted means visible and enabled; otherwise hidden means invisible;
                    // otherwise the item stays visible but disabled.
                    if (_command.IsGranted)
                    {
                        Visible = true;
                        Enabled = true;
                    }
                    else if (_command.IsHidden)
                    {
                        Visible = false;
                        Enabled = true;
                    }
                    else if (!_command.IsGranted)
                    {
                        Visible = true;
                        Enabled = false;
                    }
                }
            }
        }
        
        private void ToolStripPanelButton_Click(object sender, EventArgs e)
        {
            // While the dock control still holds a form it is opened with on-screen activation;
            // otherwise it is only activated.
            if (DockControl.Controls.Count > 0 && DockControl.Controls[0] is Form)
            {
                DockControl.Open(WindowOpenMethod.OnScreenActivate);
                return;
            }
            DockControl.Activate();
        }
     }
}
