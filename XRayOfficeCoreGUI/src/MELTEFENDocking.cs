/*
 * Defines the dock location and open-mode enums and DockableWindow, a SandDock dockable window
 * that hosts one control filling its area and implements IDockableWindow. OpenDocked maps a
 * ContainerDockLocation to a SandDock dock status, opens there and remembers the request in
 * LastDockedPosition. OpenFloating opens a closed window as a floating one and then, depending on
 * the open method, activates or selects it. A new Resize event hides the inherited one and is
 * raised from OnResize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TD.SandDock;

namespace XRayOfficeCore.GUI
{
	public enum ContainerDockLocation {Top,Bottom,Left,Right,Center};
	public enum WindowOpenMethod {OnScreen,OnScreenActivate,OnScreenSelect};
	/// <summary>
	/// Zusammenfassung für DockableWindow.
	/// </summary>
	public class DockableWindow : TD.SandDock.DockableWindow ,IDockableWindow
	{
		#region members
		IEZRTDockManager _Manager;
		#endregion

		#region Konstruktoren
        #region Constructor
		/// <summary>
		/// The this(Manager) call stores the manager first; then title and close controls are set,
		/// and the hosted control is added and docked Fill so it takes the whole window.
		/// </summary>
		public DockableWindow(
			IEZRTDockManager Manager,
			System.Windows.Forms.Control ctrl2BHosted,
			string text) : this(Manager)
		{
			Text = text;
			base.ControlBox = true;
			base.CloseButton = true;
			base.CloseButtonVisible = true;
            Controls.Add(ctrl2BHosted);
			ctrl2BHosted.Dock= System.Windows.Forms.DockStyle.Fill;
		}

		//protected for derivations
		protected DockableWindow(IEZRTDockManager Manager):base()
		{
			_Manager = Manager;
		}
		public DockableWindow(TD.SandDock.DockableWindow w) : this(null)
		{
			//only to use from the manager.getdockcontrols
		}
        #endregion
		#endregion

		IEZRTDockManager IDockControl.Manager
		{
			get
			{
				return _Manager;
			}
			set
			{
				_Manager = value;
			}
		}

		#region Open
		public void OpenDocked(ContainerDockLocation dockLocation)
		{
			// Each side maps to the SandDock status of the same name; any other value, including
			// Center, opens on the right. Example: Top creates a container with status Top.
			switch (dockLocation)
			{
				case ContainerDockLocation.Left:
					Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Left));
					break;
				case ContainerDockLocation.Right:
					Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Right));
					break;
				case ContainerDockLocation.Top:
					Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Top));
					break;
				case ContainerDockLocation.Bottom:
					Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Bottom));
					break;
				default:
					Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Right));
					break;
			}
			// Stored after opening, so LastDockedPosition keeps the requested value, e.g. Center
			// even though the window docked on the right.
			_LastDockedPosition = dockLocation;
		}
		public void OpenFloating(WindowOpenMethod openmethod)
		{
			// Only a closed window is opened, floating at 50,50 with size 100 by 100; an already
			// open window keeps its place and only the step below runs.
			if (!IsOpen)
				Open(new SandDockContainer(DockableWindows,DockableWindow.DockableWindowDockStatus.Floating,new Rectangle(new Point(50,50),new Size(100,100))));
			// OnScreen neither activates nor selects; OnScreenActivate calls Activate and
			// OnScreenSelect calls Select.
			if (openmethod==WindowOpenMethod.OnScreenActivate)
				Activate();
			else
				if (openmethod==WindowOpenMethod.OnScreenSelect)
				Select();
		}
		#endregion
		#region events
		public new event EventHandler Resize;
		/// <summary>
		/// Subscribers of the new Resize event are called before the base handling, which raises
		/// the inherited Control.Resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (Resize!=null)
				Resize(this,e);
			base.OnResize (e);
		}
		#endregion
		/// <summary>
		/// Starts as Right, so it reads Right until OpenDocked is first called.
		/// </summary>
		private ContainerDockLocation _LastDockedPosition = ContainerDockLocation.Right;
		public ContainerDockLocation LastDockedPosition
		{
			get
			{
				return _LastDockedPosition;
			}
		}
	}
}
