/*
 * A creatable COM wrapper for a color lookup-table tool, where every method is an extern stub
 * forwarded to the native object. ComSourceInterfaces names the three event interfaces, which lets
 * .NET subscribers attach handlers through the implemented _Event interfaces. Create takes a
 * parent handle and a caption, and Init takes a palette and an AOI object. The lower/upper bounds
 * of the LUT and of its range are set and read through separate method pairs. Other tool instances
 * are linked and unlinked through the Advise and UnAdvise methods.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("AFB3D292-DFF5-4CA8-B072-4284D041542D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("LanlaLor.IColorLUTToolDispEvents\0LanlaLor.IColorLUTToolEvents\0LanlaLor.IColorLUTToolInternalDataChangedEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ColorLutToolClass : IColorLUTToolIC, ColorLutTool, IColorLUTToolDispEvents_Event, IColorLUTToolEvents_Event, IColorLUTToolInternalDataChangedEvent_Event {
        
        /// <summary>
        /// The parent arrives as an int handle, and the caption is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Create(
                    [In] int hParent_, 
                    [In] [MarshalAs(UnmanagedType.BStr)] string caption_);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void InvertLut();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void GeneratePreDefColLUT([In] int nNumber_);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetCurrentPalette();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SelectOrigPalette();
        
        /// <summary>
        /// Both the initial palette and the AOI object are passed as IDispatch, so their concrete
        /// types are checked only by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Init(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pInitPalette, 
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pConvertAOI_);
        
        /// <summary>
        /// SetLUTRange and SetLUT each take a lower and an upper double; GetLUTRange and GetLUT
        /// read the same pairs back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetLUTRange(
                    [In] double LowerRange, 
                    [In] double UpperRange);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetLUT(
                    [In] double Lower, 
                    [In] double Upper);
        
        /// <summary>
        /// These are ref arguments, so callers must assign both doubles before the call even though
        /// the native side writes them back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void GetLUT(
                    [In] [Out] ref double pdLower_, 
                    [In] [Out] ref double pdUpper_);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetLUTRange(
                    [In] [Out] ref double pdLower_, 
                    [In] [Out] ref double pdUpper_);
        
        /// <summary>
        /// The X and Y points travel as two separate IDispatch vector objects, and GetLUTPoints
        /// returns them the same way through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SetLUTPoints(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pVecX, 
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pVecY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void GetLUTPoints(
                    [MarshalAs(UnmanagedType.IDispatch)] out object ppVecX, 
                    [MarshalAs(UnmanagedType.IDispatch)] out object ppVecY);
        
        /// <summary>
        /// rgbColor is a packed int color; HighlightRange and MaskRange share this
        /// lower/upper/color signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void HighlightRange(
                    [In] double dLower, 
                    [In] double dUpper, 
                    [In] int rgbColor);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void MaskRange(
                    [In] double dLower, 
                    [In] double dUpper, 
                    [In] int rgbColor);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetObjectWin();
        
        /// <summary>
        /// The file name is passed by ref as a BSTR, so the native call can write a different
        /// string back into the caller's variable; SaveColorLUT works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void LoadColorLUT(
                    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SaveColorLUT(
                    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pFilename_);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetOutIndexVector();
        
        /// <summary>
        /// Takes another tool's IDispatch; UnAdviseColorLUTTool removes one such link, and
        /// UnAdviseEveryColorLUTTool takes no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void AdviseColorLUTTool(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pDispOfOther);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void UnAdviseColorLUTTool(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pDispOfOther);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void DoAutoScale();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void UnAdviseEveryColorLUTTool();
        
        /// <summary>
        /// Reports the advised state as an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern int IsAlreadyAdvised([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The enable flag for the internal-data-changed connection point is an int, set and read
        /// per subscriber object pDisp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void PutEnableInternalDataChangedCP(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp, 
                    [In] int BEnabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern int GetEnableInternalDataChangedCP([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }
}
