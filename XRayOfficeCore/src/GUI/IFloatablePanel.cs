/*
 * Declares an interface with one read-write flag, Floatable, for panels.
 */
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
    public interface IFloatablePanel
    {
        bool Floatable { get; set;}
    }
}
