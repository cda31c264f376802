using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using TD.SandDock;
using System.Xml;
using System.Reflection;

namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// Main-window panel that wraps every hosted tool panel in a dockable window and keeps the
    /// arrangement in the AppPanel element of the config file keyed by the application's RefWindow
    /// in lower case.
    /// </summary>
    public class AppPanelSanddock : Panel
    {
        #region Member declaration and definition
        private System.ComponentModel.IContainer components;
        private MELTEFENDockManager m_DockManager;
        private List<DockableWindow> _listDockables;

        #endregion
        #region overrides
        /// <summary>
        /// Applie resources given a culture specification
        /// </summary>
        /// <param name="_culture"></param>
        public override void ApplyResources(CultureInfo _culture)
        {
            // Same per-control translation as the tool panel; an exception on one control is
            // swallowed so the loop goes on.
            base.ApplyResources(_culture);
            foreach (IDockControl dockControl in m_DockManager.GetDockControls()) // applying resources for each forms in this panel
            {
                foreach (Control ctrl in dockControl.Controls)
                {
                    IAppPanel panel = this.XRayOfficeApplication.AppPanel;
                    try
                    {
                        if (ctrl is Form)
                        {
                            ctrl.SuspendLayout();
                            ComponentResourceManager resources = new ComponentResourceManager(ctrl.GetType());
                            base.ApplyLanguageToControl(resources, ctrl);
                            resources.ApplyResources(ctrl, "$this");
                            ctrl.ResumeLayout(true);
                            // Reassigning the client size after the resources have been applied
                            // re-runs layout at the size the form already has.
                            ctrl.ClientSize = ctrl.ClientSize;
                        }
                        else
                        {
                            // Non-form controls take their texts from the resources of the
                            // application's panel type.
                            ComponentResourceManager resources = new ComponentResourceManager(panel.GetType());
                            base.ApplyLanguageToControl(resources, ctrl);
                        }
                        
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion
        
        #region auto-generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_DockManager = new global::XRayOfficeCore.GUI.MELTEFENDockManager();
            this.SuspendLayout();
            // 
            // m_DockManager
            // 

            this.m_DockManager.DockSystemContainer = this;
            this.m_DockManager.OwnerForm = this;

            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "AppPanelSanddock";
            this.Text = "AppPanelSanddock";
            this.ResumeLayout(false);
        }
       
        #endregion
        #region Constructor
        /// <summary>
        /// AppPanelSanddock constructor
        /// </summary>
        public AppPanelSanddock()
            : base()
        {
            InitializeComponent();
            this.Load += new EventHandler(AppPanelSanddock_Load);
            // Register into the Messenger to receive notification when to save the xml layout
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(XRayOfficeSaveLayout), "XRayOfficeSaveLayout");
        }
        #endregion
        #region Accessor
        public IEZRTDockManager DockManager
        {
            get
            {
                return m_DockManager;
            }
        }
        #endregion
        #region private function

        /// <summary>
        /// Save panel xml layout from sanddockmanager 
        /// </summary>
        private void XRayOfficeSaveLayout(object sender, object args)
        {
            SaveXML();
        }
        /// <summary>
        /// Load panel layout when panel is loading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void AppPanelSanddock_Load(object sender, EventArgs e)
        {
            try
            {
                // Rebuilt on every Load, so only panes created in this pass receive the default
                // docking in LoadXML.
                _listDockables = new List<DockableWindow>();
                // Retrieve the List Application from this panel 
                XRayOfficeCore.Application application = XRayOfficeCore.RessourceManager.getInstance().GetApplication(this);

                // Create tool panels for each tool
                foreach (Form form in application.HostedPanes)
                {
                    // Only ToolPanel forms get a dockable window; other hosted forms are skipped.
                    if (form is ToolPanel)
                    {
                        // create dockable windows for other tools
                        DockableWindow docktoolpanel = m_DockManager.CreateDockableWindow(form);
                        ToolPanel toolpanel = form as ToolPanel;
                        PropertyInfo fieldinfo = toolpanel.GetType().GetProperty("refWindow");
                        if (fieldinfo != null)
                        {
                            Guid value = ((Guid)fieldinfo.GetValue(toolpanel, null));
                            // The pane's Guid comes from refWindow so a saved layout can find the
                            // same pane again on the next start; it is set only when the reflected
                            // property exists.
                            docktoolpanel.Guid = toolpanel.refWindow;
                        }
                        // Tool panes cannot be closed by the user.
                        docktoolpanel.AllowClose = false;
                        _listDockables.Add(docktoolpanel);
                    }
                }

                // Runs after all dockable windows exist, since a restored layout can only place
                // windows already known to the manager.
                LoadXML();
                

            }
            catch (Exception ex)
            {
                // Any failure while building panes is logged and loading stops, leaving the panes
                // created so far.
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.simple_exception);
            }
        }

        /// <summary>
        /// Load xml layout from local disk to sanddockmanager
        /// </summary>
        private void LoadXML()
        {
            try
            {
                // load xml layout from m_XRayOfficeRessourceManager.ConfigFile
                XmlNode node = ((XmlNode)XRayOfficeRessourceManager.ConfigFile.PanelsSection).SelectSingleNode("//AppPanel[@refWindow='" + this.XRayOfficeApplication.RefWindow.ToString().ToLower() + "']");
                if (node != null && node.SelectSingleNode("Layout") != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(node.SelectSingleNode("Layout").OuterXml);
                    doc.PrependChild(doc.CreateXmlDeclaration("1.0", "utf-16", null));
                    // Unlike the tool panel, InnerXml is passed here; for a document it gives the
                    // same text with the declaration.
                    m_DockManager.Layout = doc.InnerXml;
                }
                else
                {
                    // With no saved layout, every tool pane opens docked on the right as the
                    // default arrangement.
                    foreach (DockableWindow win in _listDockables)
                    {
                        win.OpenDocked(ContainerDockLocation.Right);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Save xml layout from sanddockmanager into local disk
        /// </summary>
        private void SaveXML()
        {
            // The shell's close asks to save its layout after the applications are cleaned up;
            // this panel's application is gone then, and with it its node to save into.
            if (this.XRayOfficeApplication == null)
                return;
            XmlNode node = ((XmlNode)XRayOfficeRessourceManager.ConfigFile.PanelsSection).SelectSingleNode("//AppPanel[@refWindow='" + this.XRayOfficeApplication.RefWindow.ToString().ToLower() + "']");
            if (node != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(m_DockManager.Layout);
                XmlNode nodeLayout = node.SelectSingleNode("Layout");
                if (nodeLayout != null)
                {
                    // ChildNodes[1] assumes the declaration is first and the root element second
                    // in the manager's layout text.
                    nodeLayout.InnerXml = doc.ChildNodes[1].InnerXml;
                }
                else
                {
                    node.AppendChild(node.OwnerDocument.CreateElement("Layout")).InnerXml = doc.ChildNodes[1].InnerXml;
                }
            }
        }
        #endregion

    }
   
}
