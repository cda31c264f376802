/*
 * Declares the COM statistics interface and maps its construction onto AOIStatClass.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("0F470C21-17CA-406C-8ACA-9C7B2AECF019")]
    [CoClass(typeof(AOIStatClass))]
    public interface AOIStat : IAOIStatIC {
    }
}
