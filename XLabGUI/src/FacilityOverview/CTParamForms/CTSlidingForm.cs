/*
 * Builds a sliding-tab panel that hosts the XRayForm, DetectorForm, Parameters and MeasurementForm
 * instances as tabs, in that order. On Load it adds the tabs and subscribes SetProgress to
 * "Progress_Message" so that progress reaches the measurement form.
 */
using System;
using XLabDriver;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using XLabGUI.SlidingTabControl;
using XLabGUI.FacilityOverview.CTParamForms;
using XRayOfficeCore.GUI;

using XRayOffice.Messaging;

namespace XLabGUI.FacilityOverview.CTParamForms
{
	/// <summary>
	/// Summary description for CTSlidingForm.
	/// </summary>
	public class CTSlidingForm : XRayOfficeSlidingTab
	{
		private Form	m_XRayForm;
		private Form 	m_DetectorForm;
		private Form 	m_ParameterForm;
		private Form	m_MeasurementForm;
		private System.ComponentModel.IContainer components;
		public CTSlidingForm()
		{
			InitializeComponent();
			m_XRayForm = new XRayForm();
			m_DetectorForm = new DetectorForm();
			m_ParameterForm = new Parameters();
			m_MeasurementForm = new MeasurementForm();
		}

		private void CTSlidingForm_Load(object sender, System.EventArgs e)
		{
			HostForm(m_XRayForm);
			HostForm(m_DetectorForm);
			HostForm(m_ParameterForm);
			HostForm(m_MeasurementForm);
			// With true, each SetActive call sets every other tab inactive and then selects tab n.
			// After both calls tabs 0, 2 and 3 are inactive, and tab 1 is selected.
			SetActive(0, true);
			SetActive(1, true);
			Messenger.getInstance().Register(this, new MessageAbo(SetProgress ),"Progress_Message");
		}

		protected void SetProgress(object sender, object args)
		{
			try
			{
				// Any exception, such as one from a payload that cannot be parsed, is swallowed,
				// so the progress display is simply not updated.
				string args_string = System.Convert.ToString(args);
				int current = 0;
				int end = 0;
				MessageParser.ParseNumber(args_string, out current, out end);
				if(m_MeasurementForm != null)
					((MeasurementForm)m_MeasurementForm).SetProgress(current, end);
			} 
			catch(Exception)
			{
			}
		}

		#region Vom Windows Form Designer generierter Code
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
			this.SuspendLayout();
			// 
			// CTSlidingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(553, 273);
			this.name = "CT";
			this.Name = "CTSlidingForm";
			this.refWindow = new System.Guid("20d6105b-2d9b-4f43-9051-d4b2b2a5c91c");
			this.Text = "CT";
			this.Load += new System.EventHandler(this.CTSlidingForm_Load);
			this.ResumeLayout(false);

		}
		#endregion


	}
}
