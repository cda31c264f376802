/*
 * Tests of XLab's object editor, each run through XLabFixture.Run on the splash screen's UI thread
 * from an empty project. They are in the "Core" collection, so xUnit runs them one after another
 * with the shared core fixture and the one XLab instance. Most tests build a phantom through
 * AddComposition and AddShape, then drive toolbar buttons, context menus, grid edits or view mouse
 * events. They check the outcome in the tree, in the domain singletons, in mesh bounding boxes and
 * by pixel hit tests. Dialogs shown modally are answered by Answer, which must be armed before the
 * call that opens them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Declaration;
using MultiViewerNETControl;
using MultiViewerRenderFrame;
using XLabGUI;
using Xunit;
using static XRayOffice.Tests.XLabFixture;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The object editor's jobs, driven through XLab's toolbar, the tree's context menus, the
    /// property grid's change event and the views' mouse, as XLab and XLabProperties join them.
    /// The views are laid out at 1000 × 800; the 2D views span -10 to 10 from bottom to top and as
    /// much across as their panels are wider.
    /// </summary>
    [Collection("Core")]
    public class XLabTests
    {
        /// <summary>
        /// Used only to name the view in failure messages; index i labels the shape's Meshes[i], so
        /// the order must follow those mesh indices.
        /// </summary>
        private static readonly string[] Views3D = { "TPerspective", "XY", "XZ", "YZ" };

        /// <summary>
        /// Given by xUnit through the "Core" collection; Run needs it to reach the splash screen
        /// whose UI thread runs every test.
        /// </summary>
        private readonly CoreFixture _core;

        public XLabTests(CoreFixture core)
        {
            _core = core;
        }

        /// <summary>
        /// Runs the action on the first open form of type T (named strType, if given) once a modal
        /// loop is running.
        /// </summary>
        private static void Answer<T>(Action<T> action, string strType = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so it can fire while a
            // modal dialog's own loop is pumping, after the caller has gone on to open that
            // dialog. It polls every 100 ms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // strType filters by the runtime type name, for forms whose class the tests cannot
                // name, such as "MessageBoxForm" with T = Form.
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => strType == null || f.GetType().Name == strType);
                if (form != null)
                {
                    // Stopped before the action runs, so a tick during the action's own message
                    // pumping cannot run it a second time.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The new absorber and composition are found again by path, so their nodes are keyed
        /// "absorber" and "composition". The result is null if either click added nothing.
        /// </summary>
        private static TreeNode AddComposition()
        {
            Select("project", "phantom");
            Button("TSB_Absorber").PerformClick();
            Button("TSB_Compo").PerformClick();
            return Node("project", "phantom", "absorber", "composition");
        }

        /// <summary>
        /// Takes the last child as the new shape, so shapes must be appended in click order, which
        /// the toolbar test checks.
        /// </summary>
        private static TreeNode AddShape(TreeNode composition, string strButton)
        {
            Tree.SelectedNode = composition;
            Button(strButton).PerformClick();
            return composition.Nodes[composition.Nodes.Count - 1];
        }

        /// <summary>
        /// Node keys rather than labels, the same keys that Node and Select look up.
        /// </summary>
        private static string[] Names(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
        }

        private static bool Hits(eViews view, GeometricObject shape, int x, int y)
        {
            // HitTest gives the mesh under that pixel, invalid where nothing is drawn.
            MeshRef hit = View(view).HitTest((uint)x, (uint)y);
            // Equals with the view compares the hit with the shape's mesh in that view, so a hit
            // on another shape counts as false.
            return hit.IsValid() && shape.MVObjectRef.Equals(hit, view);
        }

        [Fact]
        public void PropertiesToolShowsTreeAndGridAndXLabsToolbarFollowsTheSelection()
        {
            Run(_core, () =>
            {
                // The same instance shows that XLab uses the control XLabProperties created, not
                // one of its own.
                Assert.Same(ObjectControl, Lab.GetObjectControl);
                Assert.Equal(new[] { "detector", "source", "trajectory", "phantom" }, Names(Node("project")));

                // Each selection drives both the grid's object and which toolbar buttons are
                // enabled: filters are allowed on the detector, absorbers and scatter on the
                // phantom, and shapes on neither.
                Select("project", "detector");
                Assert.Same(DetectorClass.GetInstance(), Grid.SelectedObject);
                Assert.True(Button("TSB_Filter").Enabled);
                Assert.False(Button("TSB_Absorber").Enabled);

                Select("project", "phantom");
                Assert.Same(PhantomClass.GetInstance(), Grid.SelectedObject);
                Assert.True(Button("TSB_Absorber").Enabled);
                Assert.True(Button("TSB_ObjScatter").Enabled);
                Assert.False(Button("TSB_Cube").Enabled);
                Assert.False(Button("TSB_Filter").Enabled);
            });
        }

        [Fact]
        public void ToolbarAddsAbsorberCompositionShapesStlFilterAndScatterToTreeAndFourViews()
        {
            Run(_core, () =>
            {
                // AddComposition leaves the composition selected, which is what enables the shape
                // buttons.
                TreeNode composition = AddComposition();
                Assert.Same(composition, Tree.SelectedNode);
                foreach (string strButton in new[] { "TSB_Cube", "TSB_Cuboid", "TSB_Sphere", "TSB_Ellipsoid", "TSB_Cylinder", "TSB_Cone", "TSB_EllCylinder" })
                    AddShape(composition, strButton);
                // After a shape click the new shape is selected, as the grid tests show, so the
                // composition is selected again before the STL button.
                Tree.SelectedNode = composition;
                // Armed before the click, because PerformClick opens STLLoadDlg modally and
                // returns only once the timer's action has pressed OK.
                Answer<STLLoadDlg>(dlg =>
                {
                    Get<TextBox>(dlg, "m_txtFile").Text = StlFile;
                    Invoke(dlg, "m_btnOK_Click");
                });
                Button("TSB_STL").PerformClick();

                // The node keys differ from the button names, e.g. TSB_EllCylinder adds
                // "ellipticcylinder".
                Assert.Equal(new[] { "cube", "cuboid", "sphere", "ellipsoid", "cylinder", "cone", "ellipticcylinder", "stl" }, Names(composition));
                Assert.Equal(8, ((CompositionClass)composition.Tag).GeometricObjects.Count);
                Assert.Equal(StlFile, ((STL)Node("project", "phantom", "absorber", "composition", "stl").Tag).Filename);
                foreach (TreeNode shape in composition.Nodes)
                {
                    // Each shape must have a valid mesh in all four views, not only in the one
                    // that is visible.
                    for (int view = 0; view < Views3D.Length; view++)
                        Assert.True(((GeometricObject)shape.Tag).MVObjectRef.Meshes[view].IsValid(), shape.Name + " in " + Views3D[view]);
                }
                // The shapes sit at the origin unless moved, so the middle pixel of every view
                // hits one of them.
                foreach (eViews view in new[] { eViews.TPerspective, eViews.XY, eViews.XZ, eViews.YZ })
                    Assert.True(View(view).HitTest((uint)View(view).Width / 2, (uint)View(view).Height / 2).IsValid(), view.ToString());

                Select("project", "source");
                Button("TSB_Filter").PerformClick();
                Select("project", "detector");
                Button("TSB_Filter").PerformClick();
                Select("project", "phantom");
                Button("TSB_ObjScatter").PerformClick();
                Assert.Equal("filter", Node("project", "source").Nodes[0].Name);
                // Exactly one filter, since NewProject cleared the filters of earlier tests.
                Assert.Equal(1, Source.FilterListCount());
                Assert.Single(DetectorClass.FilterList);
                Assert.NotNull(Node("project", "objectscatter"));
                Assert.NotNull(PhantomClass.GetInstance().GetObjectScatterMaterial());
            });
        }

        [Fact]
        public void ContextMenusAddAbsorberCompositionShapesFilterScatterAndQuantumEfficiency()
        {
            Run(_core, () =>
            {
                // Item keys of the context menus, not the toolbar's button names.
                ContextMenu(Node("project", "phantom"), "addAbs");
                ContextMenu(Node("project", "phantom", "absorber"), "addComp");
                TreeNode composition = Node("project", "phantom", "absorber", "composition");
                // The items are clicked in an order other than the toolbar's, and the tree keeps
                // that order.
                string[] items = { "cube", "cuboid", "cone", "cylinder", "ellipsoid", "ellipticcylinder", "sphere" };
                foreach (string strItem in items)
                    ContextMenu(composition, strItem);
                Assert.Equal(items, Names(composition));
                Assert.All(composition.Nodes.Cast<TreeNode>(), shape => Assert.True(((GeometricObject)shape.Tag).MVObjectRef.Meshes[0].IsValid()));

                ContextMenu(Node("project", "source"), "filterSource");
                ContextMenu(Node("project", "detector"), "addFilter");
                ContextMenu(Node("project", "phantom"), "addObjScatter");
                Assert.Equal(new[] { "filter" }, Names(Node("project", "source")));
                Assert.Single(DetectorClass.FilterList);
                Assert.NotNull(Node("project", "objectscatter"));
                // only one object scatter material: its item is off while it exists
                Assert.False(Node("project", "phantom").ContextMenuStrip.Items["addObjScatter"].Enabled);

                // The quantum efficiency node holds the detector's object itself, so deleting the
                // node must also clear the detector's reference.
                ContextMenu(Node("project", "detector"), "addEfficiency");
                TreeNode efficiency = Node("project", "detector", "quantumefficiency");
                Assert.Same(efficiency.Tag, DetectorClass.GetInstance().QuantumEfficiency);
                ContextMenu(efficiency, "delete");
                Assert.Null(Node("project", "detector", "quantumefficiency"));
                Assert.Null(DetectorClass.GetInstance().QuantumEfficiency);
            });
        }

        /// <summary>The text of the grid's selected row in its editor (a text box of Mono's PropertyGridView).</summary>
        private static string GridText()
        {
            // The field names are those of Mono's PropertyGrid internals, read by reflection
            // because they are not public.
            object view = typeof(System.Windows.Forms.PropertyGrid).GetField("property_grid_view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Grid);
            return Get<Control>(Get<Control>(view, "grid_textbox"), "textbox").Text;
        }

        [Fact]
        public void AddedShapeShowsItsSizesInTheGrid()
        {
            Run(_core, () =>
            {
                TreeNode composition = AddComposition();
                foreach (string strButton in new[] { "TSB_Cuboid", "TSB_Ellipsoid", "TSB_EllCylinder" })
                {
                    AddShape(composition, strButton);
                    // Whatever row the grid selects for the new shape, its editor must show that
                    // value's string form, not stale text.
                    Assert.Equal(Grid.SelectedGridItem.Value.ToString(), GridText());
                }
            });
        }

        [Fact]
        public void GridEditsOfSizeAndPositionMoveTheShapeInTheViews()
        {
            Run(_core, () =>
            {
                TreeNode composition = AddComposition();
                TreeNode cuboid = AddShape(composition, "TSB_Cuboid");
                Assert.Same(cuboid.Tag, Grid.SelectedObject);
                // A new cuboid is 1.5 × 1 × 0.8 around the origin, hence ±0.75, ±0.5 and ±0.4.
                Assert.Equal(new[] { -0.75f, -0.5f, -0.4f, 0.75f, 0.5f, 0.4f }, Box(composition, eViews.XZ));

                Edit("SizeX", 4.0);
                Edit("TranslY", 3.0);
                // SizeX 4 gives x from -2 to 2; TranslY 3 shifts y from ±0.5 to 2.5..3.5; z keeps
                // ±0.4.
                Assert.Equal(new[] { -2f, 2.5f, -0.4f, 2f, 3.5f, 0.4f }, Box(composition, eViews.XZ));
                Assert.Equal(Box(composition, eViews.XZ), Box(composition, eViews.TPerspective));

                // the composition moves its shapes
                Tree.SelectedNode = composition;
                // The composition's shift adds to the shape's own: z -0.4 + 5 = 4.6 and 0.4 + 5 =
                // 5.4, while x and y stay as before.
                Edit("TranslZ", 5.0);
                Assert.Equal(new[] { -2f, 2.5f, 4.6f, 2f, 3.5f, 5.4f }, Box(composition, eViews.XY));
            });
        }

        [Fact]
        public void ShapeWeightAddsOrSubtractsItInTheCompositionsMesh()
        {
            Run(_core, () =>
            {
                TreeNode composition = AddComposition();
                TreeNode cuboid = AddShape(composition, "TSB_Cuboid");
                TreeNode cube = AddShape(composition, "TSB_Cube");
                // The cube, added last, is the selected object; a unit cube moved by 5 ends at x
                // 5.5, beyond the cuboid's 0.75.
                Edit("TranslX", 5.0);
                Assert.Equal(5.5f, Box(composition, eViews.XY)[3]);

                // another weight on the adding side leaves the cube there, 0 moves it to the
                // subtracted side (as it is added and deleted), -1 leaves it there: the adding side
                // is the cuboid alone
                Edit("Weight", 2.0);
                Assert.Equal(5.5f, Box(composition, eViews.XY)[3]);
                Edit("Weight", 0.0);
                // Only the cuboid is left on the adding side, so the maximum x falls back to 0.75.
                Assert.Equal(0.75f, Box(composition, eViews.XY)[3]);
                Edit("Weight", -1.0);
                Assert.Equal(0.75f, Box(composition, eViews.XY)[3]);
                GeometricObject geomCube = (GeometricObject)cube.Tag;
                Assert.Equal(-1, geomCube.LastWeight);
                Assert.True(geomCube.MVObjectRef.Meshes[1].IsValid());

                // a subtracted shape is removed from that side when deleted
                Tree.SelectedNode = cube;
                // The cube is on the subtracted side here; after its deletion, moving the cuboid
                // there and back must leave it alone on the adding side.
                Button("TSB_DeleteSel").PerformClick();
                Tree.SelectedNode = cuboid;
                Edit("Weight", -1.0);
                Edit("Weight", 1.0);
                Assert.Equal(0.75f, Box(composition, eViews.XY)[3]);
                Assert.Equal(new[] { "cuboid" }, Names(composition));

                // a shape read from a project file with Weight -1 goes to the subtracted side
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // The read composition becomes the absorber's second child, beside the one built
                // above, hence Nodes[1].
                doc.LoadXml("<AbsorberImpl><Composition><Sphere Weight=\"-1\" Radius=\"2\"/></Composition></AbsorberImpl>");
                ((AbsorberClass)composition.Parent.Tag).SetAbsorberNode(doc.DocumentElement);
                GeometricObject sphere = (GeometricObject)composition.Parent.Nodes[1].Nodes["sphere"].Tag;
                Assert.Equal(-1, sphere.LastWeight);
                Assert.True(sphere.MVObjectRef.Meshes[1].IsValid());
            });
        }

        [Fact]
        public void ClickInAViewSelectsTheShapeAndDeleteRemovesIt()
        {
            Run(_core, () =>
            {
                TreeNode composition = AddComposition();
                TreeNode cube = AddShape(composition, "TSB_Cube");
                TreeNode sphere = AddShape(composition, "TSB_Sphere");
                Edit("TranslX", 6.0);

                // top view: x to the right, the sphere at 6 of the 10 above the middle
                int x = View(eViews.XZ).Width / 2 + View(eViews.XZ).Height * 3 / 10, y = View(eViews.XZ).Height / 2;
                Assert.True(Hits(eViews.XZ, (GeometricObject)sphere.Tag, x, y));
                Tree.SelectedNode = composition;
                // The composition is selected first, so the change of selection to the sphere can
                // only come from the click.
                Raise(View(eViews.XZ), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Assert.Same(sphere, Tree.SelectedNode);
                Assert.Same(sphere.Tag, Grid.SelectedObject);
                Assert.True(((GeometricObject)sphere.Tag).MVObjectRef.BoundingBox);

                // Del in the tree
                Raise(Tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "cube" }, Names(composition));
                Assert.Single(((CompositionClass)composition.Tag).GeometricObjects);
                Assert.False(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());

                // clicking empty space selects the project; the delete button removes the composition
                Raise(View(eViews.XZ), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.Same(Node("project"), Tree.SelectedNode);
                Tree.SelectedNode = composition;
                Button("TSB_DeleteSel").PerformClick();
                Assert.Empty(Names(Node("project", "phantom", "absorber")));
                // The cube at the middle went with its composition, so the middle row is empty
                // too.
                Assert.False(View(eViews.XZ).HitTest((uint)View(eViews.XZ).Width / 2, (uint)y).IsValid());
            });
        }

        [Fact]
        public void PhantomPlacementKeepsTheCompositionsPlaceInOtherAxisUnits()
        {
            Run(_core, () =>
            {
                // millimetres, as the setting AxisUnits gives them: 60 is 6 in the views
                FieldInfo units = typeof(XLabObjectControl).GetField("m_fAxisUnits", BindingFlags.Instance | BindingFlags.NonPublic);
                units.SetValue(ObjectControl, 10f);
                try
                {
                    TreeNode composition = AddComposition();
                    AddShape(composition, "TSB_Cuboid");
                    Tree.SelectedNode = composition;
                    Edit("TranslX", 60.0);
                    // 60 units at 10 per view unit is 6 in the view, the same pixel offset as in
                    // the selection test.
                    int x = View(eViews.XZ).Width / 2 + View(eViews.XZ).Height * 3 / 10, y = View(eViews.XZ).Height / 2;
                    Assert.True(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());
                    Select("project", "phantom");
                    // Moving the phantom to 0 must not rescale the composition's position into
                    // view units a second time; the same pixel still hits.
                    Edit("TranslX", 0.0);
                    Assert.True(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());
                }
                finally
                {
                    units.SetValue(ObjectControl, 1f);
                }
            });
        }

        [Fact]
        public void SphereIsAsWideAsHighInThe2DViews()
        {
            Run(_core, () =>
            {
                AddShape(AddComposition(), "TSB_Sphere");
                foreach (eViews view in new[] { eViews.XY, eViews.XZ, eViews.YZ })
                {
                    XLabMultiViewerRenderFrame frame = View(view);
                    // Pixels hit along the middle row and the middle column give the sphere's
                    // drawn width and height.
                    int iWide = Enumerable.Range(0, frame.Width).Count(x => frame.HitTest((uint)x, (uint)frame.Height / 2).IsValid());
                    int iHigh = Enumerable.Range(0, frame.Height).Count(y => frame.HitTest((uint)frame.Width / 2, (uint)y).IsValid());
                    // One pixel either way is allowed for rounding at the edges.
                    Assert.InRange(iWide - iHigh, -1, 1);
                }
            });
        }

        [Fact]
        public void SourceTypeComboSwitchesTheSource()
        {
            Run(_core, () =>
            {
                Select("project", "source");
                ToolStripComboBox combo = Get<ToolStripComboBox>(Lab, "m_cmbSourceType");
                // Setting the combo's selection replaces the Source singleton with an instance of
                // the chosen type, and the grid follows the new instance.
                combo.SelectedItem = "IsotopeSource";
                Assert.IsType<IsotopeSource>(Source.GetInstance());
                Assert.Same(Source.GetInstance(), Grid.SelectedObject);
                combo.SelectedItem = "ComputedSource";
                Assert.IsType<ComputedSourceClass>(Source.GetInstance());
            });
        }

        [Fact]
        public void ZoomChangesAndResetRestoresTheViews()
        {
            Run(_core, () =>
            {
                TreeNode composition = AddComposition();
                AddShape(composition, "TSB_Cuboid");
                Edit("TranslX", 9.5);
                // 9.5 of the 10 units above the middle is Height × 9.5 / 20 = Height × 19 / 40
                // pixels, just inside the view's edge.
                int x = View(eViews.XZ).Width / 2 + View(eViews.XZ).Height * 19 / 40, y = View(eViews.XZ).Height / 2;
                Assert.True(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());

                // zooming out shows more than ±10: the cuboid moves in towards the middle
                Button("TSB_ZoomOut").PerformClick();
                // After zooming out the same pixel lies beyond the cuboid, which is drawn nearer
                // the middle.
                Assert.False(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());
                // The viewpoint button restores the original scale, so the pixel hits the cuboid
                // again.
                Button("TSB_ViewPoint").PerformClick();
                Assert.True(View(eViews.XZ).HitTest((uint)x, (uint)y).IsValid());
            });
        }

        [Fact]
        public void MaterialDialogTakesElementsFromThePeriodicTableAndRefusesWrongInput()
        {
            Run(_core, () =>
            {
                SimpleFilter filter = new SimpleFilter();
                using (MaterialDlg dlg = new MaterialDlg(filter, eXLabTypes.FILTER))
                {
                    System.Drawing.Point location = System.Drawing.Point.Empty;
                    // The location is recorded inside the action, while the table is open, for the
                    // position check after it closes.
                    Answer<PeriodensystemDlg>(table => { location = table.Location; Invoke(table, "m_btn_Fe_Click"); });
                    Invoke(dlg, "m_btnAddElement_Click");
                    DataGridView components = Get<DataGridView>(dlg, "m_grdComponents");
                    Assert.Equal("Fe", components.Rows[0].Cells[0].Value);
                    // the table opens right below the button
                    Button add = Get<Button>(dlg, "m_btnAddElement");
                    // The table's top-left corner sits at the button's bottom-left corner in
                    // screen coordinates.
                    Assert.Equal(add.PointToScreen(new System.Drawing.Point(0, add.Height)), location);

                    // the close button of the table adds nothing
                    Answer<PeriodensystemDlg>(table => Invoke(table, "m_btnClose_Click"));
                    Invoke(dlg, "m_btnAddElement_Click");
                    Assert.Equal(1, components.Rows.Count);

                    // A fraction of 0 is refused: the message box is closed by the timer, the
                    // dialog stays open and the filter's material name stays empty.
                    components.Rows[0].Cells[1].Value = "0";
                    Answer<Form>(box => box.Close(), "MessageBoxForm");
                    Invoke(dlg, "m_btnOK_Click");
                    Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                    Assert.Equal("", filter.MaterialName);

                    // With a fraction of 1 the dialog accepts; the filter takes Fe's name and
                    // density and holds it as the one component.
                    components.Rows[0].Cells[1].Value = "1";
                    Invoke(dlg, "m_btnOK_Click");
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                    Assert.Equal("Fe", dlg.Data);
                    Assert.Equal("Fe", filter.MaterialName);
                    Assert.Equal(7.874, filter.Material.Density);
                    Assert.Equal(1.0, filter.Material.Components.Single().Fraction);
                }
            });
        }
    }
}
