// Placeholder for native types: the native dongle class MELTEFEN::Dongle::Hasp over the HASP API,
// and the API's status codes. Their code lived in the native half of 001's mixed C++/CLI image and in
// the HASP runtime, neither of which is here. There is no dongle: the methods are body-less
// declarations, and calling one fails, so no licence check can pass.

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// No status names are declared: nothing in 001 names one.
internal enum hasp_error_codes { }

namespace MELTEFEN.Dongle
{
    /// <summary>
    /// Module1 reads the session handle at offset 0, the vendor code string at 4, the scope string at
    /// 60 and the feature id at 88; only the fields that 001 names are declared.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 92)]
    internal unsafe struct Hasp
    {
        [FieldOffset(0)]
        internal uint m_Handle;

        [FieldOffset(88)]
        internal uint m_Id;

        internal enum LoginScope { }

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern Hasp* Construct(Hasp* p0, LoginScope p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void Destruct(Hasp* p0);

        // The status check after each HASP call (Module1 calls it tf).
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void ThrowExceptionHasp(int p0);
    }
}
