/*
 * A secondary form that hosts application panels as tabbed documents and tool panels as dockable
 * windows, all managed by one SandDock manager. AddApplication turns an app that has a form panel
 * into a centred TabbedDocument; an app without a panel but with tools gets each tool form docked
 * on the left instead, and both kinds are recorded in _listApps. When shown, the form sizes itself
 * from its config node and opens any undocked containers. Once the core reports loading is
 * finished, the saved layout string is applied. When the main window closes, the layout, the
 * hosted forms and the window geometry are written back to the node, so DeskPanelNode must be set
 * before the form is shown.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using TD.SandDock;
using TD.SandDock.Rendering;

using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Configuration;
using de.Bravavex.MELTEFEN.Controls;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;

using Application = XRayOfficeCore.Application;
using TabbedDocument = TD.SandDock.TabbedDocument;
using DockableWindow = TD.SandDock.DockableWindow;
using ContainerDockLocation = TD.SandDock.ContainerDockLocation;
using WindowOpenMethod = TD.SandDock.WindowOpenMethod;

namespace XRayOffice
{
	/// <summary>
	/// DeskPanel.
	/// </summary>
	[XRayOfficeCore.Configuration.XRayOfficePanel("DeskPanel", "ein weiteres Fenster, welches App- und ToolPanels beinhalten kann")]
	[AccessUid("9577465c-73a2-4bc8-914c-81be305526c4")]
	public class DeskPanel : de.Bravavex.MELTEFEN.Controls.XForm, XRayOfficeCore.GUI.IDeskPanel, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Owns every container below and produces and consumes the layout string kept in
		/// DeskPanelNode.Layout.
		/// </summary>
		private TD.SandDock.SandDockManager dockManager;
		private TD.SandDock.DocumentContainer dockAppContainer;
		/// <summary>
		/// The four edge containers start with zero width or height and take no space until a
		/// window is docked in them.
		/// </summary>
		private TD.SandDock.DockContainer dockToolContainerRight;
		private TD.SandDock.DockContainer dockToolContainerLeft;
		private TD.SandDock.DockContainer dockToolContainerTop;
		private TD.SandDock.DockContainer dockToolContainerBottom;
		
		#region implementing Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.dockManager = new TD.SandDock.SandDockManager();
			this.dockAppContainer = new TD.SandDock.DocumentContainer();
			this.dockToolContainerLeft = new TD.SandDock.DockContainer();
			this.dockToolContainerRight = new TD.SandDock.DockContainer();
			this.dockToolContainerTop = new TD.SandDock.DockContainer();
			this.dockToolContainerBottom = new TD.SandDock.DockContainer();
			this.SuspendLayout();
			// 
			// dockManager
			// 
			this.dockManager.DockSystemContainer = this;
			this.dockManager.OwnerForm = this;
			this.dockManager.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
			this.dockManager.SerializeTabbedDocuments = true;
			// 
			// dockAppContainer
			// 
			this.dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1014, 732, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
			this.dockAppContainer.Location = new System.Drawing.Point(0, 0);
			this.dockAppContainer.Manager = this.dockManager;
			this.dockAppContainer.Name = "dockAppContainer";
			this.dockAppContainer.Size = new System.Drawing.Size(1016, 734);
			this.dockAppContainer.TabIndex = 0;
			// 
			// dockToolContainerLeft
			// 
			this.dockToolContainerLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.dockToolContainerLeft.LayoutSystem = new TD.SandDock.SplitLayoutSystem(-4, 734, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
			this.dockToolContainerLeft.Location = new System.Drawing.Point(0, 0);
			this.dockToolContainerLeft.Manager = this.dockManager;
			this.dockToolContainerLeft.Name = "dockToolContainerLeft";
			this.dockToolContainerLeft.Size = new System.Drawing.Size(0, 734);
			this.dockToolContainerLeft.TabIndex = 1;
			// 
			// dockToolContainerRight
			// 
			this.dockToolContainerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.dockToolContainerRight.LayoutSystem = new TD.SandDock.SplitLayoutSystem(-4, 734, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
			this.dockToolContainerRight.Location = new System.Drawing.Point(1016, 0);
			this.dockToolContainerRight.Manager = this.dockManager;
			this.dockToolContainerRight.Name = "dockToolContainerRight";
			this.dockToolContainerRight.Size = new System.Drawing.Size(0, 734);
			this.dockToolContainerRight.TabIndex = 2;
			// 
			// dockToolContainerTop
			// 
			this.dockToolContainerTop.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dockToolContainerTop.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1016, -4, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
			this.dockToolContainerTop.Location = new System.Drawing.Point(0, 734);
			this.dockToolContainerTop.Manager = this.dockManager;
			this.dockToolContainerTop.Name = "dockToolContainerTop";
			this.dockToolContainerTop.Size = new System.Drawing.Size(1016, 0);
			this.dockToolContainerTop.TabIndex = 3;
			// 
			// dockToolContainerBottom
			// 
			this.dockToolContainerBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.dockToolContainerBottom.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1016, -4, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
			this.dockToolContainerBottom.Location = new System.Drawing.Point(0, 0);
			this.dockToolContainerBottom.Manager = this.dockManager;
			this.dockToolContainerBottom.Name = "dockToolContainerBottom";
			this.dockToolContainerBottom.Size = new System.Drawing.Size(1016, 0);
			this.dockToolContainerBottom.TabIndex = 4;
			// 
			// DeskPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.ControlBox = false;
			this.Controls.Add(this.dockAppContainer);
			this.Controls.Add(this.dockToolContainerLeft);
			this.Controls.Add(this.dockToolContainerRight);
			this.Controls.Add(this.dockToolContainerTop);
			this.Controls.Add(this.dockToolContainerBottom);
			this.KeyPreview = true;
			this.Name = "DeskPanel";
			this.Text = "DeskPanel";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DeskPanel_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Every Application given a panel or tools here, walked by OnShown and the closing
		/// handler; adding the same app twice records it twice.
		/// </summary>
		private List<Application> _listApps = new List<Application>();

		private Guid _uid;
		
		/// <summary>
		/// initialize controls
		/// </summary>
		public DeskPanel()
		{
			// Must run first, because the subscription below uses dockManager, which is created
			// here.
			InitializeComponent();
			
			// Both handlers hang off the singleton, so layout restore and saving follow the core's
			// load event and the main window's closing, not this form's own lifecycle.
			XRayOfficeCore.RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(DeskPanel_XRayOfficeLoaded);
			XRayOfficeCore.RessourceManager.getInstance().XRayOfficeMainForm.FormClosing += new FormClosingEventHandler(DeskPanel_FormClosing);
			dockManager.DockControlActivated += new DockControlEventHandler(dockManager_DockControlActivated);
		}

		#region --- IDeskPanel

		/// <summary>
		/// Read by SetPanelSize and both layout handlers; only SetPanelSize tolerates null.
		/// </summary>
		private XRayOfficeConfigFile_DeskPanelNode _deskPanelNode;
		/// <summary>
		/// Knoten in der xroconfig
		/// </summary>
		public XRayOfficeConfigFile_DeskPanelNode DeskPanelNode
		{
			set { _deskPanelNode = value; }
			get { return _deskPanelNode; }
		}
		public Form AsForm
		{
			get { return this; }
		}

		public Guid GUID
		{
			get { return _uid; }
			set { _uid = value; }
		}

		#endregion

		/// <summary>
		/// Sizing comes first, then every hosted container whose Dock is None is opened docked;
		/// base.OnShown runs last so Shown subscribers see the final arrangement.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			SetPanelSize();
			
			//open all documents
			foreach (Application app in _listApps)
			{
				if (!(app.AppPanel == null))
				{
					// The IPanel cast throws if the panel does not implement it; the 'as' yields
					// null when the container is not a TabbedDocument, and that app is skipped.
					TabbedDocument doc = ((IPanel)app.AppPanel).DockContainer as TabbedDocument;
					if (!(doc == null))
					{
						if (doc.Dock == DockStyle.None)
						{
							doc.OpenDocked();
						}
					}
				}
				// AddApplication docks tools only for apps without a panel, so for other apps this
				// loop only acts on containers assigned elsewhere.
				if (app.Tools.Count > 0)
				{
					foreach (Tool tool in app.Tools.Values)
					{
						DockableWindow doc = ((IPanel)tool.ToolPanel).DockContainer as DockableWindow;
						if (!(doc == null))
						{
							if (doc.Dock == DockStyle.None)
							{
								doc.OpenDocked();
							}
						}
					}
				}
			}
			base.OnShown(e);
		}

		/// <summary>
		/// calc size of dockingwindow
		/// </summary>
		private void SetPanelSize()
		{
			// Without a config node the form keeps its default start position and size.
			if(_deskPanelNode == null)
				return;
			
            // Manual is needed so the Location assigned below is used instead of a system-chosen
            // position.
            StartPosition = FormStartPosition.Manual;	

			try
			{
				bool isFullsize = false;
				//start to position window
				if(_deskPanelNode.HasAttribute("fullsize"))
				{
					// A maximized start returns at once, ignoring left, top, width and height; a
					// value Convert.ToBoolean cannot parse throws and is logged below.
					isFullsize = Convert.ToBoolean(DeskPanelNode.Attributes["fullsize"].Value);
					if(isFullsize)
					{
						WindowState = FormWindowState.Maximized;
						return;
					}
				}

                // Position is applied only when both coordinates exist.
                if (_deskPanelNode.HasAttribute("left") && _deskPanelNode.HasAttribute("top"))
				{
					Point startPosition = new Point(Convert.ToInt32(_deskPanelNode.Attributes["left"].Value),
                                                    Convert.ToInt32(_deskPanelNode.Attributes["top"].Value));
					Location = startPosition;
				}

                // isFullsize is always false here, because the true case returned above.
                if (!isFullsize && _deskPanelNode.HasAttribute("width") && _deskPanelNode.HasAttribute("height"))
				{
					//size
                    Size size = new Size(Convert.ToInt32(_deskPanelNode.Attributes["width"].Value),
                                         Convert.ToInt32(_deskPanelNode.Attributes["height"].Value));
					Size = size;
					
					// VirtualScreen spans all monitors, so a window on a secondary screen is kept.
					int leftBorder = SystemInformation.VirtualScreen.Left;
					int rightBorder = SystemInformation.VirtualScreen.Right;
					int bottomBorder = SystemInformation.VirtualScreen.Bottom;
					int topBorder = SystemInformation.VirtualScreen.Top;

					// Example: screen 0..1920 wide, width 800: Left may be at most 1520, so a
					// stored 1600 resets to 0. Height 600 on a 1080-high screen allows Top up to
					// 780; a Top of -5 becomes topBorder + 10, here 10.
					if(Left < leftBorder || Left > (rightBorder- Width / 2))
						Left = leftBorder;
					if(Top < topBorder || Top > (bottomBorder- Height / 2))
						Top = topBorder + 10;

					Location = new Point(Left, Top);

				}
			}
			catch(Exception ex)
			{
				// Settings applied before a failing attribute stay in effect.
				Logger.getInstance().Write(ex, LogType.ERROR);
			}
		}

		/// <summary>
		/// Only the first IPanel among the activated container's direct children is activated,
		/// which is the form added to it in AddPanel or AddTool.
		/// </summary>
		private void dockManager_DockControlActivated(object sender, DockControlEventArgs e)
		{
			foreach (Control c in e.DockControl.Controls)
			{
				IPanel panel = c as IPanel;
				if(panel != null)
				{
					panel.ActivatePanel();
					break;
				}
			}
		}

		private void DeskPanel_XRayOfficeLoaded(object sender, EventArgs e)
		{
			// A layout string of 15 characters or fewer counts as no saved layout and is not
			// applied.
			if(DeskPanelNode.Layout.Length > 15)
			{
				dockManager.SetLayout(DeskPanelNode.Layout);
			}
		}

		private void DeskPanel_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The layout is captured before the hosted forms close, so it still describes
				// their arrangement.
				DeskPanelNode.Layout = dockManager.GetLayout();

				foreach (Application app in _listApps)
				{
					if (!(app.AppPanel == null))
					{
						Form appPanel = app.AppPanel as Form;
						if (appPanel != null)
						{
							// Mono's Close ignores a disabled form (a panel that the user may not use)
							appPanel.Enabled = true;
							appPanel.Close();
						}
					}
					if (app.Tools.Count > 0)
					{
						foreach (Tool tool in app.Tools.Values)
						{
							Form toolPanel = tool.ToolPanel as Form;
							if (toolPanel != null)
							{
								// Enabled for the same reason as the app panel above.
								toolPanel.Enabled = true;
								toolPanel.Close();
							}
						}
					}
				}
				// For a maximized window these are the maximized bounds, but the next start
				// ignores them because fullsize is true.
				DeskPanelNode.SetAttribute("left", Location.X.ToString());
				DeskPanelNode.SetAttribute("top", Location.Y.ToString());
				DeskPanelNode.SetAttribute("width", Width.ToString());
				DeskPanelNode.SetAttribute("height", Height.ToString());
				bool isFullsize = false;
				if(WindowState == FormWindowState.Maximized) isFullsize = true;
				DeskPanelNode.SetAttribute("fullsize", isFullsize.ToString());
			}
			catch(Exception ex)
			{
				// An exception skips the remaining saves and closes; it is only logged and does
				// not cancel the closing.
				Logger.getInstance().Write(ex, LogType.ERROR);
			}
		}

		#region Add Appliacttion and tools

		/// <summary>
		/// fügt ein panel hinzu
		/// </summary>
		/// <param name="app"></param>
		public void AddApplication(Application app)
		{
			// A direct cast, so a non-null panel that is not a Form throws. An app with a panel
			// gets no tools docked here, and an app with neither is not recorded.
			Form panel = (Form)app.AppPanel;

			if (panel != null)
			{
				AddPanel(app, panel);
			}
			else
			{
				if (app.Tools.Count > 0)
				{
					_listApps.Add(app);
					//tool hinzufügen
					foreach (Tool tool in app.Tools.Values)
					{
						AddTool(tool);
					}
				}
			}
		}

		#region --- private undockbeare Panels ---

		/// <summary>
		/// om Form ein Docking-Fenster erstellen
		/// </summary>
		/// <param name="frm"></param>
		private void AddPanel(Application sender, Form frm)
		{
			// Removing the border and top-level status lets the form be embedded as a child
			// control of the document.
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.TopLevel = false;

			//add to arraylist
			_listApps.Add(sender);

			// Create a TabbedDocument, and add it to the
			// DockContainer.Documents collection.  This
			// opens the document in the container.
			TabbedDocument document = new TabbedDocument(dockManager, frm, frm.Text);

			// The document is placed in the centre before the form is added; the Open call below
			// completes it.
			document.OpenDocked(ContainerDockLocation.Center);

			//set filldock, to fill the panel area
			frm.Dock = DockStyle.Fill;

			document.Controls.Add(frm);
			document.CloseAction = DockControlCloseAction.HideOnly;
			document.Name = frm.Name + "X";
			document.Text = frm.Text;
			// The container is then stored on the panel, which is how OnShown and activation find
			// it.
			document.PrimaryControl = frm;
			((IPanel)(sender.AppPanel)).DockContainer = document;

			// Register/unregister guids for serialization.
			if (sender.RefWindow == Guid.Empty)
			{
				//neues fesnter nicht serialisieren; Guid muss eindeutig sein
				document.Guid = Guid.NewGuid();
				// A document without a reference id gets a fresh Guid and is kept out of the
				// layout; a fixed RefWindow id lets a saved layout place the same window again on
				// the next start.
				document.PersistState = false;
			}
			else
			{
				//als referenzfenster arbeiten
				document.Guid = sender.RefWindow;
				document.PersistState = true;
			}
			

			//allow float
			if ((sender.AppPanel) is IFloatablePanel)
			{
				// Floatable is taken from the panel when it offers it; otherwise floating is
				// allowed.
				document.AllowFloat = ((IFloatablePanel)sender.AppPanel).Floatable;
			}
			else
			{
				document.AllowFloat = true;
			}
			
			//cancel close
			document.AllowClose = false;
			
			//don't allow layout changes
			if (!XRayOfficeCore.RessourceManager.getInstance().ConfigFile.AppSection.AllowLayoutChanges)
			{
				// This block runs after the float setting, so disallowed layout changes override
				// Floatable.
				document.AllowCollapse = false;
				document.AllowDockBottom = false;
				document.AllowDockCenter = false;
				document.AllowDockLeft = false;
				document.AllowDockRight = false;
				document.AllowDockTop = false;
				document.AllowFloat = false;
			}
			
			// Calling Open finalizes the initialization sequence, and
			// completes the process of opening the TabbedDocument.
			document.Open(WindowOpenMethod.OnScreenSelect);
			// The form is made visible only after the document is open.
			frm.Visible = true;
		}
		#endregion

		#region --- private dockable windows
		/// <summary>
		/// Form ein Dock-fenster erstellen
		/// </summary>
		/// <param name="frm"></param>
		private void AddTool(Tool sender)
		{
			// Tool panels that are not forms are skipped without notice.
			Form frm = sender.ToolPanel as Form;

			if (frm != null)
			{
				//Create a DockableWindow, and add it to the
				// DockContainer.Controls collection.  This
				// opens the window in the container.
				DockableWindow window = new DockableWindow(dockManager, frm, frm.Text);
				// Tools start docked on the left; a restored layout may move those with a fixed
				// id.
				window.OpenDocked(ContainerDockLocation.Left);

				frm.Dock = DockStyle.Fill;
				window.Controls.Add(frm);
				window.CloseAction = DockControlCloseAction.HideOnly;
				window.Name = frm.Name + "X";
				window.Text = frm.Text;
				window.PrimaryControl = frm;
				((IPanel)(sender.ToolPanel)).DockContainer = window;

				// Register/unregister guids for serialization.
				if (sender.RefWindow == Guid.Empty)
				{
					//neues fesnter nicht serialisieren; Guid muss eindeutig sein
					window.Guid = Guid.NewGuid();
					// Same id and persistence rule as AddPanel.
					window.PersistState = false;
				}
				else
				{
					//als referenzfenster arbeiten
					window.Guid = sender.RefWindow;
					window.PersistState = true;
				}
				

				//allow float
				if (sender.ToolPanel is IFloatablePanel)
				{
					// The same float rule as AddPanel, overridden by the block below.
					window.AllowFloat = ((IFloatablePanel)sender.ToolPanel).Floatable;
				}
				else
				{
					window.AllowFloat = true;
				}
				
				//cancel close
				window.AllowClose = false;
				//don't allow layout changes
				if (!XRayOfficeCore.RessourceManager.getInstance().ConfigFile.AppSection.AllowLayoutChanges)
				{
					window.AllowCollapse = false;
					window.AllowDockBottom = false;
					window.AllowDockCenter = false;
					window.AllowDockLeft = false;
					window.AllowDockRight = false;
					window.AllowDockTop = false;
					window.AllowFloat = false;
				}

				// Calling Open finalizes the initialization sequence, and
				// completes the process of opening the DockableWindow.
				window.Open(WindowOpenMethod.OnScreenSelect);
				frm.Visible = true;
			}
		}
		#endregion

		#endregion

		#region resizing stuff
		/// <summary>
		/// Form Border
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// A maximized desk shows no border; restoring to normal brings back the sizable frame
			// through this override.
			if (WindowState == FormWindowState.Maximized)
			{
				FormBorderStyle = FormBorderStyle.None;
			}
			else
			{
				FormBorderStyle = FormBorderStyle.Sizable;
			}

			base.OnResize(e);
		}


		#endregion

		private void DeskPanel_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview lets Escape reach the form even when a child has focus. Since the control
			// box is hidden, this is the way back from maximized.
			if (e.KeyCode == Keys.Escape)
			{
				WindowState = FormWindowState.Normal;
			}
		}

	}


}
