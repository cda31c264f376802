/*
 * Declares COM interop types for a task provider component and for a dispatch event interface. The
 * provider class has no managed method bodies: the runtime forwards each call to the underlying
 * COM object. The event interface describes callbacks that a managed sink can implement. Warning
 * 1591, which reports missing XML documentation, is turned off for these declarations and turned
 * back on at the end.
 */
#pragma warning disable 1591

namespace COMMONINTERFACESLib {
    
    
    /// <summary>
    /// ComImport with this Guid lets `new TaskProviderClass()` create the COM object by that class
    /// id, and FCanCreate marks it as creatable. ClassInterfaceType.None means no class interface
    /// is exposed, so callers reach the methods through the implemented interfaces. The
    /// ComSourceInterfaces string lists event source interfaces by name, separated by null
    /// characters and ended by a double null.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("19429293-5B8D-462A-A6EA-71BEC0BFD563")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("COMMONINTERFACESLib.ITaskProviderEvents\0\0")]
    public class TaskProviderClass : ITaskProvider, TaskProvider, ITaskProviderEvents_Event {
        
        /// <summary>
        /// The extern InternalCall declaration has no managed body, so the call goes to the COM
        /// object. DispId 1 is the member id used when the method is invoked late-bound through
        /// IDispatch. The argument is marshalled as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void VerifyTask([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInspectionTask);
        
        /// <summary>
        /// Same forwarding as VerifyTask, under dispatch id 2, with the task passed as an IDispatch
        /// pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void PrepareTask([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInspectionTask);
        
        /// <summary>
        /// Forwarded to the COM object under dispatch id 3. The task object is passed in as an
        /// IDispatch pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void AbortTask([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInspectionTask);
        
        /// <summary>
        /// Takes two IDispatch arguments, the task and its data, in that order. Swapping them
        /// changes what the COM side receives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void DoTask([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInspectionTask, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInspectionData);
        
        /// <summary>
        /// Both values come back as out parameters, and the runtime wraps each returned IDispatch
        /// pointer in a managed object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void ResultData([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppInspectionTask, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppResultData);
    }
    
    /// <summary>
    /// InterfaceIsIDispatch means calls on this interface go through IDispatch::Invoke by dispatch
    /// id rather than through vtable order. A sink implementing it must therefore keep these
    /// DispIds unchanged, or events are routed to the wrong method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.GuidAttribute("72644030-B742-4A9A-8CD7-7CA154C7C0B6")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IXRayEvents {
        /// <summary>
        /// The ChangeSpec value is passed in by value under dispatch id 1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void SettingsChanged([global::System.Runtime.InteropServices.In()] ChangeSpec scType);
        
        /// <summary>
        /// The flag arrives as a 16-bit short rather than a bool, so handlers must test it against
        /// zero themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void XRayRefValAdjusted([global::System.Runtime.InteropServices.In()] short isAdjusted);
        
        /// <summary>
        /// Also passed as a 16-bit short, so handlers need the same test against zero.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void XRaySwitchedOnOrOff([global::System.Runtime.InteropServices.In()] short switchedOn);
        
        /// <summary>
        /// Takes no arguments; the notification itself is the only information delivered.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void XRayFinishedWarmUp();
        
        /// <summary>
        /// The open/closed state is a 16-bit short, to be handled like the other short flags.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void ShutterOpenedOrClosed([global::System.Runtime.InteropServices.In()] short isOpen);
        
        /// <summary>
        /// Carries no argument, so no error detail arrives with this callback.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        void Error();
        
        /// <summary>
        /// Raised under dispatch id 7 with no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        void XRayInitialized();
        
        /// <summary>
        /// The status is a 32-bit integer, and its values are not interpreted by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        void StatusChanged([global::System.Runtime.InteropServices.In()] int lStatus);
    }
}
#pragma warning restore 1591
