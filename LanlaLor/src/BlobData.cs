/*
 * Declares the COM blob interface and maps its construction onto BlobDataClass.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("B7A2045B-72B9-4F38-8326-11D321659A28")]
    [CoClass(typeof(BlobDataClass))]
    public interface BlobData : IBlobData {
    }
}
