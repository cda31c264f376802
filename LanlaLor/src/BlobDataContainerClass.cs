/*
 * A creatable COM wrapper for a container of blob objects; Reset, CreateBlobData and Delete are
 * extern stubs that the runtime forwards to the native object.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("953DA494-9C4E-4D3A-884F-CA1F620A1FCF")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BlobDataContainerClass : IBlobDataContainerIC, BlobDataContainer {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Returns the new blob as a late-bound IDispatch object, so callers cast it to the
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateBlobData();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Delete([In] int index);
    }
}
