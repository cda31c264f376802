/*
 * Declares a vtable-only COM interface whose Clone returns an object through an out IUnknown
 * parameter. Inside LanlaLor, this name hides System.ICloneable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport, Guid("0C4C511F-78F8-4522-8C4D-251430534B10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICloneable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
	}
}
