using System;
using System.Collections;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Sorts the FileBrowserControl's list: folders before files, then by the chosen column; a
	/// second click on the same column reverses the order.
	/// </summary>
	public class ListViewSort : IComparer
	{
		private int m_iColumn;
		private bool m_bDescending;

		/// <summary>
		/// Chooses the column to sort by and returns the one sorted by before.
		/// </summary>
		public int PrepareSort(int iColumn)
		{
			int iOld = m_iColumn;
			m_bDescending = (iColumn == m_iColumn) && !m_bDescending;
			m_iColumn = iColumn;
			return iOld;
		}

		public int Compare(object x, object y)
		{
			ListViewFileItem A = x as ListViewFileItem;
			ListViewFileItem B = y as ListViewFileItem;
			if (A == null || B == null)
				return 0;
			if (A.IsFolder != B.IsFolder)
				return A.IsFolder ? -1 : 1;
			int iRes;
			if (m_iColumn == 1)
				iRes = A.SizeN.CompareTo(B.SizeN);
			else if (m_iColumn == 3 && !A.IsFolder)
				iRes = System.IO.File.GetLastWriteTime(A.FullName).CompareTo(System.IO.File.GetLastWriteTime(B.FullName));
			else
				iRes = string.Compare(A.SubItems[m_iColumn].Text, B.SubItems[m_iColumn].Text, true);
			return m_bDescending ? -iRes : iRes;
		}
	}
}
