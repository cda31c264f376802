using System;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's grid; the XRayOffice controls derive from it.
	/// </summary>
	public class DataGridView : System.Windows.Forms.DataGridView
	{
	}

	/// <summary>
	/// The library's list view; the XRayOffice controls derive from it.
	/// </summary>
	public class ListView : System.Windows.Forms.ListView
	{
	}

	/// <summary>
	/// The library's tool strip; the XRayOffice controls derive from it.
	/// </summary>
	public class ToolStrip : System.Windows.Forms.ToolStrip
	{
	}

	/// <summary>
	/// Tool strip button that the rights server can enable, disable and hide.
	/// </summary>
	public class ToolStripButton : System.Windows.Forms.ToolStripButton, IEZRTEnableControl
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

	/// <summary>
	/// Tool strip combo box that the rights server can enable, disable and hide.
	/// </summary>
	public class ToolStripComboBox : System.Windows.Forms.ToolStripComboBox, IEZRTEnableControl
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

	/// <summary>
	/// Group box that the rights server can enable, disable and hide.
	/// </summary>
	public class GroupBox : System.Windows.Forms.GroupBox, IEZRTEnableControl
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

	/// <summary>
	/// Menu strip of the library's forms.
	/// </summary>
	public class MenuStrip : System.Windows.Forms.MenuStrip
	{
	}

	/// <summary>
	/// Menu item that the rights server can enable, disable and hide.
	/// </summary>
	public class ToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem, IEZRTEnableControl
	{
		public event EventHandler EnabledSet;

		public ToolStripMenuItem()
		{
		}

		public ToolStripMenuItem(string text, System.Drawing.Image image)
			: base(text, image)
		{
		}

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
