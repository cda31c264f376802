/*
 * XML element for the language section of the configuration, exposing its child elements as a map
 * of names to texts along with its SelectedLanguage attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace XRayOfficeCore.Configuration
{
	public class XRayOfficeConfigFile_LanguageNode : XmlElement
	{
		#region Constructors
		public XRayOfficeConfigFile_LanguageNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc)
			: base(strPrefix, strLocalName, strNamespaceURI, doc)
		{
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Rueckgabe der Sprachen (Culture Specification; z.B. "de-DE")
		/// </summary>
		public Dictionary<string, string> Languages
		{
			get
			{
				// A new dictionary is built on each read, keyed by each child node's name with its
				// inner text as value and comments skipped; two children with the same name make
				// Dictionary.Add throw.
				Dictionary<string, string> _dict = new Dictionary<string, string>();
				foreach (XmlNode node in this.ChildNodes)
				{
                    if(!(node is XmlComment))
					    _dict.Add(node.Name, node.InnerText);
				}
				return _dict;
			}
		}
		/// <summary>
		/// Rueckgabe der gewaehlten Sprache (Culture Specification; z.B. "de-DE")
		/// </summary>
		public String SelectedLanguage
		{
			get
			{
                // A missing attribute makes the indexer return null and the Value access throw;
                // the empty catch turns that into an empty string.
                string strValue = String.Empty;
                try
                {
                    strValue = this.Attributes["SelectedLanguage"].Value;
                }
                catch { }
                return strValue;
			}
		}
		#endregion
	}
}
