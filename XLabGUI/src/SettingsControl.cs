/*
 * A settings panel for five paths (an .exe file, an .xml file and three directories) kept in the
 * shared SettingsController under the "XLabGUI/GUISettings" section. The constructor fills the
 * text boxes from those settings, and the "..." buttons open file or folder dialogs that start
 * from the current text. CheckValues tests the current text against the file system, shows a red
 * "!" beside each failing row and returns the collected messages. SaveValues writes the text back
 * under the same keys without checking it, so a caller that wants only valid paths saved must call
 * CheckValues first and require an empty result.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;

using XRayOfficeCore.Configuration;

#endregion //Using Directives

namespace XLabGUI
{
    #region SettingsControl
   
    /// <summary>
    /// The <tt>SettingsControl</tt> shows the different settings
    /// </summary>
    public class SettingsControl : System.Windows.Forms.UserControl
    {
        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each row is a text box for the path, a "..." browse button and a caption label; the rows
        /// are stacked about 30 pixels apart.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtTmpDirectory;
        private System.Windows.Forms.Label m_lblTmpDirec;
        private System.Windows.Forms.Button m_btnTmpDirectory;
        private System.Windows.Forms.TextBox m_txtWorkingDirectory;
        private System.Windows.Forms.Button m_btnWorkingDirectory;
        private System.Windows.Forms.Label m_WorkingDirect;
        private System.Windows.Forms.TextBox m_txtEPDLPath;
        private System.Windows.Forms.Button m_btnEPDLPath;
        private System.Windows.Forms.Button m_btnLoggerPath;
        private System.Windows.Forms.TextBox m_txtLoggerPath;
        private System.Windows.Forms.Button m_btnXlabPath;
        private System.Windows.Forms.TextBox m_txtXLabPath;
        private System.Windows.Forms.Label m_lblEPDLPath;
        private System.Windows.Forms.Label m_lblLoggerPath;
        private System.Windows.Forms.Label m_lblScorpiusPath;
        /// <summary>
        /// The five "!" labels start hidden and are turned on only by CheckValues when their row
        /// fails.
        /// </summary>
        private System.Windows.Forms.Label m_lblXLabOK;
        private System.Windows.Forms.Label m_lblLoggerOk;
        private System.Windows.Forms.Label m_lblEPDLoK;
        private System.Windows.Forms.Label m_lblWorkingOK;
        private System.Windows.Forms.Label m_lblTmpOK;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; the finalizer path
            // passes false and skips them.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls added in InitializeComponent.
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_txtTmpDirectory = new System.Windows.Forms.TextBox();
            this.m_lblTmpDirec = new System.Windows.Forms.Label();
            this.m_btnTmpDirectory = new System.Windows.Forms.Button();
            this.m_txtWorkingDirectory = new System.Windows.Forms.TextBox();
            this.m_btnWorkingDirectory = new System.Windows.Forms.Button();
            this.m_WorkingDirect = new System.Windows.Forms.Label();
            this.m_txtEPDLPath = new System.Windows.Forms.TextBox();
            this.m_btnEPDLPath = new System.Windows.Forms.Button();
            this.m_btnLoggerPath = new System.Windows.Forms.Button();
            this.m_txtLoggerPath = new System.Windows.Forms.TextBox();
            this.m_btnXlabPath = new System.Windows.Forms.Button();
            this.m_txtXLabPath = new System.Windows.Forms.TextBox();
            this.m_lblEPDLPath = new System.Windows.Forms.Label();
            this.m_lblLoggerPath = new System.Windows.Forms.Label();
            this.m_lblScorpiusPath = new System.Windows.Forms.Label();
            this.m_lblXLabOK = new System.Windows.Forms.Label();
            this.m_lblLoggerOk = new System.Windows.Forms.Label();
            this.m_lblEPDLoK = new System.Windows.Forms.Label();
            this.m_lblWorkingOK = new System.Windows.Forms.Label();
            this.m_lblTmpOK = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_txtTmpDirectory
            // 
            this.m_txtTmpDirectory.Location = new System.Drawing.Point(112, 123);
            this.m_txtTmpDirectory.Name = "m_txtTmpDirectory";
            this.m_txtTmpDirectory.Size = new System.Drawing.Size(272, 20);
            this.m_txtTmpDirectory.TabIndex = 33;
            // 
            // m_lblTmpDirec
            // 
            this.m_lblTmpDirec.AutoSize = true;
            this.m_lblTmpDirec.Location = new System.Drawing.Point(2, 126);
            this.m_lblTmpDirec.Name = "m_lblTmpDirec";
            this.m_lblTmpDirec.Size = new System.Drawing.Size(80, 13);
            this.m_lblTmpDirec.TabIndex = 32;
            this.m_lblTmpDirec.Text = "Temp directory:";
            // 
            // m_btnTmpDirectory
            // 
            this.m_btnTmpDirectory.Location = new System.Drawing.Point(390, 121);
            this.m_btnTmpDirectory.Name = "m_btnTmpDirectory";
            this.m_btnTmpDirectory.Size = new System.Drawing.Size(24, 23);
            this.m_btnTmpDirectory.TabIndex = 31;
            this.m_btnTmpDirectory.Text = "...";
            this.m_btnTmpDirectory.UseVisualStyleBackColor = true;
            this.m_btnTmpDirectory.Click += new System.EventHandler(this.m_btnTmpDirectory_Click);
            // 
            // m_txtWorkingDirectory
            // 
            this.m_txtWorkingDirectory.Location = new System.Drawing.Point(112, 94);
            this.m_txtWorkingDirectory.Name = "m_txtWorkingDirectory";
            this.m_txtWorkingDirectory.Size = new System.Drawing.Size(272, 20);
            this.m_txtWorkingDirectory.TabIndex = 30;
            // 
            // m_btnWorkingDirectory
            // 
            this.m_btnWorkingDirectory.Location = new System.Drawing.Point(390, 93);
            this.m_btnWorkingDirectory.Name = "m_btnWorkingDirectory";
            this.m_btnWorkingDirectory.Size = new System.Drawing.Size(24, 23);
            this.m_btnWorkingDirectory.TabIndex = 29;
            this.m_btnWorkingDirectory.Text = "...";
            this.m_btnWorkingDirectory.UseVisualStyleBackColor = true;
            this.m_btnWorkingDirectory.Click += new System.EventHandler(this.m_btnWorkingDirectory_Click);
            // 
            // m_WorkingDirect
            // 
            this.m_WorkingDirect.AutoSize = true;
            this.m_WorkingDirect.Location = new System.Drawing.Point(2, 97);
            this.m_WorkingDirect.Name = "m_WorkingDirect";
            this.m_WorkingDirect.Size = new System.Drawing.Size(93, 13);
            this.m_WorkingDirect.TabIndex = 28;
            this.m_WorkingDirect.Text = "Working directory:";
            // 
            // m_txtEPDLPath
            // 
            this.m_txtEPDLPath.Location = new System.Drawing.Point(112, 64);
            this.m_txtEPDLPath.Name = "m_txtEPDLPath";
            this.m_txtEPDLPath.Size = new System.Drawing.Size(272, 20);
            this.m_txtEPDLPath.TabIndex = 27;
            // 
            // m_btnEPDLPath
            // 
            this.m_btnEPDLPath.Location = new System.Drawing.Point(390, 63);
            this.m_btnEPDLPath.Name = "m_btnEPDLPath";
            this.m_btnEPDLPath.Size = new System.Drawing.Size(24, 23);
            this.m_btnEPDLPath.TabIndex = 26;
            this.m_btnEPDLPath.Text = "...";
            this.m_btnEPDLPath.UseVisualStyleBackColor = true;
            this.m_btnEPDLPath.Click += new System.EventHandler(this.m_btnEPDLPath_Click);
            // 
            // m_btnLoggerPath
            // 
            this.m_btnLoggerPath.Location = new System.Drawing.Point(390, 34);
            this.m_btnLoggerPath.Name = "m_btnLoggerPath";
            this.m_btnLoggerPath.Size = new System.Drawing.Size(24, 22);
            this.m_btnLoggerPath.TabIndex = 25;
            this.m_btnLoggerPath.Text = "...";
            this.m_btnLoggerPath.UseVisualStyleBackColor = true;
            this.m_btnLoggerPath.Click += new System.EventHandler(this.m_btnLoggerPath_Click);
            // 
            // m_txtLoggerPath
            // 
            this.m_txtLoggerPath.Location = new System.Drawing.Point(112, 35);
            this.m_txtLoggerPath.Name = "m_txtLoggerPath";
            this.m_txtLoggerPath.Size = new System.Drawing.Size(272, 20);
            this.m_txtLoggerPath.TabIndex = 24;
            // 
            // m_btnXlabPath
            // 
            this.m_btnXlabPath.Location = new System.Drawing.Point(390, 5);
            this.m_btnXlabPath.Name = "m_btnXlabPath";
            this.m_btnXlabPath.Size = new System.Drawing.Size(24, 23);
            this.m_btnXlabPath.TabIndex = 23;
            this.m_btnXlabPath.Text = "...";
            this.m_btnXlabPath.UseVisualStyleBackColor = true;
            this.m_btnXlabPath.Click += new System.EventHandler(this.m_btnXlabPath_Click);
            // 
            // m_txtXLabPath
            // 
            this.m_txtXLabPath.Location = new System.Drawing.Point(112, 7);
            this.m_txtXLabPath.Name = "m_txtXLabPath";
            this.m_txtXLabPath.Size = new System.Drawing.Size(272, 20);
            this.m_txtXLabPath.TabIndex = 22;
            // 
            // m_lblEPDLPath
            // 
            this.m_lblEPDLPath.AutoSize = true;
            this.m_lblEPDLPath.Location = new System.Drawing.Point(2, 67);
            this.m_lblEPDLPath.Name = "m_lblEPDLPath";
            this.m_lblEPDLPath.Size = new System.Drawing.Size(66, 13);
            this.m_lblEPDLPath.TabIndex = 21;
            this.m_lblEPDLPath.Text = "EPDL- Path:";
            // 
            // m_lblLoggerPath
            // 
            this.m_lblLoggerPath.AutoSize = true;
            this.m_lblLoggerPath.Location = new System.Drawing.Point(2, 38);
            this.m_lblLoggerPath.Name = "m_lblLoggerPath";
            this.m_lblLoggerPath.Size = new System.Drawing.Size(68, 13);
            this.m_lblLoggerPath.TabIndex = 20;
            this.m_lblLoggerPath.Text = "Logger-Path:";
            // 
            // m_lblScorpiusPath
            // 
            this.m_lblScorpiusPath.AutoSize = true;
            this.m_lblScorpiusPath.Location = new System.Drawing.Point(2, 11);
            this.m_lblScorpiusPath.Name = "m_lblScorpiusPath";
            this.m_lblScorpiusPath.Size = new System.Drawing.Size(104, 13);
            this.m_lblScorpiusPath.TabIndex = 19;
            this.m_lblScorpiusPath.Text = "Scorpius XLab-Path:";
            // 
            // m_lblXLabOK
            // 
            this.m_lblXLabOK.AutoSize = true;
            this.m_lblXLabOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXLabOK.ForeColor = System.Drawing.Color.Red;
            this.m_lblXLabOK.Location = new System.Drawing.Point(102, 9);
            this.m_lblXLabOK.Name = "m_lblXLabOK";
            this.m_lblXLabOK.Size = new System.Drawing.Size(12, 16);
            this.m_lblXLabOK.TabIndex = 34;
            this.m_lblXLabOK.Text = "!";
            this.m_lblXLabOK.Visible = false;
            // 
            // m_lblLoggerOk
            // 
            this.m_lblLoggerOk.AutoSize = true;
            this.m_lblLoggerOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLoggerOk.ForeColor = System.Drawing.Color.Red;
            this.m_lblLoggerOk.Location = new System.Drawing.Point(102, 37);
            this.m_lblLoggerOk.Name = "m_lblLoggerOk";
            this.m_lblLoggerOk.Size = new System.Drawing.Size(12, 16);
            this.m_lblLoggerOk.TabIndex = 35;
            this.m_lblLoggerOk.Text = "!";
            this.m_lblLoggerOk.Visible = false;
            // 
            // m_lblEPDLoK
            // 
            this.m_lblEPDLoK.AutoSize = true;
            this.m_lblEPDLoK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEPDLoK.ForeColor = System.Drawing.Color.Red;
            this.m_lblEPDLoK.Location = new System.Drawing.Point(102, 65);
            this.m_lblEPDLoK.Name = "m_lblEPDLoK";
            this.m_lblEPDLoK.Size = new System.Drawing.Size(12, 16);
            this.m_lblEPDLoK.TabIndex = 36;
            this.m_lblEPDLoK.Text = "!";
            this.m_lblEPDLoK.Visible = false;
            // 
            // m_lblWorkingOK
            // 
            this.m_lblWorkingOK.AutoSize = true;
            this.m_lblWorkingOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblWorkingOK.ForeColor = System.Drawing.Color.Red;
            this.m_lblWorkingOK.Location = new System.Drawing.Point(102, 96);
            this.m_lblWorkingOK.Name = "m_lblWorkingOK";
            this.m_lblWorkingOK.Size = new System.Drawing.Size(12, 16);
            this.m_lblWorkingOK.TabIndex = 37;
            this.m_lblWorkingOK.Text = "!";
            this.m_lblWorkingOK.Visible = false;
            // 
            // m_lblTmpOK
            // 
            this.m_lblTmpOK.AutoSize = true;
            this.m_lblTmpOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTmpOK.ForeColor = System.Drawing.Color.Red;
            this.m_lblTmpOK.Location = new System.Drawing.Point(102, 124);
            this.m_lblTmpOK.Name = "m_lblTmpOK";
            this.m_lblTmpOK.Size = new System.Drawing.Size(12, 16);
            this.m_lblTmpOK.TabIndex = 38;
            this.m_lblTmpOK.Text = "!";
            this.m_lblTmpOK.Visible = false;
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_txtTmpDirectory);
            this.Controls.Add(this.m_lblTmpDirec);
            this.Controls.Add(this.m_btnTmpDirectory);
            this.Controls.Add(this.m_txtWorkingDirectory);
            this.Controls.Add(this.m_btnWorkingDirectory);
            this.Controls.Add(this.m_WorkingDirect);
            this.Controls.Add(this.m_txtEPDLPath);
            this.Controls.Add(this.m_btnEPDLPath);
            this.Controls.Add(this.m_btnLoggerPath);
            this.Controls.Add(this.m_txtLoggerPath);
            this.Controls.Add(this.m_btnXlabPath);
            this.Controls.Add(this.m_txtXLabPath);
            this.Controls.Add(this.m_lblEPDLPath);
            this.Controls.Add(this.m_lblLoggerPath);
            this.Controls.Add(this.m_lblScorpiusPath);
            this.Controls.Add(this.m_lblXLabOK);
            this.Controls.Add(this.m_lblLoggerOk);
            this.Controls.Add(this.m_lblEPDLoK);
            this.Controls.Add(this.m_lblWorkingOK);
            this.Controls.Add(this.m_lblTmpOK);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(419, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion // Designer

        //=====================================================================
        #region Class Data Members

        private string m_strError;        
        #endregion //Class Data Members

        //=====================================================================
        #region Constructor
        public SettingsControl()
        {
            // InitializeComponent must run first, because InitMyComp writes into text boxes that
            // do not exist until it creates them.
            InitializeComponent();
            this.InitMyComp();
        }
        /// <summary>
        /// Internal, so the owner can call it again to reload the stored values and discard unsaved
        /// edits in the boxes.
        /// </summary>
        internal void InitMyComp()
        {
            // A missing key gives an empty box. The section and key names must match those in
            // SaveValues, or saved values will not be read back.
            this.m_txtXLabPath.Text = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "XLabPath", "");
            this.m_txtLoggerPath.Text = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "LoggerPath", "");
            this.m_txtEPDLPath.Text = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "EPDLPath", "");
            this.m_txtTmpDirectory.Text = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "TmpDirectory", "");
            this.m_txtWorkingDirectory.Text = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "");
        }
        #endregion //Constructor

        //=====================================================================
        #region Methods
        //---------------------------------------------------------------------
        private void m_btnXlabPath_Click(object sender, System.EventArgs e)
        {
            // Only .exe files are offered, which matches the File.Exists check on this row in
            // CheckValues.
            System.Windows.Forms.FileDialog fd = new System.Windows.Forms.OpenFileDialog();
            fd.Filter = "Programm file |*.exe";
            // After an earlier pick the box holds a full file path, not a folder, and that path is
            // passed to the dialog as its starting directory.
            fd.InitialDirectory = this.m_txtXLabPath.Text.Trim();
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The text is only replaced on OK; Cancel leaves it unchanged.
                this.m_txtXLabPath.Text = fd.FileName;
            }
        }
        //---------------------------------------------------------------------
        private void m_btnLoggerPath_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FileDialog fd = new System.Windows.Forms.OpenFileDialog();
            // Only .xml files are offered; CheckValues requires this path to be an existing file.
            fd.Filter = "Logger file|*.xml";
            fd.InitialDirectory = this.m_txtLoggerPath.Text.Trim();

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.m_txtLoggerPath.Text = fd.FileName;
            }
        }
        //---------------------------------------------------------------------
        private void m_btnEPDLPath_Click(object sender, System.EventArgs e)
        {
            // The three directory rows use a folder picker instead, and CheckValues checks them
            // with Directory.Exists.
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();
            fd.SelectedPath = this.m_txtEPDLPath.Text.Trim();
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.m_txtEPDLPath.Text = fd.SelectedPath;
            }
        }
        //---------------------------------------------------------------------
        private void m_btnWorkingDirectory_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the EPDL row: the dialog starts at the current text, and the box
            // changes only on OK.
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();
            fd.SelectedPath = this.m_txtWorkingDirectory.Text.Trim();
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.m_txtWorkingDirectory.Text = fd.SelectedPath;
            }
        }
        //---------------------------------------------------------------------
        private void m_btnTmpDirectory_Click(object sender, System.EventArgs e)
        {
            // Same pattern for the temp directory row.
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();
            fd.SelectedPath = this.m_txtTmpDirectory.Text.Trim();
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.m_txtTmpDirectory.Text = fd.SelectedPath;
            }
        }
        //---------------------------------------------------------------------
        public void SaveValues()
        {
            // The text is stored as typed, without the Trim that CheckValues applies, so leading
            // or trailing spaces are saved.
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", this.m_txtXLabPath.Text);
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "LoggerPath", this.m_txtLoggerPath.Text);
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "EPDLPath", this.m_txtEPDLPath.Text);
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "TmpDirectory", this.m_txtTmpDirectory.Text);
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "WorkingDirectory", this.m_txtWorkingDirectory.Text);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Function to validate the written values, if there're some errors
        /// they returned, if no error exists the function returns an empty string
        /// </summary>
        public string CheckValues()
        {
            // All markers are hidden first, so that a row fixed since the last call loses its "!".
            string strError = "";
            this.m_lblXLabOK.Visible = false;
            this.m_lblLoggerOk.Visible = false;
            this.m_lblEPDLoK.Visible = false;
            this.m_lblWorkingOK.Visible = false;
            this.m_lblTmpOK.Visible = false;

            // Check each value
            if (this.m_txtXLabPath.Text.Trim() == "")
            {
                // An empty or whitespace-only row gets the "not specified" message. The else
                // branch means a row never gets both messages.
                strError += "the Scorpius XLab exe-Path is not specified\n";
                this.m_lblXLabOK.Visible = true;
            } else
            {
                // File.Exists returns false for a directory path as well as for a missing file, so
                // picking a folder here also fails.
                if (!File.Exists(this.m_txtXLabPath.Text.Trim()))
                {
                    strError += "can't find the Scorpius XLab exe\n";
                    this.m_lblXLabOK.Visible = true;
                }
            }
            //---
            if (this.m_txtLoggerPath.Text.Trim() == "")
            {
                strError += "the logger Path is not specified\n";
                this.m_lblLoggerOk.Visible = true;
            }
            else
            {
                // The logger row must name an existing file, not a directory.
                if (!File.Exists(this.m_txtLoggerPath.Text.Trim()))
                {
                    strError += "can't find the logger path\n";
                    this.m_lblLoggerOk.Visible = true;
                }
            }            
            //---
            if (this.m_txtEPDLPath.Text.Trim() == "")
            {
                strError += "the EPDL-directroy is not specified\n";
                this.m_lblEPDLoK.Visible = true;
            }
            else
            {
                // Directory.Exists returns false when a file path is entered here.
                if (!Directory.Exists(this.m_txtEPDLPath.Text.Trim()))
                {
                    strError += "can't find the DPDL directory path\n";
                    this.m_lblEPDLoK.Visible = true;
                }
            }
            //---
            if (this.m_txtWorkingDirectory.Text.Trim() == "")
            {
                strError += "the working-directroy is not specified\n";
                this.m_lblWorkingOK.Visible = true;
            }
            else
            {
                // The directory only has to exist; nothing here checks that it can be written to.
                if (!Directory.Exists(this.m_txtWorkingDirectory.Text.Trim()))
                {
                    strError += "can't find the working directory path\n";
                    this.m_lblWorkingOK.Visible = true;
                }
            }
            //---
            if (this.m_txtTmpDirectory.Text.Trim() == "")
            {
                // The message is built from the caption text, colon included, giving "the Temp
                // directory: is not specified".
                strError += "the " + this.m_lblTmpDirec.Text + " is not specified\n";
                this.m_lblTmpOK.Visible = true;
            }
            else
            {
                if (!Directory.Exists(this.m_txtTmpDirectory.Text.Trim()))
                {
                    strError += "can't find the " + this.m_lblTmpDirec.Text + " path\n";
                    this.m_lblTmpOK.Visible = true;
                }
            }
            // Messages are joined with "\n" in row order. For example, an empty XLab path plus a
            // missing working directory returns two lines, and only those two markers are shown.
            // An empty string means every row passed.
            return strError;
        }
        #endregion //Methods
    }
    #endregion // SettingsControl
}
