/*
 * Declares the COM blob-container interface and maps its construction onto BlobDataContainerClass.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("953DA494-9C4E-4D3A-884F-CA1F620A1FCF")]
    [CoClass(typeof(BlobDataContainerClass))]
    public interface BlobDataContainer : IBlobDataContainerIC {
    }
}
