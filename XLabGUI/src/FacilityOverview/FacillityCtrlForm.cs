/*
 * Shows the machine in two stacked facility views, a side view above a top view, and registers
 * both with one FacilityManager under the keys "LTR" and "TOP". The constructor wires the views,
 * makes the trajectory the origin and sets the position limits, all after InitializeComponent has
 * created the manager. On Load the form announces itself over the messenger.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Facility;
using XRayOfficeCore.GUI;
using XRayOffice.Messaging;

namespace XLabGUI.FacilityOverview
{
	/// <summary>
	/// Summary description for FacillityCtrlForm.
	/// </summary>
	public class FacillityCtrlForm : ToolPanel
	{
		private System.ComponentModel.IContainer components;
		private FacilityManager m_facilityManager = null;
		private System.Windows.Forms.Panel m_facilityControl2Panel;
		private Facility.Facility	m_facilityControl2;
		private System.Windows.Forms.Panel m_facilityControl1Panel;
		private Facility.Facility	m_facilityControl1;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
		

		public FacillityCtrlForm()
		{
			InitializeComponent();

			// These lines must follow InitializeComponent, because m_facilityManager is still null
			// before that call. They override the designer's NONE origin and its null limits.
			m_facilityManager["LTR"] = m_facilityControl1;
			m_facilityManager["TOP"] = m_facilityControl2;
			m_facilityManager.OriginObject = eFacilityObjectType.TRAJECTORY;	

			//init facility limits
			Limits3F sourceLimits = new Limits3F(-1000.0f, 1000.0f, -1000.0f, 1000.0f, -3000.0f, 3000.0f);
			Limits3F detectorLimits = new Limits3F(-2000.0f, 2000.0f, -2000.0f, 2000.0f, -3000.0f, 3000.0f);
			Limits3F objectLimits = new Limits3F(-1000.0f, 1000.0f, -500.0f, 500.0f, -1000.0f, 1000.0f);
			Limits3F trajectoryLimits = new Limits3F(-1000.0f, 1000.0f, -500.0f, 500.0f, -1000.0f, 1000.0f);

			FacillityManager.SourceLimits = sourceLimits;
			FacillityManager.DetectorLimits = detectorLimits;
			FacillityManager.ObjectLimits = objectLimits;
			FacillityManager.TrajectoryLimits = trajectoryLimits;
		}

		public FacilityManager FacillityManager
		{
			get{ return m_facilityManager;	}
			set{ m_facilityManager = value;	}
		}

		/// <summary>
		/// The form passes itself as the payload of "FACILLITY_IS_LOADED", so receivers get the
		/// form and can reach its FacillityManager through it.
		/// </summary>
		private void FacillityCtrlForm_Load(object sender, System.EventArgs e)
		{	
			// The facilitycontrol is ready, if may be initialized now
			Messenger.getInstance().SendMessage(this,"FACILLITY_IS_LOADED",this); 
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.m_facilityManager = new XLabGUI.FacilityOverview.Facility.FacilityManager(this.components);
            this.m_facilityControl2Panel = new System.Windows.Forms.Panel();
            this.m_facilityControl2 = new XLabGUI.FacilityOverview.Facility.Facility();
            this.m_facilityControl1Panel = new System.Windows.Forms.Panel();
            this.m_facilityControl1 = new XLabGUI.FacilityOverview.Facility.Facility();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_facilityControl2Panel.SuspendLayout();
            this.m_facilityControl1Panel.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_facilityManager
            // 
            this.m_facilityManager.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.ON;
            this.m_facilityManager.DetectorDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 200F, Y = 250F, Z = 50F };
            this.m_facilityManager.DetectorLimits = null;
            this.m_facilityManager.DetectorLocked = false;
            this.m_facilityManager.DetectorPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityManager.InitMode = true;
            this.m_facilityManager.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
            this.m_facilityManager.Location = new System.Drawing.Point(0, 0);
            this.m_facilityManager.Name = "m_facilityManager";
            this.m_facilityManager.ObjectDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 100F, Z = 100F };
            this.m_facilityManager.ObjectLimits = null;
            this.m_facilityManager.ObjectLocked = false;
            this.m_facilityManager.ObjectPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityManager.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
            this.m_facilityManager.Size = new System.Drawing.Size(150, 150);
            this.m_facilityManager.SourceDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 200F, Z = 150F };
            this.m_facilityManager.SourceLimits = null;
            this.m_facilityManager.SourceLocked = true;
            this.m_facilityManager.SourcePosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityManager.TabIndex = 0;
            this.m_facilityManager.TrajectoryLimits = null;
            this.m_facilityManager.TrajectoryLocked = false;
            this.m_facilityManager.TrajectoryPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            // 
            // m_facilityControl2Panel
            // 
            this.m_facilityControl2Panel.AutoSize = true;
            this.m_facilityControl2Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_facilityControl2Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_facilityControl2Panel.Controls.Add(this.m_facilityControl2);
            this.m_facilityControl2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_facilityControl2Panel.Location = new System.Drawing.Point(3, 242);
            this.m_facilityControl2Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_facilityControl2Panel.Name = "m_facilityControl2Panel";
            this.m_facilityControl2Panel.Size = new System.Drawing.Size(1246, 230);
            this.m_facilityControl2Panel.TabIndex = 1;
            // 
            // m_facilityControl2
            // 
            this.m_facilityControl2.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.OFF;
            this.m_facilityControl2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_facilityControl2.DetectorDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 200F, Y = 250F, Z = 50F };
            this.m_facilityControl2.DetectorLimits = null;
            this.m_facilityControl2.DetectorPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_facilityControl2.InitMode = true;
            this.m_facilityControl2.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
            this.m_facilityControl2.Location = new System.Drawing.Point(0, 0);
            this.m_facilityControl2.Margin = new System.Windows.Forms.Padding(0);
            this.m_facilityControl2.Name = "m_facilityControl2";
            this.m_facilityControl2.ObjectDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 100F, Z = 100F };
            this.m_facilityControl2.ObjectLimits = null;
            this.m_facilityControl2.ObjectPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl2.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
            this.m_facilityControl2.Size = new System.Drawing.Size(1244, 228);
            this.m_facilityControl2.SourceDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 200F, Z = 150F };
            this.m_facilityControl2.SourceLimits = null;
            this.m_facilityControl2.SourcePosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl2.TabIndex = 0;
            this.m_facilityControl2.TrajectoryLimits = null;
            this.m_facilityControl2.TrajectoryPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl2.View = XLabGUI.FacilityOverview.Facility.Facility.ViewType.TOP_LTR;
            // 
            // m_facilityControl1Panel
            // 
            this.m_facilityControl1Panel.AutoSize = true;
            this.m_facilityControl1Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_facilityControl1Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_facilityControl1Panel.Controls.Add(this.m_facilityControl1);
            this.m_facilityControl1Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_facilityControl1Panel.Location = new System.Drawing.Point(3, 3);
            this.m_facilityControl1Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_facilityControl1Panel.Name = "m_facilityControl1Panel";
            this.m_facilityControl1Panel.Size = new System.Drawing.Size(1246, 236);
            this.m_facilityControl1Panel.TabIndex = 0;
            // 
            // m_facilityControl1
            // 
            this.m_facilityControl1.ApertureAngleDisplay = XLabGUI.FacilityOverview.Facility.Facility.ApertureAngleDisplayType.OFF;
            this.m_facilityControl1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_facilityControl1.DetectorDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 200F, Y = 250F, Z = 50F };
            this.m_facilityControl1.DetectorLimits = null;
            this.m_facilityControl1.DetectorPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_facilityControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_facilityControl1.InitMode = true;
            this.m_facilityControl1.Labeling = XLabGUI.FacilityOverview.Facility.Facility.LabelingType.FIXED;
            this.m_facilityControl1.Location = new System.Drawing.Point(0, 0);
            this.m_facilityControl1.Margin = new System.Windows.Forms.Padding(0);
            this.m_facilityControl1.Name = "m_facilityControl1";
            this.m_facilityControl1.ObjectDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 100F, Z = 100F };
            this.m_facilityControl1.ObjectLimits = null;
            this.m_facilityControl1.ObjectPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl1.OriginObject = XLabGUI.FacilityOverview.Facility.eFacilityObjectType.NONE;
            this.m_facilityControl1.Size = new System.Drawing.Size(1244, 234);
            this.m_facilityControl1.SourceDimensions = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 100F, Y = 200F, Z = 150F };
            this.m_facilityControl1.SourceLimits = null;
            this.m_facilityControl1.SourcePosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl1.TabIndex = 3;
            this.m_facilityControl1.TrajectoryLimits = null;
            this.m_facilityControl1.TrajectoryPosition = new XLabGUI.FacilityOverview.Facility.Vector3F { X = 0F, Y = 0F, Z = 0F };
            this.m_facilityControl1.View = XLabGUI.FacilityOverview.Facility.Facility.ViewType.SIDE_LTR;
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_facilityControl1Panel, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_facilityControl2Panel, 0, 1);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 2;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.67567F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.32433F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(1252, 472);
            this.m_tableLayoutPanel.TabIndex = 1;
            // 
            // FacillityCtrlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1252, 472);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "FacillityCtrlForm";
            this.Text = "Machine overview";
            this.Load += new System.EventHandler(this.FacillityCtrlForm_Load);
            this.m_facilityControl2Panel.ResumeLayout(false);
            this.m_facilityControl1Panel.ResumeLayout(false);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
