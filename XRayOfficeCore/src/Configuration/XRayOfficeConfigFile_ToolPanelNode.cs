/*
 * Reads one tool panel entry from the configuration XML and turns its attributes into typed
 * values. Each getter parses one attribute and, when the attribute is missing or cannot be parsed,
 * returns a fixed default: missing attributes show up as a null-reference failure, which the catch
 * absorbs. The constructor fills a list of known attribute names that is shared by all instances.
 * AdditionalAttributes uses that list to hand back whatever attributes remain, and GetHostedPanels
 * returns the nested Panel elements.
 */
using System;
using System.Collections;
using System.Xml;

namespace XRayOfficeCore.Configuration
{

	#region ToolPanel Node Class

	public class XRayOfficeConfigFile_ToolPanelNode:XmlElement
	{
		/// <summary>
		/// Static, so every instance shares it, and each constructor call appends the ten names to
		/// it. Lookups in it are case-sensitive.
		/// </summary>
		protected static ArrayList s_arrKnownAttributes=new ArrayList();

		public XRayOfficeConfigFile_ToolPanelNode(string strPrefix, string strLocalName,string strNamespaceURI,XmlDocument doc):base(strPrefix,strLocalName,strNamespaceURI,doc)
		{

			s_arrKnownAttributes.Add("type");
			s_arrKnownAttributes.Add("id");
			s_arrKnownAttributes.Add("width");
			s_arrKnownAttributes.Add("height");
			s_arrKnownAttributes.Add("dockTo");
			s_arrKnownAttributes.Add("dockParent");
			s_arrKnownAttributes.Add("hidden");
			s_arrKnownAttributes.Add("LoadOnStartUp");
			s_arrKnownAttributes.Add("refWindow");
			s_arrKnownAttributes.Add("DisposeOnClose");

		}

		public int ID
		{
			get
			{
				int nId=-1;
				try
				{
					// -1 means the id is missing or not an integer.
					nId=Int32.Parse(Attributes["id"].Value);

				}
				catch
				{

				}

				return nId;
			}
		}

		public Guid refWindow
		{
			get
			{
				// A missing or malformed attribute yields Guid.Empty.
				try
				{
					return new Guid(Attributes["refWindow"].Value);
				}
				catch
				{
					return Guid.Empty;
				}
			}
		}


		public int Width
		{
			get
			{
				int width=0;
				try
				{
					// A missing or non-numeric width reads as 0, and the same holds for Height.
					width=Int32.Parse(Attributes["width"].Value);

				}
				catch
				{

				}
				return width;
			}
		}

		public int Height
		{
			get
			{
				int inHeight=0;
				try
				{
					inHeight=Int32.Parse(Attributes["height"].Value);
				}
				catch
				{
				}
				return inHeight;
			}
		}

		public int dockParent
		{
			get
			{
				int nDocker=-1;
				try
				{
					// -1 means no dock parent could be read.
					nDocker=Int32.Parse(Attributes["dockParent"].Value);
				}
				catch
				{
				}
				return nDocker;
			}
		}

		public string dockTo
		{
			get
			{
				string strDockTo=String.Empty;
				try
				{
					strDockTo=Attributes["dockTo"].Value;
				}
				catch
				{
				}
				return strDockTo;
			}
		}

		public bool Hidden
		{
			get
			{
				bool inHidden=false;

				try
				{
					// bool.Parse accepts only "true" or "false", ignoring case and surrounding
					// whitespace, so a value such as "1" or "yes" reads as false.
					inHidden=bool.Parse(Attributes["hidden"].Value);
				}
				catch
				{
				}
				return inHidden;
			}
		}

		public string Handle
		{
			get
			{
				string strHandle=string.Empty;
				try
				{
					// The handle is the text of the first child node, or empty when the element
					// has no children.
					strHandle=ChildNodes[0].InnerText;
				}
				catch
				{
				}

				return strHandle;
			}
		}

		public  bool LoadOnStartUp
		{
			get
			{
				bool bLoadOnStartup=false;
				try
				{
					if(Attributes["LoadOnStartUp"]!=null)
					{
						bLoadOnStartup=System.Boolean.Parse(Attributes["LoadOnStartUp"].Value);
					}
				}
				catch
				{

				}
				return bLoadOnStartup;

			}
		}



		public  bool DisposeOnClose
		{
			get
			{
				// Unlike the other flags, this one defaults to true, so only an explicit "false"
				// turns disposing off.
				bool bDisposeOnClose=true;
				try
				{
					bDisposeOnClose=System.Boolean.Parse(Attributes["DisposeOnClose"].Value);
	
				}
				catch
				{

				}
				return bDisposeOnClose;

			}
		}
		

		public ArrayList AdditionalAttributes
		{
			get
			{
				ArrayList retVal=new ArrayList();
				foreach(XmlAttribute attrib in this.Attributes)
				{
					// An attribute counts as additional when its qualified name is not in the
					// shared list. Because the check is case-sensitive, "ID" is returned here even
					// though "id" is known.
					if(!s_arrKnownAttributes.Contains(attrib.Name))
						retVal.Add(attrib);
				}
				return retVal;
			}
		}



		public XmlNodeList GetHostedPanels()
		{
			// A relative XPath selects only direct child elements named Panel, not deeper
			// descendants.
			return SelectNodes("Panel");
		}


	}
	#endregion

}
