/*
 * Declares a dual COM interface to an unmanaged spline interpolator, bound by its GUID and
 * dispatch IDs, with no managed implementation. Node data goes in as two vector objects passed as
 * IDispatch, optionally with start and end boundary values. Queries then take x values or ranges
 * and return y values, derivatives or sampled vectors.
 */
namespace LanlaLor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("C9097C70-EACF-4412-8417-3BCC989F4391"), TypeLibType((short) 0x1040)]
    [ComImport]
    public interface ISplineInterpolation
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetNodes([In, MarshalAs(UnmanagedType.IDispatch)] object pInDoubleVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object pInDoubleVectorY);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetNodesWithBoundaryConditions([In, MarshalAs(UnmanagedType.IDispatch)] object pInDoubleVectorX, [In, MarshalAs(UnmanagedType.IDispatch)] object pInDoubleVectorY, double dInBoundaryConditionStart, double dInBoundaryConditionEnd);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetValueY([In] double dInXValue);
        /// <summary>
        /// Both output vectors are passed in, not by ref, so the caller must create them and the
        /// callee can only fill the objects it is given.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSamplingVectors([In] double dInXStart, [In] double dInXEnd, [In] int lInSamples, [In, MarshalAs(UnmanagedType.IDispatch)] object pOutDoubleXVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pOutDoubleYVector);
        /// <summary>
        /// Unlike GetSamplingVectors, this overload hands back a single vector object as its return
        /// value instead of filling caller-supplied ones.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetSamplingVector([In] double dInXStart, [In] double dInXEnd, [In] int lInSamples);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetDerivation([In] double dInX, [In] int lInN);
    }
}
