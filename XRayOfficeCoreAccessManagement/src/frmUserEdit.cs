/*
 * Dialog that edits a user's login name, short name and password, filling the boxes from the
 * person in the constructor. On OK it checks the name against other users and the two password
 * boxes against each other, then writes into the person and, for a user not yet stored, adds it to
 * the store's Persons. The OK button stays disabled while the name box holds only blanks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Bearbeitet Name, Kurzname und Passwort eines Benutzers. A name that another user has is
    /// refused; an empty password box keeps the password of a stored user. On OK a user that is
    /// not yet in the store is added to it.
    /// </summary>
    internal class frmUserEdit : Form
    {
        private IPerson _person;

        public frmUserEdit(IPerson person)
        {
            InitializeComponent();
            _person = person;
            txtName.Text = person.Name;
            txtShortName.Text = person.ShortName;
        }

        private IRightsPersistator Persistator
        {
            get { return ((IPersistator)RessourceManager.getInstance().RightsServer).Persistator; }
        }

        private void OntxtName_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = txtName.Text.Trim().Length > 0;
        }

        private void OnbtnOk_Click(object sender, EventArgs e)
        {
            string strName = txtName.Text.Trim();
            // bNew is decided before any field of the person changes: the user counts as new when
            // its Id is not a key of Persons.
            bool bNew = !Persistator.Persons.ContainsKey(_person.Id);
            // The uniqueness check runs only when the name differs in more than case, so renaming
            // "Admin" to "admin" skips UserExist and a user may change the case of its own name.
            if (strName.ToLower() != _person.Name.ToLower() && Persistator.UserExist(strName))
            {
                MessageBox.Show(Messages.msgUserNameExists, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtName.Focus();
            }
            else if (txtPassword.Text != txtPasswordRepeat.Text)
            {
                MessageBox.Show(Messages.msgPasswordNotEqual, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtPassword.Text = string.Empty;
                txtPasswordRepeat.Text = string.Empty;
                txtPassword.Focus();
            }
            else
            {
                _person.Name = strName;
                _person.ShortName = txtShortName.Text.Trim();
                // A stored user keeps its old hash when the password box is empty; a new user
                // always gets one, even for an empty password, because bNew forces this branch.
                if (bNew || txtPassword.Text.Length > 0)
                    _person.Password = txtPassword.Text.GetHashCode().ToString();
                if (bNew)
                    Persistator.Persons.Add(_person.Id, _person);
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        #region Layout
        private Label lblName;
        private Label lblShortName;
        private Label lblPassword;
        private Label lblPasswordRepeat;
        private de.Bravavex.MELTEFEN.Controls.TextBox txtName;
        private de.Bravavex.MELTEFEN.Controls.TextBox txtShortName;
        private de.Bravavex.MELTEFEN.Controls.TextBox txtPassword;
        private de.Bravavex.MELTEFEN.Controls.TextBox txtPasswordRepeat;
        private de.Bravavex.MELTEFEN.Controls.Button btnOk;
        private de.Bravavex.MELTEFEN.Controls.Button btnCancel;

        private void InitializeComponent()
        {
            lblName = new Label();
            lblShortName = new Label();
            lblPassword = new Label();
            lblPasswordRepeat = new Label();
            txtName = new de.Bravavex.MELTEFEN.Controls.TextBox();
            txtShortName = new de.Bravavex.MELTEFEN.Controls.TextBox();
            txtPassword = new de.Bravavex.MELTEFEN.Controls.TextBox();
            txtPasswordRepeat = new de.Bravavex.MELTEFEN.Controls.TextBox();
            btnOk = new de.Bravavex.MELTEFEN.Controls.Button();
            btnCancel = new de.Bravavex.MELTEFEN.Controls.Button();
            this.SuspendLayout();
            Label[] labels = { lblName, lblShortName, lblPassword, lblPasswordRepeat };
            string[] texts = { "Login name:", "Short name:", "Password:", "Repeat password:" };
            Control[] boxes = { txtName, txtShortName, txtPassword, txtPasswordRepeat };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = texts[i];
                labels[i].Location = new Point(12, 15 + i * 28);
                labels[i].Size = new Size(110, 20);
                boxes[i].Location = new Point(128, 12 + i * 28);
                boxes[i].Size = new Size(180, 20);
                boxes[i].TabIndex = i;
            }
            txtPassword.UseSystemPasswordChar = true;
            txtPasswordRepeat.UseSystemPasswordChar = true;
            txtName.TextChanged += new EventHandler(OntxtName_TextChanged);
            btnOk.Text = "OK";
            btnOk.Enabled = false;
            btnOk.Location = new Point(152, 128);
            btnOk.TabIndex = 4;
            btnOk.Click += new EventHandler(OnbtnOk_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(233, 128);
            btnCancel.TabIndex = 5;
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(320, 164);
            this.Controls.AddRange(labels);
            this.Controls.AddRange(boxes);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "frmUserEdit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
