/*
 * Shows one axis position on a slider and a number field and keeps the two in step. Both controls'
 * ValueChanged handlers lead into SetUserPosition, which clamps the value through CurrentPosition.
 * It raises PositionChanged only when the clamped position differs from the old one. Every change
 * made from code runs with m_bUpdating set, so the controls' echoing ValueChanged events are
 * ignored instead of looping or being reported as user input.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// One axis of a position (label, slider and number field), the single-axis counterpart of
    /// <see cref="Positioner"/>. A change made by the user is announced by PositionChanged with the
    /// object type and the axis; a value set through CurrentPosition is only shown.
    /// </summary>
    [DefaultEvent("PositionChanged")]
    public class AxisPositioner : UserControl
    {
        private TableLayoutPanel m_tableLayoutPanel;
        private Label m_axisLabel;
        private Controls.Slider m_positionSlider;
        private NumericUpDown m_positionNumericUpDown;

        private double m_dCurrentPosition;
        private eFacilityObjectType m_objectType;
        private eAxis m_eAxis;
        // set while the controls are moved from code, so that they announce nothing
        private bool m_bUpdating;

        public event SinglePositionChangedEventHandler PositionChanged;

        public AxisPositioner()
        {
            InitializeComponent();
            // Widens the number field from its default 0 to 100 range to -1000 to 1000. The
            // position starts at 0.
            SetLimits(-1000, 1000);
        }

        public eFacilityObjectType ObjectType
        {
            get { return m_objectType; }
            set { m_objectType = value; }
        }

        public eAxis Axis
        {
            get { return m_eAxis; }
            set { m_eAxis = value; }
        }

        public string Label
        {
            get { return m_axisLabel.Text; }
            set { m_axisLabel.Text = value; }
        }

        public double Minimum
        {
            // The number field's bounds are the limits that count. The slider's upper bound can be
            // 0.001 wider when the range is empty.
            get { return (double)m_positionNumericUpDown.Minimum; }
        }

        public double Maximum
        {
            get { return (double)m_positionNumericUpDown.Maximum; }
        }

        /// <summary>
        /// The shown position, kept within the limits; setting it raises no event.
        /// </summary>
        public double CurrentPosition
        {
            get { return m_dCurrentPosition; }
            set
            {
                m_bUpdating = true;
                try
                {
                    // Clamping first keeps the number field from throwing on a value outside its
                    // range. With limits -1000 to 1000, a value of 1500 is stored as 1000.
                    m_dCurrentPosition = Math.Min(Maximum, Math.Max(Minimum, value));
                    // The field shows the position rounded to its decimal places, while
                    // m_dCurrentPosition keeps the full value: 1.23456 is shown as 1.23.
                    m_positionNumericUpDown.Value = (decimal)Math.Round(m_dCurrentPosition, m_positionNumericUpDown.DecimalPlaces);
                    m_positionSlider.CurrentValue = m_dCurrentPosition;
                }
                finally
                {
                    m_bUpdating = false;
                }
            }
        }

        /// <summary>
        /// Sets the range of the axis (bounds in either order); the position is pulled inside.
        /// An empty range (min equal to max) holds the axis at that value.
        /// </summary>
        public void SetLimits(double min, double max)
        {
            double lo = Math.Min(min, max);
            double hi = Math.Max(min, max);
            m_bUpdating = true;
            try
            {
                // widen first, so that the number field never sees minimum above maximum
                m_positionNumericUpDown.Minimum = Math.Min(m_positionNumericUpDown.Minimum, (decimal)lo);
                // Moving from -1000..1000 to 2000..3000: the minimum first stays at -1000, the
                // maximum then becomes 3000 while it is still above the minimum, and only after
                // that does the minimum rise to 2000.
                m_positionNumericUpDown.Maximum = (decimal)hi;
                m_positionNumericUpDown.Minimum = (decimal)lo;
                // the slider ignores a bound that does not leave a range
                m_positionSlider.MaximumValue = Math.Max(hi, lo + 1e-3);
                m_positionSlider.MinimumValue = lo;
                // The slider's maximum is set both before and after its minimum. Moving from 0..10
                // to -20..-5, the first maximum of -5 lies below the old minimum and is ignored,
                // the minimum -20 is accepted, and the second -5 then goes through. For limits 5
                // and 5 the slider gets 5 to 5.001.
                m_positionSlider.MaximumValue = Math.Max(hi, lo + 1e-3);
            }
            finally
            {
                m_bUpdating = false;
            }
            // Re-applies the position so that it is pulled into the new range and both controls
            // show it. The setter sets m_bUpdating itself, so a moved position is not reported.
            CurrentPosition = m_dCurrentPosition;
        }

        private void SetUserPosition(double value)
        {
            // Drops the ValueChanged echoes caused by values pushed into the controls from code.
            if (m_bUpdating)
                return;
            double oldPosition = m_dCurrentPosition;
            CurrentPosition = value;
            // The old value is saved before CurrentPosition clamps the new one, so the event
            // carries the clamped position. Pushing against a limit already reached gives a value
            // that Utils.EqualsD finds equal, and no event is raised.
            if (!Utils.EqualsD(oldPosition, m_dCurrentPosition) && PositionChanged != null)
                PositionChanged(this, new SingelPositionChangedEventArgs(oldPosition, m_dCurrentPosition, m_objectType, m_eAxis));
        }

        private void m_positionSlider_ValueChanged(object sender, Controls.ValueChangedEventArgs e)
        {
            // The slider value is rounded to the field's two decimals, so both controls report the
            // same position: 3.14159 is taken as 3.14.
            SetUserPosition(Math.Round(e.NewValue, m_positionNumericUpDown.DecimalPlaces));
        }

        private void m_positionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            SetUserPosition((double)m_positionNumericUpDown.Value);
        }

        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_axisLabel = new System.Windows.Forms.Label();
            this.m_positionSlider = new XLabGUI.FacilityOverview.Controls.Slider();
            this.m_positionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_positionNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_tableLayoutPanel.Controls.Add(this.m_axisLabel, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_positionSlider, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_positionNumericUpDown, 2, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(300, 28);
            // 
            // m_axisLabel
            // 
            this.m_axisLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_axisLabel.AutoSize = true;
            this.m_axisLabel.Name = "m_axisLabel";
            this.m_axisLabel.Text = "Position:";
            // 
            // m_positionSlider
            // 
            this.m_positionSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_positionSlider.Name = "m_positionSlider";
            this.m_positionSlider.Orientation = XLabGUI.FacilityOverview.Controls.Orientation.HORIZONTAL;
            this.m_positionSlider.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_positionSlider_ValueChanged);
            // 
            // m_positionNumericUpDown
            // 
            this.m_positionNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_positionNumericUpDown.DecimalPlaces = 2;
            this.m_positionNumericUpDown.Name = "m_positionNumericUpDown";
            this.m_positionNumericUpDown.ValueChanged += new System.EventHandler(this.m_positionNumericUpDown_ValueChanged);
            // 
            // AxisPositioner
            // 
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "AxisPositioner";
            this.Size = new System.Drawing.Size(300, 28);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_positionNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
