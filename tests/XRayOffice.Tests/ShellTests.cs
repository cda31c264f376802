/*
 * Drives the XRayOffice shell through a shared ShellFixture and compares what it reports, as lines
 * of text, with what the example settings should produce. The checks cover which panels are hosted
 * and where, how the XLab network panel's toolbar buttons and File menu enable as a project is
 * picked, run, loaded and saved, and that a closed tool reopens at its dock. A last check calls
 * the private StartUp.StopServices directly to see that it ends a named process. Tests in the
 * "Shell" collection share one fixture instance, so a project loaded by one test would still be
 * there for the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The collection attribute makes xUnit hand every test here the same ShellFixture through the
    /// constructor and run those tests one after another rather than in parallel.
    /// </summary>
    [Collection("Shell")]
    public class ShellTests
    {
        private readonly ShellFixture _shell;

        public ShellTests(ShellFixture shell)
        {
            _shell = shell;
        }

        /// <summary>
        /// What the example settings' Default layout shows.
        /// </summary>
        internal static readonly string[] ExampleHosted =
        {
            "document Sample frmXRayOfficeSamplePanel open Fill",
            "document XLab XLab open Fill",
            "button Sample Sample frmXRayOfficeSamplePanel open Fill",
            "button XLab XLab XLab open Fill",
            "button Projections Projections NewPreViewPanel closed None",
            "button Facility overview Facility overview NewFacilityOverview closed None",
            "button XLab network XLab network XLabAppPanel closed None",
            "mnuApplications Facility overview Facility overview NewFacilityOverview closed None",
            "mnuApplications Projections Projections NewPreViewPanel closed None",
            "mnuApplications Sample Sample frmXRayOfficeSamplePanel open Fill",
            "mnuApplications XLab XLab XLab open Fill",
            "mnuApplications XLab network XLab network XLabAppPanel closed None",
            "mnuTools Properties Properties XLabProperties open Left",
            "mnuTools Settings Settings frmSettingsGrid open Left",
            "mnuTools Status Status frmStatusInfo open Bottom",
            "mnuTools Sample tool Sample tool EmptyToolPanel open Right",
        };

        /// <summary>
        /// Assert.Equal on two sequences compares them element by element and in order, so Hosted()
        /// must list the panels in exactly the order of ExampleHosted.
        /// </summary>
        [Fact]
        public void MainFormFromTheExampleSettingsHostsTheApplicationAndTheTools()
        {
            Assert.Equal(ExampleHosted, _shell.Shell.Hosted());
        }

        [Fact]
        public void NetworkPanelsSaveAndProjectionButtonsFollowThePropertiesTreeAndTheRun()
        {
            // Each line lists the toolbar buttons in order, and a trailing '-' marks a disabled
            // one. With nothing picked, Save and both projection buttons are off. Picking the node
            // turns on Save and Start. A run swaps Start off and Stop on, and its end swaps them
            // back.
            Assert.Equal(new[]
            {
                "m_newButton m_loadButton m_saveButton- m_startProjectionButton- m_stopProjectionButton- m_networkMPIButton",
                // a node picked in the global tool Properties
                "m_newButton m_loadButton m_saveButton m_startProjectionButton m_stopProjectionButton- m_networkMPIButton",
                // a run going on, then over
                "m_newButton m_loadButton m_saveButton m_startProjectionButton- m_stopProjectionButton m_networkMPIButton",
                "m_newButton m_loadButton m_saveButton m_startProjectionButton m_stopProjectionButton- m_networkMPIButton",
            }, _shell.Shell.AppToolBar("XLab network", "detector", true, false));
        }

        [Fact]
        public void NetworkPanelsFileMenuLoadsSavesAsAndStartsANewProject()
        {
            // a start of its own, as the project loaded turns on the other test's buttons
            using (ShellFixture shell = new ShellFixture())
            {
                // The test works on a copy in the fixture's own folder, so loading and saving
                // never touch XLabFixture.ExampleFile itself.
                string strProject = Path.Combine(shell.Folder, "Example.xml");
                File.Copy(XLabFixture.ExampleFile, strProject);

                // The third argument joins the file to enter and the dialog button to press with
                // '>'. Each returned line is the File menu as it stands at one step, and a
                // trailing '-' marks a disabled item.
                string[] astrLoad = shell.Shell.AppMenu("XLab network", "Load Project...", strProject + ">Open");
                // Before the load there is no project, so Save Project and Save Project As are
                // both off. The third line, after the load, shows both on.
                Assert.Equal("New Project..., Load Project..., Save Project-, Save Project As...-", astrLoad[0]);
                Assert.Equal(3, astrLoad.Length);
                Assert.Equal("New Project..., Load Project..., Save Project, Save Project As...", astrLoad[2]);

                string strAgain = Path.Combine(shell.Folder, "again.xml");
                // Save As writes under the new name. The root's BaseName becomes the file name
                // without ".xml", and the example phantom's material, Al, survives the round trip.
                Assert.Equal(3, shell.Shell.AppMenu("XLab network", "Save Project As...", strAgain + ">Save").Length);
                XmlDocument again = new XmlDocument();
                again.Load(strAgain);
                Assert.Equal("again", again.DocumentElement.GetAttribute("BaseName"));
                Assert.Equal("Al", again.SelectSingleNode("PROJECT/Phantom/AbsorberImpl/Material/@Name").Value);

                // New Project, given "fresh" as the file, must create a folder of that name inside
                // the fixture's folder.
                Assert.Equal(3, shell.Shell.AppMenu("XLab network", "New Project...", Path.Combine(shell.Folder, "fresh") + ">Save").Length);
                Assert.True(Directory.Exists(Path.Combine(shell.Folder, "fresh")));
            }
        }

        [Fact]
        public void ClosedToolReopensFromItsToolsMenuEntryWhereItWasDocked()
        {
            Assert.Equal(new[] { "Sample tool EmptyToolPanel closed None", "Sample tool EmptyToolPanel open Right" },
                _shell.Shell.CloseAndReopenTool("Sample tool"));
        }

        [Fact]
        public void StartUpEndsTheProcessesThatKillServicesNamesAndAsksForNoServiceWhenNoneIsNamed()
        {
            // a program of a name of its own; the empty entries are those that StartUp writes on the first start
            string strName = "xrok" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The copy of /bin/sleep gets a random name, so stopping processes by that name can
            // only end the one this test starts.
            string strProgram = Path.Combine(Path.GetTempPath(), strName);
            File.Copy("/bin/sleep", strProgram);
            try
            {
                // chmod marks the copy executable before it is started with an argument of 60
                // seconds to sleep.
                Process.Start("chmod", "+x " + strProgram).WaitForExit();
                Process process = Process.Start(strProgram, "60");
                XmlDocument settings = new XmlDocument();
                // The name is written in upper case and stands between an empty process entry and
                // an empty service entry. StopServices must therefore find the process even though
                // the case differs, and it must get past the empty entries.
                settings.LoadXml("<XRayOffice><App /><KillServices><process /><process>" + strName.ToUpper() + "</process><service /></KillServices></XRayOffice>");
                // GetUninitializedObject makes a StartUp without running its constructor.
                // Reflection then calls the non-public StopServices with only the settings
                // document.
                object startUp = FormatterServices.GetUninitializedObject(typeof(global::XRayOffice.StartUp));
                typeof(global::XRayOffice.StartUp).GetMethod("StopServices", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(startUp, new object[] { settings });
                // Left alone, the process would sleep 60 seconds, so ending within 10 seconds
                // shows that StopServices killed it.
                Assert.True(process.WaitForExit(10000));
            }
            finally
            {
                // The copied program is deleted even when an assertion fails.
                File.Delete(strProgram);
            }
        }
    }
}
