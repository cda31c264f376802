/*
 * Two internal int-backed enums naming resource types and panel types, each with None as zero.
 */
namespace XRayOfficeCore.Configuration
{
    internal enum RessourceType : int
    {
        None = 0,
        Com = 1,
        Net = 2,
        NetCom = 3
    }

    internal enum PanelType : int
    {
        None = 0,
        ToolPanel = 1,
        Panel = 2,
        DeskPanel = 3
    }
   
}
