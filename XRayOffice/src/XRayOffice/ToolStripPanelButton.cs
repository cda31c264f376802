/*
 * A toolbar button that stands for one tabbed document. Its text, name and image are taken from
 * the form hosted as the document's first control. Clicking it brings that document forward.
 */
using System;
using TD;
using System.Windows.Forms;
using XRayOfficeCore;
using XRayOfficeCore.GUI;

namespace XRayOffice
{
    /// <summary>
    /// ToolStripButton to span the underlying TabbedDocute
    /// </summary>
    public class ToolStripPanelButton : ToolStripButton
    {
        /// <summary>
        /// Assigned TabbedDocument
        /// </summary>
        private TD.SandDock.TabbedDocument m_tabDock;

        /// <summary>
        /// ToolStripPanelButton
        /// </summary>
        /// <param name="tabbedDoc">spanning TabbedDocument</param>
        public ToolStripPanelButton(TD.SandDock.TabbedDocument tabbedDoc)
        {
            this.TabbedDocument = tabbedDoc;
            // The document's first control must be a Form; otherwise the cast throws.
            Form theChild = (Form)tabbedDoc.Controls[0];
            this.Click += new System.EventHandler(this.ToolStripPanelButton_Click);
            this.Text = theChild.Text;
            this.Name = theChild.Name;
            // Panels implementing IAppPanel supply their TabIcon; other forms use their window
            // Icon.
            if (theChild is IAppPanel)
            {
                this.Image = ((IPanel)theChild).TabIcon.ToBitmap();
            }
            else
            {
                this.Image = theChild.Icon.ToBitmap();
            }
            // The image sits above the text, centred at the top.
            this.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TextImageRelation = TextImageRelation.ImageAboveText;
        }

        /// <summary>
        /// assignd TabbedDocument
        /// </summary>
        public TD.SandDock.TabbedDocument TabbedDocument 
        { 
            get
            {
                return m_tabDock;
            }
            private set
            {
                m_tabDock = value;
            }
        }

        /// <summary>
        /// event handle when user clicks the button
        /// </summary>
        void ToolStripPanelButton_Click(object sender, EventArgs e)
        {
            // While the document still hosts a form it is opened with on-screen activation;
            // otherwise it is only activated.
            if ((TabbedDocument.Controls.Count > 0) && (TabbedDocument.Controls[0] is Form))
            {
                TabbedDocument.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
            }
            else
            {
                TabbedDocument.Activate();
            }
        }
    }
}
