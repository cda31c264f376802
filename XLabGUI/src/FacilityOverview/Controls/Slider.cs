/*
 * Draws a one-axis slider with a rounded track and a movable handle, and keeps a double value
 * clamped between a minimum and a maximum. Every change to the value goes through the CurrentValue
 * setter, which clamps it, raises ValueChanged when it differs from the old value and requests a
 * repaint. Mouse drags, the mouse wheel and the keyboard all feed that setter. Painting first
 * recomputes the track and handle rectangles from size, orientation and value, then draws them.
 * The handle rectangle from the last paint is shared state: mouse moves test it to decide whether
 * the handle is hovered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview.Controls
{
    /// <summary>
    /// A custom slider control.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class Slider : UserControl
    {
        #region Event Handling
        /// <summary>
        /// This event is triggered when the control's value has changed.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;
        #endregion //Event Handling

        #region Members
        /// <summary>
        /// Selects the axis the value runs along; layout, mouse mapping and arrow-key handling all
        /// switch on it.
        /// </summary>
        private Orientation m_orientation;
        private double m_minimumValue;
        private double m_maximumValue;
        /// <summary>
        /// Held inside the range by the CurrentValue setter, but not re-clamped when the minimum or
        /// maximum change later.
        /// </summary>
        private double m_currentValue;

        /// <summary>
        /// Layout rectangles rebuilt by CalculateBounds at the start of each paint: the clip
        /// rectangle is the drawable area, the background is the track and the handle spans 5% of
        /// the track length.
        /// </summary>
        private RectangleF m_clipRect;
        private RectangleF m_backgroundRect;
        private RectangleF m_handleRect;
        /// <summary>
        /// Set by mouse moves when the cursor is over the handle rectangle, and cleared on focus
        /// loss or mouse leave; it switches the handle to highlight colors.
        /// </summary>
        private bool m_isHovered;

        /// <summary>
        /// True from a mouse press until the next mouse release; while set, mouse moves drive the
        /// value and the handle stays highlighted.
        /// </summary>
        private bool m_isChanging;
        #endregion //Members

        /// <summary>
        /// The <see cref="Orientation"/> property refers to the actual value stored in <see cref="m_orientation"/>.
        /// </summary>
        [Category("Layout")]
        public Orientation Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation = value;
                // The repaint recomputes the layout for the new axis.
                Invalidate();
            }
        }

        /// <summary>
        /// The <see cref="MinimumValue"/> property refers to the actual value stored in <see cref="m_minimumValue"/>.
        /// </summary>
        [DisplayName("Minimum"), Category("Data")]
        public double MinimumValue
        {
            get
            {
                return m_minimumValue;
            }
            set
            {
                // A minimum that is not below the current maximum is silently ignored, so set
                // MaximumValue first when moving the range upward; with 0..100, setting the
                // minimum to 200 is dropped, but setting the maximum to 300 and then the minimum
                // to 200 works.
                if (value < m_maximumValue)
                {
                    m_minimumValue = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The <see cref="MaximumValue"/> property refers to the actual value stored in <see cref="m_maximumValue"/>.
        /// </summary>
        [DisplayName("Maximum"), Category("Data")]
        public double MaximumValue
        {
            get
            {
                return m_maximumValue;
            }
            set
            {
                // A maximum that is not above the current minimum is ignored, so set MinimumValue
                // first when moving the range downward.
                if (value > m_minimumValue)
                {
                    m_maximumValue = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The <see cref="CurrentValue"/> property refers to the actual value stored in <see cref="m_currentValue"/>.
        /// </summary>
        [DisplayName("Value"), Category("Data")]
        public double CurrentValue
        {
            get
            {
                return m_currentValue;
            }
            set
            {
                double previousValue = m_currentValue;
                // Clamps into the range, e.g. with 0..100 a value of 150 becomes 100 and -5
                // becomes 0.
                m_currentValue = Math.Min(MaximumValue, Math.Max(MinimumValue, value));

                // The event fires only when Utils.EqualsD does not judge the old and clamped
                // values equal; handlers receive both values and run before the repaint is
                // requested.
                if (!Utils.EqualsD(previousValue, m_currentValue) && ValueChanged != null)
                {
                    ValueChanged(this, new ValueChangedEventArgs(previousValue, m_currentValue));
                }

                // The repaint is requested even when the value did not change.
                Invalidate();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Slider"/> class.
        /// </summary>
        public Slider()
        {
            InitializeComponent();

            // User painting with double buffering draws the control in one pass without flicker;
            // Selectable lets it take focus so that ProcessCmdKey receives keys.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
            // The layout depends on the control size, so a resize must repaint the whole surface.
            ResizeRedraw = true;

            // Both bounds start at zero, so the guard ignores setting the minimum to 0 and only
            // the maximum of 100 takes effect, giving 0..100 with the value at 0.
            MinimumValue = 0;
            MaximumValue = 100;
        }

        /// <summary>
        /// The handle starts 1% into the track and travels over 93% of its length, so at the
        /// maximum it ends 1% short of the far end. Example, horizontal with a 201 by 30 display
        /// area: the clip is 200 by 25, the track is 200 by 17 at Y 4, the handle is 10 wide, and
        /// value 50 in 0..100 puts it at X = 2 + 50 * 186 / 100 = 95.
        /// </summary>
        private void CalculateBounds()
        {
            switch (this.Orientation)
            {
                case Orientation.HORIZONTAL:
                    //Calculate the clip bounds.
                    m_clipRect = new RectangleF(DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width - 1, DisplayRectangle.Height - 5);
                    
                    //Calculate the background bounds.
                    m_backgroundRect = new RectangleF(m_clipRect.X, m_clipRect.Y + 4, m_clipRect.Width, m_clipRect.Height - 8);

                    //Calculate the handle bounds.
                    m_handleRect = new RectangleF((float)(m_clipRect.X + 0.01f * m_clipRect.Width + (CurrentValue - MinimumValue) * (m_clipRect.Width * 0.93f) / (MaximumValue - MinimumValue)), m_clipRect.Y, m_clipRect.Width * 0.05f, m_clipRect.Height);
                    break;

                // Mirrors the horizontal layout on the Y axis, so the minimum is at the top and
                // the value grows downward; the track is inset 4 pixels on the left and right.
                case Orientation.VERTICAL:
                    //Calculate the clip bounds.
                    m_clipRect = new RectangleF(DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
                    
                    //Calculate the background bounds.
                    m_backgroundRect = new RectangleF(m_clipRect.X + 4, m_clipRect.Y, m_clipRect.Width - 8, m_clipRect.Height);

                    //Calculate the handle bounds.
                    m_handleRect = new RectangleF(m_clipRect.X, (float)(m_clipRect.Y + 0.01f * m_clipRect.Height + (CurrentValue - MinimumValue) * (m_clipRect.Height * 0.93f) / (MaximumValue - MinimumValue)), m_clipRect.Width, m_clipRect.Height * 0.05f);
                    break;
            }
        }

        #region Overrided Methods
        /// <summary>
        /// Raises the <see cref="UserControl.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Bounds are recomputed only here, so hover tests always use the handle rectangle from
            // the most recent paint.
            CalculateBounds();

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //Create some brushes
            var backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(m_backgroundRect, SystemColors.ControlLightLight, SystemColors.ControlLightLight, 45);
            // The handle uses highlight colors while it is dragged or hovered, otherwise dark
            // control colors.
            var handleBrush = m_isChanging || m_isHovered ? new System.Drawing.Drawing2D.LinearGradientBrush(m_handleRect, SystemColors.Highlight, SystemColors.ButtonHighlight, 45) : new System.Drawing.Drawing2D.LinearGradientBrush(m_handleRect, SystemColors.ControlDarkDark, SystemColors.ControlDark, 45);

            switch (Orientation)
            {
                // Horizontal shapes are six-point closed curves rounded at the left and right
                // ends, stroked dark along the top edge and left end and light along the bottom
                // edge and right end.
                case Orientation.HORIZONTAL:
                    //Draw the background.
                    e.Graphics.FillClosedCurve(backgroundBrush, new[] { new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width, m_backgroundRect.Y + m_backgroundRect.Height * 0.5f), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1), new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1), new PointF(m_backgroundRect.X, m_backgroundRect.Y + m_backgroundRect.Height * 0.5f) });

                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1));
                    e.Graphics.DrawCurve(SystemPens.ControlDarkDark, new[] { new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X, m_backgroundRect.Y + m_backgroundRect.Height * 0.5f), new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1) });
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1));
                    e.Graphics.DrawCurve(SystemPens.ControlLightLight, new[] { new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width, m_backgroundRect.Y + m_backgroundRect.Height * 0.5f), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1) });

                    //Draw the handle.
                    e.Graphics.FillClosedCurve(handleBrush, new[] { new PointF(m_handleRect.X + 1, m_handleRect.Y), new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + m_handleRect.Height * 0.5f), new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y + m_handleRect.Height), new PointF(m_handleRect.X + 1, m_handleRect.Y + m_handleRect.Height), new PointF(m_handleRect.X, m_handleRect.Y + m_handleRect.Height * 0.5f) });

                    // The handle gets the same edge strokes as the track, but its outline runs
                    // along the full top and bottom of the handle rectangle.
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, new PointF(m_handleRect.X + 1, m_handleRect.Y), new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y));
                    e.Graphics.DrawCurve(SystemPens.ControlDarkDark, new[] { new PointF(m_handleRect.X + 1, m_handleRect.Y), new PointF(m_handleRect.X, m_handleRect.Y + m_handleRect.Height * 0.5f), new PointF(m_handleRect.X + 1, m_handleRect.Y + m_handleRect.Height) });
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, new PointF(m_handleRect.X + 1, m_handleRect.Y + m_handleRect.Height), new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y + m_handleRect.Height));
                    e.Graphics.DrawCurve(SystemPens.ControlLightLight, new[] { new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + m_handleRect.Height * 0.5f), new PointF(m_handleRect.X + m_handleRect.Width - 1, m_handleRect.Y + m_handleRect.Height) });
                    break;

                // Vertical shapes are rounded at the top and bottom ends instead, stroked dark on
                // the left edge and top end and light on the right edge and bottom end.
                case Orientation.VERTICAL:
                    //Draw the background.
                    e.Graphics.FillClosedCurve(backgroundBrush, new[] { new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width * 0.5f, m_backgroundRect.Y), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width * 0.5f, m_backgroundRect.Y + m_backgroundRect.Height), new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1) });

                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1));
                    e.Graphics.DrawCurve(SystemPens.ControlDarkDark, new[] { new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width * 0.5f, m_backgroundRect.Y), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1) });
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1));
                    e.Graphics.DrawCurve(SystemPens.ControlLightLight, new[] { new PointF(m_backgroundRect.X + 1, m_backgroundRect.Y + m_backgroundRect.Height - 1), new PointF(m_backgroundRect.X + m_backgroundRect.Width * 0.5f, m_backgroundRect.Y + m_backgroundRect.Height), new PointF(m_backgroundRect.X + m_backgroundRect.Width - 1, m_backgroundRect.Y + m_backgroundRect.Height - 1) });

                    //Draw the handle.
                    e.Graphics.FillClosedCurve(handleBrush, new[] { new PointF(m_handleRect.X, m_handleRect.Y + 1), new PointF(m_handleRect.X, m_handleRect.Y + m_handleRect.Height - 1), new PointF(m_handleRect.X + m_handleRect.Width * 0.5f, m_handleRect.Y + m_handleRect.Height), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + m_handleRect.Height - 1), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + 1), new PointF(m_handleRect.X + m_handleRect.Width * 0.5f, m_handleRect.Y) });

                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, new PointF(m_handleRect.X, m_handleRect.Y + 1), new PointF(m_handleRect.X, m_handleRect.Y + m_handleRect.Height - 1));
                    e.Graphics.DrawCurve(SystemPens.ControlDarkDark, new[] { new PointF(m_handleRect.X, m_handleRect.Y + 1), new PointF(m_handleRect.X + m_handleRect.Width * 0.5f, m_handleRect.Y), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + 1) });
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + 1), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + m_handleRect.Height - 1));
                    e.Graphics.DrawCurve(SystemPens.ControlLightLight, new[] { new PointF(m_handleRect.X, m_handleRect.Y + m_handleRect.Height - 1), new PointF(m_handleRect.X + m_handleRect.Width * 0.5f, m_handleRect.Y + m_handleRect.Height), new PointF(m_handleRect.X + m_handleRect.Width, m_handleRect.Y + m_handleRect.Height - 1) });
                    break;
            }

            //Draw focus rectangle.
            if (Focused)
            {
                // Drawn over the area being repainted, only while the control has focus.
                ControlPaint.DrawFocusRectangle(e.Graphics, e.ClipRectangle);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Taking focus on a click lets the arrow, Home and End keys work afterwards.
            Focus();
            Select();
            // A press anywhere in the control starts a drag, not only a press on the handle; the
            // value itself changes only when the mouse moves or is released.
            if (!m_isChanging)
            {
                m_isChanging = true;
            }

            // Refresh repaints at once, so the handle switches to its highlight colors
            // immediately.
            Refresh();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Tested against the handle rectangle from the last paint, which matches the position
            // on screen.
            m_isHovered = m_handleRect.Contains(e.X, e.Y);

            if (m_isChanging)
            {
                switch (Orientation)
                {
                    case Orientation.HORIZONTAL:
                        // Inverts the layout formula with the cursor at the handle centre: 0.035
                        // is the 1% start offset plus half of the 5% handle width. With a
                        // 201-pixel-wide area and range 0..100, X = 100 gives (100 - 7) * 100 /
                        // 186 = 50, and that handle spans 95..105 around the cursor. Positions
                        // past either end are clamped by the CurrentValue setter.
                        CurrentValue = (e.X - (DisplayRectangle.Width - 1) * 0.035f) * (MaximumValue - MinimumValue) / ((DisplayRectangle.Width - 1) * 0.93f) + MinimumValue;
                        break;

                    case Orientation.VERTICAL:
                        // Same mapping on the Y axis, so dragging downward increases the value.
                        CurrentValue = (e.Y - (DisplayRectangle.Height - 1) * 0.035f) * (MaximumValue - MinimumValue) / ((DisplayRectangle.Height - 1) * 0.93f) + MinimumValue;
                        break;
                }
            }
            
            // Repaints on every move, so the hover highlight follows the cursor even when no drag
            // is active.
            Refresh();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.LostFocus"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            // Only the hover flag is cleared; a drag in progress stays active until the mouse is
            // released.
            m_isHovered = false;

            Refresh();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.MouseLeave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // The cursor has left the control, so it cannot be over the handle.
            m_isHovered = false;

            Refresh();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The release position is applied once more with the same mapping as mouse moves, so a
            // press and release without movement still sets the value; the drag then ends.
            if (m_isChanging)
            {
                switch (Orientation)
                {
                    case Orientation.HORIZONTAL:
                        CurrentValue = (e.X - (DisplayRectangle.Width - 1) * 0.035f) * (MaximumValue - MinimumValue) / ((DisplayRectangle.Width - 1) * 0.93f) + MinimumValue;
                        break;

                    case Orientation.VERTICAL:
                        CurrentValue = (e.Y - (DisplayRectangle.Height - 1) * 0.035f) * (MaximumValue - MinimumValue) / ((DisplayRectangle.Height - 1) * 0.93f) + MinimumValue;
                        break;
                }

                m_isChanging = false;
            }

            Refresh();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.MouseWheel"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Steps by the system scroll-line setting per notch, e.g. Delta 120 with 3 lines adds
            // 3 and Delta -240 subtracts 6; the result is clamped, and the direction does not
            // depend on orientation.
            CurrentValue += e.Delta * SystemInformation.MouseWheelScrollLines / 120.0;
        }

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="msg">A <see cref="T:System.Windows.Forms.Message"/>, passed by reference, that represents the window message to process.</param>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        /// <returns>
        /// True if the character was processed by the control; otherwise, false.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the two message codes tested here are handled; for any other message the method
            // returns false.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    // Home and End jump to the bounds whatever the orientation.
                    case Keys.Home:
                        CurrentValue = MinimumValue;
                        return true;

                    case Keys.End:
                        CurrentValue = MaximumValue;
                        return true;

                    default:
                        switch (Orientation)
                        {
                            // Horizontally, Left and Down lower the value and Right and Up raise
                            // it, each by the system scroll-line count; clamping keeps the result
                            // in range, e.g. 1 minus 3 becomes 0 in 0..100.
                            case Orientation.HORIZONTAL:
                                switch (keyData)
                                {
                                    case Keys.Left:
                                    case Keys.Down:
                                        CurrentValue -= SystemInformation.MouseWheelScrollLines;
                                        return true;

                                    case Keys.Up:
                                    case Keys.Right:
                                        CurrentValue += SystemInformation.MouseWheelScrollLines;
                                        return true;
                                }

                                break;

                            // Vertically, the value grows downward as in the layout, so Down and
                            // Right raise it and Up and Left lower it.
                            case Orientation.VERTICAL:
                                switch (keyData)
                                {
                                    case Keys.Right:
                                    case Keys.Down:
                                        CurrentValue += SystemInformation.MouseWheelScrollLines;
                                        return true;

                                    case Keys.Left:
                                    case Keys.Up:
                                        CurrentValue -= SystemInformation.MouseWheelScrollLines;
                                        return true;
                                }

                                break;
                        }
                        break;
                }
            }

            // Keys not matched above are reported as not handled.
            return false;
        }
        #endregion //Overrided Methods


        #region Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when disposing from code; the base cleanup
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion //Designer generated code
    }
}
