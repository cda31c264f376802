using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using XRayOfficeCore;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.AccessManagement
{
    public partial class frmPwdChange
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPwdChange));
            this.btnCancel = new de.Bravavex.MELTEFEN.Controls.Button();
            this.btnOk = new de.Bravavex.MELTEFEN.Controls.Button();
            this.txtNewPwdRepeat = new de.Bravavex.MELTEFEN.Controls.TextBox();
            this.txtOldPwd = new de.Bravavex.MELTEFEN.Controls.TextBox();
            this.txtNewPwd = new de.Bravavex.MELTEFEN.Controls.TextBox();
            this.lblOldPwd = new System.Windows.Forms.Label();
            this.lblNewPwd = new System.Windows.Forms.Label();
            this.lblNewPwdRepeat = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //btnCancel
            //
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnbtnCancel_Click);
            //
            //btnOk
            //
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnbtnOk_Click);
            //
            //txtNewPwdRepeat
            //
            this.txtNewPwdRepeat.AccessibleDescription = null;
            this.txtNewPwdRepeat.AccessibleName = null;
            resources.ApplyResources(this.txtNewPwdRepeat, "txtNewPwdRepeat");
            this.txtNewPwdRepeat.BackgroundImage = null;
            this.txtNewPwdRepeat.Font = null;
            this.txtNewPwdRepeat.Name = "txtNewPwdRepeat";
            //
            //txtOldPwd
            //
            this.txtOldPwd.AccessibleDescription = null;
            this.txtOldPwd.AccessibleName = null;
            resources.ApplyResources(this.txtOldPwd, "txtOldPwd");
            this.txtOldPwd.BackgroundImage = null;
            this.txtOldPwd.Font = null;
            this.txtOldPwd.Name = "txtOldPwd";
            //
            //txtNewPwd
            //
            this.txtNewPwd.AccessibleDescription = null;
            this.txtNewPwd.AccessibleName = null;
            resources.ApplyResources(this.txtNewPwd, "txtNewPwd");
            this.txtNewPwd.BackgroundImage = null;
            this.txtNewPwd.Font = null;
            this.txtNewPwd.Name = "txtNewPwd";
            //
            //lblOldPwd
            //
            this.lblOldPwd.AccessibleDescription = null;
            this.lblOldPwd.AccessibleName = null;
            resources.ApplyResources(this.lblOldPwd, "lblOldPwd");
            this.lblOldPwd.Font = null;
            this.lblOldPwd.Name = "lblOldPwd";
            //
            //lblNewPwd
            //
            this.lblNewPwd.AccessibleDescription = null;
            this.lblNewPwd.AccessibleName = null;
            resources.ApplyResources(this.lblNewPwd, "lblNewPwd");
            this.lblNewPwd.Font = null;
            this.lblNewPwd.Name = "lblNewPwd";
            //
            //lblNewPwdRepeat
            //
            this.lblNewPwdRepeat.AccessibleDescription = null;
            this.lblNewPwdRepeat.AccessibleName = null;
            resources.ApplyResources(this.lblNewPwdRepeat, "lblNewPwdRepeat");
            this.lblNewPwdRepeat.Font = null;
            this.lblNewPwdRepeat.Name = "lblNewPwdRepeat";
            //
            //frmPwdChange
            //
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblNewPwdRepeat);
            this.Controls.Add(this.lblNewPwd);
            this.Controls.Add(this.lblOldPwd);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.txtNewPwdRepeat);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPwdChange";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private de.Bravavex.MELTEFEN.Controls.Button btnCancel;

        private de.Bravavex.MELTEFEN.Controls.Button btnOk;

        private de.Bravavex.MELTEFEN.Controls.TextBox txtNewPwdRepeat;

        private de.Bravavex.MELTEFEN.Controls.TextBox txtOldPwd;

        private de.Bravavex.MELTEFEN.Controls.TextBox txtNewPwd;

        private Label lblOldPwd;

        private Label lblNewPwd;

        private Label lblNewPwdRepeat;

        private IContainer components;
        #endregion
    }
}
