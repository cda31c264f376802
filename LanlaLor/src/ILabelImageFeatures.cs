/*
 * Declares a dual COM interface for label-image analysis that an external COM server implements.
 * Every object parameter crosses the boundary as an IDispatch pointer, and results come back
 * through ref doubles and ints or through return values. Analyse takes a label AOI and an original
 * AOI and returns an int. Each get_ member takes one int index and returns a single number.
 */
using System;

namespace LanlaLor
{
    /// <summary>
    /// The interface is dual and imported, so declaration order fixes the vtable slots. Members
    /// can't be reordered, inserted or removed unless the server's layout changes the same way.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [System.Runtime.InteropServices.Guid("B3D1AABB-3B6E-4D4E-94A6-B13161FA59E9")]
    public interface ILabelImageFeatures
    {
        /// <summary>
        /// The three ref doubles are sent in and written back. Callers pass variables, not
        /// constants, and read the updated centre and radius after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void MinimumCoveringCircle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.In] double dLabel, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double pdCenterX, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double pdCenterY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double pdRadius);
        /// <summary>
        /// pChainCode is an input IDispatch object that the caller supplies. plStartX, plStartY and
        /// plClosed are the values written back by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void ChainCode([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.In] double dLabel, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int plStartX, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int plStartY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int plClosed, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pChainCode);
        /// <summary>
        /// PreserveSig isn't set, so a failing HRESULT from the server surfaces as a COMException
        /// and the int is the retval value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int Analyse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pOrigAOI);
        /// <summary>
        /// C# can't declare named properties that take an argument, so the indexed accessors appear
        /// as plain get_ methods taking lIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        double get_CenterY([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(6)]
        double get_Mean([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(7)]
        double get_Deviation([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(8)]
        double get_MinGreyvalue([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(9)]
        double get_MaxGreyvalue([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(10)]
        int get_MinX([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(11)]
        int get_MinY([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(12)]
        int get_MaxX([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(13)]
        int get_MaxY([System.Runtime.InteropServices.In] int lIndex);
        [System.Runtime.InteropServices.DispId(14)]
        int get_Pixels([System.Runtime.InteropServices.In] int lIndex);
    }
}
