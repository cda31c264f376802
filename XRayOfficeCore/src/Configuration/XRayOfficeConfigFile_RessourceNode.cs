/*
 * XmlElement subclass for a resource node that returns its child entries filtered by object kind.
 */
using System.Xml;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.GUI;

namespace XRayOfficeCore.Configuration
{
	public class XRayOfficeConfigFile_RessourceNode : XmlElement
	{
		public XRayOfficeConfigFile_RessourceNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc)
			: base(strPrefix, strLocalName, strNamespaceURI, doc)
		{

		}

		/// <summary>
		/// Net, COM and NetCOM select direct child elements named NetObject, COMObject or
		/// NetCOMObject. All returns every child node, including text and comment nodes.
		/// </summary>
		public XmlNodeList GetObjects(enumObjectTypes inEnum)
		{
			switch(inEnum)
			{
				case enumObjectTypes.Net:
					return SelectNodes("NetObject");
				case enumObjectTypes.COM:
					return SelectNodes("COMObject");
				case enumObjectTypes.NetCOM:
					return SelectNodes("NetCOMObject");
				default:
					return base.ChildNodes;
			}
		}

		public enum enumObjectTypes
		{
			All,
			Net,
			COM,
			NetCOM
		}
	}
}
