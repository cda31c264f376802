/*
 * Typed view over a panel element of the configuration XML: it reads the Handle child and the
 * LoadOnStartUp, DisposeOnClose and refWindow attributes with fallbacks, and lists the attributes
 * not in a list of known names. That list is static, so it is shared by all instances and
 * subclasses and filled by each constructor call.
 */
using System;
using System.Xml;

namespace XRayOfficeCore.Configuration
{
    public class XRayOfficeConfigFile_AppPanelNode : XmlElement
    {
        #region Constructors
        public XRayOfficeConfigFile_AppPanelNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc) :
            base(strPrefix, strLocalName, strNamespaceURI, doc)
        {
            s_arrKnownAttributes.Add("type");
            s_arrKnownAttributes.Add("refWindow");
            s_arrKnownAttributes.Add("LoadOnStartUp");
            s_arrKnownAttributes.Add("DisposeOnClose");
        }
        #endregion

        #region Properties
        public string Handle
        {
            get
            {
                string strHandle = string.Empty;
                try
                {
                    // Handle is taken from the first child node, whatever its name; with no
                    // children the index throws and an empty string is returned.
                    strHandle = this.ChildNodes[0].InnerText;
                }
                catch
                {
                }
                return strHandle;
            }
        }

        public bool LoadOnStartUp
        {
            get
            {
                bool valReturn = false;
                // A missing attribute means false; a value bool.Parse cannot read throws.
                if (this.Attributes["LoadOnStartUp"] != null)
                {
                    valReturn = bool.Parse(this.Attributes["LoadOnStartUp"].Value);
                }
                return valReturn;
            }
        }

        public bool DisposeOnClose
        {
            get
            {
                // Unlike LoadOnStartUp, a missing or unreadable DisposeOnClose yields true.
                bool valReturn = true;

                try
                {
                    valReturn = bool.Parse(this.Attributes["DisposeOnClose"].Value);
                }
                catch
                {
                }
                return valReturn;
            }
        }

        /// <summary>
        /// A missing or malformed attribute yields Guid.Empty.
        /// </summary>
        public Guid refWindow
        {
            get
            {
                try
                {
                    return new Guid(this.Attributes["refWindow"].Value);
                }
                catch
                {
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the XmlAttribute objects themselves, in document order, for every attribute
        /// whose name is not in s_arrKnownAttributes; the comparison is exact and case-sensitive.
        /// </summary>
        public System.Collections.ArrayList AdditionalAttributes
        {
            get
            {
                System.Collections.ArrayList arrAttrs = new System.Collections.ArrayList();
                foreach (XmlAttribute attr in this.Attributes)
                {
                    if (!s_arrKnownAttributes.Contains(attr.Name))
                    {
                        arrAttrs.Add(attr);
                    }
                }
                return arrAttrs;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Only direct child elements are returned; deeper ones belong to their own parent panels.
        /// </summary>
        public XmlNodeList GetToolPanels()
        {
            return this.SelectNodes("ToolPanel");
        }

        public XmlNodeList GetHostedPanels()
        {
            return this.SelectNodes("Panel");
        }
        #endregion

        #region Member
        protected static System.Collections.ArrayList s_arrKnownAttributes = new System.Collections.ArrayList();
        #endregion
    }
}
