/*
 * Declares the managed side of a COM type library: a creatable coclass whose extern methods are
 * forwarded by the runtime to a native XML parser object, plus structs laid out to match Windows
 * FILETIME, 64-bit integers and storage statistics. Node parameters take IDispatch objects like
 * those returned by Load, GetSection and CreateSection, so callers pass those nodes back into the
 * defect, file-info and display getters and setters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace LanlaLor
{
	/// <summary>
	/// Because of ComImport, constructing this class asks COM to create the object registered under
	/// this GUID. Every method has no managed body and is routed to that object, and
	/// ClassInterfaceType.None stops the runtime from generating a class interface.
	/// </summary>
	[Guid("A8BBC042-B0BE-46AB-83B6-AC2A360A930B")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class XMLParserClass : IXMLParser, XMLParser
	{
		/// <summary>
		/// Filename is passed by reference as a BSTR but marked In only, so any change the server
		/// makes to it is not copied back to the caller.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object Load([MarshalAs(UnmanagedType.BStr)][In] ref string Filename);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object Save([MarshalAs(UnmanagedType.BStr)][In] ref string Filename);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetSection([In] MELTEFENSection Section);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNoDefects([MarshalAs(UnmanagedType.IDispatch)][In] object xmlNode);

		/// <summary>
		/// Item selects a defect under xmlNode. The four ref arguments are outputs filled by the
		/// server, with the X and Y vectors returned as IDispatch objects.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDefect([MarshalAs(UnmanagedType.IDispatch)][In] object xmlNode, [In] int Item, [In][Out] ref DefectType pDefectType, [In][Out] ref GeometricObjectType pObjType, [In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object pVecX, [In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object pVecY);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutDefect([In] DefectType DefType, [In] GeometricObjectType oType, [MarshalAs(UnmanagedType.IDispatch)][In] object vecX, [MarshalAs(UnmanagedType.IDispatch)][In] object vecY, [MarshalAs(UnmanagedType.IDispatch)][In] object pXmlNode);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object CreateXMLDoc();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object CreateSection([In] MELTEFENSection SecType);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutFileInfo([MarshalAs(UnmanagedType.BStr)][In] string bstrFilePath, [In] int lLeftOffset, [In] int lRightOffset, [MarshalAs(UnmanagedType.IDispatch)][In] object pXmlNode);

		/// <summary>
		/// The path and both offsets are [In][Out], so the values the server writes replace the
		/// caller's variables.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFileInfo([MarshalAs(UnmanagedType.IDispatch)][In] object pXmlNode, [MarshalAs(UnmanagedType.BStr)][In][Out] ref string pbstrFilePath, [In][Out] ref int lpLeftOffset, [In][Out] ref int lpRightOffset);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReleaseXMLDoc();

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDisplayInfo([MarshalAs(UnmanagedType.IDispatch)][In] object pXmlNode, [In][Out] ref int plMode, [In][Out] ref int plLower, [In][Out] ref int plUpper, [In][Out] ref double pdGamma);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDefectInfo([MarshalAs(UnmanagedType.IDispatch)][In] object xmlNode, [In] int Item, [In][Out] ref DefectInfoType pDefectInfoType, [In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object pInfoVec);
	}

	/// <summary>
	/// Pack 4 keeps the two 32-bit halves adjacent, as in the Windows layout. The full value is
	/// (dwHighDateTime &lt;&lt; 32) | dwLowDateTime, counting 100-nanosecond ticks since 1601, so
	/// high 1 and low 0 gives 4294967296 ticks.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct _FILETIME
	{
		public uint dwLowDateTime;
		public uint dwHighDateTime;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct _LARGE_INTEGER
	{
		public long QuadPart;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct _ULARGE_INTEGER
	{
		public ulong QuadPart;
	}

	/// <summary>
	/// The members get the implicit values 0 and 1.
	/// </summary>
	public enum __MIDL___MIDL_itf_MibeMex_0352_0001
	{
		E_ON_MOUSE_ACTIVATED,
		E_EVENT_METHODS_MAX_COUNT
	}
	/// <summary>
	/// Matches the Windows STATSTG layout filled by IStream.Stat. pwcsName is marshaled as a
	/// pointer to a UTF-16 string, and cbSize holds the size in bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct tagSTATSTG
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pwcsName;
		public uint Type;
		public _ULARGE_INTEGER cbSize;
		public _FILETIME mtime;
		public _FILETIME ctime;
		public _FILETIME atime;
		public uint grfMode;
		public uint grfLocksSupported;
		public Guid clsid;
		public uint grfStateBits;
		public uint reserved;
	}
}
