using System;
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
