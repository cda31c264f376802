namespace LanlaLor {
    using System.Runtime.InteropServices;
    using GaldaLio;

    /// <summary>
    /// Empty by design: CoClass maps "new MibeMexVersionInfo()" onto MibeMexVersionInfoClass, and
    /// the version contract comes from GaldaLio.
    /// </summary>
    [ComImport()]
    [Guid("A2B0225C-702B-435A-B6E5-B53570F4C305")]
    [CoClass(typeof(MibeMexVersionInfoClass))]
    public interface MibeMexVersionInfo : IEZRTVersionInfo {
    }
}
