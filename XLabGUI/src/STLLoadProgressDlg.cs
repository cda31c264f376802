/*
 * Borderless, always-on-top dialog centred on its parent that shows a bold caption above a
 * continuously animating progress bar; callers change the caption through Text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XLabGUI
{
	public class STLLoadProgressDlg : System.Windows.Forms.Form
	{

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label m_lblText;
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// Frees the designer components only when disposing is true, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The bar uses marquee style, so it animates without a progress value and nothing has to
		/// update it while loading.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lblText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_lblText
            // 
            this.m_lblText.AutoSize = true;
            this.m_lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblText.Location = new System.Drawing.Point(5, 12);
            this.m_lblText.Name = "m_lblText";
            this.m_lblText.Size = new System.Drawing.Size(145, 20);
            this.m_lblText.TabIndex = 0;
            this.m_lblText.Text = "Loading STL-File";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(271, 21);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // STLLoadProgressDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 84);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.m_lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "STLLoadProgressDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.Text = "STLLoadProgressDlg";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }


		public STLLoadProgressDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides Form.Text so callers set the label text. Only calls through an STLLoadProgressDlg
		/// reference reach the label; through a Form reference the window caption changes instead.
		/// </summary>
		public new string Text
		{
			get
			{
				return m_lblText.Text;
			}
			set
			{
				m_lblText.Text = value;
			}
		}
	}

}
