/*
 * Manages one application panel and a keyed set of tools. It builds tool panels by reflection from
 * assemblies held by the resource manager, wraps each panel in a Tool, and stores it under a
 * generated unique key. Events are raised as tools are created, destroyed or cleared, and as the
 * application is activated, opened, closed or docked. A typical creation runs in this order:
 * resolve the assembly, instantiate the type, register the tool, apply extra properties, host
 * forms, raise ToolCreated, then dock. Destruction raises ToolDestroying before the entry is
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using XRayOfficeCore.GUI;

namespace XRayOfficeCore
{
    public class Application
    {
        protected RessourceManager m_ressourceManager;

        // reference to Form
        protected XRayOfficeCore.GUI.IAppPanel m_appPanel;

        // Register
        protected string m_strKey;
        /// <summary>
        /// Stays Guid.Empty until assigned through RefWindow.
        /// </summary>
        protected Guid m_refWindow;

        // a list of all viewforms that are hosted inside of the application form
        protected List<Form> m_listHostedPanes;
        /// <summary>
        /// Keys are generated by CreateTool as a base name plus a "_N" suffix, for example
        /// "Asm:Ns.Type_1".
        /// </summary>
        protected Dictionary<string, Tool> m_tools;

        /// <summary>
        /// With this constructor m_listHostedPanes stays null, so HostedPanes returns null.
        /// </summary>
        public Application(RessourceManager manager, string strKey, XRayOfficeCore.GUI.IAppPanel appPanel)
        {
            m_ressourceManager = manager;
            m_appPanel = appPanel;
            m_strKey = strKey;
            m_tools = new Dictionary<string, Tool>();
        }

        public Application(RessourceManager manager, string strKey, XRayOfficeCore.GUI.IAppPanel appPanel, List<Form> listHostedPanes)
        {

            m_ressourceManager = manager;
            m_appPanel = appPanel;
            m_strKey = strKey;
            m_listHostedPanes = listHostedPanes;
            m_tools = new Dictionary<string, Tool>();
        }

        /// <summary>
        /// Runs on the finalizer thread, so closing the form is marshalled to its UI thread with
        /// Invoke when needed. Invoke needs a window handle, which is why forms without a handle
        /// are skipped. Exceptions are swallowed because an unhandled exception on the finalizer
        /// thread ends the process.
        /// </summary>
        ~Application()
        {
            if (this.m_appPanel != null && this.m_appPanel is Form)
            {
                Form f = (Form)this.m_appPanel;
                if (f.IsHandleCreated)
                {
                    try
                    {
                        if (f.InvokeRequired)
                            f.Invoke(new CloseDelegate(f.Close));
                        else
                            f.Close();
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        #region Events
        // Declaration of Event
        public event ToolAction_Handler ToolCreated;
        /// <summary>
        /// ToolCreated and ToolDestroying pass the Tool as sender, and the application events below
        /// pass this Application. ToolDestroying fires while the tool is still in Tools.
        /// </summary>
        public event ToolAction_Handler ToolDestroying;
        public event ToolsCleared_Handler ToolsCleared;
        public event ApplicationAction_Handler Activating;
        public event ApplicationAction_Handler Opening;
        public event ApplicationAction_Handler Closing;
        public event ApplicationAction_Handler DockChanged;
        #endregion

        #region Properties
        public XRayOfficeCore.GUI.IAppPanel AppPanel
        {
            get { return this.m_appPanel; }
        }
        public string Key
        {
            get { return this.m_strKey; }
        }
        public Guid RefWindow
        {
            get { return this.m_refWindow; }
            set { this.m_refWindow = value; }
        }
        public List<Form> HostedPanes
        {
            get { return this.m_listHostedPanes; }
        }
        public Dictionary<string, Tool> Tools
        {
            get { return this.m_tools; }
        }
        /// <summary>
        /// Asks the panel each time rather than caching a value, so it throws if no panel was
        /// given.
        /// </summary>
        public XRayOfficeCore.GUI.ApplicationDockStyle Docked
        {
            get { return this.m_appPanel.PanelDocked(); }
        }
        #endregion

        #region Public Methods


        public void Activate()
        {
            if (this.Activating != null)
                this.Activating(this, EventArgs.Empty);
        }

        #region OnEvent
        protected void OnToolCreated(Tool tool)
        {
            if (this.ToolCreated != null)
                this.ToolCreated(tool, EventArgs.Empty);
        }
        protected void OnToolDestroying(Tool tool)
        {
            if (this.ToolDestroying != null)
                this.ToolDestroying(tool, EventArgs.Empty);
        }
        protected void OnToolsCleared()
        {
            if (this.ToolsCleared != null)
                this.ToolsCleared(this, EventArgs.Empty);
        }
        #endregion

        #region Tools
        /// <summary>
        /// Uses the dictionary indexer, so an unknown key throws KeyNotFoundException instead of
        /// returning null.
        /// </summary>
        public Tool GetTool(string strKey)
        {
            return m_tools[strKey];
        }
        /// <summary>
        /// Linear scan by reference. Returns the first match in dictionary enumeration order, or
        /// null.
        /// </summary>
        public Tool GetTool(XRayOfficeCore.GUI.IToolPanel toolPanel)
        {
            foreach (Tool tool in m_tools.Values)
            {
                if (tool.ToolPanel == toolPanel)
                    return tool;
            }
            return null;
        }
        /// <summary>
        /// Nothing stops several tools from sharing a refWindow, so this returns only the first one
        /// found, or null.
        /// </summary>
        public Tool GetTool(Guid refWindow)
        {
            foreach (Tool tool in m_tools.Values)
            {
                if (tool.RefWindow == refWindow)
                    return tool;
            }
            return null;
        }
        /// <summary>
        /// Reverse lookup by linear scan. Returns string.Empty when the tool is not registered.
        /// </summary>
        public string GetToolKey(Tool tool)
        {
            foreach (string strKey in m_tools.Keys)
            {
                if (m_tools[strKey] == tool)
                    return strKey;
            }
            return string.Empty;
        }
        /// <summary>
        /// ToolDestroying is raised first, so handlers can still find the tool through the lookup
        /// methods before it is removed.
        /// </summary>
        public void DestroyTool(Tool tool)
        {
            this.OnToolDestroying(tool);
            m_tools.Remove(GetToolKey(tool));
        }
        public void DestroyTool(string strKey)
        {
            this.DestroyTool(GetTool(strKey));
        }
        public void DestroyTool(XRayOfficeCore.GUI.IToolPanel toolPanel)
        {
            this.DestroyTool(GetTool(toolPanel));
        }
        public void DestroyTool(Guid refWindow)
        {
            this.DestroyTool(GetTool(refWindow));
        }
        /// <summary>
        /// Handlers of ToolDestroying must not add or remove tools here, because changing the
        /// dictionary while its Keys are enumerated throws InvalidOperationException. ToolsCleared
        /// fires once, after the dictionary is empty, and then a full garbage collection is forced.
        /// </summary>
        public void ClearTools()
        {
            foreach (string strKey in m_tools.Keys)
            {
                this.OnToolDestroying(m_tools[strKey]);
            }

            m_tools.Clear();
            this.OnToolsCleared();
            GC.Collect();
        }

        #region Create Tools
        /// <summary>
        /// The shorter overloads chain down to the full one, with no extra attributes, no hosted
        /// panes and no OnLoad call.
        /// </summary>
        public Tool CreateTool(string strKey, Guid refWindow, XRayOfficeCore.GUI.ToolDockStyle dockStyle)
        {
            return CreateTool(strKey, refWindow, dockStyle, null);
        }
        public Tool CreateTool(string strKey, Guid refWindow, XRayOfficeCore.GUI.ToolDockStyle dockStyle, Dictionary<string, string> dictAdditionalAttributes)
        {
            return CreateTool(strKey, refWindow, dockStyle, dictAdditionalAttributes, null);
        }
        public Tool CreateTool(string strKey, Guid refWindow, XRayOfficeCore.GUI.ToolDockStyle dockStyle, Dictionary<string, string> dictAdditionalAttributes, List<Form> listHostedPanes)
        {
            return CreateTool(strKey, refWindow, dockStyle, dictAdditionalAttributes, listHostedPanes, false);
        }
        /// <summary>
        /// strKey has the form "Assembly:Type". The colon search starts at index 2, so
        /// "Asm:Ns.Type" gives assembly "Asm" and type "Ns.Type". A key with no colon from index 2
        /// onward makes IndexOf return -1, and Substring then throws.
        /// </summary>
        public Tool CreateTool(string strKey, Guid refWindow, XRayOfficeCore.GUI.ToolDockStyle dockStyle, Dictionary<string, string> dictAdditionalAttributes, List<Form> listHostedPanes, bool bLoadOnStartUp)
        {
            // Extract AssemblyName from strKey
            string strAssemblyName = strKey.Substring(0, strKey.IndexOf(":", 2));
            if (!m_ressourceManager.Assemblies.ContainsKey(strAssemblyName))
            {
                throw (new Exception(Properties.Resources.ToolWithoutAssemblyError));
            }
            string strTypeName = strKey.Substring(strAssemblyName.Length + 1);

            // Compute the new KEY for the tool
            if (m_tools.ContainsKey(strKey + "_1"))
            {
                // Finds the lowest free suffix above 1. If "_1" and "_2" are taken, the loop tests
                // 2 (taken) and then 3 (free), so the key becomes "..._3". Because of this, Add
                // below never meets a duplicate key.
                int nNumberOfInstances = 1;
                do
                {
                    nNumberOfInstances++;
                } while (m_tools.ContainsKey(strKey + "_" + nNumberOfInstances.ToString()));
                strKey = strKey + "_" + nNumberOfInstances.ToString();
            }
            else
                strKey = strKey + "_1";

            Assembly assAssembly = (Assembly)m_ressourceManager.Assemblies[strAssemblyName];
            // Assembly.CreateInstance returns null when the type name is not found in that
            // assembly, which the check below turns into an exception.
            Object ToolPanel = assAssembly.CreateInstance(strTypeName);
            if (ToolPanel == null)
                throw (new Exception(string.Format(Properties.Resources.msgCantCreateToolPanel, strTypeName)));

            if (!(ToolPanel is IToolPanel))
                throw (new Exception(string.Format(Properties.Resources.msgObjNotToolPanel, strTypeName)));

            IToolPanel toolPanelResult = (IToolPanel)ToolPanel;

            Tool tool = new Tool(m_ressourceManager, this, strKey, toolPanelResult, listHostedPanes);
            tool.RefWindow = refWindow;
            if (tool != null)
                m_tools.Add(strKey, tool);
            else
                throw (new Exception(Properties.Resources.ApplicationFormDoesNotExist));

            if (dictAdditionalAttributes != null)
            {
                foreach (string strAttribute in dictAdditionalAttributes.Keys)
                {
                    // Each attribute name is looked up as a public property on the panel's runtime
                    // type. The string value is handed to the resource manager singleton to set
                    // it.
                    PropertyInfo propInfo = ((Form)tool.ToolPanel).GetType().GetProperty(strAttribute);
                    RessourceManager.getInstance().SetAdditionalProperty(propInfo, tool.ToolPanel, dictAdditionalAttributes[strAttribute]);
                }
            }

            // host form if itoolpanel implements ipanelcontainer
            if (listHostedPanes != null && tool.ToolPanel is IPanelContainer)
            {
                foreach (Form f in listHostedPanes)
                    ((IPanelContainer)tool.ToolPanel).HostForm(f);
            }

            // Handlers see the tool already registered and configured, but not yet docked.
            this.OnToolCreated(tool);

            // binding docking
            tool.Dock(dockStyle);

            // The panel's load logic runs here only when requested by bLoadOnStartUp.
            if (bLoadOnStartUp)
                toolPanelResult.CallOnLoad();

            return tool;
        }
        /// <summary>
        /// Creates a placeholder tool keyed "EmptyTool_N" with an EmptyToolPanel titled "New
        /// Panel". Attributes and hosted panes are not applied.
        /// </summary>
        public Tool CreateTool(XRayOfficeCore.GUI.ToolDockStyle dockStyle, Guid refWindow)
        {
            // Compute the new KEY for the tool
            string strKey = "EmptyTool";
            if (m_tools.ContainsKey(strKey + "_1"))
            {
                int nNumberOfInstances = 1;
                do
                {
                    nNumberOfInstances++;
                } while (m_tools.ContainsKey(strKey + "_" + nNumberOfInstances.ToString()));
                strKey = strKey + "_" + nNumberOfInstances.ToString();
            }
            else
                strKey = strKey + "_1";


            IToolPanel ToolPanel = new EmptyToolPanel();
            ((Form)ToolPanel).Text = "New Panel";

            Tool tool = new Tool(m_ressourceManager, this, strKey, ToolPanel);
            tool.RefWindow = refWindow;
            m_tools.Add(strKey, tool);
            this.OnToolCreated(tool);

            // binding docking
            tool.Dock(dockStyle);
            return tool;
        }
        /// <summary>
        /// Wraps an existing panel instance instead of creating one. The key base is the panel's
        /// Name, suffixed the same way as above.
        /// </summary>
        public Tool CreateTool(XRayOfficeCore.GUI.ToolPanel toolPanel, XRayOfficeCore.GUI.ToolDockStyle dockStyle, Guid refWindow)
        {
            // Compute the new KEY for the tool
            string strKey = toolPanel.Name;
            if (m_tools.ContainsKey(strKey + "_1"))
            {
                int nNumberOfInstances = 1;
                do
                {
                    nNumberOfInstances++;
                } while (m_tools.ContainsKey(strKey + "_" + nNumberOfInstances.ToString()));
                strKey = strKey + "_" + nNumberOfInstances.ToString();
            }
            else
                strKey = strKey + "_1";

            Tool tool = new Tool(m_ressourceManager, this, strKey, toolPanel);
            tool.RefWindow = refWindow;
            m_tools.Add(strKey, tool);
            this.OnToolCreated(tool);

            // binding docking
            tool.Dock(dockStyle);
            return tool;
        }
        #endregion
        #endregion

        /// <summary>
        /// Close and Open only raise their events. Any actual closing or opening is left to the
        /// handlers.
        /// </summary>
        public void Close()
        {
            if (Closing != null)
                Closing(this, EventArgs.Empty);
        }
        public void Open()
        {
            if (Opening != null)
                Opening(this, EventArgs.Empty);
        }

        /// <summary>
        /// The panel is docked before DockChanged fires, so handlers reading Docked see the new
        /// state.
        /// </summary>
        public void Dock(XRayOfficeCore.GUI.ApplicationDockStyle dockStyle)
        {
            this.m_appPanel.DockPanel(dockStyle);

            if (this.DockChanged != null)
                this.DockChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
