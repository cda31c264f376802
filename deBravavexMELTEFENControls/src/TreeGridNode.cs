using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// A row of a TreeGridView that holds child rows. Its row enters the grid when the node is added
	/// to the grid's Nodes or to a node that stands in the grid; its children follow it.
	/// </summary>
	public class TreeGridNode : DataGridViewRow
	{
		private TreeGridNodeCollection m_Nodes;
		private TreeGridNode m_Parent;
		private Image m_Image;
		internal TreeGridView m_Grid;

		public TreeGridNode()
		{
			m_Nodes = new TreeGridNodeCollection(this, null);
		}

		public TreeGridNodeCollection Nodes
		{
			get { return m_Nodes; }
		}

		public TreeGridNode Parent
		{
			get { return m_Parent; }
			internal set { m_Parent = value; }
		}

		/// <summary>
		/// The grid the node's row stands in, null before that.
		/// </summary>
		public TreeGridView TreeGridView
		{
			get { return m_Grid; }
		}

		/// <summary>
		/// The row's index in the grid, -1 before the node stands in it.
		/// </summary>
		public int RowIndex
		{
			get { return m_Grid == null ? -1 : Index; }
		}

		/// <summary>
		/// Depth in the tree: 0 for the grid's own nodes.
		/// </summary>
		public int Level
		{
			get { return m_Parent == null ? 0 : m_Parent.Level + 1; }
		}

		/// <summary>
		/// The image drawn before the text of the tree column.
		/// </summary>
		public Image Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				if (m_Grid != null)
					m_Grid.InvalidateRow(Index);
			}
		}

		/// <summary>
		/// Called once the node's row stands in the grid with its cells.
		/// </summary>
		public virtual void SetValues()
		{
		}
	}

	/// <summary>
	/// The child nodes of a node, or the top nodes of a grid.
	/// </summary>
	public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
	{
		private List<TreeGridNode> m_List = new List<TreeGridNode>();
		private TreeGridNode m_Owner;
		private TreeGridView m_Grid;

		internal TreeGridNodeCollection(TreeGridNode owner, TreeGridView grid)
		{
			m_Owner = owner;
			m_Grid = grid;
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public TreeGridNode this[int nIndex]
		{
			get { return m_List[nIndex]; }
		}

		public void Add(TreeGridNode node)
		{
			node.Parent = m_Owner;
			m_List.Add(node);
			TreeGridView grid = m_Owner == null ? m_Grid : m_Owner.TreeGridView;
			if (grid != null)
				grid.InsertNode(node);
		}

		public IEnumerator<TreeGridNode> GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}
}
