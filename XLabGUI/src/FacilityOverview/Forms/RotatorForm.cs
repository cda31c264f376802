/*
 * Puts a Rotator into a borderless form that is not shown in the taskbar, so it can be shown and
 * moved like a panel. The Rotator property hands out the hosted control.
 */
using System.Windows.Forms;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// A borderless form hosting one <see cref="Rotator"/>, for the sliding tabs of the older
    /// FacilityOverview.
    /// </summary>
    public class RotatorForm : Form
    {
        private Rotator m_rotator;

        public RotatorForm()
        {
            this.m_rotator = new Rotator();
            this.SuspendLayout();
            // Fill docking makes the rotator follow the form's size.
            this.m_rotator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rotator.Name = "m_rotator";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_rotator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RotatorForm";
            this.ShowInTaskbar = false;
            // The layout suspended above resumes here without an immediate layout pass.
            this.ResumeLayout(false);
        }

        public Rotator Rotator
        {
            get { return m_rotator; }
        }
    }
}
