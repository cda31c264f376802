/*
 * Contract for the object that creates and opens dockable windows and tabbed documents around a
 * hosted control, lists the current dock controls, and exposes the container, the owner form and a
 * layout string for saving and restoring the arrangement.
 */
namespace XRayOfficeCore.GUI
{
	/// <summary>
	/// Zusammenfassung für IEZRTDockManager.
	/// </summary>
	public interface IEZRTDockManager
	{
		System.Windows.Forms.Control DockSystemContainer {get;set;}
		IDockControl[] GetDockControls();
		#region Create
		DockableWindow CreateDockableWindow(System.Windows.Forms.Control ctrl2BHosted);
		TabbedDocument CreateTabbedDocument(System.Windows.Forms.Control ctrl2BHosted);
		#endregion
		#region Open
		DockableWindow OpenDockableWindow(System.Windows.Forms.Control ctrl2BHosted, ContainerDockLocation dockLocation);
		TabbedDocument OpenTabbedDocument(System.Windows.Forms.Control ctrl2BHosted);
		#endregion
		System.Windows.Forms.Form OwnerForm	{	get ; set;}
		string Layout {get; set;}
	}
}
