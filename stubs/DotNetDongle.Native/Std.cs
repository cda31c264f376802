// Placeholder for native types: the C++ standard library types (strings, streams, lists, exceptions)
// that 001's Module1 handles only through pointers. Their native layout and code lived in the native
// half of the mixed C++/CLI image, which is not here; these empty structs only let 001 compile.

namespace std
{
    internal struct ios_base { }
    internal struct ce { }
    internal struct cp { }
    internal struct cg { }
    internal struct ResourceHandle { }
    internal struct CopyableRecord { }
    internal struct CopyableBlock { }
    internal struct PlainRecord { }
    internal struct exception { }
    internal struct logic_error { }
    internal struct runtime_error { }
    internal struct _Iterator_base { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct dp { }
    internal struct dq { }
    internal struct ds { }
    internal struct dw { }
    internal struct dx { }

    internal struct cr
    {
        internal struct sentry { }
    }

    internal struct bn
    {
        internal struct bp { }
        internal struct bo { }
    }

    internal struct dn
    {
        internal struct _Node { }
    }
}
