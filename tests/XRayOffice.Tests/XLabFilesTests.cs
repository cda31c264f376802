/*
 * These tests drive the XLab window from inside the fixture's Run. They click menu and toolbar
 * items and answer the dialogs those clicks open, then check the files written and the model
 * loaded back. A dialog is answered by a WinForms timer that Answer starts before the click, and
 * the timer keeps ticking while the dialog is shown. AnswerFile, AnswerName, AnswerSelection and
 * MessageOf are built on Answer and share the static s_answered set of forms already handled.
 * s_iSaved numbers the Save As copies made across the run. RunFiles wraps each test so the shared
 * application state is put back afterwards, even when an assertion fails.
 */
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
        /// <summary>
        /// The collection's shared fixture, handed to Run so each test's steps run against it.
        /// </summary>
        private readonly CoreFixture _core;

        /// <summary>
        /// xUnit passes in the fixture shared by the "Core" collection named in the attribute.
        /// </summary>
        public XLabFilesTests(CoreFixture core)
        {
            _core = core;
        }

        /// <summary>
        /// Runs the test's steps, then sets back what a new project keeps (the detector's MTF and
        /// afterglow modes, the trajectory type, the source type shown, the views' zoom), for the
        /// tests that follow.
        /// </summary>
        private void RunFiles(Action action)
        {
            // The finally block runs whether the action passes or throws, so a failing test still
            // leaves the next one a default project.
            Run(_core, () =>
            {
                try
                {
                    action();
                }
                finally
                {
                    // NewProject comes first, so the resets after it apply to the fresh project
                    // rather than to the one the test built.
                    NewProject();
                    // The MTF mode is reset on the class and the afterglow on the current detector
                    // instance, matching how the tests set them.
                    DetectorClass.DetectorMTF = eDetectorMTF.none;
                    ((FlatPanelDetectorClass)DetectorClass.GetInstance()).Afterglow = eAfterglow.none;
                    // Both the class-level trajectory type and the current instance's type are
                    // reset, because a test that switched to HelixCT leaves a helix trajectory as
                    // the instance.
                    TrajectoryClass.TrajectoryType = eTrajectories.StandardCT;
                    TrajectoryClass.GetInstance().TrajectoryType = eTrajectories.StandardCT;
                    // Setting the combo box's selection is how the tests change the source type,
                    // so this puts the computed source back.
                    Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem = "ComputedSource";
                    Button("TSB_ViewPoint").PerformClick();
                }
            });
        }

        /// <summary>
        /// Runs the action on the first open form of type T (named strType, if given); the timer
        /// returned waits for it until stopped.
        /// </summary>
        private static Timer Answer<T>(Action<T> action, string strType = null) where T : Form
        {
            // A System.Windows.Forms.Timer ticks on the UI thread, so the action can touch the
            // found form directly; it polls every 100 ms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms not handled before are taken. Mono's own message box and file
                // dialog forms are matched by runtime type name, with T left as Form.
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !s_answered.Contains(f)
                    && (strType == null || f.GetType().Name == strType));
                if (form != null)
                {
                    // The timer stops before the action runs. An action that opens another modal
                    // dialog keeps the message loop turning, and a running timer would answer the
                    // same form again.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
            // The timer is returned so a caller can stop it if no matching form ever appeared.
            return timer;
        }

        /// <summary>The text of the message box that the steps show (closed at once), or null.</summary>
        private static string MessageOf(Action steps)
        {
            // Stays null unless a message box appeared while the steps ran.
            string strMessage = null;
            Timer timer = Answer<Form>(box =>
            {
                // The message text is read from the Mono message box form's msgbox_text field.
                strMessage = Get<string>(box, "msgbox_text");
                box.Close();
            }, "MessageBoxForm");
            // The steps run with the timer already started, so a box they open is caught and
            // closed from inside its modal loop.
            steps();
            // Stopping here keeps a later, unrelated message box from being taken for this one.
            timer.Stop();
            return strMessage;
        }

        /// <summary>
        /// Static and never cleared, so a form handled in one test is also skipped in later tests
        /// while Mono keeps it in OpenForms.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<Form> s_answered = new System.Collections.Generic.HashSet<Form>();

        /// <summary>
        /// Answers the next open or save dialog with the file, as if typed and confirmed. Mono
        /// hides an answered dialog's form later, so forms answered before are passed over.
        /// </summary>
        private static void AnswerFile(string strFile)
        {
            // The timer is not kept, so it waits until a dialog form shows up; the call must come
            // before the click that opens the dialog.
            Answer<Form>(form =>
            {
                // The form is recorded first, so later AnswerFile calls pass over it while it
                // lingers.
                s_answered.Add(form);
                // The FileDialog component is reached through the form's private "owner" field.
                FileDialog dialog = Get<FileDialog>(form, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = strFile;
                // The open/save button handler is called through reflection with a null sender,
                // which confirms the path as a button click would.
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, EventArgs.Empty });
            }, "DialogForm");
        }

        private static void Click(string strItem)
        {
            // A disabled item fails the test here, with the item's name as the message, instead of
            // a click that leads nowhere.
            ToolStripItem item = Get<ToolStripItem>(Lab, strItem);
            Assert.True(item.Enabled, strItem);
            item.PerformClick();
        }

        private static string TempFolder()
        {
            // The "N" GUID format is 32 hex digits without hyphens, so each call gets a new folder
            // that no earlier run has used.
            string folder = Path.Combine(Path.GetTempPath(), "xlab-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// File → New project with the file chosen in the dialog; an earlier test's project counts
        /// as saved, so that New asks nothing.
        /// </summary>
        private static void NewProjectFile(string strFile)
        {
            // Without this, New could ask to save the previous project first, and no timer would
            // answer that question.
            XLabXmlIOController.GetInstance().SetProjectChanged(false);
            // The file answer is queued before the click because New opens the file dialog.
            AnswerFile(strFile);
            Click("m_tmiNewFile");
        }

        private static MaterialClass Material(string strName, double dDensity, string strElement)
        {
            // The material has a single component, the given element, created with 1 as its second
            // argument.
            MaterialClass material = new MaterialClass { MaterialName = strName, Density = dDensity };
            material.AddComponent(new MaterialComponent(strElement, 1));
            return material;
        }

        private static TreeNode Add(TreeNode parent, string strButton)
        {
            // The new element goes under the selected node, so the parent is selected first. The
            // new node is taken to be its last child.
            Tree.SelectedNode = parent;
            Button(strButton).PerformClick();
            return parent.Nodes[parent.Nodes.Count - 1];
        }

        /// <summary>
        /// Makes the Save As names distinct across calls: again1, then again2, again3 on later
        /// calls.
        /// </summary>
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
            // The currently open project's file, which gets reloaded.
            string strFile = XLabXmlIOController.GetInstance().XMLPath;
            string strName = "again" + (++s_iSaved);
            // The copy goes beside the original, for example folder/scan/again1.xml for
            // folder/scan/scan.xml.
            string strAgain = Path.Combine(Path.GetDirectoryName(strFile), strName + ".xml");
            // The open dialog is answered with the project's own file, so Open reloads what was
            // just saved.
            AnswerFile(strFile);
            Click("m_tmiOpen");
            AnswerFile(strAgain);
            Click("m_tmiSaveAs");
            // The copy's BaseName must be the new name. Once it is set back to the original's, the
            // two documents must be identical as strings.
            XmlDocument saved = Read(strFile), again = Read(strAgain);
            Assert.Equal(strName, again.DocumentElement.GetAttribute("BaseName"));
            again.DocumentElement.SetAttribute("BaseName", saved.DocumentElement.GetAttribute("BaseName"));
            Assert.Equal(saved.OuterXml, again.OuterXml);
        }

        [Fact]
        public void ProjectWithEveryKindOfElementSavedAndLoadedBackIsTheSame()
        {
            RunFiles(() =>
            {
                string folder = TempFolder();
                // New project: a folder of the chosen name with the xml of that name in it
                NewProjectFile(Path.Combine(folder, "scan.xml"));
                // New puts the project one folder down: folder/scan/scan.xml for the chosen
                // folder/scan.xml.
                string strFile = Path.Combine(folder, "scan", "scan.xml");
                Assert.Equal(strFile, XLabXmlIOController.GetInstance().XMLPath);
                Assert.True(Directory.Exists(Path.Combine(folder, "scan")));
                Assert.Equal("scan", ProjectClass.GetInstance().BaseName);

                // Project, detector and source settings away from their defaults, so the round
                // trip shows they are written and read back.
                ProjectClass project = ProjectClass.GetInstance();
                project.DoScatterApproximation = true;
                project.ScatterRadiation = eScatterRadiation.both;
                project.DoReko = true;
                project.FirstSlice = 3;
                project.Lut = Path.Combine(folder, "lut.raw");

                FlatPanelDetectorClass detector = (FlatPanelDetectorClass)DetectorClass.GetInstance();
                detector.PixelX = 256;
                detector.DetectorMTF = eDetectorMTF.File;
                detector.MTFSampleData = Path.Combine(folder, "mtf.txt");
                detector.Afterglow = eAfterglow.constant;
                detector.AfterglowTime1 = 2;
                // The context menu entry adds the quantum efficiency that the next two lines
                // configure.
                ContextMenu(Node("project", "detector"), "addEfficiency");
                detector.QuantumEfficiency.Type = eQuantumEfficienceType.Scintillator;
                detector.QuantumEfficiency.Material = Material("CsI", 4.51, "Cs");
                ((SimpleFilter)Add(Node("project", "detector"), "TSB_Filter").Tag).MaterialName = "Al";

                SourceClass source = Source.GetInstance();
                source.ScalingFactor = 2;
                SimpleFilter filter = (SimpleFilter)Add(Node("project", "source"), "TSB_Filter").Tag;
                filter.Material = Material("Cu", 8.96, "Cu");
                filter.Dicke = 0.1;

                // The phantom gets an absorber holding a composition, which takes the seven shapes
                // below and an STL shape.
                TreeNode absorber = Add(Node("project", "phantom"), "TSB_Absorber");
                ((AbsorberClass)absorber.Tag).Material = Material("Al", 2.7, "Al");
                TreeNode composition = Add(absorber, "TSB_Compo");
                // each shape keeps a weight that is not the default 1: the cuboid 2, the others -1
                foreach (string strButton in new[] { "TSB_Cube", "TSB_Cuboid", "TSB_Sphere", "TSB_Ellipsoid", "TSB_Cylinder", "TSB_Cone", "TSB_EllCylinder" })
                {
                    Add(composition, strButton);
                    // Edit acts on the shape just added, which Add left selected.
                    Edit("Weight", strButton == "TSB_Cuboid" ? 2.0 : -1.0);
                }
                // With the composition selected, the STL shape becomes its eighth member.
                Tree.SelectedNode = composition;
                // The STL dialog is answered before its button is pressed, with the fixture's STL
                // file and a direct call to the OK handler.
                Answer<STLLoadDlg>(dlg =>
                {
                    Get<TextBox>(dlg, "m_txtFile").Text = StlFile;
                    Invoke(dlg, "m_btnOK_Click");
                });
                Button("TSB_STL").PerformClick();
                Select("project", "phantom");
                // Adds the object-scatter element whose material is filled in next.
                Button("TSB_ObjScatter").PerformClick();
                ObjectScatterMaterialClass scatter = ObjectScatterMaterialClass.GetInstance();
                scatter.MaterialName = "H2O";
                scatter.AddComponent(new MaterialComponent("H", 0.11));
                scatter.AddComponent(new MaterialComponent("O", 0.89));
                scatter.CombinedLength = 4;
                TrajectoryClass.GetInstance().NumberOfProjections = 90;
                // a rotation axis along x, whose y of 0 is not the default
                TrajectoryClass.GetInstance().RotationAxisDirX = 1;
                TrajectoryClass.GetInstance().RotationAxisDirY = 0;

                // Save is enabled here because the model has changed since New.
                Click("m_tmiSave");
                XmlDocument doc = Read(strFile);
                // Both lists are sorted, so only the set of top-level sections is checked, not the
                // order they are written in.
                Assert.Equal(new[] { "Detector", "Source", "Phantom", "ObjectScatter", "Trajectory", "Reko" }.OrderBy(s => s),
                    doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name).OrderBy(s => s));
                // Eight members: the seven shapes from the loop plus the STL shape.
                Assert.Equal(8, doc.SelectNodes("PROJECT/Phantom/AbsorberImpl/Composition/*").Count);
                // In document order without the STL shape: cube -1, cuboid 2, then five more -1,
                // matching the loop.
                Assert.Equal(new[] { "-1", "2", "-1", "-1", "-1", "-1", "-1" },
                    doc.SelectNodes("PROJECT/Phantom/AbsorberImpl/Composition/*[name() != 'STL']").Cast<XmlElement>().Select(e => e.GetAttribute("Weight")));
                // The single added efficiency is written once under the flat panel detector.
                Assert.Equal(1, doc.SelectNodes("PROJECT/Detector/FlatPanelDetector/QuantumEfficiency").Count);
                // The LUT path is stored exactly as it was set.
                Assert.Equal(Path.Combine(folder, "lut.raw"), doc.SelectSingleNode("PROJECT/Reko/@Lut").Value);
                AssertLoadsBackTheSame();

                // the loaded model, not only its file
                Assert.Equal("filter", Node("project", "source").Nodes[0].Name);
                Assert.Equal(8, Node("project", "phantom", "absorber", "composition").Nodes.Count);
                Assert.NotNull(Node("project", "objectscatter"));
                Assert.Equal(new[] { "H", "O" }, ObjectScatterMaterialClass.GetInstance().Components.Select(c => c.Element));
                Assert.Equal("H2O", ObjectScatterMaterialClass.GetInstance().MaterialName);
                // AutoIntensity was not set by the test, so its loaded value is checked against
                // False.
                Assert.Equal(eAutoIntensity.False, ProjectClass.GetInstance().AutoIntensity);
                Assert.True(ProjectClass.GetInstance().DoScatterApproximation);

                // the other sources with their filters, the spiral trajectory
                foreach (string strSource in new[] { "CustomSource", "IsotopeSource" })
                {
                    Select("project", "source");
                    Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem = strSource;
                    Source.GetInstance().ScalingFactor = 3;
                    ((SimpleFilter)Add(Node("project", "source"), "TSB_Filter").Tag).MaterialName = "Sn";
                    Select("project", "trajectory");
                    Edit("TrajectoryType", eTrajectories.HelixCT);
                    ((TrajectoryHelix)TrajectoryClass.GetInstance()).ProjectionNumberPerRotation = 50;
                    Click("m_tmiSave");
                    AssertLoadsBackTheSame();
                    // The loaded source and the combo box must both show the type that was saved.
                    Assert.Equal(strSource, Source.GetSourceType().ToString());
                    Assert.Equal(strSource, Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem);
                    Assert.Equal(50, ((TrajectoryHelix)TrajectoryClass.GetInstance()).ProjectionNumberPerRotation);
                    Assert.Contains(Node("project", "source").Nodes.Cast<TreeNode>(), n => n.Name == "filter");
                }


                // Save As: the project takes the new file's name and folder, whatever the case of ".xml"
                string strCopy = Path.Combine(folder, "copy.XML");
                // A null result means Save As showed no message box, so the upper-case ".XML" is
                // accepted.
                Assert.Null(MessageOf(() =>
                {
                    AnswerFile(strCopy);
                    Click("m_tmiSaveAs");
                }));
                Assert.Equal(strCopy, XLabXmlIOController.GetInstance().XMLPath);
                Assert.Equal("copy", ProjectClass.GetInstance().BaseName);
                Assert.Equal(folder, ProjectClass.GetInstance().BaseDir);
                Assert.True(File.Exists(strCopy));

                // the example project, with a computed source after the isotope source
                AnswerFile(ExampleFile);
                Click("m_tmiOpen");
                // The example file's isotope source is followed by a computed one, and the combo
                // box shows the computed source.
                Assert.Equal("ComputedSource", Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem);
                Assert.Equal(new[] { "cuboid", "cylinder" }, Node("project", "phantom", "absorber", "composition").Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal("Cu", ((SimpleFilter)Node("project", "source", "filter").Tag).MaterialName);
                // BaseDir is taken from the folder the project was loaded from.
                Assert.Equal(Path.GetDirectoryName(ExampleFile), ProjectClass.GetInstance().BaseDir);
            });
        }

        /// <summary>Names the object in the next name dialog and confirms it.</summary>
        private static void AnswerName(string strName)
        {
            Answer<NameDlg>(dlg =>
            {
                // The name goes into the text box, and the OK handler is called directly.
                Get<TextBox>(dlg, "m_txtName").Text = strName;
                Invoke(dlg, "m_btnOK_Click");
            });
        }

        /// <summary>Picks the object in the next selection dialog and loads it.</summary>
        private static void AnswerSelection(string strName)
        {
            Answer<SelectionDlg>(dlg =>
            {
                // Selecting the list item by its text, then calling the Load handler, loads the
                // named object.
                Get<ListBox>(dlg, "m_lstNames").SelectedItem = strName;
                Invoke(dlg, "m_btnLoad_Click");
            });
        }

        [Fact]
        public void DetectorSourceAndPhantomSavedAsObjectFilesLoadBack()
        {
            RunFiles(() =>
            {
                // Saved objects go under this setting's folder, in Detector, XRaySource and
                // Phantom subfolders with .det, .xra and .abs extensions.
                string strObjects = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "SavedObjects", "");
                NewProjectFile(Path.Combine(TempFolder(), "objects.xml"));

                ((FlatPanelDetectorClass)DetectorClass.GetInstance()).PixelX = 128;
                Select("project", "source");
                Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem = "IsotopeSource";
                ((IsotopeSource)Source.GetInstance()).Energy = 662;
                ((SimpleFilter)Add(Node("project", "source"), "TSB_Filter").Tag).MaterialName = "Pb";
                TreeNode composition = Add(Add(Node("project", "phantom"), "TSB_Absorber"), "TSB_Compo");
                Add(composition, "TSB_Cylinder");
                Edit("Radius", 2.5);

                // an empty name is refused and the dialog stays open
                Answer<NameDlg>(dlg =>
                {
                    Answer<Form>(box => box.Close(), "MessageBoxForm");
                    Invoke(dlg, "m_btnOK_Click");
                    Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                    // This timer finds the same name dialog, still open, on its next tick and
                    // enters "flat".
                    AnswerName("flat");
                });
                Click("m_mniSaveDetector");
                AnswerName("cesium");
                Click("m_mniSaveSource");
                AnswerName("rod");
                Click("m_mniSavePhantom");
                Assert.True(File.Exists(Path.Combine(strObjects, "Detector", "flat.det")));
                Assert.True(File.Exists(Path.Combine(strObjects, "XRaySource", "cesium.xra")));
                Assert.True(File.Exists(Path.Combine(strObjects, "Phantom", "rod.abs")));
                // Saving an object also gives the current detector and source the saved name.
                Assert.Equal("flat", DetectorClass.GetInstance().Name);
                Assert.Equal("cesium", Source.GetInstance().Name);

                NewProject();
                // The new project has the default 512 pixels, so the later 128 can only come from
                // the loaded file.
                Assert.Equal(512u, ((FlatPanelDetectorClass)DetectorClass.GetInstance()).PixelX);
                AnswerSelection("flat");
                Click("m_mniLoadDetector");
                AnswerSelection("cesium");
                Click("m_mniLoadSource");
                AnswerSelection("rod");
                Click("m_mniLoadPhantom");
                Assert.Equal(128u, ((FlatPanelDetectorClass)DetectorClass.GetInstance()).PixelX);
                Assert.Equal(662, ((IsotopeSource)Source.GetInstance()).Energy);
                Assert.Equal("IsotopeSource", Get<ToolStripComboBox>(Lab, "m_cmbSourceType").SelectedItem);
                Assert.Equal("Pb", ((SimpleFilter)Node("project", "source", "filter").Tag).MaterialName);
                TreeNode cylinder = Node("project", "phantom", "absorber", "composition", "cylinder");
                Assert.Equal(2.5, ((CylinderClass)cylinder.Tag).Radius);
                // The loaded cylinder gets a mesh that is valid, not only its stored radius.
                Assert.True(((GeometricObject)cylinder.Tag).MVObjectRef.Meshes[0].IsValid());
            });
        }

        [Fact]
        public void LoadedObjectsReplaceTheCurrentOnes()
        {
            RunFiles(() =>
            {
                NewProjectFile(Path.Combine(TempFolder(), "bare.xml"));
                // The saved phantom holds one cube, and the detector and source have no filters.
                Add(Add(Add(Node("project", "phantom"), "TSB_Absorber"), "TSB_Compo"), "TSB_Cube");
                foreach (string strItem in new[] { "m_mniSaveDetector", "m_mniSaveSource", "m_mniSavePhantom" })
                {
                    AnswerName("bare");
                    Click(strItem);
                }
                // These extra elements are added after saving, so loading must remove them rather
                // than merge with them.
                Add(Node("project", "detector"), "TSB_Filter");
                Add(Node("project", "source"), "TSB_Filter");
                Add(Node("project", "phantom", "absorber", "composition"), "TSB_Sphere");

                foreach (string strItem in new[] { "m_mniLoadDetector", "m_mniLoadSource", "m_mniLoadPhantom" })
                {
                    AnswerSelection("bare");
                    Click(strItem);
                }
                Assert.Null(Node("project", "detector", "filter"));
                Assert.Equal(0, DetectorClass.FilterListCount());
                Assert.Empty(Node("project", "source").Nodes);
                Assert.Equal(0, Source.FilterListCount());
                // The joined names equal "absorber" only when the phantom holds exactly one node.
                Assert.Equal("absorber", string.Join(" ", Node("project", "phantom").Nodes.Cast<TreeNode>().Select(n => n.Name)));
                Assert.Equal("cube", string.Join(" ", Node("project", "phantom", "absorber", "composition").Nodes.Cast<TreeNode>().Select(n => n.Name)));
                Assert.Single(PhantomClass.GetInstance().AbsorberList);
            });
        }

        [Fact]
        public void ObjectsSavedAgainUnderTheirNameAreSavedWithoutAnError()
        {
            RunFiles(() =>
            {
                NewProjectFile(Path.Combine(TempFolder(), "again.xml"));
                foreach (string strItem in new[] { "m_mniSaveDetector", "m_mniSaveSource", "m_mniSavePhantom" })
                {
                    // The second pass saves under a name whose files already exist; it must show
                    // no message box.
                    for (int i = 0; i < 2; i++)
                    {
                        AnswerName("twice");
                        Assert.Null(MessageOf(() => Click(strItem)));
                    }
                }
            });
        }

        [Fact]
        public void PathSettingsRefuseAWrongPathAndSaveRightOnes()
        {
            RunFiles(() =>
            {
                string folder = TempFolder();
                string strLogger = Path.Combine(folder, "LoggerConfig.xml"), strXLab = Path.Combine(folder, "xlab.exe");
                File.WriteAllText(strLogger, "<Logger/>");
                File.WriteAllText(strXLab, "");
                // The stored XLab path before the dialog, which must stay unchanged while the
                // wrong path is refused.
                string strBefore = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", "");
                string strMessage = null;
                bool bShown = false;
                // The settings dialog is answered before the menu item that opens it is clicked.
                Answer<SettingsDlg>(dlg =>
                {
                    SettingsControl control = Get<SettingsControl>(dlg, "m_SettingsControl");
                    // Every path is valid except the XLab executable, which does not exist.
                    Get<TextBox>(control, "m_txtXLabPath").Text = Path.Combine(folder, "missing.exe");
                    Get<TextBox>(control, "m_txtLoggerPath").Text = strLogger;
                    foreach (string strBox in new[] { "m_txtEPDLPath", "m_txtTmpDirectory", "m_txtWorkingDirectory" })
                        Get<TextBox>(control, strBox).Text = folder;

                    // the wrong path: asked whether to keep it, No keeps the dialog open
                    strMessage = MessageOf(() => Invoke(dlg, "m_btnIsOk_Click"));
                    Assert.Contains("can't find the Scorpius XLab exe", strMessage);
                    Assert.DoesNotContain("logger", strMessage);
                    // The XLab label is shown and the logger label is not, matching the one wrong
                    // path.
                    Assert.True(Get<Label>(control, "m_lblXLabOK").Visible);
                    Assert.False(Get<Label>(control, "m_lblLoggerOk").Visible);
                    Assert.Equal(strBefore, SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", ""));
                    // Recorded after the question was closed, to show the dialog stayed open.
                    bShown = dlg.Visible;

                    // With a path to an existing file, OK saves the settings and closes the
                    // dialog.
                    Get<TextBox>(control, "m_txtXLabPath").Text = strXLab;
                    Invoke(dlg, "m_btnIsOk_Click");
                });
                Click("m_tsiProgrammSettings");
                Assert.True(bShown);
                Assert.Equal(strXLab, SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", ""));
                Assert.Equal(folder, SettingsController.getInstance().getValue("XLabGUI/GUISettings", "EPDLPath", ""));
            });
        }

        [Fact]
        public void LoadTakesTheOlderCustomSourceNameAndWarnsOfAnUnknownSourceType()
        {
            RunFiles(() =>
            {
                string folder = TempFolder();
                string strOld = Path.Combine(folder, "old.xml"), strUnknown = Path.Combine(folder, "unknown.xml");
                // The source element uses the older name CustomerSource and must load as a
                // CustomSource with its file name.
                File.WriteAllText(strOld, "<PROJECT BaseDir=\"\" BaseName=\"old\"><Source><CustomerSource File=\"spectrum.txt\"/><!-- older name --></Source></PROJECT>");
                // LaserSource is not a source type the loader knows.
                File.WriteAllText(strUnknown, "<PROJECT BaseDir=\"\" BaseName=\"unknown\"><Source><LaserSource/></Source></PROJECT>");
                // Marking the project unchanged keeps Open from asking to save first.
                XLabXmlIOController.GetInstance().SetProjectChanged(false);
                AnswerFile(strOld);
                Click("m_tmiOpen");
                Assert.Equal("spectrum.txt", Assert.IsType<CustomSource>(Source.GetInstance()).FileName);

                Assert.Equal("Source type not found.", MessageOf(() =>
                {
                    AnswerFile(strUnknown);
                    Click("m_tmiOpen");
                }));
                // After the unknown type, the source falls back to a computed source.
                Assert.IsType<ComputedSourceClass>(Source.GetInstance());

                // a section that cannot be read is reported, here a shape whose STL file is gone
                string strGone = Path.Combine(folder, "gone.xml");
                // The STL path points into the temp folder, where no such file was created.
                File.WriteAllText(strGone, "<PROJECT BaseDir=\"\" BaseName=\"gone\"><Phantom><AbsorberImpl><Composition><STL File=\"" + Path.Combine(folder, "gone.stl") + "\"/></Composition></AbsorberImpl></Phantom></PROJECT>");
                // Only the start of the message is checked, so whatever detail follows it does not
                // matter.
                Assert.StartsWith("Loading project failed!", MessageOf(() =>
                {
                    AnswerFile(strGone);
                    Click("m_tmiOpen");
                }));
            });
        }
    }
}
