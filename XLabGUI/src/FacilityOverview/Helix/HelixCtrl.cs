/*
 * Binds five number fields to the project's helix trajectory in both directions. Reading goes
 * through RefreshValues, which runs at construction, on enabling and on the XLab_ProjectLoaded
 * message. Writing goes through Field_ValueChanged, which all five fields share. m_bLoading keeps
 * the two paths apart, so filling the fields never writes back or marks the project changed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using XLabGUI.PropertyClasses;
using XRayOffice.Messaging;

namespace XLabGUI.FacilityOverview.Helix
{
    /// <summary>
    /// Edits the helix trajectory (TrajectoryHelix) of the project: projections per turn and per
    /// z-shift, pitch and the reconstruction range. An edit goes into the model at once, marks the
    /// project changed and refreshes the property grid; the values are read back from the model
    /// when the control is enabled and when a project is loaded.
    /// </summary>
    public class HelixCtrl : UserControl
    {
        private TableLayoutPanel m_tableLayoutPanel;
        private Label m_lblProjPerRotation;
        private NumericUpDown m_nudProjPerRotation;
        private Label m_lblProjPerZShift;
        private NumericUpDown m_nudProjPerZShift;
        private Label m_lblPitch;
        private NumericUpDown m_nudPitch;
        private Label m_lblRecStart;
        private NumericUpDown m_nudRecStart;
        private Label m_lblRecEnd;
        private NumericUpDown m_nudRecEnd;
        private string m_strUnit = "";
        // set while the fields are filled from the model, so that they write nothing back
        private bool m_bLoading;

        public HelixCtrl()
        {
            InitializeComponent();
            // Ties this control to the singleton messenger until Dispose unregisters it.
            // OnProjectLoaded copes with being called from another thread.
            Messenger.getInstance().Register(this, new MessageAbo(OnProjectLoaded), "XLab_ProjectLoaded");
        }

        /// <summary>
        /// Names the unit of the positions (the pitch and the reconstruction range).
        /// </summary>
        public void SetUnit(string strUnit)
        {
            m_strUnit = strUnit;
            // Only the labels change. The fields keep their numbers and ranges, so nothing is
            // converted.
            m_lblPitch.Text = "Pitch [" + strUnit + "]:";
            m_lblRecStart.Text = "Reconstruction start [" + strUnit + "]:";
            m_lblRecEnd.Text = "Reconstruction end [" + strUnit + "]:";
        }

        /// <summary>
        /// The helix trajectory of the project, whatever trajectory type is chosen.
        /// </summary>
        private static TrajectoryHelix Helix
        {
            get
            {
                eTrajectories type = TrajectoryClass.TrajectoryType;
                // GetInstance is called while the type is HelixCT, and the chosen type is restored
                // at once. Reading or editing the helix therefore never switches the project's
                // trajectory.
                TrajectoryClass.TrajectoryType = eTrajectories.HelixCT;
                TrajectoryHelix helix = (TrajectoryHelix)TrajectoryClass.GetInstance();
                TrajectoryClass.TrajectoryType = type;
                return helix;
            }
        }

        /// <summary>
        /// Fills the fields from the model.
        /// </summary>
        public void RefreshValues()
        {
            TrajectoryHelix helix = Helix;
            // The flag is set before any field changes, because each assignment raises
            // ValueChanged into Field_ValueChanged.
            m_bLoading = true;
            try
            {
                SetField(m_nudProjPerRotation, helix.ProjectionNumberPerRotation);
                SetField(m_nudProjPerZShift, helix.ProjPerZShift);
                SetField(m_nudPitch, helix.Pitch);
                SetField(m_nudRecStart, helix.ReconstructionStartPosition);
                SetField(m_nudRecEnd, helix.ReconstructionEndPosition);
            }
            finally
            {
                m_bLoading = false;
            }
        }

        private static void SetField(NumericUpDown nud, double value)
        {
            // A model value outside a field's range is clamped instead of throwing. A pitch of
            // 2500 is shown as 1000, and the model keeps 2500 until the user edits that field.
            nud.Value = Math.Min(nud.Maximum, Math.Max(nud.Minimum, (decimal)value));
        }

        protected void OnProjectLoaded(object sender, object args)
        {
            // A message that arrives after the control is disposed has nothing left to refresh.
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                // Invoke reruns this method on the control's thread and waits for it, so the
                // fields are touched only from that thread.
                this.Invoke((ThreadStart)delegate() { OnProjectLoaded(sender, args); });
                return;
            }
            RefreshValues();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Re-reading on enable picks up model changes made while the control was disabled.
            if (this.Enabled)
                RefreshValues();
        }

        private void Field_ValueChanged(object sender, EventArgs e)
        {
            // Skips the events raised while RefreshValues fills the fields.
            if (m_bLoading)
                return;
            // Helix is fetched again on every edit, so the value goes to the helix instance the
            // model holds now. The projections field has no decimals, so its int cast loses
            // nothing.
            TrajectoryHelix helix = Helix;
            if (sender == m_nudProjPerRotation)
                helix.ProjectionNumberPerRotation = (int)m_nudProjPerRotation.Value;
            else if (sender == m_nudProjPerZShift)
                helix.ProjPerZShift = (double)m_nudProjPerZShift.Value;
            else if (sender == m_nudPitch)
                helix.Pitch = (double)m_nudPitch.Value;
            else if (sender == m_nudRecStart)
                helix.ReconstructionStartPosition = (double)m_nudRecStart.Value;
            else if (sender == m_nudRecEnd)
                helix.ReconstructionEndPosition = (double)m_nudRecEnd.Value;
            // Marks the project changed and asks the property grid to redraw, so the grid shows
            // the new value as well.
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            Messenger.getInstance().SendMessage(this, "REFRESH_PROPERTYGRID", null);
        }

        protected override void Dispose(bool disposing)
        {
            // Unregistering stops the messenger from calling back into a disposed control.
            if (disposing)
                Messenger.getInstance().Unregister(this);
            base.Dispose(disposing);
        }

        private NumericUpDown NewField(string name, int decimalPlaces, decimal min, decimal max, decimal increment)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Name = name;
            nud.DecimalPlaces = decimalPlaces;
            nud.Minimum = min;
            nud.Maximum = max;
            nud.Increment = increment;
            nud.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The handler is attached only after the range is set. Raising Minimum above the
            // default value of 0 clamps the value and raises ValueChanged, so the z-shift field
            // moves to 0.01 without writing to the model.
            nud.ValueChanged += new EventHandler(Field_ValueChanged);
            return nud;
        }

        private Label NewLabel(string name, string text)
        {
            Label lbl = new Label();
            lbl.Name = name;
            lbl.Text = text;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            return lbl;
        }

        /// <summary>
        /// Ends with RefreshValues, so a new control already shows the model's values.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new TableLayoutPanel();
            this.m_lblProjPerRotation = NewLabel("m_lblProjPerRotation", "Projections per 360°:");
            this.m_nudProjPerRotation = NewField("m_nudProjPerRotation", 0, 1, 100000, 1);
            this.m_lblProjPerZShift = NewLabel("m_lblProjPerZShift", "Projections per z-shift:");
            this.m_nudProjPerZShift = NewField("m_nudProjPerZShift", 2, 0.01m, 100000, 1);
            this.m_lblPitch = NewLabel("m_lblPitch", "Pitch:");
            this.m_nudPitch = NewField("m_nudPitch", 6, -1000, 1000, 0.0001m);
            this.m_lblRecStart = NewLabel("m_lblRecStart", "Reconstruction start:");
            this.m_nudRecStart = NewField("m_nudRecStart", 3, -100000, 100000, 0.1m);
            this.m_lblRecEnd = NewLabel("m_lblRecEnd", "Reconstruction end:");
            this.m_nudRecEnd = NewField("m_nudRecEnd", 3, -100000, 100000, 0.1m);
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.m_tableLayoutPanel.RowCount = 5;
            this.m_tableLayoutPanel.Controls.Add(this.m_lblProjPerRotation, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_nudProjPerRotation, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblProjPerZShift, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_nudProjPerZShift, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblPitch, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_nudPitch, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblRecStart, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_nudRecStart, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblRecEnd, 0, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_nudRecEnd, 1, 4);
            this.m_tableLayoutPanel.Dock = DockStyle.Fill;
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // HelixCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "HelixCtrl";
            this.Size = new System.Drawing.Size(290, 149);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            RefreshValues();
        }
    }
}
