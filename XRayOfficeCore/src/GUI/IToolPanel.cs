using System.Windows.Forms;


namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// None means the panel is not docked to any edge.
    /// </summary>
    public enum ToolDockStyle
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        // floated by the shell; None (at creation) leaves the window where the docking put it
        Floating
    }

    /// <summary>
    /// Panel that can collapse, re-erect and dock to one edge.
    /// </summary>
    public interface IToolPanel : IPanel
    {
        void CollapsePanel();
        void ReerectPanel();
        
        void DockPanel(ToolDockStyle dockStyle);
        ToolDockStyle PanelDocked();
    }
}
