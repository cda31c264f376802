// Placeholder for native types: the pugixml types that 001's Module1 handles only through pointers.
// The native library is not here; these empty types only let 001 compile.

namespace pugi
{
    internal struct xml_node { }
    internal struct xml_document { }
    internal struct xml_attribute { }
    internal struct xpath_node { }
    internal struct xpath_node_set { }
    internal struct xml_writer { }
    internal struct xml_writer_stream { }
    internal struct xml_parse_result { }
    internal enum xml_node_type { }
}
