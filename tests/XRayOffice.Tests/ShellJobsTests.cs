/*
 * Drives the shell's menu jobs through ShellRunner and checks what they leave on screen and in the
 * settings file. Tests that only read or briefly change the form use the collection's shared
 * ShellFixture and put back what they change in finally blocks. Tests that edit the settings,
 * restart or end the program build a ShellFixture of their own in a using block, whose Dispose
 * quits that shell and deletes its temporary folder. Settings edits go in as a delegate over the
 * example settings XML before the first start, and dialog answers are passed in the order the
 * dialogs appear. Assertions compare the runner's one-line window descriptions and Items strings,
 * where "*" marks a ticked entry and "-" a disabled one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using COMMONINTERFACESLib;
using XRayOfficeCore.GUI;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The shell's jobs from its menus, on the example settings (the collection's main form) or on
    /// a start of their own where they change the settings or end the program.
    /// </summary>
    [Collection("Shell")]
    public class ShellJobsTests
    {
        private const string c_strSample = "6f1c2b9e-3a51-4c0e-9a77-1d2e3f405a11";
        /// <summary>
        /// Written as the Selected attribute of the first layout's document group, which puts XLab
        /// in front at the start.
        /// </summary>
        private const string c_strXLab = "ce995f96-feed-4449-9318-82a61f27813d";
        /// <summary>
        /// The collection's main form, created once and shared by the Shell collection's tests, so
        /// tests using it restore what they change.
        /// </summary>
        private readonly ShellFixture _shell;

        public ShellJobsTests(ShellFixture shell)
        {
            _shell = shell;
        }

        /// <summary>
        /// A second layout "Tools" with the two tools of the Default layout and no document.
        /// </summary>
        private static void AddToolsLayout(XmlDocument doc, string strBarStyle)
        {
            // Appended after the example's layouts, so Tools comes second in the layout lists, as
            // the theory's Take(2) checks expect.
            XmlElement layout = doc.CreateElement("Layout");
            layout.SetAttribute("Name", "Tools");
            // One control per container and no DocumentContainer, so selecting this layout leaves
            // no document open.
            layout.InnerXml = "<Container Dock=\"Right\" Size=\"250\"><Group><Control Guid=\"7d2e0a41-1b3c-4d5e-8f60-718293a4b5c6\" /></Group></Container>"
                + "<Container Dock=\"Left\" Size=\"250\"><Group><Control Guid=\"a5aee5e3-4310-4cae-ab12-e524cf261434\" /></Group></Container>";
            doc.DocumentElement.AppendChild(layout);
            ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("LayoutBarStyle", strBarStyle);
        }

        /// <summary>
        /// Runs once per bar style: with Buttons the layouts sit on the application bar itself,
        /// with DropDown under its Layouts item, so strBar is the path that Items and Click take in
        /// each style.
        /// </summary>
        [Theory]
        [InlineData("Buttons", "applicationBar")]
        [InlineData("DropDown", "applicationBar/Layouts")]
        public void LayoutBarInEitherStyleAndTheLayoutsMenuSelectALayout(string strBarStyle, string strBar)
        {
            using (ShellFixture shell = new ShellFixture(doc => AddToolsLayout(doc, strBarStyle)))
            {
                Assert.Equal(new string[0], shell.StartDialogs);
                // Only the first two items, the layout entries, are compared; the bar may hold
                // more, such as the application buttons that Hosted reads.
                Assert.Equal(new[] { "Default*", "Tools" }, shell.Shell.Items(strBar).Take(2));

                // The path ends in the item's text, e.g. applicationBar/Layouts/Tools in the
                // DropDown style.
                shell.Shell.Click(strBar + "/Tools");
                Assert.Equal(new[] { "Default", "Tools*" }, shell.Shell.Items(strBar).Take(2));
                // The Layouts menu ticks the same layout as the bar, so both follow one selection.
                Assert.Equal(new[] { "Default", "Tools*" }, shell.Shell.Items("mnuSelectLayout"));
                // A Hosted line reads kind, item text, window text, panel type, open state and
                // dock; the sample document is closed because Tools has no document container.
                Assert.Contains("button Sample Sample frmXRayOfficeSamplePanel closed None", shell.Shell.Hosted());
                Assert.Contains("mnuTools Settings Settings frmSettingsGrid open Left", shell.Shell.Hosted());
                Assert.Contains("mnuTools Status Status frmStatusInfo closed None", shell.Shell.Hosted());

                // Selecting through the menu must also retick the bar and bring back Default's
                // windows: Status at the bottom, the sample filling the document area.
                shell.Shell.Click("mnuSelectLayout/Default");
                Assert.Equal(new[] { "Default*", "Tools" }, shell.Shell.Items(strBar).Take(2));
                Assert.Contains("mnuTools Status Status frmStatusInfo open Bottom", shell.Shell.Hosted());
                Assert.Contains("button Sample Sample frmXRayOfficeSamplePanel open Fill", shell.Shell.Hosted());
            }
        }

        [Fact]
        public void EditLayoutCommandsWriteTheSettingsFileAndTheStartLayoutAppliesAtTheNextStart()
        {
            // A start of its own, because the commands write the settings file and the test
            // restarts.
            using (ShellFixture shell = new ShellFixture(null))
            {
                // Reloads the file on each call, so it sees what the last command saved, in
                // document order.
                Func<string[]> layouts = () => shell.Settings().SelectNodes("XRayOffice/Layout/@Name").Cast<XmlNode>().Select(n => n.Value).ToArray();
                // a cancelled name adds nothing
                Assert.Equal(new[] { "New layout: Name of the new layout:" }, shell.Shell.Click("mnuLayoutEdit/New", "Cancel"));
                Assert.Equal(new[] { "Default*" }, shell.Shell.Items("mnuSelectLayout"));

                // Typed into the name box, then OK; the new layout is listed first and selected.
                shell.Shell.Click("mnuLayoutEdit/New", "Second>OK");
                Assert.Equal(new[] { "Second*", "Default" }, shell.Shell.Items("mnuSelectLayout"));
                Assert.Contains("button Sample Sample frmXRayOfficeSamplePanel closed None", shell.Shell.Hosted());
                // the applications close with their tools
                Assert.Equal(new string[0], shell.Shell.OpenWindows());
                // an empty layout offers Standard, which puts the applications back and saves
                shell.Shell.Click("mnuLayoutEdit/Standard");
                Assert.Contains("button Sample Sample frmXRayOfficeSamplePanel open Fill", shell.Shell.Hosted());
                // The save that Standard makes shows in the file: the Second layout's document
                // container lists the sample's GUID.
                XmlNode second = shell.Settings().SelectSingleNode("XRayOffice/Layout[@Name='Second']");
                Assert.Contains(c_strSample, second.SelectNodes("DocumentContainer/Group/Control/@Guid").Cast<XmlNode>().Select(n => n.Value));

                // Docks the tool through its Tool rather than the menu; Save then writes Top to
                // the container that holds the tool's GUID.
                shell.Shell.DockTool("Sample tool", ToolDockStyle.Top);
                shell.Shell.Click("mnuLayoutEdit/Save");
                Assert.Equal("Top", shell.Settings().SelectSingleNode("XRayOffice/Layout[@Name='Second']/Container[Group/Control/@Guid='7d2e0a41-1b3c-4d5e-8f60-718293a4b5c6']/@Dock").Value);

                // Rename changes the name in place, ahead of Default in the file, and keeps the
                // tick.
                shell.Shell.Click("mnuLayoutEdit/Rename", "Renamed>OK");
                Assert.Equal(new[] { "Renamed", "Default" }, layouts());
                Assert.Equal(new[] { "Renamed*", "Default" }, shell.Shell.Items("mnuSelectLayout"));
                // Writes the current layout's name to App/@SelectedLayout, which the next start
                // reads.
                shell.Shell.Click("mnuLayoutEdit/As start layout");
                Assert.Equal("Renamed", shell.Settings().SelectSingleNode("XRayOffice/App/@SelectedLayout").Value);

                // The new start loads the renamed layout, since the file names it as the start
                // layout.
                shell.Restart();
                // Standard put the projection preview last, so it is the active application
                shell.Shell.Click("mnuApplications/Sample");
                Assert.Equal(new[] { "Renamed*", "Default" }, shell.Shell.Items("mnuSelectLayout"));
                // Standard opened every application; the sample's tool shows with the sample
                shell.Shell.Click("mnuApplications/Sample");
                // Top survived the restart, so Save had written it.
                Assert.Contains("mnuTools Sample tool Sample tool EmptyToolPanel open Top", shell.Shell.Hosted());

                // No is the default answer of Delete
                shell.Shell.Click("mnuLayoutEdit/Delete", "No");
                Assert.Equal(new[] { "Renamed", "Default" }, layouts());
                // The confirmation has an empty caption; Yes removes the layout from the file.
                Assert.Equal(new[] { ": Delete the current layout?" }, shell.Shell.Click("mnuLayoutEdit/Delete", "Yes"));
                Assert.Equal(new[] { "Default" }, layouts());
                // With the current layout gone, Default is selected and its windows return, the
                // sample tool on the right again.
                Assert.Equal(new[] { "Default*" }, shell.Shell.Items("mnuSelectLayout"));
                Assert.Contains("mnuTools Sample tool Sample tool EmptyToolPanel open Right", shell.Shell.Hosted());
            }
        }

        [Fact]
        public void CloseAsksToSaveTheChangedLayoutWhenShowSaveLayoutDialogIsSet()
        {
            // Sets App/@ShowSaveLayoutDialog before the first start.
            using (ShellFixture shell = new ShellFixture(doc => ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("ShowSaveLayoutDialog", "true")))
            {
                // Moving the tool is the change that the close then asks about.
                shell.Shell.DockTool("Sample tool", ToolDockStyle.Left);
                // Restart returns the close's dialogs; Yes saves, so the next start shows the tool
                // still on the left.
                Assert.Equal(new[] { "Save layout: The layout has changed. Save the changes?" }, shell.Restart("Yes"));
                Assert.Contains("mnuTools Sample tool Sample tool EmptyToolPanel open Left", shell.Shell.Hosted());
            }
        }

        [Fact]
        public void StartLayoutThatIsMissingOrNamesAnUnknownWindowLeavesTheKnownWindowsInPlace()
        {
            // Two faults at once: a start layout name that no layout has, and a control GUID in
            // the right container that no window carries.
            using (ShellFixture shell = new ShellFixture(doc =>
            {
                ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("SelectedLayout", "Missing");
                doc.SelectSingleNode("XRayOffice/Layout/Container[@Dock='Right']/Group").InnerXml += "<Control Guid=\"00000000-1111-2222-3333-444444444444\" />";
            }))
            {
                // Neither fault raises a dialog at the start, and the known windows are placed as
                // usual.
                Assert.Equal(new string[0], shell.StartDialogs);
                Assert.Equal(ShellTests.ExampleHosted, shell.Shell.Hosted());
                // the first layout stands in for the missing one and becomes the start layout
                shell.Restart();
                // The first layout in the file is Default, so that name is written at the close.
                Assert.Equal("Default", shell.Settings().SelectSingleNode("XRayOffice/App/@SelectedLayout").Value);
            }
        }

        [Fact]
        public void StartThatFailsToLoadTheSettingsSaysSoAndGoesOnWithAnEmptyWorkbench()
        {
            // a language named twice fails the load before the splash screen is shown
            using (ShellFixture shell = new ShellFixture(doc => doc.SelectSingleNode("XRayOffice/Languages").InnerXml += "<English>en</English>", "OK"))
            {
                // The start answers OK to the error message; afterwards Hosted finds no documents,
                // bar buttons or menu entries.
                Assert.Contains("Loading the settings file failed", Assert.Single(shell.StartDialogs));
                Assert.Empty(shell.Shell.Hosted());
            }
        }

        [Fact]
        public void StartWithXLabInFrontTakesTheTitleBarsTextAndTheStatusBarKeepsItsHeight()
        {
            using (ShellFixture shell = new ShellFixture(doc => ((XmlElement)doc.SelectSingleNode("XRayOffice/Layout/DocumentContainer/Group")).SetAttribute("Selected", c_strXLab)))
            {
                // The title stays the shell's own though XLab is in front, while the menu bar
                // gains XLab's merged menus.
                Assert.Equal("XRayOffice workbench", shell.Shell.Title());
                Assert.Equal(new[] { "XRayOffice", "File", "XLab-Objects", "Settings", "Help" }, shell.Shell.Items("menuBar1"));
                // 22 pixels at the start and after switching to the sample and back, so merging
                // and unmerging the menus leaves the status bar's height alone.
                Assert.Equal(22, shell.Shell.StatusBarHeight());
                shell.Shell.Click("applicationBar/Sample");
                shell.Shell.Click("applicationBar/XLab");
                Assert.Equal(22, shell.Shell.StatusBarHeight());
            }
        }

        [Fact]
        public void QuitEndsTheProgramAndSavesTheSettingsWhenNobodyIsLoggedOn()
        {
            // A fresh copy of the rights store under a unique name, so the log-on never writes to
            // the copied Access.zrt; it is deleted in finally, after the fixture's Dispose.
            string strStore = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zrt");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ShellJobsTests).Assembly.Location), "Access.zrt"), strStore);
            try
            {
                // Replaces the whole Ressources content with the rights server that the fixture
                // removes, pointed at the copy; Cancel answers its log-on dialog.
                using (ShellFixture shell = new ShellFixture(doc => doc.SelectSingleNode("XRayOffice/Ressources").InnerXml =
                    "<NetObject name=\"RightsServer\" PersistatorPath=\"" + strStore + "\"><Handle>XRayOfficeUserManagement.dll:XRayOfficeCore.AccessManagement.RightsServer</Handle></NetObject>", "Cancel"))
                {
                    // the log-on cancelled: the rights server disables the panels
                    Assert.StartsWith("Log on: ", Assert.Single(shell.StartDialogs));
                    // Quit answers nothing; Ended waits up to 30 seconds for the form's thread.
                    shell.Shell.Quit();
                    Assert.True(shell.Shell.Ended());
                    // The settings were written at the quit even with nobody logged on: the desk
                    // panel's fullsize attribute is there.
                    Assert.Equal("False", shell.Settings().SelectSingleNode("XRayOffice/Panels/DeskPanel/@fullsize").Value);
                }
            }
            finally
            {
                File.Delete(strStore);
            }
        }

        [Fact]
        public void LanguagesMenuSwitchesTheMenuTextsAndTheTitle()
        {
            // Works on the shared form, so the finally puts English and the sample application
            // back in front for the other tests.
            try
            {
                // with XLab's menus merged into the menu bar
                _shell.Shell.Click("mnuApplications/XLab");
                _shell.Shell.Click("mnuLanguages/Deutsch");
                Assert.Equal(new[] { "Deutsch*", "English" }, _shell.Shell.Items("mnuLanguages"));
                Assert.Equal("XRayOffice Arbeitsplatz", _shell.Shell.Title());
                // Only the shell's own Help menu is translated; XLab's merged menus keep their
                // texts.
                Assert.Equal(new[] { "XRayOffice", "File", "XLab-Objects", "Settings", "Hilfe" }, _shell.Shell.Items("menuBar1"));
                // The ticked entry marks the current layout as the start layout, and Standard is
                // disabled for a layout that is not empty.
                Assert.Equal(new[] { "Neu", "Umbenennen", "Speichern", "Als Startlayout*", "Standard-", "Löschen" }, _shell.Shell.Items("mnuLayoutEdit"));

                _shell.Shell.Click("mnuLanguages/English");
                Assert.Equal("XRayOffice workbench", _shell.Shell.Title());
                // Back in English, the Help menu lists its three entries.
                Assert.Equal(new[] { "Current log", "Log folder", "About XRayOffice" }, _shell.Shell.Items("mnuHelp"));

                // a language that the settings do not list: neutral texts, the title stays, no tick
                _shell.Shell.SelectLanguage("fr");
                Assert.Equal(new[] { "Deutsch", "English" }, _shell.Shell.Items("mnuLanguages"));
                Assert.Equal("XRayOffice workbench", _shell.Shell.Title());
                Assert.Equal(new[] { "XRayOffice", "File", "XLab-Objects", "Settings", "Help" }, _shell.Shell.Items("menuBar1"));
            }
            finally
            {
                // Restores the language through the same manager call, then brings the sample to
                // the front, which takes XLab's menus off the bar.
                _shell.Shell.SelectLanguage("en");
                _shell.Shell.Click("mnuApplications/Sample");
            }
            // Checked after the finally: the menu bar is back to the shell's two menus.
            Assert.Equal(new[] { "XRayOffice", "Help" }, _shell.Shell.Items("menuBar1"));
        }

        [Fact]
        public void ConfigurationListsTheLoadedPanelsAddsOneToTheDeskPanelAndSaveClosesTheProgram()
        {
            // A start of its own, as the confirmed save ends the program.
            using (ShellFixture shell = new ShellFixture(null))
            {
                // Cancel in the confirmation keeps the dialog open; Cancel then leaves it
                string[] astrDialogs = shell.Shell.Click("tsmnuConfiguration", "Einstellungen>DeskPanel>Save", "Cancel", "Cancel");
                // The first dialog line lists the configurator's labels and list items after its
                // caption; splitting at ", " yields the panel names.
                Assert.StartsWith("XRayOffice configuration: ", astrDialogs[0]);
                string[] astrListed = astrDialogs[0].Split(new[] { ", " }, StringSplitOptions.None);
                foreach (string strPanel in new[] { "DeskPanel", "Status Info", "Beispiel Panel", "Einstellungen" })
                    Assert.Contains(strPanel, astrListed);
                // The confirmation that Save opens; the configurator's texts are German though the
                // shell runs in English.
                Assert.Equal("XRayOffice configuration: XRayOffice wird nun die settings.xml neu schreiben und sich dann schließen.\r\nWollen Sie fort fahren?", astrDialogs[1]);
                // The cancelled save wrote nothing: no ToolPanel with the settings grid's handle
                // sits under DeskPanel.
                Assert.Null(shell.Settings().SelectSingleNode("//DeskPanel/ToolPanel[contains(Handle, 'frmSettingsGrid')]"));

                // The same drop, now confirmed with OK.
                shell.Shell.Click("tsmnuConfiguration", "Einstellungen>DeskPanel>Save", "OK");
                XmlElement added = (XmlElement)shell.Settings().SelectSingleNode("//DeskPanel/ToolPanel[contains(Handle, 'frmSettingsGrid')]");
                // The handle has the form assembly:type.
                Assert.Equal("XRayOfficeCore.dll:XRayOfficeCore.Configuration.frmSettingsGrid", added.SelectSingleNode("Handle").InnerText);
                // refWindow must parse as a non-empty Guid, so the added panel gets an id of its
                // own.
                Assert.NotEqual(Guid.Empty, new Guid(added.GetAttribute("refWindow")));
                // The confirmed save closes the program and ends the form's thread.
                Assert.True(shell.Shell.Ended());
            }
        }

        [Fact]
        public void SettingsGridEditsAValueAndExportsTheSettingsTree()
        {
            // Written into the shared fixture's folder, which its Dispose deletes.
            string strFile = Path.Combine(_shell.Folder, "wiki.txt");
            // The row path runs from the grid's root by labels; the file dialog is answered with
            // strFile, then Save.
            string[] astrResult = _shell.Shell.SettingsGrid(new[] { "Settings", "Beispiel Panel", "Hintergrundfarbe" }, Color.Red, "Wiki_Struktur", strFile);
            // The sample's back colour turned red, so the grid edits the live panel.
            Assert.Equal("Red", astrResult[0]);
            Assert.StartsWith("Save As: ", astrResult[1]);
            string[] astrLines = File.ReadAllLines(strFile);
            // Nesting shows as leading spaces: the panel's line has one, its colour row two.
            Assert.Equal(" * '''Beispiel Panel''' Das Panel um Grundfunktionalitäten von XRayOffice zu zeigen.", astrLines[0]);
            Assert.Equal("  * '''Hintergrundfarbe''' (''Color'')  (frmXRayOfficeSamplePanel/backcolor)", astrLines[1]);

            strFile = Path.Combine(_shell.Folder, "SettingsTexts.resx");
            // Given SettingsTexts.resx, the resource export writes SettingsTexts.de.resx beside
            // it, keyed by panel and setting, with the German label as the value.
            _shell.Shell.SettingsGrid(new[] { "Settings", "Beispiel Panel", "Hintergrundfarbe" }, Color.Green, "ResourceFile", strFile);
            XmlDocument resx = new XmlDocument();
            resx.Load(Path.Combine(_shell.Folder, "SettingsTexts.de.resx"));
            Assert.Equal("Hintergrundfarbe", resx.SelectSingleNode("root/data[@name='frmXRayOfficeSamplePanel/backcolor']/value").InnerText);
        }

        [Fact]
        public void HelpOpensTheCurrentLogAndTheLogFolderWithTheDesktopsOpener()
        {
            // A script named xdg-open that appends its arguments to opened.txt, one line per call.
            string strBin = Path.Combine(_shell.Folder, "opener");
            Directory.CreateDirectory(strBin);
            string strOpened = Path.Combine(_shell.Folder, "opened.txt");
            File.WriteAllText(Path.Combine(strBin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + strOpened + "'\n");
            // The execute bit lets the PATH lookup run the script.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(strBin, "xdg-open")).WaitForExit();
            string strPath = Environment.GetEnvironmentVariable("PATH");
            // PATH is process-wide, so the shell in its own application domain sees it; the
            // script's folder goes first so it is found before any installed xdg-open, with the
            // Unix ':' separator.
            Environment.SetEnvironmentVariable("PATH", strBin + ":" + strPath);
            try
            {
                _shell.Shell.Click("mnuHelp/Current log");
                _shell.Shell.Click("mnuHelp/Log folder");
                // The opener runs apart from the click, so the test polls up to 50 times 100 ms
                // for both lines.
                for (int i = 0; i < 50 && (!File.Exists(strOpened) || File.ReadAllLines(strOpened).Length < 2); i++)
                    System.Threading.Thread.Sleep(100);
                string strLog = _shell.Shell.LogPath();
                // The log lives in the Log folder under the fixture's settings path.
                Assert.Equal(Path.Combine(_shell.Folder, "settings", "Log"), Path.GetDirectoryName(strLog));
                // Current log passes the log file and Log folder its folder, in click order.
                Assert.Equal(new[] { strLog, Path.GetDirectoryName(strLog) }, File.ReadAllLines(strOpened));
            }
            finally
            {
                // Restored even when an assertion fails, since the process is shared.
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
        }

        [Fact]
        public void AboutShowsFrmAboutOrTheFormThatAppAboutFormNames()
        {
            // Before any change, the built-in about dialog shows; its caption and first text are
            // checked.
            Assert.StartsWith("XRayClient - Information: Licensed to:", _shell.Shell.Click("mnuHelp/About XRayOffice")[0]);
            try
            {
                // AboutForm takes assembly:type; this form shows with an empty caption and no
                // texts, hence ": ".
                _shell.Shell.SetApp("AboutForm", "de.Bravavex.MELTEFEN.Controls.dll:de.Bravavex.MELTEFEN.Controls.XForm");
                Assert.Equal(new[] { ": " }, _shell.Shell.Click("mnuHelp/About XRayOffice"));
                // An unloadable type gives an error with an empty caption, after which the
                // built-in about dialog shows.
                _shell.Shell.SetApp("AboutForm", "NoSuch.dll:NoSuch.Form");
                string[] astrDialogs = _shell.Shell.Click("mnuHelp/About XRayOffice");
                Assert.Equal(": Init of AboutForm failed", astrDialogs[0]);
                Assert.StartsWith("XRayClient - Information: Licensed to:", astrDialogs[1]);
            }
            finally
            {
                // Resets the attribute in the shared form's loaded settings.
                _shell.Shell.SetApp("AboutForm", "");
            }
        }

        [Fact]
        public void DeskPanelKeepsItsBoundsAndItsLayoutInItsNode()
        {
            // A start of its own, because the test restarts to read what the close wrote.
            using (ShellFixture shell = new ShellFixture(null))
            {
                // Desk(null, Rectangle.Empty) changes nothing: the first line is Location and Size
                // as Point and Size print them, then each window of the desk's own dock manager.
                Assert.Equal(new[]
                {
                    "{X=40,Y=40} {Width=640, Height=480}",
                    "Desk sample frmXRayOfficeSamplePanel open Fill",
                    "Desk tool EmptyToolPanel open Left",
                }, shell.Shell.Desk(null, Rectangle.Empty));
                // Index 2 is the desk tool's line, after the bounds and the sample.
                Assert.Equal("Desk tool EmptyToolPanel open Top", shell.Shell.Desk("Top", Rectangle.Empty)[2]);
                // Docks the tool at Bottom and moves the panel to 100,80, 700 wide and 500 high.
                Assert.Equal("Desk tool EmptyToolPanel open Bottom", shell.Shell.Desk("Bottom", new Rectangle(100, 80, 700, 500))[2]);

                // The close writes the desk panel's bounds and layout into its own node of the
                // settings.
                shell.Restart();
                XmlElement desk = (XmlElement)shell.Settings().SelectSingleNode("XRayOffice/Panels/DeskPanel");
                Assert.Equal(new[] { "100", "80", "700", "500", "False" }, new[] { "left", "top", "width", "height", "fullsize" }.Select(desk.GetAttribute));
                // The container holding the desk tool's GUID records Bottom.
                Assert.Equal("Bottom", desk.SelectSingleNode("Layout/Container[Group/Control/@Guid='49677d70-a019-4f70-bf4c-f601d527fdeb']/@Dock").Value);
                // The new start restores both bounds and dock from that node.
                Assert.Equal(new[]
                {
                    "{X=100,Y=80} {Width=700, Height=500}",
                    "Desk sample frmXRayOfficeSamplePanel open Fill",
                    "Desk tool EmptyToolPanel open Bottom",
                }, shell.Shell.Desk(null, Rectangle.Empty));
            }
        }

        [Fact]
        public void ApplicationFloatsAndDocksAgain()
        {
            // Floating leaves Dock None and adds " floating"; Visible puts XLab back filling the
            // document area.
            Assert.Equal(new[] { "XLab XLab open None floating", "XLab XLab open Fill" },
                _shell.Shell.DockApplication("XLab", ApplicationDockStyle.Floating, ApplicationDockStyle.Visible));
        }

        [Fact]
        public void ToolDocksToEachSideAndFloatsButNotAmongTheDocuments()
        {
            // Floating shows as Dock None; Right last returns the tool to where the Default layout
            // has it, so the shared form ends as it began.
            Assert.Equal(new[]
            {
                "Sample tool EmptyToolPanel open Left", "Sample tool EmptyToolPanel open Top", "Sample tool EmptyToolPanel open Bottom",
                "Sample tool EmptyToolPanel open None", "Sample tool EmptyToolPanel open Right",
            }, _shell.Shell.DockTool("Sample tool", ToolDockStyle.Left, ToolDockStyle.Top, ToolDockStyle.Bottom, ToolDockStyle.Floating, ToolDockStyle.Right));
            // the shell takes each document for an application
            foreach (string strTool in new[] { "Sample tool", "Status" })
                Assert.Contains("Dock as Document-", _shell.Shell.CaptionMenu(strTool));
        }

        [Fact]
        public void MsgBoxShowsThePluginsTextAndReturnsTheButtonPressed()
        {
            // The parameter fills the text; No gives NoRes, so Show returns the pressed button
            // rather than the NoneRes the runner starts from.
            Assert.Equal(new[] { "File missing: The file a.stl is missing. Look for it?", "NoRes" },
                _shell.Shell.MsgBox(1001, MsgBoxButtons.YesNo, "No", "a.stl"));
            // The same text with another parameter, answered Yes.
            Assert.Equal(new[] { "File missing: The file b.stl is missing. Look for it?", "YesRes" },
                _shell.Shell.MsgBox(1001, MsgBoxButtons.YesNo, "Yes", "b.stl"));
            // a text the resources lack shows its id
            Assert.Equal(new[] { "1002_d: 1002", "OKRes" }, _shell.Shell.MsgBox(1002, MsgBoxButtons.OK, "OK"));
        }
    }
}
