/*
 * Holds a fixed-size dialog for setting up an MPI run: a host grid of worker names with process
 * counts, the master machine and domain, the mpiexec path, the application path, a working
 * directory and an XML file path. The constructor builds the controls first and then fills the
 * domain, machine name and mpiexec path. The mpiexec path comes from a chain of registry lookups
 * with fallbacks. CreateText reads the mpiexec box and the grid cells by column index to assemble
 * command text. The Execute button runs a fixed mpiexec command line through cmd.exe in a console
 * window that pauses at the end.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace XLabGUI
{
    /// <summary>
    /// Dialog to configure hosts and execute MPICH.
    /// </summary>
    public class NetworkDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView m_dgvHostList;
        private System.Windows.Forms.Button Close;
        private System.Windows.Forms.Button m_btnStart;
        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Filled with the user's domain name when the dialog opens.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtDomain;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Filled with the local machine name. CreateText compares it against the first grid row to
        /// decide whether that row is the master.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtMaster;
        private System.Windows.Forms.CheckBox m_cbbShowConsole;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Linie.Linie linie1;
        private Linie.Linie linie2;
        private System.Windows.Forms.Label label5;
        private Linie.Linie linie3;
        /// <summary>
        /// Starts with the result of GetMpiexecPath, which may already carry surrounding quotes.
        /// The browse button strips those quotes before building a FileInfo.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtMpiexecPath;
        /// <summary>
        /// Sits next to the "Working directory:" label in the layout.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button m_btnMpiPath;
        private System.Windows.Forms.Button m_btnDir;
        private Linie.Linie linie4;
        private System.Windows.Forms.Button m_btnNWDirectory;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox m_txtNWDir;
        private Linie.Linie linie5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox m_txtApplicationPath;
        private System.Windows.Forms.Button m_btnApplication;
        /// <summary>
        /// Column index 0, headed "Worker". CreateText reads this cell as the host name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn tc;
        /// <summary>
        /// Column index 1, headed "Processes". CreateText parses this cell as an integer count.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Processes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private Linie.Linie linie6;

        public NetworkDlg()
        {
            InitializeComponent();
            // Init writes into the text boxes, so it must run after InitializeComponent has
            // created them.
            Init();
        }

        private void Init()
        {
            // One catch covers all three fields, so if an earlier one throws, the later ones stay
            // empty.
            try
            {
                // When the account is not part of a domain, UserDomainName reports the computer
                // name, so both boxes can show the same text.
                m_txtDomain.Text = Environment.UserDomainName;
                m_txtMaster.Text = Environment.MachineName;
                // GetMpiexecPath reads m_txtMpiexecPath as its last fallback; the box is still
                // empty here, so a failed registry lookup yields plain "mpiexec.exe".
                m_txtMpiexecPath.Text = GetMpiexecPath();
            }
            catch (Exception /* exp */)
            {
            }
        }

        /// <summary>
        /// Reads mpiexec path from the registry (mpich2 or mpich). If path doesn't exist, the edit control will be filled.
        /// </summary>
        /// <returns>mpiech path.</returns>
        private string GetMpiexecPath()
        {
            // The empty string serves as the "nothing found yet" marker. Every fallback below
            // tests for it.
            string mpiexecPath = "";
            try
            {
                Object o;
                //mpich2
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\MPICH2");
                // OpenSubKey returns null when the key does not exist, so a machine without this
                // entry goes straight to the next source.
                if (regkey != null)
                {
                    // GetValue returns null when the named value is missing. In that case
                    // mpiexecPath stays empty.
                    o = regkey.GetValue("Path");
                    // The key is closed as soon as the value is read, before any file checks.
                    regkey.Close();
                    if (o != null)
                    {
                        mpiexecPath = o.ToString();
                        // Either form of the registry value gives the same result: both C:\MPICH2\
                        // and C:\MPICH2 become C:\MPICH2\bin\mpiexec.exe.
                        if (mpiexecPath.EndsWith(@"\"))
                        {
                            mpiexecPath += @"bin\mpiexec.exe";
                        }
                        else
                        {
                            mpiexecPath += @"\bin\mpiexec.exe";
                        }
                        // A path is only kept if the file exists. Otherwise it is cleared so the
                        // next source is tried.
                        if (!File.Exists(mpiexecPath))
                        {
                            mpiexecPath = "";
                        }
                    }
                }
                // The lookup order is MPICH2 Path, then the MPICH SMPD binary, then the current
                // text box value, then the bare name. A later source is tried only when every
                // earlier one gave nothing or a file that does not exist.
                if (mpiexecPath == "")
                {
                    //mpich
                    regkey = Registry.LocalMachine.OpenSubKey(@"Software\MPICH\SMPD");
                    // Reuses the same regkey variable. The first key was already closed, so
                    // nothing is left open.
                    if (regkey != null)
                    {
                        o = regkey.GetValue("binary");
                        regkey.Close();
                        if (o != null)
                        {
                            // The SMPD entry names smpd.exe, and mpiexec.exe is expected in the
                            // same folder. Replace is case-sensitive and changes every occurrence.
                            mpiexecPath = o.ToString().Replace("smpd.exe", "mpiexec.exe");
                            if (!File.Exists(mpiexecPath))
                            {
                                mpiexecPath = "";
                            }
                        }
                    }
                }
                if (mpiexecPath == "")
                {
                    // A user-entered path is taken as typed, without the existence check the
                    // registry sources get.
                    if (m_txtMpiexecPath.Text.Trim() != "")
                    {
                        mpiexecPath = m_txtMpiexecPath.Text.Trim();
                    }
                    else
                    {
                        mpiexecPath = @"mpiexec.exe";
                    }
                }
                // The trim also covers registry values that carry stray spaces, before the space
                // test decides on quoting.
                mpiexecPath = mpiexecPath.Trim();
                // A path with a space is wrapped in quotes for use on a command line, e.g.
                // C:\Program Files\MPICH2\bin\mpiexec.exe becomes "C:\Program
                // Files\MPICH2\bin\mpiexec.exe".
                if (mpiexecPath.IndexOf(' ') != -1)
                {
                    mpiexecPath = "\"" + mpiexecPath + "\"";
                }
            }
            catch (Exception /* exp */)
            {
                // Any registry or file error falls back to the bare name, so the method never
                // returns an empty string.
                mpiexecPath = @"mpiexec.exe";
            }
            return mpiexecPath;
        }

        private void m_dgvHostList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Removes the selected grid rows one by one, working on the collection the grid reports as
        /// selected at the time of the call.
        /// </summary>
        private void m_btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewSelectedRowCollection dg = m_dgvHostList.SelectedRows;
                foreach (DataGridViewRow row in dg)
                {
                    // Exceptions are swallowed, so a failure partway through leaves the remaining
                    // selected rows in the grid.
                    m_dgvHostList.Rows.Remove(row);
                }

            }
            catch (Exception /* exp */)
            {
            }
        }

        /// <summary>
        /// Bound to the button labelled "Show Command". It walks the grid rows without acting on
        /// them.
        /// </summary>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            DataGridViewRowCollection rows = m_dgvHostList.Rows;
            foreach(DataGridViewRow row in rows)
            {
            }
        }

        /// <summary>
        /// Creates command line for the window dialog.
        /// </summary>
        /// <returns>Command line.</returns>
        protected string CreateText()
        {
            // The command text starts with the trimmed mpiexec box value. For the quoted example
            // in GetMpiexecPath, the quotes stay in.
            string s;
            s = m_txtMpiexecPath.Text.Trim();
            if (m_dgvHostList.Rows.Count == 0)
            {
                // An empty grid returns the literal "Error" instead of a command line.
                return "Error";
            }
            else if (m_dgvHostList.Rows.Count == 1)
            {

                // The comparison is case-sensitive after trimming both sides.
                if (Convert.ToString(m_dgvHostList.Rows[0].Cells[0].Value).Trim() == m_txtMaster.Text.Trim())
                {
                    try
                    {
                        // A null cell value makes ToString throw, and non-numeric text makes
                        // ToInt32 throw. Either one lands in the empty catch, so s keeps only the
                        // mpiexec path.
                        int proc = Convert.ToInt32(m_dgvHostList.Rows[0].Cells[1].Value.ToString().Trim());
                        // The row count is raised by one, so a value of 3 emits " -np 4".
                        proc = proc +1;
                        s += " -np "+proc.ToString();

                    }
                    catch (Exception /* exp */)
                    {
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in m_dgvHostList.Rows)
                {
                }
            }
             

           
            return "";
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // The button field is named Close and hides the form's method.
            base.Close();
        }

        private void m_cmbDirectory_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs the hard-coded command string below with one process ("-np 1"). The dialog's text
        /// boxes and grid play no part in it.
        /// </summary>
        private void m_btnStart_Click(object sender, EventArgs e)
        {
            // Create a new Process object.
            Process p = new Process();
            
            // Set the options.
            p.StartInfo.UseShellExecute = false;
            // With UseShellExecute false, this setting gives the child its own console window. The
            // trailing "&& pause" keeps that window open after the run.
            p.StartInfo.CreateNoWindow = false;
            // No stream is redirected, so mpiexec output appears only in the console window.
            p.StartInfo.RedirectStandardError = false;
            p.StartInfo.RedirectStandardInput = false;
            p.StartInfo.RedirectStandardOutput = false;
            
            // Going through cmd.exe allows the "&& pause" chaining. With a direct launch of
            // mpiexec that would not be possible.
            p.StartInfo.FileName = "cmd.exe";
            string param = "C:\\Programme\\mpich2\\mpiexec -np 1 C:\\Client.exe";
            
            // The literal shown has no quote character, so the else branch is the one taken.
            if (param.IndexOf('"') != -1)
            {
                // When the parameters contain a quote, the whole command gets one more pair of
                // quotes, so that /C processing strips only those outer quotes.
                p.StartInfo.Arguments = "/C \"" + param + "\" && pause";
            }
            else
            {
                // For the literal above, Arguments becomes /C C:\Programme\mpich2\mpiexec -np 1
                // C:\Client.exe && pause.
                p.StartInfo.Arguments = "/C " + param + " && pause";
            }
            // Start the program.
            p.Start();
            
        }

        private void m_btnNWDirectory_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdl = new OpenFileDialog();
        }

        /// <summary>
        /// Restricts the picker to .exe files. Cancelling leaves the application path box
        /// unchanged.
        /// </summary>
        private void m_btnApplication_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdl = new OpenFileDialog();
            fdl.Filter = "exe-file (*.exe)|*.exe";
            if (fdl.ShowDialog() == DialogResult.OK)
            {
                m_txtApplicationPath.Text = fdl.FileName;
            }
        }

        /// <summary>
        /// Opens the file picker in the folder of the current mpiexec path, when one is set, and
        /// writes the chosen file back into the box.
        /// </summary>
        private void m_btnMpiPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdl = new OpenFileDialog();
            // The pattern "*exe" matches any name ending in exe, not only the .exe extension.
            fdl.Filter = "exe-file (*exe)|*exe";
            if (!String.IsNullOrEmpty(m_txtMpiexecPath.Text.Trim()))
            {
                // For a bare name such as "mpiexec.exe", FileInfo resolves against the current
                // directory, so the dialog opens there.
                FileInfo info = new FileInfo(m_txtMpiexecPath.Text.Trim().Trim('"'));
                // For a full path such as C:\MPICH2\bin\mpiexec.exe, this yields C:\MPICH2\bin.
                fdl.InitialDirectory = info.DirectoryName;
            }
            // Only OK replaces the box text, so cancelling keeps the earlier path, quotes
            // included.
            if (fdl.ShowDialog() == DialogResult.OK)
            {
                m_txtMpiexecPath.Text = fdl.FileName;
            }
        }

        private void m_btnDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog  fdl = new FolderBrowserDialog ();
            fdl.ShowNewFolderButton = true;
        }

        /// <summary>
        /// The components container is only disposed on an explicit dispose, not during
        /// finalization. The base call runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and then sets its properties. Grid initialization and layout stay
        /// suspended until the end, so the column order Worker, Processes is fixed before the grid
        /// lays out. The three bottom buttons sit in one equal-width table row in the order Show
        /// Command, Execute, Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dgvHostList = new System.Windows.Forms.DataGridView();
            this.tc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Processes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Close = new System.Windows.Forms.Button();
            this.m_btnStart = new System.Windows.Forms.Button();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtDomain = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_txtMaster = new System.Windows.Forms.TextBox();
            this.m_cbbShowConsole = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linie1 = new Linie.Linie();
            this.linie2 = new Linie.Linie();
            this.label5 = new System.Windows.Forms.Label();
            this.linie3 = new Linie.Linie();
            this.m_txtMpiexecPath = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.m_btnMpiPath = new System.Windows.Forms.Button();
            this.m_btnDir = new System.Windows.Forms.Button();
            this.linie4 = new Linie.Linie();
            this.m_btnNWDirectory = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.m_txtNWDir = new System.Windows.Forms.TextBox();
            this.linie5 = new Linie.Linie();
            this.label8 = new System.Windows.Forms.Label();
            this.m_txtApplicationPath = new System.Windows.Forms.TextBox();
            this.m_btnApplication = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.linie6 = new Linie.Linie();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvHostList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dgvHostList
            // 
            this.m_dgvHostList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvHostList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tc,
            this.Processes});
            this.m_dgvHostList.Location = new System.Drawing.Point(12, 61);
            this.m_dgvHostList.Name = "m_dgvHostList";
            this.m_dgvHostList.RowHeadersVisible = false;
            this.m_dgvHostList.Size = new System.Drawing.Size(319, 160);
            this.m_dgvHostList.TabIndex = 0;
            this.m_dgvHostList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgvHostList_CellContentClick);
            // 
            // tc
            // 
            this.tc.HeaderText = "Worker";
            this.tc.Name = "tc";
            this.tc.Width = 230;
            // 
            // Processes
            // 
            this.Processes.HeaderText = "Processes";
            this.Processes.Name = "Processes";
            this.Processes.Width = 80;
            // 
            // Close
            // 
            this.Close.Location = new System.Drawing.Point(215, 3);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(102, 22);
            this.Close.TabIndex = 1;
            this.Close.Text = "Cancel";
            this.Close.UseVisualStyleBackColor = true;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // m_btnStart
            // 
            this.m_btnStart.Location = new System.Drawing.Point(109, 3);
            this.m_btnStart.Name = "m_btnStart";
            this.m_btnStart.Size = new System.Drawing.Size(100, 22);
            this.m_btnStart.TabIndex = 2;
            this.m_btnStart.Text = "Execute";
            this.m_btnStart.UseVisualStyleBackColor = true;
            this.m_btnStart.Click += new System.EventHandler(this.m_btnStart_Click);
            // 
            // m_btnSave
            // 
            this.m_btnSave.Location = new System.Drawing.Point(3, 3);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(100, 22);
            this.m_btnSave.TabIndex = 3;
            this.m_btnSave.Text = "Show Command";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Domain:";
            // 
            // m_txtDomain
            // 
            this.m_txtDomain.Location = new System.Drawing.Point(105, 6);
            this.m_txtDomain.Name = "m_txtDomain";
            this.m_txtDomain.Size = new System.Drawing.Size(226, 20);
            this.m_txtDomain.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Master:";
            // 
            // m_txtMaster
            // 
            this.m_txtMaster.Location = new System.Drawing.Point(105, 35);
            this.m_txtMaster.Name = "m_txtMaster";
            this.m_txtMaster.Size = new System.Drawing.Size(226, 20);
            this.m_txtMaster.TabIndex = 7;
            // 
            // m_cbbShowConsole
            // 
            this.m_cbbShowConsole.AutoSize = true;
            this.m_cbbShowConsole.Location = new System.Drawing.Point(105, 393);
            this.m_cbbShowConsole.Name = "m_cbbShowConsole";
            this.m_cbbShowConsole.Size = new System.Drawing.Size(15, 14);
            this.m_cbbShowConsole.TabIndex = 10;
            this.m_cbbShowConsole.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 313);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Working directory:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 237);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "mpiexec path:";
            // 
            // linie1
            // 
            this.linie1.BackColor = System.Drawing.Color.Transparent;
            this.linie1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie1.Location = new System.Drawing.Point(12, 29);
            this.linie1.Name = "linie1";
            this.linie1.Schatten = true;
            this.linie1.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie1.Size = new System.Drawing.Size(319, 4);
            this.linie1.TabIndex = 14;
            // 
            // linie2
            // 
            this.linie2.BackColor = System.Drawing.Color.Transparent;
            this.linie2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie2.Location = new System.Drawing.Point(11, 224);
            this.linie2.Name = "linie2";
            this.linie2.Schatten = true;
            this.linie2.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie2.Size = new System.Drawing.Size(320, 4);
            this.linie2.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 394);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Show  console:";
            // 
            // linie3
            // 
            this.linie3.BackColor = System.Drawing.Color.Transparent;
            this.linie3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie3.Location = new System.Drawing.Point(9, 278);
            this.linie3.Name = "linie3";
            this.linie3.Schatten = true;
            this.linie3.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie3.Size = new System.Drawing.Size(319, 4);
            this.linie3.TabIndex = 18;
            // 
            // m_txtMpiexecPath
            // 
            this.m_txtMpiexecPath.Location = new System.Drawing.Point(105, 230);
            this.m_txtMpiexecPath.Name = "m_txtMpiexecPath";
            this.m_txtMpiexecPath.Size = new System.Drawing.Size(201, 20);
            this.m_txtMpiexecPath.TabIndex = 19;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(104, 310);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(199, 20);
            this.textBox2.TabIndex = 20;
            // 
            // m_btnMpiPath
            // 
            this.m_btnMpiPath.Location = new System.Drawing.Point(307, 230);
            this.m_btnMpiPath.Name = "m_btnMpiPath";
            this.m_btnMpiPath.Size = new System.Drawing.Size(24, 22);
            this.m_btnMpiPath.TabIndex = 21;
            this.m_btnMpiPath.Text = "...";
            this.m_btnMpiPath.UseVisualStyleBackColor = true;
            this.m_btnMpiPath.Click += new System.EventHandler(this.m_btnMpiPath_Click);
            // 
            // m_btnDir
            // 
            this.m_btnDir.Location = new System.Drawing.Point(304, 309);
            this.m_btnDir.Name = "m_btnDir";
            this.m_btnDir.Size = new System.Drawing.Size(24, 21);
            this.m_btnDir.TabIndex = 22;
            this.m_btnDir.Text = "...";
            this.m_btnDir.UseVisualStyleBackColor = true;
            this.m_btnDir.Click += new System.EventHandler(this.m_btnDir_Click);
            // 
            // linie4
            // 
            this.linie4.BackColor = System.Drawing.Color.Transparent;
            this.linie4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie4.Location = new System.Drawing.Point(12, 334);
            this.linie4.Name = "linie4";
            this.linie4.Schatten = true;
            this.linie4.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie4.Size = new System.Drawing.Size(320, 4);
            this.linie4.TabIndex = 25;
            // 
            // m_btnNWDirectory
            // 
            this.m_btnNWDirectory.Location = new System.Drawing.Point(304, 339);
            this.m_btnNWDirectory.Name = "m_btnNWDirectory";
            this.m_btnNWDirectory.Size = new System.Drawing.Size(24, 22);
            this.m_btnNWDirectory.TabIndex = 26;
            this.m_btnNWDirectory.Text = "...";
            this.m_btnNWDirectory.UseVisualStyleBackColor = true;
            this.m_btnNWDirectory.Click += new System.EventHandler(this.m_btnNWDirectory_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 341);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "XML-file path:";
            // 
            // m_txtNWDir
            // 
            this.m_txtNWDir.Location = new System.Drawing.Point(100, 341);
            this.m_txtNWDir.Name = "m_txtNWDir";
            this.m_txtNWDir.Size = new System.Drawing.Size(200, 20);
            this.m_txtNWDir.TabIndex = 28;
            // 
            // linie5
            // 
            this.linie5.BackColor = System.Drawing.Color.Transparent;
            this.linie5.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie5.Location = new System.Drawing.Point(12, 410);
            this.linie5.Name = "linie5";
            this.linie5.Schatten = true;
            this.linie5.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie5.Size = new System.Drawing.Size(320, 4);
            this.linie5.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 259);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Applicaton path:";
            // 
            // m_txtApplicationPath
            // 
            this.m_txtApplicationPath.Location = new System.Drawing.Point(105, 256);
            this.m_txtApplicationPath.Name = "m_txtApplicationPath";
            this.m_txtApplicationPath.Size = new System.Drawing.Size(200, 20);
            this.m_txtApplicationPath.TabIndex = 31;
            // 
            // m_btnApplication
            // 
            this.m_btnApplication.Location = new System.Drawing.Point(306, 254);
            this.m_btnApplication.Name = "m_btnApplication";
            this.m_btnApplication.Size = new System.Drawing.Size(24, 22);
            this.m_btnApplication.TabIndex = 32;
            this.m_btnApplication.Text = "...";
            this.m_btnApplication.UseVisualStyleBackColor = true;
            this.m_btnApplication.Click += new System.EventHandler(this.m_btnApplication_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.m_btnSave, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnStart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Close, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 420);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(320, 32);
            this.tableLayoutPanel1.TabIndex = 33;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.46467F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.53533F));
            this.tableLayoutPanel2.Controls.Add(this.radioButton1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioButton2, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 282);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(316, 25);
            this.tableLayoutPanel2.TabIndex = 34;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(109, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "use network drive";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(159, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(132, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "copy files to the clients";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // linie6
            // 
            this.linie6.BackColor = System.Drawing.Color.Transparent;
            this.linie6.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.linie6.Location = new System.Drawing.Point(10, 368);
            this.linie6.Name = "linie6";
            this.linie6.Schatten = true;
            this.linie6.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie6.Size = new System.Drawing.Size(320, 4);
            this.linie6.TabIndex = 35;
            // 
            // NetworkDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 491);
            this.Controls.Add(this.linie6);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_btnApplication);
            this.Controls.Add(this.m_txtApplicationPath);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.linie5);
            this.Controls.Add(this.m_txtNWDir);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_btnNWDirectory);
            this.Controls.Add(this.m_dgvHostList);
            this.Controls.Add(this.linie4);
            this.Controls.Add(this.m_btnDir);
            this.Controls.Add(this.m_btnMpiPath);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.m_txtMpiexecPath);
            this.Controls.Add(this.linie3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.linie2);
            this.Controls.Add(this.linie1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cbbShowConsole);
            this.Controls.Add(this.m_txtMaster);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_txtDomain);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NetworkDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MPI configuration";
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvHostList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
