using System;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's form: one that the rights server can enable, disable and hide.
	/// </summary>
	public class XForm : Form, IEZRTEnableControl
	{
		public event EventHandler EnabledSet;

		/// <summary>
		/// Sets the value first and then raises EnabledSet.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;
				if (EnabledSet != null)
					EnabledSet(this, EventArgs.Empty);
			}
		}
	}
}
