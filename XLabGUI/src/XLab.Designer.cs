namespace XLabGUI
{
  partial class XLab
  {
     /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    protected void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XLab));
      this.m_xLabToolStrip = new System.Windows.Forms.ToolStrip();
      this.m_TsbNew = new System.Windows.Forms.ToolStripButton();
      this.m_TsbLoad = new System.Windows.Forms.ToolStripButton();
      this.m_TsbSave = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.m_TsbMakeProjektions = new System.Windows.Forms.ToolStripButton();
      this.m_TsbStopProjections = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      this.TSB_ZoomOut = new System.Windows.Forms.ToolStripButton();
      this.TSB_ZoomIn = new System.Windows.Forms.ToolStripButton();
      this.TSB_ViewPoint = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.TSB_Compo = new System.Windows.Forms.ToolStripButton();
      this.TSB_Absorber = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.TSB_Cube = new System.Windows.Forms.ToolStripButton();
      this.TSB_Cuboid = new System.Windows.Forms.ToolStripButton();
      this.TSB_Sphere = new System.Windows.Forms.ToolStripButton();
      this.TSB_Ellipsoid = new System.Windows.Forms.ToolStripButton();
      this.TSB_Cylinder = new System.Windows.Forms.ToolStripButton();
      this.TSB_Cone = new System.Windows.Forms.ToolStripButton();
      this.TSB_EllCylinder = new System.Windows.Forms.ToolStripButton();
      this.TSB_STL = new System.Windows.Forms.ToolStripButton();
      this.TSB_DeleteSel = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.TSB_Material = new System.Windows.Forms.ToolStripButton();
      this.TSB_ObjScatter = new System.Windows.Forms.ToolStripButton();
      this.TSB_Filter = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.m_cmbSourceType = new System.Windows.Forms.ToolStripComboBox();
      this.m_xLabMenuStrip = new System.Windows.Forms.MenuStrip();
      this.m_fileToolStripMenuItem = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
      this.m_tmiNewFile = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
      this.m_tmiOpen = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
      this.m_tmiSave = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
      this.m_tmiSaveAs = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
      this.detectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_mniSaveDetector = new System.Windows.Forms.ToolStripMenuItem();
      this.m_mniLoadDetector = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.m_mniSaveSource = new System.Windows.Forms.ToolStripMenuItem();
      this.m_mniLoadSource = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this.m_mniSavePhantom = new System.Windows.Forms.ToolStripMenuItem();
      this.m_mniLoadPhantom = new System.Windows.Forms.ToolStripMenuItem();
      this.defaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_tsiProgrammSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_ctrMultiview3d = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
      this.m_ctrMutiviewerPre = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
      this.m_ctrMultiviewerTop = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
      this.m_ctrMultiviewerLeft = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
      this.m_StatusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_stxObjectUnit = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_xLabToolStrip.SuspendLayout();
      this.m_xLabMenuStrip.SuspendLayout();
      this.m_tableLayoutPanel.SuspendLayout();
      this.m_StatusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_xLabToolStrip
      // 
      this.m_xLabToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_TsbNew,
            this.m_TsbLoad,
            this.m_TsbSave,
            this.toolStripSeparator2,
            this.m_TsbMakeProjektions,
            this.m_TsbStopProjections,
            this.toolStripSeparator10,
            this.TSB_ZoomOut,
            this.TSB_ZoomIn,
            this.TSB_ViewPoint,
            this.toolStripSeparator1,
            this.TSB_Compo,
            this.TSB_Absorber,
            this.toolStripSeparator3,
            this.TSB_Cube,
            this.TSB_Cuboid,
            this.TSB_Sphere,
            this.TSB_Ellipsoid,
            this.TSB_Cylinder,
            this.TSB_Cone,
            this.TSB_EllCylinder,
            this.TSB_STL,
            this.TSB_DeleteSel,
            this.toolStripSeparator4,
            this.TSB_Material,
            this.TSB_ObjScatter,
            this.TSB_Filter,
            this.toolStripSeparator12,
            this.toolStripSeparator5,
            this.m_cmbSourceType});
      this.m_xLabToolStrip.Location = new System.Drawing.Point(0, 24);
      this.m_xLabToolStrip.Name = "m_xLabToolStrip";
      this.m_xLabToolStrip.Size = new System.Drawing.Size(1003, 32);
      this.m_xLabToolStrip.TabIndex = 3;
      // 
      // m_TsbNew
      // 
      this.m_TsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_TsbNew.Image = global::XLabGUI.Properties.Resources.Settingslist;
      this.m_TsbNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_TsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_TsbNew.Name = "m_TsbNew";
      this.m_TsbNew.Size = new System.Drawing.Size(29, 29);
      this.m_TsbNew.Text = "New Project";
      this.m_TsbNew.Click += new System.EventHandler(this.m_TsbNew_Click);
      // 
      // m_TsbLoad
      // 
      this.m_TsbLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_TsbLoad.Image = global::XLabGUI.Properties.Resources.Settingslist_open;
      this.m_TsbLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_TsbLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_TsbLoad.Name = "m_TsbLoad";
      this.m_TsbLoad.Size = new System.Drawing.Size(29, 29);
      this.m_TsbLoad.Text = "Load Project";
      this.m_TsbLoad.Click += new System.EventHandler(this.m_TsbLoad_Click);
      // 
      // m_TsbSave
      // 
      this.m_TsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_TsbSave.Image = global::XLabGUI.Properties.Resources.Settingslist_Save;
      this.m_TsbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_TsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_TsbSave.Name = "m_TsbSave";
      this.m_TsbSave.Size = new System.Drawing.Size(29, 29);
      this.m_TsbSave.Text = "Save Project";
      this.m_TsbSave.Click += new System.EventHandler(this.m_TsbSave_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
      // 
      // m_TsbMakeProjektions
      // 
      this.m_TsbMakeProjektions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_TsbMakeProjektions.Image = global::XLabGUI.Properties.Resources.Liveview;
      this.m_TsbMakeProjektions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_TsbMakeProjektions.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_TsbMakeProjektions.Name = "m_TsbMakeProjektions";
      this.m_TsbMakeProjektions.Size = new System.Drawing.Size(29, 29);
      this.m_TsbMakeProjektions.Text = "Make Projections";
      this.m_TsbMakeProjektions.Click += new System.EventHandler(this.m_TsbMakeProjektions_Click);
      // 
      // m_TsbStopProjections
      // 
      this.m_TsbStopProjections.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_TsbStopProjections.Image = global::XLabGUI.Properties.Resources.Stop_25x25;
      this.m_TsbStopProjections.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.m_TsbStopProjections.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_TsbStopProjections.Name = "m_TsbStopProjections";
      this.m_TsbStopProjections.Size = new System.Drawing.Size(29, 29);
      this.m_TsbStopProjections.Text = "Stop Make Projections";
      this.m_TsbStopProjections.Click += new System.EventHandler(this.m_TsbStopProjections_Click);
      // 
      // toolStripSeparator10
      // 
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(6, 32);
      // 
      // TSB_ZoomOut
      // 
      this.TSB_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("TSB_ZoomOut.Image")));
      this.TSB_ZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_ZoomOut.Name = "TSB_ZoomOut";
      this.TSB_ZoomOut.Size = new System.Drawing.Size(29, 29);
      this.TSB_ZoomOut.Text = "Zoom Out";
      this.TSB_ZoomOut.Click += new System.EventHandler(this.TSB_ZoomOut_Click);
      // 
      // TSB_ZoomIn
      // 
      this.TSB_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("TSB_ZoomIn.Image")));
      this.TSB_ZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_ZoomIn.Name = "TSB_ZoomIn";
      this.TSB_ZoomIn.Size = new System.Drawing.Size(29, 29);
      this.TSB_ZoomIn.Text = "Zoom In";
      this.TSB_ZoomIn.Click += new System.EventHandler(this.TSB_ZoomIn_Click);
      // 
      // TSB_ViewPoint
      // 
      this.TSB_ViewPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_ViewPoint.Image = ((System.Drawing.Image)(resources.GetObject("TSB_ViewPoint.Image")));
      this.TSB_ViewPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_ViewPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_ViewPoint.Name = "TSB_ViewPoint";
      this.TSB_ViewPoint.Size = new System.Drawing.Size(28, 29);
      this.TSB_ViewPoint.Text = "Reset Viewpoint";
      this.TSB_ViewPoint.Click += new System.EventHandler(this.TSB_ViewPoint_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
      // 
      // TSB_Compo
      // 
      this.TSB_Compo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Compo.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Compo.Image")));
      this.TSB_Compo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Compo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Compo.Name = "TSB_Compo";
      this.TSB_Compo.Size = new System.Drawing.Size(29, 29);
      this.TSB_Compo.Text = "Add composition";
      this.TSB_Compo.Click += new System.EventHandler(this.TSB_Compo_Click);
      // 
      // TSB_Absorber
      // 
      this.TSB_Absorber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Absorber.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Absorber.Image")));
      this.TSB_Absorber.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Absorber.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Absorber.Name = "TSB_Absorber";
      this.TSB_Absorber.Size = new System.Drawing.Size(29, 29);
      this.TSB_Absorber.Text = "Add absorber";
      this.TSB_Absorber.ToolTipText = "Add Absorber";
      this.TSB_Absorber.Click += new System.EventHandler(this.TSB_Absorber_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 32);
      // 
      // TSB_Cube
      // 
      this.TSB_Cube.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Cube.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Cube.Image")));
      this.TSB_Cube.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Cube.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Cube.Name = "TSB_Cube";
      this.TSB_Cube.Size = new System.Drawing.Size(29, 29);
      this.TSB_Cube.Text = "Add cube";
      this.TSB_Cube.Click += new System.EventHandler(this.TSB_Cube_Click);
      // 
      // TSB_Cuboid
      // 
      this.TSB_Cuboid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Cuboid.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Cuboid.Image")));
      this.TSB_Cuboid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Cuboid.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Cuboid.Name = "TSB_Cuboid";
      this.TSB_Cuboid.Size = new System.Drawing.Size(29, 29);
      this.TSB_Cuboid.Text = "Add cuboid";
      this.TSB_Cuboid.Click += new System.EventHandler(this.TSB_Cuboid_Click);
      // 
      // TSB_Sphere
      // 
      this.TSB_Sphere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Sphere.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Sphere.Image")));
      this.TSB_Sphere.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Sphere.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Sphere.Name = "TSB_Sphere";
      this.TSB_Sphere.Size = new System.Drawing.Size(29, 29);
      this.TSB_Sphere.Text = "Add sphere";
      this.TSB_Sphere.Click += new System.EventHandler(this.TSB_Sphere_Click);
      // 
      // TSB_Ellipsoid
      // 
      this.TSB_Ellipsoid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Ellipsoid.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Ellipsoid.Image")));
      this.TSB_Ellipsoid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Ellipsoid.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Ellipsoid.Name = "TSB_Ellipsoid";
      this.TSB_Ellipsoid.Size = new System.Drawing.Size(29, 29);
      this.TSB_Ellipsoid.Text = "Add ellipsoid";
      this.TSB_Ellipsoid.Click += new System.EventHandler(this.TSB_Ellipsoid_Click);
      // 
      // TSB_Cylinder
      // 
      this.TSB_Cylinder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Cylinder.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Cylinder.Image")));
      this.TSB_Cylinder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Cylinder.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Cylinder.Name = "TSB_Cylinder";
      this.TSB_Cylinder.Size = new System.Drawing.Size(29, 29);
      this.TSB_Cylinder.Text = "Add cylinder";
      this.TSB_Cylinder.Click += new System.EventHandler(this.TSB_Cylinder_Click);
      // 
      // TSB_Cone
      // 
      this.TSB_Cone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Cone.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Cone.Image")));
      this.TSB_Cone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Cone.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Cone.Name = "TSB_Cone";
      this.TSB_Cone.Size = new System.Drawing.Size(29, 29);
      this.TSB_Cone.Text = "Add cone";
      this.TSB_Cone.Click += new System.EventHandler(this.TSB_Cone_Click);
      // 
      // TSB_EllCylinder
      // 
      this.TSB_EllCylinder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_EllCylinder.Image = ((System.Drawing.Image)(resources.GetObject("TSB_EllCylinder.Image")));
      this.TSB_EllCylinder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_EllCylinder.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_EllCylinder.Name = "TSB_EllCylinder";
      this.TSB_EllCylinder.Size = new System.Drawing.Size(29, 29);
      this.TSB_EllCylinder.Text = "Add elliptic cylinder";
      this.TSB_EllCylinder.Click += new System.EventHandler(this.TSB_EllCylinder_Click);
      // 
      // TSB_STL
      // 
      this.TSB_STL.AutoSize = false;
      this.TSB_STL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_STL.Image = ((System.Drawing.Image)(resources.GetObject("TSB_STL.Image")));
      this.TSB_STL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_STL.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_STL.Name = "TSB_STL";
      this.TSB_STL.Size = new System.Drawing.Size(28, 28);
      this.TSB_STL.Text = "Add STL ";
      this.TSB_STL.Click += new System.EventHandler(this.TSB_STL_Click);
      // 
      // TSB_DeleteSel
      // 
      this.TSB_DeleteSel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_DeleteSel.Image = ((System.Drawing.Image)(resources.GetObject("TSB_DeleteSel.Image")));
      this.TSB_DeleteSel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_DeleteSel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_DeleteSel.Name = "TSB_DeleteSel";
      this.TSB_DeleteSel.Size = new System.Drawing.Size(29, 29);
      this.TSB_DeleteSel.Text = "Delete selection";
      this.TSB_DeleteSel.Click += new System.EventHandler(this.TSB_DeleteSel_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 32);
      // 
      // TSB_Material
      // 
      this.TSB_Material.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Material.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Material.Image")));
      this.TSB_Material.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_Material.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Material.Name = "TSB_Material";
      this.TSB_Material.Size = new System.Drawing.Size(29, 29);
      this.TSB_Material.Text = "Add material";
      this.TSB_Material.ToolTipText = "Create Material";
      this.TSB_Material.Visible = false;
      this.TSB_Material.Click += new System.EventHandler(this.TSB_Material_Click);
      // 
      // TSB_ObjScatter
      // 
      this.TSB_ObjScatter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_ObjScatter.Image = ((System.Drawing.Image)(resources.GetObject("TSB_ObjScatter.Image")));
      this.TSB_ObjScatter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.TSB_ObjScatter.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_ObjScatter.Name = "TSB_ObjScatter";
      this.TSB_ObjScatter.Size = new System.Drawing.Size(29, 29);
      this.TSB_ObjScatter.Text = "ObjectScatter";
      this.TSB_ObjScatter.ToolTipText = "Add object scatter material";
      this.TSB_ObjScatter.Click += new System.EventHandler(this.TSB_Mixture_Click);
      // 
      // TSB_Filter
      // 
      this.TSB_Filter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TSB_Filter.Image = ((System.Drawing.Image)(resources.GetObject("TSB_Filter.Image")));
      this.TSB_Filter.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TSB_Filter.Name = "TSB_Filter";
      this.TSB_Filter.Size = new System.Drawing.Size(23, 29);
      this.TSB_Filter.Text = "toolStripButton1";
      this.TSB_Filter.ToolTipText = "Simple filter";
      this.TSB_Filter.Click += new System.EventHandler(this.TSB_Filter_Click);
      // 
      // toolStripSeparator12
      // 
      this.toolStripSeparator12.Name = "toolStripSeparator12";
      this.toolStripSeparator12.Size = new System.Drawing.Size(6, 32);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.BackColor = System.Drawing.SystemColors.ControlDark;
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 32);
      // 
      // m_cmbSourceType
      // 
      this.m_cmbSourceType.Name = "m_cmbSourceType";
      this.m_cmbSourceType.Size = new System.Drawing.Size(121, 32);
      this.m_cmbSourceType.ToolTipText = "Select Source Type";
      this.m_cmbSourceType.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_SourceType_SelectedIndexChanged);
      // 
      // m_xLabMenuStrip
      // 
      this.m_xLabMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileToolStripMenuItem,
            this.detectorToolStripMenuItem,
            this.defaultsToolStripMenuItem});
      this.m_xLabMenuStrip.Location = new System.Drawing.Point(0, 0);
      this.m_xLabMenuStrip.Name = "m_xLabMenuStrip";
      this.m_xLabMenuStrip.Size = new System.Drawing.Size(1003, 24);
      this.m_xLabMenuStrip.TabIndex = 4;
      // 
      // m_fileToolStripMenuItem
      // 
      this.m_fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tmiNewFile,
            this.m_tmiOpen,
            this.m_tmiSave,
            this.m_tmiSaveAs});
      this.m_fileToolStripMenuItem.Name = "m_fileToolStripMenuItem";
      this.m_fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
      this.m_fileToolStripMenuItem.Text = "File";
      // 
      // m_tmiNewFile
      // 
      this.m_tmiNewFile.Name = "m_tmiNewFile";
      this.m_tmiNewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.m_tmiNewFile.Size = new System.Drawing.Size(241, 22);
      this.m_tmiNewFile.Text = "New Project...";
      this.m_tmiNewFile.Click += new System.EventHandler(this.m_tmiNewFile_Click);
      // 
      // m_tmiOpen
      // 
      this.m_tmiOpen.Name = "m_tmiOpen";
      this.m_tmiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
      this.m_tmiOpen.Size = new System.Drawing.Size(241, 22);
      this.m_tmiOpen.Text = "Load Project...";
      this.m_tmiOpen.Click += new System.EventHandler(this.m_tmiOpen_Click);
      // 
      // m_tmiSave
      // 
      this.m_tmiSave.Name = "m_tmiSave";
      this.m_tmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.m_tmiSave.Size = new System.Drawing.Size(241, 22);
      this.m_tmiSave.Text = "Save Project";
      this.m_tmiSave.Click += new System.EventHandler(this.m_tmiSave_Click);
      // 
      // m_tmiSaveAs
      // 
      this.m_tmiSaveAs.Name = "m_tmiSaveAs";
      this.m_tmiSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
      this.m_tmiSaveAs.Size = new System.Drawing.Size(241, 22);
      this.m_tmiSaveAs.Text = "Save Project As...";
      this.m_tmiSaveAs.Click += new System.EventHandler(this.m_tmiSaveAs_Click);
      // 
      // detectorToolStripMenuItem
      // 
      this.detectorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mniSaveDetector,
            this.m_mniLoadDetector,
            this.toolStripSeparator7,
            this.m_mniSaveSource,
            this.m_mniLoadSource,
            this.toolStripSeparator9,
            this.m_mniSavePhantom,
            this.m_mniLoadPhantom});
      this.detectorToolStripMenuItem.Name = "detectorToolStripMenuItem";
      this.detectorToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
      this.detectorToolStripMenuItem.Text = "XLab-Objects";
      // 
      // m_mniSaveDetector
      // 
      this.m_mniSaveDetector.Name = "m_mniSaveDetector";
      this.m_mniSaveDetector.Size = new System.Drawing.Size(154, 22);
      this.m_mniSaveDetector.Text = "Save Detector";
      this.m_mniSaveDetector.Click += new System.EventHandler(this.saveDetectorToolStripMenuItem_Click);
      // 
      // m_mniLoadDetector
      // 
      this.m_mniLoadDetector.Name = "m_mniLoadDetector";
      this.m_mniLoadDetector.Size = new System.Drawing.Size(154, 22);
      this.m_mniLoadDetector.Text = "Load Detector";
      this.m_mniLoadDetector.Click += new System.EventHandler(this.loadDetectorToolStripMenuItem_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(151, 6);
      // 
      // m_mniSaveSource
      // 
      this.m_mniSaveSource.Name = "m_mniSaveSource";
      this.m_mniSaveSource.Size = new System.Drawing.Size(154, 22);
      this.m_mniSaveSource.Text = "Save Source";
      this.m_mniSaveSource.Click += new System.EventHandler(this.saveSourceToolStripMenuItem_Click_1);
      // 
      // m_mniLoadSource
      // 
      this.m_mniLoadSource.Name = "m_mniLoadSource";
      this.m_mniLoadSource.Size = new System.Drawing.Size(154, 22);
      this.m_mniLoadSource.Text = "Load Source";
      this.m_mniLoadSource.Click += new System.EventHandler(this.loadSourceToolStripMenuItem_Click);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(151, 6);
      // 
      // m_mniSavePhantom
      // 
      this.m_mniSavePhantom.Name = "m_mniSavePhantom";
      this.m_mniSavePhantom.Size = new System.Drawing.Size(154, 22);
      this.m_mniSavePhantom.Text = "Save Phantom";
      this.m_mniSavePhantom.Click += new System.EventHandler(this.savePhantomToolStripMenuItem_Click);
      // 
      // m_mniLoadPhantom
      // 
      this.m_mniLoadPhantom.Name = "m_mniLoadPhantom";
      this.m_mniLoadPhantom.Size = new System.Drawing.Size(154, 22);
      this.m_mniLoadPhantom.Text = "Load Phantom";
      this.m_mniLoadPhantom.Click += new System.EventHandler(this.loadPhantomToolStripMenuItem_Click);
      // 
      // defaultsToolStripMenuItem
      // 
      this.defaultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsiProgrammSettings});
      this.defaultsToolStripMenuItem.Name = "defaultsToolStripMenuItem";
      this.defaultsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
      this.defaultsToolStripMenuItem.Text = "Settings";
      // 
      // m_tsiProgrammSettings
      // 
      this.m_tsiProgrammSettings.Name = "m_tsiProgrammSettings";
      this.m_tsiProgrammSettings.Size = new System.Drawing.Size(149, 22);
      this.m_tsiProgrammSettings.Text = "Path Settings";
      this.m_tsiProgrammSettings.Click += new System.EventHandler(this.m_tsiProgrammSettings_Click);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
      // 
      // m_tableLayoutPanel
      // 
      this.m_tableLayoutPanel.ColumnCount = 2;
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.72005F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.27995F));
      this.m_tableLayoutPanel.Controls.Add(this.m_ctrMultiview3d, 0, 0);
      this.m_tableLayoutPanel.Controls.Add(this.m_ctrMutiviewerPre, 1, 0);
      this.m_tableLayoutPanel.Controls.Add(this.m_ctrMultiviewerTop, 0, 1);
      this.m_tableLayoutPanel.Controls.Add(this.m_ctrMultiviewerLeft, 1, 1);
      this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 56);
      this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
      this.m_tableLayoutPanel.RowCount = 2;
      this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableLayoutPanel.Size = new System.Drawing.Size(1003, 715);
      this.m_tableLayoutPanel.TabIndex = 2;
      // 
      // m_ctrMultiview3d
      // 
      this.m_ctrMultiview3d.AllowDrop = true;
      this.m_ctrMultiview3d.AVIFileName = ".avi";
      this.m_ctrMultiview3d.BackColorBottom = ((System.ValueType)(System.Drawing.SystemColors.InactiveCaptionText));
      this.m_ctrMultiview3d.BackColorBottomEnabled = false;
      this.m_ctrMultiview3d.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_ctrMultiview3d.DefaultMenu = false;
      this.m_ctrMultiview3d.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ctrMultiview3d.ExportSize = new System.Drawing.Size(512, 351);
      this.m_ctrMultiview3d.FramesPerRotation = 10;
      MultiViewerNETControl.utility.Vector3f vector3fha = new MultiViewerNETControl.utility.Vector3f();
      vector3fha.X = 0F;
      vector3fha.Y = 0F;
      vector3fha.Z = 1F;
      this.m_ctrMultiview3d.LightDirection = vector3fha;
      this.m_ctrMultiview3d.Location = new System.Drawing.Point(3, 3);
      this.m_ctrMultiview3d.Name = "m_ctrMultiview3d";
      this.m_ctrMultiview3d.ShowCoordinateAxes = false;
      this.m_ctrMultiview3d.Size = new System.Drawing.Size(512, 351);
      this.m_ctrMultiview3d.SnapshotName = ".bmp";
      this.m_ctrMultiview3d.StereoEffect = 0.08F;
      this.m_ctrMultiview3d.Stereomodus = MultiViewerNETControl.eStereoMode.eConventional;
      this.m_ctrMultiview3d.TabIndex = 0;
      this.m_ctrMultiview3d.View = Declaration.eViews.YZ;
      this.m_ctrMultiview3d.ViewType = MultiViewerRenderFrame.eViewType.VIEWTYPE_OPENGL;
      this.m_ctrMultiview3d.ZoomFactor = 0.01F;
      this.m_ctrMultiview3d.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_ctrMultiview3d_MouseDown);
      // 
      // m_ctrMutiviewerPre
      // 
      this.m_ctrMutiviewerPre.AllowDrop = true;
      this.m_ctrMutiviewerPre.AVIFileName = ".avi";
      this.m_ctrMutiviewerPre.BackColorBottom = (System.Drawing.Color.Empty);
      this.m_ctrMutiviewerPre.BackColorBottomEnabled = false;
      this.m_ctrMutiviewerPre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_ctrMutiviewerPre.DefaultMenu = false;
      this.m_ctrMutiviewerPre.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ctrMutiviewerPre.ExportSize = new System.Drawing.Size(479, 351);
      this.m_ctrMutiviewerPre.FramesPerRotation = 10;
      MultiViewerNETControl.utility.Vector3f vector3fhb = new MultiViewerNETControl.utility.Vector3f();
      vector3fhb.X = 0F;
      vector3fhb.Y = 0F;
      vector3fhb.Z = 1F;
      this.m_ctrMutiviewerPre.LightDirection = vector3fhb;
      this.m_ctrMutiviewerPre.Location = new System.Drawing.Point(521, 3);
      this.m_ctrMutiviewerPre.Name = "m_ctrMutiviewerPre";
      this.m_ctrMutiviewerPre.ShowCoordinateAxes = false;
      this.m_ctrMutiviewerPre.Size = new System.Drawing.Size(479, 351);
      this.m_ctrMutiviewerPre.SnapshotName = ".bmp";
      this.m_ctrMutiviewerPre.StereoEffect = 0.08F;
      this.m_ctrMutiviewerPre.Stereomodus = MultiViewerNETControl.eStereoMode.eConventional;
      this.m_ctrMutiviewerPre.TabIndex = 1;
      this.m_ctrMutiviewerPre.View = Declaration.eViews.YZ;
      this.m_ctrMutiviewerPre.ViewType = MultiViewerRenderFrame.eViewType.VIEWTYPE_OPENGL;
      this.m_ctrMutiviewerPre.ZoomFactor = 0.01F;
      this.m_ctrMutiviewerPre.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_ctrMutiviewerPre_MouseDown);
      // 
      // m_ctrMultiviewerTop
      // 
      this.m_ctrMultiviewerTop.AllowDrop = true;
      this.m_ctrMultiviewerTop.AVIFileName = ".avi";
      this.m_ctrMultiviewerTop.BackColorBottom = (System.Drawing.Color.Empty);
      this.m_ctrMultiviewerTop.BackColorBottomEnabled = false;
      this.m_ctrMultiviewerTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_ctrMultiviewerTop.DefaultMenu = false;
      this.m_ctrMultiviewerTop.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ctrMultiviewerTop.ExportSize = new System.Drawing.Size(512, 352);
      this.m_ctrMultiviewerTop.FramesPerRotation = 10;
      MultiViewerNETControl.utility.Vector3f vector3fhc = new MultiViewerNETControl.utility.Vector3f();
      vector3fhc.X = 0F;
      vector3fhc.Y = 0F;
      vector3fhc.Z = 1F;
      this.m_ctrMultiviewerTop.LightDirection = vector3fhc;
      this.m_ctrMultiviewerTop.Location = new System.Drawing.Point(3, 360);
      this.m_ctrMultiviewerTop.Name = "m_ctrMultiviewerTop";
      this.m_ctrMultiviewerTop.ShowCoordinateAxes = false;
      this.m_ctrMultiviewerTop.Size = new System.Drawing.Size(512, 352);
      this.m_ctrMultiviewerTop.SnapshotName = ".bmp";
      this.m_ctrMultiviewerTop.StereoEffect = 0.08F;
      this.m_ctrMultiviewerTop.Stereomodus = MultiViewerNETControl.eStereoMode.eConventional;
      this.m_ctrMultiviewerTop.TabIndex = 2;
      this.m_ctrMultiviewerTop.View = Declaration.eViews.YZ;
      this.m_ctrMultiviewerTop.ViewType = MultiViewerRenderFrame.eViewType.VIEWTYPE_OPENGL;
      this.m_ctrMultiviewerTop.ZoomFactor = 0.01F;
      this.m_ctrMultiviewerTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_ctrMultiviewerTop_MouseDown);
      // 
      // m_ctrMultiviewerLeft
      // 
      this.m_ctrMultiviewerLeft.AllowDrop = true;
      this.m_ctrMultiviewerLeft.AVIFileName = ".avi";
      this.m_ctrMultiviewerLeft.BackColorBottom = (System.Drawing.Color.Empty);
      this.m_ctrMultiviewerLeft.BackColorBottomEnabled = false;
      this.m_ctrMultiviewerLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_ctrMultiviewerLeft.DefaultMenu = false;
      this.m_ctrMultiviewerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ctrMultiviewerLeft.ExportSize = new System.Drawing.Size(479, 352);
      this.m_ctrMultiviewerLeft.FramesPerRotation = 10;
      MultiViewerNETControl.utility.Vector3f vector3fad = new MultiViewerNETControl.utility.Vector3f();
      vector3fad.X = 0F;
      vector3fad.Y = 0F;
      vector3fad.Z = 1F;
      this.m_ctrMultiviewerLeft.LightDirection = vector3fad;
      this.m_ctrMultiviewerLeft.Location = new System.Drawing.Point(521, 360);
      this.m_ctrMultiviewerLeft.Name = "m_ctrMultiviewerLeft";
      this.m_ctrMultiviewerLeft.ShowCoordinateAxes = false;
      this.m_ctrMultiviewerLeft.Size = new System.Drawing.Size(479, 352);
      this.m_ctrMultiviewerLeft.SnapshotName = ".bmp";
      this.m_ctrMultiviewerLeft.StereoEffect = 0.08F;
      this.m_ctrMultiviewerLeft.Stereomodus = MultiViewerNETControl.eStereoMode.eConventional;
      this.m_ctrMultiviewerLeft.TabIndex = 3;
      this.m_ctrMultiviewerLeft.View = Declaration.eViews.YZ;
      this.m_ctrMultiviewerLeft.ViewType = MultiViewerRenderFrame.eViewType.VIEWTYPE_OPENGL;
      this.m_ctrMultiviewerLeft.ZoomFactor = 0.01F;
      this.m_ctrMultiviewerLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_ctrMultiviewerLeft_MouseDown);
      // 
      // m_StatusStrip
      // 
      this.m_StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel6,
            this.m_stxObjectUnit});
      this.m_StatusStrip.Location = new System.Drawing.Point(0, 749);
      this.m_StatusStrip.Name = "m_StatusStrip";
      this.m_StatusStrip.Size = new System.Drawing.Size(1003, 22);
      this.m_StatusStrip.TabIndex = 5;
      this.m_StatusStrip.Text = "statusStrip1";
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
      // 
      // toolStripStatusLabel2
      // 
      this.toolStripStatusLabel2.AutoSize = false;
      this.toolStripStatusLabel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
      this.toolStripStatusLabel2.Size = new System.Drawing.Size(891, 17);
      this.toolStripStatusLabel2.Spring = true;
      // 
      // toolStripStatusLabel4
      // 
      this.toolStripStatusLabel4.AutoSize = false;
      this.toolStripStatusLabel4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
      this.toolStripStatusLabel4.Size = new System.Drawing.Size(19, 17);
      this.toolStripStatusLabel4.Text = "        ";
      // 
      // toolStripStatusLabel6
      // 
      this.toolStripStatusLabel6.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom | System.Windows.Forms.ToolStripStatusLabelBorderSides.Left) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)));
      this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
      this.toolStripStatusLabel6.Size = new System.Drawing.Size(39, 17);
      this.toolStripStatusLabel6.Text = "Units:";
      // 
      // m_stxObjectUnit
      // 
      this.m_stxObjectUnit.AutoSize = false;
      this.m_stxObjectUnit.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)));
      this.m_stxObjectUnit.Name = "m_stxObjectUnit";
      this.m_stxObjectUnit.Size = new System.Drawing.Size(39, 17);
      this.m_stxObjectUnit.Text = "cm";
      // 
      // XLab
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1003, 771);
      this.Controls.Add(this.m_StatusStrip);
      this.Controls.Add(this.m_tableLayoutPanel);
      this.Controls.Add(this.m_xLabToolStrip);
      this.Controls.Add(this.m_xLabMenuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "XLab";
      this.Text = "Editor";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.XLab_FormClosed);
      this.m_xLabToolStrip.ResumeLayout(false);
      this.m_xLabToolStrip.PerformLayout();
      this.m_xLabMenuStrip.ResumeLayout(false);
      this.m_xLabMenuStrip.PerformLayout();
      this.m_tableLayoutPanel.ResumeLayout(false);
      this.m_StatusStrip.ResumeLayout(false);
      this.m_StatusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStrip m_xLabToolStrip;
    private System.Windows.Forms.MenuStrip m_xLabMenuStrip;
    private System.Windows.Forms.ToolStripButton TSB_ZoomOut;
    private System.Windows.Forms.ToolStripButton TSB_ZoomIn;
    private System.Windows.Forms.ToolStripButton TSB_Cube;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton TSB_Cuboid;
    private System.Windows.Forms.ToolStripButton TSB_Sphere;
    private System.Windows.Forms.ToolStripButton TSB_Ellipsoid;
    private System.Windows.Forms.ToolStripButton TSB_Cylinder;
    private System.Windows.Forms.ToolStripButton TSB_Cone;
    private System.Windows.Forms.ToolStripButton TSB_EllCylinder;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton TSB_Compo;
    private System.Windows.Forms.ToolStripButton TSB_Absorber;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripButton TSB_Material;
    private System.Windows.Forms.ToolStripButton TSB_ObjScatter;
    private System.Windows.Forms.ToolStripButton TSB_ViewPoint;
    private System.Windows.Forms.ToolStripButton TSB_DeleteSel;
    private System.Windows.Forms.ToolStripButton TSB_STL;
    private System.Windows.Forms.ToolStripComboBox m_cmbSourceType;
    private System.Windows.Forms.ToolStripMenuItem detectorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_mniSaveDetector;
    private System.Windows.Forms.ToolStripMenuItem m_mniLoadDetector;
    public System.Windows.Forms.ToolStripButton TSB_Filter;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem m_mniSaveSource;
    private System.Windows.Forms.ToolStripMenuItem m_mniLoadSource;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem m_mniSavePhantom;
    private System.Windows.Forms.ToolStripMenuItem m_mniLoadPhantom;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_ctrMultiviewerLeft;
    private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_ctrMultiviewerTop;
    private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_ctrMutiviewerPre;
    private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_ctrMultiview3d;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripButton m_TsbNew;
    private System.Windows.Forms.ToolStripButton m_TsbLoad;
    private System.Windows.Forms.ToolStripButton m_TsbSave;
    private System.Windows.Forms.ToolStripButton m_TsbMakeProjektions;
    private System.Windows.Forms.ToolStripButton m_TsbStopProjections;
    private System.Windows.Forms.ToolStripMenuItem defaultsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_tsiProgrammSettings;
    private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_fileToolStripMenuItem;
    private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_tmiNewFile;
    private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_tmiOpen;
    private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_tmiSave;
    private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem m_tmiSaveAs;
    private System.Windows.Forms.StatusStrip m_StatusStrip;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
    private System.Windows.Forms.ToolStripStatusLabel m_stxObjectUnit;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
  }
}
