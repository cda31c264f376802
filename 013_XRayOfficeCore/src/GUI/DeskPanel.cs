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
        // the same places under the names the shell uses
        Floating = Out,
        Visible = In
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
