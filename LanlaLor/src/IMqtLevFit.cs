/*
 * Declares a dual COM interface, implemented outside managed code, for running a fit over X and Y
 * data vectors and sampling the result. Every vector crosses the boundary as an IDispatch object.
 * SetData passes the two vectors with an int. RunFit takes an iteration limit and a double
 * threshold and returns an IDispatch object. The two GetInverseSamplingVector methods hand back a
 * pair of new vectors through out parameters.
 */
using System;

namespace LanlaLor
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("8B5A55BF-1BBB-4924-89B5-77F464BF7726")]
    public interface IMqtLevFit
    {
        /// <summary>
        /// The DispIds come from the server and need not be contiguous. Changing one breaks
        /// late-bound calls, while vtable calls, which go by slot, would still work.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void SetData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInXDoubleVector, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInYDoubleVector, int lSumFits);
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object RunFit([System.Runtime.InteropServices.In] int lMaxIterations, [System.Runtime.InteropServices.In] double dMinDiffChisq);
        /// <summary>
        /// dMinX and dMaxX have no In attribute, but as by-value doubles they are still input only.
        /// The two out objects are fresh references that the caller receives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void GetInverseSamplingVector([System.Runtime.InteropServices.In] double dStartY, [System.Runtime.InteropServices.In] double dStopY, [System.Runtime.InteropServices.In] int lSamples, double dMinX, double dMaxX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppOutDoubleSamplingVectorX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppOutDoubleSamplingVectorY);
        /// <summary>
        /// Has the same outputs as GetInverseSamplingVector, with an extra parameters vector passed
        /// in first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        void GetInverseSamplingVectorOf([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInParametersVector, [System.Runtime.InteropServices.In] double dStartY, [System.Runtime.InteropServices.In] double dStopY, [System.Runtime.InteropServices.In] int lSamples, double dMinX, double dMaxX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppOutDoubleSamplingVectorX, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppOutDoubleSamplingVectorY);
    }
}
