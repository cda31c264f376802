/*
 * Declares a delegate matching PaletteChanged's one IDispatch argument, hidden from COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComVisible(false)]
	public delegate void IColorLUTToolEvents_PaletteChangedEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pNewLUT_);
}
