/*
 * Shows projection images in a viewer and follows a running acquisition through Messenger
 * messages. A project-loaded message enables the start or the stop button. Start_Listen clears the
 * progress and the picture list and points a FileSystemWatcher at the given folder for *.raw
 * files; Stop_Listen or Projektion_Finished ends display. Each Changed event lists the file and,
 * while watching and automatic are both on, reads it into m_oLastLoadedAOI and shows it as a live
 * stream. The flags m_bWatch, m_bAutomatic and m_bIsNewImage are shared by the UI thread and the
 * watcher thread, and viewer calls are marshalled to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using XRayOffice.Messaging;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.GUI;

using Declaration;

namespace XLabGUI.PreView
{
	[XRayOfficePanel("ProjectionPreView", "Projection preview")]
	public partial class NewPreViewPanel : AppPanelSanddock
	{
		private IContainer components;
		private System.Windows.Forms.Panel m_ViewerPanel;
		private ToolStrip m_ToolStrip;
		private ToolStripButton m_tsbMakeProjectjion;
		private ToolStripButton m_tsbStop;
		private ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton m_tbtOpen;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton m_tsbActivate;
        internal ToolStripButton m_tsbDeActivate;
        private ToolStripLabel toolStripLabel1;
        private StatusStrip m_PreeViewStrip;
        private MenuStrip m_PreViewMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadrawFileToolStripMenuItem;
        private ToolStripMenuItem projectionsToolStripMenuItem;
        private ToolStripMenuItem automaticToolStripMenuItem;
        private ToolStripMenuItem stopAuromaticToolStripMenuItem;

		private LanlaLor.IImgViewIC m_spImgView;
		private LanlaLor.ObjectWin m_spObjWin;
		private VellaTro.WordImageIo m_spWordImageIo;
        /// <summary>
        /// One reused image buffer: every Read fills it and the viewer is handed the same object;
        /// LoadDummy swaps in a new instance.
        /// </summary>
        private IMAGECOMLib.WordAOI m_oLastLoadedAOI;
        private IMAGECOMLib.WordAOI m_aoiDummy;
		
		/// <summary>
		/// True from StartListen until EndListening; it gates both the display of incoming files
		/// and the automatic on/off clicks.
		/// </summary>
		private bool m_bWatch;
		/// <summary>
		/// Created once; StartListen sets its folder and enables it, and only its Changed events
		/// are handled.
		/// </summary>
		private FileSystemWatcher m_ctlFileSystemWatcher;

		private ProgressControl m_progressControl;
        private PictureListCtrl m_picListCtrl;
		private string m_strName;
		private string m_strPath;

        /// <summary>
        /// While false, resizing the panel leaves the viewer window alone.
        /// </summary>
        private bool m_bIsLoaded;
        private bool m_bIsNewImage;
        /// <summary>
        /// Starts false, so nothing is streamed until SetButtons(true), StartListen or the activate
        /// click sets it.
        /// </summary>
        private bool m_bAutomatic;


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Menu items call the same handlers as their toolbar buttons, so both paths behave alike.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ViewerPanel = new System.Windows.Forms.Panel();
            this.m_PreeViewStrip = new System.Windows.Forms.StatusStrip();
            this.m_PreViewMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadrawFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopAuromaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbMakeProjectjion = new System.Windows.Forms.ToolStripButton();
            this.m_tsbStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbtOpen = new System.Windows.Forms.ToolStripButton();
            this.m_tsbActivate = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.m_tsbDeActivate = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.m_ViewerPanel.SuspendLayout();
            this.m_PreViewMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ViewerPanel
            // 
            this.m_ViewerPanel.Controls.Add(this.m_PreeViewStrip);
            this.m_ViewerPanel.Controls.Add(this.m_PreViewMenu);
            this.m_ViewerPanel.Controls.Add(this.m_ToolStrip);
            this.m_ViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ViewerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_ViewerPanel.Name = "m_ViewerPanel";
            this.m_ViewerPanel.Size = new System.Drawing.Size(569, 468);
            this.m_ViewerPanel.TabIndex = 1;
            this.m_ViewerPanel.SizeChanged += new System.EventHandler(this.m_ViewerPanel_SizeChanged);
            // 
            // m_PreeViewStrip
            // 
            this.m_PreeViewStrip.Location = new System.Drawing.Point(0, 446);
            this.m_PreeViewStrip.Name = "m_PreeViewStrip";
            this.m_PreeViewStrip.Size = new System.Drawing.Size(569, 22);
            this.m_PreeViewStrip.TabIndex = 4;
            this.m_PreeViewStrip.Text = "statusStrip1";
            // 
            // m_PreViewMenu
            // 
            this.m_PreViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.projectionsToolStripMenuItem});
            this.m_PreViewMenu.Location = new System.Drawing.Point(0, 36);
            this.m_PreViewMenu.Name = "m_PreViewMenu";
            this.m_PreViewMenu.Size = new System.Drawing.Size(569, 24);
            this.m_PreViewMenu.TabIndex = 3;
            this.m_PreViewMenu.Text = "File";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadrawFileToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadrawFileToolStripMenuItem
            // 
            this.loadrawFileToolStripMenuItem.Name = "loadrawFileToolStripMenuItem";
            this.loadrawFileToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.loadrawFileToolStripMenuItem.Text = "Load \"*.raw\" file";
            this.loadrawFileToolStripMenuItem.Click += new System.EventHandler(this.loadrawFileToolStripMenuItem_Click);
            // 
            // projectionsToolStripMenuItem
            // 
            this.projectionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.automaticToolStripMenuItem,
            this.stopAuromaticToolStripMenuItem});
            this.projectionsToolStripMenuItem.Name = "projectionsToolStripMenuItem";
            this.projectionsToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.projectionsToolStripMenuItem.Text = "Projections";
            // 
            // automaticToolStripMenuItem
            // 
            this.automaticToolStripMenuItem.Name = "automaticToolStripMenuItem";
            this.automaticToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.automaticToolStripMenuItem.Text = "Start automatic";
            this.automaticToolStripMenuItem.Click += new System.EventHandler(this.automaticToolStripMenuItem_Click);
            // 
            // stopAuromaticToolStripMenuItem
            // 
            this.stopAuromaticToolStripMenuItem.Name = "stopAuromaticToolStripMenuItem";
            this.stopAuromaticToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.stopAuromaticToolStripMenuItem.Text = "Stop automatic";
            this.stopAuromaticToolStripMenuItem.Click += new System.EventHandler(this.stopAuromaticToolStripMenuItem_Click);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbMakeProjectjion,
            this.m_tsbStop,
            this.toolStripSeparator1,
            this.m_tbtOpen,
            this.m_tsbActivate,
            this.m_tsbDeActivate,
            this.toolStripLabel1});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(569, 36);
            this.m_ToolStrip.TabIndex = 2;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbMakeProjectjion
            // 
            this.m_tsbMakeProjectjion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbMakeProjectjion.Image = global::XLabGUI.Properties.Resources.Liveview;
            this.m_tsbMakeProjectjion.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbMakeProjectjion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMakeProjectjion.Name = "m_tsbMakeProjectjion";
            this.m_tsbMakeProjectjion.Size = new System.Drawing.Size(29, 33);
            this.m_tsbMakeProjectjion.Text = "Make projections";
            this.m_tsbMakeProjectjion.Click += new System.EventHandler(this.m_tsbMakeProjectjion_Click);
            // 
            // m_tsbStop
            // 
            this.m_tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbStop.Image = global::XLabGUI.Properties.Resources.Stop_25x25;
            this.m_tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbStop.Name = "m_tsbStop";
            this.m_tsbStop.Size = new System.Drawing.Size(29, 33);
            this.m_tsbStop.Text = "Stop make projections";
            this.m_tsbStop.Click += new System.EventHandler(this.m_tsbStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // m_tbtOpen
            // 
            this.m_tbtOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbtOpen.Image = global::XLabGUI.Properties.Resources.Image_Load;
            this.m_tbtOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tbtOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbtOpen.Name = "m_tbtOpen";
            this.m_tbtOpen.Size = new System.Drawing.Size(29, 33);
            this.m_tbtOpen.Text = "toolStripButton1";
            this.m_tbtOpen.ToolTipText = "load raw-image";
            this.m_tbtOpen.Click += new System.EventHandler(this.m_tbtOpen_Click);
            // 
            // m_tsbActivate
            // 
            this.m_tsbActivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbActivate.Image = global::XLabGUI.Properties.Resources.Imagestack25;
            this.m_tsbActivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbActivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbActivate.Name = "m_tsbActivate";
            this.m_tsbActivate.Size = new System.Drawing.Size(29, 33);
            this.m_tsbActivate.Text = "Start automatic";
            this.m_tsbActivate.ToolTipText = "start automatic";
            this.m_tsbActivate.Click += new System.EventHandler(this.m_tsbActivate_Click);
            // 
            // m_tsbDeActivate
            // 
            this.m_tsbDeActivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbDeActivate.Image = global::XLabGUI.Properties.Resources.Imagestack25_Stop;
            this.m_tsbDeActivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_tsbDeActivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbDeActivate.Name = "m_tsbDeActivate";
            this.m_tsbDeActivate.Size = new System.Drawing.Size(29, 33);
            this.m_tsbDeActivate.Text = "Stop automatic";
            this.m_tsbDeActivate.ToolTipText = "stop automatic";
            this.m_tsbDeActivate.Click += new System.EventHandler(this.m_tsbDeActivate_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(143, 33);
            this.toolStripLabel1.Text = "                ";
            // 
            // NewPreViewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 468);
            this.Controls.Add(this.m_ViewerPanel);
            this.Name = "NewPreViewPanel";
            this.Text = "Projections View";
            this.Load += new System.EventHandler(this.NewPreViewPanel_Load);
            this.m_ViewerPanel.ResumeLayout(false);
            this.m_ViewerPanel.PerformLayout();
            this.m_PreViewMenu.ResumeLayout(false);
            this.m_PreViewMenu.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);

		}


        public NewPreViewPanel ()
		{
			InitializeComponent();
            
            // Stop_Listen and Projektion_Finished both end listening the same way.
            Messenger.getInstance().Register(this, new MessageAbo(this.ProjectLoaded), "XLab_ProjectLoaded");
            // The payload of Start_Listen is the folder to watch; it is passed through to
            // StartListen.
            Messenger.getInstance().Register(this, new MessageAbo(this.SetListenButton), "Start_Listen");
            Messenger.getInstance().Register(this, new MessageAbo(this.EndListening), "Stop_Listen");
            Messenger.getInstance().Register(this, new MessageAbo(this.EndListening), "Projektion_Finished");

            // The sliding tool panel announces itself with this message; GetControls is the
            // fallback search when it was missed.
            Messenger.getInstance().Register(this, new MessageAbo(this.OnPreViewSliderLoaded), "PREVIEWSLIDER_CREATED");
            Messenger.getInstance().Register(this, new MessageAbo(this.OnSelectedImageChanged), "IMAGE_SELECTION_CHANGED");

            m_progressControl = null;
            m_picListCtrl = null;
			m_strPath = "";
			m_strName = "";

            m_bWatch = false;
            m_bIsLoaded = false;
            m_bIsNewImage = false;
            
            // Not enabled here: it raises nothing until StartListen sets the folder and
            // EnableRaisingEvents.
            m_ctlFileSystemWatcher = new FileSystemWatcher();
			m_ctlFileSystemWatcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
			m_ctlFileSystemWatcher.Filter = "*.raw";

            // Nothing can be started until a project is loaded (ProjectLoaded) or listening begins
            // (SetListenButton).
            m_tsbActivate.Visible = true;
            m_tsbActivate.Enabled = false;
            m_tsbDeActivate.Visible = false;
            m_tsbStop.Enabled = false;
            m_tsbMakeProjectjion.Enabled = false;
		}

        protected void OnSelectedImageChanged(object sender, object args)
        {
            // args must not be null, because ToString runs before the try and a null would throw
            // out of the handler.
            string strPath = args.ToString();
			
            try
            {
                // "DUMMY" is a marker meaning "show the blank placeholder", not a path.
                if (strPath == "DUMMY")
                {
                    LoadDummy();
                }
                else
                {
                    // Picking a list entry switches automatic off, so the next incoming file
                    // cannot replace the selected image.
                    if (m_bAutomatic)
                    {
                        m_bAutomatic = false;
                        m_tsbActivate.Visible = true;
                        m_tsbDeActivate.Visible = false;

                        m_tsbActivate.Enabled = true;
                    }
                    // m_bIsNewImage is set after the read, so once automatic is back on, the next
                    // streamed file goes through PrepareForLiveStream again.
                    m_spWordImageIo.Read(strPath, m_oLastLoadedAOI);
                    SetPrepareLiveStreamImage(m_oLastLoadedAOI);
                    m_bIsNewImage = true;
                }
            }
            catch (Exception)
            {
                // Any failure, including a failed Read, falls back to the viewer loading the file
                // by name.
                TryToSetImage(strPath);
            }
        }

        private void LoadDummy()
        {
            try
            {
                // Invoke blocks the calling thread until the UI thread has run the nested call.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate()
                    {
                        LoadDummy();
                    }));
                }
                else
                {
                    // A fresh AOI is created so later reads do not reuse the image shown before.
                    // The placeholder is 500 x 500.
                    m_oLastLoadedAOI = new IMAGECOMLib.WordAOIClass();
                    m_aoiDummy = new IMAGECOMLib.WordAOIClass();
                    m_aoiDummy.Create(500, 500);
                    SetImageViewImage(m_aoiDummy);
                }
            }
            catch (System.Exception)
            {
            }
        }

		protected void OnPreViewSliderLoaded(object sender, object args)
		{	
			try
			{
				// Messages from any other sender are ignored and the registration stays in place.
				if (sender is SlidingToolPanel)
				{
					SlidingToolPanel preViewToolPanel = (SlidingToolPanel) sender;
					m_progressControl = preViewToolPanel.ProgressControl;
                    m_picListCtrl = preViewToolPanel.PictureListControl;
					// Only the first slider creation is taken. Later PREVIEWSLIDER_CREATED
					// messages are ignored.
					Messenger.getInstance().Unregister(this, "PREVIEWSLIDER_CREATED");
				}
			}
			catch(Exception ex) 
			{
				Logger.getInstance().Write(ex, LogType.ERROR);
			}	
		}

        protected void GetControls()
		{
			try
			{
				// Searches every tool of the owning application for a sliding panel; used when the
				// PREVIEWSLIDER_CREATED message was missed.
				XRayOfficeCore.Application app =  RessourceManager.getInstance().GetApplication(this);
				
				Dictionary<string, Tool> Ptrs = app.Tools;
				
				foreach (KeyValuePair<string, Tool> tool in Ptrs)
				{
					// If several sliding panels exist, the last one found wins. A tool whose panel
					// is not a ToolPanel throws, and the exception ends the search and is logged.
					ToolPanel toolPan = (ToolPanel) (tool.Value.ToolPanel);
					if (toolPan is SlidingToolPanel)
					{
						SlidingToolPanel preViewToolPanel = (SlidingToolPanel) (toolPan);
						m_progressControl = preViewToolPanel.ProgressControl;
                        m_picListCtrl = preViewToolPanel.PictureListControl;
					}
				}
			}
			catch(Exception ex) 
			{
				Logger.getInstance().Write(ex, LogType.ERROR);
			}	
		}

		private void m_ViewerPanel_SizeChanged(object sender, EventArgs e) 
		{
            // Before the viewer exists or is loaded there is nothing to resize.
            if (m_spObjWin == null || m_bIsLoaded == false)
                return;
           
            // The viewer window is sized one pixel short of the panel in each direction and then
            // refit.
            m_spObjWin.SetWindowPos(0, 0, this.m_ViewerPanel.Width - 1, this.m_ViewerPanel.Height - 1, 0);
            m_spImgView.FitToWindow();
		}

		protected void OnFileChanged(object sender, FileSystemEventArgs e)
		{
            // This runs on a watcher thread. The controls come from the sliding tool panel and may
            // not have been found yet.
            if (m_picListCtrl == null)
            {
                // The list control is looked up lazily here because the slider may be created
                // after listening started.
                GetControls();
            }
            if (m_picListCtrl != null)
            {
                m_picListCtrl.SetText(e.Name, e.FullPath);
            }

			// Every new file is listed, but it is displayed only while watching and automatic are
			// both on.
			if (m_bAutomatic && m_bWatch)
			{		
				// Reading right on the first Changed event can hit a file still being written, and
				// Changed may fire several times per write. The half-second wait runs on the
				// watcher's thread, so it never blocks the UI.
				System.Threading.Thread.Sleep(500);
				try
				{
					// The first image after a start, a manual load or a selection goes through
					// PrepareForLiveStream. Every later one only swaps the stream image. Anything
					// that restarts the stream must set m_bIsNewImage back to true.
					if (m_bIsNewImage)
					{
						// Both branches read into the same buffer; only the viewer call differs.
						m_spWordImageIo.Read(e.FullPath, m_oLastLoadedAOI);
						SetPrepareLiveStreamImage(m_oLastLoadedAOI);
						m_bIsNewImage = false;
					}
					else
					{
                        m_spWordImageIo.Read(e.FullPath, m_oLastLoadedAOI);
						SetSreamImage(m_oLastLoadedAOI);
					}

                    // Records the last file actually displayed, not merely listed.
                    m_strName = e.Name;
				}
				catch (Exception)
				{
					// A failed read drops this file. If the first read fails, m_bIsNewImage stays
					// true, so the next file is still prepared.
					return;
				}
			}
		}

        protected void SetPrepareLiveStreamImage(IMAGECOMLib.WordAOI image)
        {
            // Called from the watcher thread; Invoke makes the watcher wait until the viewer has
            // taken the image before the buffer is read again.
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate()
                {
                    SetPrepareLiveStreamImage(image);
                }));
            }
            else
            {                
                m_spImgView.PrepareForLiveStream(image, null);
            }
        }

        protected void SetSreamImage(IMAGECOMLib.WordAOI image)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate()
                {
                    SetSreamImage(image);
                }));
            }
            else
            {
                m_spImgView.SetAOILiveStream(image);
            }
        }
		
		internal void SetImageViewImage(IMAGECOMLib.WordAOI image)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ThreadStart(delegate()
				{
					SetImageViewImage(image);
				}));            
			}
			else
			{
				// Shows a still image rather than a stream; LoadFile and LoadDummy take this path.
				m_spImgView.SetAOI(image);
			}
		}

        protected void ObjWin_OnMouseMove(int i, int j, int k)
        {
        }

		/// <summary>
		/// These overrides hand the base class this panel's own toolbar, menu and status strip.
		/// </summary>
		public override ToolStrip ToolStrip 
		{ 
			get
			{
				return m_ToolStrip;
			}
		}

		public override MenuStrip MenuStrip
		{ 
			get
			{
				return m_PreViewMenu;
			}
		}

		
		public override StatusStrip StatusStrip
		{ 
			get
			{
				return m_PreeViewStrip;
			}
		}

		private void m_tsbMakeProjectjion_Click(object sender, EventArgs e)
		{
            // The view is cleared to the placeholder before the run starts. The buttons change
            // only later, through SetButtons, when Start_Listen or a stop message arrives.
            LoadDummy();
			XLabProcessContol.GetInstance().StartMakeProjecton();
		}

		private void m_tsbStop_Click(object sender, EventArgs e)
		{
			XLabProcessContol.GetInstance().StopProjection();
		}
        
		private void m_tbtOpen_Click(object sender, EventArgs e)
		{
			try
			{
                // A manual load switches automatic off so the stream does not overwrite the opened
                // file. The watcher keeps listing new files.
                if (m_bWatch && m_bAutomatic)
                {
                    // Going through the click handler also flips the automatic buttons back.
                    m_tsbDeActivate_Click(sender, e);
                }
                // This is set before the dialog, so even after a cancel the next stream image is
                // prepared again.
                m_bIsNewImage = true;
				FileDialog fileDialog;
				fileDialog = new OpenFileDialog();
				
				fileDialog.Filter = "raw-file|*.raw";

				if(fileDialog.ShowDialog() == DialogResult.OK)
				{
					string strFileName = fileDialog.FileName;
					LoadFile(strFileName);	
				}
			}
			catch (Exception)
			{
				return;
			}
		}

        /// <summary>
        /// Callable from any thread. It shows the file as a still image and marks the next streamed
        /// file for PrepareForLiveStream.
        /// </summary>
        internal void LoadFile(string strFileName)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate()
                {
                    LoadFile(strFileName);
                }));
            }
            else
            {
                try
                {
                    // Without a reader nothing happens, and the fallback loader is not tried
                    // either.
                    if (m_spWordImageIo == null)
                    {
                        return;
                    }
                    m_spWordImageIo.Read(strFileName, m_oLastLoadedAOI);
                    SetImageViewImage(m_oLastLoadedAOI);
                    m_bIsNewImage = true;
                }
                catch (Exception)
                {
                    // If the reader throws, the viewer is asked to load the file by name instead.
                    TryToSetImage(strFileName);
                }
            }
        }

        private void TryToSetImage(string strFileName)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate()
                {
                    TryToSetImage(strFileName);
                }));
            }
            else
            {
                m_spImgView.SetAutoImageLoad(1);
                m_spImgView.LoadImage(ref strFileName);
            }
        }

        /// <summary>
        /// path must not be null, because ToString is called on it. A new run starts with empty
        /// progress and an empty list.
        /// </summary>
        public void StartListen(object sender, object path)
        {
            m_bWatch = true;
            m_bAutomatic = true;
            m_strPath = path.ToString();
            m_bIsNewImage = true;
            // Each lookup is retried only while its control is still missing, and a control that
            // stays missing is skipped without error.
            if (m_progressControl == null)
			{
				GetControls();
			}
            if (m_progressControl != null)
            {
                m_progressControl.ClearProgress();
            }
            if (m_picListCtrl == null)
            {
                GetControls();
            }
            if (m_picListCtrl != null)
            {
                m_picListCtrl.ClearList(null,null);
            }

			m_bWatch = true;
			
			try
			{
				// The folder is created up front so the watcher can be pointed at it even for a
				// new run folder.
				if( !Directory.Exists(Convert.ToString(path)) )
				{
					Directory.CreateDirectory( Convert.ToString(path) );
				}
			}
			catch
			{
				MessageBox.Show("The directory could not be created.");
				// On failure the watcher is not pointed at the folder, so no files from this run
				// are listed.
				return;
			}

			m_ctlFileSystemWatcher.Path = Convert.ToString(path);
			try
			{
				m_ctlFileSystemWatcher.EnableRaisingEvents = true;
			}
			catch
			{
				
			}
        }

        private void m_tsbActivate_Click(object sender, EventArgs e)
        {
            // Outside a listening run these clicks do nothing.
            if (m_bWatch)
            {
                // Only the flag and the button faces change. The next incoming file is displayed,
                // and m_bIsNewImage decides whether it is prepared first.
                m_bAutomatic = true;
                m_tsbActivate.Visible = false;
                m_tsbDeActivate.Visible = true;

                m_tsbDeActivate.Enabled = true;
            }
        }

        private void m_tsbDeActivate_Click(object sender, EventArgs e)
        {
            if (m_bWatch)
            {
                m_bAutomatic = false;
                m_tsbActivate.Visible = true;
                m_tsbDeActivate.Visible = false;

                m_tsbActivate.Enabled = true;
            }
        }

        private void loadrawFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tbtOpen_Click(sender,  e);
        }

        private void automaticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tsbActivate_Click(sender, e);
        }

        private void stopAuromaticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tsbDeActivate_Click(sender, e);
        }

        /// <summary>
        /// Exactly one of start and stop is enabled, depending on whether a run is going.
        /// </summary>
        internal void ProjectLoaded(object sender, object value )
		{
			// Running is read once when the message arrives; the buttons are not updated again
			// until another message comes.
			if (XLabProcessContol.GetInstance().Running == false)
			{
				m_tsbMakeProjectjion.Enabled = true;
				m_tsbStop.Enabled = false;
			}
			else
			{
				m_tsbMakeProjectjion.Enabled = false;
				m_tsbStop.Enabled = true;
			}
		}

        /// <summary>
        /// The order matters. SetButtons(true) turns automatic on before StartListen enables the
        /// watcher, so the first file is already displayed.
        /// </summary>
        internal void SetListenButton(object sender, object str)
        {
            LoadDummy();
            SetButtons(true);
            StartListen(sender, str);
        }
        
		/// <summary>
		/// true gives the listening layout: stop and deactivate available, start projection
		/// disabled. false gives the reverse. m_bAutomatic always ends up equal to bValue.
		/// </summary>
		internal void SetButtons(bool bValue)
		{
			// When called off the UI thread it re-enters through Invoke, so the controls are only
			// touched on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new ThreadStart(delegate()
				{
					SetButtons(bValue);
				}));
			}
			else
			{
				if (bValue)
				{
					m_tsbActivate.Visible = !bValue;
					m_tsbActivate.Enabled = !bValue;
					m_tsbDeActivate.Enabled = bValue;
					m_tsbDeActivate.Visible = bValue;

                    // The menu items mirror the toolbar pair: Start automatic off, Stop automatic
                    // on.
                    automaticToolStripMenuItem.Enabled = !bValue;
                    stopAuromaticToolStripMenuItem.Enabled = bValue;
				}
				else
				{	
					m_tsbActivate.Visible = !bValue;
					m_tsbDeActivate.Enabled = bValue;
					m_tsbDeActivate.Enabled = bValue;
					m_tsbDeActivate.Visible = bValue;

                    // After listening, both menu items are disabled while the toolbar's activate
                    // button is shown again.
                    automaticToolStripMenuItem.Enabled = bValue;
                    stopAuromaticToolStripMenuItem.Enabled = bValue;
				}
				m_bAutomatic = bValue;
				m_tsbMakeProjectjion.Enabled = !bValue;
				m_tsbStop.Enabled = bValue;
			}
		}

		private void EndListening(object sender, object xx)
		{
			try
			{
				// Clearing m_bWatch first stops display of incoming files. The watcher itself
				// keeps raising events, so new files still reach the list.
				m_bWatch = false;
				// SetButtons(false) also clears m_bAutomatic and enables the make-projection
				// button again.
				SetButtons(false);
				if (m_progressControl == null)
				{
					GetControls();
				}
				if (m_progressControl != null)
				{
					m_progressControl.ClearProgress();
				}
                // This makes the next run or manual image start a fresh live stream.
                m_bIsNewImage = true;
								
			}
			catch (Exception e)
			{
				// Only the message is logged here, while the other handlers log the whole
				// exception.
				Logger.getInstance().Write("NewPreViewPanel.EndListening: " + e.Message, LogType.ERROR);
				return;
			}
		}
	}
}
