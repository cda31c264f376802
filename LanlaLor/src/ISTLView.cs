/*
 * Declares a COM interface that takes a parent handle and a caption in Create and loads files by
 * name, with an optional float translation. It also returns an object through GetObjectWin as an
 * IDispatch wrapper. Failing HRESULTs surface as COMException.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Flag value 4288 is FDual, FNonExtensible and FDispatchable, so unlike the profile interfaces
    /// this one is also marked non-extensible.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00D59BF9-4C3F-4CC9-AEE9-BCF2630750BC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ISTLView {

        /// <summary>
        /// hParent_ is a 32-bit int, so a handle held as IntPtr has to be narrowed before the call,
        /// for example with ToInt32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Create([System.Runtime.InteropServices.In()] int hParent_, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string caption_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void LoadFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pFilename, [System.Runtime.InteropServices.In()] int bRecomputeNormals);
        
        /// <summary>
        /// The translation is three 4-byte floats. bRecomputeNormals is an int, not a bool, and
        /// comes last here but second in LoadFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void LoadFileTranslate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pFilename, [System.Runtime.InteropServices.In()] float fTranslationX, [System.Runtime.InteropServices.In()] float fTranslationY, [System.Runtime.InteropServices.In()] float fTranslationZ, [System.Runtime.InteropServices.In()] int bRecomputeNormals);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetObjectWin();
    }
}
