/*
 * Binds a managed class to the COM object registered under the same GUID as the AOIPainter
 * interface, so constructing it creates that native object. Every method is an extern InternalCall
 * stub: the runtime forwards each call to the COM object, and the DispId values identify the
 * members for late-bound callers. The class declares no fields, so any drawing state lives on the
 * native side, not in managed code.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None exposes only the implemented interfaces to COM, and FCanCreate marks the
    /// coclass as creatable.
    /// </summary>
    [ComImport()]
    [Guid("1B8E39BF-9793-4389-9ACD-D2763978BD5B")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AOIPainterClass : IAOIPainter, AOIPainter {
        
        /// <summary>
        /// The gray value is a double, and ulFilled is a uint flag that goes unchanged to the
        /// native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void DrawCircle(
                    [In] int lX, 
                    [In] int lY, 
                    [In] int lRadius, 
                    [In] double dGrayValue, 
                    [In] uint ulFilled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void DrawEllipse(
                    [In] int lX, 
                    [In] int lY, 
                    [In] int lRadiusX, 
                    [In] int lRadiusY, 
                    [In] double dGrayValue, 
                    [In] uint ulFilled);
        
        /// <summary>
        /// The rectangle is given by two corners, left/upper and right/lower, not by a center and
        /// radius like the circle and ellipse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void DrawRect(
                    [In] int lLeftX, 
                    [In] int lUpperY, 
                    [In] int lRightX, 
                    [In] int lLowerY, 
                    [In] double dGrayValue, 
                    [In] uint ulFilled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void DrawLine(
                    [In] int lStartX, 
                    [In] int lStartY, 
                    [In] int lEndX, 
                    [In] int lEndY, 
                    [In] double dGrayValue);
        
        /// <summary>
        /// Unlike DrawLine, this also takes a thickness and names its value parameter dValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void DrawLineEx(
                    [In] int lX1, 
                    [In] int lY1, 
                    [In] int lX2, 
                    [In] int lY2, 
                    [In] int lThickness, 
                    [In] double dValue);
    }
}
