/*
 * Declares the panel-event delegate types and IAppPanel. IAppPanel adds to IPanel the menu, status
 * and tool strips and a pair of docking methods.
 */
using System;

namespace XRayOfficeCore.GUI
{
    public delegate void AppPanelAction_Handler(Panel sender, EventArgs args);

    public delegate void AppPanelDock_Handler(Panel sender, AppPanelDockEventArgs args);

    public interface IAppPanel : IPanel
    {
        System.Windows.Forms.MenuStrip MenuStrip
        {
            get;
        }

        System.Windows.Forms.StatusStrip StatusStrip
        {
            get;
        }

        System.Windows.Forms.ToolStrip ToolStrip
        {
            get;
        }

        /// <summary>
        /// Docks the panel in the given style, while PanelDocked reads back its current
        /// ApplicationDockStyle.
        /// </summary>
        void DockPanel(ApplicationDockStyle dockStyle);

        ApplicationDockStyle PanelDocked();
    }
}
