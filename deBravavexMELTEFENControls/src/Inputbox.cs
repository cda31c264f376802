/*
 * Modal one-line text prompt; because it is shown inside the constructor, a caller cannot set an
 * owner or position first and reads DialogResult and Inputtext as soon as new returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Asks for one line of text. The constructor shows the dialog modally; afterwards DialogResult
	/// tells how it was closed and Inputtext holds the text ("" when cancelled).
	/// </summary>
	public class Inputbox : Form
	{
		private Label m_lblPrompt;
		private System.Windows.Forms.TextBox m_txtInput;
		private System.Windows.Forms.Button m_btnOk;
		private System.Windows.Forms.Button m_btnCancel;

		public Inputbox(string strTitle, string strPrompt, string strDefault)
			: this(strTitle, strPrompt, strDefault, false)
		{
		}

		public Inputbox(string strTitle, string strPrompt, string strDefault, bool bPassword)
		{
			InitializeComponent();
			this.Text = strTitle;
			m_lblPrompt.Text = strPrompt;
			m_txtInput.Text = strDefault;
			m_txtInput.UseSystemPasswordChar = bPassword;
			// ShowDialog hides the form rather than disposing it, which keeps m_txtInput readable
			// afterwards.
			this.ShowDialog();
		}

		/// <summary>
		/// The text entered, or "" when the dialog was cancelled.
		/// </summary>
		public string Inputtext
		{
			// The window's close box also ends with Cancel, so only the OK button or Enter returns
			// the typed text.
			get { return this.DialogResult == DialogResult.OK ? m_txtInput.Text : string.Empty; }
		}

		private void InitializeComponent()
		{
			m_lblPrompt = new Label();
			m_txtInput = new System.Windows.Forms.TextBox();
			m_btnOk = new System.Windows.Forms.Button();
			m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			m_lblPrompt.Location = new Point(12, 9);
			m_lblPrompt.Size = new Size(320, 34);
			m_txtInput.Location = new Point(12, 46);
			m_txtInput.Size = new Size(320, 20);
			m_btnOk.Text = "OK";
			m_btnOk.DialogResult = DialogResult.OK;
			m_btnOk.Location = new Point(176, 76);
			m_btnCancel.Text = "Cancel";
			m_btnCancel.DialogResult = DialogResult.Cancel;
			m_btnCancel.Location = new Point(257, 76);
			this.AcceptButton = m_btnOk;
			this.CancelButton = m_btnCancel;
			this.ClientSize = new Size(344, 110);
			this.Controls.AddRange(new Control[] { m_lblPrompt, m_txtInput, m_btnOk, m_btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
