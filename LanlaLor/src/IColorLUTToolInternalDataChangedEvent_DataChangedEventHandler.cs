/*
 * Declares a delegate taking the same IStream argument as DataChanged, hidden from COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComVisible(false)]
	public delegate void IColorLUTToolInternalDataChangedEvent_DataChangedEventHandler([In][MarshalAs(UnmanagedType.Interface)] IStream pStreamOfInternalData);
}
