/*
 * Hosts the object editor panel. The constructor sets up four viewers (one perspective 3D view and
 * three orthogonal 2D views), puts each into a fixed slot of the shared MultiMultiView singleton,
 * and subscribes to Messenger messages and host events. Toolbar and menu clicks are passed on to
 * the XML project controller, the object IO controller, the process control singleton, or the
 * object control taken from the properties panel. Which buttons are enabled follows the messages
 * (no project, project loaded, project changed, projection running) and the object control's
 * change event, which maps the type of the selected item to a fixed button set. Mouse clicks in
 * any viewer hit-test a mesh and hand the selection to the object control, moving the bounding-box
 * highlight.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Declaration;
using MultiViewerNETControl;
using MultiViewerNETControl.utility;
using MultiViewerRenderFrame;
using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Configuration;
using XRayOffice.Messaging;
using XLabGUI.MultiMultiView;


namespace XLabGUI
{
  [XRayOfficePanelAttribute("Object Editor", "Editor for editing objects.")]
  public partial class XLab : AppPanelSanddock
  {
    /// <summary>
    /// Set only when the properties panel exists, through GlobalApplication_ToolCreated or
    /// GetPopertyPanel. Until then it is null. Most handlers call it without a null check, so they
    /// depend on that panel having been created first.
    /// </summary>
    private XLabObjectControl m_ObjectCtl;
    /// <summary>
    /// Singletons are cached once here. The toolbar project buttons use m_XmlController, while the
    /// File menu items call XLabXmlIOController.GetInstance() directly, so both reach the same
    /// object.
    /// </summary>
    protected XLabObjectIOController m_objIOControl;
    private XLabXmlIOController m_XmlController;
    /// <summary>
    /// LoadFile enables the source-type combo only when this is true.
    /// </summary>
    private bool m_bIsNew;
    private bool m_bProjectChanged;

    /// <summary>
    /// The order matters. InitializeComponent must run first because every later line uses designer
    /// controls and the event wiring it sets up.
    /// </summary>
    public XLab()
    {
      InitializeComponent();
      // Tools can be created after this panel. This subscription is how the panel later obtains
      // the object control from the properties tool.
      XRayOfficeRessourceManager.GlobalApplication.ToolCreated += GlobalApplication_ToolCreated;

			// Adds one item per eSourceType name, in declaration order. SetActiveSource and
			// LoadFile later match these same strings through ToString.
			foreach (string sourceType in Enum.GetNames(typeof(eSourceType)))
			{
				m_cmbSourceType.Items.Add(sourceType);
			}
			// Setting the index fires SelectedIndexChanged, which calls SetActiveSource with item
			// 0. m_ObjectCtl is still null at this point, so that call selects ComputedSource. If
			// ComputedSource is not item 0, the selection changes once more and the event runs a
			// second time with the same result.
			m_cmbSourceType.SelectedIndex = 0;

      // The slot numbers are fixed here: 0 is 3D, 1 is left, 2 is top, 3 is front. Multiviewer()
      // returns this array unchanged.
      MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[0] = m_ctrMultiview3d;
      m_ctrMultiview3d.SetProjectionPerspectiveRH(1, 1, 1500);
      m_ctrMultiview3d.SetViewPosition(0, 0, -20, 0, 45);
      m_ctrMultiview3d.ShowCoordinateAxes = true;
      m_ctrMultiview3d.View = eViews.TPerspective;
      m_ctrMultiview3d.SetForegroundTextTL("3D", Color.Black);
      m_ctrMultiview3d.ShowGrid();
      m_ctrMultiview3d.BackColor = Color.LightSteelBlue;

      MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[3] = m_ctrMutiviewerPre;
      m_ctrMutiviewerPre.SetProjectionOrthogonalRH(-10, 10, -10, 10, -1500, 1500);
      m_ctrMutiviewerPre.SetViewPosition(0, 0, 0, 0, 0);
      m_ctrMutiviewerPre.ShowCoordinateAxes = true;
      m_ctrMutiviewerPre.BackColor = Color.LightSteelBlue;
      // The designer gives all four viewers OpenGL and the view YZ. Here the three 2D views switch
      // to GDI and each gets its own View. Only the 3D view keeps OpenGL.
      m_ctrMutiviewerPre.ViewType = eViewType.VIEWTYPE_GDI;
			m_ctrMutiviewerPre.View = eViews.YZ;
      m_ctrMutiviewerPre.SetForegroundTextTL("front", Color.DarkBlue);
      m_ctrMutiviewerPre.ShowGrid();

      // The 2D viewers differ only in the last two SetViewPosition arguments and in their View:
      // front uses 0,0 with YZ, top uses 0,-90 with XZ, and left uses 90,0 with XY.
      MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[2] = m_ctrMultiviewerTop;
      m_ctrMultiviewerTop.SetProjectionOrthogonalRH(-10, 10, -10, 10, -1500, 1500);
      m_ctrMultiviewerTop.SetViewPosition(0, 0, 0, 0, -90);
      m_ctrMultiviewerTop.ShowCoordinateAxes = true;
      m_ctrMultiviewerTop.BackColor = Color.LightSteelBlue;
      m_ctrMultiviewerTop.ViewType = eViewType.VIEWTYPE_GDI;
			m_ctrMultiviewerTop.View = eViews.XZ;
      m_ctrMultiviewerTop.SetForegroundTextTL("top", Color.DarkGreen);
      m_ctrMultiviewerTop.ShowGrid();

      MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[1] = m_ctrMultiviewerLeft;
      m_ctrMultiviewerLeft.SetProjectionOrthogonalRH(-10, 10, -10, 10, -1500, 1500);
      m_ctrMultiviewerLeft.SetViewPosition(0, 0, 0, 90, 0);
      m_ctrMultiviewerLeft.ShowCoordinateAxes = true;
      m_ctrMultiviewerLeft.BackColor = Color.LightSteelBlue;
      m_ctrMultiviewerLeft.ViewType = eViewType.VIEWTYPE_GDI;
			m_ctrMultiviewerLeft.View = eViews.XY;
      m_ctrMultiviewerLeft.SetForegroundTextTL("left", Color.DarkRed);
      m_ctrMultiviewerLeft.ShowGrid();


      m_objIOControl = XLabObjectIOController.GetInstance();
      m_XmlController = XLabXmlIOController.GetInstance();
      m_bIsNew = false;
      TSB_Material.Visible = false;
      m_objIOControl.CheckDirectories();

      m_objIOControl.ClearTmpDirectory();

      // Each message name is routed to a handler taking (sender, payload). PROJECT_CHANGED and
      // SET_TOOL_BAR_BUTTON_ENABLE expect a bool payload, PROPERTYPANEL_CREATED expects an
      // XLabProperties sender, and the other two ignore the payload.
      Messenger.getInstance().Register(this,new MessageAbo(DisableAllButtons),"DISABLE_MENU");
      Messenger.getInstance().Register(this,new MessageAbo(ProjectChanged),"PROJECT_CHANGED");
			Messenger.getInstance().Register(this,new MessageAbo(ProjectLoading),"XLab_ProjectLoaded");
      Messenger.getInstance().Register(this,new MessageAbo(SetSourceType), "SET_SOURCE_TYPE");
      Messenger.getInstance().Register(this, new MessageAbo(ProjectionStopButtonEnabled), "SET_TOOL_BAR_BUTTON_ENABLE");
      Messenger.getInstance().Register(this, new MessageAbo(GetPopertyPanel), "PROPERTYPANEL_CREATED");
      RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(this.ObjectLoaded);


      // Start state: the save and object IO items and almost all toolbar controls are disabled.
      // DisableMenu receives true, and each item becomes !true. The ProjectLoading,
      // PROJECT_CHANGED and selection handlers enable them again later.
      DisableMenu(this, true);
      DisableAllButtons(this, true);
      m_tmiSaveAs.Enabled = false;

      // Replaces the designer's fixed unit text with the unit string from the program settings.
      m_stxObjectUnit.Text = m_stxObjectUnit.Text = ProgramSettings.GetInstance().AxisUnitString;

    }

		/// <summary>
		/// Runs when the host raises XRayOfficeLoaded. It loads a sample project only when
		/// HelperClass.IsDongleUsed() returns false. The path is the WorkingDirectory value under
		/// XLabGUI/GUISettings with a fixed relative file appended.
		/// </summary>
		internal void ObjectLoaded(object sender, EventArgs ex)
		{
			if (!HelperClass.IsDongleUsed())
			{
				XLabXmlIOController.GetInstance().LoadFile(SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "")+ "\\STLBeispiel\\MELTEFEN_Wuerfel.xml");
			}

    }

    /// <summary>
    /// Handles PROPERTYPANEL_CREATED. Any sender that is not XLabProperties is ignored. Exceptions
    /// are logged, not rethrown. Both this method and GlobalApplication_ToolCreated can subscribe
    /// the change handler. SetButtonEnabled only assigns flags, so a repeated subscription gives
    /// the same button state.
    /// </summary>
    protected void GetPopertyPanel(object sender, object rgs)
    {
      try
      {
        XLabProperties p = sender as XLabProperties;
        if (p != null)
        {
          m_ObjectCtl = p.GetObjectControl();
          // Setting Parent moves the control under this panel and takes it out of its previous
          // container's Controls.
          m_ObjectCtl.Parent = this;
          if (m_ObjectCtl != null)
          {
            m_ObjectCtl.EventObjectChanged += new XLabGUI.ObjectControlChanged(this.ObjControl_ObjChangedHandler);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.getInstance().Write(ex, LogType.LOG_ERROR);
      }
    }

    /// <summary>
    /// Runs for every created tool but acts only when the tool's panel is XLabProperties. It then
    /// reads the first entry of the global tool collection, not _Sender. So it relies on that entry
    /// being the properties tool, with an XLabObjectControl as its first child. Any cast failure
    /// ends in the catch and is logged.
    /// </summary>
    private void GlobalApplication_ToolCreated(Tool _Sender, EventArgs _Args)
    {

      try
      {
        if (_Sender.ToolPanel is XLabProperties)
        {
					RessourceManager Mgr = this.XRayOfficeRessourceManager;
					Tool[] TArray = new Tool[Mgr.GlobalApplication.Tools.Values.Count];
					Mgr.GlobalApplication.Tools.Values.CopyTo(TArray, 0);
					XLabProperties ctl = (XLabProperties)TArray[0].ToolPanel;
          m_ObjectCtl = (XLabObjectControl)ctl.Controls[0];
          m_ObjectCtl.Parent = this;
          if (m_ObjectCtl != null)
          {
            m_ObjectCtl.EventObjectChanged += new XLabGUI.ObjectControlChanged(this.ObjControl_ObjChangedHandler);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.getInstance().Write(ex, LogType.LOG_ERROR);
      }
    }

    /// <summary>
    /// The host base class reads these three overrides to get this panel's tool strip, menu strip
    /// and status strip.
    /// </summary>
    public override ToolStrip ToolStrip
    {
      get { return m_xLabToolStrip; }
    }

    public override MenuStrip MenuStrip
    {
      get { return m_xLabMenuStrip; }
    }

    public override StatusStrip StatusStrip
    {
      get { return this.m_StatusStrip; }
    }

    /// <summary>
    /// Returns null until the properties panel has supplied the object control.
    /// </summary>
    public XLabObjectControl GetObjectControl
    {
      get { return m_ObjectCtl; }
    }

    /// <summary>
    /// Changing the selection in the object control drives the toolbar. The event's Type is cast to
    /// eXLabTypes and passed to SetButtonEnabled.
    /// </summary>
    private void ObjControl_ObjChangedHandler(object sender, MyEventArgs e)
    {
      SetButtonEnabled((XLabGUI.eXLabTypes)e.Type);
    }

    /// <summary>
    /// Shows a wait cursor while the combo is brought in line with the active source. A change of
    /// SelectedItem fires SelectedIndexChanged, which passes the source on to the object control
    /// through SetActiveSource.
    /// </summary>
    protected void LoadFile()
    {
      this.Cursor = Cursors.WaitCursor;

      if (m_bIsNew)
      {
        m_cmbSourceType.Enabled = true;
      }

      // The active source type's enum name is one of the combo's items.
      m_cmbSourceType.SelectedItem = Source.GetSourceType().ToString();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// The File menu items and the toolbar New, Load and Save buttons do the same thing: each
    /// forwards to one method of the XML project controller.
    /// </summary>
    private void m_tmiNewFile_Click(object sender, EventArgs e)
    {
      XLabXmlIOController.GetInstance().NewFile();
    }

    private void m_tmiOpen_Click(object sender, EventArgs e)
    {
      XLabXmlIOController.GetInstance().LoadFile();
    }

    private void m_tmiSaveAs_Click(object sender, EventArgs e)
    {
      XLabXmlIOController.GetInstance().SaveFileAs();
    }

    private void m_tmiSave_Click(object sender, EventArgs e)
    {
      XLabXmlIOController.GetInstance().SaveFile();
    }

    private void m_tsiProgrammSettings_Click(object sender, EventArgs e)
    {
      // ShowDialog is modal, so this handler returns only after the settings dialog is closed.
      SettingsDlg sdlg = new SettingsDlg();
      sdlg.ShowDialog();
    }

    /// <summary>
    /// The detector, source and phantom menu items forward to the matching save or load method of
    /// the object IO controller.
    /// </summary>
    private void saveDetectorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_objIOControl.SaveDetector();
    }

    private void GetControl()
    {
    }

    private void loadDetectorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_objIOControl.LoadDetector();
    }

    private void saveSourceToolStripMenuItem_Click_1(object sender, EventArgs e)
    {
      try
      {
        // Refresh runs only if SaveSource returns without throwing. An exception from either call,
        // including a null m_ObjectCtl, is caught and discarded.
        m_objIOControl.SaveSource();
        m_ObjectCtl.Refresh();
      }
      catch (Exception ex)
      {
      }
    }

    private void loadSourceToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_objIOControl.LoadSource();
    }

    private void savePhantomToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_objIOControl.SavePhantom();
    }

    private void loadPhantomToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_objIOControl.LoadPhantom();
    }

    private void m_TsbNew_Click(object sender, EventArgs e)
    {
      m_XmlController.NewFile();
    }

    private void m_TsbLoad_Click(object sender, EventArgs e)
    {
      m_XmlController.LoadFile();
    }

    private void m_TsbSave_Click(object sender, EventArgs e)
    {
      m_XmlController.SaveFile();
    }

    private void TSB_ZoomOut_Click(object sender, EventArgs e)
    {
			// A negative step zooms out and a positive one zooms in, by 250 in each direction. The
			// redraw that follows each step makes the change visible.
			MultiMultiView.MultiMultiView.GetInstance().zoom(-250);
			MultiMultiView.MultiMultiView.GetInstance().redraw();
    }

    private void TSB_ZoomIn_Click(object sender, EventArgs e)
    {
			MultiMultiView.MultiMultiView.GetInstance().zoom(250);
			MultiMultiView.MultiMultiView.GetInstance().redraw();
    }

    /// <summary>
    /// Cube and Cuboid wrap creation in a try/catch. The other create handlers below let exceptions
    /// leave the handler.
    /// </summary>
    private void TSB_Cube_Click(object sender, EventArgs e)
    {
      try
      {
        m_ObjectCtl.CreateObject(eObjectType.CUBE);
      }
      catch (Exception ex)
      { }
    }

    private void TSB_Cuboid_Click(object sender, EventArgs e)
    {
      try
      {
        m_ObjectCtl.CreateObject(eObjectType.CUBOID);
      }
      catch (Exception ex)
      { }
    }

    /// <summary>
    /// Each shape button passes its own eObjectType to CreateObject. The object control decides
    /// where the new object goes.
    /// </summary>
    private void TSB_Sphere_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.SPHERE);
    }

    private void TSB_Ellipsoid_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.ELLIPSOID);
    }

    private void TSB_Cylinder_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.CYLINDER);
    }

    private void TSB_Cone_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.CONE);
    }

    private void TSB_EllCylinder_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.ELLIPTICCYLINDER);
    }

    private void TSB_Compo_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateComposition();
    }

    private void TSB_Absorber_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateAbsorber();
    }

    private void TSB_Material_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Wired in the designer to the object-scatter button TSB_ObjScatter.
    /// </summary>
    private void TSB_Mixture_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObjectScatterMaterial();
    }

    private void TSB_Filter_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateFilter();
    }

    private void TSB_ViewPoint_Click(object sender, EventArgs e)
    {
			MultiMultiView.MultiMultiView.GetInstance().SetDefaultViewPoint();
			MultiMultiView.MultiMultiView.GetInstance().redraw();
    }

    private void TSB_DeleteSel_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.DeleteSelectedObject();
    }

    private void TSB_STL_Click(object sender, EventArgs e)
    {
      m_ObjectCtl.CreateObject(eObjectType.STL);
    }

    /// <summary>
    /// Handles SET_SOURCE_TYPE. It ignores the payload and reads the current type from Source.
    /// </summary>
    protected void SetSourceType(object sender, object args)
    {
      SetActiveSource(Source.GetSourceType().ToString());
    }

    /// <summary>
    /// With an object control present, it first calls SetNewSource and then selects whatever Source
    /// now reports. If that selection changes, SelectedIndexChanged runs this method again with the
    /// new item, and it stops once the selection already matches. Example: a request for item "A"
    /// while "B" is shown selects "A", re-enters with "A", finds "A" already selected, and no
    /// further event fires. Without an object control the combo is set to ComputedSource.
    /// </summary>
    private void SetActiveSource(string sourceType)
    {
      try
      {
        if (m_ObjectCtl != null)
        {
          m_ObjectCtl.SetNewSource(sourceType);
          m_cmbSourceType.SelectedItem = Source.GetSourceType().ToString();
        }
        else
        {
          m_cmbSourceType.SelectedItem = eSourceType.ComputedSource.ToString();
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Both buttons only call the process control. Their Enabled states are switched by
    /// ProjectionStopButtonEnabled when SET_TOOL_BAR_BUTTON_ENABLE arrives.
    /// </summary>
    private void m_TsbStopProjections_Click(object sender, EventArgs e)
    {
      XLabProcessContol.GetInstance().StopProjection();
    }

    private void m_TsbMakeProjektions_Click(object sender, EventArgs e)
    {
      XLabProcessContol.GetInstance().StartMakeProjecton();
    }

    /// <summary>
    /// The null check skips the event raised when the selection is cleared, where SelectedIndex
    /// would be -1. Any exception from changing the source is ignored.
    /// </summary>
    private void toolStripComboBox_SourceType_SelectedIndexChanged(object sender, EventArgs e)
    {
			if (m_cmbSourceType.SelectedItem != null)
			{
					try
					{
						SetActiveSource(m_cmbSourceType.Items[m_cmbSourceType.SelectedIndex].ToString());

					}
					catch
					{
					}
			}
    }

		/// <summary>
		/// A separate field from m_ObjectCtl.m_objSelectedMesh, which the mouse handlers below use.
		/// Only SetSelectedObjectMesh updates this one.
		/// </summary>
		internal MultimeshClass m_objSelectedMesh;
		
    /// <summary>
    /// Moves the bounding-box highlight: the previous mesh loses it and refObj gains it. Passing
    /// null only clears the highlight. A redraw follows in every case.
    /// </summary>
    public void SetSelectedObjectMesh(MultimeshClass refObj)
    {
      if (m_objSelectedMesh != null)
      {
        m_objSelectedMesh.BoundingBox = false;
      }
      m_objSelectedMesh = refObj;
      if (refObj != null)
      {
        m_objSelectedMesh.BoundingBox = true;
      }
			MultiMultiView.MultiMultiView.GetInstance().redraw();
    }

    /// <summary>
    /// Returns the shared slot array filled in the constructor (0 3D, 1 left, 2 top, 3 front).
    /// </summary>
    public MultiViewerNETControl.MultiViewerNETControl[] Multiviewer()
    {

			return MultiMultiView.MultiMultiView.GetInstance().MultiviewerList;
    }

    /// <summary>
    /// Looks up a viewer by view through MultiMultiView, not through the slot array.
    /// </summary>
    public MultiViewerNETControl.MultiViewerNETControl Multiviewer(eViews view)
    {

			return MultiMultiView.MultiMultiView.GetInstance().GetMultiView(view);
    }

    /// <summary>
    /// The payload is true while a projection runs: Make is disabled and Stop is enabled. False
    /// does the opposite. The bool cast happens before the thread check, so a non-bool payload
    /// fails on the calling thread and is caught. Calls from other threads are passed to the UI
    /// thread with Invoke, which blocks the caller until the handler has run.
    /// </summary>
    protected void ProjectionStopButtonEnabled(object sender, object value)
    {
      try
      {
        bool isEnabled = (bool)value;
        if (this.InvokeRequired)
        {
          this.Invoke((ThreadStart)delegate() { this.ProjectionStopButtonEnabled(null, value); });
        }
        else
        {
          m_TsbMakeProjektions.Enabled = !isEnabled;
          m_TsbStopProjections.Enabled = isEnabled;
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// True disables the Save and Save As items and the six detector, source and phantom items, and
    /// false enables them. New Project and Load Project are never changed, so a project can always
    /// be opened.
    /// </summary>
    protected void DisableMenu(object sender, object oe)
    {
      bool isEnabled = (bool)oe;
      m_tmiSaveAs.Enabled = !isEnabled;
      m_tmiSave.Enabled = !isEnabled;

      m_mniSaveDetector.Enabled = !isEnabled;
      m_mniSaveSource.Enabled = !isEnabled;
      m_mniSavePhantom.Enabled = !isEnabled;

      m_mniLoadDetector.Enabled = !isEnabled;
      m_mniLoadSource.Enabled = !isEnabled;
      m_mniLoadPhantom.Enabled = !isEnabled;
    }

		/// <summary>
		/// Handles XLab_ProjectLoaded and ignores its payload. It does not enable Save Project,
		/// which follows PROJECT_CHANGED, and does not touch the object buttons, which follow the
		/// selection through SetButtonEnabled.
		/// </summary>
		protected void ProjectLoading(object sender, object oe)
		{
			m_tmiSaveAs.Enabled = true;

			m_mniLoadDetector.Enabled = true;
			m_mniLoadPhantom.Enabled = true;
			m_mniLoadSource.Enabled = true;

			m_mniSaveDetector.Enabled = true;
			m_mniSavePhantom.Enabled = true;
			m_mniSaveSource.Enabled = true;

			m_TsbMakeProjektions.Enabled = true;


		}

    /// <summary>
    /// Used at startup and for DISABLE_MENU, and it ignores its payload. It disables every toolbar
    /// control except New, Load and the hidden Material button.
    /// </summary>
    protected void DisableAllButtons(object sender, object oe)
    {
      TSB_Absorber.Enabled = false;
      TSB_Compo.Enabled = false;
      TSB_Cone.Enabled = false;
      TSB_Cone.Enabled = false;
      TSB_Cube.Enabled = false;
      TSB_Cuboid.Enabled = false;
      TSB_Cylinder.Enabled = false;
      TSB_DeleteSel.Enabled = false;
      TSB_EllCylinder.Enabled = false;
      TSB_Ellipsoid.Enabled = false;
      TSB_Filter.Enabled = false;
      TSB_ObjScatter.Enabled = false;
      m_TsbMakeProjektions.Enabled = false;
      m_TsbSave.Enabled = false;
      TSB_Sphere.Enabled = false;
      TSB_STL.Enabled = false;
      TSB_ViewPoint.Enabled = false;
      TSB_ZoomIn.Enabled = false;
      TSB_ZoomOut.Enabled = false;
      m_cmbSourceType.Enabled = false;
      m_TsbStopProjections.Enabled = false;

    }

    /// <summary>
    /// The payload must be a bool. True enables both the Save menu item and the Save button. A
    /// non-bool payload is caught and leaves both unchanged.
    /// </summary>
    protected void ProjectChanged(object sender, object args)
    {
      try
      {
        bool isChanged = (bool)args;
        m_tmiSave.Enabled = isChanged;
        m_TsbSave.Enabled = isChanged;
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Each listed case sets the whole button set for the selected item type, so the result depends
    /// only on the last selection. Load, Make Projections, view point and zoom are enabled in every
    /// listed case. The cases differ in which create, delete, filter and source controls they
    /// allow.
    /// </summary>
    protected void SetButtonEnabled(eXLabTypes types)
    {
      switch (types)
      {
        // A composition is the only selection that enables the shape and STL buttons, so new
        // geometry can only be added to a composition.
        case eXLabTypes.COMPOSITION:
          {
            TSB_Cube.Enabled = true;
            TSB_Cuboid.Enabled = true;
            TSB_Sphere.Enabled = true;
            TSB_Ellipsoid.Enabled = true;
            TSB_EllCylinder.Enabled = true;
            TSB_Cone.Enabled = true;
            TSB_Cylinder.Enabled = true;
            TSB_Sphere.Enabled = true;
            TSB_STL.Enabled = true;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        case eXLabTypes.OBJECT:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        // An absorber allows adding a composition and enables the Material button, which stays
        // hidden.
        case eXLabTypes.ABSORBER:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = true;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = true;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        // Detector and source selections both enable the filter button and disable delete.
        case eXLabTypes.DETECTOR:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = false;
            TSB_Filter.Enabled = true;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        case eXLabTypes.MATERIAL:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        case eXLabTypes.OBJECTSCATTER:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        // A phantom is the only selection that enables adding an absorber or an object-scatter
        // material. Delete is disabled here.
        case eXLabTypes.PHANTOM:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = true;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = false;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = true;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        // The only case that enables the source-type combo.
        case eXLabTypes.SOURCE:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = false;
            TSB_Filter.Enabled = true;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = true;
          }
          break;
        case eXLabTypes.TRAJECTORY:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = true;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
        // A project selection allows none of the create or delete actions.
        case eXLabTypes.PROJECT:
          {
            TSB_Cube.Enabled = false;
            TSB_Cuboid.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_Ellipsoid.Enabled = false;
            TSB_EllCylinder.Enabled = false;
            TSB_Cone.Enabled = false;
            TSB_Cylinder.Enabled = false;
            TSB_Sphere.Enabled = false;
            TSB_STL.Enabled = false;
            TSB_Absorber.Enabled = false;
            TSB_Compo.Enabled = false;
            TSB_DeleteSel.Enabled = false;
            TSB_Filter.Enabled = false;
            m_TsbLoad.Enabled = true;
            TSB_Material.Enabled = false;
            m_TsbMakeProjektions.Enabled = true;
            TSB_ObjScatter.Enabled = false;
            m_TsbSave.Enabled = true;
            TSB_ViewPoint.Enabled = true;
            TSB_ZoomIn.Enabled = true;
            TSB_ZoomOut.Enabled = true;
            m_cmbSourceType.Enabled = false;
          }
          break;
				// A filter selection allows delete and enables the hidden Material button.
				case eXLabTypes.FILTER:
					{
						TSB_Cube.Enabled = false;
						TSB_Cuboid.Enabled = false;
						TSB_Sphere.Enabled = false;
						TSB_Ellipsoid.Enabled = false;
						TSB_EllCylinder.Enabled = false;
						TSB_Cone.Enabled = false;
						TSB_Cylinder.Enabled = false;
						TSB_Sphere.Enabled = false;
						TSB_STL.Enabled = false;
						TSB_Absorber.Enabled = false;
						TSB_Compo.Enabled = false;
						TSB_DeleteSel.Enabled = true;
						TSB_Filter.Enabled = false;
						m_TsbLoad.Enabled = true;
						TSB_Material.Enabled = true;
						m_TsbMakeProjektions.Enabled = true;
						TSB_ObjScatter.Enabled = false;
						m_TsbSave.Enabled = true;
						TSB_ViewPoint.Enabled = true;
						TSB_ZoomIn.Enabled = true;
						TSB_ZoomOut.Enabled = true;
						m_cmbSourceType.Enabled = false;
					}
					break;
				// CORE leaves every button as it was.
				case eXLabTypes.CORE:
					{
					}
					break;
      }
    }

    /// <summary>
    /// A viewer whose type is NONE ignores clicks. Otherwise the click point is hit-tested, the old
    /// highlight is removed, and the mesh that SetSelectedObject returns for a valid hit gets a
    /// bounding box. A miss clears the selection. This handler ends with a redraw, which the three
    /// 2D handlers below do not call.
    /// </summary>
    private void m_ctrMultiview3d_MouseDown(object sender, MouseEventArgs e)
    {
      if (m_ctrMultiview3d.ViewType == eViewType.VIEWTYPE_NONE)
      {
        return;
      }
      try
      {
        MeshRef objRef = m_ctrMultiview3d.HitTest((uint)e.X, (uint)e.Y);

        if (m_ObjectCtl.m_objSelectedMesh != null)
        {
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = false;
        }

        if (objRef.IsValid())
        {
          m_ObjectCtl.m_objSelectedMesh = m_ObjectCtl.SetSelectedObject(objRef,eViews.TPerspective);
          // SetSelectedObject must return a mesh for a valid hit. A null result fails here and is
          // reported by the catch.
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = true;

        }
        else
        {
          m_ObjectCtl.m_objSelectedMesh = null;
          m_ObjectCtl.SetSelectedObject(null,eViews.TPerspective);
 
        }
        MultiMultiView.MultiMultiView.GetInstance().redraw();
      }
      catch (Exception ex)
      {
        // The error box is skipped when the viewer has been switched to NONE in the meantime.
        if (m_ctrMultiview3d.ViewType != eViewType.VIEWTYPE_NONE)
        {
          MessageBox.Show("The following error occurred:\n " + ex.Message);
        }
      }
    }

    /// <summary>
    /// Front viewer: a hit is reported with YZ. The steps are otherwise the same as the 3D handler,
    /// except that there is no NONE check and no redraw.
    /// </summary>
    private void m_ctrMutiviewerPre_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        MeshRef objRef = m_ctrMutiviewerPre.HitTest((uint)e.X, (uint)e.Y);

        if (m_ObjectCtl.m_objSelectedMesh != null)
        {
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = false;
        }

        if (objRef.IsValid())
        {
          m_ObjectCtl.m_objSelectedMesh = m_ObjectCtl.SetSelectedObject(objRef,eViews.YZ);
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = true;

        }
        else
        {
          m_ObjectCtl.m_objSelectedMesh = null;
          // A miss is reported with TPerspective (the 3D view), while a hit reports the view that was clicked.
          m_ObjectCtl.SetSelectedObject(null, eViews.TPerspective);

        }

      }
      catch (Exception ex)
      {
        MessageBox.Show("The following error occurred:\n" + ex.Message);
      }
    }

    /// <summary>
    /// Top viewer: a hit is reported with XZ.
    /// </summary>
    private void m_ctrMultiviewerTop_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        MeshRef objRef = m_ctrMultiviewerTop.HitTest((uint)e.X, (uint)e.Y);

        if (m_ObjectCtl.m_objSelectedMesh != null)
        {
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = false;
        }

        if (objRef.IsValid())
        {
          m_ObjectCtl.m_objSelectedMesh = m_ObjectCtl.SetSelectedObject(objRef,eViews.XZ);
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = true;

        }
        else
        {
          m_ObjectCtl.m_objSelectedMesh = null;
          m_ObjectCtl.SetSelectedObject(null, eViews.TPerspective);
        
        }

      }
      catch (Exception ex)
      {
        MessageBox.Show("The following error occurred:\n" + ex.Message);
      }
    }

    /// <summary>
    /// Left viewer: a hit is reported with XY.
    /// </summary>
    private void m_ctrMultiviewerLeft_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        MeshRef objRef = m_ctrMultiviewerLeft.HitTest((uint)e.X, (uint)e.Y);

        if (m_ObjectCtl.m_objSelectedMesh != null)
        {
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = false;
        }

        if (objRef.IsValid())
        {
          m_ObjectCtl.m_objSelectedMesh = m_ObjectCtl.SetSelectedObject(objRef, eViews.XY);
          m_ObjectCtl.m_objSelectedMesh.BoundingBox = true;

        }
        else
        {
          m_ObjectCtl.m_objSelectedMesh = null;
          m_ObjectCtl.SetSelectedObject(null, eViews.TPerspective);

        }

      }
      catch (Exception ex)
      {
        MessageBox.Show("The following error occurred:\n" + ex.Message);
      }
    }

    private void XLab_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Clears the shared MultiMultiView singleton, which still holds the four viewers placed in
      // its slots by the constructor.
      MultiMultiView.MultiMultiView.GetInstance().Clear();
    }

    
  }
}
