using System;

namespace XLabGUI
{
	/// <summary>
	/// Arguments of the SourceTypeChanged delegate, which nothing raises.
	/// </summary>
	public class SourceEventArgs : EventArgs
	{
	}
}
