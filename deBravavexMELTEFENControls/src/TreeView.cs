namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's tree view, as the XRayOffice dialogs use it.
	/// </summary>
	public class TreeView : System.Windows.Forms.TreeView
	{
	}
}
