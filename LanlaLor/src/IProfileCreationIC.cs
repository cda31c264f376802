/*
 * Declares the managed view of a COM interface on an external component, so calls made through it
 * cross into that component via the runtime's COM interop layer. Each method takes its input
 * object pInAOI as an IDispatch pointer, and all but one hand back a new IDispatch object as the
 * return value. The histogram variants also report statistics by overwriting ref double arguments,
 * while shape geometry travels as 32-bit ints. The interface holds no state, and a failing HRESULT
 * from any method surfaces as a COMException because none of them sets PreserveSig.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Casting a COM object to this interface runs QueryInterface for this Guid, so a wrong Guid
    /// shows up as an InvalidCastException at the cast rather than at a call. The flag value 4160
    /// is TypeLibTypeFlags.FDual plus FDispatchable. Early-bound calls use vtable slots after
    /// IDispatch's seven, in declaration order, and late-bound calls use the DispId values.
    /// Reordering or renumbering members breaks one path or the other.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("607E67D6-BCC6-4958-8F1E-C036E733096A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IProfileCreationIC {
        
        /// <summary>
        /// The returned IDispatch arrives as a runtime callable wrapper typed as object, so callers
        /// reach it by casting to another imported interface or through late binding. pdMin and
        /// pdMax are in/out: the caller's values are sent in and whatever the component writes
        /// replaces them. For example, passing 0 and 0 and receiving 3.0 and 250.0 leaves exactly
        /// those values in the variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax);
        
        /// <summary>
        /// Unlike the histogram methods this has no ref arguments, so its only output is the
        /// returned object; the five ints go by value and the call never changes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetLineVector([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lThickness, [System.Runtime.InteropServices.In()] int lSX, [System.Runtime.InteropServices.In()] int lSY, [System.Runtime.InteropServices.In()] int lEX, [System.Runtime.InteropServices.In()] int lEY);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetCircleVector([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lThickness, [System.Runtime.InteropServices.In()] int lCenterX, [System.Runtime.InteropServices.In()] int lCenterY, [System.Runtime.InteropServices.In()] int lRadius);
        
        /// <summary>
        /// dDelta is the only floating-point geometry argument in this interface and goes by value
        /// as an 8-byte double, while the radii lRadA and lRadB are ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetEllipseVector([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lThickness, [System.Runtime.InteropServices.In()] int lCenterX, [System.Runtime.InteropServices.In()] int lCenterY, [System.Runtime.InteropServices.In()] int lRadA, [System.Runtime.InteropServices.In()] int lRadB, [System.Runtime.InteropServices.In()] double dDelta);
        
        /// <summary>
        /// pInAOI and pMaskAOI each cross as their own interface pointer and are In only, so the
        /// caller's references are never replaced by the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetMaskedHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMaskAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax);
        
        /// <summary>
        /// Adds pdMean and pdStdDev to the in/out min/max pair, followed by four int bounds. The
        /// four ref doubles come before the ints, so a positional caller supplies all four doubles
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetEllipseHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMean, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdStdDev, [System.Runtime.InteropServices.In()] int lLeft, [System.Runtime.InteropServices.In()] int lTop, [System.Runtime.InteropServices.In()] int lRight, [System.Runtime.InteropServices.In()] int lBottom);
        
        /// <summary>
        /// The polygon arrives as two separate IDispatch objects, pXKoord and pYKoord, which the
        /// caller builds before the call. The four statistics are in/out doubles, as in
        /// GetEllipseHistogramm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetPolygoneHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMean, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdStdDev, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pXKoord, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pYKoord);
        
        /// <summary>
        /// pdMean and pdStdDev carry no In/Out attributes, but a ref double defaults to in/out
        /// marshaling, so values the component writes reach the caller just as with pdMin and
        /// pdMax. Here the four point ints come first and lThickness last, the reverse of
        /// GetLineVector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetLineHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax, ref double pdMean, ref double pdStdDev, [System.Runtime.InteropServices.In()] int lSX, [System.Runtime.InteropServices.In()] int lSY, [System.Runtime.InteropServices.In()] int lEX, [System.Runtime.InteropServices.In()] int lEY, [System.Runtime.InteropServices.In()] int lThickness);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetRectVector([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lThickness, [System.Runtime.InteropServices.In()] int lLeft, [System.Runtime.InteropServices.In()] int lTop, [System.Runtime.InteropServices.In()] int lRight, [System.Runtime.InteropServices.In()] int lBottom);
        
        /// <summary>
        /// As in GetPolygoneHistogramm the polygon comes as two coordinate objects, with lThickness
        /// placed before them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetPolygoneVector([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lThickness, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pXKoord, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pYKoord);
        
        /// <summary>
        /// This is the only method here with no return value, and it has no In attributes. Its ints
        /// go by value anyway, so any effect of the call can only land in the two passed objects or
        /// inside the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void GetPolygonePoint(int XPoint, int YPoint, int left, int top, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pXKoord_, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pYKoord_);

        /// <summary>
        /// Same argument layout as GetEllipseHistogramm; the fourth ref double is named psStdDev
        /// here but sits in the same position and is marshaled the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetRectHistogramm([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMin, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMax, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdMean, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double psStdDev, [System.Runtime.InteropServices.In()] int lLeft, [System.Runtime.InteropServices.In()] int lTop, [System.Runtime.InteropServices.In()] int lRight, [System.Runtime.InteropServices.In()] int lBottom);
    }
}
