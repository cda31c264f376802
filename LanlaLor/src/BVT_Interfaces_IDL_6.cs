/*
 * Declares three COM wrapper classes and one enumeration. Each class binds to a coclass through
 * its Guid and forwards its extern methods to that COM object. Image arguments cross as IDispatch
 * objects created by the caller.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Class LanlaLor.TemplateMatcherClass
    [Guid("B546B791-47E3-4D99-884A-8173BA998456")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class TemplateMatcherClass : ITemplateMatcher, TemplateMatcher {

        /// <summary>
        /// All five arguments are [In] IDispatch references and the method returns void. Any result
        /// must therefore land in the vector objects the caller creates and passes in; the
        /// references themselves are never replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Match([In, MarshalAs(UnmanagedType.IDispatch)] object pInAOI, [In, MarshalAs(UnmanagedType.IDispatch)] object pTemplateVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pPosXVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pPosYVector, [In, MarshalAs(UnmanagedType.IDispatch)] object pCorrelationVector);
    }

    // Class LanlaLor.TestImageGeneratorClass
    [Guid("93F995AB-112C-4602-A6F2-98699A91F1DF")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class TestImageGeneratorClass : ITestImageGenerator, TestImageGenerator {

        /// <summary>
        /// InFillType is a managed enum passed by value, so it crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void ImageFill([In, MarshalAs(UnmanagedType.IDispatch)] object InAoi, [In] FillType InFillType);
    }

    // Class LanlaLor.TextOverlayClass
    [Guid("6F1DD762-97FE-488A-8526-646EC38CF062")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class TextOverlayClass : ITextOverlay, TextOverlay, ICloneable {

        /// <summary>
        /// As with the other overlay class, the clone comes back as an IUnknown-wrapped object that
        /// callers cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppClone);
    }


    // Specify the TrackingMode constants
    public enum TrackingMode {

        /// <summary>
        /// Members are numbered implicitly: NO_TRACKER is 0 and POLYGON_TRACKER is 6.
        /// </summary>
        NO_TRACKER,

        RECT_TRACKER,

        LINE_TRACKER,

        POINT_TRACKER,

        ELLIPSE_TRACKER,

        ARC_TRACKER,

        POLYGON_TRACKER,
    }
}
