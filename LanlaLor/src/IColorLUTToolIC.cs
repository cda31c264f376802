/*
 * Declares the dual COM interface through which managed code creates, configures, queries, loads,
 * saves and links a native lookup-table tool. No managed code runs behind any member: each call
 * goes straight to the COM object. Because PreserveSig is not set, a failing HRESULT is thrown as
 * an exception. Early-bound calls use vtable slots in declaration order, so the members must keep
 * this order even though the DispIds skip numbers such as 7, 8, 13 and 14.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[ComImport, Guid("288D73C9-E0F0-49A1-9043-B08AE16B3536"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IColorLUTToolIC
	{
		/// <summary>
		/// hParent_ is passed as a 32-bit int rather than IntPtr, and caption_ is marshaled as a
		/// BSTR.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Create([In] int hParent_, [In][MarshalAs(UnmanagedType.BStr)] string caption_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void InvertLut();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void GeneratePreDefColLUT([In] int nNumber_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetCurrentPalette();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void SelectOrigPalette();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Init([In][MarshalAs(UnmanagedType.IDispatch)] object pInitPalette, [In][MarshalAs(UnmanagedType.IDispatch)] object pConvertAOI_);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLUTRange([In] double LowerRange, [In] double UpperRange);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLUT([In] double Lower, [In] double Upper);

		/// <summary>
		/// Both bounds are ref doubles marked In and Out, so C# requires initialized variables, and
		/// the object's values are written back into them after the call.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLUT([In][Out] ref double pdLower_, [In][Out] ref double pdUpper_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void GetLUTRange([In][Out] ref double pdLower_, [In][Out] ref double pdUpper_);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLUTPoints([In][MarshalAs(UnmanagedType.IDispatch)] object pVecX, [In][MarshalAs(UnmanagedType.IDispatch)] object pVecY);

		/// <summary>
		/// Both vectors come back as out IDispatch objects, so the caller supplies no starting
		/// values; SetLUTPoints takes the same two kinds of object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void GetLUTPoints([MarshalAs(UnmanagedType.IDispatch)] out object ppVecX, [MarshalAs(UnmanagedType.IDispatch)] out object ppVecY);

		/// <summary>
		/// The color goes over as a raw int, with no managed conversion.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HighlightRange([In] double dLower, [In] double dUpper, [In] int rgbColor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void MaskRange([In] double dLower, [In] double dUpper, [In] int rgbColor);

		[DispId(22)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetObjectWin();

		/// <summary>
		/// The filename is a ref BSTR marked In and Out, so whatever string the object leaves in it
		/// is copied back into the caller's variable.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadColorLUT([In][MarshalAs(UnmanagedType.BStr)][Out] ref string pFilename_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void SaveColorLUT([In][MarshalAs(UnmanagedType.BStr)][Out] ref string pFilename_);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(25)]
		object GetOutIndexVector();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void AdviseColorLUTTool([In][MarshalAs(UnmanagedType.IDispatch)] object pDispOfOther);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void UnAdviseColorLUTTool([In][MarshalAs(UnmanagedType.IDispatch)] object pDispOfOther);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoAutoScale();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void UnAdviseEveryColorLUTTool();

		/// <summary>
		/// This returns int rather than bool, so no Boolean marshaling takes place; BEnabled below
		/// is likewise a plain int.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsAlreadyAdvised([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void PutEnableInternalDataChangedCP([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] int BEnabled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		int GetEnableInternalDataChangedCP([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);
	}
}
