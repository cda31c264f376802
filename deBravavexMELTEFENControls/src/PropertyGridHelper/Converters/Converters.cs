using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters
{
	/// <summary>
	/// Draws a bool in the property grid as a check box.
	/// </summary>
	public class TypeCheckBoxInPropertyGridEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			bool bChecked = e.Value is bool && (bool)e.Value;
			ControlPaint.DrawCheckBox(e.Graphics, e.Bounds, bChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
		}
	}

	/// <summary>
	/// The converter that goes with TypeCheckBoxInPropertyGridEditor: the standard values True and
	/// False and nothing else.
	/// </summary>
	public class TypeBooleanConverter : BooleanConverter
	{
	}
}
