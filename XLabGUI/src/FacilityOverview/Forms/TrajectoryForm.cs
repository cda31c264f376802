using System;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// Sliding-tab form of the trajectory: the rotation axis' X and Y, the source's distance (Z)
    /// and the turntable's rotation. NewFacilityOverview listens to the axes and the rotator and
    /// sets Limits and Position from the model.
    /// </summary>
    public class TrajectoryForm : Form
    {
        private AxisPositioner m_xAxis;
        private AxisPositioner m_yAxis;
        private AxisPositioner m_zAxis;
        private Rotator2 m_rotator;
        private Limits3F m_limits;

        public TrajectoryForm()
        {
            InitializeComponent();
            m_xAxis.Axis = eAxis.X;
            m_yAxis.Axis = eAxis.Y;
            m_zAxis.Axis = eAxis.Z;
            m_xAxis.ObjectType = m_yAxis.ObjectType = m_zAxis.ObjectType = eFacilityObjectType.TRAJECTORY;
        }

        public AxisPositioner XAxis
        {
            get { return m_xAxis; }
        }

        public AxisPositioner YAxis
        {
            get { return m_yAxis; }
        }

        public AxisPositioner ZAxis
        {
            get { return m_zAxis; }
        }

        public Rotator2 Rotator
        {
            get { return m_rotator; }
        }

        /// <summary>
        /// The ranges of the three axes; null leaves them as they are.
        /// </summary>
        public Limits3F Limits
        {
            get { return m_limits; }
            set
            {
                m_limits = value;
                if (value == null)
                    return;
                m_xAxis.SetLimits(value.XMin, value.XMax);
                m_yAxis.SetLimits(value.YMin, value.YMax);
                m_zAxis.SetLimits(value.ZMin, value.ZMax);
            }
        }

        /// <summary>
        /// The shown position; setting it moves the controls without announcing a change.
        /// </summary>
        public Vector3F Position
        {
            get { return new Vector3F((float)m_xAxis.CurrentPosition, (float)m_yAxis.CurrentPosition, (float)m_zAxis.CurrentPosition); }
            set
            {
                m_xAxis.CurrentPosition = value.X;
                m_yAxis.CurrentPosition = value.Y;
                m_zAxis.CurrentPosition = value.Z;
            }
        }

        private void InitializeComponent()
        {
            this.m_xAxis = new AxisPositioner();
            this.m_yAxis = new AxisPositioner();
            this.m_zAxis = new AxisPositioner();
            this.m_rotator = new Rotator2();
            this.SuspendLayout();
            // 
            // m_xAxis, m_yAxis, m_zAxis
            // 
            this.m_xAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_xAxis.Label = "Axis X:";
            this.m_xAxis.Name = "m_xAxis";
            this.m_yAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_yAxis.Label = "Axis Y:";
            this.m_yAxis.Name = "m_yAxis";
            this.m_zAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_zAxis.Label = "Distance:";
            this.m_zAxis.Name = "m_zAxis";
            // 
            // m_rotator
            // 
            this.m_rotator.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_rotator.Label = "Rotation (degrees):";
            this.m_rotator.Name = "m_rotator";
            // 
            // TrajectoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 150);
            // docked controls stack in reverse order of adding
            this.Controls.Add(this.m_rotator);
            this.Controls.Add(this.m_zAxis);
            this.Controls.Add(this.m_yAxis);
            this.Controls.Add(this.m_xAxis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TrajectoryForm";
            this.ShowInTaskbar = false;
            this.Text = "Trajectory";
            this.ResumeLayout(false);
        }
    }
}
