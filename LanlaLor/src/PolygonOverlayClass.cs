/*
 * Wraps a COM polygon overlay whose vertices are added as Point2D values by value, removed by
 * index or cleared all at once. Each member is an extern stub forwarded to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("FE0E3187-6E98-4997-B093-B026C8B09E42")]
	public class PolygonOverlayClass : IPolygonOverlay, PolygonOverlay, ICloneable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610874881)]
		public virtual extern void Add([In] Point2D point);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610874884)]
		public virtual extern void Remove([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610874885)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// Clone has no DispId and returns the copy through an out IUnknown parameter rather than a
		/// return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
	}
}
