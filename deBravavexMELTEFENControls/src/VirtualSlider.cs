using System;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.XRayOffice.Configuration
{
	/// <summary>
	/// Turns the keys Ctrl+Up and Ctrl+Down on a form into a slider for the numeric entry selected
	/// in its property grid: each press adds or takes one.
	/// </summary>
	public class VirtualSlider
	{
		private PropertyGrid m_Grid;

		public VirtualSlider(Form Owner, PropertyGrid Grid)
		{
			m_Grid = Grid;
			Owner.KeyPreview = true;
			Owner.KeyDown += new KeyEventHandler(Owner_KeyDown);
		}

		private void Owner_KeyDown(object sender, KeyEventArgs e)
		{
			if (!e.Control || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down))
				return;
			GridItem Item = m_Grid.SelectedGridItem;
			if (Item == null || Item.PropertyDescriptor == null || Item.PropertyDescriptor.IsReadOnly || Item.Value == null)
				return;
			TypeCode Code = Type.GetTypeCode(Item.Value.GetType());
			if (Code < TypeCode.SByte || Code > TypeCode.Decimal)
				return;
			decimal dValue = Convert.ToDecimal(Item.Value) + (e.KeyCode == Keys.Up ? 1 : -1);
			Item.PropertyDescriptor.SetValue(m_Grid.SelectedObject, Convert.ChangeType(dValue, Code));
			m_Grid.Refresh();
			e.Handled = true;
		}
	}
}
