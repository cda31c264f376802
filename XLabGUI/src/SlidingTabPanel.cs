using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XRayOffice.Messaging;
using XLabGUI;
namespace XLabGUI
{
	namespace FacilityOverview
	{

		/// <summary>
		/// Class Summary: Sliding tab hosting the trajectory and the object property forms.
		/// </summary>
		public class SlidingTabPanel : XLabGUI.SlidingTabControl.XRayOfficeSlidingTab
		{
			private ObjectForm m_objForm;
			private TrajectoryForm m_objTrajektoryForm;

			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components;

			/// <summary>
			/// Both property forms are created here rather than in Load, so Object and Manipulator
			/// return them straight after construction.
			/// </summary>
			public SlidingTabPanel()
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// create additional property forms
				m_objTrajektoryForm = new TrajectoryForm();
				m_objForm = new ObjectForm();

				//report creation of SlidingForms
				Messenger.getInstance().SendMessage(this, "SLIDINGFORM_CREATED", this);

				//report, that this form is loaded 
				Messenger.getInstance().SendMessage(this, "SLIDINGFRM_IS_LOADED", this);
						
			}

			#region forms designer code
			/*********************************************************************************************
			 * 
			 *************************************designer code*******************************************
			 * 
			 *********************************************************************************************/
		
			/// <summary> 
			/// Clean up any resources being used.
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

			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.SuspendLayout();
				//
				// SlidingTabPanel
				//
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(857, 266);
				this.name = "Axis / Object";
				this.Name = "SlidingTabPanel";
				this.Text = "Axis / Object";
				this.Load += new System.EventHandler(this.SlidingTabPanel_Load);
				this.ResumeLayout(false);
			}
			#endregion
			#endregion

			private void SlidingTabPanel_Load(object sender, System.EventArgs e)
			{
				// Both forms are hosted before SetActive(0, true) is called, and the trajectory
				// form is hosted first.
				HostForm(m_objTrajektoryForm);
				HostForm(m_objForm);

				SetActive(0, true);
			}

			#region Properties handling
			public ObjectForm Object
			{
				get
				{
					return m_objForm;
				}
			}

			/// <summary>
			/// Returns the trajectory form, while Object returns the object property form.
			/// </summary>
			public TrajectoryForm Manipulator
			{
				get
				{
					return m_objTrajektoryForm;
				}
			}
			#endregion
		}
	}
}
