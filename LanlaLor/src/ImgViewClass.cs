/*
 * Declares the managed face of a COM coclass. Creating an ImgViewClass makes the runtime create
 * the native object registered under the class GUID, and the runtime forwards each call on the
 * extern members here to that object. No state is kept on the managed side. Strings cross as
 * BSTRs, and object parameters and results cross as IDispatch pointers wrapped in runtime callable
 * wrappers. Values that come back to the caller travel through ref or out arguments or return
 * values. Events are reached through the two event interfaces named in the source-interface
 * attribute, not through members declared in this class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
    /// <summary>
    /// ComImport with the Guid tells the runtime to supply no managed bodies. Writing new
    /// ImgViewClass() creates the COM object by that class identifier, and the construction throws
    /// a COMException if that class is not registered.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("LanlaLor.IImgViewDispEvents\0LanlaLor.IImgViewEvents\0\0")]
    [Guid("C18755D0-10A5-4F9C-B453-D50E116137CA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ImgViewClass : IImgViewIC, ImgView, IImgViewDispEvents_Event, IImgViewEvents_Event
    {
        /// <summary>
        /// The caption is marshalled as a BSTR and the parent handle as a plain 32-bit integer, so
        /// a caller holding an IntPtr must convert it to int before passing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Create([In] int hParent, [In, MarshalAs(UnmanagedType.BStr)] string caption);

        /// <summary>
        /// The result is a runtime callable wrapper typed as object. Callers must cast it to an
        /// interface or use late binding to work with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetObjectWin();

        /// <summary>
        /// The argument crosses as an IDispatch pointer, so it has to be something the runtime can
        /// expose through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void SetAOI([In, MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetPalette([In, MarshalAs(UnmanagedType.IDispatch)] object pNewPalette_);

        /// <summary>
        /// Takes the initial AOI first and the initial palette second. Swapping them still compiles
        /// because both parameters are typed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void PrepareForLiveStream([In, MarshalAs(UnmanagedType.IDispatch)] object pAOIInit_, [In, MarshalAs(UnmanagedType.IDispatch)] object pPaletteInit_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetAOILiveStream([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp_);

        /// <summary>
        /// The flag is an int, not a bool, so the native side receives the raw 32-bit value the
        /// caller passes. The other Enable members follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void EnableDiagonalTracking([In] int BEnabled);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void EnableHorizontalTracking([In] int BEnabled);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void EnableVerticalTracking([In] int BEnabled);

        /// <summary>
        /// The enum crosses as its underlying integer value. GetTrackingMode returns the same enum
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void SetTrackingMode([In] TrackingMode Mode);

        /// <summary>
        /// All four coordinates are in/out references. The caller's current values are sent, and
        /// the returned values are copied back into the same variables, so each variable must be
        /// assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void GetRectSelection([In, Out] ref int left, [In, Out] ref int top, [In, Out] ref int right, [In, Out] ref int bottom);

        /// <summary>
        /// Returns the start point and then the end point, in x, y order. This differs from the
        /// left, top, right, bottom order of the rectangle and ellipse getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void GetLineSelection([In, Out] ref int StartX_, [In, Out] ref int StartY_, [In, Out] ref int EndX_, [In, Out] ref int EndY_);

        /// <summary>
        /// The rectangle, line, point, ellipse and polygon trackers each have a set, clear and
        /// colour member, plus a matching Get...Selection member for reading back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetRectTracker([In] int left, [In] int top, [In] int right, [In] int bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetLineTracker([In] int left, [In] int top, [In] int right, [In] int bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void ClearRectTracker();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void ClearLineTracker();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void ClearOverlay();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetRectAOI();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetLineVector([In] int lThickness);

        /// <summary>
        /// AddLine, AddRect and AddEllipse share one parameter shape: four coordinates, a width and
        /// a colour, all 32-bit integers passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void AddLine([In] int SX, [In] int SY, [In] int EX, [In] int EY, [In] int iWidth, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void AddRect([In] int left, [In] int top, [In] int right, [In] int bottom, [In] int iWidth, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void EnableLUTMode([In] int bMode_);

        /// <summary>
        /// SetLUT and SetLUTRange both take a lower and an upper double. GetLUT and GetLUTRange
        /// read the pairs back through ref doubles in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void SetLUT([In] double dLower_, [In] double dUpper_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SetRectTrackerColor([In] int lColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SetLineTrackerColor([In] int lColor);

        /// <summary>
        /// The flags enum crosses as its integer value. DestroyMenu is the matching member and
        /// takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void CreateMenu([In] IVMenuFlags lFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void SetLUTRange([In] double dLower_, [In] double dUpper_);

        /// <summary>
        /// SetZoomFaktor takes the IVZoomFaktor enum, while SetZoomFactor, whose name differs by
        /// one letter, takes a double. GetZoomFaktor returns a double through a reference, not the
        /// enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void SetZoomFaktor([In] IVZoomFaktor ZoomFak_);

        /// <summary>
        /// Returns an IDispatch object and also fills pdMin and pdMax through references.
        /// GetHistogrammEx works the same way and adds the mean and standard deviation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetHistogramm([In, Out] ref double pdMin, [In, Out] ref double pdMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void GetLUT([In, Out] ref double pdLower_, [In, Out] ref double pdUpper_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void GetLUTRange([In, Out] ref double pdLower_, [In, Out] ref double pdUpper_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void GetZoomFaktor([In, Out] ref double ZoomFak_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void DestroyMenu();

        /// <summary>
        /// The file name is an in/out BSTR reference, so the caller must pass a string variable,
        /// not a literal. After the call that variable holds whatever string the native side leaves
        /// in it. SaveImage, SaveImgOverlay, SaveImgRegionOverlay, LoadColorLUT and SaveColorLUT
        /// pass their names the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void LoadImage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void SaveImage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void SetZeroPos([In] int lX, [In] int lY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void GetZeroPos([In] ref int plX, [In] ref int plY);

        /// <summary>
        /// A single point comes back through two in/out references, so both variables must be
        /// assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void GetPointSelection([In, Out] ref int lX_, [In, Out] ref int lY_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void SetPointTracker([In] int lX_, [In] int lY_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void ClearPointTracker();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void SetPointTrackerColor([In] int lColor);

        /// <summary>
        /// Takes nine by-value arguments in a fixed order, with italic and underline passed as
        /// ints. AddTextEx adds lFixedSize and lFixedPos after Color and leaves the earlier
        /// arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void AddText([In] int lX, [In] int lY, [In, MarshalAs(UnmanagedType.BStr)] string Text, [In] int nHeight, [In] int nWeight, [In] int dwItalic, [In] int dwUnderline, [In] int iOrientation, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void PrintImage([In] int BOverlay);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void SaveImgOverlay([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);

        /// <summary>
        /// Takes only a centre point, a size and a colour. Unlike the other Add members, it has no
        /// width or style argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void AddCross([In] int lX, [In] int lY, [In] int nSize, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void UpdateWindow();

        /// <summary>
        /// Has the four coordinates and a colour but no width, unlike AddRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void AddFillRect([In] int left, [In] int top, [In] int right, [In] int bottom, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDisplayAOI();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetPalette();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void AddEllipse([In] int left, [In] int top, [In] int right, [In] int bottom, [In] int iWidth, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void GetEllipseSelection([In, Out] ref int left, [In, Out] ref int top, [In, Out] ref int right, [In, Out] ref int bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void SetEllipseTracker([In] int left, [In] int top, [In] int right, [In] int bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void ClearEllipseTracker();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void SetEllipseTrackerColor([In] int lColor);

        /// <summary>
        /// Uses out parameters rather than ref, so the two variables need no initial value. Each
        /// comes back as an IDispatch wrapper, or as null if the native side returns a null
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void GetPolygonSelection([MarshalAs(UnmanagedType.IDispatch)] out object pVectorXKoord, [MarshalAs(UnmanagedType.IDispatch)] out object pVectorYKoord);

        /// <summary>
        /// X and Y coordinates travel as two separate IDispatch objects, the same pair shape used
        /// by AddPolygon and AddStyledPolygon.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void SetPolygonTracker([In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, [In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern void ClearPolygonTracker();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void SetPolygonTrackerColor([In] int lColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void EnableMoveTracker([In] int BEnabled);

        /// <summary>
        /// The AOI crosses as IDispatch and the ImageType enum as its integer value. GetRGBAOI
        /// returns an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void SetRGBAOI([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In] ImageType FT);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void SetZoomFactor([In] double ZoomFac_);

        /// <summary>
        /// The enum is delivered as the return value. Any failing HRESULT surfaces as an exception
        /// instead of a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern TrackingMode GetTrackingMode();

        /// <summary>
        /// The file name is an in/out BSTR reference, followed by a region passed by value in left,
        /// top, right, bottom order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void SaveImgRegionOverlay([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_, [In] int left, [In] int top, [In] int right, [In] int bottom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern void FitToWindow();

        /// <summary>
        /// Takes the detector as IDispatch. UnAdviseFromDetector takes no argument, while
        /// AdviseToDetectorAsync takes the same kind of argument as this member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern void AdviseToDetector([In, MarshalAs(UnmanagedType.IDispatch)] object Detector);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern void UnAdviseFromDetector();

        /// <summary>
        /// Sends the two vectors as IDispatch. GetLUTPoints returns the pair through out parameters
        /// in the same X-then-Y order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern void SetLUTPoints([In, MarshalAs(UnmanagedType.IDispatch)] object spVecX, [In, MarshalAs(UnmanagedType.IDispatch)] object spVecY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern void GetLUTPoints([MarshalAs(UnmanagedType.IDispatch)] out object ppVecX, [MarshalAs(UnmanagedType.IDispatch)] out object ppVecY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern void AddPolygon([In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, [In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord, [In] int iWidth, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAOI();

        /// <summary>
        /// HighlightRange and MaskRange share one signature: a lower and an upper double, then an
        /// int colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        public virtual extern void HighlightRange([In] double dLower, [In] double dUpper, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void MaskRange([In] double dLower, [In] double dUpper, [In] int rgbColor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern void SetAutoImageLoad([In] int B);

        /// <summary>
        /// The styled Add members take the same arguments as their plain counterparts, with iStyle
        /// in the slot where the plain versions take a width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void AddStyledLine([In] int SX, [In] int SY, [In] int EX, [In] int EY, [In] int iStyle, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern void AddStyledRect([In] int left, [In] int top, [In] int right, [In] int bottom, [In] int iStyle, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern void AddStyledEllipse([In] int left, [In] int top, [In] int right, [In] int bottom, [In] int iStyle, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern void AddStyledPolygon([In, MarshalAs(UnmanagedType.IDispatch)] object VectorXKoord, [In, MarshalAs(UnmanagedType.IDispatch)] object VectorYKoord, [In] int iStyle, [In] int Color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern void LoadColorLUT([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern void SaveColorLUT([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetProfileVector([In] int lThickness);

        /// <summary>
        /// Takes the plot view as IDispatch. UnAdviseFromPlotView takes no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern void AdviseToPlotView([In, MarshalAs(UnmanagedType.IDispatch)] object spPlotView);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern void UnAdviseFromPlotView();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern void SetPlotViewProfileType([In] IVProfileFlags lFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetCLTOutIndexVector();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern void AddTextEx([In] int lX, [In] int lY, [In, MarshalAs(UnmanagedType.BStr)] string Text, [In] int nHeight, [In] int nWeight, [In] int dwItalic, [In] int dwUnderline, [In] int iOrientation, [In] int Color, [In] int lFixedSize, [In] int lFixedPos);

        /// <summary>
        /// AdviseToColorLUT, UnAdviseFromColorLUT, AdviseColorLUT and UnAdviseColorLUT each take
        /// one IDispatch argument. Their names differ only by To and From, so each call site must
        /// name the intended member exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern void AdviseToColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void UnAdviseFromColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pOtherColorLUT);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void AdviseColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void UnAdviseColorLUT([In, MarshalAs(UnmanagedType.IDispatch)] object pColorLUT);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetHistogrammEx([In, Out] ref double pdMin, [In, Out] ref double pdMax, [In, Out] ref double pdMean, [In, Out] ref double pdStdDev);

        /// <summary>
        /// The mouse position goes in by value, and the pixel position is passed back through the
        /// two references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void MouseCoord2Pixel([In] int lMouseX, [In] int lMouseY, [In] ref int plPixelX, [In] ref int plPixelY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void Invalidate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void SetLineTrackerThickness([In] int lThickness);

        /// <summary>
        /// Returns the thickness as a plain int return value, unlike most getters here, which fill
        /// references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern int GetLineTrackerThickness();

        /// <summary>
        /// Takes the AddStyledLine arguments followed by lFixedSize and lFixedPos, in the same way
        /// AddTextEx extends AddText.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern void AddStyledLineEx([In] int SX, [In] int SY, [In] int EX, [In] int EY, [In] int iStyle, [In] int Color, [In] int lFixedSize, [In] int lFixedPos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void AdviseToDetectorAsync([In, MarshalAs(UnmanagedType.IDispatch)] object Detector);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetRGBAOI();

        /// <summary>
        /// The RTActionPoint enum is delivered as the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern RTActionPoint GetRectTrackerActionPoint();

        /// <summary>
        /// Unlike the other members that take an AOI, this one types its parameter as
        /// IMAGECOMLib.RgbaAOI and marshals it as that interface. The argument must therefore
        /// implement it, and a plain object will not compile. X and Y follow by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void AddAOIOverlay([In, MarshalAs(UnmanagedType.Interface)] IMAGECOMLib.RgbaAOI pAOI, [In] int X, [In] int Y);

        /// <summary>
        /// Set-only property: assigning forwards an int through the setter. Reading it does not
        /// compile because no getter is declared.
        /// </summary>
        [DispId(118)]
        public virtual extern int InteractiveZoom { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] set; }

        /// <summary>
        /// Write-only in the same way as InteractiveZoom: only the setter exists, and it forwards
        /// the int to the native object.
        /// </summary>
        [DispId(119)]
        public virtual extern int InteractiveScroll { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] set; }
    }
}
