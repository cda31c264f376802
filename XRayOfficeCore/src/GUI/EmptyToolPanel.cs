/*
 * A ToolPanel subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
	public class EmptyToolPanel : ToolPanel
	{
		public EmptyToolPanel()
		{
		}
	}
}
