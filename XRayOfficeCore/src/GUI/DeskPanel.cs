using System;
using System.Windows.Forms;
using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Configuration;
using de.Bravavex.MELTEFEN.Controls;

namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// Whether an application panel sits outside (Out) or inside (In) its desk panel.
    /// </summary>
    public enum ApplicationDockStyle : int
    {
        Out = 0x00,
        In = 0x01,
        // the shell's own two requests (its DockChanged handler); panels are created In, which
        // leaves the document where the docking put it
        Floating = 0x02,
        Visible = 0x03
    }

    /// <summary>
    /// Top-level window hosting applications; the GUID identifies its configuration node.
    /// </summary>
    public interface IDeskPanel : IEZRTEnableControl
    {
        Guid GUID { get; set; }

        XRayOfficeConfigFile_DeskPanelNode DeskPanelNode { get; set; }

        Form AsForm { get;}

        void AddApplication(Application app);
    }

    
}
