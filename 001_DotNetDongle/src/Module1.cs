/*
 * Declares imports for C runtime helpers, stream and string helpers, pugixml document calls and
 * the HASP key API, and gives managed bodies for module startup, shutdown, locking and small
 * native-layout helpers. Startup and shutdown share the fixed-address static fields below, the
 * value gg that RunManagedEntry increments and both exit paths decrement, and ExitGuard, which
 * lets the app-domain exit work run at most once. A support block keeps a GCHandle in its first
 * four bytes, and that handle's target string is the message reported if startup fails, so
 * AllocHandle must run before SetHandleMessage or GetHandleMessage, and FreeHandle last. The
 * dongle wrappers take a session handle from the first field of a Hasp object, call the matching
 * HASP function and pass its status code to tf. The remaining helpers read and write fixed byte
 * offsets inside list, iterator and node records.
 */
using Microsoft.VisualC;
using pugi;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this field at one address for the module's lifetime, so native
    /// code may hold a pointer to it. OnAppDomainExit swaps it to 1 with Interlocked.Exchange, so
    /// only the first caller that sees 0 runs the exit work; ResetExitGuard sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuard;

    /// <summary>
    /// Progress marker for startup; in this code it is only written, by ResetStartupProgress, which
    /// sets it to None.
    /// </summary>
    [FixedAddressValueType]
    internal static NativeRuntime.Progress.State StartupProgress;

    /// <summary>
    /// Only written in this code, by ResetShutdownStarted, which clears it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ShutdownStarted;

    /// <summary>
    /// Progress marker for thread setup; only reset to None here, by ResetThreadProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static NativeRuntime.Progress.State ThreadProgress;

    /// <summary>
    /// OnAppDomainExit does nothing while this is 0. ResetExitRequested is the only writer in this
    /// code, and it writes 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitRequested;

    /// <summary>
    /// Progress marker for app-domain setup; only reset to None here, by ResetDomainProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static NativeRuntime.Progress.State DomainProgress;

    /// <summary>
    /// Progress marker for module setup; only reset to None here, by ResetModuleProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static NativeRuntime.Progress.State ModuleProgress;

    /// <summary>
    /// Set to 32 by _initatexit_app_domain when it allocates the 128-byte app-domain exit list.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Encoded start of the app-domain exit list. _initatexit_app_domain stores the value from
    /// _encode_pointer here, so it must go through _decode_pointer before use.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Encoded end of the app-domain exit list. It starts equal to the begin pointer, so the list
    /// starts with no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value. GetManagedValue turns it back into a handle when it is non-null, and
    /// SetManagedValue and EnsureManagedValue clear it before calling qu.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ManagedHandle;

    /// <summary>
    /// Nesting count for EnsureManagedValue and the ExitLockScope methods. It is reset to 0 only
    /// when a new object is made, and qw is called when it drops back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// Encodes a pointer before it is stored; _initatexit_m and _initatexit_app_domain store
    /// exit-list pointers only in this encoded form.
    /// </summary>
    [DllImport("MSVCR80.dll", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    /// <summary>
    /// Reverses _encode_pointer; an encoded value has to pass through this before it can be
    /// dereferenced.
    /// </summary>
    [DllImport("MSVCR80.dll", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("MSVCR80.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// The imports from here on carry no bodies and run as native code; each of them is only
    /// declared in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReportFatalError(string p0, Exception p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReportMessage(string p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReleaseCrtState();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReportNestedError(Exception p0, Exception p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void RegisterUnloadHandler(EventHandler p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void terminate();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern uint GetTextLength(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CompareCounters(int* p0, int* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int GetCrtState();

    /// <summary>
    /// The stream helpers from here to PutBufferChars take native stream, buffer and sentry
    /// pointers; the this-pointer is the first argument because of the ThisCall convention.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CheckStream(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int GetStreamFlags(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int StreamWidth(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int StreamWidth(std.ios_base* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void DestroyStringStream(std.ce* p0);

    /// <summary>
    /// The three ConstructResource overloads build a native text resource in place at p0: empty,
    /// from a character string, or copied from another resource. Each returns p0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* ConstructResource(std.ResourceHandle* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* ConstructResource(std.ResourceHandle* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* ConstructResource(std.ResourceHandle* p0, std.ResourceHandle* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void DestroyResource(std.ResourceHandle* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* AssignResource(std.ResourceHandle* p0, std.ResourceHandle* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* AssignResource(std.ResourceHandle* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* AppendResource(std.ResourceHandle* p0, std.ResourceHandle* p1);

    /// <summary>
    /// Returns the character data of a native text resource. The logic_error, runtime_error and
    /// Hasp helpers below use it to read text stored at fixed offsets.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern sbyte* GetResourceText(std.ResourceHandle* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void SetStreamState(std.cp* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.cg* GetStreamBuffer(std.cp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.cr* WriteUnsigned(std.cr* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.cr* WriteNumber(std.cr* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.cr* FlushStream(std.cr* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ce* ConstructStringStream(std.ce* p0, int p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.ResourceHandle* GetStringStreamText(std.ce* p0, std.ResourceHandle* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.CopyableRecord* CopyRecord(std.CopyableRecord* p0, std.CopyableRecord* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int PutBufferChar(std.cg* p0, sbyte p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void LockBuffer(std.cg* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern sbyte GetFillChar(std.cp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.CopyableBlock* CopyBlock(std.CopyableBlock* p0, std.CopyableBlock* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void UnlockBuffer(std.cg* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.cr* GetTiedStream(std.cp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void FinishOutput(std.cr* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int PutBufferChars(std.cg* p0, sbyte* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int _purecall();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern sbyte* GetExceptionText(std.exception* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool HasPendingException();

    /// <summary>
    /// The pugixml imports from here to ConstructDocument take the this-pointer first and often a
    /// caller-owned result slot second, which they fill and return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xpath_node* NodeSetBegin(xpath_node_set* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xpath_node* NodeSetEnd(xpath_node_set* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyNodeSet(xpath_node_set* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xpath_node_set* SelectNodes(xml_node* p0, xpath_node_set* p1, sbyte* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int ParseInt(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xpath_node* SelectSingleNode(xml_node* p0, xpath_node* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_node* GetXPathNode(xpath_node* p0, xml_node* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_attribute* GetAttribute(xml_node* p0, xml_attribute* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetAttributeValue(xml_attribute* p0);

    /// <summary>
    /// Every HASP import except hasp_free returns a hasp_error_codes status, which the dongle
    /// wrappers below pass on to tf.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_get_sessioninfo(uint p0, sbyte* p1, sbyte** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_get_info(sbyte* p0, sbyte* p1, void* p2, sbyte** p3);

    /// <summary>
    /// Releases a text buffer returned through the info out-parameter of hasp_get_info or
    /// hasp_get_sessioninfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void hasp_free(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_get_version(uint* p0, uint* p1, uint* p2, uint* p3, void* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_hasptime_to_datetime(ulong p0, uint* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_datetime_to_hasptime(uint p0, uint p1, uint p2, uint p3, uint p4, uint p5, ulong* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_get_rtc(uint p0, ulong* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_get_size(uint p0, uint p1, uint* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_decrypt(uint p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_encrypt(uint p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_write(uint p0, uint p1, uint p2, uint p3, void* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_read(uint p0, uint p1, uint p2, uint p3, void* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern hasp_error_codes hasp_logout(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SaveDocument(xml_document* p0, xml_writer* p1, sbyte* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_writer_stream* ConstructStreamWriter(xml_writer_stream* p0, std.cr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SaveDocumentFile(xml_document* p0, sbyte* p1, sbyte* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetNodeText(xml_node* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_node* AppendNodeCopy(xml_node* p0, xml_node* p1, xml_node* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_attribute* AppendAttribute(xml_node* p0, xml_attribute* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SetAttributeValue(xml_attribute* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SetNodeName(xml_node* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_node* GetChild(xml_node* p0, xml_node* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_node* AppendChild(xml_node* p0, xml_node* p1, xml_node_type p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_parse_result* LoadDocument(xml_document* p0, xml_parse_result* p1, sbyte* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyDocument(xml_document* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe xml_document* ConstructDocument(xml_document* p0);

    /// <summary>
    /// Logs in to a key feature. The fourth argument receives the session handle that the other
    /// HASP calls take as their first argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hasp_error_codes hasp_login_scope(uint p0, sbyte* p1, void* p2, uint* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void* AllocateMemory(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void* @new(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.exception* ConstructException(std.exception* p0, std.exception* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.exception* ConstructException(std.exception* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void FreeMemory(void* p0);

    /// <summary>
    /// Native release of memory. DisposeDongle and DeallocateNode call it to free objects and list
    /// nodes.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void delete(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void DestroyException(std.exception* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern std.exception* ConstructException(std.exception* p0, sbyte** p1);

    /// <summary>
    /// True once a DllMain reason has been recorded, meaning any value other than uint.MaxValue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttached()
    {
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// True only while the recorded DllMain reason is 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainAttach()
    {
        return __native_dllmain_reason == 1u;
    }

    /// <summary>
    /// True only while the recorded DllMain reason is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainDetach()
    {
        return __native_dllmain_reason == 0u;
    }

    /// <summary>
    /// True when the vcclrit reason holds any value other than uint.MaxValue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritAttached()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// Returns true if no DllMain reason is recorded or a vcclrit reason is set. Otherwise it is
    /// true only when the reason is neither 1 nor 0. Example: reason 1 with vcclrit at
    /// uint.MaxValue gives false, and reason 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupPending()
    {
        if (__native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Accepts any cookie and returns 0. The KeepAlive call on a boxed constant has no effect on
    /// the result.
    /// </summary>
    internal unsafe static int NoOpCookieCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when pm() holds and gd is false, or when pn() holds, gf is false and the native startup
    /// state is still __uninitialized. Any other mix gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunStartup()
    {
        if ((pm() && !gd) || (pn() && !gf && __native_startup_state == __enative_startup_state.__uninitialized))
            return true;
        return false;
    }

    /// <summary>
    /// Reports the static flag ge as it stands, with no side effects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsManagedReady()
    {
        return ge;
    }

    internal static void ResetExitRequested()
    {
        ExitRequested = 0;
    }

    internal static void ResetExitGuard()
    {
        ExitGuard = 0;
    }

    internal static void ResetShutdownStarted()
    {
        ShutdownStarted = false;
    }

    internal static void ResetDomainProgress()
    {
        DomainProgress = NativeRuntime.Progress.State.None;
    }

    internal static void ResetThreadProgress()
    {
        ThreadProgress = NativeRuntime.Progress.State.None;
    }

    internal static void ResetModuleProgress()
    {
        ModuleProgress = NativeRuntime.Progress.State.None;
    }

    internal static void ResetStartupProgress()
    {
        StartupProgress = NativeRuntime.Progress.State.None;
    }

    /// <summary>
    /// Stores the app-domain failure text in the block's handle before calling pq, so a later
    /// GetHandleMessage on the same block returns this message.
    /// </summary>
    internal unsafe static void InitAppDomainFailed(NativeRuntime.LanguageSupport* t)
    {
        SetHandleMessage((ManagedHandleBlock*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        pq();
    }

    /// <summary>
    /// Stores the unload-registration failure text first, so that if registering OnAppDomainExit
    /// fails, the message that can be read from the block names this step.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEventsFailed(NativeRuntime.LanguageSupport* t)
    {
        SetHandleMessage((ManagedHandleBlock*)t, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(OnAppDomainExit);
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears gd. Only when go is set does it call _cexit, move the native
    /// startup state back to __uninitialized and clear go, so a later startup check sees the module
    /// as uninitialized again. gf is cleared in both cases, and the result is always 0.
    /// </summary>
    internal unsafe static int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        gd = false;
        if (go)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            go = false;
        }
        gf = false;
        return 0;
    }

    /// <summary>
    /// The CER attributes let this handler be prepared in advance so it can run during unload. With
    /// ExitRequested at 0 or ExitGuard already 1 it returns at once. Otherwise it decrements gg,
    /// runs _app_exit_callback, and calls qh only if that decrement reached 0.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainExit(object source, EventArgs arguments)
    {
        if (ExitRequested != 0 && Interlocked.Exchange(ref ExitGuard, 1) == 0)
        {
            // The zero test is taken at the moment of the decrement, before the callback runs, so
            // a callback that changes gg does not affect whether qh runs.
            bool flag = Interlocked.Decrement(ref gg) == 0;
            _app_exit_callback();
            if (flag)
            {
                qh();
            }
        }
    }

    /// <summary>
    /// Undoes the increment made in RunManagedEntry on a failed startup: it decrements gg, runs the
    /// app exit callback, and calls qh when the count reached 0. Any exception thrown here goes to
    /// ReportNestedError together with the original startup exception, so neither one is lost.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void HandleExitFailure(NativeRuntime.LanguageSupport* t, Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref gg) == 0;
            RunAppExitCallback();
            if (flag)
            {
                qh();
            }
        }
        catch (Exception ex)
        {
            ReportNestedError(innerException, ex);
        }
        catch
        {
            ReportNestedError(innerException, null);
        }
    }

    /// <summary>
    /// Startup entry for a support block. It sets a generic failure message, increments gg, then
    /// calls qe. On any failure it rolls back through HandleExitFailure, but only if the increment
    /// happened, and then reports the message held in the block at that point.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void RunManagedEntry(NativeRuntime.LanguageSupport* t)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleMessage((ManagedHandleBlock*)t, "The C++ module failed to load.\n");
            // The increment and the flag sit in the finally block of an empty try, which a thread
            // abort cannot interrupt partway through, so flag is true exactly when gg was
            // incremented.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref gg);
                flag = true;
            }
            qe(t);
        }
        catch (Exception ex)
        {
            if (flag)
            {
                HandleExitFailure(t, ex);
            }
            // GetHandleMessage reads the current target, so if qe changed the message, the changed
            // text is the one reported.
            ReportFatalError(GetHandleMessage((ManagedHandleBlock*)t), ex);
        }
        catch
        {
            if (flag)
            {
                HandleExitFailure(t, null);
            }
            ReportFatalError(GetHandleMessage((ManagedHandleBlock*)t), null);
        }
    }

    /// <summary>
    /// Gives the block a fresh handle and returns the same pointer, so it can be used in
    /// constructor-style chaining.
    /// </summary>
    internal unsafe static NativeRuntime.LanguageSupport* AllocateHandleBlock(NativeRuntime.LanguageSupport* t)
    {
        AllocHandle((ManagedHandleBlock*)t);
        return t;
    }

    internal unsafe static void FreeHandleBlock(NativeRuntime.LanguageSupport* t)
    {
        FreeHandle((ManagedHandleBlock*)t);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its value as a 32-bit int into the
    /// first four bytes of the block. The other handle methods read it back from there.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ManagedHandleBlock* AllocHandle(ManagedHandleBlock* t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(int*)t = value.ToInt32();
        return t;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so the freed handle value stays in the block no longer
    /// than needed.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(ManagedHandleBlock* t)
    {
        IntPtr value = new IntPtr(*(int*)t);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)t = 0;
    }

    /// <summary>
    /// Returns the handle's target cast to string; the result is null if no message was set since
    /// AllocHandle.
    /// </summary>
    internal unsafe static string GetHandleMessage(ManagedHandleBlock* t)
    {
        IntPtr value = new IntPtr(*(int*)t);
        GCHandle gCHandle = (GCHandle)value;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the handle's target in place. The handle value in the block stays the same, so
    /// earlier readers of the slot still reach the new string.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ManagedHandleBlock* SetHandleMessage(ManagedHandleBlock* t, string x)
    {
        IntPtr value = new IntPtr(*(int*)t);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = x;
        return t;
    }

    /// <summary>
    /// Returns null when no handle is stored. Otherwise it turns the raw pointer into a GCHandle
    /// and returns that boxed handle, not its target.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetManagedValue()
    {
        if (ManagedHandle != null)
        {
            IntPtr value = new IntPtr(ManagedHandle);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    /// <summary>
    /// Clears the stored handle before passing the value to qu.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void SetManagedValue(object value)
    {
        ManagedHandle = null;
        qu(value);
    }

    /// <summary>
    /// True when qv() returns a non-null object; EnterManagedLock and the Try methods use this as
    /// their test.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasManagedValue()
    {
        return qv() != null;
    }

    /// <summary>
    /// Opens one lock scope. If no object exists yet, it makes a new one, clears the handle, hands
    /// the object to qu and resets LockDepth to 0. It then increments LockDepth, so the first call
    /// leaves it at 1 and each nested call adds 1.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void EnsureManagedValue()
    {
        if (!HasManagedValue())
        {
            object x = new object();
            ManagedHandle = null;
            qu(x);
            LockDepth = 0;
        }
        LockDepth++;
    }

    /// <summary>
    /// Closes one lock scope. When LockDepth falls to 0, which balances the first
    /// EnsureManagedValue, it calls qw. Calls have to pair with EnsureManagedValue, or qw runs too
    /// early or never.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ExitLockScope()
    {
        LockDepth--;
        if (LockDepth == 0)
        {
            qw();
        }
    }

    /// <summary>
    /// Locks on the object from qv() with no null check; Monitor.Enter throws ArgumentNullException
    /// if it is null. Use TryEnterManagedLock when the object may not exist.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void EnterManagedLock()
    {
        Monitor.Enter(qv());
    }

    [DebuggerStepThrough]
    internal unsafe static void ExitManagedLock()
    {
        Monitor.Exit(qv());
    }

    /// <summary>
    /// Enters the monitor only when the object exists, and returns whether it did, so the caller
    /// knows whether to exit.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryEnterManagedLock()
    {
        bool result = false;
        if (HasManagedValue())
        {
            Monitor.Enter(qv());
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Exits the monitor only when the object exists. Monitor.Exit still throws if the current
    /// thread does not hold the lock.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryExitManagedLock()
    {
        bool result = false;
        if (HasManagedValue())
        {
            Monitor.Exit(qv());
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Opens a lock scope through EnsureManagedValue, then reports whether the object is present.
    /// The scope stays open even when this returns false.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EnsureAndCheckValue()
    {
        EnsureManagedValue();
        return HasManagedValue();
    }

    /// <summary>
    /// Same steps as ExitLockScope: decrement LockDepth and call qw when it reaches 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ExitLockScopeAlt()
    {
        LockDepth--;
        if (LockDepth == 0)
        {
            qw();
        }
    }

    /// <summary>
    /// Opens a lock scope. If the object is present, it allocates 128 bytes, stores the encoded
    /// pointer in both gt and gu, sets gs to 32 and returns 1. If the object is missing it returns
    /// 0 and allocates nothing.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int num = 0;
        if (EnsureAndCheckValue() == true)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            gt = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            gu = gt;
            gs = 32u;
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// App-domain version of _initatexit_m. Begin and end get the same encoded pointer, so the list
    /// starts with no entries, and the size is 32 for the 128 bytes. It returns 1 even when the
    /// object is missing and nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (EnsureAndCheckValue() == true)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(NativeRuntime.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Reads the function-pointer value as a metadata token, resolves that method in this module,
    /// and returns its native entry address cast back to a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Placement form: it allocates nothing and returns _Where unchanged, so the caller owns that
    /// storage.
    /// </summary>
    internal unsafe static void* @new(uint _Unnamed_0, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Zeroes the first four bytes of the iterator base and returns it for chaining.
    /// </summary>
    internal unsafe static std._Iterator_base* ResetIteratorBase(std._Iterator_base* t)
    {
        *(int*)t = 0;
        return t;
    }

    /// <summary>
    /// The message text of a logic_error sits as a native text resource at byte offset 12 of the
    /// object.
    /// </summary>
    internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* t)
    {
        return GetResourceText((std.ResourceHandle*)((byte*)t + 12));
    }

    /// <summary>
    /// Uses the same offset 12 layout as GetLogicErrorMessage.
    /// </summary>
    internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* t)
    {
        return GetResourceText((std.ResourceHandle*)((byte*)t + 12));
    }

    /// <summary>
    /// Logs in with the text resource at offset 60 as the second argument and the one at offset 4
    /// as the third. The session handle is written into the object's first field. The status goes
    /// to tf, and only after tf returns is FeatureID stored at offset 88.
    /// </summary>
    internal unsafe static void LoginDongle(MELTEFEN.Dongle.Hasp* t, uint FeatureID)
    {
        tf((int)hasp_login_scope(FeatureID, GetResourceText((std.ResourceHandle*)((byte*)t + 60)), (void*)GetResourceText((std.ResourceHandle*)((byte*)t + 4)), (uint*)t));
        *(int*)((byte*)t + 88) = (int)FeatureID;
    }

    /// <summary>
    /// Reads the session handle, logs out, and then overwrites the handle field with 9 before the
    /// status is checked. As a result, the old handle is already gone even when logout fails.
    /// Offset 88 is cleared only after tf returns.
    /// </summary>
    internal unsafe static void LogoutDongle(MELTEFEN.Dongle.Hasp* t)
    {
        hasp_error_codes status = hasp_logout(*(uint*)t);
        *(int*)t = 9;
        tf((int)status);
        *(int*)((byte*)t + 88) = 0;
    }

    /// <summary>
    /// Encrypts len bytes of buffer in place with the session's key, since the same buffer is both
    /// input and output. The status goes to tf.
    /// </summary>
    internal unsafe static void EncryptDongleData(MELTEFEN.Dongle.Hasp* t, void* buffer, uint len)
    {
        tf((int)hasp_encrypt(*(uint*)t, buffer, len));
    }

    /// <summary>
    /// Reverses EncryptDongleData in place on the same buffer, using the same session handle.
    /// </summary>
    internal unsafe static void DecryptDongleData(MELTEFEN.Dongle.Hasp* t, void* buffer, uint len)
    {
        tf((int)hasp_decrypt(*(uint*)t, buffer, len));
    }

    /// <summary>
    /// The size, read and write wrappers all pass the same constant 65524 as the second argument,
    /// so they address the same memory area on the key.
    /// </summary>
    internal unsafe static void GetDongleMemorySize(MELTEFEN.Dongle.Hasp* t, uint* memSize)
    {
        tf((int)hasp_get_size(*(uint*)t, 65524u, memSize));
    }

    /// <summary>
    /// Reads len bytes starting at offset within that memory area into data; data must have room
    /// for len bytes.
    /// </summary>
    internal unsafe static void ReadDongleMemory(MELTEFEN.Dongle.Hasp* t, uint offset, uint len, void* data)
    {
        tf((int)hasp_read(*(uint*)t, 65524u, offset, len, data));
    }

    /// <summary>
    /// Writes len bytes from data at offset within the same area that ReadDongleMemory reads.
    /// </summary>
    internal unsafe static void WriteDongleMemory(MELTEFEN.Dongle.Hasp* t, uint offset, uint len, void* data)
    {
        tf((int)hasp_write(*(uint*)t, 65524u, offset, len, data));
    }

    /// <summary>
    /// Reads the key's clock into *time, in the format that GetDongleDateTime turns back into
    /// calendar parts.
    /// </summary>
    internal unsafe static void GetDongleClock(MELTEFEN.Dongle.Hasp* t, ulong* time)
    {
        tf((int)hasp_get_rtc(*(uint*)t, time));
    }

    /// <summary>
    /// Only converts the calendar parts into a HASP time value in *time. It does not use t or the
    /// session, and it writes nothing to the key.
    /// </summary>
    internal unsafe static void SetDongleDateTime(MELTEFEN.Dongle.Hasp* t, uint day, uint month, uint year, uint hour, uint minute, uint second, ulong* time)
    {
        tf((int)hasp_datetime_to_hasptime(day, month, year, hour, minute, second, time));
    }

    /// <summary>
    /// Splits a HASP time value into day, month, year, hour, minute and second through the
    /// out-pointers. It does not use t.
    /// </summary>
    internal unsafe static void GetDongleDateTime(MELTEFEN.Dongle.Hasp* t, ulong time, uint* day, uint* month, uint* year, uint* hour, uint* minute, uint* second)
    {
        tf((int)hasp_hasptime_to_datetime(time, day, month, year, hour, minute, second));
    }

    /// <summary>
    /// Takes the text resource at offset 4, the same one login uses as its third argument, as the
    /// last argument, and writes the four version numbers through the out-pointers.
    /// </summary>
    internal unsafe static void GetDongleVersion(MELTEFEN.Dongle.Hasp* t, uint* major_version, uint* minor_version, uint* build_server, uint* build_number)
    {
        tf((int)hasp_get_version(major_version, minor_version, build_server, build_number, (void*)GetResourceText((std.ResourceHandle*)((byte*)t + 4))));
    }

    /// <summary>
    /// Passes info to hasp_free. It does not use t and does not check the status.
    /// </summary>
    internal unsafe static void FreeDongleInfo(MELTEFEN.Dongle.Hasp* t, sbyte* info)
    {
        hasp_free(info);
    }

    /// <summary>
    /// Calls hasp_get_info with the offset-60 and offset-4 texts, the same ones login uses. The
    /// resulting text comes back in *info and can be released with FreeDongleInfo.
    /// </summary>
    internal unsafe static void GetDongleInfo(MELTEFEN.Dongle.Hasp* t, sbyte* format, sbyte** info)
    {
        tf((int)hasp_get_info(GetResourceText((std.ResourceHandle*)((byte*)t + 60)), format, (void*)GetResourceText((std.ResourceHandle*)((byte*)t + 4)), info));
    }

    /// <summary>
    /// Queries the current session instead of a scope. The text in *info can be released with
    /// FreeDongleInfo.
    /// </summary>
    internal unsafe static void GetDongleSessionInfo(MELTEFEN.Dongle.Hasp* t, sbyte* format, sbyte** info)
    {
        tf((int)hasp_get_sessioninfo(*(uint*)t, format, info));
    }

    /// <summary>
    /// Destructor with a flag. sm always runs, and bit 0 of the flags decides whether the memory is
    /// freed too. Example: flags 1 destroys and frees the object; flags 0 only destroys it. The
    /// returned pointer is the same address in both cases.
    /// </summary>
    internal unsafe static void* DisposeDongle(MELTEFEN.Dongle.Hasp* t, uint _BDtor_flags)
    {
        sm(t);
        if ((_BDtor_flags & 1u) != 0)
        {
            delete(t);
        }
        return t;
    }

    /// <summary>
    /// Sets the second int to the result of tv(t) and the third to 0. Other methods read the second
    /// slot as the list's head node.
    /// </summary>
    internal unsafe static std.bn* InitBnList(std.bn* t)
    {
        *((int*)t + 1) = (int)tv(t);
        *((int*)t + 2) = 0;
        return t;
    }

    internal unsafe static void FreeBnList(std.bn* t)
    {
        tw(t);
    }

    /// <summary>
    /// Builds an iterator in x: the list pointer goes in the first slot and the list's head node,
    /// its second int, in the second. The head serves as the end position.
    /// </summary>
    internal unsafe static std.bn.bp* GetBnEnd(std.bn* t, std.bn.bp* x)
    {
        *((int*)x + 1) = *((int*)t + 1);
        *(int*)x = (int)t;
        return x;
    }

    /// <summary>
    /// A default iterator has no list and no node; both slots are 0.
    /// </summary>
    internal unsafe static std.bn.bp* InitBnConstIterator(std.bn.bp* t)
    {
        *(int*)t = 0;
        *((int*)t + 1) = 0;
        return t;
    }

    /// <summary>
    /// Both iterators must belong to the same non-null list, or _invalid_parameter_noinfo is
    /// called. The result then compares only the node slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBnIteratorNotEqual(std.bn.bo* t, std.bn.bo* _Right)
    {
        uint list = *(uint*)t;
        if (list == 0u || (int)list != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *((int*)t + 1) != *((int*)_Right + 1);
    }

    /// <summary>
    /// A node's left link is at offset 0 and its right link at offset 4; its value is at offset 8,
    /// as NodeValuePointer shows.
    /// </summary>
    internal unsafe static std.dn._Node** NodeLeftPointer(std.dn._Node* _Pnode)
    {
        return (std.dn._Node**)_Pnode;
    }

    internal unsafe static std.dn._Node** NodeRightPointer(std.dn._Node* _Pnode)
    {
        return (std.dn._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static std.dp* InitDp(std.dp* t, std.PlainRecord* _Al)
    {
        return t;
    }

    internal unsafe static std.PlainRecord* InitPlainRecord(std.PlainRecord* t)
    {
        return t;
    }

    [SpecialName]
    internal unsafe static std.PlainRecord* InitPlainRecord(std.PlainRecord* t, std.PlainRecord* x)
    {
        return t;
    }

    /// <summary>
    /// Frees the node with delete; the count argument is ignored.
    /// </summary>
    internal unsafe static void DeallocateNode(std.dq* t, std.dn._Node* _Ptr, uint _Unnamed_0)
    {
        delete(_Ptr);
    }

    internal unsafe static void DestroyNodeValue(std.dq* t, std.dn._Node* _Ptr)
    {
    }

    /// <summary>
    /// Records the node, then calls _invalid_parameter_noinfo if the list is null, then stores the
    /// list pointer. An iterator built from a null list still holds 0 in its list slot.
    /// </summary>
    internal unsafe static std.bn.bp* InitBnConstIterator(std.bn.bp* t, std.dn._Node* _Pnode, std.bn* _Plist)
    {
        *(int*)t = 0;
        *((int*)t + 1) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)t = (int)_Plist;
        return t;
    }

    internal unsafe static std.bn.bo* InitBnIterator(std.bn.bo* t)
    {
        *(int*)t = 0;
        *((int*)t + 1) = 0;
        return t;
    }

    /// <summary>
    /// Same list check as IsBnIteratorNotEqual, so two default iterators, whose list slots are both
    /// 0, fail the check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBnIteratorEqual(std.bn.bo* t, std.bn.bo* _Right)
    {
        uint list = *(uint*)t;
        if (list == 0u || (int)list != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *((int*)t + 1) == *((int*)_Right + 1);
    }

    /// <summary>
    /// The sentry's success flag is the byte at offset 4; any non-zero value counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSentryOk(std.cr.sentry* t)
    {
        return *((byte*)t + 4) != 0;
    }

    /// <summary>
    /// Zeroes the first four bytes and returns the record for chaining.
    /// </summary>
    internal unsafe static std.ds* InitDs(std.ds* t)
    {
        *(int*)t = 0;
        return t;
    }

    internal unsafe static uint* NodeValuePointer(std.dn._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 8);
    }

    internal unsafe static std.dw* InitDw(std.dw* t, std.PlainRecord* _Al)
    {
        return t;
    }

    /// <summary>
    /// Copies the link only when the target slot exists; a null target is skipped.
    /// </summary>
    internal unsafe static void ConstructNodeLink(std.dx* t, std.dn._Node** _Ptr, std.dn._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void DestroyNodeLink(std.dx* t, std.dn._Node** _Ptr)
    {
    }

    /// <summary>
    /// Mutable-iterator version of the three-argument InitBnConstIterator, with the same order of
    /// steps and the same null-list check.
    /// </summary>
    internal unsafe static std.bn.bo* InitBnIterator(std.bn.bo* t, std.dn._Node* _Pnode, std.bn* _Plist)
    {
        *(int*)t = 0;
        *((int*)t + 1) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)t = (int)_Plist;
        return t;
    }

    /// <summary>
    /// The node is kept in the iterator's second slot, at byte offset 4.
    /// </summary>
    internal unsafe static std.dn._Node* GetBnNode(std.bn.bo* t)
    {
        return *(std.dn._Node**)((byte*)t + 4);
    }

    /// <summary>
    /// Fixed limit of 1073741823, that is 2^30 − 1, whatever the list holds.
    /// </summary>
    internal unsafe static uint GetBnMaxSize(std.bn* t)
    {
        return 1073741823u;
    }

    internal unsafe static std.dn* InitDn(std.dn* t, std.PlainRecord* _Al)
    {
        return t;
    }

    /// <summary>
    /// Copies *_Val into *_Ptr only when _Ptr is non-null.
    /// </summary>
    internal unsafe static void ConstructSize(std.PlainRecord* t, uint* _Ptr, uint* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Same fixed limit as GetBnMaxSize.
    /// </summary>
    internal unsafe static uint GetAllocMaxSize(std.PlainRecord* t)
    {
        return 1073741823u;
    }

    internal unsafe static void DestroyNode(std.dn._Node* _Ptr)
    {
    }

    internal unsafe static std.dx* InitDx(std.dx* t, std.PlainRecord* _Al)
    {
        return t;
    }

    internal unsafe static void ConstructLink(std.dn._Node** _Ptr, std.dn._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void DestroyLink(std.dn._Node** _Ptr)
    {
    }

    internal unsafe static std.dq* InitDq(std.dq* t, std.PlainRecord* _Al)
    {
        return t;
    }

    internal unsafe static void ConstructCount(uint* _Ptr, uint* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Dereferences the iterator slot to get the raw character pointer; the overload with a tag
    /// returns the same value.
    /// </summary>
    internal unsafe static sbyte* GetIteratorPointer(sbyte** _It)
    {
        return *_It;
    }

    internal unsafe static sbyte* GetIteratorPointer(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag _Unnamed_0)
    {
        return *_It;
    }
}
