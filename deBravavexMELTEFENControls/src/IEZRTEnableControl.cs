using System;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// A control whose enabled and visible state the rights server sets. EnabledSet fires after
	/// each assignment of Enabled, with the new value already in place.
	/// </summary>
	public interface IEZRTEnableControl
	{
		bool Enabled { get; set; }
		event EventHandler EnabledSet;
		bool Visible { get; set; }
		event EventHandler VisibleChanged;
	}
}
