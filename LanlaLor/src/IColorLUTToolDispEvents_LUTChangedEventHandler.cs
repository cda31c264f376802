/*
 * Declares a delegate whose two IDispatch parameters mirror LUTChanged in IColorLUTToolDispEvents;
 * ComVisible(false) keeps it out of COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComVisible(false)]
	public delegate void IColorLUTToolDispEvents_LUTChangedEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pNewPal_, [In][MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);
}
