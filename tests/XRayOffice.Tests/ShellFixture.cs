using System;
using System.Collections.Generic;
using System.IO;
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
        public readonly ShellRunner Shell;
        private readonly AppDomain _domain;

        public ShellFixture()
        {
            string strBin = Path.GetDirectoryName(typeof(ShellFixture).Assembly.Location);
            Directory.CreateDirectory(Folder);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(strBin, "TestData", "ExampleSettings.xml"));
            ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("Settingspath", Path.Combine(Folder, "settings"));
            // without the rights server, whose login dialog would wait at the start (AccessTests drive it)
            XmlNode rightsServer = doc.SelectSingleNode("XRayOffice/Ressources/NetObject[@name='RightsServer']");
            rightsServer.ParentNode.RemoveChild(rightsServer);
            string strFile = Path.Combine(Folder, "settings.xml");
            doc.Save(strFile);
            // XLab's first start is over: no path dialog; its saved objects in the temporary folder
            Directory.CreateDirectory(Path.Combine(Folder, "settings"));
            new XmlDocument { InnerXml = "<settings><XLabGUI><GUISettings><FirstInit>True</FirstInit><SavedObjects>"
                + Path.Combine(Folder, "SavedObjects") + "</SavedObjects></GUISettings></XLabGUI></settings>" }
                .Save(Path.Combine(Folder, "settings", "XRayOfficesettings.xml"));

            _domain = AppDomain.CreateDomain("Shell", null, new AppDomainSetup { ApplicationBase = strBin });
            Shell = (ShellRunner)_domain.CreateInstanceAndUnwrap(typeof(ShellRunner).Assembly.FullName, typeof(ShellRunner).FullName);
            // a path relative to the directory of the start, as in README's start command
            Shell.Open(Path.GetTempPath(), Path.Combine(Path.GetFileName(Folder), "settings.xml"));
        }

        public void Dispose()
        {
            try
            {
                Shell.Quit();
                AppDomain.Unload(_domain);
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

        public void Open(string strDirectory, string strFile)
        {
            string strCurrentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(strDirectory);
            ManualResetEvent shown = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                _form = new global::XRayOffice.XRayOffice(strFile);
                // set once Run pumps the form's messages
                _form.BeginInvoke(new MethodInvoker(() => shown.Set()));
                System.Windows.Forms.Application.Run(_form);
            });
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            shown.WaitOne(60000);
            // the form has moved into the settings file's folder
            Directory.SetCurrentDirectory(strCurrentDirectory);
        }

        private T OnForm<T>(Func<T> func)
        {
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

        public void Quit()
        {
            _form.Invoke(new MethodInvoker(_form.Close));
            _thread.Join(30000);
        }
    }
}
