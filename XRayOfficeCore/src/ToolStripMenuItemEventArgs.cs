/*
 * Event arguments carrying a single ToolStripMenuItem to handlers. The item is set once in the
 * constructor and read through MenuItem.
 */
using System;
using System.Windows.Forms;

namespace XRayOfficeCore
{
    public class ToolStripMenuItemEventArgs : EventArgs
    {
        private ToolStripMenuItem _tsmnuItemToTransport;

        public ToolStripMenuItemEventArgs(ToolStripMenuItem tsmnuItem)
        {
            _tsmnuItemToTransport = tsmnuItem;
        }

        public ToolStripMenuItem MenuItem
        {
            get
            {
                return this._tsmnuItemToTransport;
            }
        }
    }
}
