using System;

namespace de.Bravavex.MELTEFEN.Controls.EventArguments
{
	/// <summary>
	/// Event data that carries one bool.
	/// </summary>
	public class BooleanEventArgs : EventArgs
	{
		private bool m_bValue;

		public BooleanEventArgs(bool bValue)
		{
			m_bValue = bValue;
		}

		public bool Value
		{
			get { return m_bValue; }
		}
	}
}
