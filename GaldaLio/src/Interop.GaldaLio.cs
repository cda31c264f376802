/*
 * Declares managed bindings for a set of COM components, covering CPU feature queries, version
 * checks, a keyed list, a component lock, a version-info collector and filesystem scanning. Each
 * coclass is marked ComImport with a CLSID, and its extern InternalCall methods carry no managed
 * body, so the runtime forwards each call to the COM object. The dual interfaces further down
 * declare the same members with the same DispIds. The lock is the only component with events: the
 * COM side calls ComponentLockSync on a sink, and the sink passes the call on to a managed
 * delegate.
 */
namespace GaldaLio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The delegate mirrors the single event method, so one managed handler receives the raw
    /// LockState integer exactly as the COM source passed it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEZRTLockEvents_ComponentLockSyncEventHandler([In] int LockState);

    /// <summary>
    /// Dispatch-only event interface: the source fires it through IDispatch::Invoke by DispId, so
    /// DispId 1 must not change or events stop arriving.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, Guid("C5AC3460-7D36-4AA2-85BA-EBB2482755B7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEZRTLockEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ComponentLockSync([In] int LockState);
    }

    /// <summary>
    /// Managed object handed to the COM source as the IEZRTLockEvents implementation; it holds at
    /// most one delegate, so combining handlers has to happen in that delegate.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IEZRTLockEvents_SinkHelper : IEZRTLockEvents
    {
        /// <summary>
        /// Null means no handler; ComponentLockSync then drops the event instead of throwing.
        /// </summary>
        public IEZRTLockEvents_ComponentLockSyncEventHandler m_ComponentLockSyncDelegate;
        /// <summary>
        /// Starts at zero and nothing in this class reads or changes it, so any other value comes
        /// from whoever registers this sink.
        /// </summary>
        public int m_dwCookie;

        internal IEZRTLockEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ComponentLockSyncDelegate = null;
        }

        /// <summary>
        /// Invoked by the COM source; the parameter name differs from the interface but the call is
        /// matched by DispId, so the name does not matter.
        /// </summary>
        public void ComponentLockSync(int a)
        {
            // A single null check guards the call; because the field is public it can be cleared
            // between the check and the call, which would throw NullReferenceException on the COM
            // thread.
            if (this.m_ComponentLockSyncDelegate != null)
            {
                this.m_ComponentLockSyncDelegate(a);
            }
        }
    }
    /// <summary>
    /// Creating this class with new asks COM to build the coclass by its CLSID; the methods may be
    /// listed in any order because ClassInterfaceType.None exposes no class interface of its own.
    /// </summary>
    [Guid("8AF2A1B5-2B4F-4B95-BEE4-045BF14D6138"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class CPUFeaturesClass : ICPUFeatures, CPUFeatures
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumberOfProcessors();

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVendor([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern uint GetCacheSizeKB([In] uint ulCPU);

        /// <summary>
        /// The Supports methods return the COM int unchanged rather than a bool, so callers choose
        /// how to read the value.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Supports3DNow([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern uint GetStepping([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern uint GetLogicalPerPhysical([In] uint ulCPU);

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetExtendedFamily([In] uint ulCPU);

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SupportsSSE3([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern uint GetExtendedModel([In] uint ulCPU);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SupportsMMX([In] uint ulCPU);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int SupportsSSE([In] uint ulCPU);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetModel([In] uint ulCPU);

        /// <summary>
        /// This method and GetNumberOfProcessors take no CPU index, unlike the per-CPU queries that
        /// take ulCPU.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumberOfPhysicalCores();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern uint GetFamily([In] uint ulCPU);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SupportsSSE2([In] uint ulCPU);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SupportsHTT([In] uint ulCPU);
    }

    /// <summary>
    /// Instances are created through COM from the CLSID; Check and DependencyList must keep the
    /// same DispIds as IEZRTVersionInfo.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("EF554C1D-98A9-4BFC-BF8C-65CF69495621"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class MELTEFENCommonVersionInfoClass : IEZRTVersionInfo, MELTEFENCommonVersionInfo
    {
        /// <summary>
        /// All seven arrays are passed by reference in both directions, so the callee may replace
        /// any array the caller passed, and callers should read the arrays again after the call.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DependencyList([In, Out] ref string[] ppbstrDllPathArray, [In, Out] ref string[] ppbstrGUIDArray, [In, Out] ref bool[] ppSuccess, [In, Out] ref int[] pplongVerMajor, [In, Out] ref int[] pplongVerMinor, [In, Out] ref int[] pplongRevision, [In, Out] ref int[] pplongVerBuild);

        /// <summary>
        /// Four version parts go in as separate ints, and a bool result comes back; how they are
        /// compared is decided on the COM side.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Check([In] int lMajor, [In] int lMinor, [In] int lRevision, [In] int lBuild);
    }

    /// <summary>
    /// Exposes one indexed property, Value, as get and set methods that the runtime maps to COM
    /// property get and put.
    /// </summary>
    [Guid("85FD062D-E714-4561-B334-F81668265119"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class MELTEFENListClass : IEZRTList, MELTEFENList
    {
        /// <summary>
        /// Key is marshalled as a VARIANT, so any boxed value the marshaller can convert to a
        /// VARIANT may serve as the key, and the result comes back as a VARIANT too.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern object get_Value([In, MarshalAs(UnmanagedType.Struct)] object Key, [In] int lIndex);

        /// <summary>
        /// Shares DispId 4 with get_Value because both are accessors of the same COM property;
        /// SpecialName keeps them marked as accessor methods.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Value([In, MarshalAs(UnmanagedType.Struct)] object Key, [In] int lIndex, [In, MarshalAs(UnmanagedType.Struct)] object pValue);
    }

    /// <summary>
    /// The ComSourceInterfaces string names the event interface, ending with null characters as the
    /// format of that attribute requires; the runtime uses it to connect IEZRTLockEvents_Event
    /// subscriptions to IEZRTLockEvents_SinkHelper-style sinks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("F73B88E2-ABF0-4E6C-B499-4915358C2542"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("GaldaLio.IEZRTLockEvents\0\0")]
    public class MELTEFENLockClass : IEZRTLock, MELTEFENLock, IEZRTLockEvents_Event
    {
        /// <summary>
        /// Lock state changes are reported back through the ComponentLockSync event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void LockComponent();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockComponent();
    }

    /// <summary>
    /// Created through COM by CLSID; it offers the single collection call declared in
    /// IEZRTVersionInfoCollector.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("FED7A3B0-9579-4838-AAA7-266AAE739154")]
    public class MELTEFENVersionInfoCollectorClass : IEZRTVersionInfoCollector, MELTEFENVersionInfoCollector
    {
        /// <summary>
        /// The Guid is passed by value, and the second argument is marshalled as an IDispatch
        /// pointer, so a plain managed object is exposed to COM as an IDispatch wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void CollectVersionInfoObjects([In] Guid inVersionInfoObject, [In, MarshalAs(UnmanagedType.IDispatch)] object pInVariantVectorVersionObjs);
    }

    /// <summary>
    /// Created through COM by CLSID; the strings cross as BSTRs, and the scan result comes back as
    /// a late-bound IDispatch object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("28CFD7BC-EF2B-4F0D-8F6D-2D0434707F1D")]
    public class FilesystemManagementClass : IFilesystemManagement, FilesystemManagement
    {
        /// <summary>
        /// Returns the COM uint unchanged rather than a bool.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint DirectoryExists([In, MarshalAs(UnmanagedType.BStr)] string bstrDirectory);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void CreateCompleteDirectory([In, MarshalAs(UnmanagedType.BStr)] string bstrDirectory);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentScannedDirectory();

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SelectDirectory([In, MarshalAs(UnmanagedType.BStr)] string bstrInitialPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrInfoText);

        /// <summary>
        /// lRecursive is an int flag rather than a bool, so it is marshalled as a 4-byte integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void ScanDirectory([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In] int lRecursive);

        /// <summary>
        /// The two attribute masks are plain uints handed to COM unchanged; the result is typed as
        /// object and needs a cast or late binding to use.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetScanResult([In, MarshalAs(UnmanagedType.BStr)] string bstrWildcard, [In] uint ulRequiredAttributes, [In] uint ulForbiddenAttributes);
    }

    /// <summary>
    /// Dual interface, so the order of the members fixes their vtable slots; the DispIds run from 1
    /// to 0x11 in the same order, and the two must stay in step.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("E0CD6899-3DD0-4928-A542-32CEC4FB1BA4")]
    public interface ICPUFeatures
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        uint GetNumberOfProcessors();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        int SupportsMMX([In] uint ulCPU);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int SupportsSSE([In] uint ulCPU);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        int SupportsSSE2([In] uint ulCPU);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        uint GetFamily([In] uint ulCPU);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetModel([In] uint ulCPU);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetStepping([In] uint ulCPU);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetExtendedFamily([In] uint ulCPU);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        uint GetExtendedModel([In] uint ulCPU);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVendor([In] uint ulCPU);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName([In] uint ulCPU);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        int SupportsSSE3([In] uint ulCPU);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetCacheSizeKB([In] uint ulCPU);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        int SupportsHTT([In] uint ulCPU);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetLogicalPerPhysical([In] uint ulCPU);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        int Supports3DNow([In] uint ulCPU);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNumberOfPhysicalCores();
    }

    /// <summary>
    /// Members are listed Check first, then DependencyList, and because the interface is dual this
    /// order fixes the vtable layout.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("4C93BC2A-E1F9-45E4-8281-DC404EBBB96E")]
    public interface IEZRTVersionInfo
    {
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        bool Check([In] int lMajor, [In] int lMinor, [In] int lRevision, [In] int lBuild);
        /// <summary>
        /// Same signature as on the version-info coclass; any change must be made in both places,
        /// or the vtable call and the dispatch call will disagree.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void DependencyList([In, Out] ref string[] ppbstrDllPathArray, [In, Out] ref string[] ppbstrGUIDArray, [In, Out] ref bool[] ppSuccess, [In, Out] ref int[] pplongVerMajor, [In, Out] ref int[] pplongVerMinor, [In, Out] ref int[] pplongRevision, [In, Out] ref int[] pplongVerBuild);
    }

    /// <summary>
    /// Unlike its sibling interfaces it lacks FNonExtensible, and it only exposes read-only
    /// properties.
    /// </summary>
    [ComImport, Guid("05BC318A-8792-4EC5-A946-24EC72BADC56"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IEZRTObjectInfo
    {
        /// <summary>
        /// The property getter carries the DispId as well as the property, so a call through
        /// IDispatch reaches the same member as a call through the vtable.
        /// </summary>
        [DispId(1)]
        Guid Clsid { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        string ProgID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Dual interface behind MELTEFENListClass; the order of get_Value and set_Value fixes their
    /// vtable slots.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("CE70538C-DDAE-4069-A840-B4E06E2E9730")]
    public interface IEZRTList
    {
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        object get_Value([In, MarshalAs(UnmanagedType.Struct)] object Key, [In] int lIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_Value([In, MarshalAs(UnmanagedType.Struct)] object Key, [In] int lIndex, [In, MarshalAs(UnmanagedType.Struct)] object pValue);
    }

    /// <summary>
    /// Dual interface for the lock coclass; LockComponent must stay ahead of UnlockComponent to
    /// keep their vtable slots.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("2FF025E7-64B5-4B8A-84D9-4657BA6F7761")]
    public interface IEZRTLock
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void LockComponent();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void UnlockComponent();
    }

    /// <summary>
    /// Dual interface with a single method, so that method takes the first slot after the IDispatch
    /// methods.
    /// </summary>
    [ComImport, Guid("AA0C98F7-26E9-4137-B063-E4F7FC303D40"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IEZRTVersionInfoCollector
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void CollectVersionInfoObjects([In] Guid inVersionInfoObject, [In, MarshalAs(UnmanagedType.IDispatch)] object pInVariantVectorVersionObjs);
    }
}
