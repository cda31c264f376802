using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using XRayOffice.Messaging;

namespace XLabGUI
{
	/// <summary>
	/// Lists the saved objects of one kind (name to file) and loads the chosen one into the
	/// project: a detector (.det), an X-ray source (.xra) or a phantom (.abs).
	/// </summary>
	public class SelectionDlg : System.Windows.Forms.Form
	{
		private Dictionary<string, string> m_dicFiles;
		private string m_strExtension;

		private System.Windows.Forms.ListBox m_lstNames;
		private System.Windows.Forms.Button m_btnLoad;
		private System.Windows.Forms.Button m_btnCancel;

		public SelectionDlg(Dictionary<string, string> dicFiles, string strExtension)
		{
			InitializeComponent();
			m_dicFiles = dicFiles;
			m_strExtension = strExtension;
			foreach (string strName in dicFiles.Keys)
			{
				m_lstNames.Items.Add(strName);
			}
		}

		private void m_btnLoad_Click(object sender, EventArgs e)
		{
			if (m_lstNames.SelectedItem == null)
			{
				MessageBox.Show(this, "Please select an object.", this.Text);
				return;
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(m_dicFiles[(string)m_lstNames.SelectedItem]);
				switch (m_strExtension)
				{
					case ".det":
						// the saved detector replaces the current one with its filters, as the source does
						DetectorClass.SetDefaultValue();
						DetectorClass.GetTreeNode().Nodes.Clear();
						DetectorClass.SetXmlNode(doc, doc.SelectSingleNode("PROJECT/Detector"));
						break;
					case ".xra":
						// as File → Load: the saved source replaces the current one with its filters
						Source.SetDefaultValue();
						Source.GetTreeNode().Nodes.Clear();
						Source.SetXmlNode(doc.SelectSingleNode("PROJECT/Source"));
						Messenger.getInstance().SendMessage(this, "SET_SOURCE_TYPE", null);
						break;
					case ".abs":
						// takes the current absorbers out of the tree and the views
						PhantomClass.GetInstance().SetDefaultValue();
						PhantomClass.GetInstance().SetPhantomNode(doc, doc.SelectSingleNode("PROJECT/Phantom"));
						break;
				}
				Messenger.getInstance().SendMessage(this, "REFRESH_PROPERTYGRID", null);
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Couldn't load the object.\nThe following error occurred:\n " + ex.Message, this.Text);
			}
		}

		private void InitializeComponent()
		{
			this.m_lstNames = new System.Windows.Forms.ListBox();
			this.m_btnLoad = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lstNames
			// 
			this.m_lstNames.Location = new System.Drawing.Point(12, 12);
			this.m_lstNames.Name = "m_lstNames";
			this.m_lstNames.Size = new System.Drawing.Size(250, 160);
			this.m_lstNames.Sorted = true;
			this.m_lstNames.DoubleClick += new System.EventHandler(this.m_btnLoad_Click);
			// 
			// m_btnLoad
			// 
			this.m_btnLoad.Location = new System.Drawing.Point(106, 180);
			this.m_btnLoad.Name = "m_btnLoad";
			this.m_btnLoad.Size = new System.Drawing.Size(75, 23);
			this.m_btnLoad.Text = "Load";
			this.m_btnLoad.Click += new System.EventHandler(this.m_btnLoad_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(187, 180);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.Text = "Cancel";
			// 
			// SelectionDlg
			// 
			this.AcceptButton = this.m_btnLoad;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(274, 215);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_lstNames, this.m_btnLoad, this.m_btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectionDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load object";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
