using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// The half of Module1 that Module1.cs calls and that the decompiled text lacks: the C runtime's
// start-up state and functions, and the bodies of the native dongle class. Those bodies were native
// code in the mixed C++/CLI image and are not here, so they stay body-less declarations (calling one
// fails). Only the lock handle functions are written out, from their callers in Module1.cs.
internal partial class Module1
{
    internal enum __enative_startup_state
    {
        __uninitialized
    }

    // No DllMain reason recorded yet (see IsProcessAttached).
    internal static uint __native_dllmain_reason = uint.MaxValue;

    internal static uint __native_vcclrit_reason = uint.MaxValue;

    internal static __enative_startup_state __native_startup_state;

    internal static bool gd;

    internal static bool gf;

    internal static bool ge;

    internal static bool go;

    internal static int gg;

    internal static uint gs;

    internal static unsafe delegate*<void>* gt;

    internal static unsafe delegate*<void>* gu;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool pm();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool pn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void pq();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void qh();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void qe(NativeRuntime.LanguageSupport* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dn._Node* tv(std.bn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tw(std.bn* p0);

    /// <summary>
    /// The HASP status check: the same call that Hasp1.cs makes as Hasp.ThrowExceptionHasp after
    /// hasp_logout.
    /// </summary>
    internal static void tf(int status)
    {
        MELTEFEN.Dongle.Hasp.ThrowExceptionHasp(status);
    }

    /// <summary>
    /// The destructor that DisposeDongle runs before delete, as Hasp1.cs runs Hasp.Destruct before
    /// freeing.
    /// </summary>
    internal unsafe static void sm(MELTEFEN.Dongle.Hasp* t)
    {
        MELTEFEN.Dongle.Hasp.Destruct(t);
    }

    /// <summary>
    /// Stores the lock object in ManagedHandle as a GCHandle, the form GetManagedValue reads.
    /// </summary>
    internal unsafe static void qu(object x)
    {
        ManagedHandle = GCHandle.ToIntPtr(GCHandle.Alloc(x)).ToPointer();
    }

    /// <summary>
    /// The lock object, or null when none is stored.
    /// </summary>
    internal unsafe static object qv()
    {
        if (ManagedHandle == null)
        {
            return null;
        }
        return GCHandle.FromIntPtr(new IntPtr(ManagedHandle)).Target;
    }

    /// <summary>
    /// Releases the lock object once the last lock scope is left.
    /// </summary>
    internal unsafe static void qw()
    {
        if (ManagedHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(ManagedHandle)).Free();
            ManagedHandle = null;
        }
    }
}
