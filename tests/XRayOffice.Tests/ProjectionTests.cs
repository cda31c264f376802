/*
 * Runs the projection workflow end to end under xUnit. Each test loads an edited copy of the
 * example project and triggers the preview's private handlers by reflection. It then checks the
 * raw files written by the configured simulator, the file list, the viewer image, the message list
 * and the progress. All control access goes through OnUi onto the splash form's thread, while the
 * polling helpers run on the test thread and fail after c_iTimeout. The panels are static and
 * built once, so every test shares them and must wait for a run's end before the next one starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using XLabGUI;
using XLabGUI.PreView;
using XRayOffice.Messaging;
using XRayOfficeCore.Configuration;
using Xunit;
using static XRayOffice.Tests.XLabFixture;

namespace XRayOffice.Tests
{
    /// <summary>
    /// Make Projections as the program joins it: XLab's project, XLabProcessContol starting the
    /// simulator stand-in (bin/XLabSimulator.exe) on a free port of this machine, its datagrams
    /// through UdpServer and MessageParser, and the projection preview (NewPreViewPanel with its
    /// tools SlidingToolPanel and InfoPanel) showing what it writes. The steps run on the UI thread;
    /// the waits run on the test thread, each with a time limit.
    /// </summary>
    [Collection("Core")]
    public class ProjectionTests : IDisposable
    {
        /// <summary>
        /// Limit in milliseconds for one call in OnUi and for each whole polling loop in WaitFor
        /// and Messages.
        /// </summary>
        private const int c_iTimeout = 30000;
        /// <summary>
        /// Static so that the first instance builds the panels and every later test instance reuses
        /// them; the null check in the constructor skips the setup for those later instances.
        /// </summary>
        private static NewPreViewPanel s_panel;
        private static SlidingToolPanel s_slider;
        private static InfoPanel s_info;
        /// <summary>
        /// Forms already handed to an answer, kept across tests, so that a dialog or message box
        /// still listed in OpenForms while closing is never picked a second time.
        /// </summary>
        private static readonly HashSet<Form> s_answered = new HashSet<Form>();
        /// <summary>
        /// Directory of the test assembly, taken from the file URI in CodeBase; the simulator and
        /// the XLabExample project are looked up there.
        /// </summary>
        private static readonly string s_strBin = Path.GetDirectoryName(new Uri(typeof(ProjectionTests).Assembly.CodeBase).LocalPath);
        private static readonly string s_strSimulator = Path.Combine(s_strBin, "XLabSimulator.exe");

        private readonly CoreFixture _core;

        /// <summary>
        /// xUnit builds an instance per test; only the first does the UI setup, writing the
        /// simulator path, loopback host and a free port to the settings before the panels are
        /// built.
        /// </summary>
        public ProjectionTests(CoreFixture core)
        {
            _core = core;
            OnUi(() =>
            {
                if (s_panel != null)
                    return 0;
                // Only the access to Lab happens here, before the settings are written; the local
                // itself is not used further.
                XLab lab = Lab;
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", s_strSimulator);
                SettingsController.getInstance().setValue("XLabGUI/UDPSettings", "Host", "127.0.0.1");
                // The port is one the system gave a probe socket just before; it is stored as
                // text.
                SettingsController.getInstance().setValue("XLabGUI/UDPSettings", "Port", FreePort().ToString());
                s_panel = new NewPreViewPanel();
                s_panel.Size = new Size(600, 500);
                s_slider = new SlidingToolPanel();
                s_info = new InfoPanel();
                // as the shell shows them: the slider announces itself, the panel puts in its viewer
                Raise(s_slider, "OnLoad", EventArgs.Empty);
                Raise(s_panel, "OnLoad", EventArgs.Empty);
                return 0;
            });
        }

        /// <summary>A loaded project changes XLab's views; the other XLab tests start from the default viewpoint.</summary>
        public void Dispose()
        {
            OnUi(() =>
            {
                Button("TSB_ViewPoint").PerformClick();
                return 0;
            });
        }

        private static int FreePort()
        {
            // Binding to port 0 on loopback makes the system choose an unused UDP port; the probe
            // is closed on leaving the using, which releases the port again.
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Queues func with BeginInvoke on the splash form's thread and waits on its handle.
        /// EndInvoke completes the call, and an exception caught on that thread is rethrown here
        /// wrapped, so assertions made inside func fail the test on the test thread. Actions return
        /// 0 so they can use the same helper.
        /// </summary>
        private T OnUi<T>(Func<T> func)
        {
            Form splash = (Form)_core.Manager.SplashScreen;
            T result = default(T);
            Exception error = null;
            IAsyncResult call = splash.BeginInvoke(new MethodInvoker(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ex; }
            }));
            // A UI thread that does not answer within the limit fails the test instead of blocking
            // the test thread for good.
            Assert.True(call.AsyncWaitHandle.WaitOne(c_iTimeout), "the UI thread did not answer");
            splash.EndInvoke(call);
            if (error != null)
                throw new Exception("on the UI thread", error);
            return result;
        }

        /// <summary>
        /// Each check runs on the UI thread, with 100 ms sleeps between checks. The limit counts
        /// from the first check, so a condition that never holds fails after about c_iTimeout.
        /// </summary>
        private void WaitFor(Func<bool> condition, string strWhat)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!OnUi(condition))
            {
                Assert.True(watch.ElapsedMilliseconds < c_iTimeout, "timed out waiting for " + strWhat);
                Thread.Sleep(100);
            }
        }

        /// <summary>Runs the action on the first visible open form of type T not answered before.</summary>
        private static void Answer<T>(Action<T> action, string strType = null) where T : Form
        {
            // A WinForms timer ticks on the thread that created it, so Answer is called from OnUi
            // before the click that opens the dialog; the ticks still run inside the dialog's
            // modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // strType narrows by the runtime type name, for forms whose class is not reachable
                // from here; AnswerFile uses it with T as Form.
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !s_answered.Contains(f)
                    && (strType == null || f.GetType().Name == strType));
                if (form != null)
                {
                    // The timer stops before the action runs, so a tick during a loop started by
                    // the action cannot answer again.
                    timer.Stop();
                    s_answered.Add(form);
                    action(form);
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog with the file, as if typed and confirmed; records its filter.</summary>
        private static void AnswerFile(string strFile, List<string> filters = null)
        {
            Answer<Form>(form =>
            {
                // The dialog form's private owner field leads to the FileDialog; its filter is
                // recorded before the name is typed into the private combo box and the private
                // open/save handler is called as a button click would.
                FileDialog dialog = Get<FileDialog>(form, "owner");
                if (filters != null)
                    filters.Add(dialog.Filter);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = strFile;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, EventArgs.Empty });
            }, "DialogForm");
        }

        /// <summary>The example project with a small detector, in a folder of its own; loaded into XLab.</summary>
        private string LoadProject(int iProjections, bool bReko = false)
        {
            // A new GUID-named folder per call keeps each run's raw and reko results apart from
            // earlier runs.
            string folder = Path.Combine(Path.GetTempPath(), "xlab-projection-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(s_strBin, "XLabExample", "Example.xml"));
            // The first child of Detector gets 40 x 30 pixels of 0.1, so each raw image is 8 + 2 *
            // 40 * 30 = 2408 bytes, as the first test checks.
            XmlElement detector = (XmlElement)doc.SelectSingleNode("PROJECT/Detector/*");
            detector.SetAttribute("PixelH", "40");
            detector.SetAttribute("PixelV", "30");
            detector.SetAttribute("PixelSizeH", "0.1");
            detector.SetAttribute("PixelSizeV", "0.1");
            ((XmlElement)doc.SelectSingleNode("PROJECT/Trajectory/*")).SetAttribute("ProjectionNumber", iProjections.ToString());
            // With true, the reconstruction test expects reko/Example.rek under the results folder
            // after the run.
            doc.DocumentElement.SetAttribute("DoReko", bReko ? "true" : "false");
            string strFile = Path.Combine(folder, "Example.xml");
            doc.Save(strFile);
            OnUi(() =>
            {
                XLabXmlIOController.GetInstance().LoadFile(strFile);
                // unchanged as loaded, so that Make Projections does not ask to save it (after the
                // facility tests the load left it marked changed)
                XLabXmlIOController.GetInstance().SetProjectChanged(false);
                return 0;
            });
            // The results folder is folder/Example, named after the project file; the tests read
            // raw and reko below it.
            return Path.Combine(folder, "Example");
        }

        private ListBox FileList
        {
            // A private list inside the slider's picture list control; it is read only within OnUi
            // or WaitFor.
            get { return Get<ListBox>(s_slider.PictureListControl, "m_lstFiles"); }
        }

        private string[] Listed()
        {
            return OnUi(() => FileList.Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        /// <summary>The image the viewer shows, as the viewer saves it in the raw layout.</summary>
        private byte[] Shown()
        {
            // A unique temp name per call; the viewer saves into it on the UI thread, and the
            // bytes are read after OnUi returns. SaveImage takes the path by ref, so the read uses
            // whatever path it leaves in strFile.
            string strFile = Path.Combine(Path.GetTempPath(), "xlab-shown-" + Guid.NewGuid().ToString("N") + ".raw");
            OnUi(() =>
            {
                Get<LanlaLor.IImgViewIC>(s_panel, "m_spImgView").SaveImage(ref strFile);
                return 0;
            });
            return File.ReadAllBytes(strFile);
        }

        private static string[] Rows(ListView list)
        {
            // Joins the second and third columns, giving rows such as "Warning: The shape STL is
            // not projected".
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + ": " + i.SubItems[2].Text).ToArray();
        }

        /// <summary>
        /// A run has ended once the process is gone and its worker has ended the listener (the
        /// worker ends whichever listener is running then, so the next run must not start before).
        /// The watcher's last images are shown half a second after their files changed.
        /// </summary>
        private void WaitForTheEnd()
        {
            // Both conditions are read on the UI thread; a null m_UDPServerThread is taken as the
            // worker having ended its listener. The extra second covers the watcher's half-second
            // delay before showing the last images.
            WaitFor(() => !XLabProcessContol.GetInstance().Running && Get<Thread>(XLabProcessContol.GetInstance(), "m_UDPServerThread") == null, "the end of the run");
            Thread.Sleep(1000);
        }

        /// <summary>
        /// The texts of the next iCount message boxes, each answered with OK in turn. The end of
        /// a run is shown from the thread that reports the process' exit.
        /// </summary>
        private static string[] Messages(int iCount)
        {
            List<string> texts = new List<string>();
            Stopwatch watch = Stopwatch.StartNew();
            while (texts.Count < iCount)
            {
                Assert.True(watch.ElapsedMilliseconds < c_iTimeout, "timed out waiting for a message");
                // OpenForms is copied with ToArray before searching, since other threads may
                // change it while the test thread reads it.
                Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray()
                    .FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !s_answered.Contains(f));
                if (box == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                s_answered.Add(box);
                texts.Add(Get<string>(box, "msgbox_text"));
                // Invoke runs Close on the box's own thread and waits for it, ending that box's
                // loop before the next one is looked for.
                box.Invoke(new MethodInvoker(box.Close));
            }
            return texts.ToArray();
        }

        /// <summary>Make Projections from the preview, then waits until the run has ended and its files are listed.</summary>
        private string[] MakeProjections(string strResults, int iProjections)
        {
            OnUi(() =>
            {
                Invoke(s_panel, "m_tsbMakeProjectjion_Click");
                return 0;
            });
            // the worker that waits for the process shows them, so they come before the run's end
            Assert.Equal(new[] { "Finish", "Finished!" }, Messages(2));
            WaitForTheEnd();
            // The list fills on its own after the run's end, so it is waited for until it holds
            // exactly iProjections entries.
            WaitFor(() => FileList.Items.Count == iProjections, "the list");
            // Names only, sorted, so that tests compare them against fixed lists such as
            // Example_0000.raw to Example_0003.raw.
            return Directory.GetFiles(Path.Combine(strResults, "raw")).Select(Path.GetFileName).OrderBy(s => s).ToArray();
        }

        private void StopIfRunning()
        {
            OnUi(() =>
            {
                // Called even when nothing runs; the finally blocks rely on it so that a failed
                // test leaves no run behind for the next one.
                XLabProcessContol.GetInstance().StopProjection();
                return 0;
            });
            WaitForTheEnd();
        }

        [Fact]
        public void MakeProjectionsRunsTheSimulatorAndEachImageIsListedAndShown()
        {
            string strResults = LoadProject(4);
            string[] files = MakeProjections(strResults, 4);
            Assert.Equal(new[] { "Example_0000.raw", "Example_0001.raw", "Example_0002.raw", "Example_0003.raw" }, files);
            Assert.Equal(files, Listed().OrderBy(s => s).ToArray());
            // 40 x 30 pixels of 16 bits after the two sizes
            Assert.Equal(8 + 2 * 40 * 30, new FileInfo(Path.Combine(strResults, "raw", files[0])).Length);
            byte[] shown = Shown();
            // The shown bytes must equal one of the raw files; the test does not pin which image
            // the viewer ends on.
            Assert.Contains(files, f => File.ReadAllBytes(Path.Combine(strResults, "raw", f)).SequenceEqual(shown));
            // the buttons are back: another run may start, there is nothing to stop
            Assert.True(OnUi(() => Get<ToolStripButton>(s_panel, "m_tsbMakeProjectjion").Enabled && !Get<ToolStripButton>(s_panel, "m_tsbStop").Enabled));
            // Process info lists the simulator's messages of the run
            ListView list = Get<ListView>(s_info, "m_lstMessage");
            // The messages arrive as datagrams and may lag the run's end. Requiring exactly these
            // two rows afterwards also shows the list held nothing older.
            WaitFor(() => list.Items.Count >= 2, "the messages");
            Assert.Equal(new[] { "Message: Simulation of Example: 4 projections of 40 x 30 pixels", "Message: Projections written to " + Path.Combine(strResults, "raw") },
                OnUi(() => Rows(list)));
        }

        [Fact]
        public void InfoPanelListsWarningsAndErrorsOfTheDatagramsAndClearsAtTheNextRun()
        {
            ListView list = Get<ListView>(s_info, "m_lstMessage");
            OnUi(() =>
            {
                // ParseString takes the lines as a datagram would; WARNING and ERROR prefixes
                // become Warning and Error rows with image indexes 1 and 2.
                MessageParser.GetInstance().ParseString("WARNING: The shape STL is not projected");
                MessageParser.GetInstance().ParseString("ERROR: cannot read the project");
                return 0;
            });
            string[] rows = OnUi(() => Rows(list));
            // Only the last two rows are checked, since rows left by earlier tests may come before
            // them.
            Assert.Equal(new[] { "Warning: The shape STL is not projected", "Error: cannot read the project" }, rows.Skip(rows.Length - 2));
            Assert.Equal(new[] { 1, 2 }, OnUi(() => list.Items.Cast<ListViewItem>().Skip(rows.Length - 2).Select(i => i.ImageIndex).ToArray()));
            string strResults = LoadProject(1);
            MakeProjections(strResults, 1);
            // The warning added above is gone once the new run has started.
            Assert.DoesNotContain(OnUi(() => Rows(list)), r => r.StartsWith("Warning"));
        }

        [Fact]
        public void ProgressOfARunShowsInTheProgressControl()
        {
            string strResults = LoadProject(400);
            try
            {
                OnUi(() =>
                {
                    Invoke(s_panel, "m_tsbMakeProjectjion_Click");
                    return 0;
                });
                ProgressControl progress = s_slider.ProgressControl;
                // The progress counts as started once the total shows 400 and the current
                // projection is past 2. The percent must then be 0 to 99, because the 400-image
                // run is still going.
                WaitFor(() => Get<TextBox>(progress, "m_txtProjections").Text == "400" && int.Parse(Get<TextBox>(progress, "m_txtActProjection").Text) > 2, "the progress");
                Assert.InRange(OnUi(() => progress.Percent), 0, 99);
                // The bar is waited for on its own, as its percent may still be 0 when the text
                // boxes already show progress.
                WaitFor(() => progress.Percent > 0, "the bar");
            }
            finally
            {
                StopIfRunning();
            }
        }

        [Fact]
        public void StopEndsARunningSimulation()
        {
            string strResults = LoadProject(400);
            string strRaw = Path.Combine(strResults, "raw");
            try
            {
                OnUi(() =>
                {
                    Invoke(s_panel, "m_tsbMakeProjectjion_Click");
                    return 0;
                });
                // Two files in raw show the simulator is writing before Stop is tested.
                WaitFor(() => Directory.Exists(strRaw) && Directory.GetFiles(strRaw).Length >= 2, "the first projections");
                Assert.True(OnUi(() => Get<ToolStripButton>(s_panel, "m_tsbStop").Enabled));
                // a second start (a second click before the button is off) ends the first run
                // silently; the second keeps running with its listener
                OnUi(() =>
                {
                    // StartMakeProjecton is called directly, as a second click would, while the
                    // first run is still going.
                    XLabProcessContol.GetInstance().StartMakeProjecton();
                    return 0;
                });
                // Two seconds let the first run end and the second settle before both its process
                // and its listener are checked.
                Thread.Sleep(2000);
                Assert.True(XLabProcessContol.GetInstance().Running);
                Assert.True(Get<Thread>(XLabProcessContol.GetInstance(), "m_UDPServerThread").IsAlive);
                OnUi(() =>
                {
                    Invoke(s_panel, "m_tsbStop_Click");
                    return 0;
                });
                WaitForTheEnd();
                // A count that does not change within half a second after the end shows that
                // nothing writes any more; fewer than 400 shows the run was cut short.
                int iWritten = Directory.GetFiles(strRaw).Length;
                Thread.Sleep(500);
                Assert.Equal(iWritten, Directory.GetFiles(strRaw).Length);
                Assert.InRange(iWritten, 2, 399);
                WaitFor(() => Get<ToolStripButton>(s_panel, "m_tsbMakeProjectjion").Enabled && !Get<ToolStripButton>(s_panel, "m_tsbStop").Enabled, "the buttons");
            }
            finally
            {
                StopIfRunning();
            }
        }

        [Fact]
        public void PickingAnImageFromTheListShowsIt()
        {
            string strResults = LoadProject(3);
            string[] files = MakeProjections(strResults, 3);
            // Picking 2 and then 0 changes the image each time, so each Shown result reflects that
            // selection.
            foreach (int i in new[] { 2, 0 })
            {
                OnUi(() =>
                {
                    FileList.SelectedItem = files[i];
                    return 0;
                });
                Assert.Equal(File.ReadAllBytes(Path.Combine(strResults, "raw", files[i])), Shown());
            }
        }

        [Fact]
        public void RawFileOpenedFromTheToolbarIsShownAndAFileThatIsNoRawImageLeavesTheViewAlone()
        {
            string strResults = LoadProject(2);
            string[] files = MakeProjections(strResults, 2);
            string strFile = Path.Combine(strResults, "raw", files[1]);
            List<string> filters = new List<string>();
            OnUi(() =>
            {
                AnswerFile(strFile, filters);
                Invoke(s_panel, "m_tbtOpen_Click");
                return 0;
            });
            // The toolbar's open dialog offers only raw files.
            Assert.Equal(new[] { "raw-file|*.raw" }, filters);
            Assert.Equal(File.ReadAllBytes(strFile), Shown());

            string strBroken = Path.Combine(strResults, "broken.raw");
            // A .raw file holding text; after opening it, the viewer must still hold the bytes of
            // the file opened before.
            File.WriteAllText(strBroken, "no image");
            OnUi(() =>
            {
                AnswerFile(strBroken);
                Invoke(s_panel, "m_tbtOpen_Click");
                return 0;
            });
            Assert.Equal(File.ReadAllBytes(strFile), Shown());
        }

        [Fact]
        public void SimulatorPathPointingNowhereIsAskedForWithTheFileDialog()
        {
            string strResults = LoadProject(2);
            List<string> filters = new List<string>();
            try
            {
                // A missing program path makes Make Projections ask for the simulator; the answer
                // is stored back in the settings, as the next asserts check.
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", Path.Combine(strResults, "nowhere.exe"));
                OnUi(() =>
                {
                    AnswerFile(s_strSimulator, filters);
                    Invoke(s_panel, "m_tsbMakeProjectjion_Click");
                    return 0;
                });
                Assert.Equal(new[] { "exe - file|*.exe" }, filters);
                Assert.Equal(s_strSimulator, SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", ""));
                Assert.Equal(new[] { "Finish", "Finished!" }, Messages(2));
                WaitForTheEnd();
                WaitFor(() => FileList.Items.Count == 2, "the list");

                // a file that is no program is reported, and the run ends
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", strResults + ".xml");
                OnUi(() =>
                {
                    Invoke(s_panel, "m_tsbMakeProjectjion_Click");
                    return 0;
                });
                Assert.StartsWith("The projection could not be started.", Messages(1)[0]);
                WaitForTheEnd();
            }
            finally
            {
                // Restores the simulator path for the tests that follow.
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", s_strSimulator);
            }
        }

        [Fact]
        public void ReconstructionVolumeOfARunShowsSliceBySlice()
        {
            string strResults = LoadProject(2, true);
            MakeProjections(strResults, 2);
            string strVolume = Path.Combine(strResults, "reko", "Example.rek");
            Assert.True(File.Exists(strVolume));
            OnUi(() =>
            {
                // Projection list → Load file: the volume is picked, shown and its window closed
                RecPreViewFrm shown = null;
                // Both answers are armed before the click: the first picks the volume in the file
                // dialog, the second catches the preview window, keeps it and closes it.
                AnswerFile(strVolume);
                Answer<RecPreViewFrm>(f => { shown = f; f.Close(); });
                Invoke(s_slider, "button1_Click");
                // the modal loops have enabled the windows again
                MethodInfo isEnabled = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic);
                Assert.All(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => Assert.True((bool)isEnabled.Invoke(null, new object[] { f.Handle }), f.Name));
                // The closed window is disposed at the end of the block.
                using (RecPreViewFrm frm = shown)
                {
                    PictureBox slice = Get<PictureBox>(frm, "m_picSlice");
                    TrackBar slider = Get<TrackBar>(frm, "m_trkSlice");
                    // The slice image is 40 x 40 and the slider starts at 20; moving it to 0 must
                    // replace the image object.
                    Assert.Equal(new Size(40, 40), slice.Image.Size);
                    Assert.Equal(20, slider.Value);
                    Image middle = slice.Image;
                    slider.Value = 0;
                    Assert.NotSame(middle, slice.Image);
                    // The project file sits in the parent of strResults; as no volume file,
                    // loading it throws InvalidDataException.
                    Assert.Throws<InvalidDataException>(() => frm.LoadRecFile(Path.Combine(Path.GetDirectoryName(strResults), "Example.xml")));
                }
                return 0;
            });
        }
    }
}
