/*
 * XML element for a stored layout, exposing its Name and SelectedApp attributes and its complete
 * markup.
 */
using System;
using System.Xml;

namespace XRayOfficeCore.Configuration
{
	public class XRayOfficeConfigFile_LayoutNode : XmlElement
	{
		#region Constructors
		public XRayOfficeConfigFile_LayoutNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc)
			: base(strPrefix, strLocalName, strNamespaceURI, doc)
		{

		}
		#endregion
			
		#region Public Properties
		public Guid SelectedApp
		{
            get
            {
                // Returns Guid.Empty when the attribute is missing or its text is not a valid
                // GUID, since the parse error is swallowed.
                Guid selectedApp = Guid.Empty;
                try
                {
                    if (this.Attributes["SelectedApp"] != null)
                        selectedApp = new Guid(this.Attributes["SelectedApp"].Value);
                }
                catch { }
                return selectedApp;
            }
		}

		public string LayoutName
		{
			get
			{
                // A missing Name attribute yields an empty string.
                if (this.Attributes["Name"] != null)
                    return this.Attributes["Name"].Value;
                return string.Empty;
			}
		}
		#endregion
			
		#region Public methods
		public string getLayoutString()
		{
			// OuterXml includes this element's own tag and attributes, not only its children.
			return this.OuterXml;
		}
		#endregion
	}
}
