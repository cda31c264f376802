/*
 * Extends IDockControl with what a dockable side pane needs: width, height, visibility, the last
 * docked location, opening as a floating window and a Resize event.
 */
using System;

namespace XRayOfficeCore.GUI
{
	/// <summary>
	/// Zusammenfassung für IDockableWindow.
	/// </summary>
	public interface IDockableWindow : IDockControl
	{
        #region Fenster-Methoden
		int Height  {get; set;}
		ContainerDockLocation LastDockedPosition {get;}
		#region Open
		void OpenFloating(WindowOpenMethod openmethod);
		#endregion
		#region events
		event EventHandler Resize;
		#endregion
		bool Visible {get; set;}
		int Width {get; set;} 
		#endregion
	}
}
