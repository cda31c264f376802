/*
 * A creatable COM wrapper for statistics over AOI objects, with each method an extern stub that
 * the runtime forwards to the native object. Inputs are passed as IDispatch, so any COM object
 * with a dispatch interface marshals, and type checks happen on the native side. CalcStatistics
 * and CalcStatisticsIncremental return nothing, so their results do not come back through this
 * class.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("0F470C21-17CA-406C-8ACA-9C7B2AECF019")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AOIStatClass : IAOIStatIC, AOIStat {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void CalcStatistics([In] [MarshalAs(UnmanagedType.IDispatch)] object InAoi);
        
        /// <summary>
        /// Returns a TI_RETURNVALUE rather than a bool; the deviation and mean bounds arrive as
        /// min/max pairs, and the border is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern TI_RETURNVALUE CheckImage(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object InAoi, 
                    [In] double dDevMin, 
                    [In] double dDevMax, 
                    [In] double dMeanMin, 
                    [In] double dMeanMax, 
                    [In] int nBorder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void CalcStatisticsIncremental([In] [MarshalAs(UnmanagedType.IDispatch)] object pAoiOrVector);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern double CalcMedian([In] [MarshalAs(UnmanagedType.IDispatch)] object InAoi);
        
        /// <summary>
        /// The native call writes both out parameters, so C# needs no initial value for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void CalcQuantilLeftRight(
                    [In] [MarshalAs(UnmanagedType.IDispatch)] object pInVec, 
                    [In] double dQuantil, 
                    out int plOutLeft, 
                    out int plOutRight);
    }
}
