using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace XLabGUI
{
	/// <summary>
	/// Asks for the STL file of a new STL object, its scaling and whether it is centred on the
	/// origin. OK writes them into the object; it is refused while the file does not exist or the
	/// scaling is no number greater than 0.
	/// </summary>
	public class STLLoadDlg : System.Windows.Forms.Form
	{
		private STL m_objSTL;

		private System.Windows.Forms.Label m_lblFile;
		private System.Windows.Forms.TextBox m_txtFile;
		private System.Windows.Forms.Button m_btnBrowse;
		private System.Windows.Forms.Label m_lblScaling;
		private System.Windows.Forms.TextBox m_txtScaling;
		private System.Windows.Forms.CheckBox m_chkAroundOrigin;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		public STLLoadDlg(STL objSTL)
		{
			InitializeComponent();
			m_objSTL = objSTL;
			m_txtFile.Text = objSTL.Filename;
			m_txtScaling.Text = (objSTL.Scaling > 0 ? objSTL.Scaling : 1).ToString(CultureInfo.CurrentCulture);
			m_chkAroundOrigin.Checked = objSTL.AroundOrigin;
		}

		private void m_btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "STL-file |*.stl";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				m_txtFile.Text = openFileDialog.FileName;
			}
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			double dScaling;
			if (!File.Exists(m_txtFile.Text.Trim()))
			{
				MessageBox.Show(this, "The STL-file doesn't exist.", "STL");
				return;
			}
			if (!double.TryParse(m_txtScaling.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dScaling) || dScaling <= 0)
			{
				MessageBox.Show(this, "The scaling must be a number greater than 0.", "STL");
				return;
			}
			m_objSTL.Filename = m_txtFile.Text.Trim();
			m_objSTL.Scaling = dScaling;
			m_objSTL.AroundOrigin = m_chkAroundOrigin.Checked;
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.m_lblFile = new System.Windows.Forms.Label();
			this.m_txtFile = new System.Windows.Forms.TextBox();
			this.m_btnBrowse = new System.Windows.Forms.Button();
			this.m_lblScaling = new System.Windows.Forms.Label();
			this.m_txtScaling = new System.Windows.Forms.TextBox();
			this.m_chkAroundOrigin = new System.Windows.Forms.CheckBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblFile
			// 
			this.m_lblFile.Location = new System.Drawing.Point(12, 15);
			this.m_lblFile.Size = new System.Drawing.Size(70, 20);
			this.m_lblFile.Text = "STL-file";
			// 
			// m_txtFile
			// 
			this.m_txtFile.Location = new System.Drawing.Point(85, 12);
			this.m_txtFile.Name = "m_txtFile";
			this.m_txtFile.Size = new System.Drawing.Size(250, 20);
			// 
			// m_btnBrowse
			// 
			this.m_btnBrowse.Location = new System.Drawing.Point(341, 10);
			this.m_btnBrowse.Name = "m_btnBrowse";
			this.m_btnBrowse.Size = new System.Drawing.Size(30, 23);
			this.m_btnBrowse.Text = "...";
			this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
			// 
			// m_lblScaling
			// 
			this.m_lblScaling.Location = new System.Drawing.Point(12, 45);
			this.m_lblScaling.Size = new System.Drawing.Size(70, 20);
			this.m_lblScaling.Text = "Scaling";
			// 
			// m_txtScaling
			// 
			this.m_txtScaling.Location = new System.Drawing.Point(85, 42);
			this.m_txtScaling.Name = "m_txtScaling";
			this.m_txtScaling.Size = new System.Drawing.Size(80, 20);
			// 
			// m_chkAroundOrigin
			// 
			this.m_chkAroundOrigin.Location = new System.Drawing.Point(85, 70);
			this.m_chkAroundOrigin.Name = "m_chkAroundOrigin";
			this.m_chkAroundOrigin.Size = new System.Drawing.Size(200, 20);
			this.m_chkAroundOrigin.Text = "Around origin";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(215, 100);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(296, 100);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.Text = "Cancel";
			// 
			// STLLoadDlg
			// 
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(383, 135);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_lblFile, this.m_txtFile, this.m_btnBrowse, this.m_lblScaling, this.m_txtScaling, this.m_chkAroundOrigin, this.m_btnOK, this.m_btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "STLLoadDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load STL-file";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
