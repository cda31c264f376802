/*
 * A user control for editing X and Z rotation angles in degrees, each shown as a Dial beside a
 * NumericUpDown. Each control's ValueChanged handler writes into the matching rotation property.
 * That setter rounds to AnglePrecision, wraps the angle into 0 to 360, stores it, pushes it to
 * whichever of the two controls differs, and raises RotationChanged. The stored field is the
 * shared state both controls mirror, and the setter's equality check ends the loop that the
 * controls' own events start.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Controls;

namespace XLabGUI
{
    namespace FacilityOverview
    {
        /// <summary>
        /// Summary description for Rotator.
        /// </summary>
        public class Rotator : System.Windows.Forms.UserControl
        {
            private System.ComponentModel.IContainer components = null;
            private TableLayoutPanel m_rotationTableLayoutPanel;
            private Label m_xRotationLabel;
            private NumericUpDown m_xRotationNumericUpDown;
            private Label m_zRotationLabel;
            private Dial m_zRotationDial;
            private NumericUpDown m_zRotationNumericUpDown;
            private Label m_infoLabel;
            private Dial m_xRotationDial;
            private Linie.Linie linie1;
            private Linie.Linie linie3;

            /// <summary>
            /// Number of decimal digits that the X and Z setters round to.
            /// </summary>
            private int m_anglePrecision;
            /// <summary>
            /// X angle in degrees as last stored by XRotation's setter, rounded and kept within 0
            /// to 360; the getter returns it unchanged.
            /// </summary>
            private double m_xRotation;
            private double m_yRotation;
            private double m_zRotation;

            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // components is never assigned in the shown code, so the real work is done by
                // base.Dispose, which also disposes the child controls added to Controls.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #region Component Designer generated code
            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.m_rotationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.m_xRotationLabel = new System.Windows.Forms.Label();
                this.m_xRotationNumericUpDown = new System.Windows.Forms.NumericUpDown();
                this.m_zRotationLabel = new System.Windows.Forms.Label();
                this.m_zRotationNumericUpDown = new System.Windows.Forms.NumericUpDown();
                this.m_infoLabel = new System.Windows.Forms.Label();
                this.linie1 = new Linie.Linie();
                this.linie3 = new Linie.Linie();
                this.m_xRotationDial = new Dial();
                this.m_zRotationDial = new Dial();
                this.m_rotationTableLayoutPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.m_xRotationNumericUpDown)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.m_zRotationNumericUpDown)).BeginInit();
                this.SuspendLayout();
                // 
                // m_rotationTableLayoutPanel
                // 
                this.m_rotationTableLayoutPanel.AutoSize = true;
                this.m_rotationTableLayoutPanel.ColumnCount = 2;
                this.m_rotationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.m_rotationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationLabel, 0, 2);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationNumericUpDown, 0, 3);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationDial, 1, 2);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_zRotationLabel, 0, 5);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_zRotationDial, 1, 5);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_zRotationNumericUpDown, 0, 6);
                this.m_rotationTableLayoutPanel.Controls.Add(this.m_infoLabel, 0, 0);
                this.m_rotationTableLayoutPanel.Controls.Add(this.linie1, 0, 1);
                this.m_rotationTableLayoutPanel.Controls.Add(this.linie3, 0, 4);
                this.m_rotationTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
                this.m_rotationTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
                this.m_rotationTableLayoutPanel.Name = "m_rotationTableLayoutPanel";
                this.m_rotationTableLayoutPanel.RowCount = 7;
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.m_rotationTableLayoutPanel.Size = new System.Drawing.Size(200, 136);
                this.m_rotationTableLayoutPanel.TabIndex = 0;
                // 
                // m_xRotationLabel
                // 
                this.m_xRotationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.m_xRotationLabel.AutoSize = true;
                this.m_xRotationLabel.Location = new System.Drawing.Point(3, 32);
                this.m_xRotationLabel.Name = "m_xRotationLabel";
                this.m_xRotationLabel.Size = new System.Drawing.Size(60, 13);
                this.m_xRotationLabel.TabIndex = 22;
                this.m_xRotationLabel.Text = "X-Rotation:";
                // 
                // m_xRotationNumericUpDown
                // 
                this.m_xRotationNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
                this.m_xRotationNumericUpDown.DecimalPlaces = 2;
                this.m_xRotationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
                this.m_xRotationNumericUpDown.Location = new System.Drawing.Point(3, 51);
                this.m_xRotationNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
                this.m_xRotationNumericUpDown.Name = "m_xRotationNumericUpDown";
                this.m_xRotationNumericUpDown.Size = new System.Drawing.Size(148, 20);
                this.m_xRotationNumericUpDown.TabIndex = 24;
                this.m_xRotationNumericUpDown.ValueChanged += new System.EventHandler(this.m_xRotationNumericUpDown_ValueChanged);
                // 
                // m_zRotationLabel
                // 
                this.m_zRotationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.m_zRotationLabel.AutoSize = true;
                this.m_zRotationLabel.Location = new System.Drawing.Point(3, 90);
                this.m_zRotationLabel.Name = "m_zRotationLabel";
                this.m_zRotationLabel.Size = new System.Drawing.Size(60, 13);
                this.m_zRotationLabel.TabIndex = 28;
                this.m_zRotationLabel.Text = "Z-Rotation:";
                // 
                // m_zRotationNumericUpDown
                // 
                this.m_zRotationNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
                this.m_zRotationNumericUpDown.DecimalPlaces = 2;
                this.m_zRotationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
                this.m_zRotationNumericUpDown.Location = new System.Drawing.Point(3, 109);
                this.m_zRotationNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
                this.m_zRotationNumericUpDown.Name = "m_zRotationNumericUpDown";
                this.m_zRotationNumericUpDown.Size = new System.Drawing.Size(148, 20);
                this.m_zRotationNumericUpDown.TabIndex = 30;
                this.m_zRotationNumericUpDown.ValueChanged += new System.EventHandler(this.m_zRotationNumericUpDown_ValueChanged);
                // 
                // m_infoLabel
                // 
                this.m_infoLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.m_infoLabel.AutoSize = true;
                this.m_rotationTableLayoutPanel.SetColumnSpan(this.m_infoLabel, 2);
                this.m_infoLabel.Location = new System.Drawing.Point(3, 3);
                this.m_infoLabel.Name = "m_infoLabel";
                this.m_infoLabel.Size = new System.Drawing.Size(144, 13);
                this.m_infoLabel.TabIndex = 31;
                this.m_infoLabel.Text = "All measurements in degrees.";
                // 
                // linie1
                // 
                this.linie1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.linie1.BackColor = System.Drawing.Color.Transparent;
                this.m_rotationTableLayoutPanel.SetColumnSpan(this.linie1, 2);
                this.linie1.ForeColor = System.Drawing.SystemColors.ControlDark;
                this.linie1.Location = new System.Drawing.Point(3, 23);
                this.linie1.Name = "linie1";
                this.linie1.Schatten = true;
                this.linie1.ShadowColor = System.Drawing.Color.WhiteSmoke;
                this.linie1.Size = new System.Drawing.Size(194, 4);
                this.linie1.TabIndex = 32;
                // 
                // linie3
                // 
                this.linie3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.linie3.BackColor = System.Drawing.Color.Transparent;
                this.m_rotationTableLayoutPanel.SetColumnSpan(this.linie3, 2);
                this.linie3.ForeColor = System.Drawing.SystemColors.ControlDark;
                this.linie3.Location = new System.Drawing.Point(3, 81);
                this.linie3.Name = "linie3";
                this.linie3.Schatten = true;
                this.linie3.ShadowColor = System.Drawing.Color.WhiteSmoke;
                this.linie3.Size = new System.Drawing.Size(194, 4);
                this.linie3.TabIndex = 34;
                // 
                // m_xRotationDial
                // 
                this.m_xRotationDial.CurrentAngle = 0;
                this.m_xRotationDial.CurrentValue = 0;
                this.m_xRotationDial.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_xRotationDial.Location = new System.Drawing.Point(157, 35);
                this.m_xRotationDial.MaxValue = 360;
                this.m_xRotationDial.MinimumSize = new System.Drawing.Size(40, 40);
                this.m_xRotationDial.MinValue = 0;
                this.m_xRotationDial.Name = "m_xRotationDial";
                this.m_rotationTableLayoutPanel.SetRowSpan(this.m_xRotationDial, 2);
                this.m_xRotationDial.Size = new System.Drawing.Size(40, 40);
                this.m_xRotationDial.TabIndex = 26;
                this.m_xRotationDial.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_xRotationDial_ValueChanged);
                // 
                // m_zRotationDial
                // 
                this.m_zRotationDial.CurrentAngle = 0;
                this.m_zRotationDial.CurrentValue = 0;
                this.m_zRotationDial.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_zRotationDial.Location = new System.Drawing.Point(157, 93);
                this.m_zRotationDial.MaxValue = 360;
                this.m_zRotationDial.MinimumSize = new System.Drawing.Size(40, 40);
                this.m_zRotationDial.MinValue = 0;
                this.m_zRotationDial.Name = "m_zRotationDial";
                this.m_rotationTableLayoutPanel.SetRowSpan(this.m_zRotationDial, 2);
                this.m_zRotationDial.Size = new System.Drawing.Size(40, 40);
                this.m_zRotationDial.TabIndex = 29;
                this.m_zRotationDial.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_zRotationDial_ValueChanged);
                // 
                // Rotator
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.AutoSize = true;
                this.Controls.Add(this.m_rotationTableLayoutPanel);
                this.Name = "Rotator";
                this.Size = new System.Drawing.Size(200, 140);
                this.m_rotationTableLayoutPanel.ResumeLayout(false);
                this.m_rotationTableLayoutPanel.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.m_xRotationNumericUpDown)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.m_zRotationNumericUpDown)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            #endregion
            #region Constructor
            public Rotator()
			{
				InitializeComponent();
				// Two digits matches the DecimalPlaces of both number fields.
				AnglePrecision = 2;
			}
			#endregion

            #region Properties Designer code
            /// <summary>
            /// Not checked here; Math.Round throws when a rotation is next set if this is outside 0
            /// to 15.
            /// </summary>
            public int AnglePrecision
			{
				get
				{
					return m_anglePrecision;
				}
				set
				{
					m_anglePrecision = value;
				}
			}

			public double XRotation
			{
				get
				{
					return m_xRotation;
				}
				set
				{
					double oldValue = this.XRotation;
				
					// Rounding comes before the comparison, so with precision 2, 45.678 is stored
					// and compared as 45.68.
					value = Math.Round(value, m_anglePrecision);
					// Updating the dial or number field below fires its ValueChanged, which calls
					// this setter again with the same value and stops here, so each change is
					// reported once.
					if(!Facility.Utils.EqualsD(value, oldValue))
					{
						// Wrapping runs after rounding and the equality check. For example, -30
						// becomes 330, and 725 becomes 365 and then 5. Exactly 360 is kept and not
						// turned into 0.
						if (value < 0)
							for(; value < 0; value = value + 360);
						else if (value > 360)
							for(; value > 360; value = value - 360);
						m_xRotation = value;

						// Each control is written only when it differs, so the control that
						// started the change is not set again.
						if (!Facility.Utils.EqualsD(m_xRotationDial.CurrentValue, value))
							m_xRotationDial.CurrentValue = value;

						if (!Facility.Utils.EqualsD((double)m_xRotationNumericUpDown.Value, value))
							m_xRotationNumericUpDown.Value = (decimal)value;
						
						// The new value is read back through the getter, so handlers get the
						// rounded and wrapped angle rather than the caller's input.
						if(RotationChanged != null)
							RotationChanged(this, new RotationChangedEventArgs(oldValue, XRotation, RotationChangedEventArgs.Axis.X));
					}
				}
			}

			public double YRotation
			{
				get
				{
					return m_yRotation;
				}
				set
				{
				}
			}

			public double ZRotation
			{
				get
				{
					return m_zRotation;
				}
				set
				{
					double oldValue = this.ZRotation;

					value = Math.Round(value, m_anglePrecision);
					if(!Facility.Utils.EqualsD(value, oldValue))
					{
						// Stored before the controls are updated, so the re-entrant call from
						// their ValueChanged sees the new value and ends at the equality check.
						for(; value < 0; value = value + 360);
						// As with X, exactly 360 stays 360, because only values above it are
						// reduced.
						for(; value > 360; value = value - 360);
						m_zRotation = value;
						
						if (!Facility.Utils.EqualsD(m_zRotationDial.CurrentValue, value))
							m_zRotationDial.CurrentValue = value;

						// NumericUpDown throws ArgumentOutOfRangeException for values outside its
						// 0 to 360 range.
						if (!Facility.Utils.EqualsD((double)m_zRotationNumericUpDown.Value, value))
							m_zRotationNumericUpDown.Value = (decimal)value;
						
						if(RotationChanged != null)
							RotationChanged(this, new RotationChangedEventArgs(oldValue, ZRotation, RotationChangedEventArgs.Axis.Z));
					}
				}
			}
            #endregion

            #region  Public Events
            /// <summary>
            /// Raised only by the X and Z setters, after both controls show the new value, with the
            /// previous value and the axis.
            /// </summary>
            public event RotationChangedEventHandler RotationChanged;
			#endregion

            #region Signals and Slots
            private void m_xRotationDial_ValueChanged(object sender, ValueChangedEventArgs e)
			{
				// The dial's NewValue still passes through rounding and wrapping in the setter, so
				// the stored angle can differ slightly from what the dial reported.
				XRotation = e.NewValue;
			}

			private void m_yRotationDial_ValueChanged(object sender, ValueChangedEventArgs e)
			{
				YRotation = e.NewValue;
			}

			private void m_zRotationDial_ValueChanged(object sender, ValueChangedEventArgs e)
			{
				ZRotation = e.NewValue;
			}

			private void m_xRotationNumericUpDown_ValueChanged(object sender, EventArgs e)
			{	
				// NumericUpDown.Value is a decimal, converted to double here; the setter casts
				// back to decimal when it updates the field.
				XRotation = (double)m_xRotationNumericUpDown.Value;
			}

			private void m_zRotationNumericUpDown_ValueChanged(object sender, System.EventArgs e)
			{
				// Follows the same path as X: typing or spinning in the Z field sets ZRotation,
				// which updates the Z dial and raises RotationChanged once.
				ZRotation = (double)m_zRotationNumericUpDown.Value;
			}
			#endregion
		}
    }
}
