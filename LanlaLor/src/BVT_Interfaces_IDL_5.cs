/*
 * Declares COM interop types: two enumerations of integer constants and two runtime-callable
 * wrapper classes, each bound to a coclass by its Guid. Creating RectOverlayClass or STLViewClass
 * with new asks COM to create that coclass. Each extern InternalCall method is routed by the
 * runtime to the COM object instead of to managed code. STLViewClass also names an event source
 * interface, so its events are reached through the matching _Event interface.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public enum RTActionPoint {

        /// <summary>
        /// Explicit values 0 through 9 pin each constant's integer, so values crossing the COM
        /// boundary stay the same if members are reordered.
        /// </summary>
        RT_NOPOINT = 0,

        RT_LO = 1,

        RT_OM = 2,

        RT_RO = 3,

        RT_RM = 4,

        RT_RU = 5,

        RT_UM = 6,

        RT_LU = 7,

        RT_LM = 8,

        RT_M = 9,
    }

    // Class LanlaLor.RectOverlayClass
    [Guid("F256E6D7-8C14-4413-8D7C-F39DB8D29FDA")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class RectOverlayClass : IRectOverlay, RectOverlay, ICloneable {

        /// <summary>
        /// The copy comes back as a raw IUnknown wrapped in object, so callers cast it to the
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
    }

    // Class LanlaLor.STLViewClass
    [Guid("90EFDD9F-A37B-4440-89CF-F56FA5F34E42")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("LanlaLor.ISTLViewEvents\0\0")]
    [ComImport]
    public class STLViewClass : ISTLView, STLView, ISTLViewEvents_Event {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Create([In] int hParent_, [In, MarshalAs(UnmanagedType.BStr)] string caption_);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void LoadFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename, [In] int bRecomputeNormals);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void LoadFileTranslate([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pFilename, [In] float fTranslationX, [In] float fTranslationY, [In] float fTranslationZ, [In] int bRecomputeNormals);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetObjectWin();
    }

    // Specify the TI return type constants
    public enum TI_RETURNVALUE {

        /// <summary>
        /// Values are implicit and start at 0: TI_OK is 0, TI_INVALID_IMAGEBUFFER is 5 and
        /// TI_MAXVALUE is 6.
        /// </summary>
        TI_OK,

        TI_UNDEREXPOSED,

        TI_OVEREXPOSED,

        TI_LOW_DIFFMAX,

        TI_HIGH_DIFFMAX,

        TI_INVALID_IMAGEBUFFER,

        TI_MAXVALUE,
    }
}
