namespace XRayOfficeCore.GUI
{
	/// <summary>
	/// Zusammenfassung für ITabbedDocument.
	/// </summary>
	public interface ITabbedDocument : IDockControl
	{
		#region methods
		void Open();
		#endregion
		/// <summary>
		/// True means default options; false means only the documents button is hidden.
		/// </summary>
		bool ShowOptions {get; set;}
		string ToolTipText {get;	set; }
	}
}
