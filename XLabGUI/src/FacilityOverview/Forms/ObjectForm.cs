/*
 * Builds the object's placement controls, an axis positioner locked to the X axis and a rotator,
 * and exposes them for an owner to wire up. The form keeps no state of its own beyond the last
 * limits it was given, and the rotation properties pass straight through to the rotator.
 */
using System;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// Sliding-tab form of the object: its X position and its rotation about X and Z.
    /// NewFacilityOverview listens to PositionCtrl and Rotator and sets Limits and the rotations
    /// from the phantom.
    /// </summary>
    public class ObjectForm : Form
    {
        private AxisPositioner m_positionCtrl;
        private Rotator m_rotator;
        private Limits3F m_limits;

        public ObjectForm()
        {
            // InitializeComponent must run first, because it creates the positioner that the next
            // two lines configure.
            InitializeComponent();
            m_positionCtrl.Axis = eAxis.X;
            m_positionCtrl.ObjectType = eFacilityObjectType.OBJECT;
        }

        public AxisPositioner PositionCtrl
        {
            get { return m_positionCtrl; }
        }

        public Rotator Rotator
        {
            get { return m_rotator; }
        }

        /// <summary>
        /// The object moves along X only, so only the X range is taken; null leaves it.
        /// </summary>
        public Limits3F Limits
        {
            get { return m_limits; }
            set
            {
                m_limits = value;
                // A null value still replaces the stored limits, while the positioner keeps its
                // previous range.
                if (value != null)
                    m_positionCtrl.SetLimits(value.XMin, value.XMax);
            }
        }

        public double RotationX
        {
            get { return m_rotator.XRotation; }
            set { m_rotator.XRotation = value; }
        }

        public double RotationY
        {
            get { return m_rotator.YRotation; }
            set { m_rotator.YRotation = value; }
        }

        public double RotationZ
        {
            get { return m_rotator.ZRotation; }
            set { m_rotator.ZRotation = value; }
        }

        /// <summary>
        /// Top-docked controls stack in reverse order of adding, so the positioner, added last,
        /// sits above the rotator.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_positionCtrl = new AxisPositioner();
            this.m_rotator = new Rotator();
            this.SuspendLayout();
            // 
            // m_positionCtrl
            // 
            this.m_positionCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_positionCtrl.Label = "Object X:";
            this.m_positionCtrl.Name = "m_positionCtrl";
            // 
            // m_rotator
            // 
            this.m_rotator.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_rotator.Name = "m_rotator";
            // 
            // ObjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 175);
            this.Controls.Add(this.m_rotator);
            this.Controls.Add(this.m_positionCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ObjectForm";
            this.ShowInTaskbar = false;
            this.Text = "Object";
            this.ResumeLayout(false);
        }
    }
}
