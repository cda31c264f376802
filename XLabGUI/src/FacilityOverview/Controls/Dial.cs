using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview.Controls
{
    /// <summary>
    /// A round knob, built on the pattern of <see cref="Slider"/>: the value lies between MinValue
    /// and MaxValue and is shown as the angle of a pointer, one full turn for the whole range
    /// (0 degrees at the top, clockwise). Dragging with the mouse turns the pointer, the wheel and
    /// the arrow keys step the value.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class Dial : UserControl
    {
        #region Event Handling
        /// <summary>
        /// This event is triggered when the control's value has changed.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

        /// <summary>
        /// This event is triggered when the pointer's angle has changed.
        /// </summary>
        public event AngleChangedEventHandler AngleChanged;
        #endregion //Event Handling

        #region Members
        private double m_minValue;
        private double m_maxValue;
        private double m_currentValue;
        private bool m_isChanging;
        #endregion //Members

        public Dial()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
            ResizeRedraw = true;

            m_minValue = 0;
            m_maxValue = 360;
        }

        /// <summary>
        /// Like the slider, a minimum not below the maximum is ignored.
        /// </summary>
        [DisplayName("Minimum"), Category("Data")]
        public double MinValue
        {
            get { return m_minValue; }
            set
            {
                if (value < m_maxValue)
                {
                    m_minValue = value;
                    Invalidate();
                }
            }
        }

        [DisplayName("Maximum"), Category("Data")]
        public double MaxValue
        {
            get { return m_maxValue; }
            set
            {
                if (value > m_minValue)
                {
                    m_maxValue = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The value is clamped into [MinValue, MaxValue]; ValueChanged and AngleChanged are raised
        /// only when it changes.
        /// </summary>
        [DisplayName("Value"), Category("Data")]
        public double CurrentValue
        {
            get { return m_currentValue; }
            set
            {
                double previousValue = m_currentValue;
                double previousAngle = CurrentAngle;
                m_currentValue = Math.Min(MaxValue, Math.Max(MinValue, value));

                if (!Utils.EqualsD(previousValue, m_currentValue))
                {
                    if (ValueChanged != null)
                        ValueChanged(this, new ValueChangedEventArgs(previousValue, m_currentValue));
                    if (AngleChanged != null)
                        AngleChanged(this, new AngleChangedEventArgs(previousAngle, CurrentAngle));
                }

                Invalidate();
            }
        }

        /// <summary>
        /// The pointer's angle in degrees (0..360) for the current value; setting it sets the
        /// value that lies at this angle.
        /// </summary>
        [DisplayName("Angle"), Category("Data")]
        public double CurrentAngle
        {
            get { return (m_currentValue - m_minValue) * 360.0 / (m_maxValue - m_minValue); }
            set
            {
                double angle = value % 360.0;
                if (angle < 0)
                    angle += 360.0;
                CurrentValue = m_minValue + angle * (m_maxValue - m_minValue) / 360.0;
            }
        }

        /// <summary>
        /// The angle of a point of the control, measured clockwise from the top of its centre.
        /// </summary>
        private double AngleAt(int x, int y)
        {
            double dx = x - ClientSize.Width / 2.0;
            double dy = y - ClientSize.Height / 2.0;
            double angle = Math.Atan2(dx, -dy) * 180.0 / Math.PI;
            return angle < 0 ? angle + 360.0 : angle;
        }

        #region Overrided Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            float size = Math.Min(ClientSize.Width, ClientSize.Height) - 3;
            if (size <= 0)
                return;
            RectangleF knob = new RectangleF((ClientSize.Width - size) / 2f, (ClientSize.Height - size) / 2f, size, size);

            var knobBrush = new System.Drawing.Drawing2D.LinearGradientBrush(knob, SystemColors.ControlLightLight, SystemColors.ControlDark, 45);
            e.Graphics.FillEllipse(knobBrush, knob);
            e.Graphics.DrawEllipse(m_isChanging ? SystemPens.Highlight : SystemPens.ControlDarkDark, knob);

            // The pointer runs from the centre to near the rim.
            double rad = CurrentAngle * Math.PI / 180.0;
            PointF center = new PointF(knob.X + size / 2f, knob.Y + size / 2f);
            PointF tip = new PointF(center.X + (float)(Math.Sin(rad) * size * 0.4), center.Y - (float)(Math.Cos(rad) * size * 0.4));
            using (Pen pointer = new Pen(m_isChanging ? SystemColors.Highlight : SystemColors.ControlText, 2))
            {
                e.Graphics.DrawLine(pointer, center, tip);
            }

            if (Focused)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, e.ClipRectangle);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            m_isChanging = true;
            Refresh();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_isChanging)
                CurrentAngle = AngleAt(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_isChanging)
            {
                CurrentAngle = AngleAt(e.X, e.Y);
                m_isChanging = false;
            }
            Refresh();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CurrentValue += e.Delta * SystemInformation.MouseWheelScrollLines / 120.0;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 and 0x104 are WM_KEYDOWN and WM_SYSKEYDOWN.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    case Keys.Home:
                        CurrentValue = MinValue;
                        return true;
                    case Keys.End:
                        CurrentValue = MaxValue;
                        return true;
                    case Keys.Left:
                    case Keys.Down:
                        CurrentValue -= 1;
                        return true;
                    case Keys.Right:
                    case Keys.Up:
                        CurrentValue += 1;
                        return true;
                }
            }
            return false;
        }
        #endregion //Overrided Methods

        #region Designer generated code
        private IContainer components;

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
            components = new Container();
        }
        #endregion //Designer generated code
    }
}
