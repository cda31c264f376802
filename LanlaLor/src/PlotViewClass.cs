/*
 * Exposes a COM plotting component to .NET as a creatable class whose methods are all extern
 * InternalCall stubs, so the runtime forwards each call to the COM object created from the class
 * Guid instead of running managed code. Parameters cross as their attributes say: strings as
 * BSTRs, data vectors as IDispatch pointers, colors and other values as 32-bit ints, and line
 * styles as the PVLineStyle enum. The ComSourceInterfaces entry names the two event interfaces the
 * runtime subscribes to when handlers are attached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	/// <summary>
	/// Constructing this class makes COM create the object registered under this Guid, so the Guid
	/// must match that registration. The source-interface names are separated by \0, and the list
	/// ends with a double \0.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4ABB6E65-C2A4-4792-91D7-02E464CBE66C")]
	[ComSourceInterfaces("LanlaLor.IPlotViewDispEvents\0LanlaLor.IPlotViewEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PlotViewClass : IPlotViewIC, PlotView, IPlotViewDispEvents_Event, IPlotViewEvents_Event
	{
		/// <summary>
		/// Late-bound callers reach each method by its DispId, and every signature must keep the
		/// COM interface's parameter order and types; a changed type or order would send mismatched
		/// arguments to the object. Create takes the parent as a 32-bit int and the caption as a
		/// BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Create([In] int hParent, [In][MarshalAs(UnmanagedType.BStr)] string caption);

		/// <summary>
		/// The returned interface pointer arrives in a runtime callable wrapper typed only as
		/// object, so callers cast it or use late binding to reach its members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(2)]
		public virtual extern object GetObjectWin();

		/// <summary>
		/// IVector is handed over as an IDispatch pointer; a managed object passed here is exposed
		/// to the COM side through a COM callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void SetData([In][MarshalAs(UnmanagedType.IDispatch)] object IVector);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ShowGitterX([In] int B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void ShowGitterY([In] int B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetPlotBackgroundColor([In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void SetBackgroundColor([In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void HighlightRangeX([In] double Von, [In] double Bis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void HighlightRangeOff();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void SetRangeX([In] double dVon, [In] double dBis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void SetRangeY([In] double dVon, [In] double dBis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SetProfileColor([In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void SetAutoScaleX();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SetAutoScaleY();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void UnfixPlotSizeX();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void FixPlotSizeX();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void EnableMenuLogDarstellung([In] int B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void EnableMenuScrollView([In] int B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void EnableMenuZoom([In] int B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SetBeschriftX([In][MarshalAs(UnmanagedType.BStr)] string B);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void SetBeschriftY([In][MarshalAs(UnmanagedType.BStr)] string B);

		/// <summary>
		/// AddData takes the same single IDispatch vector as SetData plus a 32-bit Color. The XY
		/// variants take separate X and Y vectors, and the WithStyle variants add a PVLineStyle,
		/// which crosses as its underlying integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void AddData([In][MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SetDataXY([In][MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In][MarshalAs(UnmanagedType.IDispatch)] object IVectorY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void AddDataXY([In][MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In][MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void SetLineStyle([In] PVLineStyle aStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void SetHighlightColor([In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void PrintPlot();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void SetLogDarst([In] int bval);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void SetDataWithStyle([In][MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color, [In] PVLineStyle eLineStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void AddDataWithStyle([In][MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color, [In] PVLineStyle eLineStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void SetDataXYWithStyle([In][MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In][MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color, [In] PVLineStyle eLineStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void AddDataXYWithStyle([In][MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In][MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color, [In] PVLineStyle eLineStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void SetInteractiveDataXY([In][MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In][MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int lLutCutOff);

		/// <summary>
		/// Both references are In and Out, so the caller's variables are sent to the object and may
		/// hold different objects when the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void GetInteractiveDataXY([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object ppIVectorX, [In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object ppIVectorY);

		/// <summary>
		/// MarshalAs Interface passes PlotData as a pointer to its own interface rather than
		/// IDispatch, so the argument must implement PlotData; AddPlot and SetPlot both take it
		/// this way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void AddPlot([In][MarshalAs(UnmanagedType.Interface)] PlotData pPlotData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void SetPlot([In][MarshalAs(UnmanagedType.Interface)] PlotData pPlotData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void ShowCaption([In] int bValue);
	}
}
