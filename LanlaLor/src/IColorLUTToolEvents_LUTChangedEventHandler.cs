/*
 * Declares a delegate with the same two IDispatch parameters as LUTChanged in IColorLUTToolEvents,
 * hidden from COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComVisible(false)]
	public delegate void IColorLUTToolEvents_LUTChangedEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pNewPal_, [In][MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);
}
