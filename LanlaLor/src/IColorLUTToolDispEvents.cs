/*
 * Declares a pure dispatch interface for two notifications. Calls reach the sink only through
 * IDispatch::Invoke and are bound by DispIds 1 and 2, not by declaration order. Every argument
 * arrives as an IDispatch object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("956B8BA9-C97E-460E-90B9-F0E0591B6E7A")]
	public interface IColorLUTToolDispEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LUTChanged([In][MarshalAs(UnmanagedType.IDispatch)] object pNewPal_, [In][MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PaletteChanged([In][MarshalAs(UnmanagedType.IDispatch)] object pNewLUT_);
	}
}
