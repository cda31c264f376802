/*
 * Declares a delegate matching PaletteChanged's single IDispatch argument, hidden from COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComVisible(false)]
	public delegate void IColorLUTToolDispEvents_PaletteChangedEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pNewLUT_);
}
