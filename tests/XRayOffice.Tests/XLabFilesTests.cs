using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using XLabGUI;
using XLabGUI.PropertyClasses;
using XRayOfficeCore.Configuration;
using Xunit;
using static XRayOffice.Tests.XLabFixture;

namespace XRayOffice.Tests
{
    /// <summary>
    /// XLab's files, driven through its File and XLab-Objects menus with their dialogs answered:
    /// a project saved, loaded and saved again is the same file, the saved objects load back,
    /// and the path settings refuse a wrong path.
    /// </summary>
    [Collection("Core")]
    public class XLabFilesTests
    {
        private readonly CoreFixture _core;

        public XLabFilesTests(CoreFixture core)
        {
            _core = core;
        }

        /// <summary>Runs the action on the first open form of type T (named strType, if given).</summary>
        private static void Answer<T>(Action<T> action, string strType = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !s_answered.Contains(f)
                    && (strType == null || f.GetType().Name == strType));
                if (form != null)
                {
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
        }

        private static readonly System.Collections.Generic.HashSet<Form> s_answered = new System.Collections.Generic.HashSet<Form>();

        /// <summary>
        /// Answers the next open or save dialog with the file, as if typed and confirmed. Mono
        /// hides an answered dialog's form later, so forms answered before are passed over.
        /// </summary>
        private static void AnswerFile(string strFile)
        {
            Answer<Form>(form =>
            {
                s_answered.Add(form);
                FileDialog dialog = Get<FileDialog>(form, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = strFile;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, EventArgs.Empty });
            }, "DialogForm");
        }

        private static void Click(string strItem)
        {
            ToolStripItem item = Get<ToolStripItem>(Lab, strItem);
            Assert.True(item.Enabled, strItem);
            item.PerformClick();
        }

        private static void Invoke(object obj, string strMethod)
        {
            obj.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(obj, new object[] { obj, EventArgs.Empty });
        }

        private static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "xlab-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static MaterialClass Material(string strName, double dDensity, string strElement)
        {
            MaterialClass material = new MaterialClass { MaterialName = strName, Density = dDensity };
            material.AddComponent(new MaterialComponent(strElement, 1));
            return material;
        }

        private static TreeNode Add(TreeNode parent, string strButton)
        {
            Tree.SelectedNode = parent;
            Button(strButton).PerformClick();
            return parent.Nodes[parent.Nodes.Count - 1];
        }

        private static int s_iSaved;

