/*
 * Declares a dual COM interface of operations on component objects. Most methods take an input
 * object and a caller-created output object as In-only IDispatch pointers, so results have to land
 * in the object the caller supplied. Scalar results come back either as an out VARIANT with an out
 * int position, or as in/out doubles. The two seam methods instead return three new objects each
 * through out parameters. Failing HRESULTs surface as COMException, and the interface keeps no
 * state of its own.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// A cast to this interface runs QueryInterface for this Guid. Flag value 4160 marks it dual
    /// and dispatchable, so both the member order (vtable slots after IDispatch's) and the DispId
    /// numbers must match the component.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.Guid("7B0638DC-90A6-44F4-8C4E-EDFC81FD1B6D")]
    public interface IProfileOperationsIC {
        
        /// <summary>
        /// lKernel goes by value as a 32-bit int. pVecOut is In only, so the component cannot hand
        /// back a different object through it: the caller creates it first and reads the result
        /// from it afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Gradient([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        /// <summary>
        /// pMax is an out VARIANT, so its managed type is whatever boxed value the marshaler builds
        /// from the VARIANT type the component chooses; a VT_R8, for example, becomes a boxed
        /// double. Callers test the type rather than casting blindly. plPos is an out int written
        /// by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void GetMax([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pMax, out int plPos);
        
        /// <summary>
        /// Mirror of GetMax with the same out VARIANT and out position pair, so the same type check
        /// applies to pMin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetMin([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pMin, out int plPos);
        
        /// <summary>
        /// Same calling shape as Gradient: an int kernel, then the input object, then the
        /// caller-created output object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Lowpass([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        /// <summary>
        /// The kernel here is a third IDispatch object instead of an int, so a caller switching
        /// from Lowpass builds a kernel object first; the order is kernel, input, output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void LinearFilter([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        /// <summary>
        /// pdPos is a double rather than the int position used by GetMax, so its type allows a
        /// fractional value. Both pdPos and pdCorrValue are in/out and overwrite the caller's
        /// variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void NormCorrelation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pTemplate, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdPos, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdCorrValue);
        
        /// <summary>
        /// Adds the two by-value ints lFrom and lTo ahead of the same out VARIANT and out position
        /// as GetMax.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void GetLocalMax([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] int lFrom, [System.Runtime.InteropServices.In()] int lTo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pMax, out int plPos);
        
        /// <summary>
        /// Same layout as GetLocalMax, with the VARIANT result named pMin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void GetLocalMin([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] int lFrom, [System.Runtime.InteropServices.In()] int lTo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pMin, out int plPos);
        
        /// <summary>
        /// Same shape as Gradient: int kernel, input object, caller-created output object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void MinMaxGradient([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void MedianProfile([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        /// <summary>
        /// threshold is an in VARIANT built from the boxed argument. Passing 5 sends VT_I4 and
        /// passing 5.0 sends VT_R8, so the C# type of the value decides what the component
        /// receives. lFlankType and lFlankDir are plain ints, and the result returns as an out
        /// VARIANT plus an out int position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void GetFlank([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] int lFlankType, [System.Runtime.InteropServices.In()] int lFlankDir, [System.Runtime.InteropServices.In()] int lFrom, [System.Runtime.InteropServices.In()] int lTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object threshold, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pVal, out int plPos);
        
        /// <summary>
        /// Unlike most methods here, the output object comes second and the range ints lFrom and
        /// lTo come last. pVecOut is still In only and must exist before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void CutProfile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut, [System.Runtime.InteropServices.In()] int lFrom, [System.Runtime.InteropServices.In()] int lTo);
        
        /// <summary>
        /// Combines both output styles: a caller-created pVecOut object plus the in/out doubles
        /// pdPos and pdCorrValue used by NormCorrelation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void NormCorrelationProfile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecTemplate, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdPos, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdCorrValue);
        
        /// <summary>
        /// The caller supplies the pKoeffVec object as an In-only interface pointer; pdChi is
        /// in/out and overwritten by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void FitPolynom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pKoeffVec, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdChi);

        /// <summary>
        /// Carries two in VARIANTs, threshold and Gradient, whose VARIANT types follow the boxed C#
        /// values as in GetFlank. They sit between the range ints and lDelta, and results come back
        /// through the out VARIANT pVal and the out int plPos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void GetExtremum([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] int lExType, [System.Runtime.InteropServices.In()] int lExDir, [System.Runtime.InteropServices.In()] int lFrom, [System.Runtime.InteropServices.In()] int lTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object threshold, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Gradient, [System.Runtime.InteropServices.In()] int lDelta, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pVal, out int plPos);
        
        /// <summary>
        /// Same int-kernel, input, caller-created-output shape as Gradient, as are EdgeDetect and
        /// EdgeDetect2 below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void MinMaxDetect([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void EdgeDetect([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void EdgeDetect2([System.Runtime.InteropServices.In()] int lKernel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecOut);
        
        /// <summary>
        /// Takes X and Y as two separate input objects where FitPolynom takes one; the coefficient
        /// object and pdChi behave the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void FitPolynomEx([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn_X, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVecIn_Y, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pKoeffVec, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double pdChi);

        /// <summary>
        /// The three results are out IDispatch parameters, so the component supplies the objects
        /// and the caller receives new wrappers. Whatever the caller's variables held before is
        /// overwritten, not filled. The four ints go by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void VerticalSeamDetection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lW_search, [System.Runtime.InteropServices.In()] int lW_smooth, [System.Runtime.InteropServices.In()] int lStart, [System.Runtime.InteropServices.In()] int lEnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecLeftEdge, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecCenter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecRightEdge);
        
        /// <summary>
        /// Same contract as VerticalSeamDetection with the outputs named top, middle and bottom;
        /// DispIds 20 and 21 keep late-bound callers apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void HorizontalSeamDetection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInAOI, [System.Runtime.InteropServices.In()] int lW_search, [System.Runtime.InteropServices.In()] int lW_smooth, [System.Runtime.InteropServices.In()] int lStart, [System.Runtime.InteropServices.In()] int lEnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecTopEdge, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecMiddle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pOutVecBottomEdge);
    }
}
