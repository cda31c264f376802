/*
 * Adds to rights persistence a settable file name and read-only metadata for the file.
 */
using System.IO;

namespace XRayOfficeCore.AccessManagement
{
    internal interface IRightsPersistatorFile : IRightsPersistator
    {
        string FileName { get; set; }

        FileInfo Info { get; }
    }
}
