/*
 * Hosts the picture list and progress controls and exposes them through internal properties. On
 * Load, the panel sends itself as the payload of "PREVIEWSLIDER_CREATED", so receivers can reach
 * both controls. The Load file button picks a .rek file and shows a modeless progress dialog. It
 * then loads the file into a RecPreViewFrm and opens that form modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XRayOffice.Messaging;
using XRayOfficeCore;


namespace XLabGUI.PreView
{
	public class SlidingToolPanel : XRayOfficeCore.GUI.ToolPanel
	{
		private System.ComponentModel.IContainer components;
		private ProgressControl m_ctrProgress;
		private PictureListCtrl m_ctrPictureList;
		private Linie.Linie linie1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;


		public SlidingToolPanel() :
			base()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
		private void SlidingToolPanel_Load(object sender, EventArgs e)
		{
			// Runs on Load, so receivers get the panel after InitializeComponent has created both
			// controls.
			Messenger.getInstance().SendMessage(this,"PREVIEWSLIDER_CREATED",this);
		}


		internal PictureListCtrl PictureListControl
		{
			get
			{
				return m_ctrPictureList;
			}
		}
		internal ProgressControl ProgressControl
		{
			get
			{
				return m_ctrProgress;
			}
		}

		/// <summary>
		/// LoadRecFile blocks the UI thread, so the progress dialog is painted before loading and
		/// closed when loading ends or fails.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			STLLoadProgressDlg dlg = null;
			System.Windows.Forms.FileDialog fd = new System.Windows.Forms.OpenFileDialog();
			// Only files ending in .rek are listed.
			fd.Filter = "rek file *.rek |*.rek";
			if (fd.ShowDialog() == DialogResult.OK)
			{
				try
				{
					dlg = ShowProgress();

					RecPreViewFrm frm = new RecPreViewFrm();
					frm.LoadRecFile(fd.FileName);
					// Closes the progress dialog before the preview opens modally; the finally block
					// closes it if loading threw.
					dlg.Dispose();
					frm.ShowDialog();
				}
				catch(Exception ex)
				{
					// Any failure while showing progress, loading or previewing is logged with its
					// message only, and the click ends quietly.
					Logger.getInstance().Write("SlidingToolPanel.button1_Click: (Load volume)" + ex.Message, LogType.Error);
				}
				finally
				{
					// dlg is still null if ShowProgress threw before returning, so no dialog needs
					// closing.
					if(dlg!=null)
					{
						dlg.Dispose();
					}
				}
			}
			
		}

		/// <summary>
		/// Modeless on the UI thread, so that no second UI thread pumps events beside it.
		/// </summary>
		private STLLoadProgressDlg ShowProgress()
		{
			STLLoadProgressDlg dlg = new STLLoadProgressDlg();
			dlg.Text = "Loading *.rek file.";			
			dlg.Show();
			// Refresh paints the dialog at once, because the load that follows blocks the message
			// loop that would normally paint it.
			dlg.Refresh();
			return dlg;
		}



		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrProgress = new XLabGUI.PreView.ProgressControl();
			this.m_ctrPictureList = new XLabGUI.PreView.PictureListCtrl();
			this.linie1 = new Linie.Linie();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_ctrProgress
			// 
			this.m_ctrProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ctrProgress.Location = new System.Drawing.Point(-1, 271);
			this.m_ctrProgress.Name = "m_ctrProgress";
			this.m_ctrProgress.Size = new System.Drawing.Size(271, 135);
			this.m_ctrProgress.TabIndex = 0;
			// 
			// m_ctrPictureList
			// 
			this.m_ctrPictureList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ctrPictureList.Location = new System.Drawing.Point(1, 2);
			this.m_ctrPictureList.Name = "m_ctrPictureList";
			this.m_ctrPictureList.Size = new System.Drawing.Size(271, 259);
			this.m_ctrPictureList.TabIndex = 1;
			// 
			// linie1
			// 
			this.linie1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.linie1.BackColor = System.Drawing.Color.Transparent;
			this.linie1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.linie1.LineWidth = 2;
			this.linie1.Location = new System.Drawing.Point(6, 265);
			this.linie1.Name = "linie1";
			this.linie1.Schatten = true;
			this.linie1.ShadowColor = System.Drawing.Color.WhiteSmoke;
			this.linie1.Size = new System.Drawing.Size(260, 5);
			this.linie1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 400);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 15);
			this.label1.TabIndex = 3;
			this.label1.Text = "Reconstruction file:";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(1, 427);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(269, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "Load file";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// SlidingToolPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(273, 500);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linie1);
			this.Controls.Add(this.m_ctrPictureList);
			this.Controls.Add(this.m_ctrProgress);
			this.Name = "SlidingToolPanel";
			this.Text = "Preview progress control";
			this.Load += new System.EventHandler(this.SlidingToolPanel_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

}
