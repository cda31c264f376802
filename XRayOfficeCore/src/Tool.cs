using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XRayOfficeCore.GUI;
using de.Bravavex.MELTEFEN.Controls.EventArguments;

namespace XRayOfficeCore
{
    /// <summary>
    /// Holds one tool panel of an application and the forms hosted in it; the panel's actions
    /// (activate, collapse, reerect, close, open, lock, dock) are raised as events, which the
    /// docking shell carries out.
    /// </summary>
    public class Tool
    {
        protected RessourceManager m_ressourceManager;
        protected Application m_parentApplication;

        // reference to Form
        protected IToolPanel m_toolPanel;

        // Register
        protected string m_strKey;
        protected Guid m_refWindow;

        // the forms hosted inside of the tool panel, also by their refWindow
        protected List<Form> m_listHostedPanes;
        protected Dictionary<Guid, Form> m_dictHostedPanes = new Dictionary<Guid, Form>();

        public Tool(RessourceManager manager, Application parentApplication, string strKey, IToolPanel toolPanel)
            : this(manager, parentApplication, strKey, toolPanel, null)
        {
        }

        /// <summary>
        /// Without a list of hosted panes the tool starts with an empty one.
        /// </summary>
        public Tool(RessourceManager manager, Application parentApplication, string strKey, IToolPanel toolPanel, List<Form> listHostedPanes)
        {
            m_ressourceManager = manager;
            m_parentApplication = parentApplication;
            m_strKey = strKey;
            m_toolPanel = toolPanel;
            m_listHostedPanes = listHostedPanes ?? new List<Form>();
        }

        #region Events
        public event ToolAction_Handler Activating;
        public event ToolAction_Handler Collapsing;
        public event ToolAction_Handler Reerecting;
        public event ToolAction_Handler Closing;
        public event ToolAction_Handler Opening;
        public event ToolAction_Handler DockChanged;
        /// <summary>
        /// Raised by Lock; the arguments are BooleanEventArgs with the new lock state.
        /// </summary>
        public event ToolAction_Handler Locked;
        #endregion

        #region Properties
        public IToolPanel ToolPanel
        {
            get { return this.m_toolPanel; }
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
        public Dictionary<Guid, Form> DictHostedPanes
        {
            get { return this.m_dictHostedPanes; }
        }
        public ToolDockStyle Docked
        {
            get { return this.m_toolPanel.PanelDocked(); }
        }
        #endregion

        #region Public Methods
        private void Raise(ToolAction_Handler handler, EventArgs args)
        {
            if (handler != null)
                handler(this, args);
        }

        public void Activate()
        {
            Raise(Activating, EventArgs.Empty);
        }
        public void Collapse()
        {
            Raise(Collapsing, EventArgs.Empty);
        }
        public void Reerect()
        {
            Raise(Reerecting, EventArgs.Empty);
        }
        public void Close()
        {
            Raise(Closing, EventArgs.Empty);
        }
        public void Open()
        {
            Raise(Opening, EventArgs.Empty);
        }
        public void Lock(bool bLock)
        {
            Raise(Locked, new BooleanEventArgs(bLock));
        }

        /// <summary>
        /// DockChanged is raised only after the panel has been re-docked.
        /// </summary>
        public void Dock(ToolDockStyle dockStyle)
        {
            this.m_toolPanel.DockPanel(dockStyle);
            Raise(DockChanged, EventArgs.Empty);
        }
        #endregion
    }
}
