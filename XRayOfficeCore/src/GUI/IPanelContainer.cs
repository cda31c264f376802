/*
 * Lets an implementer take a Windows Forms form and host it.
 */
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
    public interface IPanelContainer
    {
        void HostForm(Form frm2Host);
    }
}
