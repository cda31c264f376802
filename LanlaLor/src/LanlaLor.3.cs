/*
 * Declares runtime-callable wrappers for two COM classes, created by their class GUIDs, whose
 * method bodies the runtime supplies by forwarding each call to the unmanaged object. The
 * conversion methods take input and output AOI objects as IDispatch pointers.
 */
namespace LanlaLor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Constructing this with new activates the COM class registered under this GUID; with
    /// ClassInterfaceType.None, callers go through its implemented interfaces.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("C3954248-20FD-4AEE-A857-38F643972090")]
    public class AOIConvertClass : IAOIConvertIC, AOIConvert
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Convert([MarshalAs(UnmanagedType.IDispatch), In] object InAoi, [MarshalAs(UnmanagedType.IDispatch), In] object OutAOI);
        /// <summary>
        /// Both bounds are in/out references, so the unmanaged side writes its results into the
        /// caller's variables.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAutoLUT([In, Out] ref double pdLower, [In, Out] ref double pdUpper);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LutConvert([MarshalAs(UnmanagedType.IDispatch), In] object InAoi, [MarshalAs(UnmanagedType.IDispatch), In] object OutAOI);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void PrepareLut([In] int RangeMin, [In] int RangeMax, [In] int OutMin, [In] int OutMax);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RGBConvert([MarshalAs(UnmanagedType.IDispatch), In] object InAoi, [MarshalAs(UnmanagedType.IDispatch), In] object OutAOI, [In] int InFileType, [In] int OutFileType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void SetLutVector([MarshalAs(UnmanagedType.IDispatch), In] object inLutVector);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B39E0AF1-77CC-440F-985B-EEB128CAB509")]
    public class AOIOverlayClass : IAOIOverlay, AOIOverlay, ICloneable
    {
        /// <summary>
        /// The clone arrives as a raw IUnknown, so callers cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
    }
}
