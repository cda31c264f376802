/*
 * Wraps a Positioner in a borderless form that stays out of the taskbar. A caller can show and
 * place it like a panel and reach the control through the Positioner property.
 */
using System.Windows.Forms;

namespace XLabGUI.FacilityOverview
{
    /// <summary>
    /// A borderless form hosting one <see cref="Positioner"/>, for the sliding tabs of the older
    /// FacilityOverview.
    /// </summary>
    public class PositionerForm : Form
    {
        private Positioner m_positioner;

        public PositionerForm()
        {
            this.m_positioner = new Positioner();
            this.SuspendLayout();
            // Docked to fill, the positioner takes whatever size the form is given.
            this.m_positioner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_positioner.Name = "m_positioner";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_positioner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PositionerForm";
            this.ShowInTaskbar = false;
            // ResumeLayout(false) ends the batch begun by SuspendLayout without forcing a layout
            // pass here.
            this.ResumeLayout(false);
        }

        public Positioner Positioner
        {
            get { return m_positioner; }
        }
    }
}
