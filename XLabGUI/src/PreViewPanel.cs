/*
 * Shows a preview control inside a panel, with a toolbar and menu for loading raw images, starting
 * and stopping projections, and switching automatic mode. The constructor subscribes handlers to
 * named messages on the messenger singleton. Progress, message, warning, error and clear notices
 * go straight to the preview control. Project-load and listen start/stop notices are handled by
 * the panel. The m_bWatch flag is set when listening starts and cleared on stop or when a
 * projection finishes, and the automatic toggles only act while it is set. Menu items reuse the
 * toolbar click handlers, and projection start and stop are passed to the process-control
 * singleton.
 */
using System;
using XRayOffice.Messaging;
using System.Windows.Forms;
using System.Threading;


namespace XLabGUI
{
    /// <summary>
    /// Zusammenfassung für PreViewPanel.
    /// </summary>
    public class PreViewPanel : global::XRayOfficeCore.GUI.Panel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private XLabGUI.PreView.PreViewControl m_PreViewControl;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        internal System.Windows.Forms.ToolStripButton m_tbtOpen;
        internal System.Windows.Forms.ToolStripButton m_tsbDeActivate;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_tsbActivate;
        private System.Windows.Forms.ToolStripButton m_tsbMakeProjectjion;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tsbStop;
        private System.Windows.Forms.MenuStrip m_PreViewMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadrawFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem automaticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopAuromaticToolStripMenuItem;
        /// <summary>
        /// Starts true and is set by the toggle handlers, the open handler and SetButtons; the
        /// toggle and open handlers also copy it to the preview control's IsAutomatic.
        /// </summary>
        private bool m_bAutomatic;
        /// <summary>
        /// True between a "Start_Listen" message and a "Stop_Listen" or "Projektion_Finished"
        /// message; it gates the automatic toggles and the open handler's switch to manual mode.
        /// </summary>
        private bool m_bWatch;

