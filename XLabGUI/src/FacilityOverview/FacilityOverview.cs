/*
 * Shows the source, phantom, rotation trajectory and detector of the singleton model in a side
 * view, a top view and a 3D detector preview, and writes back positions the user drags or types.
 * Model values go into the views through ResetPoints, scaled by 10 / m_fAxisUnits. Changes come
 * back through facilityManager_PositionChanged, the positioner forms and the rotator form; each
 * writes the singletons, marks the project changed and usually calls ResetPoints so every view is
 * rebuilt from the model. The manager's InitMode is raised while values are pushed in by code.
 * Messenger subscriptions and toolbar clicks tie the panel to project loading, saving and
 * projection runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XRayOffice.Messaging;
using XLabGUI.FacilityOverview.Facility;
using XLabGUI.MultiMultiView;
using XRayOfficeCore;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// Derives from the XRayOffice GUI panel, which supplies XRayOfficeRessourceManager and expects
    /// the ToolStrip and MenuStrip overrides at the end of the class.
    /// </summary>
    public class FacilityOverview : XRayOfficeCore.GUI.Panel
    {
        /// <summary>
        /// Decimal places kept when a dragged position is written to the model.
        /// </summary>
        private const int POSITION_PRECISION = 3;
        /// <summary>
        /// Decimal places kept when a rotation is written to the phantom.
        /// </summary>
        private const int ANGLE_PRECISION = 4;

        /// <summary>
        /// Container passed to the FacilityManager constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer m_splitContainer;
        private TableLayoutPanel m_tableLayoutPanel;
        private Panel m_facilityControl2Panel;
        private Panel m_detectorPreviewPanel;
        /// <summary>
        /// Top view; the constructor registers it with the manager under the key "TOP".
        /// </summary>
        private Facility.Facility m_facilityControl2;
        /// <summary>
        /// Holds the source, object, trajectory and detector state for both views and raises
        /// PositionChanged when a marker moves; positions are in view units, that is model value
        /// times 10 / m_fAxisUnits.
        /// </summary>
        private FacilityManager m_facilityManager;
        private Panel m_facilityControl1Panel;
        /// <summary>
        /// Side view; the constructor registers it with the manager under the key "LTR".
        /// </summary>
        private Facility.Facility m_facilityControl1;
        private XLabGUI.SlidingTabControl.MELTEFENSlidingTabControl m_slidingTabControl;
        /// <summary>
        /// 3D preview in the top table row; the constructor also stores it in slot 4 of the shared
        /// MultiMultiView list.
        /// </summary>
        private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_detectorPreviewMultiViewer;
        /// <summary>
        /// Its Positioner becomes m_objectPositioner in the constructor; FacilityOverview_Load does
        /// not add this form to the sliding tab control.
        /// </summary>
        private PositionerForm m_positionerForm;
        /// <summary>
        /// Its Positioner becomes m_trajectoryPositioner, whose limits and start value SetLimits
        /// sets.
        /// </summary>
        private PositionerForm m_trajectoryForm;
        /// <summary>
        /// Its Rotator becomes m_objectRotator; FacilityOverview_Load adds the form to the sliding
        /// tab control first, so it is at index 0.
        /// </summary>
        private RotatorForm m_rotatorForm;
        private MenuStrip m_MenuStrip;
        private ToolStrip m_ToolStrip;
        private ToolStripButton m_tsbLoadProject;
        private ToolStripButton m_tsbSaveProject;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton m_tsbStartProjection;
        private ToolStripMenuItem fileToolStripMenuItem; 
        private ToolStripMenuItem loadFileToolStripMenuItem;
        private ToolStripButton m_tsbStopMakProjection;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private ToolStripMenuItem saveProjectAsToolStripMenuItem;
        /// <summary>
        /// Stays null until a PROPERTYPANEL_CREATED message or GetPropertyControl supplies it;
        /// while it is null, most change handlers still write the model but skip marking the
        /// project changed and redrawing.
        /// </summary>
        private XLabObjectControl m_objectControl;

        /// <summary>
        /// Replaced in the constructor by the positioner form's own instance.
        /// </summary>
        private Positioner m_objectPositioner;
        private Rotator m_objectRotator;
        private Positioner m_trajectoryPositioner;

        /// <summary>
        /// Cuboid mesh in the preview, built as a unit box and then scaled and moved to the
        /// detector's size and place by RecalcDetectorPreview.
        /// </summary>
        private MultiViewerNETControl.MeshRef m_objectDetector;
        /// <summary>
        /// Divisor for every model-to-view conversion, read once in the constructor. A later
        /// AxisFactor change is not picked up. Zero gives infinite or NaN values, not an exception.
        /// </summary>
        protected float m_fAxisUnits;

        /// <summary>
        /// Disposes the component container, and with it the facility manager, before the base
        /// panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and lays out the controls: preview in table row 0, side view in row 1, top view
        /// in row 2, and the sliding tab control in the right split panel. The default sizes and
        /// zero positions set here are overwritten by the constructor and ResetPoints.
        /// </summary>
        protected  void InitializeComponent()
        {
                     this.components = new System.ComponentModel.Container();
           Facility.Vector3F vector3F2 = new Facility.Vector3F();
           Facility.Vector3F vector3F3 = new Facility.Vector3F();
           Facility.Vector3F vector3F5 = new Facility.Vector3F();
           Facility.Vector3F vector3F6 = new Facility.Vector3F();
           Facility.Vector3F vector3F8 = new Facility.Vector3F();
           Facility.Vector3F vector3F9 = new Facility.Vector3F();
           Facility.Vector3F vector3F1 = new Facility.Vector3F();
           Facility.Vector3F vector3F10 = new Facility.Vector3F();
           Facility.Vector3F vector3F11 = new Facility.Vector3F();
           Facility.Vector3F vector3F12 = new Facility.Vector3F();
           Facility.Vector3F vector3F13 = new Facility.Vector3F();
           Facility.Vector3F vector3F14 = new Facility.Vector3F();
           Facility.Vector3F vector3F15 = new Facility.Vector3F();
           Facility.Vector3F vector3F4 = new Facility.Vector3F();
           MultiViewerNETControl.utility.Vector3f vector3f1 = new MultiViewerNETControl.utility.Vector3f();
           Facility.Vector3F vector3F16 = new Facility.Vector3F();
           Facility.Vector3F vector3F17 = new Facility.Vector3F();
           Facility.Vector3F vector3F18 = new Facility.Vector3F();
           Facility.Vector3F vector3F19 = new Facility.Vector3F();
           Facility.Vector3F vector3F20 = new Facility.Vector3F();
           Facility.Vector3F vector3F21 = new Facility.Vector3F();
           Facility.Vector3F vector3F22 = new Facility.Vector3F();
           Facility.Vector3F vector3F23 = new Facility.Vector3F();
           this.m_splitContainer = new System.Windows.Forms.SplitContainer();
           this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
           this.m_facilityControl1Panel = new System.Windows.Forms.Panel();
           this.m_facilityControl1 = new XLabGUI.FacilityOverview.Facility.Facility();
           this.m_facilityControl2Panel = new System.Windows.Forms.Panel();
           this.m_facilityControl2 = new XLabGUI.FacilityOverview.Facility.Facility();
           this.m_detectorPreviewPanel = new System.Windows.Forms.Panel();
           this.m_detectorPreviewMultiViewer = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
           this.m_slidingTabControl = new XLabGUI.SlidingTabControl.MELTEFENSlidingTabControl();
           this.m_MenuStrip = new System.Windows.Forms.MenuStrip();
           this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
           this.loadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
           this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
           this.saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
           this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
           this.m_tsbLoadProject = new System.Windows.Forms.ToolStripButton();
           this.m_tsbSaveProject = new System.Windows.Forms.ToolStripButton();
           this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
           this.m_tsbStartProjection = new System.Windows.Forms.ToolStripButton();
           this.m_tsbStopMakProjection = new System.Windows.Forms.ToolStripButton();
           this.m_positionerForm = new PositionerForm();
           this.m_trajectoryForm = new PositionerForm();
           this.m_rotatorForm = new RotatorForm();
           this.m_facilityManager = new XLabGUI.FacilityOverview.Facility.FacilityManager(this.components);
           this.m_objectPositioner = new Positioner();
           this.m_objectRotator = new Rotator();
           this.m_splitContainer.Panel1.SuspendLayout();
           this.m_splitContainer.Panel2.SuspendLayout();
           this.m_splitContainer.SuspendLayout();
           this.m_tableLayoutPanel.SuspendLayout();
           this.m_facilityControl1Panel.SuspendLayout();
           this.m_facilityControl2Panel.SuspendLayout();
           this.m_detectorPreviewPanel.SuspendLayout();
           this.m_MenuStrip.SuspendLayout();
           this.m_ToolStrip.SuspendLayout();
           this.SuspendLayout();
           // 
           // m_splitContainer
           // 
           this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_splitContainer.Location = new System.Drawing.Point(0, 24);
           this.m_splitContainer.Name = "m_splitContainer";
           // 
           // m_splitContainer.Panel1
           // 
           this.m_splitContainer.Panel1.Controls.Add(this.m_tableLayoutPanel);
           // 
           // m_splitContainer.Panel2
           // 
           this.m_splitContainer.Panel2.Controls.Add(this.m_slidingTabControl);
           this.m_splitContainer.Size = new System.Drawing.Size(939, 617);
           this.m_splitContainer.SplitterDistance = 638;
           this.m_splitContainer.TabIndex = 2;
           // 
           // m_tableLayoutPanel
           // 
           this.m_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           this.m_tableLayoutPanel.ColumnCount = 1;
           this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
           this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
           this.m_tableLayoutPanel.Controls.Add(this.m_facilityControl1Panel, 0, 1);
           this.m_tableLayoutPanel.Controls.Add(this.m_facilityControl2Panel, 0, 2);
           this.m_tableLayoutPanel.Controls.Add(this.m_detectorPreviewPanel, 0, 0);
           this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
           this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
           this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
           this.m_tableLayoutPanel.RowCount = 3;
           this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.86386F));
           this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.31118F));
           this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.66289F));
           this.m_tableLayoutPanel.Size = new System.Drawing.Size(638, 617);
           this.m_tableLayoutPanel.TabIndex = 0;
           // 
           // m_facilityControl1Panel
           // 
           this.m_facilityControl1Panel.AutoSize = true;
           this.m_facilityControl1Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           this.m_facilityControl1Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.m_facilityControl1Panel.Controls.Add(this.m_facilityControl1);
           this.m_facilityControl1Panel.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_facilityControl1Panel.Location = new System.Drawing.Point(3, 323);
           this.m_facilityControl1Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
           this.m_facilityControl1Panel.Name = "m_facilityControl1Panel";
           this.m_facilityControl1Panel.Size = new System.Drawing.Size(632, 147);
           this.m_facilityControl1Panel.TabIndex = 0;
           // 
           // m_facilityControl1
           // 
           this.m_facilityControl1.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.OFF;
           this.m_facilityControl1.BackColor = System.Drawing.Color.LightSteelBlue;
           vector3F2.X = 200F;
           vector3F2.Y = 250F;
           vector3F2.Z = 50F;
           this.m_facilityControl1.DetectorDimensions = vector3F2;
           this.m_facilityControl1.DetectorLimits = null;
           vector3F3.X = 0F;
           vector3F3.Y = 0F;
           vector3F3.Z = 0F;
           this.m_facilityControl1.DetectorPosition = vector3F3;
           this.m_facilityControl1.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_facilityControl1.ForeColor = System.Drawing.SystemColors.ControlText;
           this.m_facilityControl1.InitMode = false;
           this.m_facilityControl1.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
           this.m_facilityControl1.Location = new System.Drawing.Point(0, 0);
           this.m_facilityControl1.Margin = new System.Windows.Forms.Padding(0);
           this.m_facilityControl1.Name = "m_facilityControl1";
           vector3F5.X = 100F;
           vector3F5.Y = 100F;
           vector3F5.Z = 100F;
           this.m_facilityControl1.ObjectDimensions = vector3F5;
           this.m_facilityControl1.ObjectLimits = null;
           vector3F6.X = 0F;
           vector3F6.Y = 0F;
           vector3F6.Z = 0F;
           this.m_facilityControl1.ObjectPosition = vector3F6;
           this.m_facilityControl1.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
           this.m_facilityControl1.Size = new System.Drawing.Size(630, 145);
           vector3F8.X = 100F;
           vector3F8.Y = 200F;
           vector3F8.Z = 150F;
           this.m_facilityControl1.SourceDimensions = vector3F8;
           this.m_facilityControl1.SourceLimits = null;
           vector3F9.X = 0F;
           vector3F9.Y = 0F;
           vector3F9.Z = 0F;
           this.m_facilityControl1.SourcePosition = vector3F9;
           this.m_facilityControl1.TabIndex = 3;
           this.m_facilityControl1.TrajectoryLimits = null;
           vector3F1.X = 0F;
           vector3F1.Y = 0F;
           vector3F1.Z = 0F;
           this.m_facilityControl1.TrajectoryPosition = vector3F1;
           this.m_facilityControl1.View = XLabGUI.FacilityOverview.Facility.Facility.ViewType.SIDE_LTR;
           // 
           // m_facilityControl2Panel
           // 
           this.m_facilityControl2Panel.AutoSize = true;
           this.m_facilityControl2Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           this.m_facilityControl2Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.m_facilityControl2Panel.Controls.Add(this.m_facilityControl2);
           this.m_facilityControl2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_facilityControl2Panel.Location = new System.Drawing.Point(3, 473);
           this.m_facilityControl2Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
           this.m_facilityControl2Panel.Name = "m_facilityControl2Panel";
           this.m_facilityControl2Panel.Size = new System.Drawing.Size(632, 144);
           this.m_facilityControl2Panel.TabIndex = 1;
           // 
           // m_facilityControl2
           // 
           this.m_facilityControl2.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.OFF;
           this.m_facilityControl2.BackColor = System.Drawing.Color.LightSteelBlue;
           vector3F10.X = 200F;
           vector3F10.Y = 250F;
           vector3F10.Z = 50F;
           this.m_facilityControl2.DetectorDimensions = vector3F10;
           this.m_facilityControl2.DetectorLimits = null;
           vector3F11.X = 0F;
           vector3F11.Y = 0F;
           vector3F11.Z = 0F;
           this.m_facilityControl2.DetectorPosition = vector3F11;
           this.m_facilityControl2.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_facilityControl2.InitMode = false;
           this.m_facilityControl2.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
           this.m_facilityControl2.Location = new System.Drawing.Point(0, 0);
           this.m_facilityControl2.Margin = new System.Windows.Forms.Padding(0);
           this.m_facilityControl2.Name = "m_facilityControl2";
           vector3F12.X = 100F;
           vector3F12.Y = 100F;
           vector3F12.Z = 100F;
           this.m_facilityControl2.ObjectDimensions = vector3F12;
           this.m_facilityControl2.ObjectLimits = null;
           vector3F13.X = 0F;
           vector3F13.Y = 0F;
           vector3F13.Z = 0F;
           this.m_facilityControl2.ObjectPosition = vector3F13;
           this.m_facilityControl2.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
           this.m_facilityControl2.Size = new System.Drawing.Size(630, 142);
           vector3F14.X = 100F;
           vector3F14.Y = 200F;
           vector3F14.Z = 150F;
           this.m_facilityControl2.SourceDimensions = vector3F14;
           this.m_facilityControl2.SourceLimits = null;
           vector3F15.X = 0F;
           vector3F15.Y = 0F;
           vector3F15.Z = 0F;
           this.m_facilityControl2.SourcePosition = vector3F15;
           this.m_facilityControl2.TabIndex = 0;
           this.m_facilityControl2.TrajectoryLimits = null;
           vector3F4.X = 0F;
           vector3F4.Y = 0F;
           vector3F4.Z = 0F;
           this.m_facilityControl2.TrajectoryPosition = vector3F4;
           this.m_facilityControl2.View = XLabGUI.FacilityOverview.Facility.Facility.ViewType.TOP_LTR;
           // 
           // m_detectorPreviewPanel
           // 
           this.m_detectorPreviewPanel.AutoSize = true;
           this.m_detectorPreviewPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           this.m_detectorPreviewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.m_detectorPreviewPanel.Controls.Add(this.m_detectorPreviewMultiViewer);
           this.m_detectorPreviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_detectorPreviewPanel.Location = new System.Drawing.Point(3, 0);
           this.m_detectorPreviewPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
           this.m_detectorPreviewPanel.Name = "m_detectorPreviewPanel";
           this.m_detectorPreviewPanel.Size = new System.Drawing.Size(632, 320);
           this.m_detectorPreviewPanel.TabIndex = 2;
           // 
           // m_detectorPreviewMultiViewer
           // 
           this.m_detectorPreviewMultiViewer.AllowDrop = true;
           this.m_detectorPreviewMultiViewer.AVIFileName = ".avi";
           this.m_detectorPreviewMultiViewer.BackColorBottom = System.Drawing.SystemColors.InactiveCaptionText;
           this.m_detectorPreviewMultiViewer.BackColorBottomEnabled = false;
           this.m_detectorPreviewMultiViewer.DefaultMenu = false;
           this.m_detectorPreviewMultiViewer.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_detectorPreviewMultiViewer.ExportSize = new System.Drawing.Size(630, 318);
           this.m_detectorPreviewMultiViewer.FramesPerRotation = 10;
           vector3f1.X = 0F;
           vector3f1.Y = 0F;
           vector3f1.Z = 1F;
           this.m_detectorPreviewMultiViewer.LightDirection = vector3f1;
           this.m_detectorPreviewMultiViewer.Location = new System.Drawing.Point(0, 0);
           this.m_detectorPreviewMultiViewer.Name = "m_detectorPreviewMultiViewer";
           this.m_detectorPreviewMultiViewer.ShowCoordinateAxes = false;
           this.m_detectorPreviewMultiViewer.Size = new System.Drawing.Size(630, 318);
           this.m_detectorPreviewMultiViewer.SnapshotName = ".bmp";
           this.m_detectorPreviewMultiViewer.StereoEffect = 0.08F;
           this.m_detectorPreviewMultiViewer.Stereomodus = MultiViewerNETControl.eStereoMode.quadbuffer;
           this.m_detectorPreviewMultiViewer.TabIndex = 0;
           this.m_detectorPreviewMultiViewer.View = Declaration.eViews.KV;
           this.m_detectorPreviewMultiViewer.ViewType = MultiViewerRenderFrame.eViewType.ONE_VIEW;
           this.m_detectorPreviewMultiViewer.ZoomFactor = 0.01F;
           // 
           // m_slidingTabControl
           // 
           this.m_slidingTabControl.AutoScroll = true;
           this.m_slidingTabControl.BackColor = System.Drawing.Color.Transparent;
           this.m_slidingTabControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.m_slidingTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_slidingTabControl.ForeColor = System.Drawing.SystemColors.ControlText;
           this.m_slidingTabControl.Location = new System.Drawing.Point(0, 0);
           this.m_slidingTabControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
           this.m_slidingTabControl.Name = "m_slidingTabControl";
           this.m_slidingTabControl.SelectedItem = null;
           this.m_slidingTabControl.Size = new System.Drawing.Size(297, 617);
           this.m_slidingTabControl.TabIndex = 0;
           // 
           // m_MenuStrip
           // 
           this.m_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
           this.m_MenuStrip.Location = new System.Drawing.Point(0, 0);
           this.m_MenuStrip.Name = "m_MenuStrip";
           this.m_MenuStrip.Size = new System.Drawing.Size(939, 24);
           this.m_MenuStrip.TabIndex = 3;
           this.m_MenuStrip.Text = "menuStrip1";
           // 
           // fileToolStripMenuItem
           // 
           this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFileToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.saveProjectAsToolStripMenuItem});
           this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
           this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
           this.fileToolStripMenuItem.Text = "File";
           // 
           // loadFileToolStripMenuItem
           // 
           this.loadFileToolStripMenuItem.Name = "loadFileToolStripMenuItem";
           this.loadFileToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
           this.loadFileToolStripMenuItem.Text = "Load Project";
           // 
           // saveProjectToolStripMenuItem
           // 
           this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
           this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
           this.saveProjectToolStripMenuItem.Text = "SaveProject";
           // 
           // saveProjectAsToolStripMenuItem
           // 
           this.saveProjectAsToolStripMenuItem.Name = "saveProjectAsToolStripMenuItem";
           this.saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
           this.saveProjectAsToolStripMenuItem.Text = "Save Project As";
           // 
           // m_ToolStrip
           // 
           this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbLoadProject,
            this.m_tsbSaveProject,
            this.toolStripSeparator1,
            this.m_tsbStartProjection,
            this.m_tsbStopMakProjection});
           this.m_ToolStrip.Location = new System.Drawing.Point(0, 24);
           this.m_ToolStrip.Name = "m_ToolStrip";
           this.m_ToolStrip.Size = new System.Drawing.Size(939, 32);
           this.m_ToolStrip.TabIndex = 4;
           this.m_ToolStrip.Text = "toolStrip1";
           // 
           // m_tsbLoadProject
           // 
           this.m_tsbLoadProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
           this.m_tsbLoadProject.Image = global::XLabGUI.Properties.Resources.Settingslist_open;
           this.m_tsbLoadProject.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
           this.m_tsbLoadProject.ImageTransparentColor = System.Drawing.Color.Magenta;
           this.m_tsbLoadProject.Name = "m_tsbLoadProject";
           this.m_tsbLoadProject.Size = new System.Drawing.Size(29, 29);
           this.m_tsbLoadProject.Text = "Load Project";
           this.m_tsbLoadProject.Click += new System.EventHandler(this.m_tsbLoadProject_Click);
           // 
           // m_tsbSaveProject
           // 
           this.m_tsbSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
           this.m_tsbSaveProject.Image = global::XLabGUI.Properties.Resources.Settingslist_Save;
           this.m_tsbSaveProject.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
           this.m_tsbSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
           this.m_tsbSaveProject.Name = "m_tsbSaveProject";
           this.m_tsbSaveProject.Size = new System.Drawing.Size(29, 29);
           this.m_tsbSaveProject.Text = "Save Project";
           this.m_tsbSaveProject.Click += new System.EventHandler(this.m_tsbSaveProject_Click);
           // 
           // toolStripSeparator1
           // 
           this.toolStripSeparator1.Name = "toolStripSeparator1";
           this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
           // 
           // m_tsbStartProjection
           // 
           this.m_tsbStartProjection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
           this.m_tsbStartProjection.Image = global::XLabGUI.Properties.Resources.Liveview;
           this.m_tsbStartProjection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
           this.m_tsbStartProjection.ImageTransparentColor = System.Drawing.Color.Magenta;
           this.m_tsbStartProjection.Name = "m_tsbStartProjection";
           this.m_tsbStartProjection.Size = new System.Drawing.Size(29, 29);
           this.m_tsbStartProjection.Text = "Make Projections";
           this.m_tsbStartProjection.Click += new System.EventHandler(this.m_tsbStartProjection_Click);
           // 
           // m_tsbStopMakProjection
           // 
           this.m_tsbStopMakProjection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
           this.m_tsbStopMakProjection.Image = global::XLabGUI.Properties.Resources.Stop_25x25;
           this.m_tsbStopMakProjection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
           this.m_tsbStopMakProjection.ImageTransparentColor = System.Drawing.Color.Magenta;
           this.m_tsbStopMakProjection.Name = "m_tsbStopMakProjection";
           this.m_tsbStopMakProjection.Size = new System.Drawing.Size(29, 29);
           this.m_tsbStopMakProjection.Text = "Stop Make Projections";
           this.m_tsbStopMakProjection.Click += new System.EventHandler(this.m_tsbStopMakProjection_Click);
           // 
           // m_positionerForm
           // 
           this.m_positionerForm.AutoSize = true;
           this.m_positionerForm.ClientSize = new System.Drawing.Size(338, 267);
           this.m_positionerForm.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_positionerForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
           this.m_positionerForm.Location = new System.Drawing.Point(0, 0);
           this.m_positionerForm.Name = "m_positionerForm";
           this.m_positionerForm.ShowInTaskbar = false;
           this.m_positionerForm.Text = "Object Position";
           this.m_positionerForm.Visible = false;
           // 
           // m_trajectoryForm
           // 
           this.m_trajectoryForm.AutoSize = true;
           this.m_trajectoryForm.ClientSize = new System.Drawing.Size(338, 267);
           this.m_trajectoryForm.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_trajectoryForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
           this.m_trajectoryForm.Location = new System.Drawing.Point(0, 0);
           this.m_trajectoryForm.Name = "m_trajectoryForm";
           this.m_trajectoryForm.ShowInTaskbar = false;
           this.m_trajectoryForm.Text = "Trajectory Position";
           this.m_trajectoryForm.Visible = false;
           // 
           // m_rotatorForm
           // 
           this.m_rotatorForm.ClientSize = new System.Drawing.Size(338, 138);
           this.m_rotatorForm.Dock = System.Windows.Forms.DockStyle.Fill;
           this.m_rotatorForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
           this.m_rotatorForm.Location = new System.Drawing.Point(0, 0);
           this.m_rotatorForm.Name = "m_rotatorForm";
           this.m_rotatorForm.ShowInTaskbar = false;
           this.m_rotatorForm.Text = "Object Rotation";
           this.m_rotatorForm.Visible = false;
           // 
           // m_facilityManager
           // 
           this.m_facilityManager.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.ON;
           vector3F16.X = 200F;
           vector3F16.Y = 250F;
           vector3F16.Z = 50F;
           this.m_facilityManager.DetectorDimensions = vector3F16;
           this.m_facilityManager.DetectorLimits = null;
           this.m_facilityManager.DetectorLocked = true;
           vector3F17.X = 0F;
           vector3F17.Y = 0F;
           vector3F17.Z = 0F;
           this.m_facilityManager.DetectorPosition = vector3F17;
           this.m_facilityManager.InitMode = false;
           this.m_facilityManager.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
           this.m_facilityManager.Location = new System.Drawing.Point(0, 0);
           this.m_facilityManager.Name = "m_facilityManager";
           vector3F18.X = 100F;
           vector3F18.Y = 100F;
           vector3F18.Z = 100F;
           this.m_facilityManager.ObjectDimensions = vector3F18;
           this.m_facilityManager.ObjectLimits = null;
           this.m_facilityManager.ObjectLocked = false;
           vector3F19.X = 0F;
           vector3F19.Y = 0F;
           vector3F19.Z = 0F;
           this.m_facilityManager.ObjectPosition = vector3F19;
           this.m_facilityManager.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
           this.m_facilityManager.Size = new System.Drawing.Size(150, 150);
           vector3F20.X = 100F;
           vector3F20.Y = 200F;
           vector3F20.Z = 150F;
           this.m_facilityManager.SourceDimensions = vector3F20;
           this.m_facilityManager.SourceLimits = null;
           this.m_facilityManager.SourceLocked = true;
           vector3F21.X = 0F;
           vector3F21.Y = 0F;
           vector3F21.Z = 0F;
           this.m_facilityManager.SourcePosition = vector3F21;
           this.m_facilityManager.TabIndex = 0;
           this.m_facilityManager.TrajectoryLimits = null;
           this.m_facilityManager.TrajectoryLocked = false;
           vector3F22.X = 0F;
           vector3F22.Y = 0F;
           vector3F22.Z = 0F;
           this.m_facilityManager.TrajectoryPosition = vector3F22;
           this.m_facilityManager.ApertureAngleChanged += new XLabGUI.FacilityOverview.Facility.ApertureAngleChangedEventHandler(this.facilityManager_ApertureAngleChanged);
           this.m_facilityManager.PositionChanged += new XLabGUI.FacilityOverview.Facility.PositionChangedEventHandler(this.facilityManager_PositionChanged);
           // 
           // m_objectPositioner
           // 
           this.m_objectPositioner.AutoSize = true;
           this.m_objectPositioner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.m_objectPositioner.Limits = null;
           this.m_objectPositioner.Location = new System.Drawing.Point(0, 0);
           this.m_objectPositioner.Name = "m_objectPositioner";
           this.m_objectPositioner.ObjectType = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
           vector3F23.X = 0F;
           vector3F23.Y = 0F;
           vector3F23.Z = 0F;
           this.m_objectPositioner.Position = vector3F23;
           this.m_objectPositioner.Size = new System.Drawing.Size(236, 178);
           this.m_objectPositioner.TabIndex = 0;
           // 
           // m_objectRotator
           // 
           this.m_objectRotator.AnglePrecision = 2;
           this.m_objectRotator.AutoSize = true;
           this.m_objectRotator.Location = new System.Drawing.Point(0, 0);
           this.m_objectRotator.Name = "m_objectRotator";
           this.m_objectRotator.Size = new System.Drawing.Size(200, 138);
           this.m_objectRotator.TabIndex = 0;
           this.m_objectRotator.XRotation = 0;
           this.m_objectRotator.YRotation = 0;
           this.m_objectRotator.ZRotation = 0;
           // 
           // FacilityOverview
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.AutoSize = true;
           this.ClientSize = new System.Drawing.Size(939, 641);
           this.Controls.Add(this.m_ToolStrip);
           this.Controls.Add(this.m_splitContainer);
           this.Controls.Add(this.m_MenuStrip);
           this.Name = "FacilityOverview";
           this.Text = "Lab Overview";
           this.Load += new System.EventHandler(this.FacilityOverview_Load);
           this.m_splitContainer.Panel1.ResumeLayout(false);
           this.m_splitContainer.Panel2.ResumeLayout(false);
           this.m_splitContainer.ResumeLayout(false);
           this.m_tableLayoutPanel.ResumeLayout(false);
           this.m_tableLayoutPanel.PerformLayout();
           this.m_facilityControl1Panel.ResumeLayout(false);
           this.m_facilityControl2Panel.ResumeLayout(false);
           this.m_detectorPreviewPanel.ResumeLayout(false);
           this.m_MenuStrip.ResumeLayout(false);
           this.m_MenuStrip.PerformLayout();
           this.m_ToolStrip.ResumeLayout(false);
           this.m_ToolStrip.PerformLayout();
           this.ResumeLayout(false);
           this.PerformLayout();

        }

        /// <summary>
        /// The order matters: controls, then axis factor, view registration, event wiring, limits,
        /// preview mesh, model sync, message subscriptions, and finally the initial button states.
        /// </summary>
        public FacilityOverview()
        {
            this.InitializeComponent();
            // Must be set before SetLimits and RecalcDetectorPreview below, which divide by it.
            m_fAxisUnits = ProgramSettings.GetInstance().AxisFactor;
 
            // Registers the side view under "LTR" and the top view under "TOP" with the manager.
            this.m_facilityManager["LTR"] = this.m_facilityControl1;
            // The same manager then drives both views, so a change of one position is seen in
            // both.
            this.m_facilityManager["TOP"] = this.m_facilityControl2;
            // The trajectory is chosen as the manager's origin object; what that does is inside
            // the FacilityManager.
            this.m_facilityManager.OriginObject = eFacilityObjectType.TRAJECTORY;

            // The form's own positioner replaces the one built in InitializeComponent, so the
            // handler is attached to the instance the user edits.
            this.m_objectPositioner = this.m_positionerForm.Positioner;
            // This handler forwards typed object positions to the manager.
            this.m_objectPositioner.PositionChanged += new PositionChangedEventHandler(this.m_objectPositioner_PositionChanged);

            // The rotator form's instance replaces the one built in InitializeComponent, so
            // rotation edits reach m_objectRotator_RotationChanged.
            this.m_objectRotator = this.m_rotatorForm.Rotator;
            this.m_objectRotator.RotationChanged += new RotationChangedEventHandler(this.m_objectRotator_RotationChanged);

            // The trajectory positioner feeds m_trajectoryPositioner_PositionChanged, which moves
            // phantom, trajectory, source and detector together.
            this.m_trajectoryPositioner = this.m_trajectoryForm.Positioner;
            this.m_trajectoryPositioner.PositionChanged += new PositionChangedEventHandler(this.m_trajectoryPositioner_PositionChanged);
            
            // Limits are given as min and max per axis in X, Y, Z order; the detector gets the
            // widest X and Y range.
            Limits3F sourceLimits = new Limits3F(-1000, 1000, -1000, 1000, -3000, 3000);
            Limits3F detectorLimits = new Limits3F(-2000, 2000, -2000, 2000, -3000, 3000);
            Limits3F objectLimits = new Limits3F(-1000, 1000, -500, 500, -1000, 1000);
            Limits3F trajectoryLimits = new Limits3F(-1000, 1000, -500, 500, -1000, 1000);           
            // The same objectLimits instance is handed to both the object positioner and the
            // manager.
            this.m_objectPositioner.Limits = objectLimits;
            this.m_facilityManager.SourceLimits = sourceLimits;
            this.m_facilityManager.DetectorLimits = detectorLimits;
            this.m_facilityManager.ObjectLimits = objectLimits;
            this.m_facilityManager.TrajectoryLimits = trajectoryLimits;

            // Putting the preview in slot 4 of the shared list ties it to the shared
            // MultiMultiView instance.
            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[4] = m_detectorPreviewMultiViewer;

            // These initial projection and camera values are replaced by RecalcDetectorPreview at
            // the end of the constructor.
            m_detectorPreviewMultiViewer.SetProjectionPerspectiveRH(1, 1, 1500);
            // Further camera and display settings for the preview: axes hidden, a label in the
            // top-left corner, a grid and the same background colour as the facility views.
            m_detectorPreviewMultiViewer.SetViewPosition(0, 0, -20, 0, 45);
            m_detectorPreviewMultiViewer.ShowCoordinateAxes = false;
            m_detectorPreviewMultiViewer.View = Declaration.eViews.KV;
            m_detectorPreviewMultiViewer.SetForegroundTextTL("Detector Preview", System.Drawing.Color.Black);
            m_detectorPreviewMultiViewer.ShowGrid();
            m_detectorPreviewMultiViewer.BackColor = System.Drawing.Color.LightSteelBlue;
            m_detectorPreviewMultiViewer.ViewType = MultiViewerRenderFrame.eViewType.ONE_VIEW;

            // The detector cuboid must exist before RecalcDetectorPreview, which transforms it.
            m_objectDetector = m_detectorPreviewMultiViewer.Add(
                MultiViewerNETControl.MeshBuilder.BuildCuboid(
                    new MultiViewerNETControl.Vector3f(0, 0, 0),
                    new MultiViewerNETControl.Vector3f(1, 1, 1)));
            // The detector cuboid is made visible in the preview.
            m_objectDetector.attribute.Visible = true;

            // SetLimits reads the source and detector Z positions to fix the trajectory Z range,
            // and RecalcDetectorPreview then fits the preview camera to the detector.
            SetLimits();
            RecalcDetectorPreview();

            // After a project load, ProjectLoaded recomputes limits and markers from the new
            // model.
            Messenger.getInstance().Register(this, new MessageAbo(ProjectLoaded), "XLab_ProjectLoaded");
            // File → Load sends DISABLE_MENU; ProjectChanged comes last, so Save follows the project
            Messenger.getInstance().Register(this, new MessageAbo(DisableAllButtons), "DISABLE_MENU");
            Messenger.getInstance().Register(this, new MessageAbo(ProjectChanged), "DISABLE_MENU");
            // PROJECT_CHANGED toggles only the Save toolbar button; the Save menu item follows
            // DISABLE_MENU through ProjectChanged.
            Messenger.getInstance().Register(this, new MessageAbo(SetSaveButton), "PROJECT_CHANGED");
            // The property panel announces itself with this message, which is one of two ways
            // m_objectControl gets set.
            Messenger.getInstance().Register(this, new MessageAbo(GetPopertyPanel), "PROPERTYPANEL_CREATED");
            
            //if this ToolBox is created because of a reset, the buttons needs to get an update.
            this.DisableAllButtons(null, true);
            // Net result: Load enabled; Save, Start and Stop disabled; the Save menu item enabled.
            this.ProjectChanged(null, true);
            // Save starts disabled until a PROJECT_CHANGED or DISABLE_MENU message turns it on.
            m_tsbSaveProject.Enabled = false;
            // Fills both views and the preview from the current model before the panel is first
            // shown.
            ResetPoints();
        }
        #region MessageHandling
        /// <summary>
        /// Called by the Messenger for PROPERTYPANEL_CREATED; on success the phantom meshes are
        /// switched to X-ray render mode at once.
        /// </summary>
        protected void GetPopertyPanel(object sender, object rgs)
        {
            try
            {
                // Only an XLabProperties sender supplies the object control; other senders are
                // ignored.
                XLabProperties pp = sender as XLabProperties;
                if (pp != null)
                {
                    m_objectControl = pp.GetObjectControl();
                    if (m_objectControl != null)
                    {
                        SetXRayRenderMode();
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(exc, LogType.ERROR);
            }
        }

        /// <summary>
        /// Get the PropertyGrid-control from the XLab-Application.
        /// Nedded for a ProjectLoad, when the Facilittyoverview is generated by the user.
        /// </summary>
        protected void GetPropertyControl()
        {
            // Searches the running applications for an XLab panel; ResetPoints calls this when
            // m_objectControl is still null.
            RessourceManager rsm = base.XRayOfficeRessourceManager;
            Dictionary<string, XRayOfficeCore.Application> apList = rsm.Applications;
            XLab xlab;

            // Every XLab application is checked and the last one found wins. With none,
            // m_objectControl stays as it was.
            foreach (KeyValuePair<string, XRayOfficeCore.Application> ap in apList)
            {
                // The cast is attempted twice, once to test and once to assign.
                if ((ap.Value.AppPanel as XLab) != null)
                {
                    xlab = (ap.Value.AppPanel as XLab);
                    // A non-null XLab panel may still return null here, in which case ResetPoints
                    // skips the render.
                    this.m_objectControl = xlab.GetObjectControl;
                }
            }
        }
        #endregion
        /// <summary>
        /// Fits the preview camera and detector cuboid to the model; all lengths are divided by
        /// m_fAxisUnits but, unlike the facility views, not multiplied by 10.
        /// </summary>
        private void RecalcDetectorPreview()
        {
            DetectorBase da = DetectorClass.GetInstance();
            SourceClass sc = Source.GetInstance();
            // Source-to-detector distance along Z. Example: source Z 500, detector Z -100 and
            // m_fAxisUnits 1 give detectorSDD 600.
            double detectorDist = Source.GetInstance().TranslZDir / m_fAxisUnits;
            double detectorZ = DetectorClass.GetInstance().TranslZ / m_fAxisUnits;

            double detectorSDD = detectorDist - detectorZ;

            // Only the width sets the angle; the height is used just for the cuboid scale.
            double detectorX = DetectorClass.GetInstance().Width / m_fAxisUnits;
            double detectorY = DetectorClass.GetInstance().Height / m_fAxisUnits;

            // Full detector angle in radians, widened by 1.1 and then tripled. Example: width 200
            // and SDD 100 give atan(1) * 2 * 1.1 * 3, about 5.18. SDD 0 makes the argument
            // infinite, giving 3.3 * PI.
            double theta = System.Math.Atan((detectorX / 2) / detectorSDD) * 2 * 1.1 * 3;

            // Starting from identity keeps each recalculation independent of the previous scale
            // and translation.
            m_objectDetector.attribute.Transform_SetIdentity();
            // The cuboid was built as a 1x1x1 box, so scaling by width and height gives it the
            // detector size with zero depth.
            m_objectDetector.attribute.Transform_Scale(new MultiViewerNETControl.Vector3f(detectorX, detectorY, 0));
            // Moves the cuboid to the detector translation after scaling, so its centre lands on
            // the detector position.
            m_objectDetector.attribute.Transform_Translate(new MultiViewerNETControl.Vector3f(DetectorClass.GetInstance().TranslX / m_fAxisUnits, DetectorClass.GetInstance().TranslY / m_fAxisUnits, DetectorClass.GetInstance().TranslZ / m_fAxisUnits));

            // The widened angle from above is handed to the preview's perspective setup with the
            // fixed values 0.1 and 1000.
            m_detectorPreviewMultiViewer.SetProjectionPerspectiveRH((double)(theta), 0.1, 1000);            
            // The camera is placed at the negated source translation, in axis units.
            m_detectorPreviewMultiViewer.SetViewPosition(
                (float)(-sc.TranslXDir) / m_fAxisUnits,
                (float)(-sc.TranslYDir) / m_fAxisUnits, 
                (float)(-sc.TranslZDir) / m_fAxisUnits, 0, 0);
        }

        /// <summary>
        /// Sets Utils.FocusDetectorDistance and the trajectory positioner's limits and start value
        /// from the source and detector. Called from the constructor and ProjectLoaded, in both
        /// cases before ResetPoints.
        /// </summary>
        private void SetLimits()
        {
            try
            {
                DetectorBase da = DetectorClass.GetInstance();
                SourceClass sc = Source.GetInstance();
                // Source minus detector Z, times 10, in axis units. Example: source Z 500,
                // detector Z -100 and m_fAxisUnits 1 give 6000.
                Utils.FocusDetectorDistance = sc.TranslZDir * 10 / m_fAxisUnits - da.TranslZ * 10 / m_fAxisUnits;
                // The positioner reports each value set here; InitMode keeps that from the project.
                m_facilityManager.InitMode = true;
                // X spans ±detector width, Y ±detector height, and Z runs from 0 to the
                // source-detector distance in model units. Example: width 200, height 150,
                // distance 6000 and m_fAxisUnits 1 give X ±200, Y ±150, Z 0 to 600.
                m_trajectoryPositioner.Limits = new Limits3F(
                    -(float)da.Width, (float)da.Width, -(float)da.Height, (float)da.Height, 0, (float)Utils.FocusDetectorDistance / 10 * m_fAxisUnits);
                // X and Y start from the phantom translation, Z from the absolute source Z, all
                // rounded to 2 decimals.
                m_trajectoryPositioner.SetPosition(new Vector3F(
                    (float)System.Math.Round(PhantomClass.GetInstance().TranslX, 2),
                    (float)System.Math.Round(PhantomClass.GetInstance().TranslY, 2),
                    (float)System.Math.Round(System.Math.Abs(Source.GetInstance().TranslZDir),2)));
                // InitMode is cleared only when no exception occurred; if one is thrown above, it
                // stays true.
                m_facilityManager.InitMode = false;
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the constructor and ProjectLoaded
                // continue with the old limits.
                Logger.getInstance().Write("Error in FacillityOverview.SetLimits: " + exc.Message,LogType.ERROR);
            }
        }

        /// <summary>
        /// Any property change rebuilds every marker and the preview from the model.
        /// </summary>
        private void ObjectControl_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            ResetPoints();
        }

        /// <summary>
        /// When a Project is currently loading
        /// There is no need for any function, which can only handle object, with existing points.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        private void ProjectLoading(object sender, object info)
        {
            // Refreshes the preview camera only; the markers are left for ProjectLoaded.
            RecalcDetectorPreview();
            this.saveProjectAsToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// SetLimits runs first, so the trajectory positioner already has the new range when
        /// ResetPoints rereads the model.
        /// </summary>
        private void ProjectLoaded(object sender, object e)
        {
            
            SetLimits();
            ResetPoints();            
        }

        /// <summary>
        /// Bounding box of all phantom compositions, taken from the mesh at index 4 of each CSG
        /// node; empty phantoms get a fixed fallback box.
        /// </summary>
        private void GetBoundingBox(out Vector3F minVector, out Vector3F maxVector)
        {
            // Min starts at MaxValue and max at MinValue, so the first composition sets both
            // bounds.
            double lbbX = Double.MaxValue;
            double ubbX = Double.MinValue;
            double lbbY = Double.MaxValue;
            double ubbY = Double.MinValue;
            double lbbZ = Double.MaxValue;
            double ubbZ = Double.MinValue;
            bool isEmpty = true;
            // Absorbers are walked in list order, and each contributes every composition it holds.
            foreach (AbsorberClass composition in PhantomClass.GetInstance().AbsorberList)
            {
                foreach (CompositionClass composit in composition.Composition)
                {                    
                    // Each composition is expected to hold a CSGNodeSubtractionBase at mesh index
                    // 4. Any other type throws an InvalidCastException here.
                    MultiViewerNETControl.Vector3f min = ((MultiViewerNETControl.CSGNodeSubtractionBase)composit.CSGNodeRef.Meshes[4]).GetLBB0();
                    MultiViewerNETControl.Vector3f max = ((MultiViewerNETControl.CSGNodeSubtractionBase)composit.CSGNodeRef.Meshes[4]).GetLBB1();
                    // Min and max are kept per axis. Example: compositions spanning X -3 to 2 and
                    // 1 to 8 give lbbX -3 and ubbX 8.
                    lbbX = Math.Min(lbbX, min.x);
                    ubbX = Math.Max(ubbX, max.x);
                    lbbY = Math.Min(lbbY, min.y);
                    ubbY = Math.Max(ubbY, max.y);
                    lbbZ = Math.Min(lbbZ, min.z);
                    ubbZ = Math.Max(ubbZ, max.z);

                    isEmpty = false;
                }
            }
            // With no compositions, a 10-unit cube around the origin is used instead of the
            // untouched MaxValue/MinValue bounds.
            if (isEmpty)
            {
                lbbX = -5;
                ubbX = 5;
                lbbY = -5;
                ubbY = 5;
                lbbZ = -5;
                ubbZ = 5;
            }
            // Bounds are narrowed from double to float only at the end.
            minVector = new Vector3F((float)lbbX, (float)lbbY, (float)lbbZ);
            maxVector = new Vector3F((float)ubbX, (float)ubbY, (float)ubbZ);
        }

        /// <summary>
        /// Rebuilds every facility marker, the rotator values, the aperture angle and the detector
        /// preview from the model. Each change handler calls it last, so the views always end up
        /// showing the stored model values.
        /// </summary>
        private void ResetPoints()
        {
            // The phantom is switched to X-ray mode and rendered before its mesh bounds are read
            // below.
            SetXRayRenderMode();
                // m_objectControl is looked up only when missing; if it is still null, the render
                // is skipped but the markers are still updated.
                if (m_objectControl == null)
                {
                    GetPropertyControl();
                }
                if (m_objectControl != null)
                {
                    m_objectControl.RenderPhantom();
                }
            // All view positions and sizes are assigned between InitMode true and false.
            m_facilityManager.InitMode = true;
            // View coordinates are model values times 10 divided by m_fAxisUnits. Example: source
            // X 25 with m_fAxisUnits 1 becomes 250.
            m_facilityManager.SourcePosition = new Vector3F(
                (float)Source.GetInstance().TranslXDir * 10 / m_fAxisUnits,
                (float)Source.GetInstance().TranslYDir * 10 / m_fAxisUnits,
                (float)Source.GetInstance().TranslZDir * 10 / m_fAxisUnits);
            // The trajectory marker uses the rotation-axis position. Example: RotationAxisPosX 12
            // with m_fAxisUnits 1 gives 120.
            m_facilityManager.TrajectoryPosition = new Vector3F(
                (float)TrajectoryClass.GetInstance().RotationAxisPosX * 10 /m_fAxisUnits,
            (float)TrajectoryClass.GetInstance().RotationAxisPosY * 10 / m_fAxisUnits,
            (float)TrajectoryClass.GetInstance().RotationAxisPosZ * 10 / m_fAxisUnits);
            Vector3F min, max;
            // The object marker comes from the mesh bounds rather than the phantom translation,
            // which is why the object case in facilityManager_PositionChanged applies only deltas.
            GetBoundingBox(out min, out max);
            // The object marker sits at the bounding-box centre. Example: min (-5,-5,-5) and max
            // (5,5,5) with m_fAxisUnits 1 put it at (0,0,0).
            m_facilityManager.ObjectPosition = new Vector3F(
                (float)(min.X + max.X) / 2 * 10 / m_fAxisUnits,
                 (float)(min.Y + max.Y) / 2 * 10/m_fAxisUnits,
                 (float)(min.Z + max.Z) / 2 * 10/m_fAxisUnits);
            // Each size is kept at least 1, so a flat or zero-extent box still gets a visible
            // marker. The empty-phantom fallback of ±5 gives 10 * 10 / m_fAxisUnits, which is 100
            // when m_fAxisUnits is 1.
            m_facilityManager.ObjectDimensions = new Vector3F(
                (float)System.Math.Max(1, Math.Abs(max.X - min.X) * 10 / m_fAxisUnits),
                (float)System.Math.Max(1, (Math.Abs(max.Y - min.Y)) * 10/m_fAxisUnits),
                (float)System.Math.Max(1, (Math.Abs(max.Z - min.Z)) * 10/m_fAxisUnits));
            // The detector marker uses its translation on all three axes, scaled like the source.
            m_facilityManager.DetectorPosition = new Vector3F(
                (float)DetectorClass.GetInstance().TranslX * 10 / m_fAxisUnits,
                (float)DetectorClass.GetInstance().TranslY * 10 / m_fAxisUnits,
            (float)DetectorClass.GetInstance().TranslZ * 10/m_fAxisUnits);
            // The drawn detector height is stretched by 1.25; depth keeps the manager's current Z.
            // Example: height 200 with m_fAxisUnits 1 gives 2500.
            m_facilityManager.DetectorDimensions = new Vector3F(
                (float)DetectorClass.GetInstance().Width * 10 / m_fAxisUnits,
            (float)DetectorClass.GetInstance().Height * 10 / m_fAxisUnits * 1.25f, m_facilityManager.DetectorDimensions.Z);
            // Cleared before the rotator and preview updates, which do not go through the manager.
            m_facilityManager.InitMode = false;
            // The rotator mirrors the phantom's stored rotation on all three axes.
            m_objectRotator.XRotation = PhantomClass.GetInstance().RotX;
            m_objectRotator.YRotation = PhantomClass.GetInstance().RotY;
            m_objectRotator.ZRotation = PhantomClass.GetInstance().RotZ;

            // Source-detector distance in axis units, rounded to 2 decimals and taken as absolute,
            // so the order of source and detector along Z does not matter.
            double z = System.Math.Round(System.Math.Abs((Source.GetInstance().TranslZDir / m_fAxisUnits) - (DetectorClass.GetInstance().TranslZ / m_fAxisUnits)), 2);
            // Full opening angle in degrees, 2*atan(H/2/z) converted by 180/PI. Example: height
            // 200 and z 100 give atan(1) = PI/4, so 90 degrees. With z = 0 the double division
            // yields infinity and the result is 180; with height 0 as well it is NaN.
            Utils.ApertureAngle = System.Math.Atan(0.5 * ((DetectorClass.GetInstance().Height / m_fAxisUnits) / z)) / System.Math.PI * 360;

            RecalcDetectorPreview();                
            m_detectorPreviewMultiViewer.redraw();
        }

        /// <summary>
        /// Aperture angle changes from the manager are received but not acted on.
        /// </summary>
        private void facilityManager_ApertureAngleChanged(object sender, ApertureAngleChangedEventArgs e)
        {
        }

        /// <summary>
        /// Maps a dragged marker back to the model by dividing view coordinates by 10 and
        /// m_fAxisUnits, the inverse of ResetPoints. Example: source X 250 in the view with
        /// m_fAxisUnits 1 becomes 25. Unknown object types fall through with no change.
        /// </summary>
        private void facilityManager_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            switch (e.ObjectType)
            {
                case eFacilityObjectType.SOURCE:
                    {
                        // Each axis is written only when Utils.EqualsD reports a difference, and
                        // it is rounded to POSITION_PRECISION decimals.
                        if (!Utils.EqualsD(Source.GetInstance().TranslXDir, e.NewPosition.X / 10 / m_fAxisUnits))
                        {
                            // The float position is widened to double before rounding; rounding to
                            // 3 decimals turns 25.00049 into 25.
                            Source.GetInstance().TranslXDir = System.Math.Round((double)(e.NewPosition.X / 10 / m_fAxisUnits),POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(Source.GetInstance().TranslYDir, e.NewPosition.Y / 10 / m_fAxisUnits))
                        {
                            Source.GetInstance().TranslYDir = System.Math.Round((double)(e.NewPosition.Y / 10 / m_fAxisUnits),POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(Source.GetInstance().TranslZDir, e.NewPosition.Z / 10 / m_fAxisUnits))
                        {
                            Source.GetInstance().TranslZDir = System.Math.Round((double)(e.NewPosition.Z / 10 / m_fAxisUnits),POSITION_PRECISION);
                        }

                        // Without an object control, the model is still changed, but the project
                        // is not marked changed and the view is not refreshed.
                        if (m_objectControl != null)
                        {
                            // Only this branch and the detector branch call RefreshAll before
                            // rendering.
                            XLabXmlIOController.GetInstance().SetProjectChanged(true);
                            m_objectControl.RefreshAll();
                            m_objectControl.RenderPhantom();
                            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                            // ResetPoints reads the model back into every view, so the rounded
                            // values replace the dragged ones.
                            ResetPoints();
                        }
                        break;
                    }
                case eFacilityObjectType.OBJECT:
                    {
                        // The view shows the object at its bounding-box centre, not at the phantom
                        // translation, so only the drag delta is added to the phantom. Writing the
                        // absolute view position back would move the phantom by the offset between
                        // its origin and that centre.
                        if (!Utils.EqualsD(0.0, ((e.NewPosition.X - e.OldPosition.X) / 10 / m_fAxisUnits)))
                        {
                            PhantomClass.GetInstance().TranslX += System.Math.Round((e.NewPosition.X - e.OldPosition.X) / 10 / m_fAxisUnits,POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(0.0, ((e.NewPosition.Y - e.OldPosition.Y) / 10 / m_fAxisUnits)))
                        {
                            PhantomClass.GetInstance().TranslY += System.Math.Round((e.NewPosition.Y - e.OldPosition.Y) / 10 / m_fAxisUnits,POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(0.0, ((e.NewPosition.Z - e.OldPosition.Z)  / 10 / m_fAxisUnits)))
                        {
                            PhantomClass.GetInstance().TranslZ += System.Math.Round((e.NewPosition.Z - e.OldPosition.Z)  / 10 / m_fAxisUnits,POSITION_PRECISION);
                        }

                        if (m_objectControl != null)
                        {
                            XLabXmlIOController.GetInstance().SetProjectChanged(true);
                            m_objectControl.RenderPhantom();
                            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                            ResetPoints();
                        }
                        break;
                    }
                case eFacilityObjectType.TRAJECTORY:
                    {
                        if (!Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosX, e.NewPosition.X / m_fAxisUnits))
                        {
                            // The stored value is divided by 10 and m_fAxisUnits like the other
                            // axes, so a marker at 120 with m_fAxisUnits 1 is written as 12.
                            TrajectoryClass.GetInstance().RotationAxisPosX = System.Math.Round((double)(e.NewPosition.X / 10 / m_fAxisUnits),POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosY, e.NewPosition.Y / 10 / m_fAxisUnits))
                        {
                            TrajectoryClass.GetInstance().RotationAxisPosY = System.Math.Round((double)(e.NewPosition.Y / 10 / m_fAxisUnits), POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosZ, e.NewPosition.Z / 10 / m_fAxisUnits))
                        {
                            TrajectoryClass.GetInstance().RotationAxisPosZ = System.Math.Round((double)(e.NewPosition.Z / 10 / m_fAxisUnits), POSITION_PRECISION); ;
                        }

                        if (m_objectControl != null)
                        {
                            XLabXmlIOController.GetInstance().SetProjectChanged(true);
                            m_objectControl.RenderPhantom();
                            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                            ResetPoints();
                        }
                        break;
                    }
                case eFacilityObjectType.DETECTOR:
                    {
                        if (!Utils.EqualsD(DetectorClass.GetInstance().TranslX, e.NewPosition.X / 10 / m_fAxisUnits))
                        {
                            // Detector translation is written per axis and rounded like the
                            // source.
                            DetectorClass.GetInstance().TranslX = System.Math.Round((e.NewPosition.X / 10 / m_fAxisUnits), POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(DetectorClass.GetInstance().TranslY, e.NewPosition.Y / 10 / m_fAxisUnits))
                        {
                            DetectorClass.GetInstance().TranslY = System.Math.Round((e.NewPosition.Y / 10 / m_fAxisUnits), POSITION_PRECISION);
                        }
                        if (!Utils.EqualsD(DetectorClass.GetInstance().TranslZ, e.NewPosition.Z / 10 / m_fAxisUnits))
                        {
                            DetectorClass.GetInstance().TranslZ = System.Math.Round((e.NewPosition.Z / 10 / m_fAxisUnits), POSITION_PRECISION);
                        }

                        if (m_objectControl != null)
                        {
                            XLabXmlIOController.GetInstance().SetProjectChanged(true);
                            // Source and detector moves also call RefreshAll; object and
                            // trajectory moves only re-render.
                            m_objectControl.RefreshAll();
                            m_objectControl.RenderPhantom();
                            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                            ResetPoints();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The positioner's Vector3F is assigned to the manager as it is.
        /// </summary>
        private void m_objectPositioner_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // The new position is passed on unconverted.
            m_facilityManager.ObjectPosition = e.NewPosition;
        }

        /// <summary>
        /// SetLimits raises InitMode around its SetPosition call, so this return keeps that
        /// programmatic update from being written back to the model.
        /// </summary>
        private void m_trajectoryPositioner_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            if (m_facilityManager.InitMode)
                return;
            // As SetLimits shows them: X/Y the rotation axis with the object, Z the source (the detector keeps its distance).
            TrajectoryClass.GetInstance().RotationAxisPosX = PhantomClass.GetInstance().TranslX = System.Math.Round(e.NewPosition.X, POSITION_PRECISION);
            TrajectoryClass.GetInstance().RotationAxisPosY = PhantomClass.GetInstance().TranslY = System.Math.Round(e.NewPosition.Y, POSITION_PRECISION);
            // Must run before the source Z is overwritten, because it reads the old source Z.
            // Example: source Z 500, detector Z -100, new Z 600 give detector Z 0, so the 600 gap
            // stays the same.
            DetectorClass.GetInstance().TranslZ = System.Math.Round(e.NewPosition.Z - (Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ), POSITION_PRECISION);
            // The typed position is taken as model units directly, without the /10 view
            // conversion.
            Source.GetInstance().TranslZDir = System.Math.Round(e.NewPosition.Z, POSITION_PRECISION);
            // Unlike the other handlers, this one marks the project changed and calls ResetPoints
            // even when m_objectControl is null.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            ResetPoints();
        }

        /// <summary>
        /// Writes one rotation axis to the phantom; unknown axes skip the switch but still reach
        /// the refresh below.
        /// </summary>
        private void m_objectRotator_RotationChanged(object sender, RotationChangedEventArgs e)
        {
            switch (e.RotationAxis)
            {
                case RotationChangedEventArgs.Axis.X:
                    // Only the changed axis is written, rounded to ANGLE_PRECISION (4) decimals;
                    // the other two keep their values.
                    PhantomClass.GetInstance().RotX = System.Math.Round(e.NewRotation, ANGLE_PRECISION);
                    break;
                case RotationChangedEventArgs.Axis.Y:
                    PhantomClass.GetInstance().RotY = System.Math.Round(e.NewRotation, ANGLE_PRECISION);
                    break;
                case RotationChangedEventArgs.Axis.Z:
                    PhantomClass.GetInstance().RotZ = System.Math.Round(e.NewRotation, ANGLE_PRECISION);
                    break;
            }
            if (m_objectControl != null)
            {
                XLabXmlIOController.GetInstance().SetProjectChanged(true);
                // Refreshes the property grid first, so it shows the rounded rotation before the
                // phantom is re-rendered.
                m_objectControl.RefreshPropertygrid(null, null); 
                m_objectControl.RenderPhantom();
                XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                ResetPoints();
            }
        }
        /// <summary>
        /// Needed for implementation from Panel in GUI.dll
        /// </summary>
        public override ToolStrip ToolStrip
        {
            get { return this.m_ToolStrip; }
        }


        /// <summary>
        /// Needed for implementation from Panel in GUI.dll
        /// </summary>
        public override MenuStrip MenuStrip
        {
            get { return this.m_MenuStrip; }
        }

        /// <summary>
        /// Called by the Messenger for DISABLE_MENU and once by the constructor; a true payload
        /// enables both the Save button and the Save menu item.
        /// </summary>
        protected void ProjectChanged(Object sender, Object e)
        {
            try
            {
                // A payload other than a boxed bool throws here, and the exception is swallowed,
                // leaving both items unchanged.
                bool boolVal = (bool)e;
                this.m_tsbSaveProject.Enabled = boolVal;
                this.saveProjectToolStripMenuItem.Enabled = boolVal;
            }
            catch(Exception){}
        }

        /// <summary>
        /// Called for PROJECT_CHANGED; conversion failures are logged and leave the button as it
        /// was.
        /// </summary>
        protected void SetSaveButton(Object sender, Object tt)
        {
            try
            {
                // Convert.ToBoolean also accepts strings such as "True" and numbers; a null
                // payload gives false.
                bool set = Convert.ToBoolean(tt); 
                this.m_tsbSaveProject.Enabled = set;
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(
                     "FacilityOverview.SetSaveButton Error: " + exc.Message,
                     LogType.ERROR);
            }
        }

        /// <summary>
        /// Shares the DISABLE_MENU message with ProjectChanged, so both Save states are set on the
        /// same message.
        /// </summary>
        protected void DisableAllButtons(Object sender, Object tt)
        {
            // The payload must be a boxed bool; anything else throws to the caller. True enables
            // only Load; false disables Load and enables the other three.
            bool b = (bool)tt;
            m_tsbLoadProject.Enabled = b;
            m_tsbSaveProject.Enabled = !b;
            m_tsbStartProjection.Enabled = !b;
            m_tsbStopMakProjection.Enabled = !b;
        }
        /// <summary>
        /// Loading goes through the controller's singleton; the panel learns of the result only
        /// through the XLab_ProjectLoaded message.
        /// </summary>
        private void m_tsbLoadProject_Click(System.Object sender, System.EventArgs e)
        {
            XLabXmlIOController.GetInstance().LoadFile();
        }

        /// <summary>
        /// Saving is delegated to the controller's singleton; the toolbar state follows later
        /// messages.
        /// </summary>
        private void m_tsbSaveProject_Click(System.Object sender, System.EventArgs e)
        {
            XLabXmlIOController.GetInstance().SaveFile();
        }

        /// <summary>
        /// Starts projections through the process-control singleton; this panel does not change
        /// button states here.
        /// </summary>
        private void m_tsbStartProjection_Click(System.Object sender, System.EventArgs e)
        {
            XLabProcessContol.GetInstance().StartMakeProjecton();
        }

        /// <summary>
        /// Stopping is likewise delegated to the process-control singleton.
        /// </summary>
        private void m_tsbStopMakProjection_Click(System.Object sender, System.EventArgs e)
        {          
            XLabProcessContol.GetInstance().StopProjection();
        }

        /// <summary>
        /// Adds the rotator and trajectory forms to the sliding tab control on load, and both items
        /// start active.
        /// </summary>
        private void FacilityOverview_Load(object sender, EventArgs e)
        {
            this.m_slidingTabControl.Add(this.m_rotatorForm);
            this.m_slidingTabControl.Add(this.m_trajectoryForm);
            // Index 0 is the rotator form and 1 the trajectory form, following the order of the
            // Add calls.
            this.m_slidingTabControl[0].Active = true;
            this.m_slidingTabControl[1].Active = true;
        }

        /// <summary>
        /// Puts the mesh at index 4 of each geometric object in the phantom tree into X-ray render
        /// mode, then redraws the shared views. Called by ResetPoints and when the property panel
        /// arrives.
        /// </summary>
        public void SetXRayRenderMode()
        {
            try
            {
                // Walks phantom node, then composition lists, then nodes named "composition", then
                // their geometric objects.
                System.Windows.Forms.TreeNode childrenNode = PhantomClass.GetInstance().MyNode;
                if (childrenNode == null)
                {
                    // Without a phantom node nothing is changed and no redraw happens.
                    return;
                }
                // Nodes at the composition-list level are walked in full without checking their
                // names.
                foreach (System.Windows.Forms.TreeNode compList in childrenNode.Nodes)
                {
                    foreach (System.Windows.Forms.TreeNode comp in compList.Nodes)
                    {
                        // Only children named exactly "composition" are searched for geometric
                        // objects.
                        if (comp.Name == "composition")
                        {
                            foreach (System.Windows.Forms.TreeNode gb in comp.Nodes)
                            {
                                // Every child Tag must be a GeometricObject; any exception,
                                // including a failed cast, ends the walk silently and skips the
                                // redraw.
                                if (((GeometricObject)gb.Tag).MVObjectRef.Meshes[4] != null)
                                {
                                    ((GeometricObject)gb.Tag).MVObjectRef.Meshes[4].attribute.SetRenderMode(MultiViewerNETControl.MeshAttribute.RenderMode.XRAY);
                                }
                            }
                        }
                    }
                }
                // The redraw follows the whole walk, so all meshes are switched before anything is
                // drawn.
                XLabGUI.MultiMultiView.MultiMultiView mv = XLabGUI.MultiMultiView.MultiMultiView.GetInstance();
                mv.redraw();
            }
            catch (Exception)
            { 
            }

        }      
    }
}
