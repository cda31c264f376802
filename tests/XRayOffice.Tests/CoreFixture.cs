using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.GUI;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// A resource the test settings file creates as NetObject; its properties come from the
    /// entry's attributes.
    /// </summary>
    public class CoreNetObject
    {
        public string Label { get; set; }
        public int Count { get; set; }
    }

    [CollectionDefinition("Core")]
    public class CoreCollection : ICollectionFixture<CoreFixture>
    {
    }

    /// <summary>
    /// Loads TestData/CoreSettings.xml the way the shell does: LoadOfficeXML, the splash shown,
    /// then ParseOfficeXML. The splash runs on a thread of its own, the tests' one UI thread, as
    /// xunit's threads pump no messages. Settings and logs go to a temporary folder.
    /// </summary>
    public class CoreFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "xrayoffice-core-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Events = new List<string>();
        public string AccessFile { get { return Path.Combine(Folder, "Access.zrt"); } }
        public readonly RessourceManager Manager = RessourceManager.getInstance();
        public XRayOfficeCore.Application SampleApplication;
        private Thread _splashThread;

        public CoreFixture()
        {
            Directory.CreateDirectory(Folder);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(CoreFixture).Assembly.Location), "TestData", "CoreSettings.xml"));
            ((XmlElement)doc.SelectSingleNode("XRayOffice/App")).SetAttribute("Settingspath", Path.Combine(Folder, "settings"));
            // the rights server works on a copy of the sample store (user admin, password admin)
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(CoreFixture).Assembly.Location), "TestData", "Access.zrt"), AccessFile);
            ((XmlElement)doc.SelectSingleNode("XRayOffice/Ressources/NetObject[@name='RightsServer']")).SetAttribute("PersistatorPath", AccessFile);
            string strFile = Path.Combine(Folder, "settings.xml");
            doc.Save(strFile);

            Manager.ApplicationCreated += (app, e) =>
            {
                SampleApplication = app;
                Events.Add("ApplicationCreated " + app.Key);
                app.DockChanged += (a, e2) => Events.Add("ApplicationDockChanged");
                app.ToolCreated += ToolCreated;
            };
            Manager.LoadOfficeXML(strFile);
            Manager.GlobalApplication.ToolCreated += ToolCreated;
            // No tray balloons in tests: Mono's NotifyIcon fails when finalized after the display is gone.
            SettingsManager.getInstance().SetValue("errorlog/file/usenotifyicon", false);

            // Disposed after its loop: it owns the message boxes shown while it was the modal form,
            // and Mono's finalizer of such a box lays the splash out, which fails when the domain
            // unloads and the fonts are gone.
            Form splash = (Form)Manager.SplashScreen;
            _splashThread = new Thread(() => { splash.ShowDialog(); splash.Dispose(); }) { IsBackground = true };
            _splashThread.SetApartmentState(ApartmentState.STA);
            _splashThread.Start();
            while (!splash.IsHandleCreated)
                Thread.Sleep(10);
            Manager.ParseOfficeXML();
        }

        private void ToolCreated(Tool tool, EventArgs e)
        {
            Events.Add("ToolCreated " + tool.Key);
            tool.DockChanged += (t, e2) => Events.Add("ToolDockChanged " + t.Key);
        }

        /// <summary>
        /// The rows of the splash screen: module, error text and whether a status image is set.
        /// </summary>
        public List<string[]> SplashRows()
        {
            Form splash = (Form)Manager.SplashScreen;
            BindingSource infos = (BindingSource)typeof(SplashScreen).GetField("_arrSplashInfos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(splash);
            List<string[]> rows = new List<string[]>();
            // on the splash thread, after the rows it was sent before
            splash.Invoke(new MethodInvoker(() =>
            {
                foreach (SplashInformation info in infos)
                    rows.Add(new[] { info.ActionName, info.Errormessage, info.Status == null ? null : "status" });
            }));
            return rows;
        }

        /// <summary>
        /// Runs the action on a new UI thread whose message loop is pumped for a while afterwards, so
        /// that the settings classes' save timers tick.
        /// </summary>
        public static void OnUiThread(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // gives the thread its message queue, which Mono needs before a timer starts
                    System.Windows.Forms.Application.DoEvents();
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("on the UI thread", error);
        }

        public static void Pump(int nMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(nMilliseconds);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            try
            {
                Form splash = (Form)Manager.SplashScreen;
                splash.Invoke(new MethodInvoker(splash.Close));
                _splashThread.Join(2000);
                // the dialogs that the tests left are finalized while the fonts are still there
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Directory.Delete(Folder, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
