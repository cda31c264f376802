/*
 * Carries one ApplicationDockStyle as event data. The constructor fixes the value, and DockStyle
 * exposes it read-only, since there is no setter.
 */
using System;

namespace XRayOfficeCore.GUI{
    public class 
        AppPanelDockEventArgs :
        EventArgs
    {
        ApplicationDockStyle _dockStyle;

        public 
            AppPanelDockEventArgs(
            ApplicationDockStyle dockStyle)
        {
            _dockStyle = dockStyle;
        }

        public 
            ApplicationDockStyle
            DockStyle
        {
            get
            {
                return _dockStyle;
            }
        }
    }
}
