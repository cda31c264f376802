/*
 * Declares a dual callback interface with one method, DataChanged, which receives an IStream
 * marshaled as a COM interface pointer rather than as IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport, Guid("CC9F9EA7-89F1-4323-866E-B6989D62D840")]
	public interface IColorLUTToolInternalDataChangedEvent
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DataChanged([In][MarshalAs(UnmanagedType.Interface)] IStream pStreamOfInternalData);
	}
}
