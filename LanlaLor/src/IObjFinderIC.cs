/*
 * Declares a dual COM interface for finding objects in an AOI passed as IDispatch.
 * FindCompleteObjects returns an int. GetNextObject returns an IDispatch object plus an offset
 * through an out int. Reset takes no arguments.
 */
using System;

namespace LanlaLor
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("ED95E462-43F1-42AE-84E7-D9C8B737AA56")]
    public interface IObjFinderIC
    {
        [System.Runtime.InteropServices.DispId(1)]
        int FindCompleteObjects([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object InAoi);
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetNextObject(out int offsetEnd);
        /// <summary>
        /// Declaration order, not DispId, sets the vtable slot, so Reset has to stay in this
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        void Reset();
    }
}
