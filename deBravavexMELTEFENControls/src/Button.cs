namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's button, as the XRayOffice dialogs use it.
	/// </summary>
	public class Button : System.Windows.Forms.Button
	{
	}
}
