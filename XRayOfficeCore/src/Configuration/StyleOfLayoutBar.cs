using XRayOfficeCore.Configuration;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// How the layout bar offers layouts: one button each or one drop-down.
    /// </summary>
    public enum StyleOfLayoutBar : int
    {
        Buttons = 0x00,
        DropDownButton =  0x01,
        // the same styles under the names the shell uses
        SingleButtons = Buttons,
        DropDown = DropDownButton
    }
 }
