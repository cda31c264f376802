/*
 * A ToolPanel form that hosts a dock manager and stores that manager's layout in the shared
 * configuration's panels section. When the form loads, the Layout element of the ToolPanel entry
 * whose refWindow matches this tool's lowercased RefWindow is fed to the manager. When the form
 * closes, the manager's current layout is written back into that same entry. ApplyResources
 * re-localizes every control hosted in the manager's dock controls after the panel's own
 * resources. The constructor runs InitializeComponent before wiring the handlers, so the manager
 * exists whenever LoadXML or SaveXML runs.
 */
using System;
using TD.SandDock;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace XRayOfficeCore.GUI
{
    public class ToolPanelSanddock : ToolPanel
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent with this form as both the dock container and the owner,
        /// and exposed through DockManager.
        /// </summary>
        private MELTEFENDockManager m_DockManager;

        #region contructor
        public ToolPanelSanddock()
        {
            InitializeComponent();
            this.Load += new EventHandler(ToolPanelSanddock_Load);
            this.FormClosing += new FormClosingEventHandler(ToolPanelSanddock_FormClosing);
        }
        #endregion
        #region handlers
        /// <summary>
        /// Load the panel layout and resources
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ToolPanelSanddock_Load(object sender, EventArgs e)
        {
            LoadXML();
            
        }
        /// <summary>
        /// Save the panel layout and ressources
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ToolPanelSanddock_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveXML();
        }
        #endregion
        /// <summary>
        /// Load the panel xml layout from localfile into dockableManager
        /// </summary>
        protected void LoadXML()
        {
            // load xml layout from m_XRayOfficeRessourceManager.ConfigFile
            XmlNode node = ((XmlNode)XRayOfficeRessourceManager.ConfigFile.PanelsSection).SelectSingleNode("//ToolPanel[@refWindow='" + this.XRayOfficeTool.RefWindow.ToString().ToLower() + "']");
            // With no matching entry, or an entry without a Layout child, the manager keeps its
            // default layout.
            if (node != null && node.SelectSingleNode("Layout") != null)
            {
                XmlDocument doc = new XmlDocument();
                // The Layout element is copied into a document of its own and given a declaration,
                // so the manager receives a complete document string of the form <?xml
                // version="1.0" encoding="utf-16"?><Layout>…</Layout>.
                doc.LoadXml(node.SelectSingleNode("Layout").OuterXml);
                doc.PrependChild(doc.CreateXmlDeclaration("1.0","utf-16",null));
                m_DockManager.Layout = doc.OuterXml;
            }
            
        }
        /// <summary>
        /// Save panel xml layout from sanddockmanager into local file
        /// </summary>
        protected void SaveXML()
        {
             // Uses the same lookup as LoadXML, so the layout saved here is the one read on the
             // next load. When no entry matches, nothing is saved.
             XmlNode node = ((XmlNode)XRayOfficeRessourceManager.ConfigFile.PanelsSection).SelectSingleNode("//ToolPanel[@refWindow='" + this.XRayOfficeTool.RefWindow.ToString().ToLower() + "']");
             if (node != null)
             {
                 XmlDocument doc = new XmlDocument();
                 // The manager's layout string is expected to start with a declaration, which
                 // makes its root element ChildNodes[1].
                 doc.LoadXml(m_DockManager.Layout);
                 XmlNode nodeLayout = node.SelectSingleNode("Layout");
                 if (nodeLayout != null)
                 {
                     // Only the children are replaced, so the existing Layout element itself stays
                     // in place.
                     nodeLayout.InnerXml = doc.ChildNodes[1].InnerXml;
                 }
                 else
                 {
                     // The first save creates the Layout element through the configuration's own
                     // OwnerDocument, because a node can only be appended within the document that
                     // created it.
                     node.AppendChild(node.OwnerDocument.CreateElement("Layout")).InnerXml = doc.ChildNodes[1].InnerXml;
                 }
             }
        }
       
        #region Accessors

        public IEZRTDockManager DockManager
        {
            get
            {
                return m_DockManager;
            }
        }

        #endregion
       
        #region code added from Designer

        private void InitializeComponent()
        {
            this.m_DockManager = new global::XRayOfficeCore.GUI.MELTEFENDockManager();
            this.SuspendLayout();
            // 
            // m_DockManager
            // 

            this.m_DockManager.DockSystemContainer = this;
            this.m_DockManager.OwnerForm = this;
            // 
            // ToolPanelSanddock
            // 

            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ToolPanelSanddock";
            this.Text = "ToolPanelSanddock";
            this.ResumeLayout(false);

            
        }

        #endregion
        #region overrides
        /// <summary>
        /// Applie textes given a specified culture
        /// </summary>
        /// <param name="_culture"></param>
        public override void ApplyResources(CultureInfo _culture)
        {
            // The panel's own resources are applied before those of the hosted controls.
            base.ApplyResources(_culture);
            foreach (IDockControl dockControl in m_DockManager.GetDockControls()) // applying resources for each forms in this panel
            {
                foreach (Control ctrl in dockControl.Controls)
                {
                    IToolPanel panel = this.XRayOfficeTool.ToolPanel;
                    // If one control fails, it keeps its current texts and the loop carries on
                    // with the rest.
                    try
                    {
                        // A hosted Form is localized from its own type's resources, including its
                        // "$this" entries, while layout is suspended.
                        if (ctrl is Form)
                        {
                            ctrl.SuspendLayout();
                            ComponentResourceManager resources = new ComponentResourceManager(ctrl.GetType());
                            base.ApplyLanguageToControl(resources, ctrl);
                            resources.ApplyResources(ctrl, "$this");
                            ctrl.ResumeLayout(true);
                            ctrl.ClientSize = ctrl.ClientSize;
                        }
                        else
                        {
                            // Any other control takes its resources from the type of the tool's
                            // ToolPanel.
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
        
    }
}
