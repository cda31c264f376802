/*
 * Declares the COM ISequentialStream interface as IUnknown-based (InterfaceType 1), so its two
 * methods take the vtable slots right after QueryInterface, AddRef and Release, in declaration
 * order.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
    public interface ISequentialStream {

        /// <summary>
        /// cb is the requested byte count, and pcbRead reports how many bytes were actually read,
        /// which may be fewer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteRead(
                    out byte pv, 
                    [System.Runtime.InteropServices.In()] uint cb, 
                    out uint pcbRead);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteWrite(
                    [System.Runtime.InteropServices.In()] ref byte pv, 
                    [System.Runtime.InteropServices.In()] uint cb, 
                    out uint pcbWritten);
    }
}