        private static XmlDocument Read(string strFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strFile);
            return doc;
        }

        /// <summary>
        /// Loads the project through File → Load and saves it through Save As (Save stays off
        /// while nothing has changed): the same project, but for its name.
        /// </summary>
        private static void AssertLoadsBackTheSame()
        {
            string strFile = XLabXmlIOController.GetInstance().XMLPath;
            string strName = "again" + (++s_iSaved);
            string strAgain = Path.Combine(Path.GetDirectoryName(strFile), strName + ".xml");
            AnswerFile(strFile);
            Click("m_tmiOpen");
            AnswerFile(strAgain);
            Click("m_tmiSaveAs");
            XmlDocument saved = Read(strFile), again = Read(strAgain);
            Assert.Equal(strName, again.DocumentElement.GetAttribute("BaseName"));
            again.DocumentElement.SetAttribute("BaseName", saved.DocumentElement.GetAttribute("BaseName"));
            Assert.Equal(saved.OuterXml, again.OuterXml);
        }

        [Fact]
        public void ProjectWithEveryKindOfElementSavedAndLoadedBackIsTheSame()
        {
            Run(_core, () =>
            {
                string folder = TempFolder();
                // New project: a folder of the chosen name with the xml of that name in it
                AnswerFile(Path.Combine(folder, "scan.xml"));
                Click("m_tmiNewFile");
                string strFile = Path.Combine(folder, "scan", "scan.xml");
                Assert.Equal(strFile, XLabXmlIOController.GetInstance().XMLPath);
                Assert.True(Directory.Exists(Path.Combine(folder, "scan")));
                Assert.Equal("scan", ProjectClass.GetInstance().BaseName);

                ProjectClass project = ProjectClass.GetInstance();
                project.DoScatterApproximation = true;
                project.ScatterRadiation = eScatterRadiation.ObjectScatter;
                project.DoReko = true;
                project.FirstSlice = 3;

                FlatPanelDetectorClass detector = (FlatPanelDetectorClass)DetectorClass.GetInstance();
                detector.PixelX = 256;
                detector.DetectorMTF = eDetectorMTF.File;
                detector.MTFSampleData = Path.Combine(folder, "mtf.txt");
                detector.Afterglow = eAfterglow.constant;
                detector.AfterglowTime1 = 2;
                ContextMenu(Node("project", "detector"), "addEfficiency");
                detector.QuantumEfficiency.Type = eQuantumEfficienceType.Scintillator;
                detector.QuantumEfficiency.Material = Material("CsI", 4.51, "Cs");
                ((SimpleFilter)Add(Node("project", "detector"), "TSB_Filter").Tag).MaterialName = "Al";

                SourceClass source = Source.GetInstance();
                source.ScalingFactor = 2;
                SimpleFilter filter = (SimpleFilter)Add(Node("project", "source"), "TSB_Filter").Tag;
                filter.Material = Material("Cu", 8.96, "Cu");
                filter.Dicke = 0.1;

                TreeNode absorber = Add(Node("project", "phantom"), "TSB_Absorber");
                ((AbsorberClass)absorber.Tag).Material = Material("Al", 2.7, "Al");
                TreeNode composition = Add(absorber, "TSB_Compo");
                foreach (string strButton in new[] { "TSB_Cube", "TSB_Cuboid", "TSB_Sphere", "TSB_Ellipsoid", "TSB_Cylinder", "TSB_Cone", "TSB_EllCylinder" })
                    Add(composition, strButton);
                Edit("Weight", -1.0);
                Tree.SelectedNode = composition;
                Answer<STLLoadDlg>(dlg =>
                {
                    Get<TextBox>(dlg, "m_txtFile").Text = StlFile;
                    Invoke(dlg, "m_btnOK_Click");
                });
                Button("TSB_STL").PerformClick();
                Select("project", "phantom");
                Button("TSB_ObjScatter").PerformClick();
                ObjectScatterMaterialClass scatter = ObjectScatterMaterialClass.GetInstance();
                scatter.MaterialName = "H2O";
                scatter.AddComponent(new MaterialComponent("H", 0.11));
                scatter.AddComponent(new MaterialComponent("O", 0.89));
                scatter.CombinedLength = 4;
                TrajectoryClass.GetInstance().NumberOfProjections = 90;

                Click("m_tmiSave");
                XmlDocument doc = Read(strFile);
                Assert.Equal(new[] { "Detector", "Source", "Phantom", "ObjectScatter", "Trajectory", "Reko" }.OrderBy(s => s),
                    doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name).OrderBy(s => s));
                Assert.Equal(8, doc.SelectNodes("PROJECT/Phantom/AbsorberImpl/Composition/*").Count);
                Assert.Equal(1, doc.SelectNodes("PROJECT/Detector/FlatPanelDetector/QuantumEfficiency").Count);
                AssertLoadsBackTheSame();

                // the loaded model, not only its file
                Assert.Equal("filter", Node("project", "source").Nodes[0].Name);
                Assert.Equal(8, Node("project", "phantom", "absorber", "composition").Nodes.Count);
                Assert.NotNull(Node("project", "objectscatter"));
                Assert.Equal(new[] { "H", "O" }, ObjectScatterMaterialClass.GetInstance().Components.Select(c => c.Element));
                Assert.Equal("H2O", ObjectScatterMaterialClass.GetInstance().MaterialName);
                Assert.Equal(eAutoIntensity.False, ProjectClass.GetInstance().AutoIntensity);
                Assert.True(ProjectClass.GetInstance().DoScatterApproximation);

                // the other sources with their filters, the spiral trajectory
                foreach (string strSource in new[] { "CustomSource", "IsotopeSource" })
                {
                    Select("project", "source");
                    Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem = strSource;
                    Source.GetInstance().ScalingFactor = 3;
                    ((SimpleFilter)Add(Node("project", "source"), "TSB_Filter").Tag).MaterialName = "Sn";
                    TrajectoryClass.TrajectoryType = eTrajectories.HelixCT;
                    ((TrajectoryHelix)TrajectoryClass.GetInstance()).ProjectionNumberPerRotation = 50;
                    Click("m_tmiSave");
                    AssertLoadsBackTheSame();
                    Assert.Equal(strSource, Source.GetType().ToString());
                    Assert.Equal(50, ((TrajectoryHelix)TrajectoryClass.GetInstance()).ProjectionNumberPerRotation);
                    Assert.Contains(Node("project", "source").Nodes.Cast<TreeNode>(), n => n.Name == "filter");
                }

                // Save As: the project takes the new file's name and folder
                string strCopy = Path.Combine(folder, "copy.xml");
                AnswerFile(strCopy);
                Click("m_tmiSaveAs");
                Assert.Equal(strCopy, XLabXmlIOController.GetInstance().XMLPath);
                Assert.Equal("copy", ProjectClass.GetInstance().BaseName);
                Assert.Equal(folder, ProjectClass.GetInstance().BaseDir);
                Assert.True(File.Exists(strCopy));
            });
        }
    }
}
