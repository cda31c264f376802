/*
 * Hosts a HelixCtrl in a tool panel and keeps it enabled only while the current trajectory type is
 * HelixCT. Trajectory changes and project loads arrive as messages, possibly off the UI thread,
 * and go through one handler. On load the form sets the control's axis unit and announces itself
 * with a HELIXFORM_CREATED message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using XRayOfficeCore.GUI;
using XRayOffice.Messaging;

namespace XLabGUI.FacilityOverview.Helix
{
    public class HelixForm : ToolPanel
    {
        private bool		m_bIsActivated;
        private IContainer	components;
        private HelixCtrl			m_ctrlHelix;
        
        public HelixForm() 
        { 
            InitializeComponent();

            // Both messages share one handler, so loading a project re-evaluates the trajectory
            // type just as a trajectory change does.
            Messenger.getInstance().Register(this, new MessageAbo(OnTrajectoryChanged), "TRAJECTORY_CHANGED");
            Messenger.getInstance().Register(this, new MessageAbo(OnTrajectoryChanged), "XLab_ProjectLoaded");

            // Stays disabled until a message shows a helix trajectory.
            m_ctrlHelix.Enabled = false;
        }
		
        private void HelixForm_Load(object sender, EventArgs e)
        {
            m_bIsActivated = false;
            m_ctrlHelix.SetUnit(ProgramSettings.GetInstance().AxisUnitString);

            Messenger.getInstance().SendMessage(this, "HELIXFORM_CREATED", this);
        }

        protected void OnTrajectoryChanged(object sender, object args)
        {
            // When called off the control's thread, the handler re-calls itself through Invoke and
            // returns, so the check below runs on the UI thread.
            if (m_ctrlHelix.InvokeRequired)
            {
                m_ctrlHelix.Invoke((ThreadStart)delegate()
                {
                    OnTrajectoryChanged(sender, args);
                });

                return;
            }		

            if (TrajectoryClass.TrajectoryType == eTrajectories.HelixCT)
            {
                m_ctrlHelix.Enabled = true;
                // The flag is set only here; another trajectory type disables the control but
                // leaves the flag as it was, and only Load or ActivateCtrl reset it.
                m_bIsActivated = true;
            }
            else
                m_ctrlHelix.Enabled = false;
        }

        internal bool ActivateCtrl
        {
            get { return this.m_bIsActivated; }
            set { this.m_bIsActivated = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_ctrlHelix = new HelixCtrl();
            this.SuspendLayout();
            // 
            // m_ctrlHelix
            // 
            this.m_ctrlHelix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlHelix.Location = new System.Drawing.Point(-3, -2);
            this.m_ctrlHelix.Name = "m_ctrlHelix";
            this.m_ctrlHelix.Size = new System.Drawing.Size(290, 149);
            this.m_ctrlHelix.TabIndex = 0;
            // 
            // HelixForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 146);
            this.Controls.Add(this.m_ctrlHelix);
            this.Name = "HelixForm";
            this.Text = "HelixForm";
            this.Load += new System.EventHandler(this.HelixForm_Load);
            this.ResumeLayout(false);

        }
    }
}
