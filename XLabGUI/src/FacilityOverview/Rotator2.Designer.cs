namespace XLabGUI.FacilityOverview
{
    partial class Rotator2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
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
            this.m_xRotationDial = new XLabGUI.FacilityOverview.Controls.Dial();
            this.m_rotationTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xRotationNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_rotationTableLayoutPanel
            // 
            this.m_rotationTableLayoutPanel.AutoSize = true;
            this.m_rotationTableLayoutPanel.ColumnCount = 2;
            this.m_rotationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_rotationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationLabel, 0, 0);
            this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationNumericUpDown, 0, 1);
            this.m_rotationTableLayoutPanel.Controls.Add(this.m_xRotationDial, 1, 0);
            this.m_rotationTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_rotationTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_rotationTableLayoutPanel.Name = "m_rotationTableLayoutPanel";
            this.m_rotationTableLayoutPanel.RowCount = 6;
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_rotationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_rotationTableLayoutPanel.Size = new System.Drawing.Size(355, 46);
            this.m_rotationTableLayoutPanel.TabIndex = 1;
            // 
            // m_xRotationLabel
            // 
            this.m_xRotationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_xRotationLabel.AutoSize = true;
            this.m_xRotationLabel.Location = new System.Drawing.Point(3, 0);
            this.m_xRotationLabel.Name = "m_xRotationLabel";
            this.m_xRotationLabel.Size = new System.Drawing.Size(60, 13);
            this.m_xRotationLabel.TabIndex = 22;
            this.m_xRotationLabel.Text = "X-Rotation:";
            // 
            // m_xRotationNumericUpDown
            // 
            this.m_xRotationNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_xRotationNumericUpDown.DecimalPlaces = 2;
            this.m_xRotationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_xRotationNumericUpDown.Location = new System.Drawing.Point(3, 19);
            this.m_xRotationNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.m_xRotationNumericUpDown.Name = "m_xRotationNumericUpDown";
            this.m_xRotationNumericUpDown.Size = new System.Drawing.Size(303, 20);
            this.m_xRotationNumericUpDown.TabIndex = 24;
            this.m_xRotationNumericUpDown.ValueChanged += new System.EventHandler(this.m_xRotationNumericUpDown_ValueChanged);
            // 
            // m_xRotationDial
            // 
            this.m_xRotationDial.CurrentAngle = 0D;
            this.m_xRotationDial.CurrentValue = 0D;
            this.m_xRotationDial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xRotationDial.Location = new System.Drawing.Point(312, 3);
            this.m_xRotationDial.MaxValue = 360D;
            this.m_xRotationDial.MinimumSize = new System.Drawing.Size(40, 40);
            this.m_xRotationDial.MinValue = 0D;
            this.m_xRotationDial.Name = "m_xRotationDial";
            this.m_rotationTableLayoutPanel.SetRowSpan(this.m_xRotationDial, 2);
            this.m_xRotationDial.Size = new System.Drawing.Size(40, 40);
            this.m_xRotationDial.TabIndex = 26;
            // 
            // Rotator2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_rotationTableLayoutPanel);
            this.Name = "Rotator2";
            this.Size = new System.Drawing.Size(355, 49);
            this.m_rotationTableLayoutPanel.ResumeLayout(false);
            this.m_rotationTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xRotationNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_rotationTableLayoutPanel;
        private System.Windows.Forms.Label m_xRotationLabel;
        private System.Windows.Forms.NumericUpDown m_xRotationNumericUpDown;
        private XLabGUI.FacilityOverview.Controls.Dial m_xRotationDial;


    }
}
