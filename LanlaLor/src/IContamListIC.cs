/*
 * Declares the dual COM interface of a native analysis object. Its members fall into IV5_Set
 * methods, Determine methods that take image objects as IDispatch, and getters that take an int
 * index. No managed code runs behind any member. Each call crosses into COM, and because
 * PreserveSig is not set, a failing HRESULT becomes an exception. Early-bound calls use vtable
 * slots in declaration order, so members must not be reordered, even though the DispIds jump from
 * 2 to 27.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport, Guid("A6E009FE-5662-4D9E-8D51-20591184F51C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IContamListIC
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void DetermineContamAreas([In][MarshalAs(UnmanagedType.IDispatch)] object ContAoi, [In][MarshalAs(UnmanagedType.IDispatch)] object OrigAoi, [In][MarshalAs(UnmanagedType.IDispatch)] object LabelAoi);

		/// <summary>
		/// The ten arguments are positional. bInvertFlag, bDoDefects and bDoForeignMaterial are
		/// int, not bool. The thresholds and fMumPerGV are single-precision floats, so a C# double
		/// needs an explicit cast before it is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void DetermineDefectsIV5([In][MarshalAs(UnmanagedType.IDispatch)] object pDiffAoi, [In] float fMumPerGV, [In] int bInvertFlag, [In] int bDoDefects, [In] int bDoForeignMaterial, [In] int lVoidCoreMinArea, [In] float fVoidDepthThresUpper, [In] float fDefDepthThresLower, [In] float fForMatDiffThres, [In][MarshalAs(UnmanagedType.IDispatch)] object pLabelAOI);

		/// <summary>
		/// As with every indexed getter here, lIndex goes to COM with no managed range check.
		/// Return types differ from getter to getter: int for type and area, float for the depths,
		/// and double for others.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		int IV5_GetFaultType([In] int lIndex);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetFaultArea([In] int lIndex);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float IV5_GetFaultMaxDepth([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		float IV5_GetFaultMeanDepth([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		int IV5_GetFaultMinX([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		int IV5_GetFaultMaxX([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		int IV5_GetFaultMinY([In] int lIndex);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetFaultMaxY([In] int lIndex);

		/// <summary>
		/// These SwpX and SwpY getters return double, while IV5_GetMTUFaultSwpX and
		/// IV5_GetMTUFaultSwpY return int, so comparing the two sets needs a conversion.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double IV5_GetFaultSwpX([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		double IV5_GetFaultSwpY([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		int IV5_GetCALSize();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		int IV5_GetFaultID([In] int lIndex);

		/// <summary>
		/// The IsarV5DefectType argument is passed with In only, so nothing the callee changes in
		/// it comes back to the caller.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IV5_Test([In] IsarV5DefectType plDT);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetMaxVoidID([In] int lIndex);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IV5_SetNBSizeCore([In] int lNBSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void IV5_SetNBSizeHalo([In] int lNBSize);

		/// <summary>
		/// The parameter is a single byte, so a value above 255 must be narrowed with an explicit
		/// cast before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		void IV5_SetExclusionBitPattern([In] byte ucLabel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		void IV5_SetThresholdImgParams([In][MarshalAs(UnmanagedType.IDispatch)] object pIThresholdImg, [In] float fHaloRelDepth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		void IV5_SetSpecialDefectImage([In][MarshalAs(UnmanagedType.IDispatch)] object pISpecialDefectImage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		double IV5_GetFaultSpecialValue([In] int lIndex);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double IV5_GetFaultExcentricity([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		void IV5_SetEdgenessImage([In][MarshalAs(UnmanagedType.IDispatch)] object pIEdgeImage);

		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double IV5_GetFaultEdgeness([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		void IV5_SetMagicNumberParameters([In][MarshalAs(UnmanagedType.IDispatch)] object pICalibratedRefImage, [In][MarshalAs(UnmanagedType.IDispatch)] object pICalibratedRegdImage, [In] int lMinSize, [In] int lMaxSearchRange);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		double IV5_GetFaultMagicNumber([In] int lIndex);

		/// <summary>
		/// This takes both the original and the difference image as IDispatch. DetermineDefectsIV5
		/// instead takes a difference image, a label image and numeric settings.
		/// </summary>
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IV5_DetermineDefectsMTU([In][MarshalAs(UnmanagedType.IDispatch)] object pOrigAOI, [In][MarshalAs(UnmanagedType.IDispatch)] object pDiffAoi);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		int IV5_GetMTUFaultType([In] int lIndex);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetMTUFaultID([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		int IV5_GetMTUFaultMinX([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		int IV5_GetMTUFaultMaxX([In] int lIndex);

		[DispId(58)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetMTUFaultMinY([In] int lIndex);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetMTUFaultMaxY([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		int IV5_GetMTUFaultSwpX([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		int IV5_GetMTUFaultSwpY([In] int lIndex);

		/// <summary>
		/// The MTU diameter is returned as double, while IV5_GetMTUFaultSize returns int.
		/// </summary>
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double IV5_GetMTUFaultDiameter([In] int lIndex);

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IV5_GetMTUFaultSize([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		int IV5_GetNumberOfMTUFaults();

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IV5_SetFDCLinearFactor([In] double dFDCLinearFactor_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		void IV5_SetFDCApplyOnThreshold([In] int lFDCApplyOnThreshold_);

		/// <summary>
		/// plNbrImages is in/out: the caller's value goes to the object, and the value the object
		/// leaves is copied back alongside the returned IDispatch object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object IV5_GetDebugImagesMTU([In][Out] ref int plNbrImages);

		/// <summary>
		/// As the last member declared, this method occupies the final vtable slot; inserting a
		/// member above it would shift this slot and every later one.
		/// </summary>
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double IV5_GetDiameter([In] int lIndex);
	}
}
