/*
 * A fixed-size modal dialog shows the settings control above OK and Cancel buttons. OK asks the
 * control to validate its values, lets the user save anyway if problems are reported, then saves
 * and closes with DialogResult.OK. Cancel closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;



namespace XLabGUI
{
	public class SettingsDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private SettingsControl m_SettingsControl;
		private Linie.Linie linie1;
		private Linie.Linie linie2;
		private System.Windows.Forms.Button m_btnIsOk;
		private System.Windows.Forms.Button m_btnIsCancel;
		private System.ComponentModel.IContainer components;

	//*****************************************************************************/

		public SettingsDlg()
		{
			InitializeComponent();
		}

		public SettingsDlg(string strTitle)
		{
			InitializeComponent();
			this.Text = strTitle;
			m_SettingsControl.CheckValues();
		}

	//*****************************************************************************/

		private void m_btnIsOk_Click(object sender, System.EventArgs e)
		{	
			string strMessage="";
			
			strMessage = m_SettingsControl.CheckValues();

			// An empty message means validation found nothing. Otherwise the problems are listed,
			// and any answer but Yes returns early, leaving the dialog open and nothing saved.
			if(strMessage != "")
			{
				if(MessageBox.Show("There are the following problems: \n" + strMessage +
				"Do you want save these settings?", "Path",MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)					
					return;
			}

			// Saving happens before DialogResult is set, so the caller sees the stored values once
			// ShowDialog returns OK.
			m_SettingsControl.SaveValues();
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}


	//*****************************************************************************/
	private void m_btnIsCancel_Click(object sender, System.EventArgs e)
	{
		// SaveValues is never called on this path, so edits made in the control are not stored.
		this.Close();
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Owned components are released only on an explicit Dispose, not from the finalizer path.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.label4 = new System.Windows.Forms.Label();
		this.linie1 = new Linie.Linie();
		this.linie2 = new Linie.Linie();
		this.m_btnIsOk = new System.Windows.Forms.Button();
		this.m_btnIsCancel = new System.Windows.Forms.Button();
		this.m_SettingsControl = new XLabGUI.SettingsControl();
		this.SuspendLayout();
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(0, 0);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(100, 23);
		this.label4.TabIndex = 0;
		// 
		// linie1
		// 
		this.linie1.BackColor = System.Drawing.Color.Transparent;
		this.linie1.Location = new System.Drawing.Point(0, 0);
		this.linie1.Name = "linie1";
		this.linie1.ShadowColor = System.Drawing.Color.DarkGray;
		this.linie1.Size = new System.Drawing.Size(164, 14);
		this.linie1.TabIndex = 0;
		// 
		// linie2
		// 
		this.linie2.BackColor = System.Drawing.Color.Transparent;
		this.linie2.ForeColor = System.Drawing.SystemColors.ControlDark;
		this.linie2.Location = new System.Drawing.Point(5, 151);
		this.linie2.Name = "linie2";
		this.linie2.Schatten = true;
		this.linie2.ShadowColor = System.Drawing.Color.WhiteSmoke;
		this.linie2.Size = new System.Drawing.Size(409, 4);
		this.linie2.TabIndex = 1;
		// 
		// m_btnIsOk
		// 
		this.m_btnIsOk.Location = new System.Drawing.Point(228, 160);
		this.m_btnIsOk.Name = "m_btnIsOk";
		this.m_btnIsOk.Size = new System.Drawing.Size(90, 23);
		this.m_btnIsOk.TabIndex = 2;
		this.m_btnIsOk.Text = "OK";
		this.m_btnIsOk.UseVisualStyleBackColor = true;
		this.m_btnIsOk.Click += new System.EventHandler(this.m_btnIsOk_Click);
		// 
		// m_btnIsCancel
		// 
		this.m_btnIsCancel.Location = new System.Drawing.Point(324, 160);
		this.m_btnIsCancel.Name = "m_btnIsCancel";
		this.m_btnIsCancel.Size = new System.Drawing.Size(90, 23);
		this.m_btnIsCancel.TabIndex = 3;
		this.m_btnIsCancel.Text = "Cancel";
		this.m_btnIsCancel.UseVisualStyleBackColor = true;
		this.m_btnIsCancel.Click += new System.EventHandler(this.m_btnIsCancel_Click);
		// 
		// m_SettingsControl
		// 
		this.m_SettingsControl.Location = new System.Drawing.Point(2, 1);
		this.m_SettingsControl.Name = "m_SettingsControl";
		this.m_SettingsControl.Size = new System.Drawing.Size(419, 150);
		this.m_SettingsControl.TabIndex = 0;
		// 
		// SettingsDlg
		// 
		this.ClientSize = new System.Drawing.Size(424, 189);
		this.Controls.Add(this.m_btnIsCancel);
		this.Controls.Add(this.m_btnIsOk);
		this.Controls.Add(this.linie2);
		this.Controls.Add(this.m_SettingsControl);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsDlg";
		this.Text = "Path settings";
		this.ResumeLayout(false);
	}
	#endregion
}
}
