using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// A grid whose rows form a tree: Nodes holds the top nodes, each node its children. A node's
	/// row stands below its parent's, after the rows of its elder siblings; the TreeGridColumn
	/// indents it by its level.
	/// </summary>
	public class TreeGridView : DataGridView
	{
		private TreeGridNodeCollection m_Nodes;
		private ImageList m_ImageList;
		private Dictionary<DataGridViewCell, object> m_LastValues = new Dictionary<DataGridViewCell, object>();

		public TreeGridView()
		{
			m_Nodes = new TreeGridNodeCollection(null, this);
		}

		public TreeGridNodeCollection Nodes
		{
			get { return m_Nodes; }
		}

		public ImageList ImageList
		{
			get { return m_ImageList; }
			set { m_ImageList = value; }
		}

		/// <summary>
		/// Raises CellValueChanged only when a cell's value changes, as the nodes that set their
		/// own cells from this event expect (Mono's grid raises it for every assignment).
		/// </summary>
		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
				object last;
				if (m_LastValues.TryGetValue(cell, out last) && Equals(last, cell.Value))
					return;
				m_LastValues[cell] = cell.Value;
			}
			base.OnCellValueChanged(e);
		}

		/// <summary>
		/// Puts the row of a node just added to a collection into the grid, and its children after it.
		/// </summary>
		internal void InsertNode(TreeGridNode node)
		{
			int nIndex = Rows.Count;
			if (node.Parent != null)
				nIndex = LastRowIndex(node.Parent, node) + 1;
			if (node.Cells.Count == 0)
				node.CreateCells(this);
			if (nIndex == Rows.Count)
				Rows.Add(node);
			else
				Rows.Insert(nIndex, node);
			node.m_Grid = this;
			node.SetValues();
			foreach (TreeGridNode child in node.Nodes)
				InsertNode(child);
		}

		/// <summary>
		/// The index of the last row of the node's subtree in the grid, leaving out one node.
		/// </summary>
		private int LastRowIndex(TreeGridNode node, TreeGridNode except)
		{
			int nLast = node.Index;
			foreach (TreeGridNode child in node.Nodes)
				if (child != except && child.m_Grid == this)
					nLast = Math.Max(nLast, LastRowIndex(child, except));
			return nLast;
		}
	}
}
