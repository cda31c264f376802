/*
 * Picks the file extension once from the last segment of strDir. On OK it checks the trimmed name
 * and writes the combined path into the caller's ObjName; Cancel leaves that object untouched.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XLabGUI
{
	/// <summary>
	/// Asks for the name of an object to save (detector, X-ray source or phantom) and returns its
	/// file in the given folder, "folder/name.ext", in objResult.m_strName. The extension follows
	/// the folder: Detector .det, XRaySource .xra, Phantom .abs. An empty name or one that is no
	/// valid file name is refused.
	/// </summary>
	public class NameDlg : System.Windows.Forms.Form
	{
		private ObjName m_objResult;
		private string m_strDir;
		private string m_strExtension;

		private System.Windows.Forms.Label m_lblName;
		private System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		public NameDlg(string strTitle, ObjName objResult, string strDir, object objType)
		{
			InitializeComponent();
			m_objResult = objResult;
			m_strDir = strDir;
			// For a folder ending in XRaySource this is "XRaySource", giving .xra; a folder ending
			// in a separator yields an empty segment and falls to .abs.
			switch (Path.GetFileName(strDir))
			{
				case "Detector":
					m_strExtension = ".det";
					break;
				case "XRaySource":
					m_strExtension = ".xra";
					break;
				default:
					m_strExtension = ".abs";
					break;
			}
			this.Text = strTitle;
			m_lblName.Text = objType == null ? "Name" : "Name (" + objType + ")";
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			string strName = m_txtName.Text.Trim();
			// A name such as a/b contains a character that is invalid in a file name and is
			// refused.
			if (strName == string.Empty || strName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				MessageBox.Show(this, "Please enter a valid name.", this.Text);
				return;
			}
			m_objResult.m_strName = Path.Combine(m_strDir, strName + m_strExtension);
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblName
			// 
			this.m_lblName.Location = new System.Drawing.Point(12, 15);
			this.m_lblName.Size = new System.Drawing.Size(150, 20);
			// 
			// m_txtName
			// 
			this.m_txtName.Location = new System.Drawing.Point(12, 38);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.Size = new System.Drawing.Size(250, 20);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(106, 70);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(187, 70);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.Text = "Cancel";
			// 
			// NameDlg
			// 
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(274, 105);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_lblName, this.m_txtName, this.m_btnOK, this.m_btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NameDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
