using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using de.Bravavex.MELTEFEN.Controls;
using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XLabGUI.Properties;

namespace XLabGUI
{   
    public class XLabAppPanel : XRayOfficeCore.GUI.Panel, IDisposable
    {
        #region members 

        private System.ComponentModel.IContainer components = null;
        protected de.Bravavex.MELTEFEN.Controls.MenuStrip m_xLabMenuStrip;
        protected de.Bravavex.MELTEFEN.Controls.ToolStrip m_xLabToolStrip;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator2;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileNewToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileOpenToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileSaveToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileSaveAsToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_defaultsToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_defaultsProgramSettingsToolStripMenuItem;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_newButton;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_loadButton;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_saveButton;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_startProjectionButton;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_stopProjectionButton;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_networkMPIButton;

        private string m_strXmlPath;
        private bool m_bProjectChanged;
        private bool m_bCopyInOne;
        protected bool m_bIsNew;
        private string m_strExchange;
        private Process m_Process;
        private Thread m_UDPServerThread;
        protected bool m_bUseNetwork;
        protected XLabObjectControl m_ObjectCtl;

        private static List<XLabAppPanel> m_appPanels = new List<XLabAppPanel>();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_appPanels.Remove(this);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XLabAppPanel));
            this.m_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_xLabMenuStrip = new de.Bravavex.MELTEFEN.Controls.MenuStrip();
            this.m_fileToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_fileNewToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_fileOpenToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_fileSaveToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_fileSaveAsToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_defaultsToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_defaultsProgramSettingsToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.m_xLabToolStrip = new de.Bravavex.MELTEFEN.Controls.ToolStrip();
            this.m_newButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_loadButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_saveButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_startProjectionButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_stopProjectionButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_networkMPIButton = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_xLabMenuStrip.SuspendLayout();
            this.m_xLabToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            this.m_toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
            // 
            // m_toolStripSeparator2
            // 
            this.m_toolStripSeparator2.Name = "m_toolStripSeparator2";
            this.m_toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
            // 
            // m_xLabMenuStrip
            // 
            this.m_xLabMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileToolStripMenuItem,
            this.m_defaultsToolStripMenuItem});
            this.m_xLabMenuStrip.Location = new System.Drawing.Point(0, 32);
            this.m_xLabMenuStrip.Name = "m_xLabMenuStrip";
            this.m_xLabMenuStrip.Size = new System.Drawing.Size(755, 24);
            this.m_xLabMenuStrip.TabIndex = 0;
            this.m_xLabMenuStrip.Text = "m_xLabMenuStrip";
            // 
            // m_fileToolStripMenuItem
            // 
            this.m_fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileNewToolStripMenuItem,
            this.m_fileOpenToolStripMenuItem,
            this.m_fileSaveToolStripMenuItem,
            this.m_fileSaveAsToolStripMenuItem});
            this.m_fileToolStripMenuItem.Name = "m_fileToolStripMenuItem";
            this.m_fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.m_fileToolStripMenuItem.Text = "File";
            // 
            // m_fileNewToolStripMenuItem
            // 
            this.m_fileNewToolStripMenuItem.Name = "m_fileNewToolStripMenuItem";
            this.m_fileNewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(( System.Windows.Forms.Keys.N  | System.Windows.Forms.Keys.Control)));
            this.m_fileNewToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.m_fileNewToolStripMenuItem.Text = "New Project...";
            this.m_fileNewToolStripMenuItem.Click += new System.EventHandler(this.m_newButton_Click);
            // 
            // m_fileOpenToolStripMenuItem
            // 
            this.m_fileOpenToolStripMenuItem.Name = "m_fileOpenToolStripMenuItem";
            this.m_fileOpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(( System.Windows.Forms.Keys.L  | System.Windows.Forms.Keys.Control)));
            this.m_fileOpenToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.m_fileOpenToolStripMenuItem.Text = "Load Project...";
            this.m_fileOpenToolStripMenuItem.Click += new System.EventHandler(this.m_loadButton_Click);
            // 
            // m_fileSaveToolStripMenuItem
            // 
            this.m_fileSaveToolStripMenuItem.Name = "m_fileSaveToolStripMenuItem";
            this.m_fileSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(( System.Windows.Forms.Keys.S  | System.Windows.Forms.Keys.Control)));
            this.m_fileSaveToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.m_fileSaveToolStripMenuItem.Text = "Save Project";
            this.m_fileSaveToolStripMenuItem.Click += new System.EventHandler(this.m_saveButton_Click);
            // 
            // m_fileSaveAsToolStripMenuItem
            // 
            this.m_fileSaveAsToolStripMenuItem.Name = "m_fileSaveAsToolStripMenuItem";
            this.m_fileSaveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(( ( System.Windows.Forms.Keys.S  | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Control)));
            this.m_fileSaveAsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.m_fileSaveAsToolStripMenuItem.Text = "Save Project As...";
            this.m_fileSaveAsToolStripMenuItem.Click += new System.EventHandler(this.m_fileSaveAsToolStripMenuItem_Click);
            // 
            // m_defaultsToolStripMenuItem
            // 
            this.m_defaultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_defaultsProgramSettingsToolStripMenuItem});
            this.m_defaultsToolStripMenuItem.Name = "m_defaultsToolStripMenuItem";
            this.m_defaultsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.m_defaultsToolStripMenuItem.Text = "Defaults";
            // 
            // m_defaultsProgramSettingsToolStripMenuItem
            // 
            this.m_defaultsProgramSettingsToolStripMenuItem.Name = "m_defaultsProgramSettingsToolStripMenuItem";
            this.m_defaultsProgramSettingsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.m_defaultsProgramSettingsToolStripMenuItem.Text = "Program Settings...";
            this.m_defaultsProgramSettingsToolStripMenuItem.Click += new System.EventHandler(this.m_defaultsProgramSettingsToolStripMenuItem_Click);
            // 
            // m_xLabToolStrip
            // 
            this.m_xLabToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_newButton,
            this.m_loadButton,
            this.m_saveButton,
            this.m_toolStripSeparator1,
            this.m_startProjectionButton,
            this.m_stopProjectionButton,
            this.m_toolStripSeparator2,
            this.m_networkMPIButton});
            this.m_xLabToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_xLabToolStrip.Name = "m_xLabToolStrip";
            this.m_xLabToolStrip.Size = new System.Drawing.Size(755, 32);
            this.m_xLabToolStrip.TabIndex = 1;
            this.m_xLabToolStrip.Text = "m_xLabToolStrip";
            // 
            // m_newButton
            // 
            this.m_newButton.AutoSize = false;
            this.m_newButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_newButton.Image = Resources.Settingslist;
            this.m_newButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_newButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_newButton.Name = "m_newButton";
            this.m_newButton.Size = new System.Drawing.Size(29, 29);
            this.m_newButton.Text = "New Project...";
            this.m_newButton.ToolTipText = "New Project...";
            this.m_newButton.Click += new System.EventHandler(this.m_newButton_Click);
            // 
            // m_loadButton
            // 
            this.m_loadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_loadButton.Image = Resources.Settingslist_open;
            this.m_loadButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_loadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_loadButton.Name = "m_loadButton";
            this.m_loadButton.Size = new System.Drawing.Size(29, 29);
            this.m_loadButton.Text = "Load Project...";
            this.m_loadButton.ToolTipText = "Load Project...";
            this.m_loadButton.Click += new System.EventHandler(this.m_loadButton_Click);
            // 
            // m_saveButton
            // 
            this.m_saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_saveButton.Image = Resources.Settingslist_Save;
            this.m_saveButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new System.Drawing.Size(29, 29);
            this.m_saveButton.Text = "Save Project";
            this.m_saveButton.ToolTipText = "Save Project";
            this.m_saveButton.Click += new System.EventHandler(this.m_saveButton_Click);
            // 
            // m_startProjectionButton
            //                                    
            this.m_startProjectionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_startProjectionButton.Image = ((System.Drawing.Image)(resources.GetObject("m_startProjectionButton.Image")));
            this.m_startProjectionButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_startProjectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_startProjectionButton.Name = "m_startProjectionButton";
            this.m_startProjectionButton.Size = new System.Drawing.Size(29, 29);
            this.m_startProjectionButton.Text = "Create XLab Projection";
            this.m_startProjectionButton.ToolTipText = "Make projections";
            this.m_startProjectionButton.Click += new System.EventHandler(this.m_startProjectionButton_Click);
            // 
            // m_stopProjectionButton
            // 
            this.m_stopProjectionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_stopProjectionButton.Image = ((System.Drawing.Image)(resources.GetObject("m_stopProjectionButton.Image")));
            this.m_stopProjectionButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_stopProjectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_stopProjectionButton.Name = "m_stopProjectionButton";
            this.m_stopProjectionButton.Size = new System.Drawing.Size(29, 29);
            this.m_stopProjectionButton.Text = "m_stopProjectionButton";
            this.m_stopProjectionButton.ToolTipText = "Stop Scorpius XLab";
            this.m_stopProjectionButton.Click += new System.EventHandler(this.m_stopProjectionButton_Click);
            // 
            // m_networkMPIButton
            // 
            this.m_networkMPIButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_networkMPIButton.Image = ((System.Drawing.Image)(resources.GetObject("m_networkMPIButton.Image")));
            this.m_networkMPIButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_networkMPIButton.Name = "m_networkMPIButton";
            this.m_networkMPIButton.Size = new System.Drawing.Size(23, 29);
            this.m_networkMPIButton.Text = "m_networkMPIButton";
            this.m_networkMPIButton.Click += new System.EventHandler(this.m_networkMPIButton_Click);
            // 
            // XLabAppPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 314);
            this.Controls.Add(this.m_xLabMenuStrip);
            this.Controls.Add(this.m_xLabToolStrip);
            this.MainMenuStrip = this.m_xLabMenuStrip;
            this.Name = "XLabAppPanel";
            this.Text = "XLabAppPanel";
            this.m_xLabMenuStrip.ResumeLayout(false);
            this.m_xLabMenuStrip.PerformLayout();
            this.m_xLabToolStrip.ResumeLayout(false);
            this.m_xLabToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region custom methods / properties

        public bool ProjectChanged
        {
            get
            {
                return m_bProjectChanged;
            }
            set
            {
                ApplyOnAll((a) => a.m_bProjectChanged = value);
            }
        }
        #endregion                              
        
        #region constructor

        public XLabAppPanel()
        {
            InitializeComponent();

            m_appPanels.Add(this);            
            XRayOfficeRessourceManager.GlobalApplication.ToolCreated += new XRayOfficeCore.ToolAction_Handler(GlobalApplication_ToolCreated);
            // the message carries whether a run is going on; the toolbar's Make projections is usable when none is
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(delegate(object sender, object running) { SetToolBarButtonEnable(!(bool)running); }), "SET_TOOL_BAR_BUTTON_ENABLE");
            // a project new or loaded can be saved, as in XLab's File menu
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(delegate { DisableMenu(false); }), "XLab_ProjectLoaded");

            ApplyOnAll(delegate(XLabAppPanel a)
            {
                a.m_networkMPIButton.Visible = m_bUseNetwork;
                a.m_bCopyInOne = false;
                a.m_bProjectChanged = false;
                a.m_bIsNew = true;
            });

            DisableMenu(true);
            this.DisableAllButtons();
        }
        #endregion                                

        #region static methods

        private static void ApplyOnAll(ApplyOnAllCallback stuff)
        {
            foreach (XLabAppPanel appPanel in m_appPanels)
            {
                stuff(appPanel);
            }
        }
        #endregion

        #region properties / functions    
        public override System.Windows.Forms.MenuStrip MenuStrip
        {
            get { return this.m_xLabMenuStrip; }
        }

        public override System.Windows.Forms.ToolStrip ToolStrip
        {
            get { return this.m_xLabToolStrip; }
        }
        #endregion

        #region event handlers

        private void GlobalApplication_ToolCreated(XRayOfficeCore.Tool _Sender, EventArgs _Args)
        {
            if (_Sender.ToolPanel is XLabProperties)
                ((XLabProperties)_Sender.ToolPanel).GetObjectControl().EventObjectChanged += new ObjectControlChanged(ObjControl_ObjChangedHandler);
        }

        void ObjControl_ObjChangedHandler(object sender, MyEventArgs e)
        {
            SetButtonEnabled(e.Type);
        }
        #endregion

        #region helper methodes

        protected virtual void SetToolBarButtonEnable(bool bValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() => SetToolBarButtonEnable(bValue)));
            }
            else
            {
                ApplyOnAll(delegate(XLabAppPanel a)
                {
                    a.m_startProjectionButton.Enabled = bValue;
                    a.m_stopProjectionButton.Enabled = !bValue;
                });
            }
        }

        protected virtual void DisableMenu(bool bValue)
        {
            ApplyOnAll(delegate(XLabAppPanel a)
            {
                a.m_fileSaveAsToolStripMenuItem.Enabled = !bValue;
                a.m_fileSaveToolStripMenuItem.Enabled = !bValue;
            });
        }

        protected virtual void DisableAllButtons()
        {
            ApplyOnAll(delegate(XLabAppPanel a)
            {
                a.m_startProjectionButton.Enabled = false;
                a.m_saveButton.Enabled = false;
                a.m_stopProjectionButton.Enabled = false;
            });
        }

        protected virtual void SetButtonEnabled(eXLabTypes types)
        {
            ApplyOnAll(delegate(XLabAppPanel a)
            {
                switch (types)
				{
					case eXLabTypes.COMPOSITION: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;                        
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.OBJECT: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.ABSORBER: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.DETECTOR: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.MATERIAL: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.OBJECTSCATTER: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.PHANTOM: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.SOURCE: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.TRAJECTORY: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.PROJECT: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.FILTER: 
                        a.m_loadButton.Enabled = true;
                        a.m_startProjectionButton.Enabled = true;
                        a.m_saveButton.Enabled = true;
						break;
					case eXLabTypes.CORE: 
						break;						
				default:
                    break;                            
				}

            });
        }

        public string UseMPINetwork
        {
            set
            {
                ApplyOnAll(delegate(XLabAppPanel a)
                {
                    if ("true" == value)
                    {
                        a.m_bUseNetwork = true;
                        a.m_networkMPIButton.Visible = a.m_bUseNetwork;
                    }
                    else
                    {
                        a.m_bUseNetwork = false;
                        a.m_networkMPIButton.Visible = a.m_bUseNetwork;
                    }
                });
            }
        }

        #endregion

        #region menu & button handler

        private void m_newButton_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().NewFile();
        }

        private void m_loadButton_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().LoadFile();
        }

        private void m_saveButton_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().SaveFile();
        }

        private void m_fileSaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().SaveFileAs();
        }

        private void m_defaultsProgramSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {      
            new SettingsDlg().ShowDialog();
        }

        #endregion

        #region projection button handler

        private void m_startProjectionButton_Click(object sender, EventArgs e)
        {
            XLabProcessContol.GetInstance().StartMakeProjecton();
        }

        private void m_stopProjectionButton_Click(object sender, EventArgs e)
        {
            XLabProcessContol.GetInstance().StopProjection();
        }

        private void m_networkMPIButton_Click(object sender, EventArgs e)
        {
            using (NetworkDlg dlg = new NetworkDlg())
            {
                dlg.ShowDialog(this);
            }
        }
        #endregion

        #region delegates & enums

        private delegate void ApplyOnAllCallback(XLabAppPanel appPanel);

        #endregion

    }
}
