using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.AccessManagement
{
    internal class frmLogin : Form
    {
        private LogOnResults _logOnResult;

        private ComboBox cmbUsername;

        private Label lblUsername;

        private Label lblPassword;

        private TextBox txtPassword;

        private Button btnOK;

        private Button btnEsc;

        private IContainer components;

        public frmLogin()
        {
            InitializeComponent();
            ArrayList userNames = RessourceManager.getInstance().RightsServer.UserNames;
            this.cmbUsername.DataSource = userNames;
            SettingProperty<string> settingProperty = SettingsManager.getInstance().GetProperty<string>("xrayoffice/lastuser", this.cmbUsername.Text);
            settingProperty.Hidden = true;
            string value = settingProperty.Value;
            this.Shown += this.frmLogin_Shown;
            if (userNames.Contains(value))
            {
                this.cmbUsername.SelectedItem = value;
            }
        }

        public LogOnResults LogOnResult
        {
            get
            {
                return this._logOnResult;
            }

            private set
            {
                this._logOnResult = value;
            }
        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            if (SettingsManager.getInstance().GetValue<bool>("xrayoffice/startup/loginfocuspassword", true))
            {
                this.txtPassword.Focus();
            }
        }

        private void OnbtnOK_Click(object sender, EventArgs e)
        {
            this.LogOnResult = RessourceManager.getInstance().RightsServer.LogOn(this.cmbUsername.Text, this.txtPassword.Text);
            switch (this.LogOnResult)
            {
                case LogOnResults.success:
                    this.DialogResult = DialogResult.OK;
                    SettingsManager.getInstance().GetProperty<string>("xrayoffice/lastuser", this.cmbUsername.Text).Value = this.cmbUsername.Text;
                    this.Close();
                    return;
                case LogOnResults.failNoUser:
                    MessageBox.Show(Messages.logonResultUserUnknown, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                case LogOnResults.failWrongPassword:
                    MessageBox.Show(Messages.logonResultWrongPassword, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtPassword.Text = string.Empty;
                    return;
                default:
                    return;
            }
        }

        private void OnbtnEsc_Click(object sender, EventArgs e)
        {
            this.LogOnResult = LogOnResults.notLogged;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLogin));
            this.cmbUsername = new ComboBox();
            this.lblUsername = new Label();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnEsc = new Button();
            base.SuspendLayout();
            this.cmbUsername.AccessibleDescription = null;
            this.cmbUsername.AccessibleName = null;
            componentResourceManager.ApplyResources(this.cmbUsername, "cmbUsername");
            this.cmbUsername.BackgroundImage = null;
            this.cmbUsername.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUsername.Font = null;
            this.cmbUsername.Name = "cmbUsername";
            this.cmbUsername.Sorted = true;
            this.lblUsername.AccessibleDescription = null;
            this.lblUsername.AccessibleName = null;
            componentResourceManager.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Font = null;
            this.lblUsername.Name = "lblUsername";
            this.lblPassword.AccessibleDescription = null;
            this.lblPassword.AccessibleName = null;
            componentResourceManager.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Font = null;
            this.lblPassword.Name = "lblPassword";
            this.txtPassword.AccessibleDescription = null;
            this.txtPassword.AccessibleName = null;
            componentResourceManager.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.BackgroundImage = null;
            this.txtPassword.Font = null;
            this.txtPassword.Name = "txtPassword";
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            componentResourceManager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += this.OnbtnOK_Click;
            this.btnEsc.AccessibleDescription = null;
            this.btnEsc.AccessibleName = null;
            componentResourceManager.ApplyResources(this.btnEsc, "btnEsc");
            this.btnEsc.BackgroundImage = null;
            this.btnEsc.DialogResult = DialogResult.Cancel;
            this.btnEsc.Font = null;
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += this.OnbtnEsc_Click;
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnEsc;
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.cmbUsername);
            this.Font = null;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "frmLogin";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
