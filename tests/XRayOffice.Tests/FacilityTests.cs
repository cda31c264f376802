/*
 * Tests XLab's facility overview against the model singletons Source, DetectorClass, PhantomClass
 * and TrajectoryClass and against XLabXmlIOController. The tests drag in the side (LTR) and top
 * (TOP) 2D views, edit grid rows, number fields, sliders and dials, and exercise the helix and CT
 * forms, the detector preview and the toolbar buttons that match XLab's own. Every test runs its
 * steps through Run from XLabFixture with the shared CoreFixture, and most build their forms
 * through WithOverview. WithOverview loads the tool forms, gives the overview the object control
 * and, in finally, takes every form off the Messenger and frees preview slot 4. Dialogs are
 * answered by WinForms timers ticking inside the modal loops that the clicks start.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XLabDriver;
using XLabGUI;
using XLabGUI.FacilityOverview;
using XLabGUI.FacilityOverview.CTParamForms;
using XLabGUI.FacilityOverview.Facility;
using XLabGUI.FacilityOverview.Helix;
using XLabGUI.PropertyClasses;
using XRayOffice.Messaging;
using Xunit;
using static XRayOffice.Tests.XLabFixture;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The facility overview's jobs: NewFacilityOverview with its tool panels FacillityCtrlForm,
    /// SlidingTabPanel, HelixForm and CTSlidingForm, built and loaded in the order the shell uses
    /// (application panel, then its tools, then the tools' Load), beside XLab's object control.
    /// Each test builds them anew and takes them off the messenger and the preview slot at its end.
    /// </summary>
    [Collection("Core")]
    public partial class FacilityTests
    {
        private readonly CoreFixture _core;

        public FacilityTests(CoreFixture core)
        {
            _core = core;
        }

        /// <summary>
        /// Holds the five forms of one WithOverview run. Manager is the control form's
        /// FacilityManager, whose indexer gives the views by name: "LTR" for the side view, "TOP"
        /// for the top view.
        /// </summary>
        private class Panels
        {
            public NewFacilityOverview Overview;
            public FacillityCtrlForm Ctrl;
            public SlidingTabPanel Sliding;
            public HelixForm Helix;
            public CTSlidingForm CT;

            public FacilityManager Manager { get { return Ctrl.FacillityManager; } }
        }

        /// <summary>
        /// Looks the method up by name among public and non-public instance methods. A wrong name
        /// makes GetMethod return null and the call throw NullReferenceException, and an exception
        /// inside the method comes back wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(object obj, string strMethod, params object[] args)
        {
            obj.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(obj, args);
        }

        /// <summary>Runs the steps with the panels open, as the shell opens them.</summary>
        private void WithOverview(Action<Panels> action)
        {
            // Building, the test steps and the cleanup all run inside one Run call, so the forms
            // are made and unregistered on the same thread.
            Run(_core, () =>
            {
                // the settings let the source and the detector move on every axis
                ProgramSettings settings = ProgramSettings.GetInstance();
                settings.SourceTransX = settings.SourceTransY = settings.SourceTransZ = true;
                settings.DetectorTransX = settings.DetectorTransY = settings.DetectorTransZ = true;
                // The settings above are set first, so each form built below sees every axis
                // switched on.
                Panels p = new Panels();
                p.Overview = new NewFacilityOverview();
                p.Ctrl = new FacillityCtrlForm();
                p.Sliding = new SlidingTabPanel();
                p.Helix = new HelixForm();
                p.CT = new CTSlidingForm();
                try
                {
                    // OnLoad is raised only after all five forms exist and before the overview is
                    // handed the object control, the order the shell uses.
                    foreach (Form tool in new Form[] { p.Ctrl, p.Sliding, p.Helix, p.CT })
                        Raise(tool, "OnLoad", EventArgs.Empty);
                    // XLabProperties announced its object control before the overview was made
                    Call(p.Overview, "GetPopertyPanel", XLabFixture.Properties, null);
                    action(p);
                }
                finally
                {
                    // Every form that may hold a Messenger registration is unregistered, including
                    // the helix control and the sliding panel's Object and Manipulator forms, so
                    // messages sent by later tests reach only their own forms.
                    foreach (object o in new object[] { p.Overview, p.Ctrl, p.Sliding, p.Helix, p.CT,
                        Get<object>(p.Helix, "m_ctrlHelix"), p.Sliding.Object, p.Sliding.Manipulator })
                        Messenger.getInstance().Unregister(o);
                    // The CT form's inner X-ray, detector and parameter forms are taken off the
                    // Messenger too.
                    foreach (string strForm in new[] { "m_XRayForm", "m_DetectorForm", "m_ParameterForm" })
                        Messenger.getInstance().Unregister(Get<object>(p.CT, strForm));
                    // Slot 4 is the one the overview's detector preview occupies, as the preview
                    // test asserts; clearing it lets the next overview take it.
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[4] = null;
                    // Undoes the switch to HelixCT that the helix test makes, for whichever test
                    // runs next.
                    TrajectoryClass.TrajectoryType = eTrajectories.StandardCT;
                }
            });
        }

        /// <summary>A drag with the mouse in a 2D view of the facility, from a part's centre.</summary>
        private static void Drag(Facility view, string strBounds, int dx, int dy)
        {
            // The view is painted once into an offscreen bitmap of its own size, so the bounds
            // read next come after a paint at the view's current size.
            using (Bitmap bmp = new Bitmap(view.Width, view.Height))
            using (Graphics g = Graphics.FromImage(bmp))
                Raise(view, "OnPaint", new PaintEventArgs(g, view.ClientRectangle));
            // The part's Box3F is projected to Z and Y in the side view and to Z and X in the top
            // view. For a rectangle at (100, 40) of size 20×10 the press lands at (110, 45).
            RectangleF r = Get<Box3F>(view, strBounds)[view.View == Facility.ViewType.SIDE_LTR ? Box3F.RectangleType.Z_Y : Box3F.RectangleType.Z_X];
            int x = (int)(r.X + r.Width / 2), y = (int)(r.Y + r.Height / 2);
            // A press and a release offset by dx, dy make the whole drag; no move events are sent
            // between them.
            Call(view, "m_OnMouseDown", view, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Call(view, "m_OnMouseUp", view, new MouseEventArgs(MouseButtons.Left, 1, x + dx, y + dy, 0));
        }

        /// <summary>
        /// A model coordinate v shows in the views as v·10/AxisFactor. With an AxisFactor of 10, a
        /// source at Z 50 shows at 50.
        /// </summary>
        private static float Units { get { return ProgramSettings.GetInstance().AxisFactor; } }

        /// <summary>
        /// Drags the trajectory along Z in the side view: source and detector move together in the
        /// project, their distance kept, and the top view shows the source's new place.
        /// </summary>
        private static void DragTrajectoryAlongZ(FacilityManager manager)
        {
            // The distance is signed (source Z minus detector Z). Matching it to two decimals
            // after the drag proves both parts moved by the same amount.
            double sourceZ = Source.GetInstance().TranslZDir, distance = sourceZ - DetectorClass.GetInstance().TranslZ;
            // A 30-pixel drag to the right in the side view, starting on the trajectory's bounds.
            Drag(manager["LTR"], "m_trajectoryBounds", 30, 0);
            Assert.NotEqual(sourceZ, Source.GetInstance().TranslZDir);
            Assert.Equal(distance, Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ, 2);
            Assert.Equal((float)Source.GetInstance().TranslZDir * 10 / Units, manager["TOP"].SourcePosition.Z, 1);
        }

        [Fact]
        public void OverviewShowsTheModelsSourceDetectorAndTrajectoryInBothViews()
        {
            WithOverview(p =>
            {
                Assert.False(p.Manager.InitMode);
                // Without any drag, the manager's positions match the model to three decimals
                // through the v·10/Units mapping.
                Assert.Equal((float)Source.GetInstance().TranslZDir * 10 / Units, p.Manager.SourcePosition.Z, 3);
                Assert.Equal((float)DetectorClass.GetInstance().TranslZ * 10 / Units, p.Manager.DetectorPosition.Z, 3);
                foreach (string strView in new[] { "LTR", "TOP" })
                    Assert.Equal(p.Manager.DetectorPosition, p.Manager[strView].DetectorPosition);
                // the sliding tab hosts the trajectory form first, the helix form is known
                Assert.Equal("Trajectory", p.Sliding.Item(0).Form.Text);
                Assert.Same(p.Helix, Get<object>(p.Overview, "m_frmHelix"));
                // The Z axis shows the source's Z without its sign: a source at -120 reads 120.
                Assert.Equal(Math.Abs(Source.GetInstance().TranslZDir), p.Sliding.Manipulator.ZAxis.CurrentPosition, 2);

                // a view placed elsewhere in its parent draws the same picture in its own area
                Facility top = p.Manager["TOP"];
                // Renders the whole view into a bitmap and flattens it row by row into ARGB
                // values, so two paints can be compared element by element.
                Func<int[]> paint = () =>
                {
                    using (Bitmap bmp = new Bitmap(top.Width, top.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                            Raise(top, "OnPaint", new PaintEventArgs(g, top.ClientRectangle));
                        return Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb()).ToArray();
                    }
                };
                // Undocked, the view's Location can be set freely, and the paint at (40, 30) must
                // equal the paint at the origin pixel for pixel.
                top.Dock = DockStyle.None;
                top.Location = Point.Empty;
                int[] atOrigin = paint();
                top.Location = new Point(40, 30);
                Assert.Equal(atOrigin, paint());
            });
        }

        [Fact]
        public void DraggingDetectorTrajectoryAndObjectIn2DViewsMovesTheModel()
        {
            WithOverview(p =>
            {
                double detectorZ = DetectorClass.GetInstance().TranslZ;
                // Drags the detector 40 pixels left in the side view, along Z, then checks that
                // the top view shows its new Z.
                Drag(p.Manager["LTR"], "m_detectorBounds", -40, 0);
                Assert.NotEqual(detectorZ, DetectorClass.GetInstance().TranslZ);
                Assert.Equal((float)DetectorClass.GetInstance().TranslZ * 10 / Units, p.Manager["TOP"].DetectorPosition.Z, 1);
                // the source's Z field then keeps the gap that the drag left
                double gap = Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ;
                // Lowering the manipulator's Z number by one must move source and detector
                // together, so the signed gap left by the drag stays the same.
                Get<NumericUpDown>(p.Sliding.Manipulator.ZAxis, "m_positionNumericUpDown").Value -= 1;
                Assert.Equal(gap, Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ, 2);

                // the source is locked in the views
                DragTrajectoryAlongZ(p.Manager);

                // the object moves by the drag's difference, not to the view's position
                double phantomY = PhantomClass.GetInstance().TranslY;
                // A 20-pixel drag upward over the object's bounds. Only a change of Y is asserted,
                // since the object moves by the drag's difference.
                Drag(p.Manager["LTR"], "m_objectBounds", 0, -20);
                Assert.NotEqual(phantomY, PhantomClass.GetInstance().TranslY);
                // The drags must mark the loaded project as changed.
                Assert.True(XLabXmlIOController.GetInstance().ProjectChanged);
            });
        }

        [Fact]
        public void OlderOverviewMovesSourceAndDetectorByItsTrajectoryAndOffersStartForALoadedProject()
        {
            Run(_core, () =>
            {
                // Cleared first, so the check after loading the view shows that the view itself
                // changed nothing, whatever earlier tests left.
                XLabXmlIOController.GetInstance().SetProjectChanged(false);
                // The older overview is a single form, loaded and handed the object control in the
                // same way as the tool forms.
                XLabGUI.FacilityOverview.FacilityOverview overview = new XLabGUI.FacilityOverview.FacilityOverview();
                try
                {
                    Raise(overview, "OnLoad", EventArgs.Empty);
                    Call(overview, "GetPopertyPanel", XLabFixture.Properties, null);
                    // showing the project changes nothing in it; a loaded project offers Start
                    Assert.False(XLabXmlIOController.GetInstance().ProjectChanged);
                    XLabXmlIOController.GetInstance().LoadFile(ExampleFile);
                    Assert.True(Get<ToolStripButton>(overview, "m_tsbStartProjection").Enabled);
                    // its designer locks source and detector
                    DragTrajectoryAlongZ(Get<FacilityManager>(overview, "m_facilityManager"));
                    Assert.True(XLabXmlIOController.GetInstance().ProjectChanged);
                    // the trajectory's sliders: X moves the rotation axis with the object, Z the source with the detector
                    Positioner positioner = Get<Positioner>(overview, "m_trajectoryPositioner");
                    double distance = Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ;
                    // X 3.5 must move the rotation axis and the object's X to 3.5. Z 60 must move
                    // the source to 60 while the detector keeps the distance measured just before.
                    Get<NumericUpDown>(positioner, "m_xPositionNumericUpDown").Value = 3.5m;
                    Get<NumericUpDown>(positioner, "m_zPositionNumericUpDown").Value = 60;
                    Assert.Equal(3.5, TrajectoryClass.GetInstance().RotationAxisPosX);
                    Assert.Equal(3.5, PhantomClass.GetInstance().TranslX);
                    Assert.Equal(60, Source.GetInstance().TranslZDir);
                    Assert.Equal(distance, Source.GetInstance().TranslZDir - DetectorClass.GetInstance().TranslZ, 2);
                }
                finally
                {
                    Messenger.getInstance().Unregister(overview);
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[4] = null;
                }
            });
        }

        [Fact]
        public void GridEditsOfTheDetectorAndSourceMoveThemInTheViews()
        {
            WithOverview(p =>
            {
                // Each Select names the project's part in the grid and each Edit a property of it
                // with its new value. Every check then reads the view through v·10/Units.
                Select("project", "detector");
                Edit("TranslZ", DetectorClass.GetInstance().TranslZ + 25);
                Assert.Equal((float)DetectorClass.GetInstance().TranslZ * 10 / Units, p.Manager["LTR"].DetectorPosition.Z, 2);
                Select("project", "source");
                Edit("TranslZDir", Source.GetInstance().TranslZDir + 5);
                Assert.Equal((float)Source.GetInstance().TranslZDir * 10 / Units, p.Manager["TOP"].SourcePosition.Z, 2);
                Select("project", "trajectory");
                Edit("RotationAxisPosX", 2.5);
                // With an AxisFactor of 10, a rotation axis at X 2.5 shows at 2.5 in the top view.
                Assert.Equal(2.5f * 10 / Units, p.Manager["TOP"].TrajectoryPosition.X, 2);
            });
        }

        [Fact]
        public void PositionerRotatorAndDialSetTrajectoryAndObject()
        {
            WithOverview(p =>
            {
                TrajectoryForm traj = p.Sliding.Manipulator;
                NumericUpDown x = Get<NumericUpDown>(traj.XAxis, "m_positionNumericUpDown");
                // Cleared so that the ProjectChanged check below proves the number field set it.
                XLabXmlIOController.GetInstance().SetProjectChanged(false);
                // One number field must move the rotation axis, its slider, the object's X and the
                // views' trajectory together.
                x.Value = 3.5m;
                Assert.Equal(3.5, TrajectoryClass.GetInstance().RotationAxisPosX);
                Assert.True(XLabXmlIOController.GetInstance().ProjectChanged);
                Assert.Equal(3.5, Get<XLabGUI.FacilityOverview.Controls.Slider>(traj.XAxis, "m_positionSlider").CurrentValue);
                Assert.Equal(3.5, PhantomClass.GetInstance().TranslX);
                Assert.Equal(3.5f * 10 / Units, p.Manager.TrajectoryPosition.X, 2);

                // the turntable's dial turns the object about Y
                Get<XLabGUI.FacilityOverview.Controls.Dial>(traj.Rotator, "m_xRotationDial").CurrentValue = 90;
                // Setting the turntable dial's value to 90 must turn the object to 90 about Y and
                // put 90 in the number field beside it.
                Assert.Equal(90, PhantomClass.GetInstance().RotY);
                Assert.Equal(90m, Get<NumericUpDown>(traj.Rotator, "m_xRotationNumericUpDown").Value);

                // the object's rotator: X by its dial, Z by its number field
                Get<XLabGUI.FacilityOverview.Controls.Dial>(p.Sliding.Object.Rotator, "m_xRotationDial").CurrentAngle = 45;
                // Z is set through the number field, whereas X was set through the dial's
                // CurrentAngle rather than its value; both must reach the object.
                Get<NumericUpDown>(p.Sliding.Object.Rotator, "m_zRotationNumericUpDown").Value = 30;
                Assert.Equal(45, PhantomClass.GetInstance().RotX);
                Assert.Equal(30, PhantomClass.GetInstance().RotZ);

                // File → Load empties the project and reads another: the views and rotation fields show it
                NewProject();
                // After the load, the views and rotation fields show the example file's values
                // (0), not the 3.5 and 45 set above.
                XLabXmlIOController.GetInstance().LoadFile(ExampleFile);
                Assert.Equal(0, p.Manager.TrajectoryPosition.X);
                Assert.Equal(0, p.Sliding.Object.RotationX);
            });
        }

        [Fact]
        public void HelixFormEditsTheHelixTrajectoryWhileItIsChosen()
        {
            WithOverview(p =>
            {
                HelixCtrl ctrl = Get<HelixCtrl>(p.Helix, "m_ctrlHelix");
                // The helix control stays disabled while the standard trajectory is chosen.
                Assert.False(ctrl.Enabled);
                TrajectoryClass.TrajectoryType = eTrajectories.HelixCT;
                // The type is switched and then announced with TRAJECTORY_CHANGED, after which the
                // control must be enabled.
                Messenger.getInstance().SendMessage(this, "TRAJECTORY_CHANGED", null);
                Assert.True(ctrl.Enabled);
                // Once HelixCT is chosen, GetInstance returns a TrajectoryHelix, so the cast
                // holds.
                TrajectoryHelix helix = (TrajectoryHelix)TrajectoryClass.GetInstance();
                Get<NumericUpDown>(ctrl, "m_nudPitch").Value = 0.002m;
                Get<NumericUpDown>(ctrl, "m_nudProjPerRotation").Value = 360;
                Assert.Equal(0.002, helix.Pitch);
                Assert.Equal(360, helix.ProjectionNumberPerRotation);
                Assert.True(XLabXmlIOController.GetInstance().ProjectChanged);
                // a value set elsewhere shows when a project is loaded
                helix.ReconstructionEndPosition = 4.5;
                Messenger.getInstance().SendMessage(this, "XLab_ProjectLoaded", true);
                Assert.Equal(4.5m, Get<NumericUpDown>(ctrl, "m_nudRecEnd").Value);
            });
        }

        [Fact]
        public void DetectorPreviewLooksFromTheSourceAtTheDetector()
        {
            WithOverview(p =>
            {
                MultiViewerRenderFrame.XLabMultiViewerRenderFrame preview = Get<MultiViewerRenderFrame.XLabMultiViewerRenderFrame>(p.Overview, "m_detectorPreviewMultiViewer");
                Assert.Same(XLabGUI.MultiMultiView.MultiMultiView.GetInstance().MultiviewerList[4], preview);
                // The size and PerformLayout give the preview a real client area, whose middle
                // pixel is then hit-tested.
                p.Overview.Size = new Size(400, 360);
                p.Overview.PerformLayout();
                uint x = (uint)preview.ClientSize.Width / 2, y = (uint)preview.ClientSize.Height / 2;
                MultiViewerNETControl.MeshRef detector = Get<MultiViewerNETControl.MeshRef>(p.Overview, "m_objectDetector");
                // the detector fills the middle of the view from the source
                Assert.True(preview.HitTest(x, y).attribute.Equals(detector.attribute));
                // moved aside by a grid edit, it leaves the middle
                Select("project", "detector");
                // A TranslX of three detector widths moves the detector out of the middle of the
                // source's view, so the hit test there finds nothing.
                Edit("TranslX", DetectorClass.GetInstance().Width * 3);
                Assert.False(preview.HitTest(x, y).IsValid());
            });
        }

        [Fact]
        public void CTFormsShowTheModelAndTheProjectionProgress()
        {
            WithOverview(p =>
            {
                Assert.Equal(4, p.CT.ItemCount);
                Assert.Same(Source.GetInstance(), ((XRayForm)p.CT.Item(0).Form).SelectedObject);
                Assert.Same(DetectorClass.GetInstance(), ((DetectorForm)p.CT.Item(1).Form).SelectedObject);
                // The detector's form (item 1) starts active and selected, and the X-ray form
                // (item 0) does not.
                Assert.True(p.CT.Item(1).Active && p.CT.Item(1).Selected && !p.CT.Item(0).Active);
                MeasurementForm measurement = (MeasurementForm)p.CT.Item(3).Form;
                ProgressBar progress = Get<ProgressBar>(measurement, "m_progressBar");
                // "12/345\n" carries the projections done and the total, which become the bar's
                // value 12 and maximum 345.
                Messenger.getInstance().SendMessage(this, "Progress_Message", "12/345\n");
                Assert.Equal(new[] { 12, 345 }, new[] { progress.Value, progress.Maximum });
                // a malformed message leaves the progress as it was
                Messenger.getInstance().SendMessage(this, "Progress_Message", "half done");
                // After the malformed "half done", the label still shows the progress from the
                // previous message.
                Assert.Equal("Projection 12 of 345", Get<Label>(measurement, "m_lblProgress").Text);
            });
        }

        [Fact]
        public void LoadSaveStartAndStopDoWhatXLabsDo()
        {
            WithOverview(p =>
            {
                // XLab's Load asks for the project file and its Save (of a new project) for a place; so do the overview's
                foreach (string strButton in new[] { "m_tsbLoadProject", "m_tsbSaveProject" })
                {
                    // Asked gives the caption of the first dialog each click opens. The overview's
                    // button must open a dialog with the same caption as XLab's matching button.
                    string strText = Asked(Get<ToolStripButton>(p.Overview, strButton).PerformClick);
                    Assert.NotNull(strText);
                    Assert.Equal(Asked(Button(strButton == "m_tsbLoadProject" ? "m_TsbLoad" : "m_TsbSave").PerformClick), strText);
                }
                // Start_Listen (sent once the simulator runs) and the end of the run switch the buttons
                ToolStripButton start = Get<ToolStripButton>(p.Overview, "m_tsbStartProjection");
                ToolStripButton stop = Get<ToolStripButton>(p.Overview, "m_tsbStopMakProjection");
                // Start_Listen carries "raw" here; it must turn Stop on and Start off.
                Messenger.getInstance().SendMessage(this, "Start_Listen", "raw");
                Assert.True(stop.Enabled && !start.Enabled);
                // Stop must lead to Projektion_Finished before its click returns, and then Start
                // is on again.
                Assert.True(Finishes(stop.PerformClick));
                Assert.True(start.Enabled && !stop.Enabled);
            });
        }

        [Fact]
        public void NetworkPanelsButtonsDoWhatXLabsDo()
        {
            Run(_core, () =>
            {
                XLabAppPanel panel = new XLabAppPanel();
                // a project never saved and unchanged; the panel's own switches turn on Save, Make projections and Stop
                XLabXmlIOController.GetInstance().XMLPath = string.Empty;
                XLabXmlIOController.GetInstance().SetProjectChanged(false);
                // Private, so it is called through reflection.
                Call(panel, "SetButtonEnabled", eXLabTypes.PROJECT);
                // Each pair is the panel's item and the name of XLab's matching handler. "_Click"
                // is appended to that name, the handler is invoked on Lab, and both must open
                // dialogs with the same caption.
                foreach (string[] pair in new[] { new[] { "m_newButton", "m_TsbNew" }, new[] { "m_loadButton", "m_TsbLoad" }, new[] { "m_saveButton", "m_TsbSave" },
                    new[] { "m_startProjectionButton", "m_TsbMakeProjektions" }, new[] { "m_defaultsProgramSettingsToolStripMenuItem", "m_tsiProgrammSettings" } })
                {
                    string strText = Asked(Get<ToolStripItem>(panel, pair[0]).PerformClick);
                    Assert.NotNull(strText);
                    Assert.Equal(Asked(() => Invoke(Lab, pair[1] + "_Click")), strText);
                }
                Call(panel, "SetToolBarButtonEnable", false);
                // After SetToolBarButtonEnable(false), the stop item must still end the run.
                Assert.True(Finishes(Get<ToolStripItem>(panel, "m_stopProjectionButton").PerformClick));
            });
        }

        /// <summary>The caption of the first dialog that the click opens, cancelled once its modal loop runs.</summary>
        private static string Asked(Action click)
        {
            string strText = null;
            // A WinForms timer ticks on this thread's message loop, so its ticks run inside the
            // modal loop that the click starts.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The splash screen is skipped because it is also a visible modal form, on the
                // fixture's own thread.
                Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.GetType().Name != "SplashScreen");
                if (box != null)
                {
                    timer.Stop();
                    strText = box.Text;
                    // Setting DialogResult on a modal form closes it and makes its ShowDialog
                    // return Cancel.
                    box.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            // Returns null if no dialog was seen before the click returned.
            click();
            return strText;
        }

        /// <summary>Whether the click ends the run, which is announced as Projektion_Finished.</summary>
        private bool Finishes(Action click)
        {
            bool finished = false;
            // The flag is read right after the click, so only a Projektion_Finished delivered
            // before the click returns counts.
            Messenger.getInstance().Register(this, new MessageAbo((s, a) => finished = true), "Projektion_Finished");
            try
            {
                click();
            }
            finally
            {
                // Unregistered in finally, so a click that throws does not leave this test object
                // registered.
                Messenger.getInstance().Unregister(this);
            }
            return finished;
        }

        [Fact]
        public void NetworkButtonOpensTheMpiLauncher()
        {
            Run(_core, () =>
            {
                XLabAppPanel panel = new XLabAppPanel();
                // UseMPINetwork takes the string "true", which must make the network button
                // available.
                panel.UseMPINetwork = "true";
                ToolStripItem button = panel.ToolStrip.Items["m_networkMPIButton"];
                Assert.True(button.Available);
                NetworkDlg opened = null;
                bool cancelled = true;
                Timer timer = new Timer { Interval = 100 };
                // The first tick that sees the dialog records it and presses its Close button. If
                // the dialog is still there on a later tick, Cancel did not close it, so the flag
                // is cleared and the dialog is closed directly. Once it is gone, the timer stops.
                timer.Tick += (s, e) =>
                {
                    NetworkDlg dlg = System.Windows.Forms.Application.OpenForms.OfType<NetworkDlg>().FirstOrDefault();
                    if (dlg != null && opened == null)
                    {
                        // its Cancel closes it
                        opened = dlg;
                        Get<Button>(dlg, "Close").PerformClick();
                    }
                    else if (dlg != null)
                    {
                        cancelled = false;
                        dlg.Close();
                    }
                    else if (opened != null)
                        timer.Stop();
                };
                timer.Start();
                // The ticks above run while this click's dialog is open.
                button.PerformClick();
                timer.Stop();
                Assert.NotNull(opened);
                Assert.True(cancelled);
                // The master field must start with this machine's name.
                Assert.Equal(Environment.MachineName, Get<TextBox>(opened, "m_txtMaster").Text);
            });
        }

        [Fact]
        public void PositionsAreKeptWithinTheirLimits()
        {
            Run(_core, () =>
            {
                // A new control form is made only for its FacilityManager and that manager's
                // limits.
                FacilityManager manager = new FacillityCtrlForm().FacillityManager;
                // the detector may travel -2000..2000 in X and Y, -3000..3000 in Z
                manager.DetectorPosition = new Vector3F(2500, -100, -4000);
                Assert.Equal(new Vector3F(2000, -100, -3000), manager.DetectorPosition);
                // a source moved past the detector mirrors the views' Z axis; the trajectory keeps its place
                manager.ObjectPosition = new Vector3F(0, 0, 0);
                manager.DetectorPosition = new Vector3F(0, 0, 500);
                manager.TrajectoryPosition = new Vector3F(0, 0, 100);
                // The source moves from -800 to 800, across the detector at Z 500. The top view's
                // trajectory must stay at Z 100.
                manager.SourcePosition = new Vector3F(0, 0, -800);
                manager.SourcePosition = new Vector3F(0, 0, 800);
                Assert.Equal(new Vector3F(0, 0, 100), manager["TOP"].TrajectoryPosition);

                AxisPositioner axis = new AxisPositioner();
                // With limits 10 and -5, a position of 12 is held at 10.
                axis.SetLimits(10, -5);
                axis.CurrentPosition = 12;
                Assert.Equal(10, axis.CurrentPosition);
                // an empty range holds the axis at its one value
                axis.SetLimits(0, 0);
                Assert.Equal(0, axis.CurrentPosition);

                XLabGUI.FacilityOverview.Controls.Dial dial = new XLabGUI.FacilityOverview.Controls.Dial { MinValue = 0, MaxValue = 180 };
                // On a dial from 0 to 180, an angle of -90 must read as the value 135, and a value
                // of 500 is held at 180.
                dial.CurrentAngle = -90;
                Assert.Equal(135, dial.CurrentValue, 6);
                dial.CurrentValue = 500;
                Assert.Equal(180, dial.CurrentValue);
            });
        }

        [Fact]
        public void SlidingFrameGrowsToItsEndSizeOnTheUIThread()
        {
            Run(_core, () =>
            {
                Button owner = new Button();
                // The frame is made with a Button passed to its constructor and given an end size
                // of 120×80.
                SlidingFrame frame = new SlidingFrame(owner) { EndSize = new Size(120, 80) };
                Size shown = Size.Empty;
                int thread = 0;
                // Records the thread of each resize. The last one must be this test's thread, so
                // the growth runs on the UI thread.
                frame.Resize += (s, e) => thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                Timer timer = new Timer { Interval = 200 };
                // After 200 ms the timer records the size and closes the frame, which ends
                // ShowDialog; by then the frame must be at least 120×80.
                timer.Tick += (s, e) => { timer.Stop(); shown = frame.Size; frame.Close(); };
                timer.Start();
                frame.ShowDialog(null);
                Assert.True(shown.Width >= 120 && shown.Height >= 80, shown.ToString());
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, thread);
            });
        }
    }
}
