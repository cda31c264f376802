/*
 * Declares the shared contract for docked panes and tabbed documents: permission flags, open,
 * docked and floating state, sizes, the hosted child controls, the owning dock manager, a Guid and
 * a Closed event. DockableWindow implements it directly and TabbedDocument through
 * ITabbedDocument, and the manager's GetDockControls returns its entries typed as this interface.
 */
using System;
using System.Drawing;

namespace XRayOfficeCore.GUI
{
	/// <summary>
	/// Basisinterface für alle _MELTEFENDocking_ Controls
	/// </summary>
	public interface IDockControl
	{
        #region properties
            #region allow*
			bool AllowClose {get;set;}
			bool AllowCollapse {get;set;}
			bool AllowFloat {get;set;}
			bool AllowDockCenter {get;set;}
            #endregion
			bool Enabled {get;set;}
			bool IsOpen {get;}
			bool IsDocked {get;}
			bool IsFloating {get;}
			bool IsTabbedDocument {get;}
			#region methods
			bool Close();
			#endregion
			bool Collapsed {get;set;}
			Size FloatingSize {get;set;}
			Size Size {get;set;}
			System.Windows.Forms.Control.ControlCollection Controls {get;}
			IEZRTDockManager Manager {get;set;}
            #endregion
		#region methods
            #region Open
            void  OpenDocked(ContainerDockLocation docklocation);
            #endregion
		#endregion
		string Text {get;set;}
		#region events
		event EventHandler Closed;
		#endregion
		Guid Guid {get; set;}
	}
}
