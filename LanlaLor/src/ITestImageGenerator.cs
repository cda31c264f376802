/*
 * Declares a COM interface that fills an area object with content chosen by a FillType value, at
 * dispatch ID 1.
 */
namespace LanlaLor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("D4A38748-F143-474E-AF50-6F94637E4B57"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestImageGenerator
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImageFill([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In] FillType InFillType);
    }
}
