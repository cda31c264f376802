// Placeholder for native types: the C runtime's start-up and exception types that the C++/CLI
// compiler linked into 001's image. The runtime is not here; these types only let 001 compile.

namespace NativeRuntime
{
    internal struct LanguageSupport { }

    // Only its Module is asked for (Module1.GetThisModuleHandle).
    internal sealed class ThisModule { }

    internal static class Progress
    {
        internal enum State
        {
            None
        }
    }
}

internal struct ManagedHandleBlock { }

internal struct _s__ThrowInfo { }

// Declared here because the reference assemblies hold an inaccessible type of this name.
internal struct _EXCEPTION_POINTERS { }
