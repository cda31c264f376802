/*
 * Shows a detector-eye preview of an X-ray setup in a docked panel, and keeps a facility control
 * form, a sliding tab panel and the shared scene singletons (source, detector, phantom,
 * trajectory) in step in both directions. The panel learns about its partner windows only through
 * messenger subscriptions and a tool-created event registered in the constructor, and it stores
 * each partner in a field when it arrives. Edits from those partners come in through the position
 * and rotation handlers, which write into the singletons, mark the project changed and call
 * ResetPoints. ResetPoints pushes the singleton values back into the facility manager, scaled by
 * 10 / m_fAxisUnits, and then calls RecalcDetectorPreview to resize and move the detector box and
 * the camera. Toolbar and menu items forward load, save and projection commands to other
 * singletons, and message handlers decide which of those buttons are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Diagnostics;

using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Configuration;
using XLabGUI.FacilityOverview;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// Zusammenfassung für NewFacilityOverview.
    /// </summary>
    [XRayOfficePanelAttribute("PreView", "Machine preview")]
    public class NewFacilityOverview : XRayOfficeCore.GUI.AppPanelSanddock
    {
        private const int POSITION_PRECISION = 3;
        private const int ANGLE_PRECISION = 4;

        private System.ComponentModel.IContainer components;
        private MultiViewerRenderFrame.XLabMultiViewerRenderFrame m_detectorPreviewMultiViewer;
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbLoadProject;
        private System.Windows.Forms.ToolStripButton m_tsbSaveProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tsbStartProjection;
        private System.Windows.Forms.ToolStripButton m_tsbStopMakProjection;
        private MenuStrip m_MenuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadProjectToolStripMenuItem;
        private ToolStripMenuItem saveProjectToolStripMenuItem;

        #region private members

        /// <summary>
        /// Scale read once from ProgramSettings.AxisFactor. Scene values are multiplied by 10 and
        /// divided by it before they go to the facility manager. Incoming manager positions are
        /// divided by 10 and by it. With a factor of 1, a source X of 5 is sent as 50, and a
        /// manager X of 50 comes back as 5.
        /// </summary>
        protected float m_fAxisUnits;
        /// <summary>
        /// CSG subtraction node added to the preview viewer in the constructor; the detector cuboid
        /// is attached to it through AddL.
        /// </summary>
        private MultiViewerNETControl.CSGNodeSubtractionRef m_csgRefDetector;
        /// <summary>
        /// Unit cuboid standing for the detector. RecalcDetectorPreview resets its transform, then
        /// scales and moves it, on every call.
        /// </summary>
        private MultiViewerNETControl.MeshRef m_objectDetector;
        /// <summary>
        /// Object control of the property panel. It can be set by GetPopertyPanel,
        /// GetPropertyControl, GetHelixForm or GlobalApplication_ToolCreated. While it is null, the
        /// position and rotation handlers store values but skip their render, refresh and
        /// ResetPoints steps.
        /// </summary>
        private XLabObjectControl m_objectControl;

        /// <summary>
        /// Set when the FACILLITY_IS_LOADED message arrives. While it is null, ResetPoints stops
        /// after its render step and OnSinglePositionChanged drops the change.
        /// </summary>
        private FacillityCtrlForm m_frmFacilityCtrlForm;
        /// <summary>
        /// Stored by HelixFormCreated when a HelixForm announces itself.
        /// </summary>
        private XLabGUI.FacilityOverview.Helix.HelixForm m_frmHelix;

        /// <summary>
        /// Set by SlidingFormCreated. While it is null, SetLimits returns before touching panel
        /// limits and ResetPoints skips the rotation copy.
        /// </summary>
        private SlidingTabPanel m_SlidingTabPanel;
        bool m_bInit;
        #endregion

        /// <summary>
        /// Releases the designer container only on an explicit Dispose, not from a finalizer, and
        /// then lets the base panel release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            MultiViewerNETControl.utility.Vector3f vector3f1 = new MultiViewerNETControl.utility.Vector3f();
            this.m_detectorPreviewMultiViewer = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbLoadProject = new System.Windows.Forms.ToolStripButton();
            this.m_tsbSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbStartProjection = new System.Windows.Forms.ToolStripButton();
            this.m_tsbStopMakProjection = new System.Windows.Forms.ToolStripButton();
            this.m_MenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolStrip.SuspendLayout();
            this.m_MenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_detectorPreviewMultiViewer
            // 
            this.m_detectorPreviewMultiViewer.AllowDrop = true;
            this.m_detectorPreviewMultiViewer.AVIFileName = ".avi";
            this.m_detectorPreviewMultiViewer.BackColorBottom = System.Drawing.Color.Empty;
            this.m_detectorPreviewMultiViewer.BackColorBottomEnabled = false;
            this.m_detectorPreviewMultiViewer.DefaultMenu = false;
            this.m_detectorPreviewMultiViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_detectorPreviewMultiViewer.ExportSize = new System.Drawing.Size(1335, 540);
            this.m_detectorPreviewMultiViewer.FramesPerRotation = 10;
            vector3f1.X = 0F;
            vector3f1.Y = 0F;
            vector3f1.Z = 1F;
            this.m_detectorPreviewMultiViewer.LightDirection = vector3f1;
            this.m_detectorPreviewMultiViewer.Location = new System.Drawing.Point(0, 0);
            this.m_detectorPreviewMultiViewer.Name = "m_detectorPreviewMultiViewer";
            this.m_detectorPreviewMultiViewer.ShowCoordinateAxes = false;
            this.m_detectorPreviewMultiViewer.Size = new System.Drawing.Size(1335, 540);
            this.m_detectorPreviewMultiViewer.SnapshotName = ".bmp";
            this.m_detectorPreviewMultiViewer.StereoEffect = 0.08F;
            this.m_detectorPreviewMultiViewer.Stereomodus = MultiViewerNETControl.eStereoMode.StereoRedCyanMode;
            this.m_detectorPreviewMultiViewer.TabIndex = 0;
            this.m_detectorPreviewMultiViewer.View = Declaration.eViews.KV;
            this.m_detectorPreviewMultiViewer.ViewType = MultiViewerRenderFrame.eViewType.full;
            this.m_detectorPreviewMultiViewer.ZoomFactor = 0.01F;
            this.m_detectorPreviewMultiViewer.Load += new System.EventHandler(this.m_detectorPreviewMultiViewer_Load);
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
            this.m_ToolStrip.Size = new System.Drawing.Size(1335, 32);
            this.m_ToolStrip.TabIndex = 5;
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
            this.m_tsbStartProjection.Image = XLabGUI.Properties.Resources.Liveview;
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
            // m_MenuStrip
            // 
            this.m_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.m_MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_MenuStrip.Name = "m_MenuStrip";
            this.m_MenuStrip.Size = new System.Drawing.Size(1335, 24);
            this.m_MenuStrip.TabIndex = 6;
            this.m_MenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadProjectToolStripMenuItem
            // 
            this.loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
            this.loadProjectToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.loadProjectToolStripMenuItem.Text = "Load Project";
            this.loadProjectToolStripMenuItem.Click += new System.EventHandler(this.loadProjectToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // NewFacilityOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1335, 540);
            this.Controls.Add(this.m_ToolStrip);
            this.Controls.Add(this.m_MenuStrip);
            this.Controls.Add(this.m_detectorPreviewMultiViewer);
            this.MainMenuStrip = this.m_MenuStrip;
            this.Name = "NewFacilityOverview";
            this.Text = "Preview";
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.m_MenuStrip.ResumeLayout(false);
            this.m_MenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initialisierung der Anwendung.
        /// </summary>
        public NewFacilityOverview()
        {
            m_bInit = true;

            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Read once here, so a later change to AxisFactor does not reach this panel's
            // conversions.
            m_fAxisUnits = ProgramSettings.GetInstance().AxisFactor;

            // Puts the preview viewer into slot 4 of the shared MultiMultiView list. The meshes
            // this class reads and restyles are also taken at index 4.
            MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[4] = m_detectorPreviewMultiViewer;
            // Starting camera only. RecalcDetectorPreview replaces both the projection and the
            // view position as soon as scene values are read.
            this.m_detectorPreviewMultiViewer.SetProjectionPerspectiveRH(1d, 1d, 1500d);
            this.m_detectorPreviewMultiViewer.SetViewPosition(0f, 0f, -20f, 0f, 45f);
            this.m_detectorPreviewMultiViewer.ShowCoordinateAxes = true;
            this.m_detectorPreviewMultiViewer.View = Declaration.eViews.KV;
            this.m_detectorPreviewMultiViewer.SetForegroundTextTL("Detector Preview", Color.Black);
            this.m_detectorPreviewMultiViewer.ShowGrid();
            this.m_detectorPreviewMultiViewer.BackColor = Color.LightSteelBlue;
            // Overrides the full view type set by the designer.
            this.m_detectorPreviewMultiViewer.ViewType = MultiViewerRenderFrame.eViewType.beamEyeView;

            // Builds the detector as a 1x1x1 cuboid at the origin inside a new subtraction node.
            // The unit size lets RecalcDetectorPreview give it the real width and height purely by
            // scaling.
            this.m_csgRefDetector = this.m_detectorPreviewMultiViewer.Add(new MultiViewerNETControl.CSGNodeSubtraction());
            this.m_objectDetector = this.m_csgRefDetector.AddL(MultiViewerNETControl.MeshBuilder.BuildCuboid(
                    new MultiViewerNETControl.Vector3f(0, 0, 0),
                    new MultiViewerNETControl.Vector3f(1f, 1f, 1f)));
            this.m_objectDetector.attribute.Visible = true;

            if (m_frmFacilityCtrlForm != null)
            {
                Facility.Limits3F limitsSource = new Facility.Limits3F(-1000.0f, 1000.0f, -1000.0f, 1000.0f, -3000.0f, 3000.0f);
                Facility.Limits3F limitsDetector = new Facility.Limits3F(-2000.0f, 2000.0f, -2000.0f, 2000.0f, -3000.0f, 3000.0f);
                Facility.Limits3F limitsObject = new Facility.Limits3F(-1000.0f, 1000.0f, -500.0f, 500.0f, -1000.0f, 1000.0f);
                Facility.Limits3F limitsTrajectory = new Facility.Limits3F(-1000.0f, 1000.0f, -500.0f, 500.0f, -1000.0f, 1000.0f);

                m_frmFacilityCtrlForm.FacillityManager.SourceLimits = limitsSource;
                m_frmFacilityCtrlForm.FacillityManager.DetectorLimits = limitsDetector;
                m_frmFacilityCtrlForm.FacillityManager.ObjectLimits = limitsObject;
                m_frmFacilityCtrlForm.FacillityManager.TrajectoryLimits = limitsTrajectory;
            }

            // These subscriptions must follow InitializeComponent, because the handlers touch the
            // viewer and tool strip items created there. Stop_Listen and Projektion_Finished share
            // the EndListening handler.
            XRayOfficeRessourceManager.GlobalApplication.ToolCreated += new ToolAction_Handler(GlobalApplication_ToolCreated);
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.FacillityManagerLoaded), "FACILLITY_IS_LOADED");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.GetPopertyPanel), "PROPERTYPANEL_CREATED");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.SlidingFormCreated), "SLIDINGFRM_IS_LOADED");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.HelixFormCreated), "HELIXFORM_CREATED");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.ProjectLoaded), "XLab_ProjectLoaded");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(ProjectChanged), "PROJECT_CHANGED");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.SetListenButton), "Start_Listen");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.EndListening), "Stop_Listen");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(this.EndListening), "Projektion_Finished");
            XRayOffice.Messaging.Messenger.getInstance().Register(this, new XRayOffice.Messaging.MessageAbo(ObjectCtrlValuesChange), "OBJECT_CTRL_VALUES_CHANGED");
        }

        /// <summary>
        /// Gives the host this panel's own tool strip, while MenuStrip below defers to the base
        /// class.
        /// </summary>
        public override ToolStrip ToolStrip
        {
            get { return this.m_ToolStrip; }
        }

        public override MenuStrip MenuStrip
        {
            get { return base.MenuStrip; }
        }

        /// <summary>
        /// Callback from ObjectProperty User-Control
        /// If the Selection in the GUI change
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="args">eTrajectories</param>
        #region ObjectCtrlValuesChange

        protected void ObjectCtrlValuesChange(object sender, object args)
        {
            // Only a null argument refreshes the limits, the facility positions and the detector
            // preview, in that order. A non-null argument is only cast to eTrajectories inside the
            // try, and a failed cast is caught and ignored.
            if (args != null)
            {
                try
                {
                    eTrajectories eTrajectory = (eTrajectories)args;
                }
                catch (Exception exc)
                {
                }
            }
            else
            {
                SetLimits();
                ResetPoints();
                RecalcDetectorPreview();
            }
        }
        #endregion

        /// <summary>
        /// Calltbac from mainwindow for get the FacillityManager
        /// </summary>
        /// <param name="sender">FacillityManager</param>
        /// <param name="args">null</param>
        #region FacillyManLoaded

        protected void FacillityManagerLoaded(object sender, object args)
        {
            try
            {
                // The sender must be the FacillityCtrlForm. If the cast or a later step throws,
                // the exception is swallowed, but the subscription below is still removed.
                m_frmFacilityCtrlForm = (FacillityCtrlForm)sender;
                // ResetPoints runs before PositionChanged is hooked, so its first write of
                // positions into the manager does not reach facilityManager_PositionChanged
                // through this subscription.
                ResetPoints();
                m_frmFacilityCtrlForm.FacillityManager.PositionChanged += new Facility.PositionChangedEventHandler(facilityManager_PositionChanged);
                // Leaves the manager out of init mode, the same state ResetPoints leaves it in.
                m_frmFacilityCtrlForm.FacillityManager.InitMode = false;
            }
            catch (Exception exc)
            {
            }

            // Unregistering makes this a one-time hand-over, so a second FACILLITY_IS_LOADED
            // message is not received.
            XRayOffice.Messaging.Messenger.getInstance().Unregister(this, "FACILLITY_IS_LOADED");
        }
        #endregion

        /// <summary>
        /// Get the ToolPanels if they are created
        /// </summary>
        /// <param name="sender">ToolPanel</param>
        /// <param name="rgs">null</param>
        #region GetPopertyPanel

        protected void GetPopertyPanel(object sender, object rgs)
        {
            try
            {
                // Only an XLabProperties sender is used; other senders are ignored. A failure is
                // logged as an error.
                XLabProperties objProp = sender as XLabProperties;
                if (objProp != null)
                {
                    m_objectControl = objProp.GetObjectControl();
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

        protected void GetPropertyControl()
        {
            // Walks every registered application. If several hold an XLab panel, the last one
            // visited supplies m_objectControl. If none do, the field keeps its previous value.
            RessourceManager reMan = this.XRayOfficeRessourceManager;
            Dictionary<string, XRayOfficeCore.Application> dicApplications = reMan.Applications;
            XLab app;
            foreach (KeyValuePair<string, XRayOfficeCore.Application> entry in dicApplications)
            {
                string key = entry.Key;
                XRayOfficeCore.Application value = entry.Value;
                if (value.AppPanel is XLab)
                {
                    app = value.AppPanel as XLab;
                    m_objectControl = app.GetObjectControl;
                }
            }
        }
        #endregion

        /// <summary>
        /// Get the SlidingTabPanel if it is created
        /// </summary>
        /// <param name="sender">SlidingTabPanel</param>
        /// <param name="args">null</param>
        #region GetOtherPanels

        protected void SlidingFormCreated(object sender, object args)
        {
            // Stores the panel and hooks its three manipulator axes and the object position
            // control to OnSinglePositionChanged, and both rotators to Rotator_RotationChanged,
            // before applying the limits. A failure part way leaves the hooks attached so far in
            // place and is logged as a warning.
            if (sender is SlidingTabPanel)
            {
                try
                {
                    m_SlidingTabPanel = (SlidingTabPanel)sender;
                    m_SlidingTabPanel.Manipulator.XAxis.PositionChanged += new Facility.SinglePositionChangedEventHandler(OnSinglePositionChanged);
                    m_SlidingTabPanel.Manipulator.YAxis.PositionChanged += new Facility.SinglePositionChangedEventHandler(OnSinglePositionChanged);
                    m_SlidingTabPanel.Manipulator.ZAxis.PositionChanged += new Facility.SinglePositionChangedEventHandler(OnSinglePositionChanged);
                    m_SlidingTabPanel.Object.PositionCtrl.PositionChanged += new Facility.SinglePositionChangedEventHandler(OnSinglePositionChanged);

                    m_SlidingTabPanel.Object.Rotator.RotationChanged += new RotationChangedEventHandler(Rotator_RotationChanged);
                    m_SlidingTabPanel.Manipulator.Rotator.RotationChanged += new RotationChangedEventHandler(Rotator_RotationChanged);
                    SetLimits();
                }
                catch (Exception exc)
                {
                    Logger.getInstance().Write("NewFacilityOverview.SlidingFormCreated: " + exc.Message, LogType.WARNING);
                }
            }
        }

        protected void HelixFormCreated(object sender, object args)
        {
            try
            {
                // Only a HelixForm sender is stored, and only then is the subscription removed, so
                // the subscription stays active for other senders.
                if (sender is XLabGUI.FacilityOverview.Helix.HelixForm)
                {
                    m_frmHelix = (XLabGUI.FacilityOverview.Helix.HelixForm)sender;
                    XRayOffice.Messaging.Messenger.getInstance().Unregister(this, "HELIXFORM_CREATED");
                }
            }
            catch (Exception exc)
            {
            }
        }

        protected void GetHelixForm()
        {
            // Same search as GetPropertyControl: the last XLab application found supplies
            // m_objectControl.
            RessourceManager reMan = this.XRayOfficeRessourceManager;
            Dictionary<string, XRayOfficeCore.Application> dicApplications = reMan.Applications;
            XLab app;
            foreach (KeyValuePair<string, XRayOfficeCore.Application> entry in dicApplications)
            {
                string key = entry.Key;
                XRayOfficeCore.Application value = entry.Value;
                if (value.AppPanel is XLab)
                {
                    app = value.AppPanel as XLab;
                    m_objectControl = app.GetObjectControl;
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// If the Scene change the Detectorpreview must be recalc, and set in position
        /// </summary>
        /// <param name=""></param>

        private void RecalcDetectorPreview()
        {
            // Takes the absolute Z gap between source and detector, then derives the projection
            // angle as three times the arctangent of half the height over that gap. For a height
            // of 20 and a gap of 100, atan(0.1) is about 0.0997, so about 0.299 is passed on.
            double sourceWorldZPos = Source.GetInstance().TranslZDir;
            double detectorWorldZPos = DetectorClass.GetInstance().TranslZ;
            double sourceDetectorDistance = System.Math.Abs(detectorWorldZPos - sourceWorldZPos);
            double detectorWidth = DetectorClass.GetInstance().Width;
            double detectorHeight = DetectorClass.GetInstance().Height;
            double apertureAngle = System.Math.Atan(detectorHeight / 2 / sourceDetectorDistance) * 3;
            //Set the box
            m_objectDetector.attribute.Transform_SetIdentity();
            // The transform is reset first so that scale and translation do not pile up over
            // repeated calls. The unit cuboid becomes width x height x 1 and is then moved to the
            // detector's X, Y and Z.
            m_objectDetector.attribute.Transform_Scale(new MultiViewerNETControl.Vector3f(
                detectorWidth,
                detectorHeight,
                1d));
            m_objectDetector.attribute.Transform_Translate(
                new MultiViewerNETControl.Vector3f(
                    DetectorClass.GetInstance().TranslX,
                    DetectorClass.GetInstance().TranslY,
                    DetectorClass.GetInstance().TranslZ));

            // Near and far planes of 0.1 and 1000 replace the constructor's 1 and 1500.
            m_detectorPreviewMultiViewer.SetProjectionPerspectiveRH(apertureAngle, 0.1, 1000.0);
            // The camera sits at the negated source position with zero angles, so a source at Z 50
            // gives a view Z of -50.
            m_detectorPreviewMultiViewer.SetViewPosition(-(float)Source.GetInstance().TranslXDir,
                -(float)Source.GetInstance().TranslYDir, -(float)Source.GetInstance().TranslZDir, 0f, 0f);
        }

        /// <summary>
        /// Converts the Sceneelements from mm to cm for the xray++ objects, and set in the new positions
        /// </summary>
        /// <param name=""></param>
        private void ResetPoints()
        {
            // Switches the phantom meshes to X-ray rendering and looks up the object control if
            // needed, before re-rendering the phantom. This part runs even when no facility form
            // is available yet.
            SetXRayRenderMode();
            if (m_objectControl == null)
                GetPropertyControl();
            if (m_objectControl != null)
                m_objectControl.RenderPhantom();
            // Without a facility form nothing else can be written, so the method returns before
            // positions, rotations, aperture angle and preview are updated.
            if (m_frmFacilityCtrlForm == null)
            {
                GetFacilityCtrlForm();
                if (m_frmFacilityCtrlForm == null)
                    return;
            }
            // InitMode stays true while the source, trajectory, object and detector values are
            // written, and is cleared right after them.
            m_frmFacilityCtrlForm.FacillityManager.InitMode = true;
            //Set Source
            m_frmFacilityCtrlForm.FacillityManager.SourcePosition = new Facility.Vector3F((float)Source.GetInstance().TranslXDir * 10 / m_fAxisUnits,
                                                                                        (float)Source.GetInstance().TranslYDir * 10 / m_fAxisUnits,
                                                                                        (float)Source.GetInstance().TranslZDir * 10 / m_fAxisUnits);

            //Set Trajectory
            m_frmFacilityCtrlForm.FacillityManager.TrajectoryPosition = new Facility.Vector3F((float)TrajectoryClass.GetInstance().RotationAxisPosX * 10 / m_fAxisUnits,
                                                                                        (float)TrajectoryClass.GetInstance().RotationAxisPosY * 10 / m_fAxisUnits,
                                                                                        (float)TrajectoryClass.GetInstance().RotationAxisPosZ * 10 / m_fAxisUnits);

            //Set Object
            Facility.Vector3F minBoundingBox;
            Facility.Vector3F maxBoundingBox;
            // The object position is the centre of the bounding box. With min X -3, max X 7 and a
            // factor of 1, the centre is 2, which is sent as 20.
            GetBoundingBox(out minBoundingBox, out maxBoundingBox);
            m_frmFacilityCtrlForm.FacillityManager.ObjectPosition = new Facility.Vector3F((float)(minBoundingBox.X + maxBoundingBox.X) / 2.0f * 10 / m_fAxisUnits,
                                                                                        (float)(minBoundingBox.Y + maxBoundingBox.Y) / 2.0f * 10 / m_fAxisUnits,
                                                                                        (float)(minBoundingBox.Z + maxBoundingBox.Z) / 2.0f * 10 / m_fAxisUnits);
            // Each object extent is clamped to at least 1, so a flat phantom with zero Z thickness
            // still gets a depth of 1. The default box of -5..5 for an empty phantom gives 100
            // with a factor of 1.
            m_frmFacilityCtrlForm.FacillityManager.ObjectDimensions = new Facility.Vector3F((float)Math.Max(1, Math.Abs(maxBoundingBox.X - minBoundingBox.X) * 10 / m_fAxisUnits),
                                                                                        (float)Math.Max(1, Math.Abs(maxBoundingBox.Y - minBoundingBox.Y) * 10 / m_fAxisUnits),
                                                                                        (float)Math.Max(1, Math.Abs(maxBoundingBox.Z - minBoundingBox.Z) * 10 / m_fAxisUnits));

            //Set Detektor
            m_frmFacilityCtrlForm.FacillityManager.DetectorPosition = new Facility.Vector3F((float)DetectorClass.GetInstance().TranslX * 10 / m_fAxisUnits,
                                                                                        (float)DetectorClass.GetInstance().TranslY * 10 / m_fAxisUnits,
                                                                                        (float)DetectorClass.GetInstance().TranslZ * 10 / m_fAxisUnits);

            // Width is scaled like the positions, and the height gets an extra factor of 1.25. Z
            // is copied from the manager's current detector dimensions, so only the face size
            // changes. A height of 20 with a factor of 1 becomes 250.
            m_frmFacilityCtrlForm.FacillityManager.DetectorDimensions = new Facility.Vector3F((float)DetectorClass.GetInstance().Width * 10 / m_fAxisUnits,
                                                                                        (float) DetectorClass.GetInstance().Height*10/m_fAxisUnits*1.25f,
                                                                                        m_frmFacilityCtrlForm.FacillityManager.DetectorDimensions.Z);
            m_frmFacilityCtrlForm.FacillityManager.InitMode = false;

            // The rotations are shown only once m_SlidingTabPanel has arrived.
            if (m_SlidingTabPanel != null)
            {
                // Phantom rotations are copied straight through, with no unit conversion.
                m_SlidingTabPanel.Object.RotationX = PhantomClass.GetInstance().RotX;
                m_SlidingTabPanel.Object.RotationY = PhantomClass.GetInstance().RotY;
                m_SlidingTabPanel.Object.RotationZ = PhantomClass.GetInstance().RotZ;
            }

            // The distance is taken in scene units divided by the factor and rounded to two
            // places. The angle is 2·atan(half height / distance) in degrees, because *360/π
            // equals 2·(180/π). With height 20, distance 100 and factor 1, it is about 11.42.
            // Equal source and detector Z give a zero distance, an infinite ratio and 180.
            double m_sourceDetectorDistance = Math.Round(Math.Abs(Source.GetInstance().TranslZDir / m_fAxisUnits 
                - DetectorClass.GetInstance().TranslZ / m_fAxisUnits), 2);
            Facility.Utils.ApertureAngle = Math.Atan((0.5 * (DetectorClass.GetInstance().Height / m_fAxisUnits) / m_sourceDetectorDistance)) * 360 / Math.PI;

            // The preview is rebuilt straight from the singletons and then redrawn explicitly.
            RecalcDetectorPreview();
            m_detectorPreviewMultiViewer.redraw();
        }

        private void GetFacilityCtrlForm()
        {
        }


        /// <summary>
        /// Set the limits for the JoystickPanel for showing them in the preview.
        /// </summary>
        /// <param name=""></param>
        private void SetLimits()
        {
            try
            {
                DetectorBase detectorObject = DetectorClass.GetInstance();
                SourceClass sourceObject = Source.GetInstance();
                Facility.Vector3F minBoundingBox;
                Facility.Vector3F maxBoundingBox;
                GetBoundingBox(out minBoundingBox, out maxBoundingBox);
                // The distance is signed: source Z minus detector Z, scaled by 10 / factor. A
                // source Z of 50 and a detector Z of -50 with factor 1 give 1000.
                Facility.Utils.FocusDetectorDistance = sourceObject.TranslZDir * 10 / m_fAxisUnits
                            - detectorObject.TranslZ * 10 / m_fAxisUnits; // FocusDetectorDistance in [mm]

                // The distance is published even when no sliding panel is available; only the
                // panel limits and position are skipped.
                if (m_SlidingTabPanel == null)
                {
                    GetSlidingTabPanel();
                    if (m_SlidingTabPanel == null)
                        return;

                }
                // The manipulator range is ±width in X and ±height in Y. Z runs from 0 to the
                // focus-detector distance converted back by / 10 * factor, which is source Z minus
                // detector Z, so the example above gives 0..100.
                m_SlidingTabPanel.Manipulator.Limits = new Facility.Limits3F((float)-detectorObject.Width,
                                                           (float)detectorObject.Width,
                                                           (float)-detectorObject.Height,
                                                           (float)detectorObject.Height,
                                                           0,
                                                           (float)Facility.Utils.FocusDetectorDistance / 10 * m_fAxisUnits);
                // The object may move in X between ±maxBoundingBox.X; the Y and Z ranges collapse
                // to 0..0.
                m_SlidingTabPanel.Object.Limits = new Facility.Limits3F(-maxBoundingBox.X, maxBoundingBox.X, 0, 0, 0, 0);

                // The manipulator position takes phantom X and Y rounded to two places and the
                // absolute source Z. This matches the value facilityManager_PositionChanged writes
                // to the Z axis.
                m_SlidingTabPanel.Manipulator.Position = new Facility.Vector3F((float)(Math.Round(PhantomClass.GetInstance().TranslX, 2)),
                                                                                (float)(Math.Round(PhantomClass.GetInstance().TranslY, 2)),
                                                                                (float)(Math.Round(Math.Abs(Source.GetInstance().TranslZDir), 2)));
            }
            catch (Exception e)
            {
                Logger.getInstance().Write("Error in FacillityOverview.SetLimits: " + e.Message, LogType.ERROR);
            }
        }

        private void GetSlidingTabPanel()
        {
            RessourceManager reMan = this.XRayOfficeRessourceManager;
            IDictionary dicApplications = reMan.Applications;

        }

        /// <summary>
        /// Show the max position of the objects in the preview
        /// </summary>
        /// <param name="minVector">minimal point </param>
        /// <param name="maxVector">maximal point</param>
        private void GetBoundingBox(out Facility.Vector3F minVector, out Facility.Vector3F maxVector)
        {
            // The minimums start at the largest double and the maximums at the most negative one,
            // so the first composition sets both. For each composition, the mesh at index 4
            // contributes GetLBB0 to the minimums and GetLBB1 to the maximums.
            double minX = Double.MaxValue;
            double maxX = Double.MinValue;
            double minY = Double.MaxValue;
            double maxY = Double.MinValue;
            double minZ = Double.MaxValue;
            double maxZ = Double.MinValue;
            bool isEmpty = true;

            foreach (AbsorberClass absorber in PhantomClass.GetInstance().AbsorberList)
            {
                foreach (CompositionClass composition in absorber.Composition)
                {
                    MultiViewerNETControl.Vector3f lbb0 = composition.CSGNodeRef.Meshes[4].GetLBB0();
                    MultiViewerNETControl.Vector3f lbb1 = composition.CSGNodeRef.Meshes[4].GetLBB1();
                    minX = Math.Min(minX, lbb0.x);
                    maxX = Math.Max(maxX, lbb1.x);
                    minY = Math.Min(minY, lbb0.y);
                    maxY = Math.Max(maxY, lbb1.y);
                    minZ = Math.Min(minZ, lbb0.z);
                    maxZ = Math.Max(maxZ, lbb1.z);

                    isEmpty = false;
                }
            }
            // A phantom without compositions falls back to a box from -5 to 5 on every axis, so
            // callers never see the starting extremes.
            if (isEmpty)
            {
                minX = -5;
                maxX = 5;
                minY = -5;
                maxY = 5;
                minZ = -5;
                maxZ = 5;
            }
            minVector = new Facility.Vector3F((float)minX, (float)minY, (float)minZ);
            maxVector = new Facility.Vector3F((float)maxX, (float)maxY, (float)maxZ);
        }


        /// <summary>
        /// EventHandler for controlling the changed positions.
        /// </summary>
        /// <param name="sender">Sender of the PositionChangedEvent (e.g. JoystickPanel)</param>
        /// <param name="e">PositionChangedEventArgs containing some relevant information.</param>
        private void facilityManager_PositionChanged(object sender, XLabGUI.FacilityOverview.Facility.PositionChangedEventArgs e)
        {
            // SOURCE, TRAJECTORY and DETECTOR take absolute positions. Each axis is divided by 10
            // and by the factor, and is written rounded to three places only when EqualsD reports
            // a difference. OBJECT instead adds the difference between old and new to the phantom.
            // Any other object type leaves everything unchanged.
            switch (e.ObjectType)
            {
                case Facility.eFacilityObjectType.SOURCE:
                    // With factor 1, a new source X of 50 becomes 5.000, and it is only assigned
                    // if the current TranslXDir is not already equal by EqualsD.
                    if (!Facility.Utils.EqualsD(Source.GetInstance().TranslXDir, e.NewPosition.X / 10 / m_fAxisUnits))
                        Source.GetInstance().TranslXDir = Math.Round(e.NewPosition.X / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(Source.GetInstance().TranslYDir, e.NewPosition.Y / 10 / m_fAxisUnits))
                        Source.GetInstance().TranslYDir = Math.Round(e.NewPosition.Y / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(Source.GetInstance().TranslZDir, e.NewPosition.Z / 10 / m_fAxisUnits))
                        Source.GetInstance().TranslZDir = Math.Round(e.NewPosition.Z / 10 / m_fAxisUnits, 3);

                    // The sliding panel's Z axis shows the source position as an absolute value.
                    // This line needs m_SlidingTabPanel to be set.
                    m_SlidingTabPanel.Manipulator.ZAxis.CurrentPosition = Math.Abs(Source.GetInstance().TranslZDir);
                    // The follow-up runs only with an object control. It marks the project
                    // changed, re-renders, redraws all viewers and calls ResetPoints, which writes
                    // the rounded values back into the manager.
                    if (m_objectControl != null)
                    {
                        XLabXmlIOController.GetInstance().SetProjectChanged(true);
                        m_objectControl.RefreshAll();
                        m_objectControl.RenderPhantom();
                        MultiMultiView.MultiMultiView.GetInstance().redraw();
                        ResetPoints();
                    }
                    break;
                case Facility.eFacilityObjectType.OBJECT:
                    // Object moves are relative. Old X 100 and new X 130 with factor 1 add 3.0 to
                    // the phantom's X. A difference that EqualsD treats as zero adds nothing.
                    if (!Facility.Utils.EqualsD(0, (e.NewPosition.X - e.OldPosition.X) / 10 / m_fAxisUnits))
                        PhantomClass.GetInstance().TranslX += Math.Round((e.NewPosition.X - e.OldPosition.X) / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(0, (e.NewPosition.Y - e.OldPosition.Y) / 10 / m_fAxisUnits))
                        PhantomClass.GetInstance().TranslY += Math.Round((e.NewPosition.Y - e.OldPosition.Y) / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(0, (e.NewPosition.Z - e.OldPosition.Z) / 10 / m_fAxisUnits))
                        PhantomClass.GetInstance().TranslZ += Math.Round((e.NewPosition.Z - e.OldPosition.Z) / 10 / m_fAxisUnits, 3);

                    if (m_objectControl != null)
                    {
                        XLabXmlIOController.GetInstance().SetProjectChanged(true);
                        m_objectControl.RenderPhantom();
                        MultiMultiView.MultiMultiView.GetInstance().redraw();
                        ResetPoints();
                    }
                    break;
                case Facility.eFacilityObjectType.TRAJECTORY:
                    if (!Facility.Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosX, e.NewPosition.X / 10 / m_fAxisUnits))
                        TrajectoryClass.GetInstance().RotationAxisPosX = Math.Round(e.NewPosition.X / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosY, e.NewPosition.Y / 10 / m_fAxisUnits))
                        TrajectoryClass.GetInstance().RotationAxisPosY = Math.Round(e.NewPosition.Y / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(TrajectoryClass.GetInstance().RotationAxisPosZ, e.NewPosition.Z / 10 / m_fAxisUnits))
                        TrajectoryClass.GetInstance().RotationAxisPosZ = Math.Round(e.NewPosition.Z / 10 / m_fAxisUnits, 3);

                    // The manipulator's X and Y axes mirror the rotation-axis position, in scene
                    // units.
                    m_SlidingTabPanel.Manipulator.YAxis.CurrentPosition = TrajectoryClass.GetInstance().RotationAxisPosY;
                    m_SlidingTabPanel.Manipulator.XAxis.CurrentPosition = TrajectoryClass.GetInstance().RotationAxisPosX;
                    if (m_objectControl != null)
                    {
                        XLabXmlIOController.GetInstance().SetProjectChanged(true);
                        m_objectControl.RenderPhantom();
                        MultiMultiView.MultiMultiView.GetInstance().redraw();
                        ResetPoints();
                    }
                    break;
                case Facility.eFacilityObjectType.DETECTOR:
                    if (!Facility.Utils.EqualsD(DetectorClass.GetInstance().TranslX, e.NewPosition.X / 10 / m_fAxisUnits))
                        DetectorClass.GetInstance().TranslX = Math.Round(e.NewPosition.X / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(DetectorClass.GetInstance().TranslY, e.NewPosition.Y / 10 / m_fAxisUnits))
                        DetectorClass.GetInstance().TranslY = Math.Round(e.NewPosition.Y / 10 / m_fAxisUnits, 3);

                    if (!Facility.Utils.EqualsD(DetectorClass.GetInstance().TranslZ, e.NewPosition.Z / 10 / m_fAxisUnits))
                        DetectorClass.GetInstance().TranslZ = Math.Round(e.NewPosition.Z / 10 / m_fAxisUnits, 3);

                    // Detector and source changes also call RefreshAll; object and trajectory
                    // changes do not.
                    if (m_objectControl != null)
                    {
                        XLabXmlIOController.GetInstance().SetProjectChanged(true);
                        m_objectControl.RefreshAll();
                        m_objectControl.RenderPhantom();
                        MultiMultiView.MultiMultiView.GetInstance().redraw();
                        ResetPoints();
                    }
                    break;
            }
        }

        /// <summary>
        /// Get the object control when the property tool is created
        /// </summary>
        /// <param name="_Sender">created tool</param>
        /// <param name="_Args">not used</param>
        private void GlobalApplication_ToolCreated(Tool _Sender, EventArgs _Args)
        {
            try
            {
                // Reacts only when the new tool's panel is XLabProperties. It then takes the panel
                // of the first tool in the global tool collection and uses its first child control
                // as the object control. An empty collection or a failed cast throws and is logged
                // as an error.
                if (_Sender.ToolPanel is XLabProperties)
                {
                    RessourceManager reMan = this.XRayOfficeRessourceManager;
                    Tool[] tools = new Tool[reMan.GlobalApplication.Tools.Values.Count];
                    reMan.GlobalApplication.Tools.Values.CopyTo(tools, 0);
                    XLabProperties properties = (XLabProperties)tools[0].ToolPanel;
                    m_objectControl = (XLabObjectControl)properties.Controls[0];
                    if (m_objectControl != null)
                    {
                        SetRenderMode(true);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(exc, LogType.ERROR);
            }
        }

        /// <summary>
        /// Switch all compositions of the phantom to the xray render mode
        /// </summary>
        /// <param name="bValue">not used</param>
        public void SetRenderMode(bool bValue)
        {
            try
            {
                // Walks phantom, then absorber nodes, then their children named "composition",
                // then the composition nodes. For each, it sets the index-4 mesh of the
                // GeometricObject tag to X-ray rendering. A missing phantom node ends the call
                // without a redraw. Any failure, such as a tag of another type, is logged as a
                // warning.
                TreeNode phantomNode = PhantomClass.GetInstance().MyNode;
                if (phantomNode == null)
                    return;
                foreach (TreeNode absorberNode in phantomNode.Nodes)
                {
                    foreach (TreeNode childNode in absorberNode.Nodes)
                    {
                        if (childNode.Name != "composition")
                            continue;
                        foreach (TreeNode compositionNode in childNode.Nodes)
                        {
                            MultiViewerNETControl.MeshRef mesh = ((GeometricObject)compositionNode.Tag).MVObjectRef.Meshes[4];
                            if (mesh != null)
                                mesh.attribute.SetRenderMode(MultiViewerNETControl.MeshAttribute.RenderMode.RM_XRAY);
                        }
                    }
                }
                MultiMultiView.MultiMultiView.GetInstance().redraw();
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write("NewFacilityOverview.SetRenderMode: " + exc.Message, LogType.WARNING);
            }
        }

        /// <summary>
        /// Handle the positions changed by the monitors
        /// </summary>
        /// <param name="sender">Preview Panel</param>
        /// <param name="args">Set the position axis</param>
        #region OnSinglePositionChanged

        public void OnSinglePositionChanged(object sender, Facility.SingelPositionChangedEventArgs e)
        {
            // Needs the facility form; without it the change is dropped before any singleton is
            // written.
            if (m_frmFacilityCtrlForm == null)
            {
                GetFacilityCtrlForm();
                if (m_frmFacilityCtrlForm == null)
                    return;
            }

            if (e.ObjectType == Facility.eFacilityObjectType.TRAJECTORY)
            {
                // Trajectory X moves the rotation axis and the phantom together without rounding.
                // Y does the same, rounded to two places.
                if (e.Axis == eAxis.X)
                {
                    TrajectoryClass.GetInstance().RotationAxisPosX = e.NewPosition;
                    PhantomClass.GetInstance().TranslX = e.NewPosition;
                }
                else if (e.Axis == eAxis.Y)
                {
                    TrajectoryClass.GetInstance().RotationAxisPosY = Math.Round(e.NewPosition, 2);
                    PhantomClass.GetInstance().TranslY = Math.Round(e.NewPosition, 2);
                }

                else if (e.Axis == eAxis.Z)
                {
                    double sourceWorldZPos_m = Source.GetInstance().TranslZDir;   // sourceWorldZPos hold the position in [m]
                    // Source Z is rounded to four places, while the detector line below uses the
                    // unrounded new position.
                    Source.GetInstance().TranslZDir = Math.Round(e.NewPosition, 4);
                    // This keeps the source-to-detector gap fixed while the source moves. The gap
                    // is taken from the source Z before the move and the current detector Z, in
                    // model units. For example, a gap of 100 and a new Z of 60 puts the detector
                    // at -40.
                    DetectorClass.GetInstance().TranslZ = e.NewPosition - (sourceWorldZPos_m - DetectorClass.GetInstance().TranslZ);
                }
            }
            else if (e.ObjectType == Facility.eFacilityObjectType.OBJECT)
                if (e.Axis == eAxis.X)
                {
                    // Object X sets the phantom X and shifts, by the same step, the first child of
                    // every phantom child node whose tag is a CompositionClass. Old 10 and new 12
                    // move a composition at 5 to 5 - (10 - 12) = 7. Each phantom child node must
                    // have at least one child node.
                    PhantomClass.GetInstance().TranslX = e.NewPosition;
                    foreach (System.Windows.Forms.TreeNode treeNode in PhantomClass.GetInstance().MyNode.Nodes)
                    {
                        System.Windows.Forms.TreeNode compositionNode = treeNode.Nodes[0];
                        if (compositionNode.Tag is CompositionClass)
                        {
                            double diff = e.OldPosition - e.NewPosition;
                            double value = ((CompositionClass)compositionNode.Tag).TranslX;
                            ((CompositionClass)compositionNode.Tag).TranslX = Math.Round(((CompositionClass)compositionNode.Tag).TranslX - (e.OldPosition - e.NewPosition), 4);
                        }
                    }
                }

            // Every call that gets past the facility-form check marks the project changed, even
            // for axes that wrote nothing, and then refreshes positions and the preview.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            ResetPoints();
            RecalcDetectorPreview();
        }
        #endregion

        /// <summary>
        /// Manage the changed position in the joysticks (Rotation)
        /// </summary>
        /// <param name="sender">Sender of the RotationChangedEvent (e.g. JoystickPanel)</param>
        /// <param name="e">RotationChangedEventArgs containing some relevant information.</param>
        #region RotationChanged

        private void Rotator_RotationChanged(object sender, RotationChangedEventArgs e)
        {
            try
            {
                // A Rotator2 sender sets RotY whatever axis the event names; other senders are
                // dispatched by axis. Angles are rounded to four places.
                if (sender is Rotator2)
                {
                    PhantomClass.GetInstance().RotY = Math.Round(e.NewRotation, 4);
                }
                else
                {
                    switch (e.RotationAxis)
                    {
                        case RotationChangedEventArgs.Axis.X: PhantomClass.GetInstance().RotX = Math.Round(e.NewRotation, 4); break;
                        case RotationChangedEventArgs.Axis.Y: PhantomClass.GetInstance().RotY = Math.Round(e.NewRotation, 4); break;
                        case RotationChangedEventArgs.Axis.Z: PhantomClass.GetInstance().RotZ = Math.Round(e.NewRotation, 4); break;
                    }
                }

                // Without an object control, the phantom rotation is stored but nothing is
                // refreshed or redrawn.
                if (m_objectControl != null)
                {
                    XLabXmlIOController.GetInstance().SetProjectChanged(true);
                    m_objectControl.RefreshPropertygrid(null, null);
                    m_objectControl.RenderPhantom();
                    MultiMultiView.MultiMultiView.GetInstance().redraw();
                    ResetPoints();
                    RecalcDetectorPreview();
                }
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write("NewFacilityOverview.Rotator_RotationChanged: " + exc.Message, LogType.ERROR);
            }
        }
        #endregion

        #endregion

        #region "old methods"
        /// <summary>
        /// Same tree walk as SetRenderMode, but the composition child is matched by
        /// AbsorberNodeName.composition.ToString() instead of a string literal. ResetPoints and
        /// GetPopertyPanel call this one.
        /// </summary>
        public void SetXRayRenderMode()
        {
            try
            {
                TreeNode objectNode = PhantomClass.GetInstance().MyNode;
                if (objectNode == null)
                    return;
                foreach (TreeNode itemNode in objectNode.Nodes)
                {
                    foreach (TreeNode componentNode in itemNode.Nodes)
                    {
                        if (componentNode.Name == AbsorberNodeName.composition.ToString())
                        {
                            MultiViewerNETControl.MeshRef meshRef;
                            foreach (TreeNode compositionNode in componentNode.Nodes)
                            {
                                meshRef = ((GeometricObject)compositionNode.Tag).MVObjectRef.Meshes[4];
                                if (meshRef != null)
                                {
                                    meshRef.attribute.SetRenderMode(MultiViewerNETControl.MeshAttribute.RenderMode.RM_XRAY);
                                }
                            }
                        }
                    }
                }
                MultiMultiView.MultiMultiView.GetInstance().redraw();
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write("NewFacilityOverview.SetXRayRenderMode: " + exc.Message, LogType.WARNING);
            }
        }
        #endregion

        #region "project state"

        protected void ProjectChanged(object sender, object e)
        {
            try
            {
                // e must be a boxed bool, and true enables both save entries. Any other value
                // throws inside the try and leaves the buttons unchanged.
                bool changed = (bool)e;
                m_tsbSaveProject.Enabled = changed;
                saveProjectToolStripMenuItem.Enabled = changed;
            }
            catch (Exception exc)
            { }
        }
        #endregion

        #region itemHandling

        protected void ProjectLoaded(object sender, object args)
        {
            try
            {
                // A loaded project enables Load and Make Projections and disables Save and Stop;
                // false reverses all four. A non-bool argument throws before any button changes
                // and is ignored.
                bool loaded = (bool)args;
                SetLimits();
                m_tsbLoadProject.Enabled = loaded;
                m_tsbSaveProject.Enabled = !loaded;
                m_tsbStartProjection.Enabled = loaded;
                m_tsbStopMakProjection.Enabled = !loaded;
                ResetPoints();
                RecalcDetectorPreview();
            }
            catch (Exception exc)
            { }
        }

        protected void SetListenButton(object sender, object args)
        {
            // When called off the tool strip's thread, the method re-runs itself there through a
            // blocking Invoke and returns, so the buttons are only touched on the UI thread.
            // Listening enables Stop and disables Make Projections.
            if (m_ToolStrip.InvokeRequired)
            {
                ThreadStart startFunc = () => SetListenButton(sender, args);
                m_ToolStrip.Invoke(startFunc);
                return;
            }
            m_tsbStopMakProjection.Enabled = true;
            m_tsbStartProjection.Enabled = false;
        }

        protected void EndListening(object sender, object args)
        {
            // Same marshalling as SetListenButton, with the opposite button states.
            if (m_ToolStrip.InvokeRequired)
            {
                ThreadStart startFunc = () => EndListening(sender, args);
                m_ToolStrip.Invoke(startFunc);
                return;
            }
            m_tsbStopMakProjection.Enabled = false;
            m_tsbStartProjection.Enabled = true;
        }

        protected void DisableAllButtons(object sender, object tt)
        {
            // true enables only Load and disables the other three buttons; false disables Load and
            // enables the rest. tt must be a boxed bool.
            bool fileisLoaded = (bool)tt;
            m_tsbLoadProject.Enabled = fileisLoaded;
            m_tsbSaveProject.Enabled = !fileisLoaded;
            m_tsbStartProjection.Enabled = !fileisLoaded;
            m_tsbStopMakProjection.Enabled = !fileisLoaded;
        }

        /// <summary>
        /// Toolbar buttons and menu entries call the same controller methods for loading and
        /// saving.
        /// </summary>
        private void m_tsbLoadProject_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().LoadFile();
        }

        private void m_tsbSaveProject_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().SaveFile();
        }

        private void loadProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().LoadFile();
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XLabXmlIOController.GetInstance().SaveFile();
        }

        /// <summary>
        /// Starting and stopping projections go to the XLabProcessContol singleton. The button
        /// states are switched by the Start_Listen, Stop_Listen and Projektion_Finished handlers.
        /// </summary>
        private void m_tsbStartProjection_Click(object sender, EventArgs e)
        {
            XLabProcessContol.GetInstance().StartMakeProjecton();
        }

        private void m_tsbStopMakProjection_Click(object sender, EventArgs e)
        {
            XLabProcessContol.GetInstance().StopProjection();
        }
        #endregion

        private void m_detectorPreviewMultiViewer_Load(object sender, EventArgs e)
        {
            // Runs when the viewer loads. The button calls end with Load enabled and Save, Make
            // Projections and Stop disabled: DisableAllButtons(true) disables the three,
            // ProjectChanged(true) re-enables Save, and the next line disables it again.
            // ResetPoints then pushes the scene positions and recalculates the preview a second
            // time.
            SetLimits();
            RecalcDetectorPreview();
            DisableAllButtons(null, true);
            ProjectChanged(null, true);
            m_tsbSaveProject.Enabled = false;
            ResetPoints();
        }
    }
}
