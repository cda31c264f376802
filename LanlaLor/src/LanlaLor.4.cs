/*
 * Declares managed bindings to native COM components: creatable class wrappers whose extern
 * members have no managed body, dual interfaces, and enums used as values across these calls. Each
 * class wrapper is created from the class id in its Guid attribute. Its members are reached
 * through the interfaces it lists, because no class interface is generated. Interface members are
 * found either by the dispatch ids given in DispId or by vtable slot in declaration order. Every
 * parameter marked IDispatch must be a COM-visible object that exposes that interface.
 */
using System;
using System.Runtime.InteropServices;

namespace LanlaLor
{
    /// <summary>
    /// Creating this with new makes the runtime instantiate the native class named by the Guid.
    /// With ClassInterfaceType.None, callers should work through IContamListIC or ContamList rather
    /// than expect a generated class interface.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("2A030CBC-31C5-424D-AD16-324DED2A4D16")]
    public class ContamListClass : IContamListIC, ContamList
    {
        [DispId(0x00000001)] public virtual extern void Clear();
        /// <summary>
        /// All three areas cross as IDispatch pointers, so plain managed objects that are not
        /// COM-visible cannot be passed.
        /// </summary>
        [DispId(0x00000002)] public virtual extern void DetermineContamAreas([In, MarshalAs(UnmanagedType.IDispatch)] object ContAoi, [In, MarshalAs(UnmanagedType.IDispatch)] object OrigAoi, [In, MarshalAs(UnmanagedType.IDispatch)] object LabelAoi);
        /// <summary>
        /// The b-prefixed flags are plain 32-bit ints rather than marshalled bools, so the native
        /// side sees exactly the integer passed, such as 0 or 1.
        /// </summary>
        [DispId(0x0000001b)] public virtual extern void DetermineDefectsIV5([In, MarshalAs(UnmanagedType.IDispatch)] object pDiffAoi, [In] float fMumPerGV, [In] int bInvertFlag, [In] int bDoDefects, [In] int bDoForeignMaterial, [In] int lVoidCoreMinArea, [In] float fVoidDepthThresUpper, [In] float fDefDepthThresLower, [In] float fForMatDiffThres, [In, MarshalAs(UnmanagedType.IDispatch)] object pLabelAOI);
        /// <summary>
        /// Each per-index getter that follows takes the same kind of int lIndex, so one entry's
        /// values are gathered by calling several getters with one index.
        /// </summary>
        [DispId(0x0000001c)] public virtual extern int IV5_GetFaultType([In] int lIndex);
        [DispId(0x0000001d)] public virtual extern int IV5_GetFaultArea([In] int lIndex);
        [DispId(0x0000001e)] public virtual extern float IV5_GetFaultMaxDepth([In] int lIndex);
        [DispId(0x0000001f)] public virtual extern float IV5_GetFaultMeanDepth([In] int lIndex);
        [DispId(0x00000020)] public virtual extern int IV5_GetFaultMinX([In] int lIndex);
        [DispId(0x00000021)] public virtual extern int IV5_GetFaultMaxX([In] int lIndex);
        [DispId(0x00000022)] public virtual extern int IV5_GetFaultMinY([In] int lIndex);
        [DispId(0x00000023)] public virtual extern int IV5_GetFaultMaxY([In] int lIndex);
        /// <summary>
        /// This returns double, while IV5_GetMTUFaultSwpX returns int, so code reading both kinds
        /// must not assume one return type.
        /// </summary>
        [DispId(0x00000024)] public virtual extern double IV5_GetFaultSwpX([In] int lIndex);
        [DispId(0x00000025)] public virtual extern double IV5_GetFaultSwpY([In] int lIndex);
        [DispId(0x00000026)] public virtual extern int IV5_GetCALSize();
        [DispId(0x00000027)] public virtual extern int IV5_GetFaultID([In] int lIndex);
        [DispId(0x00000028)] public virtual extern void IV5_Test([In] IsarV5DefectType plDT);
        [DispId(0x00000029)] public virtual extern int IV5_GetMaxVoidID([In] int lIndex);
        [DispId(0x0000002a)] public virtual extern void IV5_SetNBSizeCore([In] int lNBSize);
        [DispId(0x0000002b)] public virtual extern void IV5_SetNBSizeHalo([In] int lNBSize);
        /// <summary>
        /// ucLabel crosses as one unsigned byte, so only values 0 to 255 can be given.
        /// </summary>
        [DispId(0x0000002c)] public virtual extern void IV5_SetExclusionBitPattern([In] byte ucLabel);
        [DispId(0x0000002d)] public virtual extern void IV5_SetThresholdImgParams([In, MarshalAs(UnmanagedType.IDispatch)] object pIThresholdImg, [In] float fHaloRelDepth);
        [DispId(0x0000002e)] public virtual extern void IV5_SetSpecialDefectImage([In, MarshalAs(UnmanagedType.IDispatch)] object pISpecialDefectImage);
        [DispId(0x0000002f)] public virtual extern double IV5_GetFaultSpecialValue([In] int lIndex);
        [DispId(0x00000030)] public virtual extern double IV5_GetFaultExcentricity([In] int lIndex);
        [DispId(0x00000031)] public virtual extern void IV5_SetEdgenessImage([In, MarshalAs(UnmanagedType.IDispatch)] object pIEdgeImage);
        [DispId(0x00000032)] public virtual extern double IV5_GetFaultEdgeness([In] int lIndex);
        /// <summary>
        /// Two image objects and two ints are handed over in one call.
        /// </summary>
        [DispId(0x00000033)] public virtual extern void IV5_SetMagicNumberParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pICalibratedRefImage, [In, MarshalAs(UnmanagedType.IDispatch)] object pICalibratedRegdImage, [In] int lMinSize, [In] int lMaxSearchRange);
        [DispId(0x00000034)] public virtual extern double IV5_GetFaultMagicNumber([In] int lIndex);
        /// <summary>
        /// Unlike DetermineDefectsIV5, this takes only two area objects and no thresholds or flags.
        /// </summary>
        [DispId(0x00000035)] public virtual extern void IV5_DetermineDefectsMTU([In, MarshalAs(UnmanagedType.IDispatch)] object pOrigAOI, [In, MarshalAs(UnmanagedType.IDispatch)] object pDiffAoi);
        [DispId(0x00000036)] public virtual extern int IV5_GetMTUFaultType([In] int lIndex);
        [DispId(0x00000037)] public virtual extern int IV5_GetMTUFaultID([In] int lIndex);
        [DispId(0x00000038)] public virtual extern int IV5_GetMTUFaultMinX([In] int lIndex);
        [DispId(0x00000039)] public virtual extern int IV5_GetMTUFaultMaxX([In] int lIndex);
        [DispId(0x0000003a)] public virtual extern int IV5_GetMTUFaultMinY([In] int lIndex);
        [DispId(0x0000003b)] public virtual extern int IV5_GetMTUFaultMaxY([In] int lIndex);
        [DispId(0x0000003c)] public virtual extern int IV5_GetMTUFaultSwpX([In] int lIndex);
        [DispId(0x0000003d)] public virtual extern int IV5_GetMTUFaultSwpY([In] int lIndex);
        [DispId(0x0000003e)] public virtual extern double IV5_GetMTUFaultDiameter([In] int lIndex);
        [DispId(0x0000003f)] public virtual extern int IV5_GetMTUFaultSize([In] int lIndex);
        [DispId(0x00000040)] public virtual extern int IV5_GetNumberOfMTUFaults();
        /// <summary>
        /// DispId 65 is decimal for 0x41, which fills the gap between 0x40 and 0x42. Dispatch ids
        /// must stay unique within this class because late-bound calls are routed by them.
        /// </summary>
        [DispId(65)] public virtual extern void IV5_SetFDCLinearFactor([In] double dFDCLinearFactor_);
        [DispId(0x00000042)] public virtual extern void IV5_SetFDCApplyOnThreshold([In] int lFDCApplyOnThreshold_);
        /// <summary>
        /// plNbrImages is sent in and read back after the call, so the caller's variable may hold a
        /// new value afterwards. The result arrives as an IDispatch object.
        /// </summary>
        [DispId(0x00000043)] [return: MarshalAs(UnmanagedType.IDispatch)] public virtual extern object IV5_GetDebugImagesMTU([In, Out] ref int plNbrImages);
        [DispId(0x00000044)] public virtual extern double IV5_GetDiameter([In] int lIndex);
    }
    /// <summary>
    /// This is a COM-creatable wrapper like ContamListClass, with no generated class interface.
    /// </summary>
    [ComImport, Guid("5FF655FE-AFDD-472A-8396-653C11082166"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CrossOverlayClass : ICrossOverlay, CrossOverlay, ICloneable
    {
        /// <summary>
        /// The copy is returned through ppClone, marshalled as IUnknown, so it has to be cast to
        /// the wanted interface before use.
        /// </summary>
        public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
    }
    /// <summary>
    /// Values run from 0, so DEFECTINFO_MAX equals 2, the number of entries before it.
    /// </summary>
    public enum DefectInfoType
    {
        NO_INFO,
        CHEESECHECKER_INFO,
        DEFECTINFO_MAX
    }

    /// <summary>
    /// Defecttype_MAX is 2, the number of entries before it.
    /// </summary>
    public enum DefectType
    {
        SINGLE_DEFECT,
        AREA_DEFECT,
        Defecttype_MAX
    }

    /// <summary>
    /// MELTEFENSection_MAX is 6, the count of the six sections declared before it, and can size
    /// arrays indexed by section.
    /// </summary>
    public enum MELTEFENSection
    {
        DEFECTS,
        NONDEFECTS,
        INCONCLUSIVES,
        EZRTIMAGE,
        FILEINFO,
        DISPLAYINFO,
        MELTEFENSection_MAX
    }

    /// <summary>
    /// E_EVENT_METHODS_MAX_COUNT is 1 because one entry precedes it.
    /// </summary>
    public enum E_EventMethods
    {
        E_ON_MOUSE_ACTIVATED,
        E_EVENT_METHODS_MAX_COUNT
    }

    /// <summary>
    /// NO_FUNCTION is 0, so an unset E_FitFunction field reads as NO_FUNCTION.
    /// </summary>
    public enum E_FitFunction
    {
        NO_FUNCTION,
        SO_EXPO_ABS,
        GAUSS_FCT
    }

    /// <summary>
    /// ORIGINAL_AOI is 0 and DISPLAY_AOI is 1.
    /// </summary>
    public enum E_IMGVIEW_SAVE_BEHAVIOUR
    {
        ORIGINAL_AOI,
        DISPLAY_AOI
    }
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("3D927769-807C-4F1E-ADD1-E326A3C41186"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EllipseOverlayClass : IEllipseOverlay, EllipseOverlay, ICloneable
    {
        public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
    }
    /// <summary>
    /// FT_MaxValue has value 0, so a default-initialized FillType equals FT_MaxValue. The values
    /// run on to FT_DownRightGradient at 6.
    /// </summary>
    public enum FillType
    {
        FT_MaxValue,
        FT_MinValue,
        FT_ConstValue,
        FT_LeftToRightGradient,
        FT_RightToLeftGradient,
        FT_TopLeftGradient,
        FT_DownRightGradient
    }

    /// <summary>
    /// GeometricObjectType_MAX is 4, the number of shape types declared before it.
    /// </summary>
    public enum GeometricObjectType
    {
        POLYGONTYPE,
        CIRCLETYPE,
        RECTANGLETYPE,
        LINETYPE,
        GeometricObjectType_MAX
    }
    /// <summary>
    /// Members carry explicit dispatch ids of 2, 4, 7 and 8. Late-bound callers depend on these
    /// numbers, so they must not be renumbered.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("ACFFA6C7-73B5-42F6-95DF-0C02B60986CD"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GlobalImageFeaturesClass : IGlobalImageFeatures, GlobalImageFeatures
    {
        [DispId(2)] public virtual extern void Clear();
        [DispId(4)] public virtual extern double get_CentralMoment([In] int lIndex_X, [In] int lIndex_Y);
        [DispId(7)] public virtual extern void PreCalcMoments();
        /// <summary>
        /// Both coordinates are written by the native side into the out parameters, and nothing is
        /// sent in.
        /// </summary>
        [DispId(8)] public virtual extern void GetBaryCenter(out double pdCenter_X, out double pdCenter_Y);
    }
    /// <summary>
    /// As a dual interface, calls may go through the vtable in declaration order. Inserting or
    /// reordering members here shifts slots and sends calls to the wrong native methods.
    /// </summary>
    [ComImport, Guid("ED0BDEFA-9A44-4955-B8D2-B15414728D9C"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface IAOIConvertIC
    {
        [DispId(1)] void Convert([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In, MarshalAs(UnmanagedType.IDispatch)] object OutAOI);
        [DispId(11)] void PrepareLut([In] int RangeMin, [In] int RangeMax, [In] int OutMin, [In] int OutMax);
        [DispId(12)] void LutConvert([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In, MarshalAs(UnmanagedType.IDispatch)] object OutAOI);
        [DispId(13)] void RGBConvert([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In, MarshalAs(UnmanagedType.IDispatch)] object OutAOI, [In] int InFileType, [In] int OutFileType);
        [DispId(14)] void SetLutVector([In, MarshalAs(UnmanagedType.IDispatch)] object inLutVector);
        /// <summary>
        /// Both doubles are passed in and read back, so the caller's variables hold whatever the
        /// native side writes.
        /// </summary>
        [DispId(15)] void GetLastAutoLUT([In, Out] ref double pdLower, [In, Out] ref double pdUpper);
    }
    /// <summary>
    /// FNonExtensible marks the interface as not gaining members at run time. Member order still
    /// fixes the vtable slots.
    /// </summary>
    [ComImport, Guid("7760912F-FC37-4D0C-B7B5-4DE16830D867"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation)]
    public interface IAOIPainter
    {
        /// <summary>
        /// ulFilled is an unsigned 32-bit integer, unlike the signed coordinates.
        /// </summary>
        [DispId(2)] void DrawCircle([In] int lX, [In] int lY, [In] int lRadius, [In] double dGrayValue, [In] uint ulFilled);
        [DispId(3)] void DrawEllipse([In] int lX, [In] int lY, [In] int lRadiusX, [In] int lRadiusY, [In] double dGrayValue, [In] uint ulFilled);
        [DispId(4)] void DrawRect([In] int lLeftX, [In] int lUpperY, [In] int lRightX, [In] int lLowerY, [In] double dGrayValue, [In] uint ulFilled);
        [DispId(5)] void DrawLine([In] int lStartX, [In] int lStartY, [In] int lEndX, [In] int lEndY, [In] double dGrayValue);
        [DispId(6)] void DrawLineEx([In] int lX1, [In] int lY1, [In] int lX2, [In] int lY2, [In] int lThickness, [In] double dValue);
    }
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), Guid("F0AE3371-575F-4D99-90DF-0D9C9869F11E")]
    public interface IAOIStatIC
    {
        [DispId(1)] void CalcStatistics([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi);
        /// <summary>
        /// Six range and border values go in one call together with the image.
        /// </summary>
        [DispId(6)] TI_RETURNVALUE CheckImage([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In] double dDevMin, [In] double dDevMax, [In] double dMeanMin, [In] double dMeanMax, [In] int nBorder);
        [DispId(8)] void CalcStatisticsIncremental([In, MarshalAs(UnmanagedType.IDispatch)] object pAoiOrVector);
        [DispId(9)] double CalcMedian([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi);
        /// <summary>
        /// plOutLeft and plOutRight are filled by the native side, so their values before the call
        /// are not sent.
        /// </summary>
        [DispId(10)] void CalcQuantilLeftRight([In, MarshalAs(UnmanagedType.IDispatch)] object pInVec, [In] double dQuantil, out int plOutLeft, out int plOutRight);
    }
    [ComImport, Guid("94097751-E89C-11D1-930E-0020AFCCE60A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation)]
    public interface IBlobData
    {
        [DispId(10)] void CombineWith([In, MarshalAs(UnmanagedType.IDispatch)] object pBlob);
        /// <summary>
        /// This and set_LineSegmentEnd share dispatch id 12, forming the read and write sides of
        /// one member indexed by line and nSeg.
        /// </summary>
        [DispId(12)] int get_LineSegmentEnd([In] int line, [In] int nSeg);
        /// <summary>
        /// pVal is the value written at the given line and segment.
        /// </summary>
        [DispId(12)] void set_LineSegmentEnd([In] int line, [In] int nSeg, [In] int pVal);
        [DispId(13)] int get_SegmentsPerLine([In] int line);
    }
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), Guid("6BC3115A-1E73-436E-AD9B-D223F14D46EE")]
    public interface IBlobDataContainerIC
    {
        [DispId(1)] void Reset();
        /// <summary>
        /// The created object comes back as an IDispatch reference.
        /// </summary>
        [DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)] object CreateBlobData();
        [DispId(6)] void Delete([In] int index);
    }
}
