/*
 * Declares a COM interface for template matching, bound by its GUID, with Match at dispatch ID 1.
 */
namespace LanlaLor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("22D21EAE-1C31-4872-AE1B-9039EF3C9CB1"), TypeLibType((short) 0x10c0), ComImport]
    public interface ITemplateMatcher
    {
        /// <summary>
        /// Every argument is an IDispatch object passed in, none by ref, so any vector meant to
        /// carry results back must already exist and be filled in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Match([In, MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In, MarshalAs(UnmanagedType.IDispatch)] object pTemplateVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pPosXVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pPosYVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pCorrelationVector);
    }
}
