/*
 * Lets a menu strip act on the click that also activates its window: after the base handling, a
 * mouse-activate reply of "activate and discard the click" becomes plain "activate".
 */
using System;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public enum WindowMessages
    {
        wmSysCommand = 274, // 0x00000112
        wmMouseActivate = 33, // 0x21
        wmHotKey = 786, // 0x312
        maActivateAndEat = 2,
        maActivate = 1, // 0x1
    }
}

namespace XRayOffice
{
    //Click-Through MenueStrip
    public class ClickThroughMenu : MenuStrip
    {        
        public ClickThroughMenu()
            : base()
        {
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // This runs after base.WndProc so it rewrites the answer the base chose: 2 becomes 1,
            // and the click is no longer dropped.
            if (m.Msg == (int)WindowMessages.wmMouseActivate && m.Result == new IntPtr((int)WindowMessages.maActivateAndEat))
                m.Result = new IntPtr((int)WindowMessages.maActivate);
        }          
    }
}
