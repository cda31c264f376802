using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TD.SandDock;
using Xunit;

namespace XRayOffice.Tests
{
    [CollectionDefinition("Shell")]
    public class ShellCollection : ICollectionFixture<ShellFixture>
    {
    }

    /// <summary>
    /// Opens the main form from the example settings file, in an application domain of its own:
    /// the core's RessourceManager is one per domain, and the core tests hold theirs. Settings and
    /// logs go to a temporary folder.
    /// </summary>
    public class ShellFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "xrayoffice-shell-" + Guid.NewGuid().ToString("N"));
        public ShellRunner Shell;
        /// <summary>The dialogs that the last start showed.</summary>
        public string[] StartDialogs;
        private readonly string[] _astrStartAnswers;

        public ShellFixture()
            : this(null)
        {
        }

        /// <summary>
        /// The example settings, changed by edit first; each start's dialogs get the answers.
        /// </summary>
        internal ShellFixture(Action<XmlDocument> edit, params string[] astrStartAnswers)
        {
            _astrStartAnswers = astrStartAnswers;
            Directory.CreateDirectory(Folder);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(ShellFixture).Assembly.Location), "TestData", "ExampleSettings.xml"));
            ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("Settingspath", Path.Combine(Folder, "settings"));
            // without the rights server, whose login dialog would wait at the start (AccessTests drive it)
            XmlNode rightsServer = doc.SelectSingleNode("XRayOffice/Ressources/NetObject[@name='RightsServer']");
            rightsServer.ParentNode.RemoveChild(rightsServer);
            if (edit != null)
                edit(doc);
            doc.Save(SettingsFile);
            // XLab's first start is over: no path dialog; its saved objects in the temporary folder
            Directory.CreateDirectory(Path.Combine(Folder, "settings"));
            new XmlDocument { InnerXml = "<settings><XLabGUI><GUISettings><FirstInit>True</FirstInit><SavedObjects>"
                + Path.Combine(Folder, "SavedObjects") + "</SavedObjects></GUISettings></XLabGUI></settings>" }
                .Save(Path.Combine(Folder, "settings", "XRayOfficesettings.xml"));
            Start();
        }

        public string SettingsFile
        {
            get { return Path.Combine(Folder, "settings.xml"); }
        }

        /// <summary>
        /// The settings file as it is on disk now.
        /// </summary>
        public XmlDocument Settings()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsFile);
            return doc;
        }

        private void Start()
        {
            AppDomain domain = AppDomain.CreateDomain("Shell", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(ShellFixture).Assembly.Location) });
            Shell = (ShellRunner)domain.CreateInstanceAndUnwrap(typeof(ShellRunner).Assembly.FullName, typeof(ShellRunner).FullName);
            // a path relative to the directory of the start, as in README's start command
            StartDialogs = Shell.Open(Path.GetTempPath(), Path.Combine(Path.GetFileName(Folder), "settings.xml"), _astrStartAnswers);
        }

        /// <summary>
        /// Quits (answering the dialogs of the close) and starts again on the same file; returns
        /// the dialogs of the close.
        /// </summary>
        public string[] Restart(params string[] astrAnswers)
        {
            // the ended shell's domain stays loaded: Mono's AppDomain.Unload aborts the thread-pool
            // threads that have run in it, now and then in the middle of the runner's own work
            string[] astrDialogs = Shell.Quit(astrAnswers);
            Start();
            return astrDialogs;
        }

        public void Dispose()
        {
            try
            {
                Shell.Quit();
            }
            catch (Exception)
            {
            }
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// The main form on its own UI thread, as StartUp runs it; calls reach it through Invoke.
    /// </summary>
    public class ShellRunner : MarshalByRefObject
    {
        private global::XRayOffice.XRayOffice _form;
        private Thread _thread;

        /// <summary>
        /// Starts the main form as StartUp does; returns the dialogs that the start showed, answered
        /// as Answering does.
        /// </summary>
        public string[] Open(string strDirectory, string strFile, string[] astrAnswers)
        {
            string strCurrentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(strDirectory);
            ManualResetEvent shown = new ManualResetEvent(false);
            string[] astrDialogs = null;
            _thread = new Thread(() =>
            {
                astrDialogs = Answering(astrAnswers, () => _form = new global::XRayOffice.XRayOffice(strFile));
                // set once Run pumps the form's messages
                _form.BeginInvoke(new MethodInvoker(() => shown.Set()));
                System.Windows.Forms.Application.Run(_form);
            });
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            shown.WaitOne(60000);
            // the form has moved into the settings file's folder
            Directory.SetCurrentDirectory(strCurrentDirectory);
            return astrDialogs;
        }

        private T OnForm<T>(Func<T> func)
        {
            // Mono runs an Invoke in the caller's culture; the form's thread has its language's
            string strLanguage = XRayOfficeCore.RessourceManager.getInstance().CurrentLanguage;
            if (strLanguage != null)
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strLanguage);
            return (T)_form.Invoke(func);
        }

        private object Field(string strName)
        {
            return typeof(global::XRayOffice.XRayOffice).GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private static string Describe(DockControl control)
        {
            return string.Format("{0} {1} {2} {3}", control.Text, control.Controls[0].GetType().Name, control.IsOpen ? "open" : "closed", control.Dock);
        }

        /// <summary>
        /// The documents and docked windows, the application bar's buttons and the entries of the
        /// Applications and Tools menus, each as a line.
        /// </summary>
        public string[] Hosted()
        {
            return OnForm(() =>
            {
                List<string> lines = new List<string>();
                foreach (DockControl control in ((DocumentContainer)Field("dockAppContainer")).Controls)
                    lines.Add("document " + Describe(control));
                foreach (ToolStripItem item in ((ToolStrip)Field("applicationBar")).Items)
                    if (item is ToolStripPanelButton)
                        lines.Add("button " + item.Text + " " + Describe(((ToolStripPanelButton)item).TabbedDocument));
                foreach (string strMenu in new[] { "mnuApplications", "mnuTools" })
                    foreach (ToolStripItem item in ((ToolStripMenuItem)Field(strMenu)).DropDownItems)
                        if (item is MenuStripPanelItem)
                            lines.Add(strMenu + " " + item.Text + " " + Describe(((MenuStripPanelItem)item).DockControl));
                return lines.ToArray();
            });
        }

        /// <summary>
        /// The open windows of the main form's docking.
        /// </summary>
        public string[] OpenWindows()
        {
            return OnForm(() => ((SandDockManager)Field("dockManager")).GetDockControls().Where(c => c.IsOpen).Select(Describe).ToArray());
        }

        /// <summary>
        /// Closes the tool's window as its close button does, then clicks its Tools menu entry;
        /// returns the window after each step.
        /// </summary>
        public string[] CloseAndReopenTool(string strText)
        {
            return OnForm(() =>
            {
                foreach (ToolStripItem item in ((ToolStripMenuItem)Field("mnuTools")).DropDownItems)
                {
                    MenuStripPanelItem entry = item as MenuStripPanelItem;
                    if (entry == null || entry.Text != strText)
                        continue;
                    entry.DockControl.Close();
                    string strClosed = Describe(entry.DockControl);
                    entry.PerformClick();
                    return new[] { strClosed, Describe(entry.DockControl) };
                }
                return new string[0];
            });
        }

        /// <summary>
        /// Closes the main form as Quit does, answering the dialogs of the close.
        /// </summary>
        public string[] Quit(params string[] astrAnswers)
        {
            string[] astrDialogs = OnForm(() => Answering(astrAnswers, _form.Close));
            _thread.Join(30000);
            return astrDialogs;
        }

        /// <summary>
        /// Whether the form's thread has ended, as it does when the program closes.
        /// </summary>
        public bool Ended()
        {
            return _thread.Join(30000);
        }

        /// <summary>
        /// Runs action while a timer answers the modal dialogs that open, one answer each in turn:
        /// the text of the button to press, after "text&gt;" typed into the dialog's text box, or
        /// in the configurator after "panel&gt;node&gt;" that dropped the listed panel onto the
        /// tree's node. A dialog beyond the answers is closed with its last button. Returns each
        /// dialog as "caption: its texts".
        /// </summary>
        private static string[] Answering(string[] astrAnswers, MethodInvoker action)
        {
            List<string> dialogs = new List<string>();
            Form last = null;
            Form seen = null;
            int nWaited = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // the dialog in front, once it has loaded (a tick after it is seen); one just
                // answered may stay for a tick;
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).Reverse().Take(1).ToList())
                {
                    // one that shows the wait cursor is still loading (the configurator pumps
                    // messages in its Load before it fills its lists)
                    if (form.Cursor == Cursors.WaitCursor)
                        continue;
                    // one that stays open for long after its answer is closed, so that no test waits for ever
                    if (form != seen || (form == last && ++nWaited < 50))
                    {
                        seen = form;
                        continue;
                    }
                    if (form == last)
                        dialogs.Add("still open");
                    last = form;
                    nWaited = 0;
                    try
                    {
                        List<Control> controls = Descendants(form);
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        IEnumerable<string> texts = text != null ? new[] { (string)text.GetValue(form) }
                            : controls.OfType<Label>().Select(label => label.Text).Concat(controls.OfType<ListView>().SelectMany(list => list.Items.Cast<ListViewItem>().Select(item => item.Text)));
                        dialogs.Add(form.Text + ": " + string.Join(", ", texts.Where(t => t != string.Empty).ToArray()));
                        string[] astrAnswer = dialogs.Count <= astrAnswers.Length ? astrAnswers[dialogs.Count - 1].Split('>') : new string[0];
                        if (astrAnswer.Length == 3)
                            Drop(form, astrAnswer[0], astrAnswer[1]);
                        else if (astrAnswer.Length == 2)
                            controls.First(c => c is TextBox || (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)).Text = astrAnswer[0];
                        Button button = controls.OfType<Button>().LastOrDefault(b => astrAnswer.Length == 0 || b.Text == astrAnswer[astrAnswer.Length - 1]);
                        if (button == null)
                            form.Close();
                        else // after the tick, so that the timer answers the dialogs the click opens
                            form.BeginInvoke(new MethodInvoker(button.PerformClick));
                    }
                    catch (Exception ex)
                    {
                        // a dialog that can't be answered so is closed, and the test sees why
                        dialogs.Add(ex.Message);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return dialogs.ToArray();
        }

        private static List<Control> Descendants(Control parent)
        {
            List<Control> controls = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                controls.Add(control);
                controls.AddRange(Descendants(control));
            }
            return controls;
        }

        /// <summary>
        /// Drops the configurator's listed panel onto a node of its tree, as a drag does.
        /// </summary>
        private static void Drop(Form configurator, string strPanel, string strNode)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            TreeView tree = (TreeView)configurator.GetType().GetField("tvwPanelNodes", flags).GetValue(configurator);
            ListView list = (ListView)configurator.GetType().GetField("lvwPanels", flags).GetValue(configurator);
            Control page = tree;
            while (!(page is TabPage))
                page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == strNode);
            System.Drawing.Point point = tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
            configurator.GetType().GetMethod("tvwPanelNodes_DragDrop", flags).Invoke(configurator, new object[] { tree,
                new DragEventArgs(new DataObject(list.Items.Cast<ListViewItem>().First(i => i.Text == strPanel)), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.All) });
        }

        /// <summary>
        /// The menu, bar or item a path names: a field of the form, then texts of the items in
        /// turn, e.g. "mnuSelectLayout/Default" or "applicationBar/Layouts/Default".
        /// </summary>
        private ToolStripItem Item(string strPath, out ToolStripItemCollection items)
        {
            string[] astrParts = strPath.Split('/');
            object current = Field(astrParts[0]);
            items = current is ToolStrip ? ((ToolStrip)current).Items : ((ToolStripDropDownItem)current).DropDownItems;
            for (int i = 1; i < astrParts.Length; i++)
            {
                current = items.Cast<ToolStripItem>().First(item => item.Text == astrParts[i]);
                items = current is ToolStripDropDownItem ? ((ToolStripDropDownItem)current).DropDownItems : null;
            }
            return current as ToolStripItem;
        }

        /// <summary>
        /// Clicks the item of the path, answering the dialogs that open; returns them.
        /// </summary>
        public string[] Click(string strPath, params string[] astrAnswers)
        {
            return OnForm(() =>
            {
                ToolStripItemCollection items;
                ToolStripItem item = Item(strPath, out items);
                return Answering(astrAnswers, item.PerformClick);
            });
        }

        /// <summary>
        /// The texts of the items below the path, a ticked one with "*", a disabled one with "-".
        /// </summary>
        public string[] Items(string strPath)
        {
            return OnForm(() =>
            {
                ToolStripItemCollection items;
                Item(strPath, out items);
                return items.Cast<ToolStripItem>().Where(item => !(item is ToolStripSeparator)).Select(item => item.Text
                    + ((item is ToolStripMenuItem && ((ToolStripMenuItem)item).Checked) || (item is ToolStripButton && ((ToolStripButton)item).Checked) ? "*" : "")
                    + (item.Enabled ? "" : "-")).ToArray();
            });
        }

        public string Title()
        {
            return OnForm(() => _form.Text);
        }

        public int StatusBarHeight()
        {
            return OnForm(() => ((StatusStrip)Field("statusBar1")).Height);
        }

        /// <summary>
        /// The entries of the caption menu of the window titled strText, a disabled one with "-".
        /// </summary>
        public string[] CaptionMenu(string strText)
        {
            return OnForm(() =>
            {
                DockControl window = ((SandDockManager)Field("dockManager")).GetDockControls().First(c => c.Text == strText);
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                window.Parent.GetType().GetMethod("ShowMenu", flags).Invoke(window.Parent, new object[] { window, System.Drawing.Point.Empty });
                ContextMenuStrip menu = (ContextMenuStrip)typeof(DockContainer).GetField("_menu", flags).GetValue(window.Parent);
                menu.Close();
                return menu.Items.Cast<ToolStripItem>().Select(item => item.Text + (item.Enabled ? "" : "-")).ToArray();
            });
        }

        /// <summary>
        /// Sets an attribute of the loaded settings' App node, as the configurator does.
        /// </summary>
        public void SetApp(string strName, string strValue)
        {
            OnForm(() => { XRayOfficeCore.RessourceManager.getInstance().ConfigFile.AppSection.SetAttribute(strName, strValue); return 0; });
        }

        public void SelectLanguage(string strCode)
        {
            OnForm(() => { XRayOfficeCore.RessourceManager.getInstance().SelectLanguage(strCode); return 0; });
        }

        /// <summary>
        /// Docks the tool titled strText through its Tool, to each style in turn; returns its window
        /// after each.
        /// </summary>
        public string[] DockTool(string strText, params XRayOfficeCore.GUI.ToolDockStyle[] styles)
        {
            return OnForm(() =>
            {
                XRayOfficeCore.RessourceManager manager = XRayOfficeCore.RessourceManager.getInstance();
                XRayOfficeCore.Tool tool = manager.Applications.Values.SelectMany(app => app.Tools.Values).Concat(manager.GetTools().Values).First(t => ((Form)t.ToolPanel).Text == strText);
                return styles.Select(style => { tool.Dock(style); return Describe((DockControl)((Form)tool.ToolPanel).Parent); }).ToArray();
            });
        }

        /// <summary>The application whose panel is titled strText.</summary>
        private static XRayOfficeCore.Application Application(string strText)
        {
            return XRayOfficeCore.RessourceManager.getInstance().Applications.Values.First(app => ((Form)app.AppPanel).Text == strText);
        }

        /// <summary>
        /// Docks the application titled strText through its Application, to each style in turn.
        /// </summary>
        public string[] DockApplication(string strText, params XRayOfficeCore.GUI.ApplicationDockStyle[] styles)
        {
            return OnForm(() =>
            {
                XRayOfficeCore.Application application = Application(strText);
                return styles.Select(style => { application.Dock(style); return Describe((DockControl)((Form)application.AppPanel).Parent) + (((DockControl)((Form)application.AppPanel).Parent).IsFloating ? " floating" : ""); }).ToArray();
            });
        }

        /// <summary>
        /// The desk panel's bounds and its windows, after its tool is docked at strToolSide and
        /// the panel set to bounds (each unless null or empty).
        /// </summary>
        public string[] Desk(string strToolSide, System.Drawing.Rectangle bounds)
        {
            return OnForm(() =>
            {
                Form desk = System.Windows.Forms.Application.OpenForms.Cast<Form>().First(f => f is global::XRayOffice.DeskPanel);
                SandDockManager manager = (SandDockManager)typeof(global::XRayOffice.DeskPanel).GetField("dockManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(desk);
                if (strToolSide != null)
                    ((DockableWindow)manager.GetDockControls().First(c => c.Text == "Desk tool")).OpenDocked((ContainerDockLocation)Enum.Parse(typeof(ContainerDockLocation), strToolSide));
                if (!bounds.IsEmpty)
                    desk.Bounds = bounds;
                return new[] { desk.Location + " " + desk.Size }.Concat(manager.GetDockControls().Select(Describe)).ToArray();
            });
        }

        /// <summary>
        /// Sets the value of a row of the settings grid tool (the row labels from the top), then
        /// exports as strType, answering the file dialog with strFile; returns the back colour of
        /// the sample application and the dialogs.
        /// </summary>
        public string[] SettingsGrid(string[] astrRow, object value, string strType, string strFile)
        {
            return OnForm(() =>
            {
                XRayOfficeCore.Tool tool = XRayOfficeCore.RessourceManager.getInstance().GetTools().Values.First(t => t.ToolPanel is XRayOfficeCore.Configuration.frmSettingsGrid);
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                PropertyGrid grid = (PropertyGrid)tool.ToolPanel.GetType().GetField("pgSettings", flags).GetValue(tool.ToolPanel);
                GridItem item = grid.SelectedGridItem;
                while (item.Parent != null)
                    item = item.Parent;
                foreach (string strLabel in astrRow)
                    item = item.GridItems.Cast<GridItem>().First(g => g.Label == strLabel);
                item.PropertyDescriptor.SetValue(item.Parent.Value, value);
                ((ToolStripComboBox)tool.ToolPanel.GetType().GetField("tscmbTextFileType", flags).GetValue(tool.ToolPanel)).SelectedItem = strType;
                ToolStripButton export = (ToolStripButton)tool.ToolPanel.GetType().GetField("tsbtnCreateFile", flags).GetValue(tool.ToolPanel);
                string[] astrDialogs = Answering(new[] { strFile + ">Save" }, export.PerformClick);
                Form sample = (Form)XRayOfficeCore.RessourceManager.getInstance().Applications.Values.First().AppPanel;
                return new[] { sample.BackColor.Name }.Concat(astrDialogs).ToArray();
            });
        }

        /// <summary>
        /// The toolbar of the application titled strApp (a disabled item with "-"): as it is, after
        /// the node strNode of the Properties tool's tree is picked, and after each announcement of
        /// a run as the projection's makes it.
        /// </summary>
        public string[] AppToolBar(string strApp, string strNode, params bool[] abRunning)
        {
            return OnForm(() =>
            {
                XRayOfficeCore.RessourceManager manager = XRayOfficeCore.RessourceManager.getInstance();
                ToolStrip bar = ((XRayOfficeCore.GUI.IAppPanel)Application(strApp).AppPanel).ToolStrip;
                Func<string> state = () => string.Join(" ", bar.Items.Cast<ToolStripItem>().Where(item => !(item is ToolStripSeparator)).Select(item => item.Name + (item.Enabled ? "" : "-")));
                List<string> lines = new List<string> { state() };
                Control control = ((Form)manager.GetTools().Values.First(t => t.ToolPanel is XLabGUI.XLabProperties).ToolPanel).Controls[0];
                TreeView tree = (TreeView)control.GetType().GetField("m_TreeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                tree.SelectedNode = tree.Nodes.Find(strNode, true).First();
                lines.Add(state());
                foreach (bool bRunning in abRunning)
                {
                    global::XRayOffice.Messaging.Messenger.getInstance().SendMessage(this, "SET_TOOL_BAR_BUTTON_ENABLE", bRunning);
                    lines.Add(state());
                }
                return lines.ToArray();
            });
        }

        /// <summary>
        /// Clicks the item of the application's menu that has the text, answering the dialogs that
        /// open; returns its menu's items (as Items) before, the dialogs, and the items after.
        /// </summary>
        public string[] AppMenu(string strApp, string strItem, params string[] astrAnswers)
        {
            return OnForm(() =>
            {
                MenuStrip menu = ((XRayOfficeCore.GUI.IAppPanel)Application(strApp).AppPanel).MenuStrip;
                ToolStripItem item = menu.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == strItem);
                Func<string> state = () => string.Join(", ", item.Owner.Items.Cast<ToolStripItem>().Select(i => i.Text + (i.Enabled ? "" : "-")));
                string strBefore = state();
                string[] astrDialogs = Answering(astrAnswers, item.PerformClick);
                return new[] { strBefore }.Concat(astrDialogs).Concat(new[] { state() }).ToArray();
            });
        }

        public string LogPath()
        {
            return OnForm(() => XRayOfficeCore.Logger.getInstance().LogPath);
        }

        /// <summary>
        /// Shows 013's MsgBox for the text nId of the test's resources MsgBoxTexts, answers it
        /// with strAnswer; returns the dialog and the result.
        /// </summary>
        public string[] MsgBox(int nId, COMMONINTERFACESLib.MsgBoxButtons buttons, string strAnswer, params string[] astrParameters)
        {
            return OnForm(() =>
            {
                COMMONINTERFACESLib.IMsgBox box = new XRayOfficeCore.GUI.MsgBox("XRayOffice.Tests.MsgBoxTexts", typeof(ShellRunner).Assembly);
                COMMONINTERFACESLib.MsgBoxResult result = COMMONINTERFACESLib.MsgBoxResult.NoneRes;
                string[] astrDialogs = Answering(new[] { strAnswer }, () => result = box.Show(new XRayOfficeCore.GUI.MsgBoxParams(nId) { Buttons = buttons, Parameters = astrParameters }));
                return astrDialogs.Concat(new[] { result.ToString() }).ToArray();
            });
        }
    }
}
