using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XRayOfficeCore;
using XRayOfficeCore.AccessManagement;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.GUI;
using Button = de.Bravavex.MELTEFEN.Controls.Button;

namespace XRayOfficeCore.AccessManagement
{
    [de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUid("5e8ac06b-2b6f-4880-a58c-b005d08275e2")]
    [XRayOfficePanel("frmTestLogin", "")]
    public class frmTestLogin : XRayOfficeCore.GUI.Panel
    {
        public frmTestLogin()
        {
            InitializeComponent();
            IRightsServer rightsServer = RessourceManager.getInstance().RightsServer;
        }

        private void frmTest_Load(object sender, EventArgs e)
        {
        }

        private void btnOpenMMC_Click(object sender, EventArgs e)
        {
            RessourceManager.getInstance().RightsServer.OpenManagementConsole();
        }

        private void btnLogOn_Click(object sender, EventArgs e)
        {
            RessourceManager.getInstance().RightsServer.LogOn();
            this.setCurrentUser();
        }

        private void setCurrentUser()
        {
            User currentUser = RessourceManager.getInstance().RightsServer.CurrentUser;
            if ((object)currentUser == null)
            {
                label1.Text = "kein User";
                return;
            }
            label1.Text = "CurrentUser: " + currentUser.UserName;
        }

        private void btnLogOut_Click(object sender, EventArgs e)
        {
            RessourceManager.getInstance().RightsServer.LogOff();
            this.setCurrentUser();
        }

        private void btnChangePWD_Click(object sender, EventArgs e)
        {
            RessourceManager.getInstance().RightsServer.ChangePassword();
        }

        private void chkEnableDatepicker_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox1.Enabled = this.chkEnableDatepicker.Checked;
        }

        private void dateTimePicker1_EnabledChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOpenMMC = new Button();
            this.btnLogOn = new Button();
            this.btnLogOut = new Button();
            this.btnChangePWD = new Button();
            this.label1 = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.chkEnableDatepicker = new CheckBox();
            this.textBox1 = new de.Bravavex.MELTEFEN.Controls.TextBox();
            base.SuspendLayout();
            this.btnOpenMMC.Location = new Point(22, 26);
            this.btnOpenMMC.Name = "btnOpenMMC";
            this.btnOpenMMC.Size = new Size(75, 23);
            this.btnOpenMMC.TabIndex = 0;
            this.btnOpenMMC.Text = "MMC";
            this.btnOpenMMC.UseVisualStyleBackColor = true;
            this.btnOpenMMC.Click += this.btnOpenMMC_Click;
            this.btnLogOn.Location = new Point(22, 67);
            this.btnLogOn.Name = "btnLogOn";
            this.btnLogOn.Size = new Size(75, 23);
            this.btnLogOn.TabIndex = 1;
            this.btnLogOn.Text = "LogOn";
            this.btnLogOn.UseVisualStyleBackColor = true;
            this.btnLogOn.Click += this.btnLogOn_Click;
            this.btnLogOut.Location = new Point(22, 96);
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.Size = new Size(75, 23);
            this.btnLogOut.TabIndex = 2;
            this.btnLogOut.Text = "LogOut";
            this.btnLogOut.UseVisualStyleBackColor = true;
            this.btnLogOut.Click += this.btnLogOut_Click;
            this.btnChangePWD.Location = new Point(22, 125);
            this.btnChangePWD.Name = "btnChangePWD";
            this.btnChangePWD.Size = new Size(75, 23);
            this.btnChangePWD.TabIndex = 3;
            this.btnChangePWD.Text = "ChangePWD";
            this.btnChangePWD.UseVisualStyleBackColor = true;
            this.btnChangePWD.Click += this.btnChangePWD_Click;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(112, 77);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            this.dateTimePicker1.Location = new Point(224, 28);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(200, 20);
            this.dateTimePicker1.TabIndex = 5;
            this.dateTimePicker1.EnabledChanged += this.dateTimePicker1_EnabledChanged;
            this.chkEnableDatepicker.AutoSize = true;
            this.chkEnableDatepicker.Checked = true;
            this.chkEnableDatepicker.CheckState = CheckState.Checked;
            this.chkEnableDatepicker.Location = new Point(224, 103);
            this.chkEnableDatepicker.Name = "chkEnableDatepicker";
            this.chkEnableDatepicker.Size = new Size(64, 17);
            this.chkEnableDatepicker.TabIndex = 6;
            this.chkEnableDatepicker.Text = "enabled";
            this.chkEnableDatepicker.UseVisualStyleBackColor = true;
            this.chkEnableDatepicker.CheckedChanged += this.chkEnableDatepicker_CheckedChanged;
            this.textBox1.Location = new Point(224, 77);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(100, 20);
            this.textBox1.TabIndex = 7;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(492, 266);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.chkEnableDatepicker);
            base.Controls.Add(this.dateTimePicker1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnChangePWD);
            base.Controls.Add(this.btnLogOut);
            base.Controls.Add(this.btnLogOn);
            base.Controls.Add(this.btnOpenMMC);
            base.Name = "frmTestLogin";
            this.Text = "frmTest";
            this.Load += this.frmTest_Load;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private Button btnOpenMMC;

        private Button btnLogOn;

        private Button btnLogOut;

        private Button btnChangePWD;

        private Label label1;

        private System.Windows.Forms.DateTimePicker dateTimePicker1;

        private System.Windows.Forms.CheckBox chkEnableDatepicker;

        private de.Bravavex.MELTEFEN.Controls.TextBox textBox1;
    }
}
