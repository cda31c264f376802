// Stand-in for the commercial TD.SandDock docking library, which cannot be had: the enums and the
// event types that 012 and 014 use.
using System;

namespace TD.SandDock
{
	/// <summary>
	/// What Close does with a window: hide it for a later Open, or dispose it with its hosted control.
	/// </summary>
	public enum DockControlCloseAction
	{
		HideOnly,
		/// <summary>The name 012's XRayOffice.cs uses for HideOnly.</summary>
		HideControl = HideOnly,
		Dispose
	}

	/// <summary>
	/// OnScreen shows the window without selecting its tab, OnScreenSelect selects the tab,
	/// OnScreenActivate also activates it.
	/// </summary>
	public enum WindowOpenMethod
	{
		OnScreen,
		OnScreenActivate,
		OnScreenSelect
	}

	/// <summary>
	/// A side of the dock system's form, or Center for the document area.
	/// </summary>
	public enum ContainerDockLocation
	{
		Left,
		Right,
		Top,
		Bottom,
		Center
	}

	public class DockControlEventArgs : EventArgs
	{
		private DockControl _dockControl;

		public DockControlEventArgs(DockControl dockControl)
		{
			_dockControl = dockControl;
		}

		public DockControl DockControl
		{
			get { return _dockControl; }
		}
	}

	public delegate void DockControlEventHandler(object sender, DockControlEventArgs e);
}
