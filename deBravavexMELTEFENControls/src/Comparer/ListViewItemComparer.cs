using System;
using System.Collections;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls.Comparer
{
	/// <summary>
	/// Sorts list view items by the text of one column. Sort() is the column-click handler: a click
	/// on a new column sorts it ascending, a second click on the same column reverses the order.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_iColumn;
		private SortOrder m_Order;

		public ListViewItemComparer(int iColumn, SortOrder Order)
		{
			m_iColumn = iColumn;
			m_Order = Order;
		}

		/// <summary>
		/// Sorts lv by the clicked column; iSortColumn keeps the column sorted last.
		/// </summary>
		public static void Sort(System.Windows.Forms.ListView lv, ColumnClickEventArgs e, ref int iSortColumn)
		{
			if (e.Column == iSortColumn && lv.Sorting == SortOrder.Ascending)
				lv.Sorting = SortOrder.Descending;
			else
				lv.Sorting = SortOrder.Ascending;
			iSortColumn = e.Column;
			lv.ListViewItemSorter = new ListViewItemComparer(e.Column, lv.Sorting);
			lv.Sort();
		}

		public int Compare(object x, object y)
		{
			int iRes = string.Compare(Text((ListViewItem)x), Text((ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
			return m_Order == SortOrder.Descending ? -iRes : iRes;
		}

		private string Text(ListViewItem Item)
		{
			return m_iColumn < Item.SubItems.Count ? Item.SubItems[m_iColumn].Text : string.Empty;
		}
	}
}
