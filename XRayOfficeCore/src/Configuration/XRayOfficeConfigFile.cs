/*
 * Reads and writes the application's XML configuration document, either as plain .xml or as an
 * .ezr file encrypted with Rijndael in CBC mode, and exposes its main sections as typed nodes.
 * XRayOfficeConfigFile overrides CreateElement, so parsing builds the node subclasses below, and
 * Load can then cast the App, Panels, Ressources, Languages and Layout elements directly. The
 * three object-node classes read name, type, handle, ProgID, server and settings values from their
 * own attributes and children. Their setters create missing Handle elements through
 * RessourceManager's ConfigFile. GetLayout and SaveUserLayoutFile keep a per-user copy of the
 * layouts in a side file named after the current user.
 */
using System;

using System.Collections;

using System.IO;

using System.Xml;

using System.Security.Cryptography;
using System.Windows.Forms;

using XRayOfficeCore.GUI;

namespace XRayOfficeCore.Configuration
{

	/// <summary>
	/// Class for saving NetObject (IXRayOfficePanel) nodes.
	/// </summary>
	public class XRayOfficeConfigFile_NetObjectNode: XmlElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strPrefix">Prefix for the node.</param>
		/// <param name="strLocalName">Node name.</param>
		/// <param name="strNamespaceURI">Namespace URI.</param>
		/// <param name="doc">Document of the node
		/// The document in which the node is present.
		/// Important: The document is needed to create new nodes. If the document is not
		/// referenced then the inserting into the document will fail.
		/// </param>
		public XRayOfficeConfigFile_NetObjectNode(
			string strPrefix,
			string strLocalName,
			string strNamespaceURI,
			XmlDocument doc
			) : base(strPrefix,strLocalName,strNamespaceURI,doc)
		{
			// fill arrayList with known attributes ("type", "name"):
			s_arrKnownAttributes.Add("type");
			// After construction the class-wide list holds "type" and "name", so
			// AdditionalAttributes leaves out exactly those two attribute names.
			s_arrKnownAttributes.Add("name");
		}
		#region properties
		/// <summary>
		/// Getting and setting of the attributes. A name for the 
		/// node is required.
		/// </summary>
		public string name
		{
			// Returns the name attribute's value, or an empty string when the attribute is
			// missing; the missing case is also logged as an error. Any exception is swallowed and
			// yields the empty string.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["name"]!=null)
					{
						strRet = Attributes["name"].Value;
					}
					else
					{
						Logger.getInstance().Write("The attribute name of a NetObjectNode is not set",LogType.Error);
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// Type of interface, in this case IXRayOfficeControl. Used to identifiy the 
		/// object type.
		/// </summary>
		public string type
		{
			// Same lookup as name, but a missing type attribute gives an empty string without any
			// log entry.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["type"]!=null)
					{
						strRet = Attributes["type"].Value;
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// A NetObject always requires a handle node.
		/// The handle contains the full type definition of the NetObject so that is can be
		/// reconstructed with reflection. An netobject with the typedescription "XRayOfficeCore.Console.ConsoleObject, XRayOffice" 
		/// could look like:
		///		<NetObject ... >
		///			<Handle>XRayOfficeCore.Console.ConsoleObject, XRayOffice</Handle>
		///		</NetObject>
		/// </summary>
		public string Handle
		{
			// Reads the InnerText of the first child node whatever its name, so a Handle element
			// is only found if it comes first. With no children the result is an empty string.
			get
			{
				string strRet = string.Empty;
				try
				{
					if( (ChildNodes != null) &&
						(ChildNodes.Count > 0) )
					{
						strRet = ChildNodes[0].InnerText;
					}
				}
				catch
				{
				}

				return strRet;
			}
			// A Handle element is created only when the element has no children at all. Otherwise
			// the first existing child receives the text. The new element comes from
			// RessourceManager's ConfigFile, and AppendChild only accepts nodes of the same
			// document, so this node must belong to that ConfigFile.
			internal set
			{
				if(ChildNodes.Count==0)
				{
					XmlElement xmlElem = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");

					AppendChild(xmlElem);
				}


				ChildNodes[0].InnerText = value;
			}
		}

		/// <summary>
		/// Returns an ArrayList with all not known attributes (other then type and name).
		/// </summary>
		public ArrayList AdditionalAttributes
		{
			// Returns the live XmlAttribute objects, not copies of their values. Example: for
			// NetObject name="A" type="B" x="1", the list holds only the x attribute.
			get
			{
				ArrayList arrAttribs = new ArrayList();

				foreach(XmlAttribute attrib in Attributes)
				{
					if(! s_arrKnownAttributes.Contains(attrib.Name) )
					{
						arrAttribs.Add(attrib);
					}
				}

				return arrAttribs;
			}
		}

		/// <summary>
		/// Returns all subnodes of the node <Settings>
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> Settings
		{
			// Each child node of the first Settings element becomes one entry, keyed by its node
			// name with its InnerText as the value. For example, Settings containing Port 80 gives
			// Port → "80". A missing Settings element gives an empty dictionary. Two children with
			// the same name make Dictionary.Add throw ArgumentException, which is not caught here.
			get
			{
                System.Collections.Generic.Dictionary<string, string> lvc = new System.Collections.Generic.Dictionary<string, string>();

				XmlNode settings = this.SelectSingleNode("Settings");
				if(settings == null)
					return lvc;

				foreach(XmlNode node in settings.ChildNodes)
				{
					lvc.Add(node.Name, node.InnerText);
				}
				
				return lvc;
			}
		}
		#endregion

		#region protected fields
		/// <summary>
		/// List with known attributes for this type of node.
		/// </summary>
		protected static ArrayList s_arrKnownAttributes = new ArrayList();
		#endregion
	}

	/// <summary>
	/// Class for saving COMObject (COM-based IXrayOfficePanel) nodes.
	/// </summary>
	public class XRayOfficeConfigFile_COMObjectNode: XmlElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strPrefix">Prefix for the node.</param>
		/// <param name="strLocalName">Node name.</param>
		/// <param name="strNamespaceURI">Namespace URI.</param>
		/// <param name="doc">Document of the node
		/// The document in which the node is present.
		/// Important: The document is needed to create new nodes. If the document is not
		/// referenced then the inserting into the document will fail.
		/// </param>
		public XRayOfficeConfigFile_COMObjectNode(
			string strPrefix,
			string strLocalName,
			string strNamespaceURI,
			XmlDocument doc
			) : base(strPrefix,strLocalName,strNamespaceURI,doc)
		{
			// fill arrayList with known attributes ("type", "name"):
			s_arrKnownAttributes.Add("type");
			// Fills this class's own static list, which is separate from the lists of the other
			// node classes, with the two attribute names treated as known.
			s_arrKnownAttributes.Add("name");
		}
		#region properties
		/// <summary>
		/// Getting and setting of the attributes. A name for the 
		/// node is required.
		/// </summary>
		public string name
		{
			// Returns the name attribute, or an empty string plus an error log entry when it is
			// missing.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["name"]!=null)
					{
						strRet = Attributes["name"].Value;
					}
					else
					{
						Logger.getInstance().Write("The attribute name of a ComObjectNode is not set",LogType.Error);
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// Type of interface, in this case IXRayOfficeControl. Used to identifiy the 
		/// object type.
		/// </summary>
		public string type
		{
			// Returns the type attribute, or an empty string when it is missing; nothing is
			// logged.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["type"]!=null)
					{
						strRet = Attributes["type"].Value;
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// A COMObject always requires a handle node.
		/// The handle node has an attribute with the name ProgID. Example for the
		/// MS-Excel: Excel.Application.
		/// </summary>
		public string ProgID
		{
			// Looks up the Handle element by name rather than by position. A missing Handle
			// element or ProgID attribute throws inside the try, so it is logged and the result is
			// an empty string. The log text uses Name, the element's own tag name, not the name
			// attribute.
			get
			{
				string strRet = string.Empty;

				try
				{
					strRet = SelectSingleNode("Handle").Attributes["ProgID"].Value;
				}
				catch
				{
					Logger.getInstance().Write(String.Format("the ProgID for resource node {0} is not set", Name),LogType.Error);
				}
				
				return strRet;
			}
			// Finds or creates the Handle element and sets only its ProgID attribute, leaving
			// other children and attributes untouched.
			internal set
			{
				XmlElement xmlHandle = this.SelectSingleNode("Handle") as XmlElement;
				if(xmlHandle == null)
				{
					xmlHandle = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");
					AppendChild(xmlHandle);
				}

				xmlHandle.SetAttribute("ProgID", value);
			}
		}

		/// <summary>
		/// The optional attribute Server of the handle node, which names the
		/// server on which the object is instantiated.
		/// </summary>
		public string Server
		{
			// Reads the Server attribute from the first child node, while the setter writes it on
			// the element named Handle. The two agree only when Handle is the first child. Missing
			// values give an empty string without logging.
			get
			{
				string strRet = string.Empty;

				try
				{
					if(ChildNodes != null && 
						ChildNodes.Count > 0 &&
						ChildNodes[0].Attributes["Server"] != null)
					{
						strRet = ChildNodes[0].Attributes["Server"].Value;
					}
				}
				catch
				{
				}
				
				return strRet;
			}
			// Creates the Handle element if needed, through the ConfigFile document, then sets its
			// Server attribute.
			internal set
			{
				XmlElement xmlHandle = this.SelectSingleNode("Handle") as XmlElement;
				if(xmlHandle == null)
				{
					xmlHandle = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");
					AppendChild(xmlHandle);
				}

				xmlHandle.SetAttribute("Server", value);
			}
		}

		/// <summary>
		/// A COMObject always requires a handle node.
		/// Returns the ProgID of the COM-Object.
		/// </summary>
		public string Handle
		{
			// Only a getter: it forwards to ProgID, so a missing ProgID is logged there and an
			// empty string is returned.
			get
			{
				string strRet = string.Empty;
				
				try
				{
					strRet = ProgID;
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// Returns an ArrayList with all not known attributes (other then type and name).
		/// </summary>
		public ArrayList AdditionalAttributes
		{
			// Same filtering as in the other node classes, against this class's own
			// known-attribute list.
			get
			{
				ArrayList arrAttribs = new ArrayList();

				foreach(XmlAttribute attrib in Attributes)
				{
					if(! s_arrKnownAttributes.Contains(attrib.Name) )
					{
						arrAttribs.Add(attrib);
					}
				}

				return arrAttribs;
			}
		}

		/// <summary>
		/// Returns all subnodes of the node <Settings>
		/// </summary>
        public System.Collections.Generic.Dictionary<string, string> Settings
		{
			// Builds a name-to-text dictionary from the Settings children. It is empty when
			// Settings is absent, and a duplicate child name throws from Add.
			get
			{
                System.Collections.Generic.Dictionary<string, string> lvc = new System.Collections.Generic.Dictionary<string, string>();

				XmlNode settings = this.SelectSingleNode("Settings");
				if(settings == null)
					return lvc;

				foreach(XmlNode node in settings.ChildNodes)
				{
					lvc.Add(node.Name, node.InnerText);
				}
				
				return lvc;
			}
		}
		#endregion

		#region protected fields
		/// <summary>
		/// List with known attributes for this type of node.
		/// A COMObject (IXRayOfficePanel) has to have at least two attributes: name and type.
		/// Any other attribute is treated as an additional attribute.
		/// </summary>
		protected static ArrayList s_arrKnownAttributes = new ArrayList();
		#endregion
	}
	
	/// <summary>
	/// Class for saving NetCOMObject (.Net based IXrayOfficePanel) nodes.
	/// </summary>
	public class XRayOfficeConfigFile_NetCOMObjectNode: XmlElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strPrefix">Prefix for the node.</param>
		/// <param name="strLocalName">Node name.</param>
		/// <param name="strNamespaceURI">Namespace URI.</param>
		/// <param name="doc">Document of the node
		/// The document in which the node is present.
		/// Important: The document is needed to create new nodes. If the document is not
		/// referenced then the inserting into the document will fail.
		/// </param>
		public XRayOfficeConfigFile_NetCOMObjectNode(
			string strPrefix,
			string strLocalName,
			string strNamespaceURI,
			XmlDocument doc
			) : base(strPrefix,strLocalName,strNamespaceURI,doc)
		{
			// fill arrayList with known attributes ("type", "name"):
			s_arrKnownAttributes.Add("type");
			// Registers "type" and "name" in this class's static known-attribute list.
			s_arrKnownAttributes.Add("name");
		}
		#region properties
		/// <summary>
		/// Getting and setting of the attributes. A name for the 
		/// node is required.
		/// </summary>
		public string name
		{
			// Returns the name attribute, logging an error and returning an empty string when it
			// is absent.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["name"]!=null)
					{
						strRet = Attributes["name"].Value;
					}
					else
					{
						Logger.getInstance().Write("The attribute name of a NetComObjectNode is not set",LogType.Error);
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// Type of interface, in this case IXRayOfficeControl. Used to identifiy the 
		/// object type.
		/// </summary>
		public string type
		{
			// Returns the type attribute or an empty string, with no logging.
			get
			{
				string strRet = string.Empty;
				try
				{
					if(Attributes["type"]!=null)
					{
						strRet = Attributes["type"].Value;
					}
				}
				catch
				{
				}

				return strRet;
			}
		}

		/// <summary>
		/// A NetCOMObject always requires a handle node.
		/// The handle node has an attribute with the name ProgID. Example for the
		/// MS-Excel: Excel.Application. The second attribute is the optional server name. Without
		/// a sever name, the object is instantiated on the maindesktop, otherwise a server name like
		/// "localhost" or an IP-address will instantiate the object on the desired server.
		/// </summary>
		public string ProgID
		{
			// Reads ProgID from the first child node by position. An empty element or a first
			// child without ProgID is logged as an error and returns an empty string.
			get
			{
				string strRet = string.Empty;
				
				try
				{
					if( (ChildNodes != null) &&
						(ChildNodes.Count > 0) &&
						(ChildNodes[0].Attributes["ProgID"]!=null) )
					{
						strRet = ChildNodes[0].Attributes["ProgID"].Value;
					}
					else
					{
						Logger.getInstance().Write("The attribute ProgID of a NetCOMObjectNode is not set.",LogType.Error);
					}
				}
				catch
				{
				}

				return strRet;
			}
			// Locates Handle by name, creating and appending it when absent, then sets the ProgID
			// attribute.
			internal set
			{
				XmlElement xmlHandle = this.SelectSingleNode("Handle") as XmlElement;

				if(xmlHandle == null)
				{
					xmlHandle = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");
					AppendChild(xmlHandle);
				}

				xmlHandle.SetAttribute("ProgID", value);
			}

		}

		/// <summary>
		/// A NetCOMObject always requires a handle node.
		/// The handle node has an attribute with the name ProgID. Example for the
		/// MS-Excel: Excel.Application. The second attribute is the optional server name. Without
		/// a sever name, the object is instantiated on the maindesktop, otherwise a server name like
		/// "localhost" or an IP-address will instantiate the object on the desired server.
		/// </summary>
		public string Server
		{
			// Returns the first child's Server attribute. If that child exists but has no Server
			// attribute, an error is logged. If the element has no children, an empty string is
			// returned with no log entry.
			get
			{
				string strRet = string.Empty;

				try
				{
					if( (ChildNodes != null) &&
						(ChildNodes.Count > 0) )
					{
						if(ChildNodes[0].Attributes["Server"]!=null)
						{
							strRet = ChildNodes[0].Attributes["Server"].Value;
						}
						else
						{
							Logger.getInstance().Write("The attribute Server of a NetCOMObjectNode is not set.",LogType.Error);
						}
					}
				}
				catch
				{
				}
				
				return strRet;
			}
			// Sets Server on the Handle element, creating the element through the ConfigFile
			// document when none exists.
			internal set
			{
				XmlElement xmlHandle = this.SelectSingleNode("Handle") as XmlElement;

				if(xmlHandle == null)
				{
					xmlHandle = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");
					AppendChild(xmlHandle);
				}

				xmlHandle.SetAttribute("Server", value);
			}
		}

		/// <summary>
		/// A NetCOMObject always requires a handle node.
		/// Returns the inner text of the handle node.
		/// </summary>
		public string Handle
		{
			// Returns the first child's InnerText, or logs an error and returns an empty string
			// when the element has no children.
			get
			{
				string strRet = string.Empty;

				try
				{
					if( (ChildNodes != null) &&
						(ChildNodes.Count > 0) )
					{
						strRet = ChildNodes[0].InnerText;
					}
					else
					{
						Logger.getInstance().Write("The Handle node of a NetCOMObjectNode is not set.",LogType.Error);
					}
				}
				catch
				{
				}
				
				return strRet;
			}
			// Setting InnerText on the Handle element replaces its child nodes with a single text
			// node but keeps its attributes. Any ProgID and Server values therefore survive.
			internal set
			{
				XmlElement xmlHandle = this.SelectSingleNode("Handle") as XmlElement;

				if(xmlHandle == null)
				{
					xmlHandle = RessourceManager.getInstance().ConfigFile.CreateElement("Handle");
					AppendChild(xmlHandle);
				}

				xmlHandle.InnerText = value;
			}
		}

		/// <summary>
		/// Returns an ArrayList with all not known attributes (other then type and name).
		/// </summary>
		public ArrayList AdditionalAttributes
		{
			// Returns the attributes whose names are not in this class's known list, as live
			// XmlAttribute objects.
			get
			{
				ArrayList arrAttribs = new ArrayList();

				foreach(XmlAttribute attrib in Attributes)
				{
					if(! s_arrKnownAttributes.Contains(attrib.Name) )
					{
						arrAttribs.Add(attrib);
					}
				}

				return arrAttribs;
			}
		}

		/// <summary>
		/// Returns all subnodes of the node <Settings>
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> Settings
		{
			// Maps each Settings child's name to its inner text. The dictionary is empty without
			// Settings, and duplicate child names throw.
			get
			{
                System.Collections.Generic.Dictionary<string, string> lvc = new System.Collections.Generic.Dictionary<string, string>();

				XmlNode settings = this.SelectSingleNode("Settings");
				if(settings == null)
					return lvc;

				foreach(XmlNode node in settings.ChildNodes)
				{
					lvc.Add(node.Name, node.InnerText);
				}
				
				return lvc;
			}
		}
		#endregion

		#region protected fields
		/// <summary>
		/// List with known attributes for this type of node.
		/// </summary>
		protected static ArrayList s_arrKnownAttributes = new ArrayList();
		#endregion
	}

	/// <summary>
	/// Class for handelling the config file.
	/// </summary>
	public class XRayOfficeConfigFile : XmlDocument
	{
		#region constants
		/// <summary>
		/// Source strings for the key and IV. The Key and IV setters pad or trim them into byte
		/// arrays of legal length before use.
		/// </summary>
		private const string c_strKeyName = @"KEY_PLACEHOLDER";
		private const string c_strIV = @"IV_PLACEHOLDER";
		#endregion

		#region constructor
		/// <summary>
		/// Constructor, creates a configuration file object.
		/// </summary>
		public XRayOfficeConfigFile()
		{
			// A new document saves as plain XML until Load reads an .ezr file or Save(string,
			// bool) is called with true.
			m_bIsCrypted = false;

		}
		#endregion

		#region properties
		/// <summary>
		/// Returns the document element node.
		/// </summary>
		public XmlNode RootNode
		{
			// Returns null when the document has no XRayOffice root element.
			get
			{
				return SelectSingleNode("XRayOffice");
			}
		}

		/// <summary>
		/// Returns the XRayOfficeConfigFile_AppNode node which must be a direct
		/// child of "XRayOffice". It is cast to an XRayOfficeConfigFile_AppNode object.
		/// </summary>
		public XRayOfficeConfigFile_AppNode AppSection
		{
			// This and the other section properties return the references cached by Load. They
			// stay null until Load has run.
			get
			{
				return m_appNode;
			}
		}

		/// <summary>
		/// Returns the node with the panel definitions.
		/// </summary>
		public XRayOfficeConfigFile_PanelsNode PanelsSection
		{
			get
			{
				return m_panelsNode;
			}
		}

		/// <summary>
		/// Returns the node with the ressource definitions.
		/// </summary>
		public XRayOfficeConfigFile_RessourceNode RessourcesSection
		{
			get
			{
				return m_ressourcesNode;
			}
		}

		/// <summary>
		/// Returns the node of the current layout.
		/// </summary>
		public XRayOfficeConfigFile_LayoutNode LayoutSection
		{
			get
			{
				// GetLayout replaces this reference, and the replacement may be an element that
				// was created but never inserted into this document.
				return m_layoutNode;
			}
		}

		/// <summary>
		/// Returns the Language section
		/// </summary>
		public XRayOfficeConfigFile_LanguageNode LanguagesSection
		{
			get
			{
				return m_languagesNode;
			}
		}

		/// <summary>
		/// Returns all layouts
		/// </summary>
		public XmlNodeList Layouts
		{
			get
			{
				// Evaluated on every call against the current document, so it reflects layouts
				// added or removed since Load.
				return SelectNodes("XRayOffice/Layout");
			}
		}

		/// <summary>
		/// Returns if the document is encrypted.
		/// </summary>
		public bool IsEncrypted
		{
			get
			{
				// True after loading an .ezr file or after Save(string, true); Save(string) uses
				// it to decide whether to encrypt.
				return m_bIsCrypted;
			}
		}
		#endregion

		#region XmlDocument overrides
		/// <summary>
		/// Loads a file into the document object. As there exists the possibility
		/// that the input file is encrypted or not, the filename has to be checked. If
		/// the name ends with XML then we assume it isn't encrypted and the file is loaded into the
		/// document. If the file ends with EZR we assume that the file is encrypted and we have to 
		/// decrpyt it into a document.
		/// </summary>
		/// <param name="strFilename">
		/// Filename to load. If no absolute path is given
		/// the assembly path is used.
		/// </param>
		public override void Load(string strFilename)
		{
			// FileInfo.FullName resolves a relative name against the process's current directory.
			// The result is also stored in BaseFile.
			string strFullPath = new FileInfo(strFilename).FullName;

			// check if the file has to be decrypted
			if(CheckIsCrypted(strFullPath))
			{
				// decrypt it
				DecrpytDoc(strFullPath);
				BaseFile = strFullPath;
				m_bIsCrypted = true;
			}
			else
			{
				// load normal XML document
				base.Load(strFullPath);
				BaseFile = strFullPath;
			}

			// create specific nodes
			m_appNode = (XRayOfficeConfigFile_AppNode)this.SelectSingleNode("XRayOffice/App");
			// These casts work because XmlDocument.Load creates every element through the
			// overridden CreateElement, which returns the typed subclasses. A missing element
			// yields null, and the m_appNode access below then fails for a missing App.
			m_panelsNode = (XRayOfficeConfigFile_PanelsNode)this.SelectSingleNode("XRayOffice/Panels");
			m_ressourcesNode = (XRayOfficeConfigFile_RessourceNode)this.SelectSingleNode("XRayOffice/Ressources");
			m_languagesNode = (XRayOfficeConfigFile_LanguageNode)this.SelectSingleNode("XRayOffice/Languages");
			// An empty SelectedLayout selects the first Layout element. Otherwise the Layout whose
			// Name attribute equals the value is chosen, or null if none matches.
			if(m_appNode.SelectedLayout != string.Empty)
				m_layoutNode = (XRayOfficeConfigFile_LayoutNode)this.SelectSingleNode("XRayOffice/Layout[@Name='" + m_appNode.SelectedLayout + "']");
			else
				m_layoutNode = (XRayOfficeConfigFile_LayoutNode)this.SelectSingleNode("XRayOffice/Layout");

		}

		/// <summary>
		/// Sets whether the document is saved encrypted and saves it.
		/// </summary>
		/// <param name="strFilename">Filename to save document</param>
		/// <param name="bEncrypted">false if the file should be saved without encryption</param>
		public void Save(string strFilename, bool bEncrypted)
		{
			// The flag stays set after this call, so later Save(string) calls keep the same
			// format.
			m_bIsCrypted = bEncrypted;

			// save document
			Save(strFilename);
		}

		/// <summary>
		/// Saves the document, encrypted if m_bIsCrypted is true.
		/// </summary>
		/// <param name="strFilename">Filename to save document</param>
		public override void Save(string strFilename)
		{
			// save
			if(m_bIsCrypted)
			{
				// encryption rocks
				Encrypt(strFilename, this);
			}
			else
			{
				// otherwise just save xml
				base.Save(strFilename);
			}
		}

		/// <summary>
		/// Overridden creation of xml nodes.
		/// </summary>
		/// <param name="strPrefix"></param>
		/// <param name="strLocalName"></param>
		/// <param name="strNamespaceURI"></param>
		/// <returns></returns>
		public override System.Xml.XmlElement CreateElement(string strPrefix, string strLocalName, string strNamespaceURI)
		{
			// create app node
			if(strLocalName == "App")
			{
				// Typed nodes are chosen by local name only; the prefix and namespace are passed
				// through unchanged. Names that match nothing here fall through to a plain
				// XmlElement.
				return new XRayOfficeConfigFile_AppNode(strPrefix,strLocalName, strNamespaceURI, this);
			}

			// create layout node
			if(strLocalName == "Layout")
			{
				return new XRayOfficeConfigFile_LayoutNode(strPrefix,strLocalName, strNamespaceURI, this);
			}

			// create language node
			if(strLocalName == "Languages")
			{
				return new XRayOfficeConfigFile_LanguageNode(strPrefix,strLocalName, strNamespaceURI, this);
			}

			// create panels node
			if(strLocalName == "Panels")
			{
				return new XRayOfficeConfigFile_PanelsNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// create panel node
			if(strLocalName == "Panel")
			{
				// "Panel" and "AppPanel" both produce an XRayOfficeConfigFile_AppPanelNode.
				return new XRayOfficeConfigFile_AppPanelNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// create deskpanel node
			if(strLocalName == "DeskPanel")
			{
				return new XRayOfficeConfigFile_DeskPanelNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// create apppanel node
			if(strLocalName == "AppPanel")
			{
				return new XRayOfficeConfigFile_AppPanelNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// create toolpanel node
			if(strLocalName == "ToolPanel")
			{
				return new XRayOfficeConfigFile_ToolPanelNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// ressources node
			if(strLocalName == "Ressources")
			{
				return new XRayOfficeConfigFile_RessourceNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// netobject node
			if(strLocalName == "NetObject")
			{
				return new XRayOfficeConfigFile_NetObjectNode(strPrefix,strLocalName, strNamespaceURI, this);
			}
			// comobject node
			if(strLocalName == "COMObject")
			{
				return new XRayOfficeConfigFile_COMObjectNode(strPrefix, strLocalName, strNamespaceURI, this);
			}
			// netcomobject node
			if(strLocalName == "NetCOMObject")
			{
				return new XRayOfficeConfigFile_NetCOMObjectNode(strPrefix, strLocalName, strNamespaceURI, this);
			}
			
			// otherwise return normal xml element
			return base.CreateElement(strPrefix, strLocalName, strNamespaceURI);
		}
		#endregion
		
		#region public methods
		/// <summary>
		/// This method returns the node for the given layout. It also
		/// checks if another xml file with the pattern [Filename].[Nachname].xml (eg:
		/// XRayOfficeConfig.[Nachname].xml, [Filename] = "XRayOfficeConfig", [Nachname] = user name) is avail.
		/// If a layout is avail then it is loaded into this document instance otherwise the "normal"
		/// layout is loaded into the file.
		/// </summary>
		/// <param name="strLayoutName">Name of the layout</param>
		/// <returns>Node object</returns>
		public XRayOfficeConfigFile_LayoutNode GetLayout(string strLayoutName)
		{
			// build filename:
			if(AppSection.AllowUserXml && RessourceManager.getInstance().CurrentUser!=null &&
				RessourceManager.getInstance().CurrentUser.UserName!=string.Empty)
			{
				try
				{
					// [Filename w/o ending].[Nachname].xml

					string strFile = BaseURI.Remove(BaseURI.IndexOf(".xml")) +
						"." + RessourceManager.getInstance().CurrentUser.UserName + ".xml";

					// check if file exists:
					XmlDocument xmlDocTemp = new XmlDocument();

					// if it not exists, create it
					if(! System.IO.File.Exists(new Uri(strFile).LocalPath))
					{
						// create xmlfile and save since the file does not exists
						xmlDocTemp.AppendChild(xmlDocTemp.CreateXmlDeclaration("1.0","utf-8",string.Empty));
						// When the user file does not exist yet, it is seeded with a copy of every
						// Layout in this document, including attributes and inner XML, under a new
						// XRayOffice root.
						XmlNode root = xmlDocTemp.CreateElement("XRayOffice");

						foreach(XmlNode node in Layouts)
						{
							XmlNode layout = xmlDocTemp.CreateElement("Layout");
							// copy attributes
							foreach(XmlAttribute attrib in node.Attributes)
							{
								layout.Attributes.Append(xmlDocTemp.CreateAttribute(attrib.Name)).Value = attrib.Value;
							}
							// copy content:
							layout.InnerXml = node.InnerXml;
							root.AppendChild(layout); 
						}

						xmlDocTemp.AppendChild(root);
						// Uri.LocalPath turns the file URI into a file-system path for Save and
						// File.Exists.
						xmlDocTemp.Save(new Uri(strFile).LocalPath);
					}
					else
					{
						// load file
						xmlDocTemp.Load( strFile );
					}
				
					// get layout with the given name
					XmlNode layoutNode;
					// An empty layout name takes the first Layout in the user file; otherwise the
					// match is on the Name attribute.
					if(strLayoutName == string.Empty)
						layoutNode = xmlDocTemp.SelectSingleNode("XRayOffice/Layout");
					else
						layoutNode = xmlDocTemp.SelectSingleNode("XRayOffice/Layout[@Name='" + strLayoutName + "']");
					// Returns null without changing m_layoutNode when the user file lacks the
					// requested layout.
					if(layoutNode == null)
						return null;

					// take node of the current document to shorten type to "XRayOfficeConfigFile_LayoutNode"
					XRayOfficeConfigFile_LayoutNode xmlNode = (XRayOfficeConfigFile_LayoutNode)this.CreateElement("Layout");
					// The user layout is rebuilt through this document's CreateElement so that it
					// becomes an XRayOfficeConfigFile_LayoutNode. The copy is not appended to this
					// document; it only becomes the cached LayoutSection.
					foreach(XmlAttribute attrib in layoutNode.Attributes)
					{
						xmlNode.Attributes.Append( CreateAttribute(attrib.Name) ).Value = attrib.Value;
					}
					xmlNode.InnerXml = layoutNode.InnerXml;
				
					// return name if everything worked fine.
					m_layoutNode = xmlNode;
					return m_layoutNode;
				}
				catch
				{
					// On any failure in the user-file path, the cached layout is kept when its
					// name matches. Otherwise execution falls through to the lookup in this
					// document.
					if(m_layoutNode.LayoutName == strLayoutName)
						return m_layoutNode;
				}
			}

			// Without user files, an empty name returns the current layout unchanged.
			if(strLayoutName == string.Empty)
				return m_layoutNode;
			// Replaces the cached layout with the matching Layout element of this document. A name
			// that matches nothing leaves LayoutSection null.
			m_layoutNode = (XRayOfficeConfigFile_LayoutNode)this.SelectSingleNode("XRayOffice/Layout[@Name='" + strLayoutName + "']");
			return m_layoutNode;
			
		}

		/// <summary>
		/// Performs the saving of the user layout into a file with the user token
		/// name as extension + filename previously loaded.
		/// </summary>
		public void SaveUserLayoutFile()
		{
			// Writes the current LayoutSection back into the user's layout file, found by the same
			// name rule as GetLayout. Every failure, including a null CurrentUser, is swallowed,
			// so the call never throws.
			try
			{
				XmlDocument xmlDocUserLayouts = new XmlDocument();
	
				// build filename:
				try
				{			
					// [Filename w/o ending].[Nachname].xml
					string strFile = BaseURI.Remove(BaseURI.IndexOf(".xml")) +
						"." + RessourceManager.getInstance().CurrentUser.UserName + ".xml";
					
					// check if file exists:
					if(! System.IO.File.Exists(new Uri(strFile).LocalPath))
					{
						// A user file is only updated, never created here; GetLayout is the place
						// that creates it.
						return;
					}
				
					xmlDocUserLayouts.Load( strFile );
				
					// get layout with the given name
					XmlNode xmlNodePath;
					// The target layout is the one whose Name equals the current layout's name, or
					// the first Layout when that name is empty.
					if(LayoutSection.LayoutName == string.Empty)
					{
						xmlNodePath = xmlDocUserLayouts.SelectSingleNode("XRayOffice/Layout");
					}
					else
					{
						xmlNodePath = xmlDocUserLayouts.SelectSingleNode("XRayOffice/Layout[@Name='" + LayoutSection.LayoutName + "']");
					}
						
					// The target's attributes and content are replaced wholesale by those of
					// LayoutSection. If no target was found, xmlNodePath is null, the resulting
					// exception is swallowed, and nothing is saved.
					xmlNodePath.Attributes.RemoveAll();
					XmlAttribute xmlAttrib;
					foreach(XmlAttribute attrib in LayoutSection.Attributes)
					{
						xmlAttrib = xmlDocUserLayouts.CreateAttribute(attrib.Name);
						xmlAttrib.Value = attrib.Value;
						xmlNodePath.Attributes.Append(xmlAttrib);
					}
					// Content is copied as markup text, so the user document receives its own new
					// nodes.
					xmlNodePath.InnerXml = LayoutSection.InnerXml;

					//save back to xmlfile;
					xmlDocUserLayouts.Save( new Uri(xmlDocUserLayouts.BaseURI).LocalPath );
				}
				catch
				{
				}

			}
			catch
			{
			}

		}
		#endregion

		#region private properties
		/// <summary>
		/// ISO-8859-1 maps each byte 0–255 to the character with the same code and back, so the
		/// string and byte forms convert one to one.
		/// </summary>
		private string Key
		{
			get
			{
				// write to string
				return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(m_smal.Key);
			}
			set
			{
				// pad until the length is a valid key size
				while( ! m_smal.ValidKeySize(value.Length * 8) )
				{
					// Appends "v" until the bit length is a legal key size. For example, a
					// 20-character value is 160 bits, which Rijndael does not accept, so four
					// characters are added to reach 24 characters (192 bits). Assigning Key then
					// sets the key size to that length.
					if(value.Length * 8 < m_smal.LegalKeySizes[0].MaxSize) 
					{
						value += "v";
                        continue;
					}
					
				}
			
				// Characters above 255 have no single-byte ISO-8859-1 form, so such a key is
				// rejected with a CryptographicException.
				for (int i = 0; i < value.Length; i++)
				{
					if (value[i] > 255)
					{
						throw new CryptographicException("Der übergebene Schlüssel enthält mindestens ein Unicode-Zeichen, das größer ist als 0x00FF (255): " +
							value[i] + " (" + ((int)value[i]) + "). " +
							"Unterstützt werden lediglich 8-Bit-Unicode-Zeichen");
					}
				}

				// create byte array:
				m_smal.Key	= System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(value); 
			}
		}

		/// <summary>
		/// With BlockSize 256 the IV must be 32 characters, and therefore 32 bytes, long.
		/// </summary>
		private string IV
		{
			get
			{
				// write to string
				return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(m_smal.IV);
			}
			set
			{
				// Length must match the block size
				while( value.Length*8 != m_smal.BlockSize )
				{
					// A short value is padded with "Z" at the end. For example, 20 characters get
					// twelve "Z" appended.
					if(value.Length * 8 < m_smal.BlockSize) 
					{
						value += "Z";
						continue;
					}

					// A long value loses characters from the front. For example, 40 characters
					// drop their first 8.
					if(value.Length * 8 > m_smal.BlockSize) 
					{
						value = value.Substring(1);
						continue;
					}
				}
			
				//Überprüfen, ob die Werte im richtigen Wertebereich liegen
				for (int i = 0; i < value.Length; i++)
				{
					// Characters above 255 are reported in a message box, and the assignment below
					// still runs.
					if (value[i] > 255)
					{
						MessageBox.Show("Der übergebene Initialisierungsvektor enthält mindestens ein Unicode-Zeichen, das größer ist als 0x00FF (255): " +
							value[i] + " (" + ((int)value[i]) + "). " +
							"Unterstützt werden lediglich 8-Bit-Unicode-Zeichen");
					}
				}

				// create byte array:
				m_smal.IV	= System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(value); 
			}
		}

		/// <summary>
		/// The file which is loaded
		/// </summary>
		public string BaseFile
		{
			// Holds the full path passed to Load. It is separate from BaseURI, which Load also
			// sets as a file URI.
			get {return m_strFileString;}
			set {m_strFileString = value;}
		}
		#endregion


		#region private methods
		/// <summary>
		/// Checks if the file is a xml or a ezr file.
		/// </summary>
		/// <param name="strFilename"></param>
		private bool CheckIsCrypted(string strFilename)
		{
			// The extension comparison is case-sensitive and takes the text after the last dot.
			// For example, C:\cfg\XRayOffice.ezr gives "ezr".
			string strEnding = string.Empty;
			strEnding = strFilename.Substring(strFilename.LastIndexOf('.')+1);

			if(strEnding == "xml")
			{
				return false;
			}

			if(strEnding == "ezr")
			{
				return true;
			}

			// Any other extension, such as "XML" in upper case, throws here, and Load lets the
			// exception propagate.
			throw(new System.Exception());

		}


		/// <summary>
		/// Decrypting the docment.
		/// </summary>
		/// <param name="strFilename">Filename of the encrypted file</param>
		internal void DecrpytDoc(string strFilename)
		{
			XmlDocument xmlDoc = new XmlDocument();

			// create crypto provider
			if (m_smal == null) 
			{			
				// The algorithm object is created once and shared with Encrypt. BlockSize and
				// KeySize must be set before Key and IV, because those setters size their values
				// from BlockSize and LegalKeySizes.
				m_smal	= new RijndaelManaged(); 
				m_smal.BlockSize = 256;
				m_smal.KeySize = 256;
				m_smal.Mode = CipherMode.CBC;
				
				// set values
				Key = c_strKeyName;
				// Mode, key and IV must match the values used by Encrypt, or the decrypted bytes
				// will not be valid XML.
				IV	= c_strIV;
			}
			
			// same padding as used for encryption
			m_smal.Padding	= PaddingMode.ISO10126;

			// open filestream
			using(FileStream fs = new FileStream(strFilename, FileMode.Open))
			{
				// The decryptor reads from the file stream, and Load(Stream) parses the plaintext
				// directly into this document through the typed CreateElement.
				ICryptoTransform decryptor = m_smal.CreateDecryptor();

				// decrypt and save as xml
				using (Stream ms = new MemoryStream())
				{
					using(CryptoStream cs = new CryptoStream(fs, decryptor, CryptoStreamMode.Read))
					{
						// read from the beginning
						fs.Seek(0, System.IO.SeekOrigin.Begin);
						try
						{
							// This is XmlDocument's Stream overload, not the overridden
							// Load(string). A read or parse failure is not rethrown: it only adds
							// a warning when the splash screen implements ISplashWarning, and Load
							// continues afterwards.
							Load( cs );
						}
						catch(Exception)
						{
							if(RessourceManager.getInstance().SplashScreen is ISplashWarning)
								((ISplashWarning)RessourceManager.getInstance().SplashScreen).AddWarning(Properties.Resources.CanNotLoadDecryptedFile);
						}

						cs.Close();
					}

					try
					{
						ms.Close();
					}
					catch
					{
					}
				}
				fs.Close();
			}
		}


		/// <summary>
		/// Method for encrypting an XmlDocument object.
		/// </summary>
		/// <param name="strFileName">Filename of the encrypted file</param>
		/// <param name="xmlDoc">XmlDocument object</param>
		/// <returns>true on success</returns>
		private bool Encrypt(string strFileName, XmlDocument xmlDoc)
		{
			// Returns false for a null document; otherwise it writes the encrypted file, replacing
			// any existing one, and returns true.
			if (xmlDoc == null)
			{
				return false;
			}

			// create crypto provider
			if (m_smal == null) 
			{			
				m_smal	= new RijndaelManaged(); 
				m_smal.BlockSize = 256;
				m_smal.KeySize = 256;
				m_smal.Mode = CipherMode.CBC;
				
				// set values
				Key = c_strKeyName;
				IV	= c_strIV;
			}
			// ISO10126 padding must match DecrpytDoc. The document is then written through
			// XmlDocument.Save(Stream), which is not overridden, so Save(string) is not entered
			// again.
			m_smal.Padding	= PaddingMode.ISO10126;

			// open filestream
			using(FileStream fs  = new FileStream(strFileName, FileMode.Create))
			{
				// encrypt and save stream
				using(CryptoStream cs = new CryptoStream(fs, m_smal.CreateEncryptor(),CryptoStreamMode.Write))
				{
					// save stream
					Save(cs);

					// finalize stream
					cs.Flush();
					fs.Flush();

					// make it fit
					cs.Close();
				}

				// close stream
				fs.Close();
			}
			// The using blocks and Close have already run at this point. Closing the CryptoStream
			// writes the final padded block before the file stream is closed.
			return true;
		}
		#endregion

		#region private fields
		/// <summary>
		/// Typed section references are cached by Load and returned by the section properties
		/// without a new lookup.
		/// </summary>
		private XRayOfficeConfigFile_AppNode	m_appNode;
		private XRayOfficeConfigFile_PanelsNode	m_panelsNode;
		private XRayOfficeConfigFile_RessourceNode	m_ressourcesNode;
		/// <summary>
		/// Set by Load and replaced by GetLayout, possibly with an element that is not part of this
		/// document.
		/// </summary>
		private XRayOfficeConfigFile_LayoutNode m_layoutNode;
		private XRayOfficeConfigFile_LanguageNode m_languagesNode;
		/// <summary>
		/// Chooses the format used by Save(string): encrypted when true, plain XML when false.
		/// </summary>
		private bool m_bIsCrypted;
		//Symmetric security algoithm
		private System.Security.Cryptography.SymmetricAlgorithm	m_smal;
		//filestring of the base document
		private string m_strFileString = string.Empty;
		#endregion
	}


}
