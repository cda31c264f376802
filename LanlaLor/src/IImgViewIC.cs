/*
 * Declares a COM interface through which managed code drives an image view component. It creates
 * the view in a parent window, hands it image and palette objects, places and reads interactive
 * trackers, draws overlay shapes and text, sets lookup ranges and zoom, and links the view to
 * other components through Advise and UnAdvise calls. Calls from C# go early-bound through vtable
 * slots, so the declaration order of members must match the component's interface exactly, while
 * the DispId numbers serve late-bound callers. Images, vectors, palettes and linked components
 * travel as IDispatch objects typed as object, so callers cast them or bind to them late.
 */
using System;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	/// <summary>
	/// The GUID must match the interface identifier the component registers. The runtime uses it in
	/// QueryInterface when a COM object is cast to this interface.
	/// </summary>
	[
	ComImport,
	Guid("54293901-8268-4A84-9B6B-8C71122E088E"),
	TypeLibType(4160),
	]

	public interface IImgViewIC
	{
	    /// <summary>
	    /// hParent is a window handle passed as a 32-bit int. On a 64-bit process, a handle value
	    /// that needs more than 32 bits cannot be passed here.
	    /// </summary>
	    [DispId(1)]
	    void Create([In] int hParent, [In, MarshalAs(UnmanagedType.BStr)] string caption);
		
	    /// <summary>
	    /// The returned IDispatch comes back as a plain object, and its concrete interface is not
	    /// declared here, so the caller has to cast it to an interop type or use it through late
	    /// binding.
	    /// </summary>
	    [DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetObjectWin();
		
		/// <summary>
		/// DispIds are not in declaration order and have gaps, as 21 follows 2 here. Late-bound
		/// callers look members up by these numbers and early-bound callers by slot, so renumbering
		/// breaks one group of callers and reordering breaks the other.
		/// </summary>
		[DispId(21)]
		void SetAOI([In, MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);
		
		[DispId(4)]
		void SetPalette([In, MarshalAs(UnmanagedType.IDispatch)] object pNewPalette_);
		
		[DispId(5)]
		void PrepareForLiveStream([In, MarshalAs(UnmanagedType.IDispatch)] object pAOIInit_, [In, MarshalAs(UnmanagedType.IDispatch)] object pPaletteInit_);
		
		/// <summary>
		/// This member sits after DispId 5 in the vtable even though its DispId is lower. Its
		/// position is fixed by the order of declaration, not by the number.
		/// </summary>
		[DispId(3)]
		void SetAOILiveStream([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp_);
		
		/// <summary>
		/// The flag is a 32-bit int rather than bool, so no bool conversion is applied and the
		/// component receives exactly the int the caller passes. The other Enable methods and
		/// PrintImage's BOverlay work the same way.
		/// </summary>
		[DispId(9)]
		void EnableDiagonalTracking([In] int BEnabled);
		
		[DispId(10)]
		void EnableHorizontalTracking([In] int BEnabled);
		
		[DispId(11)]
		void EnableVerticalTracking([In] int BEnabled);
		
		[DispId(12)]
		void SetTrackingMode([In] LanlaLor.TrackingMode Mode);
		
		/// <summary>
		/// All four coordinates are ref, so the C# caller must assign each variable before the
		/// call, for example to 0. The component writes the selection rectangle back into them.
		/// </summary>
		[DispId(8)]
		void GetRectSelection(
			[In, Out] ref int left, 
			[In, Out] ref int top, 
			[In, Out] ref int right, 
			[In, Out] ref int bottom);
		
		[DispId(13)]
		void GetLineSelection(
			[In, Out] ref int StartX_, 
			[In, Out] ref int StartY_, 
			[In, Out] ref int EndX_, 
			[In, Out] ref int EndY_);
		
		/// <summary>
		/// Coordinates go by value in the order left, top, right, bottom, which is the same order
		/// GetRectSelection uses for its ref parameters.
		/// </summary>
		[DispId(7)]
		void SetRectTracker(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom);
		
		[DispId(14)]
		void SetLineTracker(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom);
		
		[DispId(6)]
		void ClearRectTracker();
		
		[DispId(15)]
		void ClearLineTracker();
		
		[DispId(16)]
		void ClearOverlay();
		
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetRectAOI();
		
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetLineVector([In] int lThickness);
		
		[DispId(19)]
		void AddLine(
			[In] int SX, 
			[In] int SY, 
			[In] int EX, 
			[In] int EY, 
			[In] int iWidth, 
			[In] int Color);
		
		[DispId(20)]
		void AddRect(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom, 
			[In] int iWidth, 
			[In] int Color);
		
		[DispId(22)]
		void EnableLUTMode([In] int bMode_);
		
		[DispId(23)]
		void SetLUT(
			[In] double dLower_, 
			[In] double dUpper_);
		
		[DispId(24)]
		void SetRectTrackerColor([In] int lColor);
		
		[DispId(25)]
		void SetLineTrackerColor([In] int lColor);
		
		[DispId(26)]
		void CreateMenu([In] LanlaLor.IVMenuFlags lFlags);
		
		[DispId(27)]
		void SetLUTRange(
			[In] double dLower_, 
			[In] double dUpper_);
		
		/// <summary>
		/// This overload takes a preset from the IVZoomFaktor enumeration. SetZoomFactor (DispId
		/// 65) takes a free double factor instead. Both remain in the interface and must keep their
		/// own vtable slots.
		/// </summary>
		[DispId(28)]
		void SetZoomFaktor([In] LanlaLor.IVZoomFaktor ZoomFak_);
		
		/// <summary>
		/// The histogram comes back as the IDispatch return value, and the minimum and maximum
		/// arrive through the two ref doubles, which the caller must initialize before the call,
		/// for example to 0.0.
		/// </summary>
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetHistogramm(
			[In, Out] ref double pdMin, 
			[In, Out] ref double pdMax);
		
		[DispId(30)]
		void GetLUT(
			[In, Out] ref double pdLower_, 
			[In, Out] ref double pdUpper_);
		
		[DispId(31)]
		void GetLUTRange(
			[In, Out] ref double pdLower_, 
			[In, Out] ref double pdUpper_);
		
		/// <summary>
		/// Unlike SetZoomFaktor, which takes an IVZoomFaktor value, this reports the zoom as a
		/// double written into a ref parameter.
		/// </summary>
		[DispId(32)]
		void GetZoomFaktor([In, Out] ref double ZoomFak_);
		
		[DispId(33)]
		void DestroyMenu();
		
		/// <summary>
		/// The file name goes out as a BSTR by reference. The callee may replace it, so the
		/// caller's string variable can hold a different value after the call.
		/// </summary>
		[DispId(34)]
		void LoadImage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
		
		[DispId(35)]
		void SaveImage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
		
		[DispId(36)]
		void SetZeroPos(
			[In] int lX, 
			[In] int lY);
		
		[DispId(37)]
		void GetZeroPos(
			[In] ref int plX, 
			[In] ref int plY);
		
		[DispId(39)]
		void GetPointSelection(
			[In, Out] ref int lX_, 
			[In, Out] ref int lY_);
		
		[DispId(40)]
		void SetPointTracker(
			[In] int lX_, 
			[In] int lY_);
		
		[DispId(41)]
		void ClearPointTracker();
		
		[DispId(42)]
		void SetPointTrackerColor([In] int lColor);
		
		/// <summary>
		/// The text goes as a BSTR by value, unlike the file names elsewhere, so the caller's
		/// string is not replaced. The font settings that follow are plain ints, with italic and
		/// underline passed as int flags.
		/// </summary>
		[DispId(43)]
		void AddText(
			[In] int lX, 
			[In] int lY, 
			[In, MarshalAs(UnmanagedType.BStr)] string Text, 
			[In] int nHeight, 
			[In] int nWeight, 
			[In] int dwItalic, 
			[In] int dwUnderline, 
			[In] int iOrientation, 
			[In] int Color);
		
		[DispId(44)]
		void PrintImage([In] int BOverlay);
		
		[DispId(45)]
		void SaveImgOverlay([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
		
		[DispId(46)]
		void AddCross(
			[In] int lX, 
			[In] int lY, 
			[In] int nSize, 
			[In] int Color);
		
		[DispId(48)]
		void UpdateWindow();
		
		[DispId(49)]
		void AddFillRect(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom, 
			[In] int Color);
		
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetDisplayAOI();
		
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetPalette();
		
		[DispId(52)]
		void AddEllipse(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom, 
			[In] int iWidth, 
			[In] int Color);
		
		[DispId(54)]
		void GetEllipseSelection(
			[In, Out] ref int left, 
			[In, Out] ref int top, 
			[In, Out] ref int right, 
			[In, Out] ref int bottom);
		
		[DispId(55)]
		void SetEllipseTracker(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom);
		
		[DispId(56)]
		void ClearEllipseTracker();
		
		[DispId(57)]
		void SetEllipseTrackerColor([In] int lColor);
		
		/// <summary>
		/// Both parameters are out, so the caller need not initialize them. The X and Y coordinates
		/// come back as two separate IDispatch vector objects, the same split that
		/// SetPolygonTracker takes.
		/// </summary>
		[DispId(58)]
		void GetPolygonSelection(
			[Out, MarshalAs(UnmanagedType.IDispatch)] out object pVectorXKoord, 
			[Out, MarshalAs(UnmanagedType.IDispatch)] out object pVectorYKoord);
		
		[DispId(59)]
		void SetPolygonTracker(
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord);
		
		[DispId(60)]
		void ClearPolygonTracker();
		
		[DispId(61)]
		void SetPolygonTrackerColor([In] int lColor);
		
		[DispId(62)]
		void EnableMoveTracker([In] int BEnabled);
		
		[DispId(64)]
		void SetRGBAOI(
			[In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, 
			[In] LanlaLor.ImageType FT);
		
		/// <summary>
		/// This takes a free zoom factor as a double, unlike the enum-based SetZoomFaktor.
		/// </summary>
		[DispId(65)]
		void SetZoomFactor([In] double ZoomFac_);
		
		/// <summary>
		/// No member uses PreserveSig, so the HRESULT stays hidden. A failing HRESULT from the
		/// component is thrown as an exception, and the enum here is the call's return value, not a
		/// status code.
		/// </summary>
		[DispId(66)]
		LanlaLor.TrackingMode GetTrackingMode();
		
		[DispId(67)]
		void SaveImgRegionOverlay(
			[In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_, 
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom);
		
		[DispId(69)]
		void FitToWindow();
		
		/// <summary>
		/// UnAdviseFromDetector takes no argument, so the caller does not hand the detector back to
		/// undo this call. AdviseToDetectorAsync takes the same kind of object.
		/// </summary>
		[DispId(71)]
		void AdviseToDetector([In, MarshalAs(UnmanagedType.IDispatch)] object Detector);
		
		[DispId(72)]
		void UnAdviseFromDetector();
		
		[DispId(73)]
		void SetLUTPoints(
			[In, MarshalAs(UnmanagedType.IDispatch)] object spVecX, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object spVecY);
		
		[DispId(74)]
		void GetLUTPoints(
			[Out, MarshalAs(UnmanagedType.IDispatch)] out object ppVecX, 
			[Out, MarshalAs(UnmanagedType.IDispatch)] out object ppVecY);
		
		[DispId(75)]
		void AddPolygon(
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord, 
			[In] int iWidth, 
			[In] int Color);
		
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetAOI();
		
		[DispId(78)]
		void HighlightRange(
			[In] double dLower, 
			[In] double dUpper, 
			[In] int rgbColor);
		
		[DispId(80)]
		void MaskRange(
			[In] double dLower, 
			[In] double dUpper, 
			[In] int rgbColor);
		
		[DispId(82)]
		void SetAutoImageLoad([In] int B);
		
		[DispId(83)]
		void AddStyledLine(
			[In] int SX, 
			[In] int SY, 
			[In] int EX, 
			[In] int EY, 
			[In] int iStyle, 
			[In] int Color);
		
		[DispId(84)]
		void AddStyledRect(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom, 
			[In] int iStyle, 
			[In] int Color);
		
		[DispId(85)]
		void AddStyledEllipse(
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom, 
			[In] int iStyle, 
			[In] int Color);
		
		[DispId(86)]
		void AddStyledPolygon(
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord, 
			[In] int iStyle, 
			[In] int Color);
		
		[DispId(88)]
		void LoadColorLUT([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
		
		[DispId(89)]
		void SaveColorLUT([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
		
		/// <summary>
		/// Like GetLineVector, this takes a thickness as an int and returns an untyped IDispatch
		/// object.
		/// </summary>
		[DispId(91)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetProfileVector([In] int lThickness);
		
		[DispId(92)]
		void AdviseToPlotView([In, MarshalAs(UnmanagedType.IDispatch)] object spPlotView);
		
		[DispId(93)]
		void UnAdviseFromPlotView();
		
		[DispId(94)]
		void SetPlotViewProfileType([In] LanlaLor.IVProfileFlags lFlag);
		
		[DispId(97)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetCLTOutIndexVector();
		
		[DispId(98)]
		void AddTextEx(
			[In] int lX, 
			[In] int lY,
			[In, MarshalAs(UnmanagedType.BStr)] string Text, 
			[In] int nHeight, 
			[In] int nWeight, 
			[In] int dwItalic, 
			[In] int dwUnderline, 
			[In] int iOrientation, 
			[In] int Color, 
			[In] int lFixedSize, 
			[In] int lFixedPos);
		
		[DispId(99)]
		void AdviseToColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);
		
		/// <summary>
		/// Unlike UnAdviseFromDetector and UnAdviseFromPlotView, this unadvise takes an object
		/// argument, so the caller names the color LUT involved.
		/// </summary>
		[DispId(100)]
		void UnAdviseFromColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pOtherColorLUT);
		
		[DispId(101)]
		void AdviseColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);
		
		[DispId(102)]
		void UnAdviseColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);
		
		/// <summary>
		/// The Ex form adds mean and standard deviation to the minimum and maximum that
		/// GetHistogramm reports. All four are ref doubles that must be assigned before the call.
		/// </summary>
		[DispId(104)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetHistogrammEx(
			[In, Out] ref double pdMin, 
			[In, Out] ref double pdMax, 
			[In, Out] ref double pdMean, 
			[In, Out] ref double pdStdDev);
		
		[DispId(105)]
		void MouseCoord2Pixel(
			[In] int lMouseX, 
			[In] int lMouseY, 
			[In] ref int plPixelX, 
			[In] ref int plPixelY);
		
		[DispId(106)]
		void Invalidate();
		
		[DispId(109)]
		void SetLineTrackerThickness([In] int lThickness);
		
		[DispId(110)]
		int  GetLineTrackerThickness();
		
		/// <summary>
		/// DispId 103 is declared after 110. Its vtable slot follows from this position in the
		/// declaration, not from the number.
		/// </summary>
		[DispId(103)]
		void AddStyledLineEx(
			[In] int SX, 
			[In] int SY, 
			[In] int EX, 
			[In] int EY, 
			[In] int iStyle, 
			[In] int Color, 
			[In] int lFixedSize, 
			[In] int lFixedPos);
		
		[DispId(113)]
		void AdviseToDetectorAsync([In, MarshalAs(UnmanagedType.IDispatch)] object Detector);
		
		[DispId(114)]
		[return: MarshalAs(UnmanagedType.IDispatch)] object GetRGBAOI();
		
		[DispId(116)]
		LanlaLor.RTActionPoint  GetRectTrackerActionPoint();
		
		/// <summary>
		/// Unlike the other AOI parameters, this one is the typed IMAGECOMLib.RgbaAOI interface
		/// marshaled as an interface pointer rather than IDispatch. The caller must therefore pass
		/// an object that implements that interop interface.
		/// </summary>
		[DispId(117)]
		void AddAOIOverlay(
			[In, MarshalAs(UnmanagedType.Interface)] IMAGECOMLib.RgbaAOI pAOI, 
			[In] int X, 
			[In] int Y);

		/// <summary>1 lets the mouse wheel zoom the image.</summary>
		[DispId(118)]
		int InteractiveZoom { [DispId(118)] set; }

		/// <summary>1 lets the mouse drag scroll the image.</summary>
		[DispId(119)]
		int InteractiveScroll { [DispId(119)] set; }
	}
}
