namespace XLabGUI
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading;
    using XRayOffice.Messaging;
    using XRayOfficeCore.Configuration;

    internal class XLabProcessContol
    {
        private static XLabProcessContol m_this;
        private ProcessInputController m_InputController;
        private XLabXmlIOController m_IOController;
        private string m_strExchange;
        private System.Threading.Thread m_UDPServerThread;
        private Process m_Process;
        private bool m_bProcessRunning;
        private bool m_bIsBackground;

        protected XLabProcessContol()
        {
            m_InputController = new ProcessInputController();
            m_IOController = XLabXmlIOController.GetInstance();
            m_bProcessRunning = false;
            m_bIsBackground = false;
        }

        /// <summary>
        /// Lazy singleton without locking; calls from several threads at once could create more
        /// than one instance.
        /// </summary>
        public static XLabProcessContol GetInstance()
        {
            if (m_this == null)
            {
                m_this = new XLabProcessContol();
            }
            return m_this;
        }

        internal void StartMakeProjecton()
        {
            string strPath = string.Empty;
            string strTmpDirectory = string.Empty;

            strPath = m_IOController.XMLPath;
            if (string.IsNullOrEmpty(strPath))
            {
                if (!m_InputController.CheckIsInputComplete())
                    return;
                m_IOController.SaveFile();
                m_IOController.SetProjectChanged(false);
            }
            else
            {
                if (!m_IOController.ProjectChanged)
                {
                    if (!m_InputController.CheckIsInputComplete())
                        return;
                    m_IOController.SaveFile();
                }
                else
                {
                    // Without a dongle the user is never asked and the changes always go to a
                    // temporary file, leaving the project file untouched.
                    DialogResult ret = DialogResult.No;
                    if (!HelperClass.IsDongleUsed())
                        ret = DialogResult.No;
                    else
                        ret = MessageBox.Show("Do you want to save the changes?", "Save", MessageBoxButtons.YesNo);
                    if (ret == DialogResult.Yes)
                    {
                        if (!m_InputController.CheckIsInputComplete())
                            return;
                        if (m_InputController.CheckValues() != string.Empty)
                        {
                            MessageBox.Show(m_InputController.CheckValues() + "\nPlease check the values.");
                            return;
                        }
                        //copy rawdata directory into a directory which is needed by existing user interface
                        if (m_IOController.CopyInOne)
                        {
                            m_IOController.CopyInOneDirectory();
                        }
                        m_IOController.SaveFile();
                    }
                    else
                    {
                        strTmpDirectory = SettingsController.getInstance().getValue("XLabGUI/GUISettings","TmpDirectory","");
                        if ((strTmpDirectory == "")||(!Directory.Exists(strTmpDirectory)))
                        {
                            strTmpDirectory = Application.StartupPath;
                            // Falls back to the folder TmpDirectory beside the startup folder when
                            // no usable temporary directory is configured.
                            strTmpDirectory = Path.GetFullPath(Path.Combine(strTmpDirectory, "..", "TmpDirectory"));
                            HelperClass.CreateDirectories(strTmpDirectory);
                        }
                        // Tick count makes each temporary file name unique per run, so earlier
                        // temporary projects are never overwritten.
                        strTmpDirectory = Path.Combine(strTmpDirectory, "Tmp" + DateTime.Now.Ticks + ".xml");
                        m_IOController.SaveTmpFile(strTmpDirectory);
                        strPath = strTmpDirectory;
                    }
                }
            }
            // Keeps asking for the program until the stored path points to an existing file;
            // cancelling the dialog aborts the start before any thread is created.
            while (File.Exists(SettingsController.getInstance().getValue("XLabGUI/GUISettings","XLabPath","")) == false)
            {
                OpenFileDialog MyDialog = new OpenFileDialog();
                MyDialog.Filter = "exe - file|*.exe";
                MyDialog.CheckFileExists = true;
                if (MyDialog.ShowDialog() == DialogResult.OK)
                {
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", MyDialog.FileName);
                }
                else
                    return;
            }
           
            // The path is wrapped in double quotes so a path containing spaces reaches the
            // external program as one argument after host and port.
            m_strExchange = '"' + strPath + '"';
            Thread worker = new Thread(new ThreadStart(WorkerDoWork));
            worker.IsBackground = m_bIsBackground;
            worker.IsBackground = false;
            // The listener is started before the worker so it is already receiving when the
            // external program begins sending progress.
            StartUdpServer();
            worker.Start();  
        }

        private void StartUdpServer()
        {
            try
            {
                // Any listener from an earlier run is aborted first so only one listener thread
                // exists at a time.
                if (m_UDPServerThread != null)
                {
                    m_UDPServerThread.Abort();
                    m_UDPServerThread = null;
                }
            }
            catch (Exception ex)
            {
            }
            m_UDPServerThread = new System.Threading.Thread(new ThreadStart(StartUDP));
            m_UDPServerThread.IsBackground = true;
            m_UDPServerThread.Start();
        }

        private void WorkerDoWork()
        {
            // A process left from an earlier run is killed and disposed before a new one is
            // created, without reporting its end; Kill throws if it already exited, which is ignored.
            if (m_Process != null)
            {
                m_Process.Exited -= new EventHandler(this.OnProcessExit);
                try
                {
                    m_Process.Kill();
                }
                catch (Exception e)
                {
                }
                m_Process.Dispose();
                m_Process = null;
            }
            Process process = null;
            try
            {
                m_Process = new Process();
                m_Process.StartInfo.UseShellExecute = false;
                m_Process.StartInfo.CreateNoWindow = true; //true: without displaying screen
                m_Process.StartInfo.FileName = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", "");
                // Arguments are host, port and the quoted project path, in that order.
                m_Process.StartInfo.Arguments = SettingsController.getInstance().getValue("XLabGUI/UDPSettings", "Host" , "127.0.0.1") + " " + SettingsController.getInstance().getValue("XLabGUI/UDPSettings","Port","11234") + " " + m_strExchange;
                // Exited is only raised when EnableRaisingEvents is set.
                m_Process.Exited += new EventHandler(this.OnProcessExit);
                m_Process.EnableRaisingEvents = true;

                if (m_Process.Start() == false)
                    return;
                // This run's own process: a newer run replaces m_Process and kills this one.
                process = m_Process;
                m_bProcessRunning = true;
                // >>>>>> Enable/Disable buttons in Function View while projection
                Messenger.getInstance().SendMessageAsync(this, "SET_TOOL_BAR_BUTTON_ENABLE", true);

                //>>>>>> Start listen to find out whether finished slices is new
                string directoryName;
                directoryName = Path.Combine(Path.Combine(ProjectClass.GetInstance().BaseDir, ProjectClass.GetInstance().BaseName), "raw");
                Messenger.getInstance().SendMessage(this, "Start_Listen", directoryName);

                // Blocks this worker thread until the program ends, which is why the run is on its
                // own thread and not the UI thread.
                process.WaitForExit();

                // a newer run that killed this one is still running
                if (process == m_Process)
                    m_bProcessRunning = false;

            }
            catch (Exception e)
            {
                // A program that cannot be started (a file that is no program, say) is reported.
                if (process == null)
                    System.Windows.Forms.MessageBox.Show("The projection could not be started.\n" + e.Message, "Error");
            }
            // A newer run has killed this one; its own worker reports its end and ends its listener.
            if (process != null && process != m_Process)
                return;
            // >>>>>> Enable/Disable buttons in Function View while projection
            Messenger.getInstance().SendMessageAsync(this, "SET_TOOL_BAR_BUTTON_ENABLE", false);

            //>>>>>> if projection finished pass to visualization
            Messenger.getInstance().SendMessage(this, "Projektion_Finished", null);
            //>>>>>>close thread
            try
            {
                // The worker ends the listener itself; if StopProjection already cleared the
                // field, the resulting exception is ignored.
                m_UDPServerThread.Abort();
                m_UDPServerThread = null;
            }
            catch (Exception)
            {

            }
        }

        protected void OnProcessExit(object sender, EventArgs ea)
        {
            // Runs on the thread raising the Exited event, not the UI thread.
            System.Windows.Forms.MessageBox.Show("Finish");
            if (((Process)sender).ExitCode == 0)
            {
                
                System.Windows.Forms.MessageBox.Show("Finished!");


            }
            else
                System.Windows.Forms.MessageBox.Show("Scorpius XLab has terminated with an error.","Error");
            m_bProcessRunning = false;
        }


        public bool Running
        {
            get
            {
                return m_bProcessRunning;
            }
        }

        public bool IsBackground
        {
            set
            {
                m_bIsBackground = value;
            }
            get
            {
                return m_bIsBackground;
            }
        }

        private void StartUDP()
        {
            // Listens on the port the external program is given.
            UdpServer.Start(int.Parse(SettingsController.getInstance().getValue("XLabGUI/UDPSettings", "Port", "11234")));
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// Kills the process and ends the listener; the worker then leaves WaitForExit and sends
        /// its own finish messages as well.
        /// </summary>
        internal void StopProjection()
        {
            //stop process

            try
            {
                // m_Process may be null or already exited; both cases throw and are ignored.
                // A stopped run does not report its end as an error.
                m_Process.Exited -= new EventHandler(this.OnProcessExit);
                m_Process.Kill();
            }
            catch
            {
            }
            //stop UDP and visualisation
            try
            {
                m_UDPServerThread.Abort();
                m_UDPServerThread = null;
            }
            catch (Exception)
            {

            }
            m_bProcessRunning = false;



            //tell visualisation to reload
            Messenger.getInstance().SendMessage(this, "Projektion_Finished", null);


        }
    }
}
