/*
 * Hosts configured applications and tools in one main window: a singleton resource manager loads
 * an XML configuration, and each application it reports becomes a SandDock tabbed document and
 * each tool a dockable window, listed in menus and on an application bar. PerformOpen runs the
 * startup in order: load the XML, attach language, creation and layout handlers, parse, apply the
 * stored layout, register hot keys, then wait on the splash screen before showing the form. When
 * the active tabbed document changes, the items of that application's menu, status and tool strips
 * are moved into this form's strips and handed back on the next switch, and the tools of the
 * active application are opened. Layouts are docking states kept as Layout elements in the
 * configuration and are switched, saved, renamed and deleted from the menus. PerformClose, reached
 * through FormClosing, writes settings, offers to save the layout and closes every dock window.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using de.Bravavex.MELTEFEN.Controls;
using de.Bravavex.MELTEFEN.Controls.EventArguments;
using System.Diagnostics;
using System.IO;
using XRayOffice.Messaging;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using ToolStrip = System.Windows.Forms.ToolStrip;
using MenuStrip = System.Windows.Forms.MenuStrip;
using ToolStripButton = System.Windows.Forms.ToolStripButton;

namespace XRayOffice
{
	/// <summary>
	/// Hauptanwendungsfenster
	/// </summary>
	public class XRayOffice : System.Windows.Forms.Form
	{
        #region Member
        /// <summary>
        /// Toggled by RessourceManager_UserManagmentRequiredChanged; true once the click handlers
        /// of the user menu items have been attached.
        /// </summary>
        private bool _bUserEventsSet = false;
        /// <summary>
        /// True between the rights server's CurrentUserChanging and CurrentUserChanged events.
        /// While it is set, the layout-change begin and finish handlers leave layout suspension to
        /// the user-change pair.
        /// </summary>
        private bool _bUserIsChanging;

        /// <summary>
        /// Created on the first static menu item and null until then;
        /// DockManager_ActiveTabbedDocumentChanged counts it as one more trailing menu that does
        /// not belong to the active application.
        /// </summary>
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem _tsmnuExtras;
        /// <summary>
        /// Created once when the layout bar style is DropDown, then emptied and refilled on each
        /// rebuild.
        /// </summary>
        private ToolStripDropDownButton _dropdownLayouts;

        /// <summary>
        /// UI culture captured by InitLanguageManager before any configured language is selected;
        /// PerformClose applies it again on close.
        /// </summary>
        private System.Globalization.CultureInfo m_defaultCulture;

		/// <summary>
		/// Owns all docking; its DockControlActivated and ActiveTabbedDocumentChanged events, wired
		/// in InitializeComponent, drive the menu check marks and the strip merging.
		/// </summary>
		private TD.SandDock.SandDockManager dockManager;
		/// <summary>
		/// Holds the tabbed documents of the applications. ApplyLayout reads an empty Controls
		/// collection here as "nothing opened yet".
		/// </summary>
		private TD.SandDock.DocumentContainer dockAppContainer;
		private TD.SandDock.DockContainer dockToolContainerRight;
		private TD.SandDock.DockContainer dockToolContainerLeft;
		private TD.SandDock.DockContainer dockToolContainerTop;
		private TD.SandDock.DockContainer dockToolContainerBottom;
        /// <summary>
        /// Main menu: mnuXRayOfficeItem first and mnuHelp last, with the active application's menu
        /// items inserted from index 1 and the Extras menu placed before the last item.
        /// </summary>
        private ClickThroughMenu menuBar1;
        private ToolStripMenuItem mnuXRayOfficeItem;
        private ToolStripMenuItem mnuHelp;
        private StatusStrip statusBar1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuUsers;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuQuit;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem tsmnuConfiguration;
        private ToolStripSeparator toolStripSeparatorLangue;
        private ToolStripMenuItem mnuLanguages;

        /// <summary>
        /// Holds the layout buttons or the layout drop-down before toolStripSeparatorAppBar and one
        /// ToolStripPanelButton per application after it.
        /// </summary>
        private ClickThroughTool applicationBar;
        /// <summary>
        /// The strips of the currently active application whose items are lent to toolStrip1,
        /// menuBar1 and statusBar1. They stay null until a tabbed document first becomes active.
        /// </summary>
        private ToolStrip tsSelectedAppStrip;
		private MenuStrip mnuSelectedAppMenuStrip;
        private StatusStrip statusSelectedAppStatusStrip;
        private ToolStripMenuItem mnuAbout;
        private ToolStripMenuItem mnuApplications;
        private ToolStripMenuItem mnuTools;
        /// <summary>
        /// Splits mnuTools: tools of the global application sit above it, tools of the active
        /// application below it.
        /// </summary>
        private ToolStripSeparator toolsToolStripMenuItemSeperator;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuUserManagement;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuChangePassword;
        private ToolStripMenuItem mnuLogin;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuSelectLayout;
        private ToolStripSeparator toolStripSeparatorAppBar;
        /// <summary>
        /// Receives the tool strip items of the active application; it is hidden while no
        /// application lends it any.
        /// </summary>
        private ClickThroughTool toolStrip1;
        private ToolStripMenuItem mnuLogOff;
        private ToolStripSeparator toolStripSeparator5;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutEdit;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutNew;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutDelete;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutRename;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutStandard;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuLayoutSave;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuAsStartLayout;
        private ToolStripMenuItem tsmnuLogs;
        private ToolStripMenuItem tsmnuCurrentLog;
        private ToolStripSeparator toolStripSeparator6;
        private IContainer components;

		/// <summary>
		/// Set in PerformOpen when the splash screen reports KillApplication.
		/// </summary>
		private bool _bQuitApplicationAtStartUp; //Gibt an, ob die Anwendung am Start beendet werden soll, nachdem der Splashscreen durchgelaufen ist.
		/// <summary>
		/// The singleton from RessourceManager.getInstance; after a failed load PerformOpen cleans
		/// it and fetches the instance again.
		/// </summary>
		private XRayOfficeCore.RessourceManager _resMng = null;
        /// <summary>
        /// Null until InitHotKeyManager runs, which is why the focus handlers check it.
        /// </summary>
        private HotKeys _hotKeyManagement;
        /// <summary>
        /// Raw title text from the configuration; ApplyLanguage cuts out the part for the current
        /// UI culture.
        /// </summary>
        private string _strTitleBar;
        #endregion Member

        #region RessourceManagerEvents
        /// <summary>
        /// Wraps a new tool's panel form in a hidden DockableWindow, subscribes to the tool's
        /// requests and adds an entry to the Tools menu. The request handlers below find that
        /// window again as the panel form's Parent.
        /// </summary>
        private void RessourceManager_ToolCreated(XRayOfficeCore.Tool sender, EventArgs args)
		{
			// Each handler turns a request raised by the tool (dock, open, close, lock, collapse,
			// re-erect, activate) into a call on the DockableWindow that hosts its panel.
			sender.DockChanged += new XRayOfficeCore.ToolAction_Handler(_Sender_DockChanged);
			sender.Opening += new XRayOfficeCore.ToolAction_Handler(_Sender_Opening);
			sender.Closing += new XRayOfficeCore.ToolAction_Handler(_Sender_Closing);
			sender.Locked += new XRayOfficeCore.ToolAction_Handler(_Sender_Locked);
			sender.Collapsing += new XRayOfficeCore.ToolAction_Handler(_Sender_Collapsing);
			sender.Reerecting += new XRayOfficeCore.ToolAction_Handler(_Sender_Reerecting);
			sender.Activating += new XRayOfficeCore.ToolAction_Handler(_Sender_Activating);

			TD.SandDock.DockableWindow dockwinTool = new TD.SandDock.DockableWindow();
			dockwinTool.Manager = this.dockManager;
			dockwinTool.Visible = false;
			
			// A tool without a reference window gets a fresh Guid and is kept out of persisted
			// state; with one, the stored Guid is reused so the window keeps the same identity
			// across runs.
			if(sender.RefWindow == Guid.Empty)
			{
				dockwinTool.Guid = Guid.NewGuid();
				dockwinTool.PersistState = false;
			}
			else
			{
				dockwinTool.Guid = sender.RefWindow;
				dockwinTool.PersistState = true;
			}

			// HideControl makes a user's close only hide the window, so Opening can show it again;
			// ToolDestroying switches this to Dispose before the final close.
			dockwinTool.CloseAction = TD.SandDock.DockControlCloseAction.HideControl;
            
			// Panels implementing IFloatablePanel decide whether they may float; every other panel
			// may.
			if(sender.ToolPanel is XRayOfficeCore.GUI.IFloatablePanel)
			{
                dockwinTool.AllowFloat = ((XRayOfficeCore.GUI.IFloatablePanel)sender.ToolPanel).Floatable;
			}
			else
			{
				dockwinTool.AllowFloat = true;
			}
            // When layout changes are not allowed the window is locked completely. This runs after
            // the AllowFloat assignment above, so it overrides it.
            if (!_resMng.ConfigFile.AppSection.AllowLayoutChanges)
            {
                dockwinTool.AllowCollapse=false;
                dockwinTool.AllowDockBottom = false;
                dockwinTool.AllowDockCenter=false;
                dockwinTool.AllowDockLeft=false;
                dockwinTool.AllowDockRight=false;
                dockwinTool.AllowDockTop=false;
                dockwinTool.AllowFloat = false;
                dockwinTool.AllowClose=false;
            }

			// Das Panel für den dockwin konfigurieren
            System.Windows.Forms.Form toolPanel = (System.Windows.Forms.Form)sender.ToolPanel;
			// A Form must stop being top-level before it can be added to another control's
			// Controls; WinForms rejects a top-level control as a child.
			toolPanel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			toolPanel.TopLevel = false;
			toolPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			dockwinTool.Name = sender.Key;
			// The tab shows the panel form's text; ApplyLanguage copies it again after a language
			// change.
			dockwinTool.Text = toolPanel.Text;
			dockwinTool.Controls.Add(toolPanel);
			dockwinTool.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
			dockwinTool.PrimaryControl = toolPanel;
			toolPanel.Visible = true;

			((XRayOfficeCore.GUI.IPanel)sender.ToolPanel).DockContainer = dockwinTool;
			// The tab image is the panel's icon scaled to 16x16 pixels, so the panel form needs an
			// Icon.
			dockwinTool.TabImage = new System.Drawing.Bitmap(toolPanel.Icon.ToBitmap(), new System.Drawing.Size(16, 16));

            // Global tools are inserted just above the separator, or appended when it is absent;
            // tools of an application go below it, adding the separator first. Example: [A, sep,
            // X] plus global tool G gives [A, G, sep, X].
            if (_resMng.GlobalApplication.Tools.ContainsValue(sender))
            {
                if(mnuTools.DropDownItems.Contains(toolsToolStripMenuItemSeperator))
                    mnuTools.DropDownItems.Insert(mnuTools.DropDownItems.IndexOf(toolsToolStripMenuItemSeperator), new MenuStripPanelItem(dockwinTool));
                else
                    mnuTools.DropDownItems.Add(new MenuStripPanelItem(dockwinTool));
            }
            else
            {
                if(!mnuTools.DropDownItems.Contains(toolsToolStripMenuItemSeperator))
                    mnuTools.DropDownItems.Add(toolsToolStripMenuItemSeperator);
                mnuTools.DropDownItems.Add(new MenuStripPanelItem(dockwinTool));
            }
            
            // The separator shows only when GetTools returns at least one tool.
            if(_resMng.GetTools().Count==0)
            {
                toolsToolStripMenuItemSeperator.Visible = false;
            }
            else
            {
                toolsToolStripMenuItemSeperator.Visible = true;
            }
            // Any created tool makes the Tools menu usable again after it was disabled for being
            // empty.
            mnuTools.Visible = true;
            mnuTools.Enabled = true;
		}

		private void _Sender_Locked(XRayOfficeCore.Tool sender, EventArgs args)
		{
			// The panel's Parent is the DockableWindow set up in RessourceManager_ToolCreated; the
			// args are expected to be BooleanEventArgs.
			TD.SandDock.DockableWindow dockwinTool = (TD.SandDock.DockableWindow)((System.Windows.Forms.Form)sender.ToolPanel).Parent;
			BooleanEventArgs e = (BooleanEventArgs) args;

			//Die Befehle, die die Locked-Eigenschaft überschreiben		
			if (e.Value)
			{
				dockwinTool.AllowClose=false;
				dockwinTool.AllowDockBottom=false;
				dockwinTool.AllowDockCenter=false;
				dockwinTool.AllowDockLeft=false;
				dockwinTool.AllowDockRight=false;
				dockwinTool.AllowDockTop=false;
				dockwinTool.AllowFloat=false;
			}
		}

		private void _Sender_Activating(XRayOfficeCore.Tool sender, EventArgs args)
		{
			TD.SandDock.DockableWindow dockwinTool = (TD.SandDock.DockableWindow)((System.Windows.Forms.Form)sender.ToolPanel).Parent;
			// Activate is called only for docked windows.
			if(dockwinTool.IsDocked)
				dockwinTool.Activate();
			// wenn gedockt, wird das Fenster nach vorne geschoben ansonsten erledigen das die Tabs
		}

		/// <summary>
		/// Re-erecting and collapsing only toggle Collapsed on the hosting window.
		/// </summary>
		private void _Sender_Reerecting(XRayOfficeCore.Tool sender, EventArgs args)
		{
			((TD.SandDock.DockableWindow)((System.Windows.Forms.Form)sender.ToolPanel).Parent).Collapsed = false;
		}

		private void _Sender_Collapsing(XRayOfficeCore.Tool sender, EventArgs args)
		{
			((TD.SandDock.DockableWindow)((System.Windows.Forms.Form)sender.ToolPanel).Parent).Collapsed = true;
		}

		/// <summary>
		/// Closes the hosting window. With the HideControl close action set at creation, this hides
		/// it, and Opening can show it again.
		/// </summary>
		private void _Sender_Closing(XRayOfficeCore.Tool sender, EventArgs args)
		{
            System.Windows.Forms.Form toolPanel = (System.Windows.Forms.Form)sender.ToolPanel;
			// Nothing happens when the panel has no hosting window yet.
			if(toolPanel != null && toolPanel.Parent != null)
			{
				((TD.SandDock.DockableWindow)(toolPanel.Parent)).Close();
			}
		}

		/// <summary>
		/// Reopens a hidden tool window at its last docked position after letting the panel run its
		/// load logic.
		/// </summary>
		private void _Sender_Opening(XRayOfficeCore.Tool sender, EventArgs args)
		{
            System.Windows.Forms.Form toolPanel = (System.Windows.Forms.Form)sender.ToolPanel;
			if(toolPanel != null && toolPanel.Parent != null)
			{
				TD.SandDock.DockableWindow dockwinTool = (TD.SandDock.DockableWindow)(toolPanel.Parent);
				((XRayOfficeCore.GUI.IPanel)sender.ToolPanel).CallOnLoad();
				dockwinTool.OpenDocked(dockwinTool.LastDockedPosition, TD.SandDock.WindowOpenMethod.OnScreenActivate);
			}
		}

		/// <summary>
		/// Moves the hosting window to the side named by the tool's Docked value; Floating maps to
		/// DockStyle.None, and other values change nothing.
		/// </summary>
		private void _Sender_DockChanged(XRayOfficeCore.Tool sender, EventArgs args)
		{
            System.Windows.Forms.Form toolPanel = (System.Windows.Forms.Form)sender.ToolPanel;
			if(toolPanel != null && toolPanel.Parent != null)
			{
				switch(sender.Docked)
				{
					case XRayOfficeCore.GUI.ToolDockStyle.Left:
						((TD.SandDock.DockableWindow)toolPanel.Parent).Dock = System.Windows.Forms.DockStyle.Left;
						break;
					case XRayOfficeCore.GUI.ToolDockStyle.Right:
						((TD.SandDock.DockableWindow)toolPanel.Parent).Dock = System.Windows.Forms.DockStyle.Right;
						break;
					case XRayOfficeCore.GUI.ToolDockStyle.Top:
						((TD.SandDock.DockableWindow)toolPanel.Parent).Dock = System.Windows.Forms.DockStyle.Top;
						break;
					case XRayOfficeCore.GUI.ToolDockStyle.Bottom:
						((TD.SandDock.DockableWindow)toolPanel.Parent).Dock = System.Windows.Forms.DockStyle.Bottom;
						break;
					case XRayOfficeCore.GUI.ToolDockStyle.Floating:
						((TD.SandDock.DockableWindow)toolPanel.Parent).Dock = System.Windows.Forms.DockStyle.None;
						break;
				}
			}
		}

		/// <summary>
		/// Removes a tool for good: its Tools menu entry is dropped, and its window is closed with
		/// the Dispose action instead of being hidden.
		/// </summary>
		private void RessourceManager_ToolDestroying(XRayOfficeCore.Tool sender, EventArgs args)
		{
            System.Windows.Forms.Form toolPanel = (System.Windows.Forms.Form)sender.ToolPanel;
			if(toolPanel != null && toolPanel.Parent != null)
			{
                foreach (ToolStripItem item in mnuTools.DropDownItems)
                {
                    // The entry is matched through its DockControl's first child, which is the
                    // tool's panel form.
                    if (item is MenuStripPanelItem && ((MenuStripPanelItem)item).DockControl.Controls.Count != 0 && ((MenuStripPanelItem)item).DockControl.Controls[0] == toolPanel)
                    {
                        mnuTools.DropDownItems.Remove(item);
                        // The loop must stop here because the collection it walks has just been
                        // changed.
                        break;
                    }
                }

                ((TD.SandDock.DockableWindow)(toolPanel.Parent)).CloseAction = TD.SandDock.DockControlCloseAction.Dispose;
				((TD.SandDock.DockableWindow)(toolPanel.Parent)).Close();
			}

            // The separator counts as an item, so a Tools menu holding only the separator stays
            // enabled.
            if (mnuTools.DropDownItems.Count == 0)
            {
                mnuTools.Enabled = false;
            }
		}

        /// <summary>
        /// Removes no items itself; it only disables the Tools menu when nothing is left in it.
        /// </summary>
        void RessourceManager_ToolsCleared(XRayOfficeCore.Application sender, EventArgs args)
        {
            if (mnuTools.DropDownItems.Count == 0)
                mnuTools.Enabled = false;
        }

		/// <summary>
		/// Handles DockControlActivated. A null control clears every Tools check mark; otherwise
		/// only the entry of the activated control is checked, and its first IPanel child is told
		/// to activate.
		/// </summary>
		private void DockManager_ActiveDockControlChanged(object sender, TD.SandDock.DockControlEventArgs e)
		{
			if(e.DockControl == null)
			{
				foreach(ToolStripItem item in mnuTools.DropDownItems)
				{
					if(item is MenuStripPanelItem)
						((MenuStripPanelItem)item).Checked = false;
				}
				return;
			}

			foreach(ToolStripItem item in mnuTools.DropDownItems)
			{
				if (item is MenuStripPanelItem)
				{
					if(((MenuStripPanelItem)item).DockControl == e.DockControl)
					{
						((MenuStripPanelItem)item).Checked = true;
					}
					else
					{
						((MenuStripPanelItem)item).Checked = false;
					}
				}
			}

            // Only the first child implementing IPanel is activated; the loop stops after it.
            foreach (System.Windows.Forms.Control ctrl in e.DockControl.Controls)
            {
                XRayOfficeCore.GUI.IPanel panel = ctrl as XRayOfficeCore.GUI.IPanel;
                if (panel != null)
                {
                    panel.ActivatePanel();
                    break;
                }
            }
		}

        /// <summary>
        /// The flag alternates with each raise. On the first raise the user menu items get click
        /// handlers that forward to RightsServer, which is read at click time rather than when the
        /// handler is attached.
        /// </summary>
        private void RessourceManager_UserManagmentRequiredChanged(XRayOfficeCore.RessourceManager sender, EventArgs args)
        {
            if (!_bUserEventsSet)
            {
                mnuLogin.Click += new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.LogOn();
                });

                mnuLogOff.Click += new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.LogOff();
                });

                mnuUserManagement.Click += new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.OpenManagementConsole();
                });

                mnuChangePassword.Click += new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.ChangePassword();
                });
                _bUserEventsSet = true;
            }
            else
            {
                mnuLogin.Click -= new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.LogOn();
                });

                mnuUserManagement.Click -= new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.OpenManagementConsole();
                });

                mnuLogOff.Click -= new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.LogOff();
                });

                mnuChangePassword.Click -= new EventHandler((object o, EventArgs ev) =>
                {
                    _resMng.RightsServer.ChangePassword();
                });
                _bUserEventsSet = false;
            }
        }
        #endregion

		#region Helmfunktionen

        /// <summary>
        /// Meldung, wenn die xml-Datei nicht gefunden wurde.
        /// Führt die Initialisierung der Applikation aus
        /// </summary>
        /// <param name="strXmlFilePath">Pfad zur xml-Datei</param>
        private void PerformOpen(string strXmlFilePath)
        {
            // With a missing file only a message is shown, and the form stays as the constructor
            // built it.
            if (!System.IO.File.Exists(strXmlFilePath))
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.XRayOfficeXmlFileDoesNotExist);
            }
            else
            {
                // The form stays hidden while loading and is shown again after the splash screen
                // finishes.
                Hide();
				
                try
                {
                    // Das Arbeitsverzeichnis auf das Verzeichnis der XML-Datei setzen.
                    // A relative path is resolved first, against the directory the program started in.
                    strXmlFilePath = System.IO.Path.GetFullPath(strXmlFilePath);
                    // Any relative path opened later in this process resolves against the folder
                    // of the XML file.
                    System.IO.Directory.SetCurrentDirectory(new System.IO.FileInfo(strXmlFilePath).Directory.ToString());

                    // Hooked before LoadOfficeXML so that static menu items raised while loading
                    // already reach this form.
                    _resMng.StaticMenuItemAdded += new EventHandler<XRayOfficeCore.ToolStripMenuItemEventArgs>(RessourceManager_StaticMenuItemAdded);
                    // LoadOfficeXML reads the file; applications and tools are created later by
                    // ParseOfficeXML, after their creation handlers are attached.
                    _resMng.LoadOfficeXML(strXmlFilePath);

                    // InitLanguageManager captures the current culture as the default before
                    // SelectLanguage below can change it.
                    InitLanguageManager();
                    // The form follows the language from here on, with the title that ApplyLanguage
                    // takes from TitleBar; the language that LoadOfficeXML selected is applied below.
                    TitleBar = _resMng.ConfigFile.AppSection.TitleBar;
                    // Attached before SelectLanguage, so the language selected from the
                    // configuration reaches ApplyLanguage.
                    _resMng.CurrentLanguageChanging += new XRayOfficeCore.ChangedLanguageDelegate(RessourceManager_LanguageChanged);
                    _resMng.SelectLanguage(_resMng.ConfigFile.AppSection.SelectedLanguageCode);

                    // On this thread: Mono's X11 driver hands every window's events to whichever UI thread reads them.
                    ((System.Windows.Forms.Form)_resMng.SplashScreen).Show();

                    // The creation and destruction handlers are attached before ParseOfficeXML
                    // runs, so any application or tool created while parsing is wrapped in a dock
                    // window and listed at once.
                    _resMng.UserManagmentRequiredChanged += new XRayOfficeCore.UserManagmentRequiredChanged_Handler(RessourceManager_UserManagmentRequiredChanged);
                    _resMng.CurrentUserChanged += new XRayOfficeCore.CurrentUserChanged_Handler(RessourceManager_CurrentUserChanged);

                    _resMng.GlobalApplication.ToolCreated += new XRayOfficeCore.ToolAction_Handler(RessourceManager_ToolCreated);
                    _resMng.GlobalApplication.ToolDestroying += new XRayOfficeCore.ToolAction_Handler(RessourceManager_ToolDestroying);
                    _resMng.GlobalApplication.ToolsCleared += new XRayOfficeCore.ToolsCleared_Handler(RessourceManager_ToolsCleared);
                    _resMng.ApplicationCreated += new XRayOfficeCore.ApplicationAction_Handler(RessourceManager_ApplicationCreated);
                    _resMng.ApplicationDestroying += new XRayOfficeCore.ApplicationAction_Handler(RessourceManager_ApplicationDestroying);
                    _resMng.ParseOfficeXML();

                    // The splash text reports progress while layouts are built.
                    _resMng.SetSplashText("Layout");
                    // The layout menus are built before the layout handlers are attached;
                    // ApplyLayout runs here while the form is hidden and again after Show.
                    InitLayoutManager();
                    _resMng.CurrentLayoutChanging += new XRayOfficeCore.ChangedLayoutDelegate(RessourceManager_LayoutChanging);
                    _resMng.LayoutChangingBegin += new XRayOfficeCore.ChangedLayoutDelegate(RessourceManager_LayoutChangingBegin);
                    _resMng.LayoutChangingFinished += new XRayOfficeCore.ChangedLayoutDelegate(RessourceManager_LayoutChangingFinished);
                    ApplyLayout(_resMng.ConfigFile.AppSection.SelectedLayout);

                    _resMng.SetSplashText("HotKeys");
                    // Registering hot keys uses this.Handle, and reading Handle creates the window
                    // handle when it does not exist yet.
                    InitHotKeyManager();

                    _resMng.SetSplashText("Starting...");
                    // Sorts the Applications and Tools menus after every item has been added.
                    SortToolStripMenuItems();

                }
                catch (Exception e1)
                {
                    // A missing file also shows its FileName; any other failure shows only the
                    // exception text.
                    if (e1 is System.IO.FileNotFoundException)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(Properties.Resources.LoadingXmlConfigFailed, ((System.IO.FileNotFoundException)e1).FileName + " :: " + e1.ToString()));
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(Properties.Resources.LoadingXmlConfigFailed, e1.ToString()));
                    }
                    // After a failure the controls are cleared, the manager is cleaned and fetched
                    // again, and InitializeComponent rebuilds an empty shell. Execution then
                    // continues into the splash-screen handling below.
                    this.Controls.Clear();
                    _resMng.Clean();
                    _resMng = null;
                    _resMng = XRayOfficeCore.RessourceManager.getInstance();
                    this.InitializeComponent();
                }

                // The loaded event is raised after a failed load as well.
                XRayOfficeCore.RessourceManager.getInstance().OnXRayOfficeLoadedEvent();
                _resMng.SplashScreen.EndInit();

                // Polls every 100 ms while the splash screen waits for confirmation; DoEvents
                // keeps messages flowing in the meantime.
                while (_resMng.SplashScreen.WaitForManualConfirmation)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // Soll die Anwendung direkt beendet werden?
                if (_resMng.SplashScreen.KillApplication)
                {
                    // To quit at startup, the form is shown minimized and then closed. Show raises
                    // Load, which attaches OnClosing, so Close goes through PerformClose.
                    QuitApplicationAtStartUp = true;
                    WindowState = FormWindowState.Minimized;
                    Show();
                    Close();
                    _resMng.Clean();
                    return;
                }
				
                // Closed directly, as it runs on this thread: when loading failed before it was
                // shown, it has no handle, which Invoke needs.
                ((System.Windows.Forms.Form)_resMng.SplashScreen).Close();
                // The layout is applied once more now that the form is visible, which sets size,
                // position and window state again.
                Show();
                ApplyLayout(_resMng.ConfigFile.AppSection.SelectedLayout);
                this.BringToFront();

                // Rights handling is active only when a rights server exists and has commands. It
                // then tracks user changes to suspend layout and binds menu items to privileges.
                if (_resMng.RightsServer != null && _resMng.RightsServer.CommandCount > 0)
                {
                    _resMng.IsUserManagmentRequired = true;
                    _resMng.RightsServer.CurrentUserChanging += new EventHandler(RightsServer_CurrentUserChanging);
                    _resMng.RightsServer.CurrentUserChanged += new EventHandler(RightsServer_CurrentUserChanged);
                    // Registers this assembly's resources with the rights server.
                    _resMng.RightsServer.AddResource("XRayOffice.Properties.Resources", this.GetType().Assembly);
                    System.Drawing.Image noImage = null;
                    _resMng.RightsServer.AddRightsCommandControl(_resMng.RightsServer.UserManagementPrivilegeGuid, mnuUserManagement, mnuUserManagement.Image);

                    // Configuration is bound to a privilege and also limited to the super user.
                    XRayOfficeCore.AccessManagement.IRightsCommand rc = _resMng.RightsServer.AddRightsCommandControl(new Guid("96060698-2df0-45bc-994b-212bcd77c2b4"), tsmnuConfiguration, noImage);
                    rc.SuperUserOnly = true;

                    // The layout editing items are bound to privileges only when layout changes
                    // are allowed.
                    if (_resMng.ConfigFile.AppSection.AllowLayoutChanges)
                    {
                        _resMng.RightsServer.AddRightsCommandControl(new Guid("40FF2BCA-C053-406c-AF3B-5146ACA05496"), mnuLayoutEdit, mnuLayoutEdit.Image);
                        _resMng.RightsServer.AddRightsCommandControl(new Guid("40FF2BCA-C053-406c-AF3B-5146ACA05496"), mnuLayoutNew, noImage);
                        _resMng.RightsServer.AddRightsCommandControl(new Guid("40FF2BCA-C053-406c-AF3B-5146ACA05496"), mnuLayoutSave, noImage);
                        _resMng.RightsServer.AddRightsCommandControl(new Guid("40FF2BCA-C053-406c-AF3B-5146ACA05496"), mnuLayoutDelete, noImage);
                        mnuLayoutEdit.Enabled = true;
                    }
                    
                    // ForceUpdate lets the rights server apply the bindings above at once.
                    _resMng.RightsServer.ForceUpdate();
                }
                else
                {
                    // Without rights management the Users menu and its separator are removed, and
                    // layout editing is enabled.
                    mnuXRayOfficeItem.DropDownItems.Remove(mnuUsers);
                    mnuXRayOfficeItem.DropDownItems.Remove(toolStripSeparator1);
                    mnuLayoutEdit.Enabled = true;
                }

                #region Add Settings
                // Reads the showlogin setting with a default of true and gives it localized texts
                // for the settings dialog.
                XRayOfficeCore.Configuration.SettingProperty<bool> showLoginWindow = XRayOfficeCore.Configuration.SettingsManager.getInstance().GetProperty<bool>("xrayoffice/startup/showlogin", true);
                showLoginWindow.Description = Properties.Resources.strShowLoginDesc;
                showLoginWindow.DisplayName = Properties.Resources.strShowLogin;

                XRayOfficeCore.Configuration.SettingStructureElement el;
                // Gives the "xrayoffice" and "xrayoffice/startup" setting groups localized display
                // names.
                el = XRayOfficeCore.Configuration.SettingsManager.getInstance().GetSettingStructureElement("xrayoffice");
                el.DisplayName = Properties.Resources.strXRayOffice;
                
                el = XRayOfficeCore.Configuration.SettingsManager.getInstance().GetSettingStructureElement("xrayoffice/startup");
                el.DisplayName = Properties.Resources.strStartUp;
                #endregion

                // Tells registered message receivers that startup has finished.
                Messenger.getInstance().SendMessage(this, "XRayOfficeLoaded", null);

                //Login anzeigen
                if (_resMng.RightsServer != null && _resMng.RightsServer.CommandCount > 0 && showLoginWindow.Value)
                {
                    // The login dialog opens only with rights handling active and the showlogin
                    // setting true.
                    _resMng.RightsServer.LogOn();
                }
            }
        }

        /// <summary>
        /// Moves a statically defined menu item into an Extras menu, which is created on first use
        /// just before the last menu bar item, mnuHelp.
        /// </summary>
        private void RessourceManager_StaticMenuItemAdded(object sender, XRayOfficeCore.ToolStripMenuItemEventArgs e)
        {
            if (_tsmnuExtras == null)
            {
                _tsmnuExtras = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
                _tsmnuExtras.Text = "Extras";
                menuBar1.Items.Insert(menuBar1.Items.Count - 1, _tsmnuExtras);
            }

            // The item leaves the strip that holds it before it is added to Extras.
            if (e.MenuItem.Owner != null)
            {
                e.MenuItem.Owner.Items.Remove(e.MenuItem);
            }

           _tsmnuExtras.DropDownItems.Add(e.MenuItem);
        }

        /// <summary>
        /// Reverses LayoutSuspend: the document container and the panels resume first, then the
        /// form, which runs its pending layout.
        /// </summary>
        private void LayoutResume()
        {
            dockAppContainer.ResumeLayout(true);

            // Only application panels of type GUI.Panel are resumed; other panel types are
            // skipped.
            foreach (XRayOfficeCore.Application app in _resMng.Applications.Values)
            {
                if (app.AppPanel != null)
                {
                    XRayOfficeCore.GUI.Panel appPanel = app.AppPanel as XRayOfficeCore.GUI.Panel;
                    if (appPanel != null)
                    {
                        appPanel.ResumeLayout();
                    }
                }
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Suspends the form, the document container and each GUI.Panel application panel, so
        /// layout runs once at LayoutResume.
        /// </summary>
        private void LayoutSuspend()
        {
            this.SuspendLayout();
            dockAppContainer.SuspendLayout();
            foreach (XRayOfficeCore.Application app in _resMng.Applications.Values)
            {
                if (app.AppPanel != null)
                {
                    XRayOfficeCore.GUI.Panel appPanel = app.AppPanel as XRayOfficeCore.GUI.Panel;
                    if (appPanel != null)
                    {
                        appPanel.SuspendLayout();
                    }
                }
            }
        }

        //Hier alle Bedienelemente für Rechteverwaltungen in der Oberafläche sperren
        private void RightsServer_CurrentUserChanging(object sender, EventArgs e)
        {
            // The flag keeps the layout-change handlers from suspending or resuming again while a
            // user change holds the suspension.
            _bUserIsChanging = true;
            LayoutSuspend();
        }

        //Hier alle Bedienelemente für Rechteverwaltungen in der Oberfläche freigeben
        private void RightsServer_CurrentUserChanged(object sender, EventArgs e)
        {
            // Resumes before clearing the flag, matching the order in
            // RightsServer_CurrentUserChanging.
            LayoutResume();
            _bUserIsChanging = false;
        }

        /// <summary>
        /// Resumes layout at the end of a layout change unless a user change still holds the
        /// suspension.
        /// </summary>
        private void RessourceManager_LayoutChangingFinished(string strLayoutName)
        {
            if (!_bUserIsChanging)
            {
                LayoutResume();
            }
        }

        /// <summary>
        /// Suspends layout at the start of a layout change unless a user change already suspended
        /// it.
        /// </summary>
        private void RessourceManager_LayoutChangingBegin(string strLayoutName)
        {
            if (!_bUserIsChanging)
            {
                LayoutSuspend();
            }
        }

        /// <summary>
        /// Sorts the Applications menu by Text, then sorts the Tools entries on each side of the
        /// separator separately. Example: [Zeta, Alpha, sep, Beta, Able] becomes [Alpha, Zeta, sep,
        /// Able, Beta].
        /// </summary>
        private void SortToolStripMenuItems()
        {
            // The items are copied into a list, the menu is cleared, the list is sorted and the
            // items are added back.
            ArrayList aList = new ArrayList();
            foreach (ToolStripMenuItem menuItem in mnuApplications.DropDownItems)
            {
                aList.Add(menuItem);
            }
            
            mnuApplications.DropDownItems.Clear();
            aList.Sort(new de.Bravavex.MELTEFEN.Controls.Comparer.StringCompare(true, "Text"));

            foreach (ToolStripMenuItem menuItem in aList)
            {
                mnuApplications.DropDownItems.Add(menuItem);
            }

            // Any error while sorting the Tools menu is ignored, and the menu stays as far as it
            // was rebuilt.
            try
            {
                ArrayList aListTopTools = new ArrayList();
                ArrayList aListBottomTools = new ArrayList();
                ArrayList aListToSortTools = aListTopTools;
                ToolStripSeparator toolStripSeparator = null;
                
                for (int i = 0; i < mnuTools.DropDownItems.Count; i++)
                {
                    // The first item that is not a ToolStripMenuItem (the separator) switches
                    // collection to the bottom list and is kept for re-insertion.
                    if (!(mnuTools.DropDownItems[i] is ToolStripMenuItem))
                    {
                        aListToSortTools = aListBottomTools;
                        toolStripSeparator = (ToolStripSeparator)mnuTools.DropDownItems[i];
                        continue;
                    }
                    aListToSortTools.Add(mnuTools.DropDownItems[i]);
                }

                mnuTools.DropDownItems.Clear();
                aListTopTools.Sort(new de.Bravavex.MELTEFEN.Controls.Comparer.StringCompare(true, "Text"));
                aListBottomTools.Sort(new de.Bravavex.MELTEFEN.Controls.Comparer.StringCompare(true, "Text"));

                foreach (ToolStripMenuItem tool in aListTopTools)
                {
                    mnuTools.DropDownItems.Add(tool);
                }

                // The separator is put back between the sorted groups only if one was found.
                if (toolStripSeparator != null)
                {
                    mnuTools.DropDownItems.Add(toolStripSeparator);
                }

                foreach (ToolStripMenuItem tool in aListBottomTools)
                {
                    mnuTools.DropDownItems.Add(tool);
                } 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates the user menu items after a user change; a call from another thread is posted to
        /// the UI thread with BeginInvoke and returns at once.
        /// </summary>
        private void RessourceManager_CurrentUserChanged(XRayOfficeCore.User user, EventArgs args)
        {
            if (this.InvokeRequired)
			{
                this.BeginInvoke(new System.Threading.ThreadStart(delegate()
				{
					RessourceManager_CurrentUserChanged(user, args);
				}));
			}
			else
			{
                if (_resMng.CurrentUser != null)
                {
                    // With a user "U1" logged in, the log-off item reads "U1" followed by the
                    // localized log-off text; Trim removes the space when the user name is empty.
                    mnuLogOff.Text = String.Format("{0} {1}", _resMng.CurrentUser.UserName, Properties.Resources.strLogOff).Trim();
                    mnuLogOff.Enabled = true;
                    mnuChangePassword.Enabled = true;
                }
                else
                {
                    // With nobody logged in, log-off and change-password are disabled.
                    mnuLogOff.Text = Properties.Resources.strLogOff.Trim();
                    mnuLogOff.Enabled = false;
                    mnuChangePassword.Enabled = false;
                }
	        }
        }

		/// <summary>
		/// Runs when the form is closing and returns false to cancel it. With no configuration
		/// loaded, only the default culture is restored.
		/// </summary>
		private bool PerformClose()
		{
			if(_resMng.ConfigFile != null)
			{
                _resMng.UserManagmentRequiredChanged -= new XRayOfficeCore.UserManagmentRequiredChanged_Handler(RessourceManager_UserManagmentRequiredChanged);
				_resMng.ApplicationCreated -= new XRayOfficeCore.ApplicationAction_Handler(RessourceManager_ApplicationCreated);
				_resMng.ApplicationDestroying -= new XRayOfficeCore.ApplicationAction_Handler(RessourceManager_ApplicationDestroying);
				_resMng.CurrentLanguageChanging -= new XRayOfficeCore.ChangedLanguageDelegate(RessourceManager_LanguageChanged);
				_resMng.CurrentLayoutChanging -= new XRayOfficeCore.ChangedLayoutDelegate(RessourceManager_LayoutChanging);

				// The hosting windows are collected first, while the applications and tools can
				// still be walked, and are closed only after the manager has been cleaned.
				List<TD.SandDock.DockableWindow> DockedWindows = new List<TD.SandDock.DockableWindow>();
                System.Windows.Forms.Form toolPanel;

				//Erst mal alle Toolpanels von den Applications das DockableWindow merken
				foreach(XRayOfficeCore.Application item in _resMng.Applications.Values)
				{
					foreach(XRayOfficeCore.Tool item2 in item.Tools.Values)
					{
                        toolPanel = (System.Windows.Forms.Form)item2.ToolPanel;
						if(toolPanel.Parent != null)
							DockedWindows.Add((TD.SandDock.DockableWindow)toolPanel.Parent);
					}
				}

				//Erst mal alle Toolpanels von den Tools DockableWindows vormerken
				foreach(XRayOfficeCore.Tool t in _resMng.GlobalApplication.Tools.Values)
				{
                    toolPanel = (System.Windows.Forms.Form)t.ToolPanel;
					if(toolPanel.Parent != null)
						DockedWindows.Add((TD.SandDock.DockableWindow)toolPanel.Parent);
				}

				List<TD.SandDock.TabbedDocument> AppContainer = new List<TD.SandDock.TabbedDocument>();
				// Alle Tabbdocs vermerken
                System.Windows.Forms.Form tabbedDocument;
				foreach(XRayOfficeCore.Application app in _resMng.Applications.Values)
				{
					tabbedDocument = (System.Windows.Forms.Form)app.AppPanel;
					if(tabbedDocument != null && tabbedDocument.Parent != null)
						AppContainer.Add((TD.SandDock.TabbedDocument)tabbedDocument.Parent);
				}
				
				// Settings are written before Clean, and a false result from Clean stops the
				// close.
				_resMng.WriteSettings();

				if(!_resMng.Clean())
					return false;

                // Offers to save the layout before the configuration is closed.
                ShowSaveLayoutDialog();

				_resMng.CloseOfficeXML();

				// Erst mal die Fenster schließen
				foreach(TD.SandDock.DockableWindow item in DockedWindows)
				{
					item.Close();
				}
				// The active-document handler is detached before the documents close, so closing
				// them does not move strip items around.
				dockManager.ActiveTabbedDocumentChanged -= new EventHandler(this.DockManager_ActiveTabbedDocumentChanged);
				// Jetzt die Tabbeddocument schließen..wenn diese vorher den Event gelöscht bekommen werden beim
				// Events beim Schlißen nicht übertragen !?
				foreach(TD.SandDock.TabbedDocument item in AppContainer)
				{
					// Each document's dock-situation handler is detached before that document
					// closes.
					item.DockSituationChanged -= new EventHandler(td_DockSituationChanged);
					item.Close();
				}
			}

            if (m_defaultCulture != null)
            {
                // ApplyLanguage returns at once when the default culture is already current.
                ApplyLanguage(m_defaultCulture);
            }

			return true;
		}

        /// <summary>
        /// Creates the hot key manager and registers every configured hot key on the form's handle.
        /// Registration and the register/unregister handlers are skipped while a debugger is
        /// attached.
        /// </summary>
        private void InitHotKeyManager()
        {
            _hotKeyManagement = new HotKeys(this, _resMng);
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                _resMng.HotKeyRegister += new XRayOfficeCore.HotKey_Handler(RessourceManager_HotKeyRegister);
                _resMng.HotKeyUnregister += new XRayOfficeCore.HotKey_Handler(RessourceManager_HotKeyUnregister);
                foreach (XRayOfficeCore.HotKey hotkey in _resMng.HotKeys)
                {
                    _hotKeyManagement.RegisterHotKey(this.Handle, hotkey);
                }
            }
        }
        
		private void RessourceManager_HotKeyUnregister(XRayOfficeCore.HotKey hotKey)
		{
            _hotKeyManagement.UnregisterHotKey(this.Handle, hotKey);
		}

		private void RessourceManager_HotKeyRegister(XRayOfficeCore.HotKey hotKey)
		{
            _hotKeyManagement.RegisterHotKey(this.Handle, hotKey);
		}

        /// <summary>
        /// Aktivieren der Hotkeys bei Focusänderungen
        /// </summary>
        private void XRayOffice_GotFocus(object sender, EventArgs e)
        {
            // Wired to Activated, so hot keys work only while the main form is the active window.
            if (_hotKeyManagement != null)
            {
                _hotKeyManagement.Enabled = true;
            }
        }

        /// <summary>
        /// Deaktivieren der Hotkeys bei Focusänderungen
        /// </summary>
        private void XRayOffice_LostFocus(object sender, EventArgs e)
        {
            // Wired to Deactivate; hot keys are turned off while another window is active.
            if (_hotKeyManagement != null)
            {
                _hotKeyManagement.Enabled = false;
            }
        }
        

        #region Layout funktionen
        /// <summary>
        /// Initialisiert den LayoutManager
        /// </summary>
        private void InitLayoutManager()
        {
            // Rebuilds the layout menu and the layout bar from the configured layouts and decides
            // whether the application bar shows.
            mnuSelectLayout.Enabled = true;
            toolStripSeparator4.Enabled = true;

            AddLayoutMenuItems();

            // The separator shows once applications exist and the app bar is configured to show.
            if (_resMng.Applications.Count>0 && _resMng.ConfigFile.AppSection.ShowAppBar)
            {
                toolStripSeparatorAppBar.Visible = true;
            }

            AddLayoutToolStripButtons();
            AddLayoutToolStripDropDownButtons();

            if (!_resMng.ConfigFile.AppSection.ShowLayoutButton)
            {
                applicationBar.Visible = false;
            }
            else
            {
                applicationBar.Visible = true;
            }

            // && binds tighter than ||, so the bar is hidden when both show flags are false or
            // when there are no applications. This overrides the assignment above. Example:
            // ShowLayoutButton false, ShowAppBar true, two applications gives a visible bar.
            if (!_resMng.ConfigFile.AppSection.ShowLayoutButton && !_resMng.ConfigFile.AppSection.ShowAppBar || _resMng.Applications.Count==0)
            {
                applicationBar.Visible = false;
            }
            else
            {
                applicationBar.Visible = true;
            }
        }

        /// <summary>
        /// Fills one drop-down button with a menu item per configured layout, checked for the
        /// current one; clicking an unchecked item selects that layout.
        /// </summary>
        private void AddLayoutToolStripDropDownButtons()
        {
            if (_resMng.ConfigFile.AppSection.LayoutBarStyle == XRayOfficeCore.Configuration.StyleOfLayoutBar.DropDown)
            {
                if (_dropdownLayouts == null)
                    _dropdownLayouts = new ToolStripDropDownButton("Layouts");
                else
                    _dropdownLayouts.DropDownItems.Clear();

                foreach (XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode node in _resMng.ConfigFile.Layouts)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(node.LayoutName);
                    item.Name = node.LayoutName;
                        
                    if(item.Name == _resMng.CurrentLayout)
                        item.Checked = true;
                    
                    item.Click += new EventHandler(delegate(object sender, EventArgs e)
                    {
                        if (!((ToolStripMenuItem)sender).Checked)
                        {
                            _resMng.SelectLayout(((ToolStripMenuItem)sender).Name);
                        }
                    });

                    _dropdownLayouts.DropDownItems.Add(item);
                }

                // The drop-down is inserted before the separator only once; later calls only
                // refill its items.
                if (!applicationBar.Items.Contains(_dropdownLayouts))
                    applicationBar.Items.Insert(applicationBar.Items.IndexOf(toolStripSeparatorAppBar), _dropdownLayouts);
            }
        }

        /// <summary>
        /// In SingleButtons style creates one button per configured layout before the separator;
        /// clicking an unchecked button selects that layout.
        /// </summary>
        private void AddLayoutToolStripButtons()
        {
            if (_resMng.ConfigFile.AppSection.LayoutBarStyle == XRayOfficeCore.Configuration.StyleOfLayoutBar.SingleButtons)
            {
                // Only the layout buttons before toolStripSeparatorAppBar are rebuilt; the
                // separator and the application buttons after it stay.
                while (applicationBar.Items.IndexOf(toolStripSeparatorAppBar) > 0)
                    applicationBar.Items.RemoveAt(0);

                foreach (XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode node in _resMng.ConfigFile.Layouts)
                {
                    ToolStripButton button = new ToolStripButton(node.LayoutName);
                    button.Name = node.LayoutName;

                    if (button.Name == _resMng.CurrentLayout)
                        button.Checked = true;

                    button.Click += new EventHandler(delegate(object sender, EventArgs e)
                    {
                        if (!((ToolStripButton)sender).Checked)
                        {
                            _resMng.SelectLayout(((ToolStripButton)sender).Name);
                        }
                    });
                    // Each button goes at the separator's current index, so the buttons keep the
                    // configuration's order.
                    applicationBar.Items.Insert(applicationBar.Items.IndexOf(toolStripSeparatorAppBar), button);
                }
            }
        }

        /// <summary>
        /// Layoutbuttons hinzufügen
        /// </summary>
        private void AddLayoutMenuItems()
        {
            // Rebuilds the layout selection menu; an item's Name is the layout name, which is
            // compared with CurrentLayout and passed to SelectLayout.
            mnuSelectLayout.DropDownItems.Clear();
            foreach (XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode node in _resMng.ConfigFile.Layouts)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(node.LayoutName);
                item.Name = node.LayoutName;
                if (item.Name == _resMng.CurrentLayout)
                    item.Checked = true;

                item.Click += new EventHandler(delegate(object sender, EventArgs e)
                {
                    if (!((ToolStripMenuItem)sender).Checked)
                    {
                        _resMng.SelectLayout(((ToolStripMenuItem)sender).Name);
                    }
                });
                mnuSelectLayout.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Verwaltet die Docking-Bereiche der eingetragenen Anwendungen/Tools
        /// </summary>
        private void ApplyLayout(string strLayoutName)
        {
            // With no document open yet, the first application (or failing that the first tool) is
            // opened before the layout is applied. An item that is not a MenuStripPanelItem makes
            // the cast throw, and the error is ignored.
            if (dockAppContainer.Controls.Count == 0)
            {
                try
                {
                    if (mnuApplications.DropDownItems.Count > 0)
                    {
                        MenuStripPanelItem item = (MenuStripPanelItem)mnuApplications.DropDownItems[0];
                        item.DockControl.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
                    }
                    else if (mnuTools.DropDownItems.Count > 0)
                    {
                        MenuStripPanelItem item = (MenuStripPanelItem)mnuTools.DropDownItems[0];
                        item.DockControl.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
                    }
                }
                catch { }
            }

            // Standard stays disabled unless the empty-layout branch below enables it.
            mnuLayoutStandard.Enabled = false;
            // The window text is replaced only while it still reads "xrayoffice" in any casing, so
            // a title set by message or language survives.
            if (this.Text.ToLower() == "xrayoffice")
			{
				this.Text = _resMng.ConfigFile.AppSection.Text;
			}

			TitleBar = _resMng.ConfigFile.AppSection.TitleBar;
			// Size, icon, position and window state are read from the configuration on every call.
			this.Height = _resMng.ConfigFile.AppSection.Height;
			this.Width = _resMng.ConfigFile.AppSection.Width;
			
			if(_resMng.ConfigFile.AppSection.Icon != String.Empty)
			{
				this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(_resMng.ConfigFile.AppSection.Icon);
			}

            // -1 in Top or Left means no stored position, and the form is centered.
            if (_resMng.ConfigFile.AppSection.Top == -1 || _resMng.ConfigFile.AppSection.Left == -1)
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            }
            else
            {
                this.Top = _resMng.ConfigFile.AppSection.Top;
                this.Left = _resMng.ConfigFile.AppSection.Left;
            }

            if (_resMng.ConfigFile.AppSection.FullScreen)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

			// Das Layout setzen
			XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode layoutNode = _resMng.ConfigFile.GetLayout(strLayoutName);
			
			// An unknown layout name falls back to the first configured layout, which also becomes
			// the start layout.
			if(layoutNode == null && _resMng.ConfigFile.Layouts.Count > 0)
			{
				layoutNode = (XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode)_resMng.ConfigFile.Layouts[0];
				strLayoutName = layoutNode.LayoutName;
				_resMng.ConfigFile.AppSection.SelectedLayout = strLayoutName;
			}

			//Methmenübefehle setzen.
			if (strLayoutName == _resMng.ConfigFile.AppSection.SelectedLayout)
			{
				// After that fallback the applied layout is always the start layout, so the menu
				// item ends up checked.
				mnuAsStartLayout.Checked = true;
			}
			else
			{
				mnuAsStartLayout.Checked = false;
			}
            
			// A layout with content is applied through the dock manager; a missing or empty one
			// leads to the empty layout.
			if(layoutNode != null && layoutNode.InnerXml != String.Empty)
			{
                try
                {
                    // Zum sauberen Umsetzen des Layouts muß die Serialisierung der TabbedDocument abgeschaltet werden,
                    // damit das Layout vollständig umgesetzt werden kann.
                    if (dockAppContainer.Controls.Count == 0)
                        dockManager.SerializeTabbedDocuments = false;
        
                    // The layout string is wrapped in a temporary LayOutContainer element so its
                    // DocumentContainer node and Control nodes can be queried.
                    System.Xml.XmlElement node = _resMng.ConfigFile.CreateElement("LayOutContainer");
                    node.InnerXml = layoutNode.getLayoutString();
                    System.Xml.XmlNode DocumentContainer = node.SelectSingleNode(".//DocumentContainer");

                    // When documents are already open and the stored layout has no
                    // DocumentContainer or a different number of Control entries, the open
                    // documents are placed in a fresh document layout before the container is
                    // reset.
                    if (dockAppContainer.Controls.Count != 0 && (DocumentContainer == null || DocumentContainer.SelectNodes(".//Control").Count != dockAppContainer.Controls.Count))
                    {
                        if (DocumentContainer == null)
                            dockManager.SerializeTabbedDocuments = false;
                        TD.SandDock.DockControl[] controls = new TD.SandDock.DockControl[dockAppContainer.Controls.Count];
                        dockAppContainer.Controls.CopyTo(controls, 0);
                        dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(0, 0, System.Windows.Forms.Orientation.Horizontal, 
                            new TD.SandDock.LayoutSystemBase[] { new TD.SandDock.DocumentLayoutSystem(0, 0, controls, null) });
                        dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1014, 686, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);                   
                    }
                    
                    // The layout string is applied, and applied again if no documents resulted
                    // from the first call.
                    string defaultLayout = layoutNode.getLayoutString();

                    dockManager.SetLayout(defaultLayout);

                    if (dockManager.Documents.Length == 0)
                        dockManager.SetLayout(layoutNode.getLayoutString());
        
                    // Turns serialization of tabbed documents back on after it was turned off for
                    // this apply.
                    if (!dockManager.SerializeTabbedDocuments)
                        dockManager.SerializeTabbedDocuments = true;
        
                    // The active document comes from the layout's SelectedApp Guid, or else is the
                    // first one; the layout is then applied once more.
                    if (dockManager.Documents.Length > 0)
                    {
                        if (layoutNode.SelectedApp != Guid.Empty)
                        {
                            dockManager.ActiveTabbedDocument = dockManager.FindControl(layoutNode.SelectedApp);
                        }
                        else
                        {
                            dockManager.ActiveTabbedDocument = dockManager.Documents[0];
                        }
        
                        dockManager.SetLayout(defaultLayout);
                    }

                    // With layout changes forbidden the dock containers cannot be resized either.
                    if(!_resMng.ConfigFile.AppSection.AllowLayoutChanges)
                    {
                        dockManager.AllowDockContainerResize = false;
                    }

                    CheckMenuItems();
                }
                catch (Exception ex)
                {
                    // The message shows the inner exception's text when there is one, otherwise
                    // the exception's own.
                    if (ex.InnerException == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.ApplyingLayoutFailed + " : " + ex.Message);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.ApplyingLayoutFailed + " : " + ex.InnerException.Message);
                    }
                }
			}
			else
			{
				// With no usable layout, the Standard item is enabled, check marks are synced and
				// every panel is closed.
				this.mnuLayoutStandard.Enabled = true;
                CheckMenuItems();
				ApplyEmptyLayout();
			}
		}

        /// <summary>
        /// Syncs the check marks in the layout menu and on the layout bar with CurrentLayout;
        /// nothing changes when at most one layout exists.
        /// </summary>
        private void CheckMenuItems()
        {
            if (_resMng.ConfigFile.Layouts.Count > 1)
            {
                foreach (ToolStripMenuItem item in mnuSelectLayout.DropDownItems)
                {
                    if (item.Name == _resMng.CurrentLayout)
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }

                if (_resMng.ConfigFile.AppSection.LayoutBarStyle == XRayOfficeCore.Configuration.StyleOfLayoutBar.SingleButtons)
                {
                    // In SingleButtons style every item before the separator is taken to be a
                    // layout button.
                    for(int i = 0; i < applicationBar.Items.IndexOf(toolStripSeparatorAppBar); i++)
                    {
                        if(applicationBar.Items[i].Name == _resMng.CurrentLayout)
                            ((ToolStripButton)applicationBar.Items[i]).Checked = true;
                        else
                            ((ToolStripButton)applicationBar.Items[i]).Checked = false;
                    }
                }
                else if (_resMng.ConfigFile.AppSection.LayoutBarStyle == XRayOfficeCore.Configuration.StyleOfLayoutBar.DropDown)
                {
                    // In DropDown style the layout drop-down is expected at index 0 of the
                    // application bar.
                    if (applicationBar.Items[0] is System.Windows.Forms.ToolStripDropDownButton)
                    {
                        foreach (ToolStripMenuItem item in ((ToolStripDropDownButton)applicationBar.Items[0]).DropDownItems)
                        {
                            if (item.Name == _resMng.CurrentLayout)
                            {
                                item.Checked = true;
                            }
                            else
                            {
                                item.Checked = false;
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine();
                    }
                }
            }
        }
		/// <summary>
		/// Wendet einen leeren Arbeitsbereich an und schließt alle Anwendungen
		/// </summary>
		private void ApplyEmptyLayout()
		{
			// Closes the panel of every application with its tools and of every tool GetTools() returns.
			foreach(XRayOfficeCore.Application app in _resMng.GetApplications().Values)
			{
				((XRayOfficeCore.GUI.IPanel)app.AppPanel).ClosePanel();
				foreach(XRayOfficeCore.Tool tool in app.Tools.Values)
					((XRayOfficeCore.GUI.IPanel)tool.ToolPanel).ClosePanel();
			}

			foreach(XRayOfficeCore.Tool item in _resMng.GetTools().Values)
			{
				((XRayOfficeCore.GUI.IPanel)item.ToolPanel).ClosePanel();
			}
		}

		/// <summary>
		/// Verwaltet die Docking-Bereiche der eingetragenen Anwendungen und löscht alle Verweise
		/// von Tools auf diese Anwendungen
		/// </summary>
		private void ApplyDefaultAppsLayout()
		{
			// Puts every application document into one document layout, in Applications menu
			// order, and activates the first document.
			TD.SandDock.DockControl[] controls = new TD.SandDock.DockControl[mnuApplications.DropDownItems.Count];
			for(int i=0;i<mnuApplications.DropDownItems.Count;i++)
			{
				MenuStripPanelItem item = (MenuStripPanelItem)mnuApplications.DropDownItems[i];
				controls[i] = item.DockControl;
			}
            dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(0, 0, System.Windows.Forms.Orientation.Horizontal, 
                 new TD.SandDock.LayoutSystemBase[] { new TD.SandDock.DocumentLayoutSystem(0, 0, controls, dockManager.ActiveTabbedDocument) });
			if(dockManager.Documents.Length > 0)
			{
				dockManager.ActiveTabbedDocument = dockManager.Documents[0];
			}
		}

		private void ApplyDefaultToolsLayout()
		{
			// Puts every control of the right tool container into one control layout and sets the
			// container to a quarter of the form width (1200 pixels gives 300).
			TD.SandDock.DockControl[] controls = new TD.SandDock.DockControl[dockToolContainerRight.Controls.Count];
			dockToolContainerRight.Controls.CopyTo(controls, 0);
            dockToolContainerRight.LayoutSystem = new TD.SandDock.SplitLayoutSystem(0, 0, System.Windows.Forms.Orientation.Horizontal,
                new TD.SandDock.LayoutSystemBase[] { new TD.SandDock.ControlLayoutSystem(0, 0, controls, (TD.SandDock.DockControl)dockToolContainerRight.ActiveControl) });
            dockToolContainerRight.Width = this.Width / 4;
            dockToolContainerRight.Visible = true;
		}

		/// <summary>
		/// Saves the current layout under its present name.
		/// </summary>
		private void SaveLayout()
		{
			SaveLayout(String.Empty);
		}

		/// <summary>
		/// Writes window geometry, default attributes and the dock manager's layout into the
		/// configuration and saves it; a non-empty strNewName renames the current layout.
		/// </summary>
		private void SaveLayout(String strNewName)
		{
			// Message receivers are notified before anything is written.
			Messenger.getInstance().SendMessage(this, "XRayOfficeSaveLayout", null);

            XRayOfficeCore.Configuration.XRayOfficeConfigFile myRessourceFile = _resMng.ConfigFile;

			// AppSection auf dem aktuellen Stand bringen
			try
			{
				// Die Größenangaben nur bei Fenstern <> Maximized
				if(this.WindowState != FormWindowState.Maximized)
				{
					if(myRessourceFile.AppSection.HasAttribute("width"))
					{
						myRessourceFile.AppSection.Attributes["width"].Value = this.Width.ToString();
					}
					else
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("width")).Value = this.Width.ToString();
					}

					if(myRessourceFile.AppSection.HasAttribute("height"))
					{
						myRessourceFile.AppSection.Attributes["height"].Value = this.Height.ToString();
					}
					else
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("height")).Value = this.Height.ToString();
					}

					if(myRessourceFile.AppSection.HasAttribute("top"))
					{
						myRessourceFile.AppSection.Attributes["top"].Value = this.Top.ToString();
					}
					else
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("top")).Value = this.Top.ToString();
					}

					if(myRessourceFile.AppSection.HasAttribute("left"))
					{
						myRessourceFile.AppSection.Attributes["left"].Value = this.Left.ToString();
					}
					else
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("left")).Value = this.Left.ToString();
					}
				}

				// FullScreen is always written and records whether the window is maximized.
				if(myRessourceFile.AppSection.HasAttribute("FullScreen"))
				{
					if(this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
					{
						myRessourceFile.AppSection.Attributes["FullScreen"].Value = "true";
					}
					else
					{
						myRessourceFile.AppSection.Attributes["FullScreen"].Value = "false";
					}
				}
				else
				{
					if(this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("FullScreen")).Value = "true";
					}
					else
					{
						myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("FullScreen")).Value = "false";
					}
				}

				// Missing attributes are added with default values; errors in this block are
				// ignored, and the layout is still written.
				if (!myRessourceFile.AppSection.HasAttribute("Settingspath"))
				{
					string strSettingspath = _resMng.ConfigFile.AppSection.Settingspath;
					System.Xml.XmlAttribute attr;
					attr = myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("Settingspath"));
					attr.Value = strSettingspath;
				}

				if(!myRessourceFile.AppSection.HasAttribute("AppName"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("AppName")).Value = String.Empty;
				}

				if (!myRessourceFile.AppSection.HasAttribute("AllowUserXml"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("AllowUserXml")).Value = "false";
				}

				if (!myRessourceFile.AppSection.HasAttribute("ShowAppBar"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("ShowAppBar")).Value = "true";
				}

				if (!myRessourceFile.AppSection.HasAttribute("SelectedLanguage"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("SelectedLanguage")).Value = "Deutsch";
				}

				if (!myRessourceFile.AppSection.HasAttribute("ShowSaveLayoutDialog"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("ShowSaveLayoutDialog")).Value = "false";
				}

				if (!myRessourceFile.AppSection.HasAttribute("AllowLayoutChanges"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("AllowLayoutChanges")).Value = "true";
				}

				if (!myRessourceFile.AppSection.HasAttribute("Text"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("Text")).Value = String.Empty;
				}

				if (!myRessourceFile.AppSection.HasAttribute("TitleBar"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("TitleBar")).Value = String.Empty;
				}

				if (!myRessourceFile.AppSection.HasAttribute("Icon"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("Icon")).Value = String.Empty;
				}
			

				if (!myRessourceFile.AppSection.HasAttribute("SplashScreen"))
				{
					myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("SplashScreen")).Value = String.Empty;
				}

                if (!myRessourceFile.AppSection.HasAttribute("ShowLayoutButton"))
                {
                    myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("ShowLayoutButton")).Value = "true";
                }

                if (!myRessourceFile.AppSection.HasAttribute("AboutForm"))
                {
                    myRessourceFile.AppSection.Attributes.Append(myRessourceFile.CreateAttribute("AboutForm")).Value = String.Empty;
                }


			}
			catch
			{}

			// ChildNodes[1] of the parsed layout is used as the layout element, so the string from
			// GetLayout must have exactly one node before it.
			System.Xml.XmlDocument xmlDockLayout = new System.Xml.XmlDocument();
			xmlDockLayout.LoadXml(dockManager.GetLayout());

			System.Xml.XmlElement NewElement;

            //Keine definierten Layouts
            if (myRessourceFile.LayoutSection == null)
            {
                // Without a layout section, a new unnamed Layout element goes before Panels, and
                // only when a Panels section exists.
                if (myRessourceFile.PanelsSection != null)
                {
                    NewElement = myRessourceFile.CreateElement("Layout");
                    NewElement.InnerXml = xmlDockLayout.ChildNodes[1].InnerXml;
                    myRessourceFile.SelectSingleNode("//XRayOffice").InsertBefore(NewElement, myRessourceFile.SelectSingleNode("//Panels"));
                }
            }
            else // Es ist ein Layout gesetzt.
            {
                string strLayoutName = myRessourceFile.LayoutSection.LayoutName;
                // RemoveAll drops attributes as well as children, so Name and SelectedApp are
                // written again here.
                myRessourceFile.LayoutSection.RemoveAll();

                System.Xml.XmlAttribute newLayoutName = myRessourceFile.CreateAttribute("Name");
                if (strNewName == String.Empty)
                    newLayoutName.Value = strLayoutName;
                else
                    newLayoutName.Value = strNewName;
                myRessourceFile.LayoutSection.Attributes.Append(newLayoutName);

                // SelectedApp records the Guid of the active document, which ApplyLayout activates
                // again.
                if (dockAppContainer.ActiveDocument != null)
                {
                    System.Xml.XmlAttribute newLayoutSelectedApp = myRessourceFile.CreateAttribute("SelectedApp");
                    newLayoutSelectedApp.Value = dockAppContainer.ActiveDocument.Guid.ToString();
                    myRessourceFile.LayoutSection.Attributes.Append(newLayoutSelectedApp);
                }
		        
                myRessourceFile.LayoutSection.InnerXml = xmlDockLayout.ChildNodes[1].InnerXml;
            }
			
			// Saves to the base file; a logged-in user with a non-empty name also gets a user
			// layout file.
			myRessourceFile.Save(myRessourceFile.BaseFile);

            if (_resMng.CurrentUser != null && _resMng.CurrentUser.UserName != String.Empty)
            {
                myRessourceFile.SaveUserLayoutFile();
            }
		}
        
        /// <summary>
        /// Asks whether to save the layout when changes and the dialog are both allowed; otherwise
        /// saves silently when SaveLayoutByDefault is set.
        /// </summary>
        private void ShowSaveLayoutDialog()
        {
            if (_resMng.ConfigFile.AppSection.AllowLayoutChanges && _resMng.ConfigFile.AppSection.ShowSaveLayoutDialog)
            {
                if (_resMng.ConfigFile.LayoutSection != null)
                {
                    System.Xml.XmlDocument xmlDockLayout = new System.Xml.XmlDocument();
                    xmlDockLayout.LoadXml(dockManager.GetLayout());

                    // Name and SelectedApp are added to the current layout so its OuterXml can be
                    // compared with the stored layout string.
                    System.Xml.XmlAttribute layoutName = xmlDockLayout.CreateAttribute("Name");
                    System.Xml.XmlAttribute selectedApp = xmlDockLayout.CreateAttribute("SelectedApp");
                    layoutName.Value = _resMng.ConfigFile.LayoutSection.LayoutName;
                    xmlDockLayout.ChildNodes[1].Attributes.Append(layoutName);

                    if (_resMng.ConfigFile.LayoutSection.SelectedApp != Guid.Empty)
                    {
                        selectedApp.Value = _resMng.ConfigFile.LayoutSection.SelectedApp.ToString();
                        xmlDockLayout.ChildNodes[1].Attributes.Append(selectedApp);
                    }

                    // The window state differs from the configuration when it is maximized while
                    // FullScreen is false, or minimized while FullScreen is true.
                    bool bMinMax = false;
                    if ((this.WindowState == System.Windows.Forms.FormWindowState.Maximized && _resMng.ConfigFile.AppSection.FullScreen == false) || (this.WindowState == System.Windows.Forms.FormWindowState.Minimized && _resMng.ConfigFile.AppSection.FullScreen == true))
                    {
                        bMinMax = true;
                    }

                    // With no active document the Guid access throws; the catch leaves bActiveDoc
                    // false.
                    bool bActiveDoc = false;
                    try
                    {
                        if (dockManager.ActiveTabbedDocument.Guid != _resMng.ConfigFile.LayoutSection.SelectedApp)
                            bActiveDoc = true;
                    }
                    catch { }

                    // The question is asked only when the layout XML, size, position, maximize
                    // state or active document differ from the stored values.
                    if ((_resMng.ConfigFile.LayoutSection.getLayoutString() != xmlDockLayout.ChildNodes[1].OuterXml) || this.Height != _resMng.ConfigFile.AppSection.Height || this.Width != _resMng.ConfigFile.AppSection.Width || this.Top != _resMng.ConfigFile.AppSection.Top || this.Left != _resMng.ConfigFile.AppSection.Left || bMinMax || bActiveDoc) //wenn sich etwas am layout geändert hat
                    {
                        if (System.Windows.Forms.MessageBox.Show(Properties.Resources.SaveChangesBoxText, Properties.Resources.SaveChangesBoxCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            SaveLayout();
                        }
                    }
                }
                else
                {
                    // Without a layout section there is nothing to compare, so the question is
                    // always asked.
                    if (System.Windows.Forms.MessageBox.Show(Properties.Resources.SaveChangesBoxText, Properties.Resources.SaveChangesBoxCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveLayout();
                    }
                }
            }
            else if (_resMng.ConfigFile.AppSection.SaveLayoutByDefault)
            {
                SaveLayout();
            }
        }

        /// <summary>
        /// Wenn der Layoutmanager ein Layout ändern will, 
        /// wird ShowSaveLayoutDialog ausgeführt und das Layout wird gewechselt
        /// </summary>
        /// <param name="strLayoutName">Name des Layouts</param>
        private void RessourceManager_LayoutChanging(string strLayoutName)
        {
            // The current layout may be saved before the new one replaces it.
            this.ShowSaveLayoutDialog();
            this.ApplyLayout(strLayoutName);
        }

		/// <summary>
		/// Asks for a name, adds an empty Layout element before Panels, makes it current and
		/// rebuilds the layout menus. An empty name cancels, and any error is shown as a message.
		/// </summary>
		private void AddLayout()
		{
            try
            {
			    System.Xml.XmlDocument xmlDockLayout = new System.Xml.XmlDocument();
			    xmlDockLayout.LoadXml(dockManager.GetLayout());

			    Inputbox inputBx = new Inputbox(Properties.Resources.strNewLayout, Properties.Resources.strNewLayoutMessage, string.Empty);

			    string strName = inputBx.Inputtext;
			    if(strName == String.Empty)
				    return;
			    System.Xml.XmlElement NewElement;
			    NewElement = _resMng.ConfigFile.CreateElement("Layout");
			    NewElement.SetAttribute("Name",strName);
                NewElement.InnerXml = String.Empty;
			    _resMng.ConfigFile.SelectSingleNode("//XRayOffice").InsertBefore(NewElement,_resMng.ConfigFile.SelectSingleNode("//Panels"));
                _resMng.CurrentLayout = strName;
			
                InitLayoutManager();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
		}

		/// <summary>
		/// Removes the current layout after a Yes/No question that defaults to No, selects the
		/// first remaining layout, saves and rebuilds the menus.
		/// </summary>
		private void DeleteCurrentLayout()
		{
			string strMessage = Properties.Resources.strLayoutDelete;
			foreach (XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode element in _resMng.ConfigFile.Layouts)
			{
				if (element.LayoutName == _resMng.CurrentLayout)
				{
					DialogResult result = System.Windows.Forms.MessageBox.Show(strMessage, string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
					if (result != DialogResult.Yes)
						break;

					// The loop must end after this removal because Layouts has changed.
					element.ParentNode.RemoveChild(element);

                    if (_resMng.ConfigFile.Layouts.Count > 0)
                        _resMng.CurrentLayout = ((XRayOfficeCore.Configuration.XRayOfficeConfigFile_LayoutNode)_resMng.ConfigFile.Layouts[0]).LayoutName;

					SaveLayout();
                    InitLayoutManager();
                    break;
				}
			}
		}

		private void RenameLayout()
		{
			// The new name comes from an input box.
			Inputbox inputbox = new Inputbox(Properties.Resources.strLayoutRename, Properties.Resources.strLayoutRenameText, string.Empty);
			string strName = inputbox.Inputtext;

			if (strName == String.Empty)
				return;

			// Renaming saves the current layout under the new name; an empty name cancels. The
			// start layout follows the rename, and the renamed layout stays the current one.
			if (_resMng.ConfigFile.AppSection.SelectedLayout == _resMng.CurrentLayout)
				_resMng.ConfigFile.AppSection.SelectedLayout = strName;
			SaveLayout(strName);
			_resMng.CurrentLayout = strName;

            InitLayoutManager();
        }

		/// <summary>
		/// Makes the current layout section the start layout and saves; a layout section must
		/// exist.
		/// </summary>
		private void SetAsStartLayout()
		{
            XRayOfficeCore.Configuration.XRayOfficeConfigFile ressFile = _resMng.ConfigFile;
			string strLayout = ressFile.LayoutSection.LayoutName;
			ressFile.AppSection.SelectedLayout = strLayout;

			SaveLayout();
			
			mnuAsStartLayout.Checked = true;
		}

		#endregion
		#endregion

		#region LanguageManager
		/// <summary>
		/// Captures the default culture and builds the language menu: each item shows the
		/// dictionary key and carries the value as Name, which is compared with CurrentLanguage and
		/// passed to SelectLanguage.
		/// </summary>
		private void InitLanguageManager()
		{
            m_defaultCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			mnuLanguages.DropDownItems.Clear();
            System.Collections.Generic.Dictionary<string, string> languageItems = _resMng.AvailableLanguages;
            // The menu is enabled only when at least one language is available.
            if (languageItems.Count != 0)
                mnuLanguages.Enabled = true;

            foreach (string key in languageItems.Keys)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(key);
                item.Name = languageItems[key];
                if (item.Name == _resMng.CurrentLanguage)
                    item.Checked = true;

                item.Click += new EventHandler(delegate(object sender, EventArgs e)
                {
                    if (!((ToolStripMenuItem)sender).Checked)
                    {
                        _resMng.SelectLanguage(((ToolStripMenuItem)sender).Name);
                    }
                });
                mnuLanguages.DropDownItems.Add(item);
            }
		}

		/// <summary>
		/// Switches the thread's UI culture, re-applies this form's resources and refreshes every
		/// text taken from docked windows. Returns at once when the culture's LCID is already
		/// current.
		/// </summary>
		private void ApplyLanguage(System.Globalization.CultureInfo cultureInfo)
		{
			if(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID == cultureInfo.LCID)
				return;

            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
			// A ComponentResourceManager created after the culture switch reads resources for the
			// new culture.
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(XRayOffice));

            // Resources are applied before the application loop, so merged items currently in
            // menuBar1 are visited too.
            ApplyLanguageToControl(resources, this);
            XRayOfficeCore.GUI.IAppPanel panel;
			foreach(XRayOfficeCore.Application app in _resMng.Applications.Values)
			{
				foreach (XRayOfficeCore.Tool tool in app.Tools.Values)
				{
					((TD.SandDock.DockableWindow)((System.Windows.Forms.Form)tool.ToolPanel).Parent).Text = ((System.Windows.Forms.Form)tool.ToolPanel).Text;
				}

                // For each application, items borrowed from the selected strips are given back and
                // taken again with their handlers re-attached, and the window texts are refreshed.
                if (mnuSelectedAppMenuStrip != null)
                {
                    mnuSelectedAppMenuStrip.ItemAdded -= new ToolStripItemEventHandler(AppMenuBarChanged);
                    mnuSelectedAppMenuStrip.ItemRemoved -= new ToolStripItemEventHandler(AppMenuBarChanged);

                    // Returns merged menu items until only two remain in menuBar1. [XRayOffice,
                    // File, Edit, Help] gives File and Edit back and leaves XRayOffice and Help.
                    // Insert, unlike Mono's Add, takes an item out of the strip that holds it.
                    while (menuBar1.Items.Count != 2)
                    {
                        mnuSelectedAppMenuStrip.Items.Insert(mnuSelectedAppMenuStrip.Items.Count, menuBar1.Items[1]);
                    }
                }

                if (statusSelectedAppStatusStrip != null)
                {
                    statusSelectedAppStatusStrip.ItemAdded -= new ToolStripItemEventHandler(AppStatusBarChanged);
                    statusSelectedAppStatusStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStatusBarChanged);

                    // Taking the last item and inserting it at 0 keeps the order: [a, b, c] goes
                    // back as [c], [b, c], [a, b, c].
                    while (statusBar1.Items.Count != 0)
                    {
                        statusSelectedAppStatusStrip.Items.Insert(0, statusBar1.Items[statusBar1.Items.Count-1]);
                    }
                }

                if (tsSelectedAppStrip != null)
                {
                    tsSelectedAppStrip.ItemAdded -= new ToolStripItemEventHandler(AppStripChanged);
                    tsSelectedAppStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStripChanged);

                    while (toolStrip1.Items.Count != 0)
                    {
                        tsSelectedAppStrip.Items.Insert(0, toolStrip1.Items[toolStrip1.Items.Count - 1]);
                    }
                }

                panel = app.AppPanel;
                ((TD.SandDock.DockControl)((System.Windows.Forms.Form)app.AppPanel).Parent).Text = ((System.Windows.Forms.Form)app.AppPanel).Text;

                if (mnuSelectedAppMenuStrip != null)
                {
                    mnuSelectedAppMenuStrip.ItemAdded += new ToolStripItemEventHandler(AppMenuBarChanged);
                    mnuSelectedAppMenuStrip.ItemRemoved += new ToolStripItemEventHandler(AppMenuBarChanged);
                    AppMenuBarChanged(null, null);
                }

                if (statusSelectedAppStatusStrip != null)
                {
                    statusSelectedAppStatusStrip.Visible = false;
                    statusSelectedAppStatusStrip.ItemAdded += new ToolStripItemEventHandler(AppStatusBarChanged);
                    statusSelectedAppStatusStrip.ItemRemoved += new ToolStripItemEventHandler(AppStatusBarChanged);
                    AppStatusBarChanged(null, null);
                }

                if (tsSelectedAppStrip != null)
                {
                    tsSelectedAppStrip.ItemAdded += new ToolStripItemEventHandler(AppStripChanged);
                    tsSelectedAppStrip.ItemRemoved += new ToolStripItemEventHandler(AppStripChanged);
                    AppStripChanged(null, null);
                }

                // Docked documents keep their own menu and status strips hidden; floating ones
                // show them.
                if (!((TD.SandDock.TabbedDocument)((System.Windows.Forms.Form)panel).Parent).IsFloating)
                {
                    if (panel.MenuStrip != null)
                    {
                        panel.MenuStrip.Visible = false;
                    }

                    if (panel.StatusStrip != null)
                    {
                        panel.StatusStrip.Visible = false;
                    }
                }
            }

            foreach (XRayOfficeCore.Tool tool in _resMng.GlobalApplication.Tools.Values)
            {
                ((TD.SandDock.DockableWindow)((System.Windows.Forms.Form)tool.ToolPanel).Parent).Text = ((System.Windows.Forms.Form)tool.ToolPanel).Text;
			}

            // Cuts the title for the current culture out of TitleBar. With
            // "de-DE:Titel;en-US:Title;" and culture en-US, the ';' after "en-US" and the ':'
            // after it frame "Title". An absent culture makes IndexOf throw, and the title stays
            // unchanged.
            if (this.TitleBar != null && this.TitleBar != String.Empty)
            {
                try
                {
                    int iStringResFrom = this.TitleBar.IndexOf(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                    int iStringResTo = this.TitleBar.IndexOf(";", iStringResFrom);
                    iStringResFrom = this.TitleBar.IndexOf(":", iStringResFrom) + 1;
                    this.Text = TitleBar.Substring(iStringResFrom, iStringResTo - iStringResFrom);
                }
                catch { }
            }
            
            // Buttons and menu entries copy their text again from the dock controls whose text was
            // just refreshed.
            foreach (ToolStripItem item in applicationBar.Items)
            {
                if (item is ToolStripPanelButton)
                {
                    ToolStripPanelButton item1 = (ToolStripPanelButton)item;
                    item1.Text = item1.TabbedDocument.Text;
                }
            }

			foreach (ToolStripItem item in mnuApplications.DropDownItems)
			{
                if (item is MenuStripPanelItem)
                {
                    MenuStripPanelItem item1 = (MenuStripPanelItem)item;
                    item1.Text = item1.DockControl.Text;
                }
			}

            foreach (ToolStripItem item in mnuTools.DropDownItems)
            {
                if (item is MenuStripPanelItem)
                {
                    MenuStripPanelItem item1 = (MenuStripPanelItem)item;
                    item1.Text = item1.DockControl.Text;
                }
            }

            // The language item whose Name equals the culture's name is checked; every other one
            // is unchecked.
            foreach (ToolStripMenuItem item in mnuLanguages.DropDownItems)
            {
                if (item.Name == cultureInfo.Name)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Recursively applies resources by Name, children before parents. SandDock types and
        /// ClickThroughTool strips (applicationBar and toolStrip1) are skipped along with all their
        /// items.
        /// </summary>
        private void ApplyLanguageToControl(System.ComponentModel.ComponentResourceManager ressources, object obj)
        {
            if (obj.GetType().Namespace == "TD.SandDock")
                return;
            else if (obj is ClickThroughTool)
                return;
            else if (obj is ClickThroughHostedTool)
                return;
            else if (obj is ToolStripItem)
            {
                ToolStripItem item = (ToolStripItem)obj;
                // Enabled is saved and restored so state set at run time, for example by rights,
                // survives ApplyResources.
                bool enabled = item.Enabled;
                if (obj is ToolStripDropDownItem)
                {
                    ToolStripDropDownItem dd = (ToolStripDropDownItem)item;
                    foreach (ToolStripItem item2 in dd.DropDownItems)
                    {
                        ApplyLanguageToControl(ressources, item2);
                    }
                }
                ressources.ApplyResources(item, item.Name);
                item.Enabled = enabled;
            }
            else if (obj is System.Windows.Forms.Control)
            {
                System.Windows.Forms.Control item = (System.Windows.Forms.Control)obj;
                bool enabled = item.Enabled;
                if (obj is System.Windows.Forms.ToolStrip)
                {
                    System.Windows.Forms.ToolStrip tlStrip = (System.Windows.Forms.ToolStrip)obj;
                    foreach (ToolStripItem item2 in tlStrip.Items)
                    {
                        ApplyLanguageToControl(ressources, item2);
                    }
                }
                foreach (System.Windows.Forms.Control item2 in item.Controls)
                {
                    ApplyLanguageToControl(ressources, item2);
                }

                ressources.ApplyResources(item, item.Name);
                item.Enabled = enabled;
            }
        }

		private void RessourceManager_LanguageChanged(System.Globalization.CultureInfo cultureinfo)
		{
			ApplyLanguage(cultureinfo);
		}
		#endregion

		#region Rest
		/// <summary>
		/// Builds the form without loading a configuration.
		/// </summary>
		public XRayOffice()
		{
			_resMng = XRayOfficeCore.RessourceManager.getInstance();
            _resMng.XRayOfficeMainForm = this;
            InitializeComponent();
			Messenger.getInstance().Register(this, new MessageAbo(this.XRayOfficeTextChange), "XRayOfficeTextChange");
            this.KeyPreview = true;
            SetIcons();
		}

		/// <summary>
		/// Builds the form and runs the whole startup in PerformOpen before enabling KeyPreview and
		/// setting the icons.
		/// </summary>
		public XRayOffice (string strXmlFilePath)
		{	
			_resMng = XRayOfficeCore.RessourceManager.getInstance();
            _resMng.XRayOfficeMainForm = this;
			InitializeComponent();		
			Messenger.getInstance().Register(this, new MessageAbo(this.XRayOfficeTextChange), "XRayOfficeTextChange");
			this.PerformOpen(strXmlFilePath);
            this.KeyPreview = true;
            this.SetIcons();
		}

		public static System.Drawing.Icon XRayOfficeIcon
		{
			get { return global::XRayOffice.Properties.Resources.XRayOffice; }
		}

		/// <summary>
		/// Set when the splash screen asks to end the application.
		/// </summary>
		public bool QuitApplicationAtStartUp
		{
			get{return _bQuitApplicationAtStartUp;}
			set{_bQuitApplicationAtStartUp = value;}
		}

		/// <summary>
		/// Holds one text per culture in the form "culture:text;", read by ApplyLanguage.
		/// </summary>
		public string TitleBar
		{
			get{return _strTitleBar;}
			set{_strTitleBar=value;}
		}

		/// <summary>
		/// Sets the layout menu images from a shared icon set.
		/// </summary>
		private void SetIcons()
		{
			mnuLayoutDelete.Image = de.Bravavex.MELTEFEN.Controls.Icons.Common.Delete;
			mnuLayoutNew.Image = de.Bravavex.MELTEFEN.Controls.Icons.Common.NewFile;
			mnuLayoutSave.Image = de.Bravavex.MELTEFEN.Controls.Icons.Common.Save;
			mnuLayoutRename.Image = de.Bravavex.MELTEFEN.Controls.Icons.Common.RenameFolder;

            // Die Transparente Farbe für alle Icons auf magenta setzen.
            SetImageTransparentColorForIcons(this.mnuLayoutEdit);
		}

        /// <summary>
        /// Magenta becomes transparent in the images of the direct menu items under mnu.
        /// </summary>
        private void SetImageTransparentColorForIcons(System.Windows.Forms.ToolStripMenuItem mnu)
        {
            foreach (ToolStripItem item in mnu.DropDownItems)
            {
                if (item is System.Windows.Forms.ToolStripMenuItem)
                {
                    ((System.Windows.Forms.ToolStripMenuItem)item).ImageTransparentColor = System.Drawing.Color.Magenta;
                }
            }
        }

        #region Form-Überschreibungen
		/// <summary>
		/// Handles the "XRayOfficeTextChange" message: the argument's text becomes the window
		/// title. Calls from other threads are marshaled with Invoke and wait for it.
		/// </summary>
		private void XRayOfficeTextChange(object sender, object args)
		{
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Threading.ThreadStart(delegate()
                {
                    XRayOfficeTextChange(sender, args);
                }));
                return;
                
            }
			this.Text = args.ToString();
		}

		private void QuitItem_Activate(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The closing handler is attached only when Load runs, so it exists once the form has been
		/// shown.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
            this.FormClosing += new FormClosingEventHandler(OnClosing);
		}

        /// <summary>
        /// Marshals to the UI thread, flushes pending messages, and cancels the close when
        /// PerformClose returns false.
        /// </summary>
        private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Threading.ThreadStart(delegate()
                {
                    OnClosing(sender, e);
                }));
             return;
            }

            System.Windows.Forms.Application.DoEvents();
			if(!PerformClose())
				e.Cancel = true;
        }
		#endregion

		private void aboutXRayOfficeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The about form comes from the resource manager and is shown modally.
			System.Windows.Forms.Form frmAbout = XRayOfficeCore.RessourceManager.getInstance().GetAboutForm();
			frmAbout.ShowDialog();
		}

		/// <summary>
		/// Saves only when layout changes are allowed.
		/// </summary>
		private void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(_resMng.ConfigFile.AppSection.AllowLayoutChanges)
			{
				this.SaveLayout();
				_resMng.ConfigFile.Save(_resMng.ConfigFile.BaseFile);
			}
		}

		private void mnuLayoutNew_Click(object sender, EventArgs e)
		{
            this.AddLayout();
		}

		private void mnuLayoutDelete_Click(object sender, EventArgs e)
		{
            this.DeleteCurrentLayout();
		}

		private void mnuLayoutRename_Click(object sender, EventArgs e)
		{
            this.RenameLayout();
		}

		/// <summary>
		/// Resets the application documents to the standard arrangement and saves.
		/// </summary>
		private void mnuLayoutStandard_Click(object sender, EventArgs e)
		{
			this.ApplyDefaultAppsLayout();
			SaveLayout();
		}

		private void mnuLayoutSave_Click(object sender, EventArgs e)
		{
			if(_resMng.ConfigFile.AppSection.AllowLayoutChanges)
				SaveLayout();
		}

		private void mnuAsStartLayout_Click(object sender, EventArgs e)
		{
            this.SetAsStartLayout();
		}
        #endregion

        /// <summary>
        /// Closing the settings dialog with OK also closes the main form.
        /// </summary>
        private void tsmnuConfiguration_Click(object sender, EventArgs e)
        {
            XRayOfficeCore.Configuration.frmSettingsConfigurator frm = new XRayOfficeCore.Configuration.frmSettingsConfigurator();
            DialogResult result = frm.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                this.Close();
            }
            
        }

		/// <summary>
		/// Öffnet die .txt-Datei für den Log
		/// </summary>
        private void tsmnuCurrentLog_Click(object sender, EventArgs e)
        {
            // Any error while opening the log file is ignored.
            try
            {
                string strFile = XRayOfficeCore.Logger.getInstance().LogPath;
                if (File.Exists(strFile))
                {
                    // Opens the log with the program associated with its file type; errors are
                    // ignored. On Linux the desktop's opener stands for that association.
                    Process prcNewProcess = new Process();
                    prcNewProcess.StartInfo = Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + strFile + "\"") : new ProcessStartInfo(strFile);
                    prcNewProcess.Start();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msgNoLogFile, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                ;
            }
        }

		/// <summary>
		/// Öffnet das Ordner, wo die .txt-Datei liegt.
		/// </summary>
        private void tsmnuLogs_Click(object sender, EventArgs e)
        {
            // Any error while opening the log folder is ignored.
            try
            {
                string sDir = new FileInfo(XRayOfficeCore.Logger.getInstance().LogPath).DirectoryName;
                if (Directory.Exists(sDir))
                {
                    Process prcNewProcess = new Process();
                    // The folder path is quoted so a path with spaces reaches explorer as one
                    // argument. Linux has no explorer; the desktop's opener shows the folder there.
                    prcNewProcess.StartInfo = new ProcessStartInfo(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer", "\"" + sDir + "\"");
                    prcNewProcess.Start();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msgNoLogDirectory, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                ;
            }
        }

        private void XRayOffice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Appends the close reason and a separator line to the log.
            XRayOfficeCore.Logger.getInstance().Write("Application Closed: " + e.CloseReason.ToString() + "\r\n#################################################################################################################", XRayOfficeCore.LogType.all);
        }

        /// <summary>
        /// KeyPreview lets the form see Ctrl+Alt+Q before the focused control does.
        /// </summary>
        private void XRayOffice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.Control && e.KeyCode == Keys.Q)
            {
                this.SuperUserLogon();
            }
        }

        /// <summary>
        /// Asks for the super user's password and logs on through the rights server; a wrong
        /// password is reported, and other results are not.
        /// </summary>
        private void SuperUserLogon()
        {
            Inputbox eb = new Inputbox("Login", "Bitte geben Sie das Passwort des SuperUsers ein.", string.Empty, true);
            if (eb.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                XRayOfficeCore.AccessManagement.LogOnResults loginResult;
                loginResult = XRayOfficeCore.RessourceManager.getInstance().RightsServer.LogOn("SuperUser", eb.Inputtext);
                if (loginResult == XRayOfficeCore.AccessManagement.LogOnResults.wrongPassword)
                {
                    MessageBox.Show("Das Passwort war falsch.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// Wraps a new application's panel form in a TabbedDocument, subscribes to its tool and
        /// window requests with the same handlers as global tools, and adds an application bar
        /// button and a menu entry.
        /// </summary>
        private void RessourceManager_ApplicationCreated(XRayOfficeCore.Application sender, EventArgs args)
		{
            sender.ToolCreated += new XRayOfficeCore.ToolAction_Handler(RessourceManager_ToolCreated);
            sender.ToolDestroying += new XRayOfficeCore.ToolAction_Handler(RessourceManager_ToolDestroying);
            sender.ToolsCleared += new XRayOfficeCore.ToolsCleared_Handler(RessourceManager_ToolsCleared);

			sender.Activating += new XRayOfficeCore.ApplicationAction_Handler(_Sender_Activating);
			sender.Closing += new XRayOfficeCore.ApplicationAction_Handler(_Sender_Closing);
			sender.DockChanged += new XRayOfficeCore.ApplicationAction_Handler(_Sender_DockChanged);
			sender.Opening += new XRayOfficeCore.ApplicationAction_Handler(_Sender_Opening);

			TD.SandDock.TabbedDocument ttDocument = new TD.SandDock.TabbedDocument();
			ttDocument.Manager = this.dockManager;
			// As for tools, a stored reference Guid is reused and persisted; otherwise a fresh
			// Guid is used, and the document is kept out of persisted state.
			if(sender.RefWindow == Guid.Empty)
			{
				ttDocument.Guid = Guid.NewGuid();
				ttDocument.PersistState = false;
			}
			else
			{
				ttDocument.Guid = sender.RefWindow;
				ttDocument.PersistState = true;
			}
			
			ttDocument.CloseAction = TD.SandDock.DockControlCloseAction.HideControl;
            ttDocument.DockSituationChanged += new EventHandler(td_DockSituationChanged);

            // Floatability follows IFloatablePanel, and the lock below overrides it when layout
            // changes are not allowed.
            if (sender.AppPanel is XRayOfficeCore.GUI.IFloatablePanel)
            {
                ttDocument.AllowFloat = ((XRayOfficeCore.GUI.IFloatablePanel)sender.AppPanel).Floatable;
            }
            else
            {
                ttDocument.AllowFloat = true;
            }

            if(!_resMng.ConfigFile.AppSection.AllowLayoutChanges)
            {
                ttDocument.AllowCollapse = false;
                ttDocument.AllowDockBottom = false;
                ttDocument.AllowDockCenter = false;
                ttDocument.AllowDockLeft = false;
                ttDocument.AllowDockRight = false;
                ttDocument.AllowDockTop = false;
                ttDocument.AllowFloat = false;
                ttDocument.AllowClose=false;
            }

			// Das Panel für den dockwin konfigurieren
            System.Windows.Forms.Form appPanel = (System.Windows.Forms.Form)sender.AppPanel;
			appPanel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			appPanel.TopLevel = false;
			appPanel.Dock = System.Windows.Forms.DockStyle.Fill;

			// The document's Name is the application key, which
			// DockManager_ActiveTabbedDocumentChanged uses to find the application again.
			ttDocument.Name = sender.Key;
			ttDocument.Text = appPanel.Text;
			ttDocument.PrimaryControl = appPanel;

			((XRayOfficeCore.GUI.IPanel)sender.AppPanel).DockContainer = ttDocument;
			
			// The panel's own strips start hidden; their items are lent to this form's strips
			// while it is active, and they show again only when the document floats.
			if(sender.AppPanel.MenuStrip != null)
			{
				sender.AppPanel.MenuStrip.Visible = false;
			}

			if(sender.AppPanel.StatusStrip != null)
			{
				sender.AppPanel.StatusStrip.Visible = false;
			}

			if(sender.AppPanel.ToolStrip != null)
			{
				sender.AppPanel.ToolStrip.Visible = false;
			}

			ttDocument.Controls.Add(appPanel);
			ttDocument.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
			appPanel.Visible = true;

			ToolStripPanelButton appPanelButton = new ToolStripPanelButton(ttDocument);
			applicationBar.Items.Add(appPanelButton);
            mnuApplications.DropDownItems.Add(new MenuStripPanelItem(ttDocument));

            // The bar's visibility rules are applied once the document container holds at least
            // one document.
            if (dockAppContainer.Controls.Count != 0)
            {
                // Wenn wir wieder Anwendungen in der Taskbar stehen haben die Taskbar sichtbar machen
                if (!applicationBar.Visible && _resMng.ConfigFile.AppSection.ShowAppBar)
                    applicationBar.Visible = true;

                if (!_resMng.ConfigFile.AppSection.ShowLayoutButton)
                {
                    applicationBar.Visible = false;
                }

                mnuApplications.Enabled = true;

                // With the app bar turned off, the new application's button is hidden.
                if (!_resMng.ConfigFile.AppSection.ShowAppBar)
                    appPanelButton.Visible = false;
            }
		}

		/// <summary>
		/// A floating document shows its own menu, tool and status strips; a docked one that is
		/// active is assigned as active again.
		/// </summary>
		private void td_DockSituationChanged(object tabbedDoc, EventArgs e)
		{
			if(tabbedDoc != null && ((TD.SandDock.TabbedDocument)tabbedDoc).Controls.Count > 0)
			{
				XRayOfficeCore.GUI.IAppPanel ap = (XRayOfficeCore.GUI.IAppPanel)((TD.SandDock.TabbedDocument)tabbedDoc).Controls[0];
				if(((TD.SandDock.TabbedDocument)tabbedDoc).IsFloating)
				{
					if(ap.MenuStrip != null)
					{
						ap.MenuStrip.Visible = true;
					}

					if(ap.ToolStrip != null)
					{
						ap.ToolStrip.Visible = true;
					}

					if(ap.StatusStrip != null)
					{
						ap.StatusStrip.Visible = true;
					}
				}
				else 
				{
					if((TD.SandDock.TabbedDocument)tabbedDoc == dockManager.ActiveTabbedDocument)
						// wenn der Eventhandler triggert bevor ActiveTabbedDocument gesetzt wird...wird vorher aktives Tabbdocument abgefragt und
						// dieses gesetzt.
						dockManager.ActiveTabbedDocument = (TD.SandDock.TabbedDocument)tabbedDoc;
				}
			}
		}

		/// <summary>
		/// Lets the panel run its load logic and reopens its document; errors are ignored.
		/// </summary>
		private
		void _Sender_Opening(XRayOfficeCore.Application sender, EventArgs args)
		{
            try
            {
                System.Windows.Forms.Form appPanel = (System.Windows.Forms.Form)sender.AppPanel;
                if (appPanel != null && appPanel.Parent != null)
                {
                    ((XRayOfficeCore.GUI.IPanel)sender.AppPanel).CallOnLoad();
			        ((TD.SandDock.TabbedDocument)appPanel.Parent).Open();
				}
            }
            catch { }
		}

		private void _Sender_DockChanged(XRayOfficeCore.Application sender, EventArgs args)
		{
			// Docked is the style just requested: Floating floats the document, Visible docks it.
			if (sender.Docked == XRayOfficeCore.GUI.ApplicationDockStyle.Floating)
			{
				((TD.SandDock.TabbedDocument)((System.Windows.Forms.Form)sender.AppPanel).Parent).OpenFloating();
			}
			else if(sender.Docked == XRayOfficeCore.GUI.ApplicationDockStyle.Visible)
			{
				((TD.SandDock.TabbedDocument)((System.Windows.Forms.Form)sender.AppPanel).Parent).OpenDocked();
			}
		}

		/// <summary>
		/// With the HideControl close action set at creation, this hides the document.
		/// </summary>
		private void _Sender_Closing(XRayOfficeCore.Application sender, EventArgs args)
		{
            System.Windows.Forms.Form appPanel = (System.Windows.Forms.Form)sender.AppPanel;
			if(appPanel != null && appPanel.Parent != null && appPanel.Parent is TD.SandDock.DockControl)
			{
				((TD.SandDock.DockControl)appPanel.Parent).Close();
			}
		}

		/// <summary>
		/// Only a docked document is activated.
		/// </summary>
		private void _Sender_Activating(XRayOfficeCore.Application sender, EventArgs args)
		{
			TD.SandDock.DockControl ttDocument = (TD.SandDock.DockControl)((System.Windows.Forms.Form)sender.AppPanel).Parent;
			if(ttDocument.IsDocked)
			{
				ttDocument.Activate();
			}
		}

		/// <summary>
		/// Removes the application's bar button and menu entry and closes its document with the
		/// Dispose action.
		/// </summary>
		private void RessourceManager_ApplicationDestroying(XRayOfficeCore.Application sender, EventArgs args)
		{
            System.Windows.Forms.Form appPanel = (System.Windows.Forms.Form)sender.AppPanel;
			if(appPanel != null && appPanel.Parent != null)
			{
				foreach(ToolStripItem item in applicationBar.Items)
				{
					if(item is ToolStripPanelButton && ((ToolStripPanelButton)item).TabbedDocument.Controls.Count != 0 && ((ToolStripPanelButton)item).TabbedDocument.Controls[0] == appPanel)
					{
						applicationBar.Items.Remove(item);
						break;
					}
				}

                // Each foreach stops after removing its match because the collection has changed.
                foreach (MenuStripPanelItem item in mnuApplications.DropDownItems)
                {
                    if (item.DockControl.Controls.Count != 0 && item.DockControl.Controls[0] == appPanel)
                    {
                        mnuApplications.DropDownItems.Remove(item);
                        break;
                    }
                }

                ((TD.SandDock.TabbedDocument)((System.Windows.Forms.Form)appPanel).Parent).CloseAction = TD.SandDock.DockControlCloseAction.Dispose;
				((TD.SandDock.TabbedDocument)((System.Windows.Forms.Form)appPanel).Parent).Close();

			}
		}

		/// <summary>
		/// Hands the lent strip items back to the previous application and takes those of the new
		/// active one, opens only its tools and updates check marks. With no active document
		/// everything is given back.
		/// </summary>
		private void DockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e)
		{
			// reduceItemIndex counts the trailing menus that stay: mnuHelp, plus Extras when it
			// exists. Example: [XRayOffice, File, Edit, Extras, Help] gives 2, so indexes 1 to 2,
			// File and Edit, are returned.
			int reduceItemIndex = 1; // Den Menüpunkt Settings
			if (_tsmnuExtras != null)
				reduceItemIndex++; // wenn extramnü vorhanden kommt noch ein Menpage hinzu
			
			if(dockManager.ActiveTabbedDocument == null)
			{
				// With no active document the container gets an empty layout and every check mark
				// is cleared.
				dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1014, 686, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
				foreach(ToolStripItem item in applicationBar.Items)
				{
                    if (item is ToolStripPanelButton)
                    {
                        ((ToolStripPanelButton)item).Checked = false;
                    }
				}

				foreach(MenuStripPanelItem item in mnuApplications.DropDownItems)
				{
					item.Checked = false;
				}
                
                if (mnuSelectedAppMenuStrip != null)
                {
                    mnuSelectedAppMenuStrip.ItemAdded -= new ToolStripItemEventHandler(AppMenuBarChanged);
                    mnuSelectedAppMenuStrip.ItemRemoved -= new ToolStripItemEventHandler(AppMenuBarChanged);

                    int iMenuItemCount = menuBar1.Items.Count - reduceItemIndex;
                    for (int i = 1; i < iMenuItemCount; i++)
                    {
                        // Each pass takes menuBar1's item at index 1, which moves up after every
                        // move.
                        mnuSelectedAppMenuStrip.Items.Insert(mnuSelectedAppMenuStrip.Items.Count, menuBar1.Items[1]);
                    }
                }

                if (statusSelectedAppStatusStrip != null)
                {
                    statusSelectedAppStatusStrip.ItemAdded -= new ToolStripItemEventHandler(AppStatusBarChanged);
                    statusSelectedAppStatusStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStatusBarChanged);

                    while (statusBar1.Items.Count != 0)
                    {
                        statusSelectedAppStatusStrip.Items.Insert(0, statusBar1.Items[statusBar1.Items.Count - 1]);
                    }
                }

                if (tsSelectedAppStrip != null)
                {
                    toolStrip1.Visible = false;
                    tsSelectedAppStrip.ItemAdded -= new ToolStripItemEventHandler(AppStripChanged);
                    tsSelectedAppStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStripChanged);

                    while (toolStrip1.Items.Count != 0)
                    {
                        // Anstatt Item zu kopieren wieder Item zurücktransferieren
                        tsSelectedAppStrip.Items.Insert(0, toolStrip1.Items[toolStrip1.Items.Count-1]);
                    }
                }
                
            }
            else if (dockManager.ActiveTabbedDocument != null)
			{
				// The application is found by the document's Name, which is its key.
				System.Windows.Forms.Form activeApp = (System.Windows.Forms.Form)_resMng.GetApplication(dockManager.ActiveTabbedDocument.Name).AppPanel;
                if (mnuSelectedAppMenuStrip != null)
                {
                    mnuSelectedAppMenuStrip.ItemAdded -= new ToolStripItemEventHandler(AppMenuBarChanged);
                    mnuSelectedAppMenuStrip.ItemRemoved -= new ToolStripItemEventHandler(AppMenuBarChanged);

                    // The items are collected first because moving them shrinks menuBar1 while it
                    // is walked.
                    ArrayList aList = new ArrayList();
                    for (int i = 1; i < menuBar1.Items.Count - reduceItemIndex; i++)
                    {
                        aList.Add(menuBar1.Items[i]);
                    }
                    
                    // Insert, unlike Mono's Add, takes the item out of menuBar1.
                    foreach (ToolStripItem item in aList)
                    {
                        mnuSelectedAppMenuStrip.Items.Insert(mnuSelectedAppMenuStrip.Items.Count, item);
                    }
                }

                if (statusSelectedAppStatusStrip != null)
                {
                    statusSelectedAppStatusStrip.ItemAdded -= new ToolStripItemEventHandler(AppStatusBarChanged);
                    statusSelectedAppStatusStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStatusBarChanged);

                    while (statusBar1.Items.Count != 0)
                    {
                        statusSelectedAppStatusStrip.Items.Insert(0, statusBar1.Items[statusBar1.Items.Count - 1]);
                    }
                }

                if (tsSelectedAppStrip != null)
                {
                    toolStrip1.Visible = false;
                    tsSelectedAppStrip.ItemAdded -= new ToolStripItemEventHandler(AppStripChanged);
                    tsSelectedAppStrip.ItemRemoved -= new ToolStripItemEventHandler(AppStripChanged);

                    while (toolStrip1.Items.Count != 0)
                    {
                        tsSelectedAppStrip.Items.Insert(0, toolStrip1.Items[toolStrip1.Items.Count - 1]);
                    }
                }

                {
                    // Anwendungsmenü setzen und ggf. Events verdrahten
                    XRayOfficeCore.GUI.IAppPanel panel = (XRayOfficeCore.GUI.IAppPanel)activeApp;

                    // The new application's strips are hidden, and their items move into this
                    // form's strips; the ItemAdded and ItemRemoved handlers keep pulling later
                    // changes.
                    mnuSelectedAppMenuStrip = panel.MenuStrip;
                    if (mnuSelectedAppMenuStrip != null)
                    {
                        mnuSelectedAppMenuStrip.Visible = false;
                        mnuSelectedAppMenuStrip.ItemAdded += new ToolStripItemEventHandler(AppMenuBarChanged);
                        mnuSelectedAppMenuStrip.ItemRemoved += new ToolStripItemEventHandler(AppMenuBarChanged);
                        AppMenuBarChanged(null, null);
                    }

                    statusSelectedAppStatusStrip = panel.StatusStrip;
                    // Wenn die Anwendung über eine Statusleiste verfügt, diese übernehmen
                    if (statusSelectedAppStatusStrip != null)
                    {
                        statusSelectedAppStatusStrip.Visible = false;
                        statusSelectedAppStatusStrip.ItemAdded += new ToolStripItemEventHandler(AppStatusBarChanged);
                        statusSelectedAppStatusStrip.ItemRemoved += new ToolStripItemEventHandler(AppStatusBarChanged);
                        AppStatusBarChanged(null, null);
                    }

                    tsSelectedAppStrip = panel.ToolStrip;
                    if (tsSelectedAppStrip != null)
                    {
                        tsSelectedAppStrip.Visible = false;
                        tsSelectedAppStrip.ItemAdded += new ToolStripItemEventHandler(AppStripChanged);
                        tsSelectedAppStrip.ItemRemoved += new ToolStripItemEventHandler(AppStripChanged);
                        AppStripChanged(null, null);
                        toolStrip1.Visible = true;
                    }
                    

                    // Every application's tools are closed, then the tools of the active
                    // application are opened.
                    foreach (XRayOfficeCore.Application app in _resMng.Applications.Values)
                    {
                        foreach (XRayOfficeCore.Tool tool in app.Tools.Values)
                        {
                            tool.Close();
                        }
                    }

                    foreach (XRayOfficeCore.Tool tool in _resMng.GetApplication(panel).Tools.Values)
                    {
                        tool.Open();
                    }

                    // Entries below the separator are replaced by the active application's tools.
                    // Example: [G1, sep, T1] switching to an application with U1 and U2 gives [G1,
                    // sep, U1, U2]; with no tools, the separator goes too.
                    if (_resMng.GetApplication(panel).Tools.Count != 0)
                    {
                        if (mnuTools.DropDownItems.Contains(toolsToolStripMenuItemSeperator))
                        {
                            while (mnuTools.DropDownItems.Count != mnuTools.DropDownItems.IndexOf(toolsToolStripMenuItemSeperator) + 1)
                                mnuTools.DropDownItems.RemoveAt(mnuTools.DropDownItems.Count - 1);
                        }
                        else
                        {
                            mnuTools.DropDownItems.Insert(mnuTools.DropDownItems.Count, toolsToolStripMenuItemSeperator);
                        }

                        foreach (XRayOfficeCore.Tool tool in _resMng.GetApplication(panel).Tools.Values)
                        {
                            mnuTools.DropDownItems.Insert(mnuTools.DropDownItems.Count, new MenuStripPanelItem((TD.SandDock.DockControl)((System.Windows.Forms.Form)tool.ToolPanel).Parent));
                        }
                    }
                    else
                    {
                        if (mnuTools.DropDownItems.Contains(toolsToolStripMenuItemSeperator))
                        {
                            while (mnuTools.DropDownItems.Count != mnuTools.DropDownItems.IndexOf(toolsToolStripMenuItemSeperator) + 1)
                                mnuTools.DropDownItems.RemoveAt(mnuTools.DropDownItems.Count - 1);
                            mnuTools.DropDownItems.Remove(toolsToolStripMenuItemSeperator);
                        }
                    }

                    if (_resMng.GetTools().Count == 0)
                    {
                        toolsToolStripMenuItemSeperator.Visible = false;
                    }
                    else
                    {
                        toolsToolStripMenuItemSeperator.Visible = true;
                    }
                }
				
				foreach(ToolStripItem item in applicationBar.Items)
				{
                    if (item is ToolStripPanelButton)
                    {
                        if (((ToolStripPanelButton)item).TabbedDocument == dockManager.ActiveTabbedDocument)
                            ((ToolStripPanelButton)item).Checked = true;
                        else
                            ((ToolStripPanelButton)item).Checked = false;
                    }
				}

                foreach (MenuStripPanelItem item in mnuApplications.DropDownItems)
                {
                    if (item.DockControl == dockManager.ActiveTabbedDocument)
                        item.Checked = true;
                    else
                        item.Checked = false;
                }
                // The menus are sorted again after the Tools entries were rebuilt.
                this.SortToolStripMenuItems();
            }
		}

        /// <summary>
        /// Moves every item of the application's status strip to the end of statusBar1, in order.
        /// </summary>
        private void AppStatusBarChanged(object sender, ToolStripItemEventArgs e)
        {
            while (statusSelectedAppStatusStrip.Items.Count != 0)
            {
                statusBar1.Items.Insert(statusBar1.Items.Count, statusSelectedAppStatusStrip.Items[0]);
            }
        }

		/// <summary>
		/// Moves the application's menu items into menuBar1 at index 1, one at a time. Application
		/// items [File, Edit] give [XRayOffice, Edit, File, Help].
		/// </summary>
		private void AppMenuBarChanged(object sender, ToolStripItemEventArgs e)
		{
			while(mnuSelectedAppMenuStrip.Items.Count != 0)
			{
				ToolStripItem item = mnuSelectedAppMenuStrip.Items[0];
                menuBar1.Items.Insert(1,item);
			}
		}

        /// <summary>
        /// Appends the application's tool items to toolStrip1, copies its image size and sets
        /// toolStrip1's child index to one below applicationBar's, which sets its docking order
        /// relative to the bar.
        /// </summary>
        private void AppStripChanged(object sender, ToolStripItemEventArgs e)
        {
            while (tsSelectedAppStrip.Items.Count != 0)
            {
                toolStrip1.Items.Insert(toolStrip1.Items.Count, tsSelectedAppStrip.Items[0]);
            }
            toolStrip1.ImageScalingSize = tsSelectedAppStrip.ImageScalingSize;
            this.Controls.SetChildIndex(toolStrip1, this.Controls.GetChildIndex(applicationBar) - 1);
        }

        #region VisualStudio-Code
        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the controls, wires the dock manager and form events, and fills the strips with
        /// their fixed items; the code that follows changes these strips at run time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XRayOffice));
            this.dockManager = new TD.SandDock.SandDockManager();
            this.dockAppContainer = new TD.SandDock.DocumentContainer();
            this.dockToolContainerLeft = new TD.SandDock.DockContainer();
            this.dockToolContainerRight = new TD.SandDock.DockContainer();
            this.dockToolContainerTop = new TD.SandDock.DockContainer();
            this.dockToolContainerBottom = new TD.SandDock.DockContainer();
            this.statusBar1 = new System.Windows.Forms.StatusStrip();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuCurrentLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXRayOfficeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuApplications = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuConfiguration = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSelectLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayoutEdit = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuLayoutNew = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuLayoutRename = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuLayoutSave = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAsStartLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayoutStandard = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuLayoutDelete = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangePassword = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuLogOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUserManagement = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorLangue = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBar1 = new ClickThroughMenu();
            this.applicationBar = new ClickThroughTool();
            this.toolStripSeparatorAppBar = new System.Windows.Forms.ToolStripSeparator();
            this.toolsToolStripMenuItemSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new ClickThroughTool();
            this.menuBar1.SuspendLayout();
            this.applicationBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager
            // 
            this.dockManager.DockSystemContainer = this;
            this.dockManager.OwnerForm = this;
            this.dockManager.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
            this.dockManager.SerializeTabbedDocuments = true;
            this.dockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.DockManager_ActiveDockControlChanged);
            this.dockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.DockManager_ActiveTabbedDocumentChanged);
            // 
            // dockAppContainer
            // 
            this.dockAppContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1014, 686, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
            resources.ApplyResources(this.dockAppContainer, "dockAppContainer");
            this.dockAppContainer.Manager = this.dockManager;
            this.dockAppContainer.Name = "dockAppContainer";
            // 
            // dockToolContainerLeft
            // 
            resources.ApplyResources(this.dockToolContainerLeft, "dockToolContainerLeft");
            this.dockToolContainerLeft.LayoutSystem = new TD.SandDock.SplitLayoutSystem(-4, 688, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
            this.dockToolContainerLeft.Manager = this.dockManager;
            this.dockToolContainerLeft.Name = "dockToolContainerLeft";
            // 
            // dockToolContainerRight
            // 
            resources.ApplyResources(this.dockToolContainerRight, "dockToolContainerRight");
            this.dockToolContainerRight.LayoutSystem = new TD.SandDock.SplitLayoutSystem(-4, 688, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
            this.dockToolContainerRight.Manager = this.dockManager;
            this.dockToolContainerRight.Name = "dockToolContainerRight";
            // 
            // dockToolContainerTop
            // 
            resources.ApplyResources(this.dockToolContainerTop, "dockToolContainerTop");
            this.dockToolContainerTop.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1016, -4, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
            this.dockToolContainerTop.Manager = this.dockManager;
            this.dockToolContainerTop.Name = "dockToolContainerTop";
            // 
            // dockToolContainerBottom
            // 
            resources.ApplyResources(this.dockToolContainerBottom, "dockToolContainerBottom");
            this.dockToolContainerBottom.LayoutSystem = new TD.SandDock.SplitLayoutSystem(1016, -4, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[0]);
            this.dockToolContainerBottom.Manager = this.dockManager;
            this.dockToolContainerBottom.Name = "dockToolContainerBottom";
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.Name = "statusBar1";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmnuCurrentLog,
            this.tsmnuLogs,
            this.toolStripSeparator6,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // tsmnuCurrentLog
            // 
            this.tsmnuCurrentLog.Name = "tsmnuCurrentLog";
            resources.ApplyResources(this.tsmnuCurrentLog, "tsmnuCurrentLog");
            this.tsmnuCurrentLog.Click += new System.EventHandler(this.tsmnuCurrentLog_Click);
            // 
            // tsmnuLogs
            // 
            this.tsmnuLogs.Name = "tsmnuLogs";
            resources.ApplyResources(this.tsmnuLogs, "tsmnuLogs");
            this.tsmnuLogs.Click += new System.EventHandler(this.tsmnuLogs_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.aboutXRayOfficeToolStripMenuItem_Click);
            // 
            // mnuXRayOfficeItem
            // 
            this.mnuXRayOfficeItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuApplications,
            this.mnuTools,
            this.toolStripSeparator4,
            this.mnuSelectLayout,
            this.mnuLayoutEdit,
            this.toolStripSeparator2,
            this.tsmnuConfiguration,
            this.mnuUsers,
            this.toolStripSeparator1,
            this.mnuLanguages,
            this.toolStripSeparatorLangue,
            this.mnuQuit});
            this.mnuXRayOfficeItem.Name = "mnuXRayOfficeItem";
            resources.ApplyResources(this.mnuXRayOfficeItem, "mnuXRayOfficeItem");
            // 
            // mnuApplications
            // 
            resources.ApplyResources(this.mnuApplications, "mnuApplications");
            this.mnuApplications.Name = "mnuApplications";
            // 
            // mnuTools
            // 
            resources.ApplyResources(this.mnuTools, "mnuTools");
            this.mnuTools.Name = "mnuTools";
            // 
            // tsmnuConfiguration
            // 
            this.tsmnuConfiguration.Name = "tsmnuConfiguration";
            this.tsmnuConfiguration.Text = "Configuration";
            this.tsmnuConfiguration.Click += new System.EventHandler(this.tsmnuConfiguration_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuSelectLayout
            // 
            resources.ApplyResources(this.mnuSelectLayout, "mnuSelectLayout");
            this.mnuSelectLayout.Name = "mnuSelectLayout";
            // 
            // mnuLayoutEdit
            // 
            this.mnuLayoutEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLayoutNew,
            this.mnuLayoutRename,
            this.mnuLayoutSave,
            this.toolStripSeparator3,
            this.mnuAsStartLayout,
            this.mnuLayoutStandard,
            this.mnuLayoutDelete});
            this.mnuLayoutEdit.Name = "mnuLayoutEdit";
            resources.ApplyResources(this.mnuLayoutEdit, "mnuLayoutEdit");
            // 
            // mnuLayoutNew
            // 
            this.mnuLayoutNew.Name = "mnuLayoutNew";
            resources.ApplyResources(this.mnuLayoutNew, "mnuLayoutNew");
            this.mnuLayoutNew.Click += new System.EventHandler(this.mnuLayoutNew_Click);
            // 
            // mnuLayoutRename
            // 
            this.mnuLayoutRename.Name = "mnuLayoutRename";
            resources.ApplyResources(this.mnuLayoutRename, "mnuLayoutRename");
            this.mnuLayoutRename.Click += new System.EventHandler(this.mnuLayoutRename_Click);
            // 
            // mnuLayoutSave
            // 
            this.mnuLayoutSave.Name = "mnuLayoutSave";
            resources.ApplyResources(this.mnuLayoutSave, "mnuLayoutSave");
            this.mnuLayoutSave.Click += new System.EventHandler(this.mnuLayoutSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuAsStartLayout
            // 
            this.mnuAsStartLayout.Name = "mnuAsStartLayout";
            resources.ApplyResources(this.mnuAsStartLayout, "mnuAsStartLayout");
            this.mnuAsStartLayout.Click += new System.EventHandler(this.mnuAsStartLayout_Click);
            // 
            // mnuLayoutStandard
            // 
            this.mnuLayoutStandard.Name = "mnuLayoutStandard";
            resources.ApplyResources(this.mnuLayoutStandard, "mnuLayoutStandard");
            this.mnuLayoutStandard.Click += new System.EventHandler(this.mnuLayoutStandard_Click);
            // 
            // mnuLayoutDelete
            // 
            this.mnuLayoutDelete.Name = "mnuLayoutDelete";
            resources.ApplyResources(this.mnuLayoutDelete, "mnuLayoutDelete");
            this.mnuLayoutDelete.Click += new System.EventHandler(this.mnuLayoutDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuUsers
            // 
            this.mnuUsers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLogin,
            this.mnuChangePassword,
            this.mnuLogOff,
            this.toolStripSeparator5,
            this.mnuUserManagement});
            this.mnuUsers.Name = "mnuUsers";
            resources.ApplyResources(this.mnuUsers, "mnuUsers");
            // 
            // mnuLogin
            // 
            this.mnuLogin.Name = "mnuLogin";
            resources.ApplyResources(this.mnuLogin, "mnuLogin");
            // 
            // mnuChangePassword
            // 
            this.mnuChangePassword.Name = "mnuChangePassword";
            resources.ApplyResources(this.mnuChangePassword, "mnuChangePassword");
            // 
            // mnuLogOff
            // 
            resources.ApplyResources(this.mnuLogOff, "mnuLogOff");
            this.mnuLogOff.Name = "mnuLogOff";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuUserManagement
            // 
            this.mnuUserManagement.Name = "mnuUserManagement";
            resources.ApplyResources(this.mnuUserManagement, "mnuUserManagement");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuLanguages
            // 
            resources.ApplyResources(this.mnuLanguages, "mnuLanguages");
            this.mnuLanguages.Name = "mnuLanguages";
            // 
            // toolStripSeparatorLangue
            // 
            this.toolStripSeparatorLangue.Name = "toolStripSeparatorLangue";
            resources.ApplyResources(this.toolStripSeparatorLangue, "toolStripSeparatorLangue");
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            resources.ApplyResources(this.mnuQuit, "mnuQuit");
            this.mnuQuit.Click += new System.EventHandler(this.QuitItem_Activate);
            // 
            // menuBar1
            // 
            this.menuBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuXRayOfficeItem,
            this.mnuHelp});
            resources.ApplyResources(this.menuBar1, "menuBar1");
            this.menuBar1.Name = "menuBar1";
            // 
            // applicationBar
            // 
            this.applicationBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparatorAppBar});
            resources.ApplyResources(this.applicationBar, "applicationBar");
            this.applicationBar.Name = "applicationBar";
            // 
            // toolStripSeparatorAppBar
            // 
            this.toolStripSeparatorAppBar.Name = "toolStripSeparatorAppBar";
            resources.ApplyResources(this.toolStripSeparatorAppBar, "toolStripSeparatorAppBar");
            // 
            // toolsToolStripMenuItemSeperator
            // 
            this.toolsToolStripMenuItemSeperator.Name = "toolsToolStripMenuItemSeperator";
            resources.ApplyResources(this.toolsToolStripMenuItemSeperator, "toolsToolStripMenuItemSeperator");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // XRayOffice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockAppContainer);
            this.Controls.Add(this.dockToolContainerLeft);
            this.Controls.Add(this.dockToolContainerRight);
            this.Controls.Add(this.dockToolContainerTop);
            this.Controls.Add(this.dockToolContainerBottom);
            this.Controls.Add(this.applicationBar);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuBar1);
            this.Controls.Add(this.statusBar1);
            this.MainMenuStrip = this.menuBar1;
            this.Name = "XRayOffice";
            this.Deactivate += new System.EventHandler(this.XRayOffice_LostFocus);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Activated += new System.EventHandler(this.XRayOffice_GotFocus);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.XRayOffice_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XRayOffice_KeyDown);
            this.menuBar1.ResumeLayout(false);
            this.menuBar1.PerformLayout();
            this.applicationBar.ResumeLayout(false);
            this.applicationBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
    }
}
