/*
 * Wraps the configuration element that lists panels and returns its children filtered by kind.
 * Each specific kind selects the child elements with that exact name, while All and any unlisted
 * value return every child node, including text and comment nodes.
 */
using System.Xml;

namespace XRayOfficeCore.Configuration
{
	#region Panels Node Class

	public class XRayOfficeConfigFile_PanelsNode:XmlElement
	{

		public XRayOfficeConfigFile_PanelsNode(string strPrefix, string strLocalName,string strNamespaceURI,XmlDocument doc):base(strPrefix,strLocalName,strNamespaceURI,doc)
		{

		}

		public enum enumPanelsNode
		{
			All,
			ToolPanels,
			AppPanels,
			DeskPanels
		}

		public XmlNodeList GetPanels(enumPanelsNode inEnum)
		{
			enumPanelsNode enumNode=inEnum;

			switch(enumNode)
			{
				case enumPanelsNode.AppPanels:
					return SelectNodes("AppPanel");
				case enumPanelsNode.ToolPanels:
					return SelectNodes("ToolPanel");
				case enumPanelsNode.DeskPanels:
					return SelectNodes("DeskPanel");
				case enumPanelsNode.All:
				default:
					return ChildNodes;
			}
			
		}
	}


	#endregion

}
