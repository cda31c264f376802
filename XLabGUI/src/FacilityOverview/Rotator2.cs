using System;
using System.Linq;
using System.Windows.Forms;

namespace XLabGUI.FacilityOverview
{
    public partial class Rotator2 : UserControl
    {
        // a double storing the value of the angle
        protected double m_dValue;
        public event RotationChangedEventHandler RotationChanged;
        // helper variable indicating wether the value has been changed
        // by another control than the numeric up down 
        // (used to prevent propagating an event twice)
        protected bool m_bValueChanged;

        /// <summary>
        ///  constructor. Initializes the controls
        /// </summary>
        public Rotator2()
        {
            InitializeComponent();
            m_bValueChanged = false;
            m_xRotationDial.ValueChanged += 
                new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(
                OnRotationButtonValueChanged);
        }

        /// <summary>
        /// Get/Set the label for the control
        /// </summary>
        public string Label
        {
            get
            {
                return m_xRotationLabel.Text;
            }
            set
            {
                m_xRotationLabel.Text = value;
            }
        }

        /// <summary>
        /// Get/Set the angle rotation (always between 0 and 360 degrees)
        /// </summary>
        public double Value
        {
            get
            {
                return m_dValue;
            }
            set
            {
                if (value < 0)
                {
                    // Folds angles below -360 up one turn at a time, e.g. -750 becomes -390, then
                    // -30, and finally 330. An input of -360 ends at 0.
                    while (value < -360.0)
                        value += 360.0;
                    // we subtract the value
                    // from 360 degrees: e.g. -30 becomes 330
                    value = 360.0 + value;
                }
                while (value > 360.0)
                    value -= 360.0;
                m_dValue = value;
                // m_dValue is stored and the flag is set before the inputs are updated, so the
                // up-down handler skips this change.
                m_bValueChanged = true;
                m_xRotationNumericUpDown.Value = (decimal)m_dValue;
                m_xRotationDial.CurrentValue = m_dValue ;
                m_bValueChanged = false;
            }
        }

        protected void SetValue(double dValue)
        {
            if (m_dValue != dValue)
            {
                // The event is raised before m_dValue is updated, so Value still returns the old
                // angle while handlers run. Nothing is raised when the angle is unchanged.
                if (RotationChanged != null)
                    RotationChanged(this, new RotationChangedEventArgs(m_dValue, dValue,
                        RotationChangedEventArgs.Axis.X));
                m_dValue = dValue;
            }
        }

        private void m_xRotationNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ( (!m_bValueChanged) && ((double)m_xRotationNumericUpDown.Value != m_dValue ))
            {
               // The dial is updated only after this call. If it reports the change back, m_dValue
               // already matches, so no second event is raised.
               SetValue((double)m_xRotationNumericUpDown.Value);
                    // update the dial
                    m_xRotationDial.CurrentValue = m_dValue;
            }
        }

        protected void OnRotationButtonValueChanged(object sender, XLabGUI.FacilityOverview.Controls.ValueChangedEventArgs e)
        {
            // Keeps the up-down handler from calling SetValue again when the up-down is updated
            // below.
            m_bValueChanged = true;
            if (m_dValue != e.NewValue)
            {
                SetValue(e.NewValue);
                m_xRotationNumericUpDown.Value = (decimal)m_dValue;
            }
            m_bValueChanged = false;
        }
    }
}
