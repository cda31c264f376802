/*
 * Declares a dual COM interface over an XML document held by the unmanaged object. It loads or
 * creates a document, hands out section and defect nodes as IDispatch objects, and reads or writes
 * defect, file and display data on those nodes. GetSection and CreateSection take no document
 * argument, so their results depend on the document state left by earlier calls.
 */
namespace LanlaLor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("3ADA81E4-C659-4674-A89A-153F439303EB"), TypeLibType((short) 0x1040), ComImport]
    public interface IXMLParser
    {
        /// <summary>
        /// Filename is a ref BSTR marked In only, so the interop layer does not copy changes back
        /// to the caller's string.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Load([In, MarshalAs(UnmanagedType.BStr)] ref string Filename);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Save([In, MarshalAs(UnmanagedType.BStr)] ref string Filename);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetSection([In] MELTEFENSection Section);
        /// <summary>
        /// Takes a node as an IDispatch object and returns an int count; the defect getters below
        /// address entries within such a node by an int Item.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNoDefects([In, MarshalAs(UnmanagedType.IDispatch)] object xmlNode);
        /// <summary>
        /// The four ref parameters are In and Out, so the caller's values go in and are replaced by
        /// the callee's, with the X and Y vectors coming back as IDispatch objects.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDefect([In, MarshalAs(UnmanagedType.IDispatch)] object xmlNode, [In] int Item, [In, Out] ref DefectType pDefectType, [In, Out] ref GeometricObjectType pObjType, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pVecX, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pVecY);
        /// <summary>
        /// Returns nothing, so any effect lands in the objects passed, with pXmlNode as the only
        /// node argument.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutDefect([In] DefectType DefType, [In] GeometricObjectType oType, [In, MarshalAs(UnmanagedType.IDispatch)] object vecX, [In, MarshalAs(UnmanagedType.IDispatch)] object vecY, [In, MarshalAs(UnmanagedType.IDispatch)] object pXmlNode);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateXMLDoc();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateSection([In] MELTEFENSection SecType);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutFileInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In] int lLeftOffset, [In] int lRightOffset, [In, MarshalAs(UnmanagedType.IDispatch)] object pXmlNode);
        /// <summary>
        /// Mirrors PutFileInfo's arguments, handing back the path and two int offsets through
        /// In-Out refs.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFileInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pXmlNode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pbstrFilePath, [In, Out] ref int lpLeftOffset, [In, Out] ref int lpRightOffset);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReleaseXMLDoc();
        /// <summary>
        /// Hands back three ints and a double through In-Out refs; plMode is a plain int, not an
        /// enum.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDisplayInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pXmlNode, [In, Out] ref int plMode, [In, Out] ref int plLower, [In, Out] ref int plUpper, [In, Out] ref double pdGamma);
        /// <summary>
        /// Like GetDefect, selects an entry by Item and returns its info kind and an info vector
        /// object through In-Out refs.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDefectInfo([In, MarshalAs(UnmanagedType.IDispatch)] object xmlNode, [In] int Item, [In, Out] ref DefectInfoType pDefectInfoType, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pInfoVec);
    }
}
