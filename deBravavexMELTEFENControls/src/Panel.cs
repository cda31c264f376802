namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's panel, as the XRayOffice dialogs use it.
	/// </summary>
	public class Panel : System.Windows.Forms.Panel
	{
	}
}
