/*
 * Declares two event delegate types taking a ToolPanel sender; the second passes
 * ToolPanelDockEventArgs instead of EventArgs.
 */
using System;
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{   
    public delegate void ToolPanelAction_Handler(ToolPanel sender, EventArgs args);
    public delegate void ToolPanelDock_Handler(ToolPanel sender, ToolPanelDockEventArgs args);
}
