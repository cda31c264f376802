/*
 * A creatable COM wrapper for one blob object, forwarding each extern call to the native
 * implementation by its DispId.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("B7A2045B-72B9-4F38-8326-11D321659A28")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BlobDataClass : IBlobData, BlobData {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void CombineWith([In] [MarshalAs(UnmanagedType.IDispatch)] object pBlob);
        
        /// <summary>
        /// get_LineSegmentEnd and set_LineSegmentEnd share DispId 12 because they are the get and
        /// put halves of one indexed COM property, addressed by line and segment number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int get_LineSegmentEnd([In] int line, [In] int nSeg);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void set_LineSegmentEnd(
                    [In] int line, 
                    [In] int nSeg, 
                    [In] int pVal);
        
        /// <summary>
        /// Only a getter is declared for DispId 13, so the segment count per line is read-only from
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int get_SegmentsPerLine([In] int line);
    }
}
