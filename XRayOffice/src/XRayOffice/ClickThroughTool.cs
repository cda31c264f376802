/*
 * A ToolStrip that acts on the first click even when its window is inactive. After the base
 * handling, a mouse-activate answer that would activate the window and swallow the click is
 * changed to activate only.
 */
using System;
using System.Windows.Forms;

namespace XRayOffice
{
    /// <summary>
    /// ClickThrough ToolStrip class
    /// </summary>
    public class ClickThroughTool : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        public ClickThroughTool()
            : base()
        {
        }

        /// <summary>
        /// If the message is a WM_MOUSEACTIVATE and the result is MA_ACTIVATEANDEAT, the result
        /// is changed to MA_ACTIVATE so the click is not swallowed
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base must run first so there is a Result to inspect and rewrite.
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)MA_ACTIVATE;
            }
        }
    }
}
