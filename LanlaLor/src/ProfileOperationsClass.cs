/*
 * Wraps a COM coclass that implements four interfaces, so a single instance serves the profile
 * methods with dispatch ids 1 to 21 and the spline and fit methods declared after them. Every
 * method is an extern InternalCall, so the runtime forwards the call to the COM object and applies
 * the marshaling each signature names. Vectors cross as IDispatch objects, single values of open
 * type come back as VARIANTs unpacked into object, and ref double parameters carry a value in and
 * take the updated value back. Where an output vector is an [In] argument of a void method, the
 * caller creates it and any result must land in that object.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Class LanlaLor.ProfileOperationsClass
    [Guid("7422180D-6755-4361-B387-80B470F4B394")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class ProfileOperationsClass : IProfileOperationsIC, ProfileOperations, ISplineInterpolation, IMqtLevFit {

        /// <summary>
        /// The kernel is a by-value int. Both vectors belong to the caller, and pVecOut is [In]
        /// only, so the call can change the object but cannot replace the reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Gradient([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// pMax is marshaled as a VARIANT, so its managed type follows whatever VARIANT type the
        /// COM side sets, and callers convert it before use. plPos comes back as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void GetMax([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [MarshalAs(UnmanagedType.Struct)] out object pMax, out int plPos);

        /// <summary>
        /// Same shape as GetMax, with the minimum returned through the VARIANT out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void GetMin([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [MarshalAs(UnmanagedType.Struct)] out object pMin, out int plPos);

        /// <summary>
        /// Same kernel, input and output shape as Gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Lowpass([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// The kernel is itself a vector object here, not an int size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void LinearFilter([In, MarshalAs(UnmanagedType.IDispatch)] object pVecKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// pdPos and pdCorrValue are ref, so the caller must initialize them before the call, and
        /// whatever the COM side writes back replaces them afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void NormCorrelation([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pTemplate, [In, Out] ref double pdPos, [In, Out] ref double pdCorrValue);

        /// <summary>
        /// lFrom and lTo are by-value int bounds passed alongside the vector. The result returns
        /// through a VARIANT and an int, as in GetMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void GetLocalMax([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In] int lFrom, [In] int lTo, [MarshalAs(UnmanagedType.Struct)] out object pMax, out int plPos);

        /// <summary>
        /// Mirrors GetLocalMax, returning the minimum value and its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void GetLocalMin([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In] int lFrom, [In] int lTo, [MarshalAs(UnmanagedType.Struct)] out object pMin, out int plPos);

        /// <summary>
        /// Same kernel, input and output shape as Gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void MinMaxGradient([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// Same kernel, input and output shape as Gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void MedianProfile([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// threshold travels in as a VARIANT, so any value the marshaler can wrap in one may be
        /// passed. The found value and position come back as in GetMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void GetFlank([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In] int lFlankType, [In] int lFlankDir, [In] int lFrom, [In] int lTo, [In, MarshalAs(UnmanagedType.Struct)] object threshold, [MarshalAs(UnmanagedType.Struct)] out object pVal, out int plPos);

        /// <summary>
        /// Unlike GetLocalMax, the range ints follow both vectors, so argument order matters when
        /// calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void CutProfile([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut, [In] int lFrom, [In] int lTo);

        /// <summary>
        /// Combines a caller-supplied output vector with the two ref doubles of NormCorrelation, so
        /// the caller must initialize both doubles first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void NormCorrelationProfile([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecTemplate, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut, [In, Out] ref double pdPos, [In, Out] ref double pdCorrValue);

        /// <summary>
        /// The coefficient vector is supplied by the caller. pdChi is ref, so it needs an initial
        /// value and receives the COM side's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void FitPolynom([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pKoeffVec, [In, Out] ref double pdChi);

        /// <summary>
        /// threshold and Gradient are both VARIANT inputs, and lDelta is a by-value int. Value and
        /// position come back as in GetMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void GetExtremum([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In] int lExType, [In] int lExDir, [In] int lFrom, [In] int lTo, [In, MarshalAs(UnmanagedType.Struct)] object threshold, [In, MarshalAs(UnmanagedType.Struct)] object Gradient, [In] int lDelta, [MarshalAs(UnmanagedType.Struct)] out object pVal, out int plPos);

        /// <summary>
        /// Same kernel, input and output shape as Gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void MinMaxDetect([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// Same kernel, input and output shape as Gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void EdgeDetect([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// Same signature as EdgeDetect, under a separate dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void EdgeDetect2([In] int lKernel, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecOut);

        /// <summary>
        /// Takes separate X and Y vectors, where FitPolynom takes a single input vector. The
        /// coefficient vector and pdChi work as in FitPolynom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void FitPolynomEx([In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn_X, [In, MarshalAs(UnmanagedType.IDispatch)] object pVecIn_Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pKoeffVec, [In, Out] ref double pdChi);
        
        /// <summary>
        /// The three result vectors are out parameters, so the COM side creates them and the caller
        /// passes no objects. All four ints are by-value inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void VerticalSeamDetection(
            [In, MarshalAs(UnmanagedType.IDispatch)]    object pInAOI,
            [In]                                        int lW_search,
            [In]                                        int lW_smooth,
            [In]                                        int lStart,
            [In]                                        int lEnd,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecLeftEdge,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecCenter,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecRightEdge);

        /// <summary>
        /// Same shape as VerticalSeamDetection, returning three new vectors through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void HorizontalSeamDetection(
            [In, MarshalAs(UnmanagedType.IDispatch)]    object pInAOI,
            [In]                                        int lW_search,
            [In]                                        int lW_smooth,
            [In]                                        int lStart,
            [In]                                        int lEnd,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecTopEdge,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecMiddle,
            [Out, MarshalAs(UnmanagedType.IDispatch)]   out object pOutVecBottomEdge);


        // ISplineInterpolation methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNodes(
            [In, MarshalAs(UnmanagedType.IDispatch)]       object pInDoubleVectorX,
            [In, MarshalAs(UnmanagedType.IDispatch)]       object pInDoubleVectorY);

        /// <summary>
        /// These interface methods carry no DispId. The two boundary doubles have no [In], but they
        /// are passed by value, so they only flow in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNodesWithBoundaryConditions(
            [In, MarshalAs(UnmanagedType.IDispatch)]       object pInDoubleVectorX,
            [In, MarshalAs(UnmanagedType.IDispatch)]       object pInDoubleVectorY,
            double dInBoundaryConditionStart,
            double dInBoundaryConditionEnd);

        /// <summary>
        /// Returns a plain double directly; no VARIANT unpacking is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetValueY(
            [In]    double dInXValue);

        /// <summary>
        /// Both output vectors are [In] references, so the caller must create them before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSamplingVectors(
            [In]                                            double dInXStart,
            [In]                                            double dInXEnd,
            [In]                                            int lInSamples,
            [In, MarshalAs(UnmanagedType.IDispatch)]        object pOutDoubleXVector,
            [In, MarshalAs(UnmanagedType.IDispatch)]        object pOutDoubleYVector);

        /// <summary>
        /// Unlike GetSamplingVectors, the result object is created on the COM side and returned as
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetSamplingVector(
            [In]                                            double dInXStart,
            [In]                                            double dInXEnd,
            [In]                                            int lInSamples);

        /// <summary>
        /// lInN is a by-value int and the result is a plain double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetDerivation(
            [In]                                double dInX,
            [In]                                int lInN);


        // IMqtLevFit methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetData(
                [In, MarshalAs(UnmanagedType.IDispatch)]    object pInXDoubleVector,
                [In, MarshalAs(UnmanagedType.IDispatch)]    object pInYDoubleVector,
                int lSumFits);

        /// <summary>
        /// The returned IDispatch object is created by the COM side. Both limits are by-value
        /// inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object RunFit(
                [In]    int lMaxIterations,
                [In]    double dMinDiffChisq);

        /// <summary>
        /// dMinX and dMaxX have no attributes but are by-value doubles. The two result vectors are
        /// out parameters, so the COM side creates them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInverseSamplingVector(
                [In]    double dStartY,
                [In]    double dStopY,
                [In]    int lSamples,
                double dMinX,
                double dMaxX,
                [Out, MarshalAs(UnmanagedType.IDispatch)]    out object ppOutDoubleSamplingVectorX,
                [Out, MarshalAs(UnmanagedType.IDispatch)]    out object ppOutDoubleSamplingVectorY);

        /// <summary>
        /// Same as GetInverseSamplingVector, but it takes a caller-supplied parameters vector as
        /// its first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInverseSamplingVectorOf(
                [In, MarshalAs(UnmanagedType.IDispatch)]    object pInParametersVector,
                [In]    double dStartY,
                [In]    double dStopY,
                [In]    int lSamples,
                double dMinX,
                double dMaxX,
                [Out, MarshalAs(UnmanagedType.IDispatch)]    out object ppOutDoubleSamplingVectorX,
                [Out, MarshalAs(UnmanagedType.IDispatch)]    out object ppOutDoubleSamplingVectorY);
    }
}
