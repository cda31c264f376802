/*
 * Checks what CoreFixture built once for the whole Core collection. The tests cover the resource,
 * application and tools made from the settings file, the splash rows left by each loading step (a
 * failed one too), both settings stores writing a file and reading values back after Reset, the
 * logger's dated file and the status form's list, and tool panel actions reaching the shell as
 * Tool events. The event list and splash rows hold the whole load, so no test has to trigger it.
 * The settings tests run on a fresh UI thread through CoreFixture.OnUiThread and pump its loop so
 * the save timers tick before the second Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls.EventArguments;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.GUI;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// Every test class in the "Core" collection gets the same CoreFixture instance, and xunit runs
    /// those classes one after another, so the singletons they change are not touched concurrently.
    /// </summary>
    [Collection("Core")]
    public class CoreTests
    {
        private readonly CoreFixture _core;

        public CoreTests(CoreFixture core)
        {
            _core = core;
        }

        [Fact]
        public void SettingsFileCreatesObjectApplicationAndToolsWithTheirEvents()
        {
            // Label and Count hold the values of the NetObject entry's attributes, set on
            // CoreNetObject when the settings file was parsed.
            CoreNetObject netObject = (CoreNetObject)_core.Manager.CommonCache["CoreTestObject"];
            Assert.Equal("from the settings file", netObject.Label);
            Assert.Equal(3, netObject.Count);

            XRayOfficeCore.Application app = _core.SampleApplication;
            // Single fails if the manager holds anything but one application, and Assert.Same ties
            // the instance caught by the fixture's ApplicationCreated handler to the one the
            // manager stores.
            Assert.Same(app, _core.Manager.Applications.Values.Single());
            Assert.IsType<frmXRayOfficeSamplePanel>(app.AppPanel);
            Assert.Equal(new Guid("6f1c2b9e-3a51-4c0e-9a77-1d2e3f405a11"), app.RefWindow);
            Assert.Equal("Sample", ((Form)app.AppPanel).Text);
            Assert.IsType<XRayOfficeCore.GUI.Panel>(app.HostedPanes.Single());

            Tool appTool = app.Tools.Values.Single();
            Assert.IsType<EmptyToolPanel>(appTool.ToolPanel);
            Assert.Equal("Sample tool", ((Form)appTool.ToolPanel).Text);
            Assert.Equal(new Guid("7d2e0a41-1b3c-4d5e-8f60-718293a4b5c6"), appTool.RefWindow);

            Tool globalTool = _core.Manager.GlobalApplication.Tools.Values.Single();
            Assert.IsType<XRayOfficeCore.Logging.frmStatusInfo>(globalTool.ToolPanel);
            // The global application's one tool is the status info form, which the manager also
            // exposes as StatusForm.
            Assert.Same(globalTool.ToolPanel, _core.Manager.StatusForm);

            // The order follows the fixture's wiring. ApplicationCreated hooks DockChanged and
            // ToolCreated before the sample tool exists, while the global application's
            // ToolCreated is hooked only after LoadOfficeXML, so its tool events come last. The
            // exact list also proves no events came for the failed NoSuchPanel tool.
            Assert.Equal(new[]
            {
                "ApplicationCreated " + app.Key,
                "ApplicationDockChanged",
                "ToolCreated " + appTool.Key,
                "ToolDockChanged " + appTool.Key,
                "ToolCreated " + globalTool.Key,
                "ToolDockChanged " + globalTool.Key,
            }, _core.Events);
        }

        [Fact]
        public void HandleOfMissingClassIsReportedOnTheSplashAndHoldsIt()
        {
            // Single fails if the failed tool shows up in more than one row; r[0] is the module
            // name, r[1] the error text, r[2] "status" when an image is set.
            string[] row = _core.SplashRows().Single(r => r[0].EndsWith("NoSuchPanel"));
            Assert.Equal("Tool: XRayOfficeCore.Logging.NoSuchPanel", row[0]);
            Assert.Contains("Loading Tool Panel XRayOfficeCore.dll:XRayOfficeCore.Logging.NoSuchPanel failed", row[1]);
            Assert.Equal("status", row[2]);
            // The failure leaves the splash waiting for manual confirmation, which is why the
            // fixture's Dispose closes it itself through Invoke.
            Assert.True(_core.Manager.SplashScreen.WaitForManualConfirmation);
            // No registered tool has the missing panel type, so the failed entry creates nothing.
            Assert.DoesNotContain(_core.Manager.GetTools().Values, t => t.ToolPanel.GetType().Name == "NoSuchPanel");
        }

        [Fact]
        public void SplashListsEachLoadingStep()
        {
            List<string[]> rows = _core.SplashRows();
            // Rows appear in loading order, and the application's hosted pane is listed without a
            // prefix. The check below skips index 3 (the pane) and index 6 (the failed tool).
            Assert.Equal(new[]
            {
                "Resource: XRayOffice.Tests.CoreNetObject",
                "Resource: XRayOfficeCore.AccessManagement.RightsServer",
                "Application: XRayOfficeCore.GUI.frmXRayOfficeSamplePanel",
                "XRayOfficeCore.GUI.Panel",
                "Tool: XRayOfficeCore.GUI.EmptyToolPanel",
                "Tool: XRayOfficeCore.Logging.frmStatusInfo",
                "Tool: XRayOfficeCore.Logging.NoSuchPanel",
            }, rows.Select(r => r[0]));
            // finished steps show their status image; those that went well have no error text
            Assert.All(new[] { 0, 1, 2, 4, 5 }, i => Assert.Equal(new[] { "", "status" }, new[] { rows[i][1], rows[i][2] }));
        }

        [Fact]
        public void SettingsManagerValuesAreReadBackAfterRestart()
        {
            CoreFixture.OnUiThread(() =>
            {
                // The second Reset below reloads what was saved, so a value read after it must
                // have gone through the settings file.
                SettingsManager.getInstance().Reset();
                // a top-level value, then values in a category: all are saved
                SettingsManager.getInstance().SetValue("coretesttop", 7);
                SettingsManager.getInstance().SetValue("coretest/number", 42);
                SettingsManager.getInstance().SetValue("coretest/color", Color.Teal);
                // Written again after the Reset so that the saved file also keeps the tray icon
                // off, as the fixture set it.
                SettingsManager.getInstance().SetValue("errorlog/file/usenotifyicon", false);
                // Pump runs DoEvents for 1.5 s on this thread, which lets the save timer tick and
                // write the file before the second Reset.
                CoreFixture.Pump(1500);

                SettingsManager.getInstance().Reset();
                Assert.Equal(42, SettingsManager.getInstance().GetValue("coretest/number", 0));
                Assert.Equal(7, SettingsManager.getInstance().GetValue("coretesttop", 0));
                // Compared by ToArgb because Color equality also compares the name, and a colour
                // read back from a file need not carry the known colour Teal.
                Assert.Equal(Color.Teal.ToArgb(), SettingsManager.getInstance().GetValue("coretest/color", Color.Black).ToArgb());

                // a range that starts at 0 refuses a value outside it and keeps the old one
                SettingProperty<int> ranged = SettingsManager.getInstance().GetProperty("coretest/ranged", 5, 0, 10);
                // The key comes first, then the default 5 and the bounds 0 and 10; 11 lies outside
                // them.
                Assert.Throws<ArgumentOutOfRangeException>(() => ranged.Value = 11);
                Assert.Equal(5, ranged.Value);
                // a serialized value set to null reads back as null
                SettingProperty<List<int>> list = SettingsManager.getInstance().GetProperty("coretest/list", new List<int> { 1, 2 });
                Assert.Equal(new[] { 1, 2 }, list.Value);
                list.Value = null;
                Assert.Null(list.Value);
            });
            // Checked after OnUiThread has joined. SettingsManager's file CoreTestXsettings.xml
            // lies in the fixture's Settingspath folder, separate from SettingsController's
            // CoreTestsettings.xml.
            Assert.True(File.Exists(Path.Combine(_core.Folder, "settings", "CoreTestXsettings.xml")));
        }

        [Fact]
        public void SettingsControllerValuesAreReadBackAfterRestart()
        {
            CoreFixture.OnUiThread(() =>
            {
                SettingsController.getInstance().Reset();
                // SettingsController keys each value by a category, here "CoreTest", and a name.
                SettingsController.getInstance().setValue("CoreTest", "Path", "/data/projects");
                SettingsController.getInstance().setValue("CoreTest", "Enabled", true);
                CoreFixture.Pump(1500);

                SettingsController.getInstance().Reset();
                Assert.Equal("/data/projects", SettingsController.getInstance().getValue("CoreTest", "Path", "none"));
                // The default false would fail the assertion, so passing proves the stored true
                // survived the Reset.
                Assert.True(SettingsController.getInstance().getBoolValue("CoreTest", "Enabled", false));
            });
            Assert.True(File.Exists(Path.Combine(_core.Folder, "settings", "CoreTestsettings.xml")));
        }

        [Fact]
        public void LoggerWritesItsFileAndTheStatusFormListsTheEntry()
        {
            Logger.getInstance().Write("core test entry", LogType.Error);

            string strLog = Logger.getInstance().LogPath;
            // The log file lies in a Log folder under the fixture's settings folder, named by
            // today's date as yyMMdd followed by "_CoreTestlog.txt".
            Assert.Equal(Path.Combine(SettingsManager.getInstance().Settingspath, "Log", DateTime.Now.ToString("yyMMdd") + "_CoreTestlog.txt"), strLog);
            Assert.Contains("core test entry", File.ReadAllText(strLog));

            // The status form keeps its entries in a private BindingSource read by reflection; the
            // field has the same name, _arrSplashInfos, as in the splash screen.
            BindingSource entries = (BindingSource)typeof(XRayOfficeCore.Logging.frmStatusInfo)
                .GetField("_arrSplashInfos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_core.Manager.StatusForm);
            // The entry just written sits at index 0, so the form lists entries newest first.
            ILogInfo newest = (ILogInfo)entries[0];
            Assert.Equal("core test entry", newest.LogText);
            Assert.Equal(LogType.Error, newest.Typ);
        }

        [Fact]
        public void ToolPanelActionsReachTheShellAsToolEvents()
        {
            Tool tool = _core.SampleApplication.Tools.Values.Single();
            // The panel's actions are called directly, the way its own buttons would call them.
            ToolPanel panel = (ToolPanel)tool.ToolPanel;
            List<string> events = new List<string>();
            tool.Collapsing += (t, e) => events.Add("Collapsing");
            tool.Reerecting += (t, e) => events.Add("Reerecting");
            tool.Closing += (t, e) => events.Add("Closing");
            tool.Opening += (t, e) => events.Add("Opening");
            tool.Locked += (t, e) => events.Add("Locked " + ((BooleanEventArgs)e).Value);

            // Each panel action must raise its matching Tool event in this order. Lock is called
            // on the tool itself and passes its flag as BooleanEventArgs, hence "Locked True".
            panel.CollapsePanel();
            panel.ReerectPanel();
            panel.ClosePanel();
            panel.OpenPanel();
            tool.Lock(true);

            Assert.Equal(new[] { "Collapsing", "Reerecting", "Closing", "Opening", "Locked True" }, events);
        }
    }
}
