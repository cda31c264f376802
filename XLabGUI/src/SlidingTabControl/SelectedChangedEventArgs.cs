/*
 * Carries a selected flag to event handlers; the public setter lets handlers overwrite the
 * reported value.
 */
using System;

namespace XLabGUI.SlidingTabControl
{
	public class SelectedChangedEventArgs : EventArgs
	{
		private bool m_bSelected;


		public SelectedChangedEventArgs(bool selected)
		{
			m_bSelected = selected;
		}

		public bool Selected
		{
			get{ return m_bSelected;}
			set{ m_bSelected = value;}
		}
	}
}
