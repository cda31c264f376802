/*
 * Declares a dual COM interface for finding objects in an AOI. Each object comes back as an
 * IDispatch object, with end and right offsets through out ints. The int properties read and write
 * settings held by the COM object. HasCompleteObject can only be read.
 */
using System;

namespace LanlaLor
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("EB5E75F5-9D89-4F06-A293-7844666D30AE")]
    public interface IObjFinderIC2
    {
        [System.Runtime.InteropServices.DispId(1)]
        int FindCompleteObjectsXY([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object InAoi);
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetNextObjectXY(out int offsetEnd, out int offsetRight);
        /// <summary>
        /// Only a getter is declared, so assigning to HasCompleteObject does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int HasCompleteObject { [System.Runtime.InteropServices.DispId(3)] get; }
        /// <summary>
        /// The get and set accessors share the property's DispId. IDispatch tells them apart by the
        /// property-get and property-put flags, not by separate IDs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int MaxLines { [System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(6)]
        int ObjMinWidth { [System.Runtime.InteropServices.DispId(6)] get; [System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(7)]
        int ObjMinHeight { [System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(8)]
        int ObjectThreshold { [System.Runtime.InteropServices.DispId(8)] get; [System.Runtime.InteropServices.DispId(8)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Late-bound calls go by DispId, so renaming xLeft or xRight in C# would not change
        /// dispatch. Vtable callers still depend on where these members sit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        int xLeft { [System.Runtime.InteropServices.DispId(9)] get; [System.Runtime.InteropServices.DispId(9)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(10)]
        int xRight { [System.Runtime.InteropServices.DispId(10)] get; [System.Runtime.InteropServices.DispId(10)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(11)]
        void Reset();
    }
}
