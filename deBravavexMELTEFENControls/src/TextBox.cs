namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's text box, as the XRayOffice dialogs use it.
	/// </summary>
	public class TextBox : System.Windows.Forms.TextBox
	{
	}
}
