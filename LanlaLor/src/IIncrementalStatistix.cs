/*
 * Declares a dual COM interface that an external COM server implements. Its Reset and AddValue
 * members can be reached through the vtable or through IDispatch by the listed DispIds.
 */
using System;

namespace LanlaLor
{
    /// <summary>
    /// ComImport means no managed code implements this interface, and the Guid has to equal the
    /// server's interface ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("8F83BC13-3752-4E0E-952A-5F79D0CDEED3")]
    public interface IIncrementalStatistix
    {
        [System.Runtime.InteropServices.DispId(1)]
        void Reset();
        [System.Runtime.InteropServices.DispId(2)]
        void AddValue([System.Runtime.InteropServices.In] double dInValue);
    }
}
