using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Declaration;
using MultiViewerNETControl;
using MultiViewerRenderFrame;
using XLabGUI;
using XRayOffice.Messaging;
using XRayOfficeCore.Configuration;

namespace XRayOffice.Tests
{
    /// <summary>
    /// XLab as the shell joins it (in the "Core" collection, whose fixture has loaded the core):
    /// the application panel first, then its tool XLabProperties, which hands XLab its object
    /// control through PROPERTYPANEL_CREATED. One pair for all tests, since both register with the
    /// process-wide messenger and views; each test starts from an empty project. Everything runs on
    /// the one UI thread whose loop already runs, the splash screen's: Mono's X11 driver hangs
    /// when a second thread waits for an X event that the pumping thread takes.
    /// </summary>
    public static class XLabFixture
    {
        private static XLab s_lab;
        private static XLabProperties s_properties;

        public static readonly string StlFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(XLabFixture).Assembly.CodeBase).LocalPath), "ViewerData", "tetrahedron.stl");

        /// <summary>The example project beside the tests (bin/XLabExample).</summary>
        public static readonly string ExampleFile = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(StlFile), "..", "XLabExample", "Example.xml"));

        /// <summary>Runs a test's steps on the UI thread, starting from an empty project.</summary>
        public static void Run(CoreFixture core, Action action)
        {
            Form splash = (Form)core.Manager.SplashScreen;
            Exception error = null;
            splash.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    NewProject();
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }));
            if (error != null)
                throw new Exception("on the UI thread", error);
        }

        public static XLab Lab
        {
            get
            {
                if (s_lab == null)
                {
                    string folder = Path.Combine(Path.GetTempPath(), "xlab-tests-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(folder);
                    // no first-start dialog; the saved objects go to a temporary folder
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "FirstInit", true);
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "SavedObjects", folder);
                    s_lab = new XLab();
                    s_lab.Size = new Size(1000, 800);
                    s_lab.PerformLayout();
                    s_properties = new XLabProperties();
                }
                return s_lab;
            }
        }

        public static XLabProperties Properties
        {
            get { return Lab == null ? null : s_properties; }
        }

        public static XLabObjectControl ObjectControl
        {
            get { return Properties.GetObjectControl(); }
        }

        public static TreeView Tree
        {
            get { return Get<TreeView>(ObjectControl, "m_TreeView"); }
        }

        public static System.Windows.Forms.PropertyGrid Grid
        {
            get { return Get<System.Windows.Forms.PropertyGrid>(ObjectControl, "m_PropertyGrid"); }
        }

        /// <summary>An empty project, as New and Load start one.</summary>
        public static void NewProject()
        {
            Messenger.getInstance().SendMessage(Lab, "CLEAR_ALL_AND_REFRESH");
        }

        public static T Get<T>(object obj, string strField)
        {
            return (T)obj.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static ToolStripButton Button(string strName)
        {
            return Get<ToolStripButton>(Lab, strName);
        }

        public static XLabMultiViewerRenderFrame View(eViews view)
        {
            return (XLabMultiViewerRenderFrame)Lab.Multiviewer(view);
        }

        public static TreeNode Node(params string[] path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string strName in path)
            {
                node = nodes[strName];
                if (node == null)
                    return null;
                nodes = node.Nodes;
            }
            return node;
        }

        public static TreeNode Select(params string[] path)
        {
            TreeNode node = Node(path);
            Tree.SelectedNode = node;
            return node;
        }

        /// <summary>A click in a tree node's context menu (the items act on MouseUp).</summary>
        public static void ContextMenu(TreeNode node, string strItem)
        {
            Tree.SelectedNode = node;
            node.ContextMenuStrip.Show(new Point(10, 10));
            ToolStripItem item = node.ContextMenuStrip.Items[strItem];
            typeof(ToolStripItem).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            node.ContextMenuStrip.Close();
        }

        /// <summary>Calls a form's event handler strMethod as its control's event does.</summary>
        public static void Invoke(object obj, string strMethod)
        {
            obj.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(obj, new object[] { obj, EventArgs.Empty });
        }

        public static void Raise(Control control, string strMethod, EventArgs args)
        {
            control.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        /// <summary>
        /// An edit in the property grid: the selected object's property takes the value and the
        /// grid raises PropertyValueChanged for it.
        /// </summary>
        public static void Edit(string strProperty, object value)
        {
            object obj = Grid.SelectedObject;
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(obj)[strProperty];
            object old = descriptor.GetValue(obj);
            descriptor.SetValue(obj, value);
            Raise(Grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(new EditedItem(descriptor, obj), old));
        }

        /// <summary>
        /// The box around the adding side of the composition's mesh in a view: minimum x, y, z,
        /// then maximum x, y, z.
        /// </summary>
        public static float[] Box(TreeNode composition, eViews view)
        {
            CSGNodeSubtractionRef node = ((CompositionClass)composition.Tag).CSGNodeRef.Meshes[(int)view];
            Vector3f min = node.GetLBB0(), max = node.GetLBB1();
            return new[] { min.x, min.y, min.z, max.x, max.y, max.z };
        }

        private class EditedItem : GridItem
        {
            private readonly PropertyDescriptor _descriptor;
            private readonly object _component;

            public EditedItem(PropertyDescriptor descriptor, object component)
            {
                _descriptor = descriptor;
                _component = component;
            }

            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return _descriptor.DisplayName; } }
            public override GridItem Parent { get { return null; } }
            public override PropertyDescriptor PropertyDescriptor { get { return _descriptor; } }
            public override object Value { get { return _descriptor.GetValue(_component); } }
            public override bool Select() { return false; }
        }
    }
}
