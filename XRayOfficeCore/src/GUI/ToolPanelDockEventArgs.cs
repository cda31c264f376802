/*
 * Event arguments carrying one ToolDockStyle, fixed at construction and exposed read-only.
 */
using System;

namespace XRayOfficeCore.GUI
{
	public class ToolPanelDockEventArgs : EventArgs
	{
		private ToolDockStyle _dockStyle;
		public ToolPanelDockEventArgs(ToolDockStyle dockStyle)
		{
			_dockStyle = dockStyle;
		}
		public ToolDockStyle DockStyle
		{
			get { return _dockStyle; }
		}
	}
}