        /// <summary>
        /// Bereinigung verwendeter Ressourcen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent never assigns components, so it is still null here unless
                // something else sets it.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::XLabGUI.PreViewPanel));
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbMakeProjectjion = new System.Windows.Forms.ToolStripButton();
            this.m_tsbStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbtOpen = new System.Windows.Forms.ToolStripButton();
            this.m_tsbActivate = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_tsbDeActivate = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.m_PreViewMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadrawFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopAuromaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PreViewControl = new XLabGUI.PreView.PreViewControl();
            this.m_ToolStrip.SuspendLayout();
            this.m_PreViewMenu.SuspendLayout();
            this.SuspendLayout();
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.m_tsbMakeProjectjion, this.m_tsbStop, this.toolStripSeparator1, this.m_tbtOpen, this.m_tsbActivate, this.m_tsbDeActivate, this.toolStripLabel1});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(1055, 36);
            this.m_ToolStrip.TabIndex = 1;
            this.m_ToolStrip.Text = "toolStrip1";
            this.m_tsbMakeProjectjion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbMakeProjectjion.Image = (System.Drawing.Image)XLabGUI.Properties.Resources.Liveview;
            this.m_tsbMakeProjectjion.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbMakeProjectjion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMakeProjectjion.Name = "m_tsbMakeProjectjion";
            this.m_tsbMakeProjectjion.Size = new System.Drawing.Size(29, 33);
            this.m_tsbMakeProjectjion.Text = "Make projections";
            this.m_tsbMakeProjectjion.Click += new EventHandler(this.m_tsbMakeProjectjion_Click);
            this.m_tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbStop.Image = (System.Drawing.Image)XLabGUI.Properties.Resources.Stop_25x25;
            this.m_tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbStop.Name = "m_tsbStop";
            this.m_tsbStop.Size = new System.Drawing.Size(29, 33);
            this.m_tsbStop.Text = "Stop make projections";
            this.m_tsbStop.Click += new EventHandler(this.m_tsbStop_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            this.m_tbtOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbtOpen.Image = (System.Drawing.Image)XLabGUI.Properties.Resources.Image_Load;
            this.m_tbtOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tbtOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbtOpen.Name = "m_tbtOpen";
            this.m_tbtOpen.Size = new System.Drawing.Size(29, 33);
            this.m_tbtOpen.Text = "toolStripButton1";
            this.m_tbtOpen.ToolTipText = "load raw-image";
            this.m_tbtOpen.Click += new EventHandler(this.m_tbtOpen_Click);
            this.m_tsbActivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbActivate.Image = (System.Drawing.Image)XLabGUI.Properties.Resources.Imagestack25;
            this.m_tsbActivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbActivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbActivate.Name = "m_tsbActivate";
            this.m_tsbActivate.Size = new System.Drawing.Size(29, 33);
            this.m_tsbActivate.Text = "Start automatic";
            this.m_tsbActivate.ToolTipText = "start automatic";
            this.m_tsbActivate.Click += new EventHandler(this.m_tsbActivate_Click);
            this.m_tsbDeActivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbDeActivate.Image = (System.Drawing.Image)XLabGUI.Properties.Resources.Imagestack25_Stop;
            this.m_tsbDeActivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbDeActivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbDeActivate.Name = "m_tsbDeActivate";
            this.m_tsbDeActivate.Size = new System.Drawing.Size(29, 33);
            this.m_tsbDeActivate.Text = "Stop automatic";
            this.m_tsbDeActivate.ToolTipText = "stop automatic";
            this.m_tsbDeActivate.Click += new EventHandler(this.m_tsbDeActivate_Click);
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(143, 33);
            this.toolStripLabel1.Text = "                ";
            this.m_PreViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.fileToolStripMenuItem, this.projectionsToolStripMenuItem});
            this.m_PreViewMenu.Location = new System.Drawing.Point(0, 36);
            this.m_PreViewMenu.Name = "m_PreViewMenu";
            this.m_PreViewMenu.Size = new System.Drawing.Size(1055, 24);
            this.m_PreViewMenu.TabIndex = 2;
            this.m_PreViewMenu.Text = "File";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{this.loadrawFileToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.loadrawFileToolStripMenuItem.Name = "loadrawFileToolStripMenuItem";
            this.loadrawFileToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.loadrawFileToolStripMenuItem.Text = "Load \"*.raw\" file";
            this.loadrawFileToolStripMenuItem.Click += new EventHandler(this.loadrawFileToolStripMenuItem_Click);
            this.projectionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{this.automaticToolStripMenuItem, this.stopAuromaticToolStripMenuItem});
            this.projectionsToolStripMenuItem.Name = "projectionsToolStripMenuItem";
            this.projectionsToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.projectionsToolStripMenuItem.Text = "Projections";
            this.automaticToolStripMenuItem.Name = "automaticToolStripMenuItem";
            this.automaticToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.automaticToolStripMenuItem.Text = "Start automatic";
            this.automaticToolStripMenuItem.Click += new EventHandler(this.automaticToolStripMenuItem_Click);
            this.stopAuromaticToolStripMenuItem.Name = "stopAuromaticToolStripMenuItem";
            this.stopAuromaticToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.stopAuromaticToolStripMenuItem.Text = "Stop auromatic";
            this.stopAuromaticToolStripMenuItem.Click += new EventHandler(this.stopAuromaticToolStripMenuItem_Click);
            this.m_PreViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PreViewControl.Location = new System.Drawing.Point(0, 36);
            this.m_PreViewControl.Name = "m_PreViewControl";
            this.m_PreViewControl.Size = new System.Drawing.Size(1055, 516);
            this.m_PreViewControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1055, 552);
            this.Controls.Add(this.m_PreViewMenu);
            this.Controls.Add(this.m_PreViewControl);
            this.Controls.Add(this.m_ToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_PreViewMenu;
            this.Name = "PreViewPanel";
            this.Text = "Preview";
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.m_PreViewMenu.ResumeLayout(false);
            this.m_PreViewMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Top

        public PreViewPanel()
        {
            //
            // Die Windows Form-Designerunterstützung benötigt diesen Aufruf.
            //
            InitializeComponent();
            // Each message name must match the sender's string exactly. "Projektion_Finished" and
            // "Stop_Listen" each get two handlers: one clears m_bWatch here and the other ends
            // listening in the preview control.
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.SetProgress), "Progress_Message");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.AddMessage), "Message_Message");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.AddWarning), "Warning_Message");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.AddError), "Error_Message");
            Messenger.getInstance().Register(this, new MessageAbo(ProjectLoaded), "XLab_ProjectLoaded");
            Messenger.getInstance().Register(this, new MessageAbo(SetListenButton), "Start_Listen");
            Messenger.getInstance().Register(this, new MessageAbo(EndListening), "Stop_Listen");
            Messenger.getInstance().Register(this, new MessageAbo(EndListening), "Projektion_Finished");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.EndListen), "Projektion_Finished");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.EndListen), "Stop_Listen");
            Messenger.getInstance().Register(this, new MessageAbo(m_PreViewControl.ClearList), "Clear_List");
            // Until listening starts, the stop-automatic button is shown but disabled. Both
            // projection buttons stay disabled until ProjectLoaded reports the process state.
            this.m_tsbActivate.Visible = false;
            m_tsbDeActivate.Visible = true;
            m_tsbDeActivate.Enabled = false;
            m_tsbMakeProjectjion.Enabled = false;
            m_tsbStop.Enabled = false;
            m_bAutomatic=true;
            m_bWatch = false;
        }
        #endregion
        #region Event
        

        private void m_tbtOpen_Click(object sender, EventArgs e)
        {
            // Any exception from the dialog or from LoadFile is swallowed, so a failed load shows
            // nothing to the user.
            try
            {
                // The flag is set before the dialog opens, so it stays set even if the user
                // cancels.
                m_PreViewControl.m_bIsNewImage = true;
                FileDialog ofd=new OpenFileDialog();
                ofd.Filter="raw-file|*.raw";
                if( ofd.ShowDialog() == DialogResult.OK)
                {
                    String p_Path = ofd.FileName;
                    // Loading a file by hand while listening switches the panel and control to
                    // manual mode and shows the start button so automatic mode can be resumed.
                    if(m_bWatch)
                    {
                        m_bAutomatic = false;
                        m_PreViewControl.IsAutomatic = false;
                        m_tsbDeActivate.Visible=false;
                        this.m_tsbActivate.Visible = true;
                        this.m_tsbActivate.Enabled = true;
                    }
                    m_PreViewControl.LoadFile(p_Path);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing unless listening; otherwise it turns automatic mode on in the panel and
        /// control and swaps which toggle button is visible.
        /// </summary>
        private void m_tsbActivate_Click(object sender, EventArgs e)
        {
            if (m_bWatch)
            {
                m_bAutomatic = true;
                m_PreViewControl.IsAutomatic = true;
                this.m_tsbActivate.Visible = false;
                m_tsbDeActivate.Visible = true;
                m_tsbDeActivate.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of the activate handler: only while listening, it turns automatic mode off and
        /// shows the start button instead of the stop button.
        /// </summary>
        private void m_tsbDeActivate_Click(object sender, EventArgs e)
        {
            if (m_bWatch)
            {
                m_bAutomatic = false;
                m_PreViewControl.IsAutomatic = false;
                this.m_tsbActivate.Visible = true;
                m_tsbDeActivate.Visible = false;
                m_tsbActivate.Enabled = true;
            }
        }
        /// <summary>
        /// When called off the UI thread, Invoke reruns the method on the UI thread and the
        /// original call returns. With p true, the stop button is visible but disabled and the
        /// start button is hidden.
        /// </summary>
        private void SetDeactivateButton(Boolean p)
        {
            if (this.InvokeRequired)
            {
                Invoke(new ThreadStart(delegate { this.SetDeactivateButton(p); }));
                return;
            }
            m_tsbDeActivate.Visible = p;
            m_tsbActivate.Visible = !p;
            m_tsbDeActivate.Enabled = !p;
        }
        /// <summary>
        /// Handler for "Start_Listen". It updates the buttons first, then sets m_bWatch, then hands
        /// the message's sender and payload to the preview control.
        /// </summary>
        internal void SetListenButton(Object sender, Object str)
        {
            SetButtons(true);
            m_bWatch = true;
            m_PreViewControl.StartListen(sender, str);
        }
        /// <summary>
        /// Reached from message handlers that may run on another thread, so it marshals itself onto
        /// the UI thread. For true, the stop-automatic button and menu item are enabled, the start
        /// ones are disabled, Make projections is disabled and Stop is enabled. For false, the
        /// start button is shown, the stop button is hidden and disabled, both automatic menu items
        /// are disabled, and Make projections is enabled while Stop is disabled.
        /// </summary>
        internal void SetButtons(bool bValue)
        {
            if (this.InvokeRequired)
            {
                Invoke(new ThreadStart(delegate { this.SetButtons(bValue); }));
                return;
            }
            if (bValue)
            {
                m_tsbActivate.Visible = !bValue;
                this.m_tsbActivate.Enabled = !bValue;
                this.m_tsbDeActivate.Enabled = bValue;
                this.m_tsbDeActivate.Visible = bValue;
                this.automaticToolStripMenuItem.Enabled = !bValue;
                this.stopAuromaticToolStripMenuItem.Enabled = bValue;
            }
            else
            {
                this.m_tsbActivate.Visible = !bValue;
                this.m_tsbDeActivate.Enabled = bValue;
                this.m_tsbDeActivate.Enabled = bValue;
                this.m_tsbDeActivate.Visible = bValue;
                this.automaticToolStripMenuItem.Enabled = bValue;
                this.stopAuromaticToolStripMenuItem.Enabled = bValue;
            }
            m_bAutomatic = bValue;
            m_tsbMakeProjectjion.Enabled = !bValue;
            m_tsbStop.Enabled = bValue;
            
        }
        /// <summary>
        /// Enables exactly one of the two projection buttons: Make projections when the process
        /// control is not running, otherwise Stop.
        /// </summary>
        internal void ProjectLoaded(Object sender, Object value)
        {
            if (!XLabProcessContol.GetInstance().Running)
            {
                m_tsbMakeProjectjion.Enabled = true;
                m_tsbStop.Enabled = false;
                return;
            }
            m_tsbMakeProjectjion.Enabled = false;
            m_tsbStop.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Lets the hosting frame fetch this panel's toolbar and menu.
        /// </summary>
        public override ToolStrip ToolStrip { get { return m_ToolStrip; } }

        public override MenuStrip MenuStrip { get { return this.m_PreViewMenu; } }

        //automatic start / stop
        private void automaticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reusing the toolbar handler means the same m_bWatch gate applies to the menu.
            m_tsbActivate_Click(sender, e);
        }
        private void stopAuromaticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tsbDeActivate_Click(sender, e);
        }
        // load raw-file
        private void loadrawFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.m_tbtOpen_Click(sender, e);
        }

        private void m_tsbMakeProjectjion_Click(object sender, EventArgs e)
        {
            // Projection start and stop are delegated to the process-control singleton; this
            // handler does not change the button states.
            XLabProcessContol.GetInstance().StartMakeProjecton();
        }

        private void m_tsbStop_Click(object sender, EventArgs e)
        {
            XLabProcessContol.GetInstance().StopProjection();
        }

        /// <summary>
        /// Asks the preview control to save the picture it currently shows.
        /// </summary>
        private void m_tsbSavePicture_Click(object sender, EventArgs e)
        {
            m_PreViewControl.SavePicture();
        }

        /// <summary>
        /// Shared by "Stop_Listen" and "Projektion_Finished". It only clears the watch flag and
        /// leaves the button states unchanged.
        /// </summary>
        void EndListening(Object sender, Object xx)
        {
            m_bWatch = false;
        }
    }

}
