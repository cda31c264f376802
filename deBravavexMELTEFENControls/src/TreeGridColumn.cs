using System.Drawing;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The tree column of a TreeGridView: its cells show the node's image and text, indented by the
	/// node's level.
	/// </summary>
	public class TreeGridColumn : DataGridViewTextBoxColumn
	{
		private Image m_DefaultNodeImage;

		public TreeGridColumn()
		{
			this.CellTemplate = new TreeGridCell();
		}

		/// <summary>
		/// The image of the nodes that have none of their own.
		/// </summary>
		public Image DefaultNodeImage
		{
			get { return m_DefaultNodeImage; }
			set { m_DefaultNodeImage = value; }
		}

		public override object Clone()
		{
			TreeGridColumn column = (TreeGridColumn)base.Clone();
			column.m_DefaultNodeImage = m_DefaultNodeImage;
			return column;
		}
	}

	/// <summary>
	/// A cell of the tree column.
	/// </summary>
	public class TreeGridCell : DataGridViewTextBoxCell
	{
		private const int c_nIndent = 16;
		private const int c_nImageWidth = 18;

		/// <summary>
		/// The room left of the text: the level's indent and the image.
		/// </summary>
		private int GetTextOffset(int nRowIndex, out Image image)
		{
			TreeGridNode node = nRowIndex >= 0 && DataGridView != null ? DataGridView.Rows[nRowIndex] as TreeGridNode : null;
			image = node != null && node.Image != null ? node.Image : ((TreeGridColumn)OwningColumn).DefaultNodeImage;
			return (node == null ? 0 : node.Level * c_nIndent) + (image == null ? 0 : c_nImageWidth);
		}

		protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
		{
			Image image;
			Size size = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
			size.Width += GetTextOffset(rowIndex, out image);
			return size;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Image image;
			int nOffset = GetTextOffset(rowIndex, out image);
			Padding padding = cellStyle.Padding;
			cellStyle.Padding = new Padding(padding.Left + nOffset, padding.Top, padding.Right, padding.Bottom);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			if (image != null)
				graphics.DrawImage(image, cellBounds.X + nOffset - c_nImageWidth + 1, cellBounds.Y + (cellBounds.Height - 16) / 2, 16, 16);
		}
	}
}
