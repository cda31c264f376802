/*
 * Declares what a panel exposes: a tab icon, a settable container control and its resize event, a
 * menu item, and open, activate, close and load calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
    public interface IPanel : de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl
    {
        event EventHandler DockContainerResize;

        Icon TabIcon { get; }
        Control DockContainer { get; set; }

        ToolStripMenuItem StaticMenuItem { get; }

        void ActivatePanel();
        void ClosePanel();
        void OpenPanel();
        void CallOnLoad();
        [Obsolete("Method isn't supported anymore")]
        bool ApplyUserLevel(int nUserlevel);
    }
}
