/*
 * Keeps one process-wide choice of source type, together with the instance that type's GetInstance
 * returns, and offers it to the rest of the program through static methods. SetType and
 * GetInstance resolve that instance, GetXmlNode and SetXmlNode move the active source to and from
 * XML, and GetDisplayText labels it. A shared filter list runs alongside: SetFilterNode reads a
 * filter from XML, keeps it in the list and adds it as a child of the tree node stored by
 * SetTreeNode. That tree node must therefore be set before any filter is loaded.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace XLabGUI {
    internal class Source {
        #region Protected Fields

        /// <summary>
        /// One filter list for every source type; switching type keeps it, and only SetDefaultValue
        /// or ClearAllFilter empties it.
        /// </summary>
        protected static List<SimpleFilter> m_lstFilter = new List<SimpleFilter>();

        #endregion Protected Fields

        #region Private Fields

        /// <summary>
        /// Starts as ComputedSource, so a first GetInstance call with no SetType before it resolves
        /// the computed source.
        /// </summary>
        private static eSourceType m_eSourceType = eSourceType.ComputedSource;
        /// <summary>
        /// Stays null until SetTreeNode runs; SetFilterNode adds its tree nodes under this node.
        /// </summary>
        private static TreeNode m_sMyNode = null;
        /// <summary>
        /// Cached instance for the active type; SetType clears it and fills it again.
        /// </summary>
        private static SourceClass m_objSelectedSource = null;

        #endregion Private Fields

        /// <summary>Returns the singleton of the concrete source type, or null.</summary>
        public static SourceClass GetInstance() {
            // Resolves only when the cache is empty; an enum value outside the three cases leaves
            // it null, and null is then returned.
            if (m_objSelectedSource == null) {
                switch (m_eSourceType) {
                    case eSourceType.ComputedSource:
                        m_objSelectedSource = ComputedSourceClass.GetInstance();
                        break;
                    case eSourceType.CustomSource:
                        m_objSelectedSource = CustomSource.GetInstance();
                        break;
                    case eSourceType.IsotopeSource:
                        m_objSelectedSource = IsotopeSource.GetInstance();
                        break;
                    default:
                        break;
                }
            }
            return m_objSelectedSource;
        }

        /// <summary>Sets the active source type by type name.</summary>
        public static void SetType(string strType) {
            // Any other string, null included, lands in default and keeps ComputedSource; for
            // example "Isotope" selects the computed source.
            eSourceType eType = eSourceType.ComputedSource;
            switch (strType) {
                case "ComputedSource":
                    eType = eSourceType.ComputedSource;
                    break;
                case "CustomSource":
                    eType = eSourceType.CustomSource;
                    break;
                case "IsotopeSource":
                    eType = eSourceType.IsotopeSource;
                    break;
                default:
                    break;
            }
            SetType(eType);
        }

        /// <summary>Sets the active source type by enum value.</summary>
        public static void SetType(eSourceType eType) {
            // Cleared first so that a failed lookup cannot leave the instance of the previous type
            // in place.
            m_objSelectedSource = null;
            m_eSourceType = eType;

            switch (m_eSourceType) {
                case eSourceType.ComputedSource:
                    m_objSelectedSource = ComputedSourceClass.GetInstance();
                    break;
                case eSourceType.CustomSource:
                    m_objSelectedSource = CustomSource.GetInstance();
                    break;
                case eSourceType.IsotopeSource:
                    m_objSelectedSource = IsotopeSource.GetInstance();
                    break;
                default:
                    break;
            }

            // An unmatched enum value or a null instance falls back to the computed source, so the
            // stored type and the instance always match.
            if (m_objSelectedSource == null) {
                m_objSelectedSource = ComputedSourceClass.GetInstance();
                m_eSourceType = eSourceType.ComputedSource;
            }
        }

        /// <summary>Returns the active source type.</summary>
        public static eSourceType GetSourceType() {
            return m_eSourceType;
        }

        /// <summary>Resets the attributes of all source types to default values.</summary>
        internal static void SetDefaultValue() {
            // All three types are reset, not just the active one; the selected type itself stays
            // as it was.
            ComputedSourceClass.GetInstance().ResetAttributes();
            CustomSource.GetInstance().ResetAttributes();
            IsotopeSource.GetInstance().ResetAttributes();
            // The shared filters are dropped as part of the reset.
            ClearAllFilter();
        }

        /// <summary>Serializes the active source into the given document.</summary>
        public static void GetXmlNode(XmlDocument doc) {
            // Only the active type is written; an enum value outside the three cases adds nothing
            // to doc.
            switch (m_eSourceType) {
                case eSourceType.ComputedSource:
                    ComputedSourceClass.GetInstance().GetSourceNode(doc);
                    break;
                case eSourceType.CustomSource:
                    CustomSource.GetInstance().GetSourceNode(doc);
                    break;
                case eSourceType.IsotopeSource:
                    IsotopeSource.GetInstance().GetSourceNode(doc);
                    break;
                default:
                    break;
            }
        }

        /// <summary>Deserializes the source from the given XML node; returns the
        /// detected source type name, or "Error" if node is null.</summary>
        public static string SetXmlNode(XmlNode node) {
            // "Error" marks a null node, unlike a node that has no source child, which gets the
            // text below.
            if (node == null) {
                return "Error";
            }

            // Returned unchanged when no child is named after a source, even if the default case
            // loaded the computed source.
            string result = "Source type not found";

            // Each source child switches the type again, so the last one decides the final type and
            // the returned name; the whole node, not the child, is passed to the source.
            foreach (XmlNode child in node.ChildNodes) {
                // Example: children X, IsotopeSource, Y. X loads the computed source,
                // IsotopeSource switches to the isotope source and sets the result, and Y is
                // skipped, so the final type is IsotopeSource.
                switch (child.Name) {
                    case "ComputedSource":
                        SetType(eSourceType.ComputedSource);
                        ((ComputedSourceClass)m_objSelectedSource).SetXmlNode(node);
                        result = "ComputedSource";
                        break;
                    // GetSourceNode writes "CustomSource"; "CustomerSource" is read as well.
                    case "CustomSource":
                    case "CustomerSource":
                        SetType(eSourceType.CustomSource);
                        ((CustomSource)m_objSelectedSource).SetXmlNode(node);
                        result = "CustomSource";
                        break;
                    case "IsotopeSource":
                        SetType(eSourceType.IsotopeSource);
                        ((IsotopeSource)m_objSelectedSource).SetXmlNode(node);
                        result = "IsotopeSource";
                        break;
                    default:
                        // Any other child selects the computed source and loads it while no source
                        // has been read, and leaves the result text unchanged.
                        if (result != "Source type not found")
                            break;
                        // Several unknown children before any source name each load the computed
                        // source again.
                        SetType(eSourceType.ComputedSource);
                        ((ComputedSourceClass)m_objSelectedSource).SetXmlNode(node);
                        break;
                }
            }

            return result;
        }

        /// <summary>Associates a tree node with the source.</summary>
        public static void SetTreeNode(TreeNode nd) {
            // Must be set before SetFilterNode, which adds its tree nodes under this node.
            m_sMyNode = nd;
        }

        /// <summary>Returns the tree node associated with the source.</summary>
        public static TreeNode GetTreeNode() {
            return m_sMyNode;
        }

        /// <summary>Display text for the current source type.</summary>
        public static string GetDisplayText() {
            switch (m_eSourceType) {
                case eSourceType.ComputedSource:
                    return "Computed source";
                case eSourceType.CustomSource:
                    return "Custom source";
                case eSourceType.IsotopeSource:
                    return "Isotope source";
                default:
                    return "Unknown source";
            }
        }

        /// <summary>
        /// No duplicate check; adding the same filter twice makes GetFilterNodes write it twice.
        /// </summary>
        public static void SetFilter(SimpleFilter Filter) {
            m_lstFilter.Add(Filter);
        }

        public static SimpleFilter GetFilter(TreeNode filterNode) {
            // Reads the filter that SetFilterNode put in Tag; a Tag of another type throws
            // InvalidCastException, and a null Tag returns null.
            return (SimpleFilter)filterNode.Tag;
        }

        public static int FilterListCount() {
            return m_lstFilter.Count;
        }

        public static void DeleteFilter(SimpleFilter filter) {
            // List.Remove takes out only the first matching entry and does nothing if the filter
            // is absent.
            if (m_lstFilter.Count > 0) {
                m_lstFilter.Remove(filter);
            }
        }

        public static void ClearAllFilter() {
            if (m_lstFilter.Count > 0) {
                m_lstFilter.Clear();
            }
        }

        public static void GetFilterNodes(XmlDocument doc, XmlNode sourceNode) {
            if (m_lstFilter.Count == 0) {
                return;
            }
            // Filters are written in the order they were added, and each gets the same source
            // node.
            foreach (SimpleFilter filter in m_lstFilter) {
                filter.GetSimpleFilterNode(doc, sourceNode);
            }
        }

        public static void SetFilterNode(XmlNode nodeFilter) {
            // The filter is kept in the list and in the tree node's Tag, which is how GetFilter
            // finds it again.
            SimpleFilter filter = new SimpleFilter();
            filter.SetSimpleFilterNode(nodeFilter);

            TreeNode node = new TreeNode("SimpleFilter");
            node.Name = "filter";
            node.Tag = filter;
            node.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip;

            // The list is updated before the tree; if no tree node was set, the next line throws
            // while the filter is already in the list.
            SetFilter(filter);

            GetTreeNode().Nodes.Add(node);
        }
    }
}
