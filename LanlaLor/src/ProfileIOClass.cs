/*
 * Exposes a COM component that connects files with IDispatch vector objects: Read and ReadXY take
 * a file name, a column index and one or two vectors, while Write takes a file name and one
 * vector.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("9A61BAB3-DBFE-4376-B135-27D6A72A91AA")]
	public class ProfileIOClass : IProfileIOIC, ProfileIO
	{
		/// <summary>
		/// pFile is a ref BSTR marked In and Out, so the caller's string variable may hold a
		/// different string after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Read([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pFile, [In] int lColumn, [In][MarshalAs(UnmanagedType.IDispatch)] object pVec);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Write([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pFile, [In][MarshalAs(UnmanagedType.IDispatch)] object pVec);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void ReadXY([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pFile, [In] int lColumn, [In][MarshalAs(UnmanagedType.IDispatch)] object pVecColumn_1, [In][MarshalAs(UnmanagedType.IDispatch)] object pVecColumn_2);
	}
}
