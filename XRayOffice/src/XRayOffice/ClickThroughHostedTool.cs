/*
 * Hooks a ToolStrip's window so a click that activates its inactive form also reaches the strip,
 * by rewriting the mouse-activation reply.
 */
using System;
using System.Windows.Forms;

namespace XRayOffice
{
    public class ClickThroughHostedTool : NativeWindow
    {
        private ToolStrip m_tsHostedStrip;

        public ClickThroughHostedTool(ToolStrip tsHostedStrip)
        {
            this.AssignHandle(tsHostedStrip.Handle);
            m_tsHostedStrip = tsHostedStrip;
        }

        protected override void WndProc(ref Message m)
        {
            // The default handler runs first, so its reply can be checked and changed.
            base.WndProc(ref m);
            if (m.Msg == 33)
            {
                // For WM_MOUSEACTIVATE, a reply of 2 (activate and eat) would drop the click; 1
                // still activates the form but keeps the click.
                if (m.Result == (IntPtr)2)
                {
                    m.Result = (IntPtr)1;
                }
            }

        }   
    }

}
