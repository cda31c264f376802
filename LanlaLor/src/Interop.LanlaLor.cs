/*
 * Managed declarations of COM interfaces that let .NET code call an unmanaged component through
 * runtime callable wrappers, with no state of their own. Each ComImport interface is bound to its
 * native counterpart by its Guid. Dual interfaces are called early-bound through vtable slots in
 * declaration order, and late-bound through IDispatch by DispId. Text flows back out through the
 * StatusBarString event interfaces, whose signature the two delegates mirror.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

namespace LanlaLor
{
    /// <summary>
    /// Without an InterfaceType attribute the runtime treats this interface as dual, so early-bound
    /// calls use vtable slots in declaration order. Reordering or inserting members shifts every
    /// later slot, and calls would land on the wrong native method.
    /// </summary>
    [ComImport, Guid("A7CE8F04-3718-4CAA-9CDC-31F393A28133"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FDual))]
    public interface IPolygonOverlay : ISimpleOverlay
    {
        /// <summary>
        /// PreserveSig is off for every method in these interfaces, so a failing HRESULT from the
        /// native side surfaces as a COMException rather than as a return value.
        /// </summary>
        [DispId(1610874881)]
        void Add([In] Point2D point);
        [DispId(1610874884)]
        void Remove([In] int lIndex);
        [DispId(1610874885)]
        void RemoveAll();
    }

    [ComImport, Guid("07888412-1C3C-4FCD-B36D-258BB10BCDF5"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FDual))]
    public interface IOverlayContainer
    {
        /// <summary>
        /// UnmanagedType.Interface passes a pointer to the IOverlay interface itself, obtained from
        /// the wrapper, rather than an IDispatch or IUnknown pointer.
        /// </summary>
        [DispId(1610743809)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IOverlay pOverlay);
        /// <summary>
        /// A bool with no MarshalAs in a COM interface is marshaled as a VARIANT_BOOL and comes
        /// back through the method's retval slot.
        /// </summary>
        [DispId(1610743810)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] IOverlay pOverlay);
        [DispId(1610743813)]
        void Remove([In] int lIndex);
        /// <summary>
        /// Finds the overlay by object reference instead of by position as Remove does, and reports
        /// the outcome as a VARIANT_BOOL.
        /// </summary>
        [DispId(1610743814)]
        bool RemoveByRef([In, MarshalAs(UnmanagedType.Interface)] IOverlay pOverlay);
        [DispId(1610743815)]
        void RemoveAll();
    }

    /// <summary>
    /// Declares the same StatusBarString member under DispId 1 as IPlotViewDispEvents, but as a
    /// dual interface, so it can be reached through the vtable as well as through IDispatch.
    /// </summary>
    [ComImport, Guid("72B4E321-7A36-11D3-8BD7-0000D1104D7B"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FDual))]
    public interface IPlotViewEvents
    {
        [DispId(1)]
        void StatusBarString([In, MarshalAs(UnmanagedType.BStr)] string bstrStatusBarString);
    }

    [ComImport, Guid("4527970B-9F3E-421C-B767-DF130829E3D2"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FDual))]
    public interface IPlotViewIC
    {
        /// <summary>
        /// The caption is marshaled as a BSTR, which the marshaler allocates for the call and frees
        /// afterwards.
        /// </summary>
        [DispId(1)]
        void Create([In] int hParent, [In, MarshalAs(UnmanagedType.BStr)] string caption);
        /// <summary>
        /// The result arrives as a late-bound object, and casting it to a ComImport interface
        /// triggers a QueryInterface that throws InvalidCastException when the object lacks that
        /// interface.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObjectWin();
        /// <summary>
        /// An argument passed here must expose IDispatch: a runtime callable wrapper hands over its
        /// underlying pointer, and any other managed object gets a COM callable wrapper.
        /// </summary>
        [DispId(3)]
        void SetData([In, MarshalAs(UnmanagedType.IDispatch)] object IVector);
        [DispId(4)]
        void ShowGitterX([In] int B);
        [DispId(5)]
        void ShowGitterY([In] int B);
        [DispId(6)]
        void SetPlotBackgroundColor([In] int Color);
        [DispId(7)]
        void SetBackgroundColor([In] int Color);
        [DispId(8)]
        void HighlightRangeX([In] double Von, [In] double Bis);
        [DispId(9)]
        void HighlightRangeOff();
        [DispId(10)]
        void SetRangeX([In] double dVon, [In] double dBis);
        [DispId(11)]
        void SetRangeY([In] double dVon, [In] double dBis);
        [DispId(12)]
        void SetProfileColor([In] int Color);
        [DispId(13)]
        void SetAutoScaleX();
        [DispId(14)]
        void SetAutoScaleY();
        [DispId(15)]
        void Refresh();
        [DispId(16)]
        void UnfixPlotSizeX();
        [DispId(17)]
        void FixPlotSizeX();
        [DispId(18)]
        void EnableMenuLogDarstellung([In] int B);
        [DispId(19)]
        void EnableMenuScrollView([In] int B);
        [DispId(20)]
        void EnableMenuZoom([In] int B);
        [DispId(21)]
        void SetBeschriftX([In, MarshalAs(UnmanagedType.BStr)] string B);
        [DispId(22)]
        void SetBeschriftY([In, MarshalAs(UnmanagedType.BStr)] string B);
        [DispId(23)]
        void AddData([In, MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color);
        [DispId(24)]
        void Clear();
        [DispId(25)]
        void SetDataXY([In, MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object IVectorY);
        [DispId(26)]
        void AddDataXY([In, MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color);
        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so its numeric values must
        /// match the native definition.
        /// </summary>
        [DispId(27)]
        void SetLineStyle([In] PVLineStyle aStyle);
        [DispId(28)]
        void SetHighlightColor([In] int Color);
        [DispId(29)]
        void PrintPlot();
        [DispId(30)]
        void SetLogDarst([In] int bval);
        [DispId(31)]
        void SetDataWithStyle([In, MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color, [In] PVLineStyle eLineStyle);
        [DispId(32)]
        void AddDataWithStyle([In, MarshalAs(UnmanagedType.IDispatch)] object IVector, [In] int Color, [In] PVLineStyle eLineStyle);
        [DispId(33)]
        void SetDataXYWithStyle([In, MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color, [In] PVLineStyle eLineStyle);
        [DispId(34)]
        void AddDataXYWithStyle([In, MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int Color, [In] PVLineStyle eLineStyle);
        [DispId(35)]
        void SetInteractiveDataXY([In, MarshalAs(UnmanagedType.IDispatch)] object IVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object IVectorY, [In] int lLutCutOff);
        /// <summary>
        /// Both arguments are in and out: whatever the caller stores beforehand is sent to the
        /// native side, and the pointers written back replace it. A caller can pass null and read
        /// the two objects after the call returns.
        /// </summary>
        [DispId(36)]
        void GetInteractiveDataXY([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppIVectorX, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppIVectorY);
        [DispId(37)]
        void AddPlot([In, MarshalAs(UnmanagedType.Interface)] PlotData pPlotData);
        [DispId(38)]
        void SetPlot([In, MarshalAs(UnmanagedType.Interface)] PlotData pPlotData);
        [DispId(39)]
        void ShowCaption([In] int bValue);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate type out of COM exports, and its single BSTR parameter
    /// matches StatusBarString on IPlotViewDispEvents, so a handler receives the event's text
    /// directly.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPlotViewDispEvents_StatusBarStringEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrStatusBarString);

    /// <summary>
    /// Has the same shape as the delegate above, matched to the dual IPlotViewEvents interface
    /// instead.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPlotViewEvents_StatusBarStringEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrStatusBarString);

    /// <summary>
    /// A pure dispinterface is reached only through IDispatch::Invoke, so the DispId, not the
    /// member's position, has to match the native side.
    /// </summary>
    [ComImport, TypeLibType((short) TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("9E66C541-54E8-4A12-8C38-92F0C5095A46")]
    public interface IPlotViewDispEvents
    {
        [DispId(1)]
        void StatusBarString([In, MarshalAs(UnmanagedType.BStr)] string bstrStatusBarString);
    }

    /// <summary>
    /// FNonExtensible declares that the object exposes no members beyond those described, so
    /// late-bound name lookup won't find extra members at run time.
    /// </summary>
    [ComImport, Guid("2424F773-8E06-4C9B-A0AB-A605A4909DEC"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FNonExtensible | 
        TypeLibTypeFlags.FDual))]
    public interface IPixelStatistics
    {
        [DispId(1)]
        void Reset();
        [DispId(2)]
        void AddAOI([In, MarshalAs(UnmanagedType.IDispatch)] object pInDispAOI);
    }

    [ComImport, Guid("F998B523-3F18-4A16-805E-33A10575437B"), TypeLibType((short) (TypeLibTypeFlags.FDispatchable | 
        TypeLibTypeFlags.FDual))]
    public interface IObjectWinIC
    {
        [DispId(1)]
        void SetWindowPos([In] int x_, [In] int y_, [In] int cx_, [In] int dy_, [In] int ulFlag_);
        [DispId(2)]
        void Create([In] int hParent, [In, MarshalAs(UnmanagedType.BStr)] string caption);
        [DispId(3)]
        void Connect2ViewProvider([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk_);
        [DispId(4)]
        void ModifyStyle([In] int lRemove_, [In] int lAdd_, [In] int lFlags_);
        [DispId(5)]
        void SelectStockStyle([In, MarshalAs(UnmanagedType.BStr)] string bsStyle_);
        [DispId(6)]
        void SetScrollSize([In] int iSizeX_, [In] int SizeY_);
        /// <summary>
        /// Both coordinates are in and out: the native side writes the position into the caller's
        /// variables, which C# requires to be assigned before they are passed by ref.
        /// </summary>
        [DispId(7)]
        void GetScrollPos([In, Out] ref int pX_, [In, Out] ref int pY_);
        [DispId(8)]
        void DisConnect();
        /// <summary>
        /// cx_ is a 16-bit short, unlike the int parameters elsewhere, so a caller holding an int
        /// must narrow it with an explicit cast.
        /// </summary>
        [DispId(10)]
        void AddPartInStatusBar([In] short cx_);
        [DispId(11)]
        void SetStatusText([In, MarshalAs(UnmanagedType.BStr)] string str_, [In] int iPart_);
        [DispId(12)]
        void DelPartInStatusBar([In] int bDelAll_);
        [DispId(13)]
        void SendMessage([In] int uMsg, [In] int wParam, [In] int lParam);
        [DispId(14)]
        void Activate([In] int bActive);
        [DispId(15)]
        void InsertMenuItem([In, MarshalAs(UnmanagedType.BStr)] string Name_, [In] int ID_, [In] int bChecked_, [In] int bEnabled_);
        [DispId(16)]
        void EnableMenuItem([In] int ID_, [In] int bEnable_);
        [DispId(17)]
        void SetCheckMenuItem([In] int ID_, [In] int bChecked_);
        [DispId(20)]
        void ShowWindow([In] int nCmdShow);
        [DispId(21)]
        void SetScrollPos([In] int pX_, [In] int pY_);
        [DispId(22)]
        void DestroyMenu();
        [DispId(23)]
        int IsHScrollVisible();
        [DispId(24)]
        int IsVScrollVisible();
        [DispId(25)]
        void SetWindowText([In, MarshalAs(UnmanagedType.BStr)] string bstrCaption);
        [DispId(26)]
        int IsWindowVisible();
        [DispId(27)]
        void SetCursor([In] OWCursor lCursorID);
        [DispId(28)]
        void SetCapture();
        [DispId(29)]
        void ReleaseCapture();
        [DispId(30)]
        void ClipCursor();
        [DispId(31)]
        void SetStatusBar([In] int lStatusBarHWND);
        /// <summary>
        /// These by-value parameters lack [In], which is already the default direction, so they
        /// marshal the same way as InsertMenuItem's.
        /// </summary>
        [DispId(32)]
        void InsertMenuItemAtPos([MarshalAs(UnmanagedType.BStr)] string Name_, int ID_, int bChecked_, int bEnabled_, int lPos);
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees the native BSTR.
        /// </summary>
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStockStyle();
        /// <summary>
        /// Plain ref ints marshal both in and out by default, so the four edges come back in the
        /// caller's variables, as with GetScrollPos.
        /// </summary>
        [DispId(35)]
        void GetClientRect(ref int plLeft, ref int plTop, ref int plRight, ref int plBottom);
    }
}
