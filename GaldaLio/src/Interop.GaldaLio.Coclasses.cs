namespace GaldaLio
{
    using System.Runtime.InteropServices;

    // The coclass interfaces and event interfaces that tlbimp generates beside the classes of
    // Interop.GaldaLio.cs. A coclass interface carries its class's Guid, as 002's AOIPainter.cs does.

    [ComImport, Guid("8AF2A1B5-2B4F-4B95-BEE4-045BF14D6138"), CoClass(typeof(CPUFeaturesClass))]
    public interface CPUFeatures : ICPUFeatures
    {
    }

    [ComImport, Guid("EF554C1D-98A9-4BFC-BF8C-65CF69495621"), CoClass(typeof(MELTEFENCommonVersionInfoClass))]
    public interface MELTEFENCommonVersionInfo : IEZRTVersionInfo
    {
    }

    [ComImport, Guid("85FD062D-E714-4561-B334-F81668265119"), CoClass(typeof(MELTEFENListClass))]
    public interface MELTEFENList : IEZRTList
    {
    }

    /// <summary>
    /// Event interface of IEZRTLockEvents. It has no members: MELTEFENLockClass declares no events
    /// and nothing subscribes to ComponentLockSync.
    /// </summary>
    [ComVisible(false)]
    public interface IEZRTLockEvents_Event
    {
    }

    [ComImport, Guid("F73B88E2-ABF0-4E6C-B499-4915358C2542"), CoClass(typeof(MELTEFENLockClass))]
    public interface MELTEFENLock : IEZRTLock, IEZRTLockEvents_Event
    {
    }

    [ComImport, Guid("FED7A3B0-9579-4838-AAA7-266AAE739154"), CoClass(typeof(MELTEFENVersionInfoCollectorClass))]
    public interface MELTEFENVersionInfoCollector : IEZRTVersionInfoCollector
    {
    }

    /// <summary>
    /// Default interface of FilesystemManagementClass. Its IID is not in the tree; this one is new.
    /// </summary>
    [ComImport, Guid("6D0B2E8A-3C5F-4A61-9E2B-7F1C04D8A913"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IFilesystemManagement
    {
    }

    [ComImport, Guid("28CFD7BC-EF2B-4F0D-8F6D-2D0434707F1D"), CoClass(typeof(FilesystemManagementClass))]
    public interface FilesystemManagement : IFilesystemManagement
    {
    }
}
