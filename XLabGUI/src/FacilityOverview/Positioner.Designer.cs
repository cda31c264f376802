namespace XLabGUI.FacilityOverview
{
    partial class Positioner
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_positionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_xPositionLabel = new System.Windows.Forms.Label();
            this.m_xPositionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_xPositionSlider = new XLabGUI.FacilityOverview.Controls.Slider();
            this.m_xPositionMin = new System.Windows.Forms.Label();
            this.m_xPositionMax = new System.Windows.Forms.Label();
            this.m_yPositionLabel = new System.Windows.Forms.Label();
            this.m_yPositionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_yPositionSlider = new XLabGUI.FacilityOverview.Controls.Slider();
            this.m_yPositionMin = new System.Windows.Forms.Label();
            this.m_yPositionMax = new System.Windows.Forms.Label();
            this.m_zPositionLabel = new System.Windows.Forms.Label();
            this.m_zPositionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_zPositionMin = new System.Windows.Forms.Label();
            this.m_zPositionMax = new System.Windows.Forms.Label();
            this.m_infoLabel = new System.Windows.Forms.Label();
            this.linie1 = new Linie.Linie();
            this.linie2 = new Linie.Linie();
            this.linie3 = new Linie.Linie();
            this.m_zPositionSlider = new XLabGUI.FacilityOverview.Controls.Slider();
            this.m_positionTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xPositionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_yPositionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_zPositionNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_positionTableLayoutPanel
            // 
            this.m_positionTableLayoutPanel.AutoSize = true;
            this.m_positionTableLayoutPanel.ColumnCount = 2;
            this.m_positionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_positionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_positionTableLayoutPanel.Controls.Add(this.m_xPositionLabel, 0, 1);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_xPositionNumericUpDown, 1, 1);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_xPositionSlider, 0, 2);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_xPositionMin, 0, 3);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_xPositionMax, 1, 3);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_yPositionLabel, 0, 5);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_yPositionNumericUpDown, 1, 5);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_yPositionSlider, 0, 6);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_yPositionMin, 0, 7);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_yPositionMax, 1, 7);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_zPositionLabel, 0, 9);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_zPositionNumericUpDown, 1, 9);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_zPositionMin, 0, 11);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_zPositionMax, 1, 11);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_infoLabel, 0, 0);
            this.m_positionTableLayoutPanel.Controls.Add(this.linie1, 0, 4);
            this.m_positionTableLayoutPanel.Controls.Add(this.linie2, 0, 8);
            this.m_positionTableLayoutPanel.Controls.Add(this.linie3, 0, 12);
            this.m_positionTableLayoutPanel.Controls.Add(this.m_zPositionSlider, 1, 10);
            this.m_positionTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_positionTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_positionTableLayoutPanel.Name = "m_positionTableLayoutPanel";
            this.m_positionTableLayoutPanel.RowCount = 13;
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_positionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_positionTableLayoutPanel.Size = new System.Drawing.Size(236, 265);
            this.m_positionTableLayoutPanel.TabIndex = 0;
            // 
            // m_xPositionLabel
            // 
            this.m_xPositionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_xPositionLabel.AutoSize = true;
            this.m_xPositionLabel.Location = new System.Drawing.Point(3, 26);
            this.m_xPositionLabel.Name = "m_xPositionLabel";
            this.m_xPositionLabel.Size = new System.Drawing.Size(39, 13);
            this.m_xPositionLabel.TabIndex = 17;
            this.m_xPositionLabel.Text = "X-Axis:";
            // 
            // m_xPositionNumericUpDown
            // 
            this.m_xPositionNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_xPositionNumericUpDown.AutoSize = true;
            this.m_xPositionNumericUpDown.DecimalPlaces = 2;
            this.m_xPositionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_xPositionNumericUpDown.Location = new System.Drawing.Point(48, 23);
            this.m_xPositionNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_xPositionNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.m_xPositionNumericUpDown.Name = "m_xPositionNumericUpDown";
            this.m_xPositionNumericUpDown.Size = new System.Drawing.Size(185, 20);
            this.m_xPositionNumericUpDown.TabIndex = 19;
            this.m_xPositionNumericUpDown.ValueChanged += new System.EventHandler(this.m_xPositionNumericUpDown_ValueChanged);
            // 
            // m_xPositionSlider
            // 
            this.m_xPositionSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_positionTableLayoutPanel.SetColumnSpan(this.m_xPositionSlider, 2);
            this.m_xPositionSlider.CurrentValue = 0D;
            this.m_xPositionSlider.Location = new System.Drawing.Point(3, 49);
            this.m_xPositionSlider.MaximumValue = 1000D;
            this.m_xPositionSlider.MinimumValue = -1000D;
            this.m_xPositionSlider.Name = "m_xPositionSlider";
            this.m_xPositionSlider.Orientation = XLabGUI.FacilityOverview.Controls.Orientation.HORIZONTAL;
            this.m_xPositionSlider.Size = new System.Drawing.Size(230, 15);
            this.m_xPositionSlider.TabIndex = 36;
            this.m_xPositionSlider.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_xPositionSlider_ValueChanged);
            // 
            // m_xPositionMin
            // 
            this.m_xPositionMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_xPositionMin.AutoSize = true;
            this.m_xPositionMin.Location = new System.Drawing.Point(3, 67);
            this.m_xPositionMin.Name = "m_xPositionMin";
            this.m_xPositionMin.Size = new System.Drawing.Size(23, 13);
            this.m_xPositionMin.TabIndex = 19;
            this.m_xPositionMin.Text = "min";
            // 
            // m_xPositionMax
            // 
            this.m_xPositionMax.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_xPositionMax.AutoSize = true;
            this.m_xPositionMax.Location = new System.Drawing.Point(207, 67);
            this.m_xPositionMax.Name = "m_xPositionMax";
            this.m_xPositionMax.Size = new System.Drawing.Size(26, 13);
            this.m_xPositionMax.TabIndex = 25;
            this.m_xPositionMax.Text = "max";
            // 
            // m_yPositionLabel
            // 
            this.m_yPositionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_yPositionLabel.AutoSize = true;
            this.m_yPositionLabel.Location = new System.Drawing.Point(3, 106);
            this.m_yPositionLabel.Name = "m_yPositionLabel";
            this.m_yPositionLabel.Size = new System.Drawing.Size(39, 13);
            this.m_yPositionLabel.TabIndex = 21;
            this.m_yPositionLabel.Text = "Y-Axis:";
            // 
            // m_yPositionNumericUpDown
            // 
            this.m_yPositionNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_yPositionNumericUpDown.AutoSize = true;
            this.m_yPositionNumericUpDown.DecimalPlaces = 2;
            this.m_yPositionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_yPositionNumericUpDown.Location = new System.Drawing.Point(48, 103);
            this.m_yPositionNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_yPositionNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.m_yPositionNumericUpDown.Name = "m_yPositionNumericUpDown";
            this.m_yPositionNumericUpDown.Size = new System.Drawing.Size(185, 20);
            this.m_yPositionNumericUpDown.TabIndex = 23;
            this.m_yPositionNumericUpDown.ValueChanged += new System.EventHandler(this.m_yPositionNumericUpDown_ValueChanged);
            // 
            // m_yPositionSlider
            // 
            this.m_yPositionSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_positionTableLayoutPanel.SetColumnSpan(this.m_yPositionSlider, 2);
            this.m_yPositionSlider.CurrentValue = 0D;
            this.m_yPositionSlider.Location = new System.Drawing.Point(3, 129);
            this.m_yPositionSlider.MaximumValue = 1000D;
            this.m_yPositionSlider.MinimumValue = -1000D;
            this.m_yPositionSlider.Name = "m_yPositionSlider";
            this.m_yPositionSlider.Orientation = XLabGUI.FacilityOverview.Controls.Orientation.HORIZONTAL;
            this.m_yPositionSlider.Size = new System.Drawing.Size(230, 14);
            this.m_yPositionSlider.TabIndex = 35;
            this.m_yPositionSlider.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_yPositionSlider_ValueChanged);
            // 
            // m_yPositionMin
            // 
            this.m_yPositionMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_yPositionMin.AutoSize = true;
            this.m_yPositionMin.Location = new System.Drawing.Point(3, 146);
            this.m_yPositionMin.Name = "m_yPositionMin";
            this.m_yPositionMin.Size = new System.Drawing.Size(23, 13);
            this.m_yPositionMin.TabIndex = 24;
            this.m_yPositionMin.Text = "min";
            // 
            // m_yPositionMax
            // 
            this.m_yPositionMax.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_yPositionMax.AutoSize = true;
            this.m_yPositionMax.Location = new System.Drawing.Point(207, 146);
            this.m_yPositionMax.Name = "m_yPositionMax";
            this.m_yPositionMax.Size = new System.Drawing.Size(26, 13);
            this.m_yPositionMax.TabIndex = 30;
            this.m_yPositionMax.Text = "max";
            // 
            // m_zPositionLabel
            // 
            this.m_zPositionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_zPositionLabel.AutoSize = true;
            this.m_zPositionLabel.Location = new System.Drawing.Point(3, 185);
            this.m_zPositionLabel.Name = "m_zPositionLabel";
            this.m_zPositionLabel.Size = new System.Drawing.Size(39, 13);
            this.m_zPositionLabel.TabIndex = 26;
            this.m_zPositionLabel.Text = "Z-Axis:";
            // 
            // m_zPositionNumericUpDown
            // 
            this.m_zPositionNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_zPositionNumericUpDown.AutoSize = true;
            this.m_zPositionNumericUpDown.DecimalPlaces = 2;
            this.m_zPositionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_zPositionNumericUpDown.Location = new System.Drawing.Point(48, 182);
            this.m_zPositionNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_zPositionNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.m_zPositionNumericUpDown.Name = "m_zPositionNumericUpDown";
            this.m_zPositionNumericUpDown.Size = new System.Drawing.Size(185, 20);
            this.m_zPositionNumericUpDown.TabIndex = 28;
            this.m_zPositionNumericUpDown.ValueChanged += new System.EventHandler(this.m_zPositionNumericUpDown_ValueChanged);
            // 
            // m_zPositionMin
            // 
            this.m_zPositionMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_zPositionMin.AutoSize = true;
            this.m_zPositionMin.Location = new System.Drawing.Point(3, 228);
            this.m_zPositionMin.Name = "m_zPositionMin";
            this.m_zPositionMin.Size = new System.Drawing.Size(23, 13);
            this.m_zPositionMin.TabIndex = 29;
            this.m_zPositionMin.Text = "min";
            // 
            // m_zPositionMax
            // 
            this.m_zPositionMax.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_zPositionMax.AutoSize = true;
            this.m_zPositionMax.Location = new System.Drawing.Point(207, 228);
            this.m_zPositionMax.Name = "m_zPositionMax";
            this.m_zPositionMax.Size = new System.Drawing.Size(26, 13);
            this.m_zPositionMax.TabIndex = 20;
            this.m_zPositionMax.Text = "max";
            // 
            // m_infoLabel
            // 
            this.m_infoLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_infoLabel.AutoSize = true;
            this.m_positionTableLayoutPanel.SetColumnSpan(this.m_infoLabel, 2);
            this.m_infoLabel.Location = new System.Drawing.Point(3, 3);
            this.m_infoLabel.Name = "m_infoLabel";
            this.m_infoLabel.Size = new System.Drawing.Size(160, 13);
            this.m_infoLabel.TabIndex = 37;
            this.m_infoLabel.Text = "All measurements in centimetres.";
            // 
            // linie1
            // 
            this.linie1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie1.BackColor = System.Drawing.Color.Transparent;
            this.m_positionTableLayoutPanel.SetColumnSpan(this.linie1, 2);
            this.linie1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linie1.Location = new System.Drawing.Point(3, 88);
            this.linie1.Name = "linie1";
            this.linie1.Schatten = true;
            this.linie1.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie1.Size = new System.Drawing.Size(230, 4);
            this.linie1.TabIndex = 38;
            // 
            // linie2
            // 
            this.linie2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie2.BackColor = System.Drawing.Color.Transparent;
            this.m_positionTableLayoutPanel.SetColumnSpan(this.linie2, 2);
            this.linie2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linie2.Location = new System.Drawing.Point(3, 167);
            this.linie2.Name = "linie2";
            this.linie2.Schatten = true;
            this.linie2.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie2.Size = new System.Drawing.Size(230, 4);
            this.linie2.TabIndex = 39;
            // 
            // linie3
            // 
            this.linie3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie3.BackColor = System.Drawing.Color.Transparent;
            this.m_positionTableLayoutPanel.SetColumnSpan(this.linie3, 2);
            this.linie3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linie3.Location = new System.Drawing.Point(3, 253);
            this.linie3.Name = "linie3";
            this.linie3.Schatten = true;
            this.linie3.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie3.Size = new System.Drawing.Size(230, 4);
            this.linie3.TabIndex = 40;
            // 
            // m_zPositionSlider
            // 
            this.m_zPositionSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_positionTableLayoutPanel.SetColumnSpan(this.m_zPositionSlider, 2);
            this.m_zPositionSlider.CurrentValue = 0D;
            this.m_zPositionSlider.Location = new System.Drawing.Point(3, 208);
            this.m_zPositionSlider.MaximumValue = 1000D;
            this.m_zPositionSlider.MinimumValue = -1000D;
            this.m_zPositionSlider.Name = "m_zPositionSlider";
            this.m_zPositionSlider.Orientation = XLabGUI.FacilityOverview.Controls.Orientation.HORIZONTAL;
            this.m_zPositionSlider.Size = new System.Drawing.Size(230, 14);
            this.m_zPositionSlider.TabIndex = 33;
            this.m_zPositionSlider.ValueChanged += new XLabGUI.FacilityOverview.Controls.ValueChangedEventHandler(this.m_zPositionSlider_ValueChanged);
            // 
            // Positioner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_positionTableLayoutPanel);
            this.Name = "Positioner";
            this.Size = new System.Drawing.Size(236, 265);
            this.m_positionTableLayoutPanel.ResumeLayout(false);
            this.m_positionTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xPositionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_yPositionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_zPositionNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_positionTableLayoutPanel;
        private System.Windows.Forms.Label m_xPositionLabel;
        private System.Windows.Forms.NumericUpDown m_xPositionNumericUpDown;
        private System.Windows.Forms.Label m_xPositionMax;
        private System.Windows.Forms.Label m_xPositionMin;
        private System.Windows.Forms.Label m_yPositionLabel;
        private System.Windows.Forms.NumericUpDown m_yPositionNumericUpDown;
        private System.Windows.Forms.Label m_yPositionMax;
        private System.Windows.Forms.Label m_yPositionMin;
        private System.Windows.Forms.Label m_zPositionLabel;
        private System.Windows.Forms.NumericUpDown m_zPositionNumericUpDown;
        private System.Windows.Forms.Label m_zPositionMax;
        private System.Windows.Forms.Label m_zPositionMin;
        private XLabGUI.FacilityOverview.Controls.Slider m_zPositionSlider;
        private XLabGUI.FacilityOverview.Controls.Slider m_yPositionSlider;
        private XLabGUI.FacilityOverview.Controls.Slider m_xPositionSlider;
        private System.Windows.Forms.Label m_infoLabel;
        private Linie.Linie linie1;
        private Linie.Linie linie2;
        private Linie.Linie linie3;
    }
}
