/*
 * Wraps a COM class for .NET: the runtime binds every extern member here to the COM object
 * registered under the GUID below. File names are passed as BSTR strings, and the other objects as
 * IDispatch pointers.
 */
namespace VellaTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport with FCanCreate, new WordImageIoClass() creates the COM object.
    /// ClassInterfaceType.None means callers reach its members through the interfaces listed.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("3C99A5B2-7707-11D3-830E-00500418F930")]
    public class WordImageIoClass : IWordImageIo, WordImageIo, IRecHeaderInterpreter, IWordImageIoIC
    {
        /// <summary>
        /// The DispIds let late-bound IDispatch callers find Read and Write by number.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHeaderVector([In, MarshalAs(UnmanagedType.IDispatch)] object spVec);
        /// <summary>
        /// These explicit IWordImageIoIC members are reached only through a reference cast to that
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWordImageIoIC.Read([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWordImageIoIC.Write([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        /// <summary>
        /// Header is read and set as an IDispatch pointer.
        /// </summary>
        extern object IWordImageIoIC.Header
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
