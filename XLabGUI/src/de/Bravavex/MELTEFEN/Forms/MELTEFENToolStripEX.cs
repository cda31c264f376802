using System;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Forms
{
	/// <summary>
	/// Win32 message and mouse activation constants.
	/// </summary>
	public class WinConst 
	{
		public const uint WM_MOUSEMOVE		=0x0200;
		public const uint WM_MOUSEACTIVATE	=0x0021;
		public const uint MA_ACTIVATE		=1;
		public const uint MA_ACTIVATEANDEAT =2;
		public const uint MA_NOACTIVATE		=3;
		public const uint MA_NOACTIVATEANDEAT =4; 
	}

	/// <summary>
	/// ToolStrip extended with some additional properties:
	///  - ClickThrough: first click on an unfocused ToolStrip triggers only the click.
	///   (default setting is: first click on an unfocused ToolStrip focuses the ToolStrip
	///    and triggers the click)
	///  - SuppressHighlighting: do not highlight items when the parent form is unfocused.
	///   (default setting of ToolStrip are not changed ever)
	/// </summary>
	public class MELTEFENToolStripEX:ToolStrip
	{
		private bool clickThrough = true;
		private bool suppressHighlighting = false;

		public bool ClickThrough
		{
			get { return clickThrough; }
			set { clickThrough = value; }
		}

		public bool SuppressHighlighting
		{
			get { return suppressHighlighting; }
			set { suppressHighlighting = value; }
		}

		protected override void WndProc(ref Message m)
		{
			// While the top-level form lacks focus, mouse moves are dropped before the base
			// ToolStrip sees them, so no item gets hover highlighting.
			if (m.Msg == WinConst.WM_MOUSEMOVE && suppressHighlighting)
				if (!TopLevelControl.ContainsFocus)
					return;

			base.WndProc (ref m);
			// The base handler must run first so its activation answer can be read and adjusted
			// afterwards.
			if (m.Msg == WinConst.WM_MOUSEACTIVATE && clickThrough)
			{
				// Turning "activate and eat" into "activate" lets the first click on an unfocused
				// form reach the button instead of being swallowed.
				if (m.Result.ToInt32()==WinConst.MA_ACTIVATEANDEAT)
					m.Result=new System.IntPtr(WinConst.MA_ACTIVATE);
			}
		}
	}
}
