/*
 * Adds a Layout child element to an application panel element, read and written as an XML string.
 */
using System;
using System.Xml;

namespace XRayOfficeCore.Configuration
{
    public class XRayOfficeConfigFile_DeskPanelNode : XRayOfficeConfigFile_AppPanelNode
    {
        #region Constructors
        public XRayOfficeConfigFile_DeskPanelNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc) :
            base(strPrefix, strLocalName, strNamespaceURI, doc)
        {
        }
        #endregion

        /// <summary>
        /// The setter expects XML whose root is Layout and copies only its inner content into this
        /// element's Layout child; e.g. "&lt;Layout&gt;&lt;A/&gt;&lt;/Layout&gt;" leaves
        /// &lt;Layout&gt;&lt;A/&gt;&lt;/Layout&gt; here. Unparsable text or another root is logged
        /// and the old content stays. The getter returns the whole Layout element, tag included, so
        /// its result can be passed back to the setter.
        /// </summary>
        public string Layout
        {
            set
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(value);
                    System.Xml.XmlNode layoutNode = doc.SelectSingleNode("Layout");
                    LayoutNode.InnerXml = layoutNode.InnerXml;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Write(ex, LogType.Error);
                }
            }
            get
            {
                return LayoutNode.OuterXml.ToString();
            }
        }

        /// <summary>
        /// Creates and appends an empty Layout child on first access, so even reading Layout adds
        /// one to the document.
        /// </summary>
        private XmlNode LayoutNode
        {
            get
            {
                XmlNode layoutNode = this.SelectSingleNode("Layout");
                if (layoutNode == null)
                {
                    layoutNode = this.OwnerDocument.CreateElement("Layout");
                    this.AppendChild(layoutNode);
                }
                return layoutNode;
            }
        }
    }
}
