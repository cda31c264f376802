/*
 * Exposes a COM component that builds vectors and histograms from an input object passed as
 * IDispatch, which is named pInAOI in the methods that take it. Each such call returns its result
 * as an IDispatch object. Min, max, mean and standard-deviation values travel through ref double
 * parameters. Shapes are given by integer arguments: start and end points, centers and radii,
 * rectangle edges, or a pair of polygon coordinate objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2492888E-A0CA-48BA-A386-C707D587F1E9")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProfileCreationClass : IProfileCreationIC, ProfileCreation
	{
		/// <summary>
		/// pdMin and pdMax are In and Out, so the values the caller holds are sent to the object,
		/// and the values it writes are copied back into the same variables after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(1)]
		public virtual extern object GetHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax);

		/// <summary>
		/// Thickness comes before the start point (lSX, lSY) and the end point (lEX, lEY).
		/// GetLineHistogramm takes the same coordinates but puts thickness last, so arguments
		/// cannot be copied between the two calls in order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(2)]
		public virtual extern object GetLineVector([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In] int lThickness, [In] int lSX, [In] int lSY, [In] int lEX, [In] int lEY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(3)]
		public virtual extern object GetCircleVector([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In] int lThickness, [In] int lCenterX, [In] int lCenterY, [In] int lRadius);

		/// <summary>
		/// dDelta is the only double among the shape arguments; the radii lRadA and lRadB are
		/// integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetEllipseVector([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In] int lThickness, [In] int lCenterX, [In] int lCenterY, [In] int lRadA, [In] int lRadB, [In] double dDelta);

		/// <summary>
		/// pMaskAOI is a second IDispatch object passed alongside pInAOI; pdMin and pdMax cross
		/// both ways, as in GetHistogramm.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetMaskedHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][MarshalAs(UnmanagedType.IDispatch)] object pMaskAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetEllipseHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax, [In][Out] ref double pdMean, [In][Out] ref double pdStdDev, [In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetPolygoneHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax, [In][Out] ref double pdMean, [In][Out] ref double pdStdDev, [In][MarshalAs(UnmanagedType.IDispatch)] object pXKoord, [In][MarshalAs(UnmanagedType.IDispatch)] object pYKoord);

		/// <summary>
		/// pdMean and pdStdDev carry no In or Out attributes, but as ref parameters of a blittable
		/// type they are still marshaled both ways.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetLineHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax, ref double pdMean, ref double pdStdDev, [In] int lSX, [In] int lSY, [In] int lEX, [In] int lEY, [In] int lThickness);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetRectVector([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In] int lThickness, [In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetPolygoneVector([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In] int lThickness, [In][MarshalAs(UnmanagedType.IDispatch)] object pXKoord, [In][MarshalAs(UnmanagedType.IDispatch)] object pYKoord);

		/// <summary>
		/// GetPolygonePoint returns nothing, and all of its arguments, including both coordinate
		/// objects, are passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void GetPolygonePoint(int XPoint, int YPoint, int left, int top, [MarshalAs(UnmanagedType.IDispatch)] object pXKoord_, [MarshalAs(UnmanagedType.IDispatch)] object pYKoord_);

		/// <summary>
		/// The rectangle is given as left, top, right, bottom, the same order that GetRectVector
		/// and GetEllipseHistogramm use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetRectHistogramm([In][MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In][Out] ref double pdMin, [In][Out] ref double pdMax, [In][Out] ref double pdMean, [In][Out] ref double psStdDev, [In] int lLeft, [In] int lTop, [In] int lRight, [In] int lBottom);
	}
}
