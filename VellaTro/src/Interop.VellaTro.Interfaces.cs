namespace VellaTro
{
    using System.Runtime.InteropServices;

    // The interfaces that tlbimp generates beside WordImageIoClass and its event provider. Their
    // IIDs are not in the tree; these are new. The coclass interface carries the class's Guid.

    [ComImport, Guid("7A4C2D10-5E3B-4F8A-9C61-2B0D3E4F5A01"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IWordImageIo
    {
        [DispId(1)]
        void Read([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        [DispId(2)]
        void Write([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
    }

    [ComImport, Guid("7A4C2D10-5E3B-4F8A-9C61-2B0D3E4F5A02"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRecHeaderInterpreter
    {
        void SetHeaderVector([In, MarshalAs(UnmanagedType.IDispatch)] object spVec);
    }

    [ComImport, Guid("7A4C2D10-5E3B-4F8A-9C61-2B0D3E4F5A03"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWordImageIoIC
    {
        void Read([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        void Write([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.IDispatch)] object AOI);
        object Header
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }

    [ComImport, Guid("3C99A5B2-7707-11D3-830E-00500418F930"), CoClass(typeof(WordImageIoClass))]
    public interface WordImageIo : IWordImageIo
    {
    }

    /// <summary>Event interface of the AOI file events; nothing subscribes to them.</summary>
    [ComVisible(false)]
    public interface IIAOIFileIOEvents_Event
    {
    }

    internal sealed partial class IIAOIFileIOEvents_EventProvider
    {
        /// <summary>
        /// tlbimp's cleanup: no sink is ever advised here, so only the connection point is released.
        /// </summary>
        private void Finalize()
        {
            if (m_ConnectionPoint != null)
            {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
