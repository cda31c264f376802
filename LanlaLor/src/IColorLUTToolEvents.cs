/*
 * Declares the same two notifications as IColorLUTToolDispEvents, with matching DispIds but a
 * different GUID. This interface is dual, so early-bound callers reach the methods through vtable
 * slots taken in declaration order. Swapping the two methods would route vtable calls to the wrong
 * one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport, Guid("7BAC59F1-91CC-11D3-8BE2-0000D1104D7B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IColorLUTToolEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LUTChanged([In][MarshalAs(UnmanagedType.IDispatch)] object pNewPal_, [In][MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void PaletteChanged([In][MarshalAs(UnmanagedType.IDispatch)] object pNewLUT_);
	}
}
