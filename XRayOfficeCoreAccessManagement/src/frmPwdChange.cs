/*
 * Lets the current user replace their password. OK first compares the typed old password with the
 * stored value, then checks that both new entries match, and only then stores the new value and
 * saves it through the rights server. Any failed check clears fields and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.AccessManagement
{
    public partial class frmPwdChange : Form
    {
        public frmPwdChange()
        {
            InitializeComponent();
        }

        //OnbtnCancel_Click
        //	Cancel changing pwd
        private void OnbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //OnbtnOk_Click
        ///Check entries und close the form with an OK
        private void OnbtnOk_Click(object sender, EventArgs e)
        {
            IPerson person = (IPerson) RessourceManager.getInstance().RightsServer.CurrentUser;
            // The stored password is the decimal string of string.GetHashCode, so the typed old
            // password is converted the same way before comparing.
            if (person.Password != this.txtOldPwd.Text.GetHashCode().ToString())
            {
                MessageBox.Show(Messages.msgOldPwdNotCorrect, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtOldPwd.Text = string.Empty;
                txtNewPwd.Text = string.Empty;
                txtNewPwdRepeat.Text = string.Empty;
                txtOldPwd.Focus();
            }
            else if (txtNewPwd.Text != txtNewPwdRepeat.Text)
            {
                // Only the new-password fields are cleared; the old password was already verified.
                MessageBox.Show(Messages.msgPasswordNotEqual, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtNewPwd.Text = string.Empty;
                txtNewPwdRepeat.Text = string.Empty;
                txtNewPwd.Focus();
            }
            else
            {
                // Must use the same hash-to-string form as the check above, or later checks
                // against this value would fail.
                person.Password = txtNewPwd.Text.GetHashCode().ToString();
                IRightsServer rightsServer = RessourceManager.getInstance().RightsServer;
                rightsServer.Save();
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
