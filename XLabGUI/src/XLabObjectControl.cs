/*
 * Keeps a tree of project nodes, a property grid and the MultiMultiView 3D views in step with the
 * project's model objects. Each tree node is found by its Name key and carries its model object in
 * Tag. Selecting a node (AfterSelect) puts that object into the grid and highlights its mesh.
 * Creating or deleting a node also adds or removes the model object and its mesh in the
 * composition's CSG node, on the left side for positive Weight and on the right otherwise. Grid
 * edits go through m_PropertyGrid_PropertyValueChanged, which rebuilds mesh transforms and
 * announces changes over the Messenger. A composition's meshes use its own rotation and
 * translation in the XY, YZ, XZ and perspective views, and in the KV view that transform combined
 * with the parent transform by getEffectiveTransformation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using MultiViewerNETControl;
using XRayOffice.Messaging;
using LanlaLor;
using VellaTro;
using XRayOfficeCore;

using XLabGUI.PropertyClasses;

using Declaration;

using MultiCSGMesh = XLabGUI.MultiMultiView.MultiCSGMesh;

namespace XLabGUI
{
    /// <summary>
    /// XLabControl provides the basic functions for the object control in the xlab.
    /// </summary>
    public class XLabObjectControl : UserControl
    {
        // Classes whitch are needed by the programm
        private ProjectClass m_ProjClass;
        /// <summary>
        /// Shown state fields: ClearAllAndRefresh sets several of them to null, and the methods
        /// shown here read the model through the classes' GetInstance accessors instead.
        /// </summary>
        private TrajectoryClass m_TrajectoryClass;
        private PhantomClass m_PhantomClass;
        // Source types
        private eSourceType m_eSourceType;
        /// <summary>
        /// ClearAllAndRefresh sets these source fields to null together with m_PhantomClass; the
        /// active source is reached through the static Source class.
        /// </summary>
        private ComputedSourceClass m_ComputedSource;
        private CustomSource m_CustomSource;
        private IsotopeSource m_IsotopeSource;
        private WhiteSpectrumSource m_WhiteSpectrum;
        // Unit - (356) relation
        private float m_fAxisUnits;
        // Obj scatter
        private ObjectScatterMaterialClass m_ObjectScatter;
        //object selected in tree view but not visible when another one is selected
        internal MultimeshClass m_objSelectedMesh;
        // parants reference
        private XLab m_Parent;
        /// <summary>
        /// Initialised to false; no method shown here reads or writes it.
        /// </summary>
        private bool m_bDetectorRefreshed = false;

        /// <summary>
        /// Designer container; Dispose releases it, and with it the context menu strip created in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Horizontal split: the tree view sits in the top panel, and the name label and property
        /// grid share the bottom panel.
        /// </summary>
        private System.Windows.Forms.SplitContainer m_ControlSplitter;
        private System.Windows.Forms.TreeView m_TreeView;
        private System.Windows.Forms.PropertyGrid m_PropertyGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Label m_lblObjectName;

        /// <summary>
        /// Event to enable/disable trajectory, source controls
        /// </summary>
        public event ObjectControlChanged EventObjectChanged;

        /// <summary>
        /// Raised after tree edits with empty event args as a general "model changed" signal, and
        /// after grid edits with the grid's own args passed on.
        /// </summary>
        public event PropertyValueChangedEventHandler PropertyValueChanged;
        /// <summary>
        /// Constructor
        /// </summary>
        public XLabObjectControl()
        {
            // A failure to build the controls is logged and not rethrown, so the message
            // registrations below still run.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, XRayOfficeCore.LogType.SYSTEM );
            }

            // Register messages
            Messenger.getInstance().Register(this, new MessageAbo(CreateObjectFromXml), "XLab_CreateObject");
            // Each Register ties a message name to a handler on this control. Senders elsewhere
            // use the same strings, so renaming one here disconnects its handler without any
            // compile error.
            Messenger.getInstance().Register(this, new MessageAbo(TranslateComposition), "XLab_TranslateComp");
            Messenger.getInstance().Register(this, new MessageAbo(ClearAllAndRefresh), "CLEAR_ALL_AND_REFRESH");
            Messenger.getInstance().Register(this, new MessageAbo(InitClasses), "INIT_CLASSES");
            Messenger.getInstance().Register(this, new MessageAbo(CreateTreeView), "CREATE_TREE_VIEW");
            Messenger.getInstance().Register(this, new MessageAbo(RefreshPropertygrid), "REFRESH_PROPERTYGRID");
            // Clicks on any ContextMenuMaker strip reach OnContextMenuItem, which acts on the node
            // that is currently selected in the tree, not on the node that was clicked.
            ContextMenuMaker.GetInstance().ContextMenuEvent += new MyContextMenuEvent(OnContextMenuItem);
            // Read once, at construction. Shape sizes and translations are divided by this factor
            // to get view units. Example: factor 10 and TranslX 25 give a move of 2.5 in the
            // views. A later change of the setting does not reach this control.
            m_fAxisUnits = ProgramSettings.GetInstance().AxisFactor;
        }

        /// <summary>
        /// initializes the classes used in the program
        /// </summary>
        internal void InitClasses(object sender, object e )
        {
            try
            {
                // Message handler for INIT_CLASSES; ClearAllAndRefresh also calls it directly, so
                // after a reset the computed source is the active type before the tree is rebuilt.
                Source.SetType(eSourceType.ComputedSource);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, XRayOfficeCore.LogType.SYSTEM);
            }
        }

        /// <summary>
        /// Creates the tree view
        /// </summary>
        internal void CreateTreeView(object sender, object e )
        {
            // Clearing first keeps a single "project" root. Lookups such as Nodes["project"]
            // return only the first node with that key, so a second root would be invisible to
            // them.
            if ( this.m_TreeView.Nodes.Count > 0 )
            {
                this.m_TreeView.Nodes.Clear();
            }

            try
            {
                System.Windows.Forms.TreeNode tnProjectNode = new System.Windows.Forms.TreeNode("Project");
                // Node Names act as keys. Nodes["..."] lookups, the AfterSelect switch and the
                // delete methods all compare them, so a renamed key has to be changed in every one
                // of those places.
                tnProjectNode.Name = "project";
                tnProjectNode.ContextMenuStrip = ContextMenuMaker.GetInstance().ProjectContextStrip;

                System.Windows.Forms.TreeNode tnDetectorNode = new System.Windows.Forms.TreeNode("Detector");
                tnDetectorNode.Name = "detector";
                // DetectorClass is given the detector node here, in the same way that Source is
                // given its node below.
                DetectorClass.SetTreeNode(tnDetectorNode);
                tnDetectorNode.ContextMenuStrip = ContextMenuMaker.GetInstance().DetectorStrip;

                System.Windows.Forms.TreeNode tnSourceNode = new System.Windows.Forms.TreeNode( "Source" );
                tnSourceNode.Name = "source";
                Source.SetTreeNode(tnSourceNode);
                tnSourceNode.ContextMenuStrip = ContextMenuMaker.GetInstance().SourceContextMenu;

                System.Windows.Forms.TreeNode tnPhantom = new System.Windows.Forms.TreeNode("Phantom");
                // PhantomClass keeps this node as MyNode. CreateAbsorber falls back to it when the
                // phantom is not selected, and DeleteObjScatterMaterial re-enables its menu item
                // through it.
                PhantomClass.GetInstance().MyNode = tnPhantom;
                tnPhantom.ContextMenuStrip = ContextMenuMaker.GetInstance().PhantomContextMenu;
                // A new tree has no object scatter node, so adding one is offered again.
                tnPhantom.ContextMenuStrip.Items[1].Enabled = true;

                tnPhantom.Name = "phantom";

                // The trajectory node gets no context menu strip, so right-clicking it offers no
                // actions.
                System.Windows.Forms.TreeNode tnTrajectory = new System.Windows.Forms.TreeNode("Trajectory");
                tnTrajectory.Name = "trajectory";
                // The order of these Add calls fixes the display order under Project: Detector,
                // Source, Trajectory, Phantom.
                m_TreeView.Nodes.Add(tnProjectNode);
                tnProjectNode.Nodes.Add(tnDetectorNode);
                tnProjectNode.Nodes.Add(tnSourceNode);
                tnProjectNode.Nodes.Add(tnTrajectory);
                tnProjectNode.Nodes.Add(tnPhantom);

                // Only the root is expanded, so its four children show but their own children stay
                // collapsed.
                tnProjectNode.Expand();
            }
            catch (Exception e1)
            {
                Logger.getInstance().Write(e1, XRayOfficeCore.LogType.SYSTEM);
            }
        }

        /// <summary>
        /// Must run after CreateTreeView, because it looks up nodes by the "project" and "detector"
        /// keys; without those nodes the lookups return null and the filter loop throws.
        /// </summary>
        internal void AddAdditionalNodes()
        {
            try
            {
                //check if detector supports Quantum Efficiency
                ISupportsQuantumEfficiency Support = DetectorClass.GetInstance() as ISupportsQuantumEfficiency;
                // Only detectors that implement ISupportsQuantumEfficiency get a quantum
                // efficiency node. Any exception in this part is swallowed, so the filter nodes
                // below are still added.
                if (Support != null)
                {
                    QuantumEfficiency qe = (DetectorClass.GetInstance() as ISupportsQuantumEfficiency).QuantumEfficiency;
                    System.Windows.Forms.TreeNode tnQuantumEfficiency = new System.Windows.Forms.TreeNode("Quantum Efficiency");
                    tnQuantumEfficiency.Name = "quantumefficiency";
                    tnQuantumEfficiency.Tag = qe;
                    tnQuantumEfficiency.ContextMenuStrip = ContextMenuMaker.GetInstance().QuantumEfficiencyStrip;
                    // Tag holds the detector's own QuantumEfficiency object, so grid edits on this
                    // node change the detector's table directly.
                    m_TreeView.Nodes["project"].Nodes["detector"].Nodes.Add(tnQuantumEfficiency);
                }
            }
            catch
            {
            }
            // Add Filters to Detector
            foreach (SimpleFilter simpleFilter in DetectorClass.FilterList)
            {
                // Each filter in DetectorClass.FilterList gets a node named "filter", the key that
                // DeleteFilter and the AfterSelect switch expect.
                System.Windows.Forms.TreeNode tnFilter = new System.Windows.Forms.TreeNode("SimpleFilter");
                tnFilter.Name = "filter";
                tnFilter.Tag = simpleFilter;
                tnFilter.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip;
                m_TreeView.Nodes["project"].Nodes["detector"].Nodes.Add(tnFilter);
            }
        }

        /// <summary>
        /// Selects the correct source user control
        /// </summary>
        public void SetNewSource(string strSource)
        {
            // handles the specified source. sets the correct m_SourceClass and adds the user control to the property grid
            Source.SetType(strSource);
            // The grid shows the new source instance at once. Selecting the source node below
            // raises AfterSelect, which sets the grid again and raises EventObjectChanged with
            // SOURCE.
            m_PropertyGrid.SelectedObject = Source.GetInstance();
            m_PropertyGrid.Refresh();
            m_TreeView.SelectedNode = m_TreeView.Nodes["project"].Nodes["source"];
            m_lblObjectName.Text = Source.GetDisplayText();
            // No mesh belongs to a source, so any highlighted shape loses its bounding box.
            SetSelectedObjectMesh(null);
        }


        /// <summary>
        /// Selects the correct detector user control
        /// </summary>
        public void SetNewDetector(eDetectors eDetector)
        {
            // Shows the current DetectorClass instance and selects the detector node; as with
            // sources, the selection raises AfterSelect and clears the mesh highlight.
            m_PropertyGrid.SelectedObject = DetectorClass.GetInstance();
            m_PropertyGrid.Refresh();
            m_TreeView.SelectedNode = m_TreeView.Nodes["project"].Nodes["detector"];
            m_lblObjectName.Text = "Detector";
            SetSelectedObjectMesh(null);            
        }

        /// <summary>
        /// Sets the selected object visible
        /// </summary>
        public void SetSelectedObjectMesh(MultimeshClass refObj)
        {
            // At most one mesh shows a bounding box at a time. The previous one is switched off
            // first, and passing null just clears the highlight.
            if (this.m_objSelectedMesh != null)
                m_objSelectedMesh.BoundingBox = false;
            this.m_objSelectedMesh = refObj;
            if (refObj != null) m_objSelectedMesh.BoundingBox = true;
            // The redraw makes the bounding-box change visible in all views at once.
            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
        }


        /// <summary>
        /// Runs on every selection change, including selections made in code by setting
        /// SelectedNode. The node's Name chooses what the grid shows, the label text, the mesh to
        /// highlight and the type passed to EventObjectChanged.
        /// </summary>
        private void m_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (m_TreeView.SelectedNode != null)
                {

                    // For a Name that no case lists, the grid and label stay as they were and
                    // EventObjectChanged still fires, with NONE.
                    eXLabTypes type = eXLabTypes.NONE;

                    switch (m_TreeView.SelectedNode.Name)
                    {
                        case "project":
                            m_PropertyGrid.SelectedObject = ProjectClass.GetInstance();
                            m_lblObjectName.Text = "Project";
                            type = eXLabTypes.PROJECT;
                            SetSelectedObjectMesh(null);
                            break;
                        case "quantumefficiency":
                            try
                            {
                                // A Tag that is not a QuantumEfficiency throws here and is
                                // silently caught, leaving type at NONE and the grid unchanged.
                                QuantumEfficiency qe = (QuantumEfficiency)m_TreeView.SelectedNode.Tag;
                                if (qe != null)
                                {
                                    m_PropertyGrid.SelectedObject =qe;
                                    m_lblObjectName.Text = "Quantum Efficiency";
                                    type = eXLabTypes.QUANTUMEFFICIENCE;
                                }
                            }
                            catch { }
                            SetSelectedObjectMesh(null);
                            break;
                        case "source":
                            m_PropertyGrid.SelectedObject = Source.GetInstance();
                            m_lblObjectName.Text = Source.GetDisplayText();
                            SetSelectedObjectMesh(null);
                            type = eXLabTypes.SOURCE;
                            break;
                        case "detector":
                            m_PropertyGrid.SelectedObject = DetectorClass.GetInstance();
                            m_lblObjectName.Text = "Detector";
                            SetSelectedObjectMesh(null);
                            type = eXLabTypes.DETECTOR;
                            break;
                        case "trajectory":
                            m_PropertyGrid.SelectedObject = TrajectoryClass.GetInstance();
                            m_lblObjectName.Text = "Trajectory";
                            SetSelectedObjectMesh(null);
                            type = eXLabTypes.TRAJECTORY;
                            break;
                        case "phantom":
                            m_PropertyGrid.SelectedObject = PhantomClass.GetInstance();
                            m_lblObjectName.Text = "Phantom";
                            SetSelectedObjectMesh(null);
                            type = eXLabTypes.PHANTOM;
                            break;
                        case "absorber":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Absorber";
                            SetSelectedObjectMesh(null);
                            type = eXLabTypes.ABSORBER;
                            break;
                        case "objectscatter":
                            type = eXLabTypes.OBJECTSCATTER;
                            // The grid gets the shared ObjectScatterMaterialClass instance rather
                            // than the node's Tag, and the current mesh highlight is left as it
                            // is.
                            m_PropertyGrid.SelectedObject = ObjectScatterMaterialClass.GetInstance();
                            m_lblObjectName.Text = "Object scatter material";
                            break;
                        case "composition":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Composition";
                            SetSelectedObjectMesh(null);
                             
                            type = eXLabTypes.COMPOSITION;
                            break;
                        case "cube":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Cube";
                            // Shape nodes hold a GeometricObject in Tag, and its MVObjectRef is
                            // highlighted. During CreateObject the node is selected before
                            // MVObjectRef is assigned, so at that moment null is passed and the
                            // highlight is cleared.
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            type = eXLabTypes.OBJECT;
                            break;
                        case "cuboid":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Cuboid";
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            type = eXLabTypes.OBJECT;
                            break;
                        case "sphere":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Sphere";
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            type = eXLabTypes.OBJECT;
                            break;
                        case "cone":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Cone";
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            type = eXLabTypes.OBJECT;
                            break;
                        case "ellipsoid":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            m_lblObjectName.Text = "Ellipsoid";
                            type = eXLabTypes.OBJECT;
                            break;
                        case "ellipticcylinder":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);

                            m_lblObjectName.Text = "Ellipticcylinder";
                            type = eXLabTypes.OBJECT;
                            break;
                        case "cylinder":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);
                            m_lblObjectName.Text = "Cylinder";
                            type = eXLabTypes.OBJECT;
                            break;
                        case "stl":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            SetSelectedObjectMesh(((GeometricObject)m_TreeView.SelectedNode.Tag).MVObjectRef);
                            m_lblObjectName.Text = "STL";

                            type = eXLabTypes.OBJECT;
                            break;
                        // Both names lead here; the filter nodes built in this control use
                        // "filter". The mesh highlight is not changed.
                        case "filter":
                        case "simplefilter":
                            m_PropertyGrid.SelectedObject = m_TreeView.SelectedNode.Tag;
                            m_lblObjectName.Text = "Filter";
                            type = eXLabTypes.FILTER;
                            break;
                    }

                    // Listeners use the type to enable or disable the trajectory and source
                    // controls to match the selected node.
                    EventObjectChanged(this, new MyEventArgs(type));
                }
                // Runs even when no node is selected, so the tree always repaints after a
                // selection change.
                m_TreeView.Refresh();
            }
            catch (Exception ex1)
            {
                Logger.getInstance().Write(ex1, XRayOfficeCore.LogType.SYSTEM);
            }
        }

        /// <summary>
        /// Creates the view objects for an object read from xml
        /// </summary>
        public void CreateObjectFromXml(object sender, object Infos)
        {
            // Message handler for XLab_CreateObject. sender is the model object read from XML and
            // Infos names its type. For shapes, MyNode must already hang under a composition node
            // whose Tag holds a CSG node, because the mesh is added to that composition.
            GeometricObject geomObj = null;

            // A composition only needs its own CSG node from the view. It returns at once, before
            // the redraw, and the shapes read after it add their meshes to this node.
            if (Infos.ToString() == "Composition")
            {
                CompositionClass compClass = (CompositionClass)sender;

                compClass.CSGNodeRef = XLabGUI.MultiMultiView.MultiMultiView.GetInstance().Add();
                return;
            }
            else if (Infos.ToString() == "Cube")
            {
                CubeClass cube = (CubeClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    // The sign of Weight chooses the side of the CSG node: above 0 goes left with
                    // LastWeight 1, and 0 or below goes right with LastWeight -1. Example: Weight
                    // 0 goes right. Every shape below follows the same rule, and
                    // DeleteGeometricObject and the Weight handler rely on it.
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.CUBE);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.CUBE);
                    cube.LastWeight = -1;
                }



                //Orient and Position the new object
                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SideLength / m_fAxisUnits, (float)cube.SideLength / m_fAxisUnits, (float)cube.SideLength / m_fAxisUnits));
                // The cube is scaled equally on all three axes. Example: SideLength 20 with axis
                // factor 10 scales by 2 each way. Setting geomObj lets the shared block at the end
                // apply rotation and translation.
                geomObj = cube;

            }
            else if (Infos.ToString() == "Cuboid")
            {
                CuboidClass cube = (CuboidClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.CUBOID);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.CUBOID);
                    cube.LastWeight = -1;
                }

                //Orient and Position the new object
                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f( (float)cube.SizeX / m_fAxisUnits , (float)cube.SizeY / m_fAxisUnits, (float)cube.SizeZ / m_fAxisUnits ));

                // A cuboid is scaled by its three separate sizes, each divided by the axis factor.
                geomObj = cube;
            }
            else if (Infos.ToString() == "Cone")
            {
                ConeClass cube = (ConeClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.CONE);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.CONE);
                    cube.LastWeight = -1;
                }


                //Orient and Position the new object
                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));
                // Radius scales x and y and Height scales z, so the cone's axis lies along z
                // before rotation.
                geomObj = cube;

            }
            else if (Infos.ToString() == "Cylinder")
            {
                CylinderClass cube = (CylinderClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.CYLINDER);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.CYLINDER);
                    cube.LastWeight = -1;
                }

                //Orient and Position the new object
                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));

                // A cylinder uses the same mapping as the cone: Radius on x and y, Height on z.
                geomObj = cube;

            }
            else if (Infos.ToString() == "Sphere")
            {
                SphereClass cube = (SphereClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.SPHERE);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.SPHERE);
                    cube.LastWeight = -1;
                }


                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits));
                // A sphere is scaled equally by Radius on every axis.
                geomObj = cube;

            }
            else if (Infos.ToString() == "Ellipsoid")
            {
                EllipsoidClass cube = (EllipsoidClass)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.ELLIPSOID);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.ELLIPSOID);
                    cube.LastWeight = -1;
                }


                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SizeX / m_fAxisUnits, (float)cube.SizeY / m_fAxisUnits, (float)cube.SizeZ / m_fAxisUnits));
                // An ellipsoid takes one size per axis, in the same way as the cuboid.
                geomObj = cube;

            }
            else if (Infos.ToString() == "EllipticCylinder")
            {
                EllipticCylinder cube = (EllipticCylinder)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;
                // Add Left or Right and get [MeshRef]
                if (cube.Weight > 0.0)
                {
                    cube.MVObjectRef = CSGNode.AddL(eObjectType.ELLIPTICCYLINDER);
                    cube.LastWeight = 1;
                }
                else
                {
                    cube.MVObjectRef = CSGNode.AddR(eObjectType.ELLIPTICCYLINDER);
                    cube.LastWeight = -1;
                }

                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SizeX / m_fAxisUnits, (float)cube.SizeY / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));
                // The elliptic cross-section comes from SizeX and SizeY, and Height sets z.
                geomObj = cube;
            }
            else if ( Infos.ToString() == "STL" )
            {
                // An STL mesh is loaded from a file and gets its full transform inside this
                // branch; geomObj stays null, so the shared block at the end is skipped.
                STL cube = (STL)sender;
                // [CSGNode, MODE]
                MultiCSGMesh CSGNode = (((CompositionClass)cube.MyNode.Parent.Tag)).CSGNodeRef;

                // Keeps asking for a file while the stored path does not exist. Cancelling returns
                // straight away, with no mesh, no redraw and LastWeight unchanged. The existence
                // check uses the trimmed name.
                bool exit = false;
                while ( !File.Exists( cube.Filename.Trim() ) && exit == false )
                {
                    System.Windows.Forms.FileDialog openFileDialog1 = new
                        System.Windows.Forms.OpenFileDialog();
                    openFileDialog1.Filter = "STL-file |*.stl";
                    openFileDialog1.Title = "The STL-file don't exist. Please select the right one.";
                    if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        exit = true;
                        return;
                    }
                    else
                    {
                        // The chosen path replaces Filename, so a saved project refers to the new
                        // file from now on.
                        cube.Filename = openFileDialog1.FileName;
                    }
                }

                // The progress dialog shows while the mesh loads. It is closed in the finally
                // block, so it closes even when loading throws.
                STLLoadProgressDlg showProgress = ShowProgress();
                
                
                // Loading blocks this thread. The outer catch swallows load failures so that the
                // finally can still close the progress window.
                try
                {
                    // Lets this thread paint the dialog before the blocking load starts.
                    System.Windows.Forms.Application.DoEvents();
                    //Add Left or Right and get [MeshRef]
                    if (cube.Weight > 0.0)
                    {
                        // STL meshes follow the same side rule as the other shapes: positive
                        // Weight on the left, zero or less on the right.
                        cube.MVObjectRef = CSGNode.AddL(cube.Filename);
                        cube.LastWeight = 1;
                    }
                    else
                    {
                        // A load failure on the right side is reported to the user; a failure on
                        // the left side is swallowed by the outer catch.
                        try
                        {
                            cube.MVObjectRef = CSGNode.AddR(cube.Filename);
                            cube.LastWeight = -1;
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("STL error");

                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    showProgress.Close();
                }
                // The loaded mesh's center becomes the stored translation origin. The mesh is
                // moved so that this center sits at the origin, then scaled and rotated about it
                // in X, Z, Y order.
                double centerx = cube.MVObjectRef.GetCenter().x;
                double centery = cube.MVObjectRef.GetCenter().y;
                double centerz = cube.MVObjectRef.GetCenter().z;

                cube.SetTranslOrigin(centerx, centery, centerz);
                cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(-cube.GetTranslOriginX(), -cube.GetTranslOriginY(), -cube.GetTranslOriginZ()));
                cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f(cube.Scaling / m_fAxisUnits, cube.Scaling / m_fAxisUnits, cube.Scaling / m_fAxisUnits));
                cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(1, 0, 0), cube.RotX);
                cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 0, 1), cube.RotZ);
                cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 1, 0), cube.RotY);

                // Without AroundOrigin the mesh is moved back by the origin divided by the axis
                // factor, so it rotates in place. With AroundOrigin it stays centred on the
                // origin.
                if (!cube.AroundOrigin)
                {
                    cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(cube.GetTranslOriginX() / m_fAxisUnits, cube.GetTranslOriginY() / m_fAxisUnits, cube.GetTranslOriginZ() / m_fAxisUnits));
                }



                // The object's own translation is added last, after the rotation, so it is not
                // rotated with the mesh.
                double x = cube.TranslX;
                double y = cube.TranslY;
                double z = cube.TranslZ;

                cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(x, y, z));

            }


            // Only the primitive shapes reach this block, because the composition case returns and
            // the STL branch leaves geomObj null.
            if (geomObj != null)
            {
                // Rotation goes about X, then Z, then Y, the same axis order as in the rest of
                // this control and in getEffectiveTransformation's matrix. Zero angles skip the
                // calls.
                if (geomObj.RotX != 0 || geomObj.RotY != 0 || geomObj.RotZ != 0)
                {
                    geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(1, 0, 0), (float)geomObj.RotX);
                    geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 0, 1), (float)geomObj.RotZ);
                    geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 1, 0), (float)geomObj.RotY);
                }
                // Translation comes after rotation, so it is not rotated with the shape, and it is
                // divided by the axis factor like the sizes.
                if (geomObj.TranslX != 0 || geomObj.TranslY != 0 || geomObj.TranslZ != 0)
                {
                    geomObj.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f((float)geomObj.TranslX / m_fAxisUnits, (float)geomObj.TranslY / m_fAxisUnits, (float)geomObj.TranslZ / m_fAxisUnits));
                }
            }
            // Redraws the views, then invalidates this control so it repaints too.
            XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
            this.Invalidate(); 
        }

        /// <summary>
        /// How does it work?
        /// To create Euler-angles, we remove the translation part from the relative Transformation.
        /// After that we save the point under the pivot.
        /// eulerAngles(X,Y,Z) - rotationOrigin(X,Y,Z) = creates a vector pointing
        /// in the middle of a sphere whitch is rotated around the pivot in the Euler-order.
        /// 
        /// When we put a solid geometric object into the sphere and subtract the rotationOrigin after transformation,
        /// we get an object vector pointing to the pivot.
        /// 
        /// If we then add a translation, we do not only get a object vector pointing at pivot + translation,
        /// but also add a translation from the original object space into the same direction.
        /// </summary>
        protected void TranslateComposition(object sender, object info)
        {
            try
            {
                // Message handler for XLab_TranslateComp. If sender is not a CompositionClass,
                // comp is null and the NullReferenceException lands in the catch below as a
                // message box.
                CompositionClass comp = sender as CompositionClass;
                if (comp.CSGNodeRef == null)
                {
                    MessageBox.Show("CSGNodeRef == null");
                    return;
                }
                // The CSG node's own transform is reset, so only the per-view mesh transforms set
                // below position the composition.
                comp.CSGNodeRef.Transform_SetIdentity();
                Vector3f firstEuler = new Vector3f( comp.RotX , comp.RotY, comp.RotZ);
                Vector3f firstTransl = new Vector3f(comp.TranslX / m_fAxisUnits, comp.TranslY / m_fAxisUnits, comp.TranslZ / m_fAxisUnits);
                Vector3f lastEuler = new Vector3f(comp.ParentRotX, comp.ParentRotY, comp.ParentRotZ);
                Vector3f lastTransl = new Vector3f(comp.ParentTranslX / m_fAxisUnits, comp.ParentTranslY / m_fAxisUnits, comp.ParentTranslZ / m_fAxisUnits);
                // After this call lastEuler and lastTransl hold the composition's transform
                // combined with its parent's, in degrees and view units.
                getEffectiveTransformation(firstEuler, firstTransl, ref lastEuler, ref lastTransl);
                // Meshes is indexed by the view's int value. A null entry means no mesh for that
                // view and is skipped.
                foreach (eViews view in Enum.GetValues(typeof(eViews)))
                {
                    if (comp.CSGNodeRef.Meshes[(int)view] != null)
                    {
                        switch (view)
                        {
                            // The two orthogonal-plane views, the XZ view and the perspective view
                            // show the composition with only its own rotation and translation.
                            case eViews.XY:
                            case eViews.YZ:
                            case eViews.XZ:
                            case eViews.TPerspective:
                                comp.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), firstEuler.x);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), firstEuler.z);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), firstEuler.y);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(firstTransl.x, firstTransl.y, firstTransl.z));
                                break;
                            // The KV view gets the combined transform, so it shows the composition
                            // where its parent transform also places it.
                            case eViews.KV:
                                comp.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), lastEuler.x);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), lastEuler.z);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), lastEuler.y);
                                comp.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(lastTransl.x, lastTransl.y, lastTransl.z));
                                break;
                        }
                    }
                }
                XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
            }
            catch (Exception ex1)
            {
                MessageBox.Show("An error occurred." + ex1.Message);
            }
        }

        /// <summary>
        /// The Delete key acts by the type of the selected node's Tag. Nodes without a Tag, such as
        /// the project, source and detector nodes, are ignored, and absorber nodes match none of
        /// the cases.
        /// </summary>
        private void m_TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete
            if (e.KeyCode == Keys.Delete)
            {
                System.Windows.Forms.TreeNode selNode = m_TreeView.SelectedNode;
                if (selNode == null || selNode.Tag == null)
                    return;

                // IsAssignableFrom also matches subclasses, so every shape type, including STL,
                // takes this path.
                if (typeof(GeometricObject).IsAssignableFrom(selNode.Tag.GetType()))
                {
                    DeleteGeometricObject(selNode);
                }
                else if (typeof(SimpleFilter).IsAssignableFrom(selNode.Tag.GetType()))
                {
                    DeleteFilter();
                }

                else if (typeof(ObjectScatterMaterialClass).IsAssignableFrom(selNode.Tag.GetType()))
                {
                    DeleteObjScatterMaterial();
                }
                else if (typeof(CompositionClass).IsAssignableFrom(selNode.Tag.GetType()))
                {
                    DeleteComposition(selNode);
                }
            }
        }

        /// <summary>
        /// Creates an absorber
        /// </summary>
        internal void CreateAbsorber()
        {
            // The project is marked changed before the target node is chosen, so even the error
            // path below sets the flag.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            System.Windows.Forms.TreeNode tnPhantom = null;
            // With the phantom selected it is the parent. Otherwise the node stored in
            // PhantomClass.MyNode is used.
            if (m_TreeView.SelectedNode.Name == "phantom")
            {
                tnPhantom = m_TreeView.SelectedNode;
            }
            else
            {
                try
                {
                    tnPhantom = PhantomClass.GetInstance().MyNode;
                }
                catch
                {
                    MessageBox.Show("Error in treenode selection.");
                    return;
                }
            }

            // The absorber object is registered with PhantomClass and linked to its node in both
            // directions, through Tag and MyNode.
            AbsorberClass absorberClass = new AbsorberClass();
            System.Windows.Forms.TreeNode tnAbsorber = new System.Windows.Forms.TreeNode("Absorber");
            tnAbsorber.Name = "absorber";
            tnAbsorber.Tag = absorberClass;
            tnAbsorber.ContextMenuStrip = ContextMenuMaker.GetInstance().AbsorberContextMenu;
            PhantomClass.GetInstance().AddAbsorber(absorberClass);
            absorberClass.MyNode = tnAbsorber;
            tnPhantom.Nodes.Add(tnAbsorber);
            // Selecting the new node raises AfterSelect, which puts the new absorber into the
            // grid.
            m_TreeView.SelectedNode = tnAbsorber;

            tnPhantom.Expand();

            // Raised with empty args as a plain "tree changed" signal; the create and delete
            // methods below do the same.
            if (PropertyValueChanged != null)
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(null, null));
        }

        /// <summary>
        /// Creates a composition
        /// </summary>
        public void CreateComposition()
        {
            // The flag is set before the selection check, so the project also counts as changed
            // when the request is refused.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            System.Windows.Forms.TreeNode tnAbsorber = null;
            if (m_TreeView.SelectedNode.Name == "absorber")
            {
                tnAbsorber = m_TreeView.SelectedNode;
            }
            else
            {
                MessageBox.Show("You must select an absorber item.");
                return;
            }

            // The composition is added to the selected absorber's model before its tree node
            // exists.
            CompositionClass compClass = new CompositionClass();
            ((AbsorberClass)tnAbsorber.Tag).AddComposition(compClass);

            System.Windows.Forms.TreeNode tnComposition = new System.Windows.Forms.TreeNode("Composition");
            tnComposition.Name = "composition";
            tnComposition.Tag = compClass;

            tnComposition.ContextMenuStrip = ContextMenuMaker.GetInstance().CompositionContextStrip;

            // Each composition gets its own CSG node in the views. Shapes later add their meshes
            // to it through AddL and AddR. It is assigned before the node is selected, so
            // AfterSelect already sees a complete composition.
            compClass.CSGNodeRef = XLabGUI.MultiMultiView.MultiMultiView.GetInstance().Add();
            tnAbsorber.Nodes.Add(tnComposition);
            tnAbsorber.Expand();
            m_TreeView.SelectedNode = tnComposition;
        }

        /// <summary>
        /// Creates a filter
        /// </summary>
        internal void CreateFilter()
        {
            // The filter's owner is chosen by the selected node's Name. Any other selection is
            // refused with a message and leaves the project unmarked.
            if (m_TreeView.SelectedNode.Name == "source")
            {
                XLabXmlIOController.GetInstance().SetProjectChanged(true);
                SimpleFilter sFilter = new SimpleFilter();
                // The filter is registered with the source and linked to its node through
                // MyTreeNode and Tag.
                Source.SetFilter(sFilter);
                System.Windows.Forms.TreeNode tnFilter = new System.Windows.Forms.TreeNode("SimpleFilter");
                tnFilter.Name = "filter";
                tnFilter.Tag = sFilter;
                sFilter.MyTreeNode = tnFilter;
                tnFilter.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip;
                m_TreeView.SelectedNode.Nodes.Add(tnFilter);
                m_TreeView.SelectedNode.Expand();
            }
            else if (m_TreeView.SelectedNode.Name == "detector")
            {
                XLabXmlIOController.GetInstance().SetProjectChanged(true);
                SimpleFilter sFilter = new SimpleFilter();

                // For a detector, the filter goes to DetectorClass instead; the node set-up is the
                // same.
                DetectorClass.SetFilter(sFilter);
                System.Windows.Forms.TreeNode tnFilter = new System.Windows.Forms.TreeNode("SimpleFilter");
                tnFilter.Name = "filter";
                tnFilter.Tag = sFilter;
                sFilter.MyTreeNode = tnFilter;
                tnFilter.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip;
                m_TreeView.SelectedNode.Nodes.Add(tnFilter);
                m_TreeView.SelectedNode.Expand();
            }
            else
            {
                MessageBox.Show("You must select a source or a detector.");
                return;
            }
        }

        /// <summary>
        /// Creates the quantum efficiency table for the adoptive detector
        /// </summary>
        internal void CreateQuantumEfficiency()
        {
            // A detector node gets at most one quantum efficiency child; the ContainsKey check
            // makes a second request do nothing.
            if (m_TreeView.SelectedNode.Name == "detector" && !m_TreeView.SelectedNode.Nodes.ContainsKey( "quantumefficiency" ) )
            {
                XLabXmlIOController.GetInstance().SetProjectChanged(true);
                System.Windows.Forms.TreeNode tnQuantumEfficiency = new System.Windows.Forms.TreeNode("Quantum Efficiency");
                tnQuantumEfficiency.Name = "quantumefficiency";
                QuantumEfficiency qEfficiency = new QuantumEfficiency();
                tnQuantumEfficiency.Tag = qEfficiency;
                tnQuantumEfficiency.ContextMenuStrip = ContextMenuMaker.GetInstance().QuantumEfficiencyStrip;
                m_TreeView.SelectedNode.Nodes.Add(tnQuantumEfficiency);
                m_TreeView.SelectedNode.Expand();
                // The detector's QuantumEfficiency becomes the same object that is held in the new
                // node's Tag.
                DetectorClass.GetInstance().QuantumEfficiency = qEfficiency;
            }
        }
        /// <summary>
        /// Deletes the quantum efficiency table for the adoptive detector
        /// </summary>
        internal void DeleteQuantumEfficiency()
        {
            // Runs only with the quantum efficiency node selected and a detector that supports the
            // interface; the detector drops its table before the node is removed.
            if (m_TreeView.SelectedNode.Name == "quantumefficiency" && (DetectorClass.GetInstance() is ISupportsQuantumEfficiency) )
            {
                (DetectorClass.GetInstance() as ISupportsQuantumEfficiency).DeleteQuantumEfficiency();
                m_TreeView.SelectedNode.Remove();
            }
        }
        /// <summary>
        /// Creates a phantom object
        /// </summary>
        internal void CreateObject(eObjectType eObject)
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            // The selected node must be a composition whose CSG node exists; otherwise a message
            // box is shown and nothing is created.
            MultiCSGMesh compRef = null;

            // Check if composition selected
            if (m_TreeView.SelectedNode == null || m_TreeView.SelectedNode.Name != "composition")
            {
                MessageBox.Show("You must select a composition node.");
                return;
            }
            // Get composition reference
            compRef = ((CompositionClass)m_TreeView.SelectedNode.Tag).CSGNodeRef;
            if (compRef == null)
            {
                MessageBox.Show("An error occurred: compRef == null");
                return;
            }

            // Create treenode
            System.Windows.Forms.TreeNode tnObject = null;

            // Every primitive case follows the same steps: create the model object, register it
            // with the composition, add and select its tree node, link MyNode, and add a mesh on
            // the left side of the CSG node.
            switch (eObject)
            {
                case eObjectType.CUBE:
                    CubeClass cube = new CubeClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(cube);
                    tnObject = new System.Windows.Forms.TreeNode("Cube");
                    tnObject.Name = "cube";
                    tnObject.Tag = cube;

                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    // Selecting here raises AfterSelect while MVObjectRef is still null, so the
                    // grid shows the new shape and the highlight is cleared.
                    m_TreeView.SelectedNode = tnObject;

                    cube.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    // New shapes always start on the left side; this matches positive Weight in
                    // DeleteGeometricObject.
                    cube.MVObjectRef = compRef.AddL(eObjectType.CUBE);

                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                    break;
                case eObjectType.CUBOID:
                    CuboidClass cuboid = new CuboidClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(cuboid);
                    tnObject = new System.Windows.Forms.TreeNode("Cuboid");
                    tnObject.Name = "cuboid";
                    tnObject.Tag = cuboid;
                    cuboid.MyNode = tnObject;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;

                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    cuboid.MVObjectRef = compRef.AddL(eObjectType.CUBOID);
                    // The mesh scale and the size properties are given the same defaults, 1.5 by 1
                    // by 0.8, so the grid and the view agree.
                    cuboid.MVObjectRef.Transform_Scale(new Vector3f(1.5f, 1f, 0.8f));
                    cuboid.SizeX = 1.5;
                    cuboid.SizeY = 1.0;
                    cuboid.SizeZ = 0.8;
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    break;
                case eObjectType.CONE:
                    ConeClass cone = new ConeClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(cone);
                    tnObject = new System.Windows.Forms.TreeNode("Cone");
                    tnObject.Name = "cone";
                    tnObject.Tag = cone;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;
                    cone.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    cone.MVObjectRef = compRef.AddL(eObjectType.CONE);
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    break;
                case eObjectType.CYLINDER:
                    CylinderClass cyl = new CylinderClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(cyl);
                    tnObject = new System.Windows.Forms.TreeNode("Cylinder");
                    tnObject.Name = "cylinder";
                    tnObject.Tag = cyl;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;
                    cyl.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    cyl.MVObjectRef = compRef.AddL(eObjectType.CYLINDER);
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    break;
                case eObjectType.ELLIPSOID:
                    EllipsoidClass ell = new EllipsoidClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(ell);
                    tnObject = new System.Windows.Forms.TreeNode("Ellipsoid");
                    tnObject.Name = "ellipsoid";
                    tnObject.Tag = ell;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;
                    ell.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    ell.MVObjectRef = compRef.AddL(eObjectType.ELLIPSOID);
                    // The default ellipsoid is twice as long in z as in x and y, and the sizes
                    // shown in the grid are set to match.
                    ell.MVObjectRef.Transform_Scale(new Vector3f(1f,1f,2f));
                    ell.SizeX = 1;
                    ell.SizeY = 1;
                    ell.SizeZ = 2;

                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    break;
                case eObjectType.ELLIPTICCYLINDER:
                    EllipticCylinder ecyl = new EllipticCylinder();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(ecyl);
                    tnObject = new System.Windows.Forms.TreeNode("EllipticCylinder");
                    tnObject.Name = "ellipticcylinder";
                    tnObject.Tag = ecyl;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;
                    ecyl.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    // The elliptic cylinder is built from a cylinder mesh stretched to 1.5 by 0.8
                    // by 1, which makes the cross-section elliptic.
                    ecyl.MVObjectRef = compRef.AddL(eObjectType.CYLINDER);
                    ecyl.MVObjectRef.Transform_Scale(new Vector3f(1.5f, 0.8f, 1));
                    ecyl.SizeX = 1.5;
                    ecyl.SizeY = 0.8;
                    ecyl.Height = 1;

                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    break;
                case eObjectType.SPHERE:
                    SphereClass sp = new SphereClass();
                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(sp);
                    tnObject = new System.Windows.Forms.TreeNode("Sphere");
                    tnObject.Name = "sphere";
                    tnObject.Tag = sp;
                    m_TreeView.SelectedNode.Nodes.Add(tnObject);
                    m_TreeView.SelectedNode.Expand();
                    m_TreeView.SelectedNode = tnObject;
                    sp.MyNode = tnObject;
                    tnObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    sp.MVObjectRef = compRef.AddL(eObjectType.SPHERE);

                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                    break;
                case eObjectType.STL:
                    // The STL path opens its own dialogs and makes its own checks.
                    CreateSTLObject();
                    break;
            }
            // The grid took the shape when its node was selected, before some sizes were set.
            m_PropertyGrid.Refresh();
            // Raised even when CreateSTLObject was cancelled or failed.
            if (PropertyValueChanged != null)
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(null, null));
        }

        /// <summary>
        /// Creates a stl object
        /// </summary>
        private void CreateSTLObject()
        {
            // Repeats CreateObject's checks because it is private but may be reached with the
            // selection changed; both messages end the call without creating anything.
            MultiCSGMesh compRef = null;
            //Check if composition selected
            if (m_TreeView.SelectedNode == null) 
            {
                MessageBox.Show("No composition item selected.");
                return;
            }
            if (m_TreeView.SelectedNode.Name != "composition") 
            {
                MessageBox.Show("No composition item selected.");
                return ;
            }
            //Get composition reference
            compRef = ((CompositionClass)m_TreeView.SelectedNode.Tag).CSGNodeRef;
            if (compRef == null) 
            {
                MessageBox.Show("An error occurred: compRef == null");
                return;
            }

            try
            {
                // Dialog for stl loading
                STL stl = new STL();
                // The load dialog fills in the new STL object, including its Filename.
                STLLoadDlg stlLoadDlg = new STLLoadDlg(stl);
                stlLoadDlg.ShowInTaskbar = false;
                stlLoadDlg.TopMost = true;

                // On OK the tree node and the mesh are created; on cancel the object is dropped
                // and nothing changes.
                if (stlLoadDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Open first file defined and read first line to know what format stl is in
                    StreamReader sr;
                    string line;
                    try
                    {
                        sr = new StreamReader(stl.Filename);
                        line = sr.ReadLine();
                        // The first line of the file decides the format. Example: "solid part"
                        // gives STL_ASCII, and anything else gives STL_BINARY.
                        stl.FileFormat = (line.Trim().ToLower().StartsWith("solid")) ? eFileFormat.STL_ASCII : eFileFormat.STL_BINARY;

                        // If the file cannot be read, the exception is swallowed and FileFormat
                        // keeps its previous value.
                        sr.Close();
                    }
                    catch
                    {
                    }

                    // Create the tree nosw
                    System.Windows.Forms.TreeNode tnSTLObject = new System.Windows.Forms.TreeNode("STL");
                    // The node Name "stl" matches the AfterSelect case and DeleteSelectedObject.
                    tnSTLObject.Name = "stl";
                    tnSTLObject.Tag = stl;
                    stl.MyNode = tnSTLObject;

                    ((CompositionClass)m_TreeView.SelectedNode.Tag).AddGeoObject(stl);
                    m_TreeView.SelectedNode.Nodes.Add(tnSTLObject);
                    m_TreeView.SelectedNode.Expand();

                    // Selecting the node raises AfterSelect, which makes this stl the grid's
                    // SelectedObject; the casts of SelectedObject below rely on that.
                    m_TreeView.SelectedNode = tnSTLObject;
                    tnSTLObject.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                    
                    ((Control)m_Parent).Cursor = Cursors.WaitCursor;
                    // Repaints the tree and grid so the new node appears before the blocking load
                    // starts.
                    RefreshAll();
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                    // Show the loading window, as in CreateObjectFromXml
                    STLLoadProgressDlg showProgress = ShowProgress();
                    // Lets the progress window paint before AddL blocks this thread.
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                        // New STL meshes always go on the left side; the finally closes the
                        // progress window even when loading throws.
                        stl.MVObjectRef = compRef.AddL(stl.Filename);
                    }
                    finally
                    {
                        // Stop window when stl has been loaded
                        showProgress.Close();
                    }

                    // The mesh's center becomes the translation origin. The mesh is moved to
                    // center on the origin and scaled by Scaling.
                    double centerx = stl.MVObjectRef.GetCenter().x;
                    double centery = stl.MVObjectRef.GetCenter().y;
                    double centerz = stl.MVObjectRef.GetCenter().z;

                    stl.SetTranslOrigin(centerx, centery, centerz);
                    stl.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(-((STL)m_PropertyGrid.SelectedObject).GetTranslOriginX(), -((STL)m_PropertyGrid.SelectedObject).GetTranslOriginY(), -((STL)m_PropertyGrid.SelectedObject).GetTranslOriginZ()));
                    // Scaling
                    ((STL)m_PropertyGrid.SelectedObject).MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f(((STL)m_PropertyGrid.SelectedObject).Scaling, ((STL)m_PropertyGrid.SelectedObject).Scaling, ((STL)m_PropertyGrid.SelectedObject).Scaling));
                    // Without AroundOrigin the mesh is moved back to its file position after
                    // scaling.
                    if (!stl.AroundOrigin)
                    {
                        stl.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(((STL)m_PropertyGrid.SelectedObject).GetTranslOriginX(), ((STL)m_PropertyGrid.SelectedObject).GetTranslOriginY(), ((STL)m_PropertyGrid.SelectedObject).GetTranslOriginZ()));
                    }
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                    ((Control)m_Parent).Cursor = Cursors.Default;


                    if (PropertyValueChanged != null )
                        PropertyValueChanged( this ,new PropertyValueChangedEventArgs(null,null));
                }
                else
                {
                    // Cancelling drops the new object; nothing was added to the composition or the
                    // tree.
                    stl = null;
                }
           
            }
            catch (Exception ex1)
            {
                // Any failure in the steps above is shown with the method name in the message.
                MessageBox.Show("XLabObjectControl.CreateSTLObject " + ex1.Message, "STL error");
            }
        }

        /// <summary>
        /// Shows the progress dialog without blocking, on this thread: Mono's WinForms does not
        /// survive a modal dialog on a second thread that is aborted. The loading code closes it.
        /// </summary>
        private STLLoadProgressDlg ShowProgress()
        {
            STLLoadProgressDlg stlLoadProgressDlg = new STLLoadProgressDlg();
            stlLoadProgressDlg.Show();
            return stlLoadProgressDlg;
        }

        /// <summary>
        /// Declares a new Parent that hides Control.Parent. Code using this class's type gets the
        /// stored XLab, while code using Control gets the WinForms parent. CreateSTLObject needs it
        /// set, because it changes that control's cursor.
        /// </summary>
        public XLab Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        #region Phantom
        /// <summary>
        /// Creates the objectScatter-material
        /// </summary>
        internal void CreateObjectScatterMaterial()
        {
            // PhantomClass allows one object scatter material; a second request is refused with a
            // message.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            if (PhantomClass.GetInstance().GetObjectScatterMaterial() != null)
            {
                MessageBox.Show("Only one objectscatter possible.");
                return;
            }
            // The material is created in PhantomClass before its tree node is built.
            PhantomClass.GetInstance().SetObjectScatterMaterial();
            System.Windows.Forms.TreeNode tnObjectScatter = new System.Windows.Forms.TreeNode("ObjectScatter");
            tnObjectScatter.Name = "objectscatter";
            tnObjectScatter.ContextMenuStrip = ContextMenuMaker.GetInstance().ObjectScatterMaterial;
            try
            {
                // Item index 1 of the selected node's menu is disabled. Reached from the phantom's
                // menu, that is the add-scatter entry, which CreateTreeView and
                // DeleteObjScatterMaterial switch back on.
                m_TreeView.SelectedNode.ContextMenuStrip.Items[1].Enabled = false;
            }
            catch (Exception e1)
            {
                Logger.getInstance().Write(e1.Message, XRayOfficeCore.LogType.SYSTEM);
            }
            // The scatter node is added under the project node that the "project" key finds, next
            // to detector, source, trajectory and phantom.
            System.Windows.Forms.TreeNode tnProjectNode = m_TreeView.Nodes["project"];
            if (tnProjectNode != null)
            {
                foreach (System.Windows.Forms.TreeNode tnNode in m_TreeView.Nodes)
                {
                    if (tnNode.Name == "Project")
                    {
                        tnProjectNode = tnNode;
                        break;
                    }
                }
                tnProjectNode.Nodes.Add(tnObjectScatter);
            }
        }
        #endregion

        /// <summary>
        /// Main context Menu method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnContextMenuItem(object sender, ContextMenuEventArgs e)
        {
            // Context menu actions apply to the selected tree node; with no selection nothing
            // happens.
            System.Windows.Forms.TreeNode selectedNode = m_TreeView.SelectedNode;
            if (selectedNode == null)
                return;
            // BaseType names the menu the item came from, and ItemString names the item.
            switch (e.BaseType)
            {
                case "Phantom":
                    switch (e.ItemString)
                    {
                        case "addAbs":
                            CreateAbsorber();
                            break;
                        case "addObjScatter":
                            CreateObjectScatterMaterial();
                            break;
                    }
                    break;
                case "Absorber":
                    switch (e.ItemString)
                    {
                        case "addComp":
                            CreateComposition();
                            break;
                        case "delete":
                            DeleteAbsorber(selectedNode);
                            break;
                    }
                    break;
                // Every item on the scatter material's menu deletes it.
                case "ObjectScatterMaterial":
                    DeleteObjScatterMaterial();
                    break;
                case "Composition":
                    switch (e.ItemString)
                    {
                        case "delete":
                            DeleteComposition(selectedNode);
                            break;
                        default:
                            // Any other composition item names a shape type. Example: "cube" is
                            // parsed case-insensitively to eObjectType.CUBE. A string that names
                            // no member throws ArgumentException.
                            CreateObject((eObjectType)Enum.Parse(typeof(eObjectType), e.ItemString, true));
                            break;
                    }
                    break;
                // Every item on a shape's menu deletes the clicked shape.
                case "GeometricObject":
                    DeleteGeometricObject(selectedNode);
                    break;
                // Every item on the source menu adds a filter.
                case "Source":
                    CreateFilter();
                    break;

                case "Detector":
                    switch (e.ItemString)
                    {
                        case "addFilter":
                            CreateFilter();
                            break;
                        case "addEfficiency":
                            CreateQuantumEfficiency();
                            break;
                    }
                    break;
                case "QuantumEfficiency":
                    switch (e.ItemString)
                    {
                        case "Delete":
                            DeleteQuantumEfficiency();
                            break;
                    }
                    break;
                // Every item on a filter's menu deletes the selected filter.
                case "Filter":
                    DeleteFilter();
                    break;
            }
        }

        /// <summary>
        /// Deletes an object
        /// </summary>
        internal void DeleteSelectedObject()
        {
            // Switches on the selected node's Name. Names listed without an action, and names not
            // listed at all, delete nothing.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            System.Windows.Forms.TreeNode selectedNode = m_TreeView.SelectedNode;
            if( selectedNode == null )
            {
                return;
            }
            // this switch-case statement is faster than an if-statement with 14 or
            // else if statements with an string.a==b
            switch (selectedNode.Name)
            {
                case "PROJECT":
                    break;
                case "Detector":
                    break;
                case "source":
                    break;
                case "phantom":
                    break;
                case "composition":
                    DeleteComposition(selectedNode);
                    break;
                case "cube":
                    DeleteGeometricObject(selectedNode);
                    break;
                case "cuboid":
                    DeleteGeometricObject(selectedNode);
                    break;
                case "stl":
                    DeleteGeometricObject(selectedNode);
                    break;

                case "sphere":
                    DeleteGeometricObject(selectedNode);
                    break;

                case "ellipsoid":
                    DeleteGeometricObject(selectedNode);
                    break;

                case "ellipticcylinder":
                    DeleteGeometricObject(selectedNode);
                    break;

                case "cone":
                    DeleteGeometricObject(selectedNode);
                    break;

                case "cylinder":
                    DeleteGeometricObject(selectedNode);
                    break;

                // DeleteFilter reads the selection itself, so it needs no argument.
                case "filter":
                    DeleteFilter();
                    break;
            }
        }

        /// <summary>
        /// Removes the material from PhantomClass and re-enables the phantom's add-scatter item.
        /// Errors are only logged.
        /// </summary>
        private void DeleteObjScatterMaterial()
        {
            try
            {
                XLabXmlIOController.GetInstance().SetProjectChanged(true);
                PhantomClass.GetInstance().DeleteObjectScatter();
                PhantomClass.GetInstance().MyNode.ContextMenuStrip.Items[1].Enabled = true;
                // Removes the selected node, so the scatter node must be the one selected.
                m_TreeView.SelectedNode.Remove();
            }
            catch (Exception ex1)
            {
                Logger.getInstance().Write(ex1.Message, XRayOfficeCore.LogType.SYSTEM);
            }
        }
        /// <summary>
        /// Removes a shape from the composition model, from the CSG node and from the tree. Any
        /// exception, for example a parent Tag that is not a composition, is swallowed.
        /// </summary>
        private void DeleteGeometricObject(System.Windows.Forms.TreeNode tnGeometricObj)
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            try
            {
                GeometricObject geomObj = (GeometricObject)tnGeometricObj.Tag;
                System.Windows.Forms.TreeNode tnParentNode = tnGeometricObj.Parent;
                // The highlight is cleared first, so SetSelectedObjectMesh never touches the
                // removed mesh later.
                SetSelectedObjectMesh(null);

                // Composition class
                CompositionClass compClass = ((CompositionClass)tnGeometricObj.Parent.Tag);
                // The model object leaves the composition's list before its mesh is removed from
                // the view.
                compClass.RemoveGeoObject(geomObj);
                // CSGNode
                MultiCSGMesh CSGNode = compClass.CSGNodeRef;


                // Geometric object
                if (geomObj.Weight > 0.0)
                {
                    // Remove from CSGNode
                    CSGNode.RemoveL(geomObj.MVObjectRef);
                }
                else
                {
                    // The side follows the current Weight, as when the shape was added: above 0 is
                    // left, and 0 or below is right.
                    CSGNode.RemoveR(geomObj.MVObjectRef);
                }
                // Remove reference of MeshRef
                geomObj.MVObjectRef = null;
                XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();

                // Remove TN
                tnParentNode.Nodes.Remove(tnGeometricObj);

                // Raised only when every step above succeeded.
                if (PropertyValueChanged != null)
                    PropertyValueChanged(this, new PropertyValueChangedEventArgs(null, null));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a selected node named "filter" is deleted; the owner is found from the parent
        /// node's Name.
        /// </summary>
        private void DeleteFilter()
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            System.Windows.Forms.TreeNode selNode = m_TreeView.SelectedNode;

            if (selNode == null || selNode.Name != "filter")
                return;

            System.Windows.Forms.TreeNode tnParentNode = selNode.Parent;

            // A filter under any parent other than source or detector is left in place.
            if (tnParentNode.Name == "source")
            {
                // Source
                Source.DeleteFilter((SimpleFilter)selNode.Tag);
            }
            else if (tnParentNode.Name == "detector")
            {
                // Detector
                DetectorClass.RemoveFilter((SimpleFilter)selNode.Tag);
            }
            else
                return;

            // Remove TreeNode
            tnParentNode.Nodes.Remove(selNode);
            // Clearing Tag drops the node's link to the removed filter.
            selNode.Tag = null;
            selNode = null;
            // The parent becomes selected, so AfterSelect shows the source or detector in the
            // grid.
            m_TreeView.SelectedNode = tnParentNode;

            m_TreeView.Refresh();
        }

        /// <summary>
        /// Removes a composition's CSG node from the views, then the composition from its absorber,
        /// then the tree node.
        /// </summary>
        private void DeleteComposition(System.Windows.Forms.TreeNode tnComposition)
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            if (tnComposition.Name != "composition")
                return;
            // Failures in the view removal are ignored; the model and the tree are updated anyway.
            try
            {
                XLabGUI.MultiMultiView.MultiMultiView.GetInstance().Remove(((CompositionClass)tnComposition.Tag).CSGNodeRef);
                XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
            }
            catch { }
            ((AbsorberClass)tnComposition.Parent.Tag).RemoveComposition((CompositionClass)tnComposition.Tag);
            // The composition's shape nodes go with it; their meshes belonged to the CSG node
            // removed above.
            tnComposition.Remove();
            m_TreeView.Refresh();

            if (PropertyValueChanged != null)
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(null, null));

        }

        /// <summary>
        /// Deletes each composition under the absorber, then the absorber itself from PhantomClass
        /// and the tree.
        /// </summary>
        private void DeleteAbsorber(System.Windows.Forms.TreeNode tnAbsorber)
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            if (tnAbsorber.Name != "absorber")
                return;

            // The children are copied into an array first, because DeleteComposition removes nodes
            // from the very collection being enumerated.
            System.Windows.Forms.TreeNode[] tnCompositionList = new System.Windows.Forms.TreeNode[tnAbsorber.Nodes.Count];
            tnAbsorber.Nodes.CopyTo(tnCompositionList, 0);
            foreach (System.Windows.Forms.TreeNode tnCompositions in tnCompositionList)
            {
                if (tnCompositions.Name == "composition")
                {
                    DeleteComposition(tnCompositions);
                }
            }
            // The absorber is removed from PhantomClass only after all of its compositions are
            // gone.
            PhantomClass.GetInstance().DeleteAbsorber((AbsorberClass)tnAbsorber.Tag);
            tnAbsorber.Remove();

            if (PropertyValueChanged != null)
                PropertyValueChanged(this, new PropertyValueChangedEventArgs(null, null));
        }

        /// <summary>
        /// Renders the phantom
        /// </summary>
        public void RenderPhantom()
        {
            // setParentTransformation runs before any Parent* values are read below.
            PhantomClass.GetInstance().setParentTransformation();

            // Each composition of each absorber gets the same transform as in
            // TranslateComposition: its own in the plane and perspective views, and the combined
            // one in KV.
            foreach (AbsorberClass absorber in PhantomClass.GetInstance().AbsorberList)
            {
                foreach (CompositionClass composition in absorber.Composition)
                {
                    Vector3f firstEuler = new Vector3f(composition.RotX, composition.RotY, composition.RotZ);
                    Vector3f firstTransl = new Vector3f(composition.TranslX / m_fAxisUnits, composition.TranslY / m_fAxisUnits, composition.TranslZ / m_fAxisUnits);
                    Vector3f lastEuler = new Vector3f(composition.ParentRotX, composition.ParentRotY, composition.ParentRotZ);
                    Vector3f lastTransl = new Vector3f(composition.ParentTranslX / m_fAxisUnits, composition.ParentTranslY / m_fAxisUnits, composition.ParentTranslZ / m_fAxisUnits);

                    getEffectiveTransformation(firstEuler, firstTransl, ref lastEuler, ref lastTransl);

                    foreach (eViews view in Enum.GetValues(typeof(eViews)))
                    {
                        // A composition without a CSG node throws here; nothing in this method
                        // catches it.
                        if (composition.CSGNodeRef.Meshes[(int)view] != null)
                        {
                            switch (view)
                            {
                                case eViews.XY:
                                case eViews.YZ:
                                case eViews.XZ:
                                case eViews.TPerspective:
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), firstEuler.x);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), firstEuler.z);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), firstEuler.y);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(firstTransl.x, firstTransl.y, firstTransl.z));
                                    break;
                                case eViews.KV:
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), lastEuler.x);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), lastEuler.z);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), lastEuler.y);
                                    composition.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(lastTransl.x, lastTransl.y, lastTransl.z));
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handles every grid edit by the type of the selected object. It rebuilds mesh transforms
        /// where needed, sends Messenger notices and finally PROJECT_CHANGED. Any exception in the
        /// body is swallowed.
        /// </summary>
        private void m_PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The project is marked changed for every edit, before any type checks.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            try
            {
                // For project settings, a grid refresh updates the other properties shown for the
                // changed values.
                if (m_PropertyGrid.SelectedObject is ProjectClass)
                {
                    // The edit is matched by its displayed label here, and by property name in all
                    // other checks.
                    if (e.ChangedItem.Label == "Image data type")
                    {
                        m_PropertyGrid.Refresh();
                    }


                    if (e.ChangedItem.PropertyDescriptor.Name == "DoReko")
                    {
                        m_PropertyGrid.Refresh();
                    }

                }
                else if (m_PropertyGrid.SelectedObject is DetectorBase)
                {
                    // Changes to size or pixel values refresh the grid, which updates the other
                    // detector properties shown.
                    if (e.ChangedItem.PropertyDescriptor.Name == "Width" || e.ChangedItem.PropertyDescriptor.Name == "Height" ||
                        e.ChangedItem.PropertyDescriptor.Name == "PixelX" || e.ChangedItem.PropertyDescriptor.Name == "PixelY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "PixelSizeH" || e.ChangedItem.PropertyDescriptor.Name == "PixelSizeV")
                    {
                        m_PropertyGrid.Refresh();
                    }

                    // Detector position changes are announced, so listeners on
                    // OBJECT_CTRL_VALUES_CHANGED can update.
                    if (e.ChangedItem.PropertyDescriptor.Name == "TranslX" || e.ChangedItem.PropertyDescriptor.Name == "TranslY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslZ" )
                    {
                        Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                    }


                }
                else if (m_PropertyGrid.SelectedObject is SourceClass)
                {
                    // Source direction changes are announced in the same way.
                    if (e.ChangedItem.PropertyDescriptor.Name == "TranslXDir" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslYDir" || e.ChangedItem.PropertyDescriptor.Name == "TranslZDir")
                    {

                        Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                    }

                }
                else if (m_PropertyGrid.SelectedObject is CompositionClass)
                {
                    // Any of the twelve rotation or translation properties, own or parent,
                    // rebuilds the composition's per-view transforms.
                    if (e.ChangedItem.PropertyDescriptor.Name == "TranslX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslZ" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotZ" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentTranslX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentRotX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentTranslY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentRotY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentTranslZ" ||
                        e.ChangedItem.PropertyDescriptor.Name == "ParentRotZ")
                    {

                        CompositionClass comp = ((CompositionClass)m_PropertyGrid.SelectedObject);

                        Vector3f firstEuler = new Vector3f(comp.RotX, comp.RotY, comp.RotZ);
                        Vector3f firstTransl = new Vector3f(comp.TranslX / m_fAxisUnits, comp.TranslY / m_fAxisUnits, comp.TranslZ / m_fAxisUnits);
                        Vector3f lastEuler = new Vector3f(comp.ParentRotX, comp.ParentRotY, comp.ParentRotZ);
                        Vector3f lastTransl = new Vector3f(comp.ParentTranslX / m_fAxisUnits, comp.ParentTranslY / m_fAxisUnits, comp.ParentTranslZ / m_fAxisUnits);
                        // The same combination as in TranslateComposition and RenderPhantom: own
                        // values for the plane and perspective views, combined values for KV.
                        getEffectiveTransformation(firstEuler, firstTransl, ref lastEuler, ref lastTransl);

                        foreach (eViews view in Enum.GetValues(typeof(eViews)))
                        {
                            if (comp.CSGNodeRef.Meshes[(int)view] != null)
                            {
                                switch (view)
                                {
                                    case eViews.XY:
                                    case eViews.YZ:
                                    case eViews.XZ:
                                    case eViews.TPerspective:
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), firstEuler.x);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), firstEuler.z);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), firstEuler.y);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(firstTransl.x, firstTransl.y, firstTransl.z));
                                        break;
                                    case eViews.KV:
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), lastEuler.x);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), lastEuler.z);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), lastEuler.y);
                                        comp.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(lastTransl.x, lastTransl.y, lastTransl.z));
                                        break;
                                }
                            }
                        }
                        // Sent only when a transform property changed; the redraw below runs for
                        // every composition edit.
                        Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                    }
                    // Redraws even when the changed property was not a transform.
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                }
                else if (m_PropertyGrid.SelectedObject is PhantomClass)
                {
                    // Phantom rotation or translation rebuilds every composition, using each
                    // composition's own Parent* values as they are at this point.
                    if (e.ChangedItem.PropertyDescriptor.Name == "TranslX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotX" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "TranslZ" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotZ")
                    {
                        // Walks every absorber's compositions in the model, not in the tree.
                        foreach (AbsorberClass absorber in ((PhantomClass)m_PropertyGrid.SelectedObject).AbsorberList)
                        {
                            foreach (CompositionClass composition in absorber.Composition)
                            {
                                Vector3f firstEuler = new Vector3f(composition.RotX, composition.RotY, composition.RotZ);
                                Vector3f firstTransl = new Vector3f(composition.TranslX / m_fAxisUnits, composition.TranslY / m_fAxisUnits, composition.TranslZ / m_fAxisUnits);
                                Vector3f lastEuler = new Vector3f( composition.ParentRotX, composition.ParentRotY, composition.ParentRotZ);
                                Vector3f lastTransl = new Vector3f( composition.ParentTranslX / m_fAxisUnits, composition.ParentTranslY / m_fAxisUnits, composition.ParentTranslZ / m_fAxisUnits);
                                getEffectiveTransformation(firstEuler, firstTransl, ref lastEuler, ref lastTransl);
                                foreach (eViews view in Enum.GetValues(typeof(eViews)))
                                {
                                    if (composition.CSGNodeRef.Meshes[(int)view] != null)
                                    {
                                        switch (view)
                                        {
                                            case eViews.XY:
                                            case eViews.YZ:
                                            case eViews.XZ:
                                            case eViews.TPerspective:
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), firstEuler.x);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), firstEuler.z);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), firstEuler.y);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(firstTransl.x, firstTransl.y, firstTransl.z));
                                                break;
                                            case eViews.KV:
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_SetIdentity();
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(1, 0, 0), lastEuler.x);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 0, 1), lastEuler.z);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Rotate(new Vector3f(0, 1, 0), lastEuler.y);
                                                composition.CSGNodeRef.Meshes[(int)view].Transform_Translate(new Vector3f(lastTransl.x, lastTransl.y, lastTransl.z));
                                                break;
                                        }
                                    }
                                }
                                // Sent once per composition, so a phantom with three compositions
                                // sends it three times.
                                Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                            }
                        }
                    }
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                }

                else if (m_PropertyGrid.SelectedObject is XLabGUI.PropertyClasses.TrajectoryBase)
                {
                    // Changing the type makes TrajectoryClass return a new instance; the grid is
                    // pointed at it and TRAJECTORY_CHANGED is sent.
                    if (e.ChangedItem.PropertyDescriptor.Name == "TrajectoryType")
                    {
                        // The value is read from the old instance, still held by the grid, before
                        // the grid switches to the new one.
                        TrajectoryClass.TrajectoryType = ((XLabGUI.PropertyClasses.TrajectoryBase)m_PropertyGrid.SelectedObject).TrajectoryType;
                        m_PropertyGrid.SelectedObject = TrajectoryClass.GetInstance();
                        m_PropertyGrid.Refresh();
                        Messenger.getInstance().SendMessage(this, "TRAJECTORY_CHANGED", null);
                    }
                    else if (e.ChangedItem.PropertyDescriptor.Name == "RotationAxisPosX" || e.ChangedItem.PropertyDescriptor.Name == "RotationAxisPosY" ||
                        e.ChangedItem.PropertyDescriptor.Name == "RotationAxisPosZ")
                    {
                        // Moving the rotation axis is announced like other position changes.
                        Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                    }

                }

                else if (m_PropertyGrid.SelectedObject is GeometricObject && e.ChangedItem.PropertyDescriptor.Name != "Weight")
                {
                    ((GeometricObject)m_PropertyGrid.SelectedObject).MVObjectRef.Transform_SetIdentity();
                    // The transform is rebuilt from scratch: first the scale for the shape type.
                    // Example: a sphere with Radius 5 and axis factor 10 is scaled by 0.5 on each
                    // axis.
                    if (m_PropertyGrid.SelectedObject is CubeClass)
                    {
                        CubeClass cube = (CubeClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SideLength / m_fAxisUnits, (float)cube.SideLength / m_fAxisUnits, (float)cube.SideLength / m_fAxisUnits));
                    }
                    else if (m_PropertyGrid.SelectedObject is CuboidClass)
                    {
                        CuboidClass cube = (CuboidClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SizeX / m_fAxisUnits, (float)cube.SizeY / m_fAxisUnits, (float)cube.SizeZ / m_fAxisUnits));
                    }
                    else if (m_PropertyGrid.SelectedObject is SphereClass)
                    {
                        SphereClass cube = (SphereClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits));
                    }
                    else if (m_PropertyGrid.SelectedObject is ConeClass)
                    {
                        ConeClass cube = (ConeClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));
                    }
                    else if (m_PropertyGrid.SelectedObject is CylinderClass)
                    {
                        CylinderClass cube = (CylinderClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.Radius / m_fAxisUnits, (float)cube.Radius / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));

                    }
                    else if (m_PropertyGrid.SelectedObject is EllipsoidClass)
                    {
                        EllipsoidClass cube = (EllipsoidClass)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SizeX / m_fAxisUnits, (float)cube.SizeY / m_fAxisUnits, (float)cube.SizeZ / m_fAxisUnits));

                    }
                    else if (m_PropertyGrid.SelectedObject is EllipticCylinder)
                    {
                        EllipticCylinder cube = (EllipticCylinder)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f((float)cube.SizeX / m_fAxisUnits, (float)cube.SizeY / m_fAxisUnits, (float)cube.Height / m_fAxisUnits));

                    }

                    // STL meshes are moved to center on their origin, scaled by Scaling, rotated
                    // in X, Z, Y order about it, moved back unless AroundOrigin, then translated.
                    if (m_PropertyGrid.SelectedObject is STL)
                    {
                        STL cube = (STL)m_PropertyGrid.SelectedObject;
                        cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(-cube.GetTranslOriginX(), -cube.GetTranslOriginY(), -cube.GetTranslOriginZ()));
                        cube.MVObjectRef.Transform_Scale(new MultiViewerNETControl.Vector3f(cube.Scaling, cube.Scaling, cube.Scaling));

                        cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(1, 0, 0), cube.RotX);
                        cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 0, 1), cube.RotZ);
                        cube.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 1, 0), cube.RotY);

                        // Moves the mesh back by the stored origin, matching the create path.
                        if (!cube.AroundOrigin)
                        {
                            
                            cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f(cube.GetTranslOriginX(), cube.GetTranslOriginY(), cube.GetTranslOriginZ()));
                        }

                        cube.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f((float)cube.TranslX , (float)cube.TranslY , (float)cube.TranslZ ));

                    }
                    else
                    {
                        // Primitives are rotated in X, Z, Y order, then translated by their Transl
                        // values divided by the axis factor.
                        GeometricObject geomObj = (GeometricObject)m_PropertyGrid.SelectedObject;
                        geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(1, 0, 0), (float)geomObj.RotX);
                        geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 0, 1), (float)geomObj.RotZ);
                        geomObj.MVObjectRef.Transform_Rotate(new MultiViewerNETControl.Vector3f(0, 1, 0), (float)geomObj.RotY);
                        geomObj.MVObjectRef.Transform_Translate(new MultiViewerNETControl.Vector3f((float)geomObj.TranslX / m_fAxisUnits, (float)geomObj.TranslY / m_fAxisUnits, (float)geomObj.TranslZ / m_fAxisUnits));
                    }

                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();


                    // A shape's new transform is announced in the same way as the other position
                    // changes.
                    Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
                }
                // Switches the mesh between the left and right side of the composition's CSG node
                // when the sign of Weight changes. LastWeight holds the side the mesh is on (1 left,
                // -1 right), as the shapes are added and deleted: a positive weight on the left, zero
                // or less on the right; a new weight on the same side moves nothing.
                if (e.ChangedItem.PropertyDescriptor.Name == "Weight")
                {
                    // handle weight changed event (Left/Right)

                    GeometricObject geomObj = (GeometricObject)m_PropertyGrid.SelectedObject;
                    // When Weight equals LastWeight, for example 1 or -1, the handler returns
                    // here, so neither PropertyValueChanged nor PROJECT_CHANGED is raised. A
                    // Weight of 0.5 with LastWeight 1 continues, but neither branch below moves
                    // the mesh.
                    if (geomObj.Weight == geomObj.LastWeight)
                    {
                        return;
                    }
                    // The new side is stored first; the old one decides below whether the mesh moves.
                    int iLastSide = geomObj.LastWeight;
                    // Example: changing Weight from 1 to -2 stores -1 here while iLastSide keeps
                    // 1, so the first branch moves the mesh to the right side.
                    geomObj.LastWeight = (geomObj.Weight > 0) ? 1 : -1;
                    MultimeshClass MVObjRef = geomObj.MVObjectRef;
                    System.Windows.Forms.TreeNode tnComposition = geomObj.MyNode.Parent;
                    MultiCSGMesh CSGNode = ((CompositionClass)tnComposition.Tag).CSGNodeRef;
                    // Remove old object from csgtree
                    if (geomObj.Weight <= 0 && iLastSide > 0)
                    {
                        // A weight of zero or less goes to the right side, a positive one to the left. The
                        // old mesh is added to the new side before it is removed from the old one,
                        // and the returned mesh becomes MVObjectRef.
                        this.SetSelectedObjectMesh(null);
                        MultimeshClass mesh = CSGNode.AddR(MVObjRef);
                        CSGNode.RemoveL(MVObjRef);
                        geomObj.MVObjectRef = mesh;
                        this.SetSelectedObjectMesh(mesh);
                    }
                    else if (geomObj.Weight > 0 && iLastSide < 0)
                    {
                        // The opposite move: from the right side to the left when the weight turns
                        // positive.
                        this.SetSelectedObjectMesh(null);
                        MultimeshClass mesh = CSGNode.AddL(MVObjRef);
                        CSGNode.RemoveR(MVObjRef);
                        geomObj.MVObjectRef = mesh;
                        this.SetSelectedObjectMesh(mesh);
                    }
                    // Redraws even when the mesh stayed on its side.
                    XLabGUI.MultiMultiView.MultiMultiView.GetInstance().redraw();
                }
                // Passes the grid's own args on, so listeners see which item changed.
                if (PropertyValueChanged != null)
                    PropertyValueChanged(this, e);
            }
            catch
            {
            }
            // Sent after every edit, even when the body threw.
            Messenger.getInstance().SendMessage(this, "PROJECT_CHANGED", null);
        }

        /// <summary>
        /// Selects an Object in the TreeView given by the passed MeshRef
        /// </summary>

        public MultimeshClass SetSelectedObject(MeshRef refObj, eViews view)
        {
            // Called with a mesh picked in a view. null selects the project node and returns null.
            // Otherwise the matching shape's node is selected, which raises AfterSelect, and its
            // mesh is returned.
            if (refObj == null)
            {
                if (m_TreeView.Nodes.ContainsKey("project"))
                {
                    m_TreeView.SelectedNode = m_TreeView.Nodes["project"];
                }
                return null;
            }
            // Only the first node found with the "phantom" key is searched.
            System.Windows.Forms.TreeNode[] tnPhantom = m_TreeView.Nodes.Find("phantom", true);
            if (tnPhantom == null)
                return null;

            // Compares the meshes under every composition of every absorber, stopping at the first
            // match for the given view.
            foreach (System.Windows.Forms.TreeNode tnAbsorber in tnPhantom[0].Nodes)
            {
                foreach (System.Windows.Forms.TreeNode tnComposition in tnAbsorber.Nodes)
                {
                    if (tnComposition.Name == "composition")
                    {
                        foreach (System.Windows.Forms.TreeNode tnObjects in tnComposition.Nodes)
                        {
                            // Equals takes the view, so a mesh reference from one view can be
                            // matched in any of them.
                            if ( ((GeometricObject)tnObjects.Tag).MVObjectRef.Equals(refObj,view) )
                            {
                                m_TreeView.SelectedNode = tnObjects;
                                return ((GeometricObject)tnObjects.Tag).MVObjectRef;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Repaints the tree first, then the grid.
        /// </summary>
        internal void RefreshAll()
        {
            this.RefreshTreeView();

            this.RefreshPropertygrid(null, null);
        }

        /// <summary>
        /// Also the handler for REFRESH_PROPERTYGRID; both arguments are ignored.
        /// </summary>
        internal void RefreshPropertygrid(object obj, object args)
        {
            m_PropertyGrid.Refresh();
        }
        private void RefreshTreeView()
        {
            m_TreeView.Refresh();
        }

        private void ExpandNodes()
        {
            this.m_TreeView.ExpandAll();
        }

        /// <summary>
        /// Clears everything and adds default values to all classes
        /// </summary>
        internal void ClearAllAndRefresh(object sender, object e)
        {
            // Drops the highlighted mesh reference without switching its bounding box off, since
            // the tree and the models are reset next.
            m_objSelectedMesh = null;
            m_TreeView.Nodes.Clear();
            m_PropertyGrid.SelectedObject = null;

            // Each model is reset to its default values before the tree is rebuilt, because
            // CreateTreeView hands the new nodes to these classes.
            PhantomClass.GetInstance().SetDefaultValue();
            TrajectoryClass.GetInstance().SetDefaultValue();
            Source.SetDefaultValue();
            DetectorClass.SetDefaultValue();
            ProjectClass.GetInstance().SetDefaultValue();
            

            
            // Also clears the cached class references held by this control.
            m_PhantomClass = null;
            m_CustomSource = null;
            m_ComputedSource = null;
            m_IsotopeSource = null;
            
            // The computed source is set up first and the tree rebuilt last, so the new nodes show
            // the reset state.
            InitClasses(null, null);
            CreateTreeView(null, null);
        }
        internal bool ObjectsInTree()
        {
            // True when any composition under an absorber of the phantom has at least one child
            // node. Example: one absorber with an empty composition gives false; adding a cube
            // gives true.
            if (m_TreeView.Nodes.Count == 0)
                return false;
            System.Windows.Forms.TreeNode[] phantomNode = m_TreeView.Nodes.Find("phantom", true);
            foreach (System.Windows.Forms.TreeNode tnNode in phantomNode)
            {
                foreach (System.Windows.Forms.TreeNode tnAbsorber in tnNode.Nodes)
                {
                    foreach (System.Windows.Forms.TreeNode tnComposition in tnAbsorber.Nodes)
                    {
                        if (tnComposition.Name == "composition" && tnComposition.Nodes.Count > 0)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Internal class to combine two possibly concatenated relative transformations of nested composition nodes into
        /// the last, that is to say outer composition node.
        /// </summary>
        internal void getEffectiveTransformation(Vector3f vfFirstEuler, Vector3f rvfFirstTransl, ref Vector3f vfLastEuler, ref Vector3f rvfLastTransl)
        {
           //rotations are in degree, they need to be converted to rad
            float conv = 0.017453292f;

            // Degrees to radians; the factor is pi divided by 180. Example: 90 degrees times
            // 0.017453292 gives about 1.5708.
            vfFirstEuler.x *= conv;
            vfFirstEuler.y *= conv;
            vfFirstEuler.z *= conv;

            vfLastEuler.x *= conv;
            vfLastEuler.y *= conv;
            vfLastEuler.z *= conv;

            //The coordinates describe the rotation alpha around x-axis, beta around y-axis and gamma around z-axis.
            float z1, y1, x1, z2, y2, x2;
            // x, y and z are the angles about the X, Y and Z axes; 1 means the composition's own
            // rotation and 2 the parent's.
            x1 = vfFirstEuler.x;
            y1 = vfFirstEuler.y;
            z1 = vfFirstEuler.z;
            x2 = vfLastEuler.x;
            y2 = vfLastEuler.y;
            z2 = vfLastEuler.z;

            float cosy1, siny1, cosz1, sinz1, cosx1, sinx1;
            cosy1 = (float)Math.Cos(y1); siny1 = (float)Math.Sin(y1);
            cosz1 = (float)Math.Cos(z1); sinz1 = (float)Math.Sin(z1);
            cosx1 = (float)Math.Cos(x1); sinx1 = (float)Math.Sin(x1);

            float m00, m01, m02, m10, m11, m12, m20, m21, m22;
            // m is Ry·Rz·Rx. Applied to a column vector it rotates about X first, then Z, then Y,
            // the same order as the Transform_Rotate calls. Example: all angles 0 give the
            // identity matrix.
            m00 = cosy1 * cosz1;
            m01 = siny1 * sinx1 - cosy1 * sinz1 * cosx1;
            m02 = cosy1 * sinz1 * sinx1 + siny1 * cosx1;
            m10 = sinz1;
            m11 = cosz1 * cosx1;
            m12 = -cosz1 * sinx1;
            m20 = -siny1 * cosz1;
            m21 = siny1 * sinz1 * cosx1 + cosy1 * sinx1;
            m22 = -siny1 * sinz1 * sinx1 + cosy1 * cosx1;

            // and for the second matrix

            float cosy2, siny2, cosz2, sinz2, cosx2, sinx2;
            cosy2 = (float)Math.Cos(y2); siny2 = (float)Math.Sin(y2);
            cosz2 = (float)Math.Cos(z2); sinz2 = (float)Math.Sin(z2);
            cosx2 = (float)Math.Cos(x2); sinx2 = (float)Math.Sin(x2);

            float c00, c01, c02, c10, c11, c12, c20, c21, c22;
            

            // c is the parent's rotation, built with the same formula as m.
            c00 = cosy2 * cosz2;
            c01 = siny2 * sinx2 - cosy2 * sinz2 * cosx2;
            c02 = cosy2 * sinz2 * sinx2 + siny2 * cosx2;
            c10 = sinz2;
            c11 = cosz2 * cosx2;
            c12 = -cosz2 * sinx2;
            c20 = -siny2 * cosz2;
            c21 = siny2 * sinz2 * cosx2 + cosy2 * sinx2;
            c22 = -siny2 * sinz2 * sinx2 + cosy2 * cosx2;

            // multiplication of the 2 matrices, the second one applied after the first one
            float M00 = c00 * m00 + c01 * m10 + c02 * m20;
            // M is c·m: the parent rotation applied after the composition's own. Only seven
            // entries are computed, because the angle extraction below reads just these.
            float M02 = c00 * m02 + c01 * m12 + c02 * m22;
            float M10 = c10 * m00 + c11 * m10 + c12 * m20;
            float M11 = c10 * m01 + c11 * m11 + c12 * m21;
            float M12 = c10 * m02 + c11 * m12 + c12 * m22;
            float M20 = c20 * m00 + c21 * m10 + c22 * m20;
            float M22 = c20 * m02 + c21 * m12 + c22 * m22;


            // conversion to eulers angles
            if (M10 > 0.998f)
            {
                // M10 is sin z. Above 0.998 (z about 86.4 degrees or more) z is fixed at +90
                // degrees and x at 0. In that case M02 and M22 give sin and cos of y plus x, so
                // the combined angle goes into y.
                vfLastEuler.y = (float)Math.Atan2(M02, M22);
                vfLastEuler.z = (float)Math.PI / 2;
                vfLastEuler.x = 0;

            }
            else if (M10 < -0.998f)
            {
                // Mirror case for z near -90 degrees; here M02 and M22 give y minus x, which goes
                // into y with x at 0.
                vfLastEuler.y = (float)Math.Atan2(M02, M22);
                vfLastEuler.z = (float)-Math.PI / 2;
                vfLastEuler.x = 0;

            }
            else
            {
                // General case: z = asin(M10), y from -M20 and M00, and x from -M12 and M11, each
                // pair carrying the common cos z factor.
                vfLastEuler.y = (float)Math.Atan2(-M20, M00);
                vfLastEuler.z = (float)Math.Asin(M10);
                vfLastEuler.x = (float)Math.Atan2(-M12, M11);
            }

            //summation of the translation parts
            float x = c00 * rvfFirstTransl.x + c01 * rvfFirstTransl.y + c02 * rvfFirstTransl.z;
            // The composition's translation is rotated by the parent rotation c and added to the
            // parent translation. Example: a parent rotation of 90 degrees about Z turns a
            // translation of (1,0,0) into (0,1,0).
            float y = c10 * rvfFirstTransl.x + c11 * rvfFirstTransl.y + c12 * rvfFirstTransl.z;
            float z = c20 * rvfFirstTransl.x + c21 * rvfFirstTransl.y + c22 * rvfFirstTransl.z;

            // rvfLastTransl is a ref parameter, so the caller's vector receives the combined
            // translation.
            rvfLastTransl.x += x;
            rvfLastTransl.y += y;
            rvfLastTransl.z += z;

            // convert angles from rad back to degree
            vfLastEuler.x /= conv;
            // The angles go back to degrees, the unit Transform_Rotate receives from the callers.
            vfLastEuler.y /= conv;
            vfLastEuler.z /= conv;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit Dispose, not during
            // finalization, then hands on to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree fills the top panel, and in the bottom panel the bold name
        /// label sits over the grid's top edge. HideSelection false keeps the selected node visible
        /// while another control has focus. The tree's AfterSelect and KeyDown events and the
        /// grid's PropertyValueChanged event are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ControlSplitter = new System.Windows.Forms.SplitContainer();
            this.m_TreeView = new System.Windows.Forms.TreeView();
            this.m_lblObjectName = new System.Windows.Forms.Label();
            this.m_PropertyGrid = new PropertyGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_ControlSplitter.Panel1.SuspendLayout();
            this.m_ControlSplitter.Panel2.SuspendLayout();
            this.m_ControlSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ControlSplitter
            // 
            this.m_ControlSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.m_ControlSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ControlSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ControlSplitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_ControlSplitter.Location = new System.Drawing.Point(0, 0);
            this.m_ControlSplitter.Name = "m_ControlSplitter";
            this.m_ControlSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_ControlSplitter.Panel1
            // 
            this.m_ControlSplitter.Panel1.Controls.Add(this.m_TreeView);
            // 
            // m_ControlSplitter.Panel2
            // 
            this.m_ControlSplitter.Panel2.Controls.Add(this.m_lblObjectName);
            this.m_ControlSplitter.Panel2.Controls.Add(this.m_PropertyGrid);
            this.m_ControlSplitter.Size = new System.Drawing.Size(220, 461);
            this.m_ControlSplitter.SplitterDistance = 167;
            this.m_ControlSplitter.SplitterWidth = 10;
            this.m_ControlSplitter.TabIndex = 0;
            // 
            // m_TreeView
            // 
            this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TreeView.HideSelection = false;
            this.m_TreeView.Location = new System.Drawing.Point(0, 0);
            this.m_TreeView.Name = "m_TreeView";
            this.m_TreeView.Size = new System.Drawing.Size(218, 165);
            this.m_TreeView.TabIndex = 0;
            this.m_TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_TreeView_AfterSelect);
            this.m_TreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_TreeView_KeyDown);
            // 
            // m_lblObjectName
            // 
            this.m_lblObjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblObjectName.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblObjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblObjectName.Location = new System.Drawing.Point(82, 3);
            this.m_lblObjectName.Name = "m_lblObjectName";
            this.m_lblObjectName.Size = new System.Drawing.Size(133, 23);
            this.m_lblObjectName.TabIndex = 1;
            this.m_lblObjectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_PropertyGrid
            // 
            this.m_PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PropertyGrid.Location = new System.Drawing.Point(0, 3);
            this.m_PropertyGrid.Name = "m_PropertyGrid";
            this.m_PropertyGrid.Size = new System.Drawing.Size(218, 280);
            this.m_PropertyGrid.TabIndex = 0;
            this.m_PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.m_PropertyGrid_PropertyValueChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // XLabObjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ControlSplitter);
            this.Name = "XLabObjectControl";
            this.Size = new System.Drawing.Size(220, 461);
            this.m_ControlSplitter.Panel1.ResumeLayout(false);
            this.m_ControlSplitter.Panel2.ResumeLayout(false);
            this.m_ControlSplitter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
