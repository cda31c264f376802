/*
 * Presents one panel element of the configuration XML as a WinForms tree node and lets a property
 * grid edit it. The constructor works on a deep copy of the element, resolves the panel's .NET
 * type from its Handle text, and recursively turns nested Panel and ToolPanel elements into child
 * nodes, pulling them out of the copy. Attributes builds a property bag once, from the type's
 * additional-setting properties and the element's own XML attributes, and routes its reads and
 * writes to that copy. Save reverses the split: it puts each child's element back under its
 * parent, deepest first, and appends the result to the configuration file's panels section.
 */
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace XRayOfficeCore.Configuration
{
    class PanelNodeAdapter : TreeNode
    {
        #region Private fields
        /// <summary>
        /// Deep copy of the source element; all edits from the property grid land here, and nested
        /// panel elements are detached from it until Save puts them back.
        /// </summary>
        private XmlElement _settingNode;
        /// <summary>
        /// Type named by the Handle text; stays null when loading it fails, which also leaves the
        /// node without text or children.
        /// </summary>
        private Type _elementType;
        private PanelType _pType;

        /// <summary>
        /// Built on the first read of Attributes and reused afterwards.
        /// </summary>
        PropertyBag _attributes;
        #endregion

        #region Constructors
        internal PanelNodeAdapter(XmlNode element)
        {
            // The element's runtime class picks the panel kind; the first matching test wins, and
            // any other node type throws.
            if (element is XRayOfficeConfigFile_AppPanelNode)
            {
                _pType = PanelType.Panel;
            }
            else if (element is XRayOfficeConfigFile_ToolPanelNode)
            {
                _pType = PanelType.ToolPanel;
            }
            else if (element is XRayOfficeConfigFile_DeskPanelNode)
            {
                _pType = PanelType.DeskPanel;
            }
            else
            {
                throw new Exception("Type of XmlNode is not supported!");
            }

            // Deep copy, so grid edits and the removal of child panels below do not alter the
            // element that was passed in.
            _settingNode = (XmlElement)element.CloneNode(true);
            
            // Must run before GetPanelAttr and before Attributes, which both read _elementType.
            this.GetElementType();

            XRayOfficePanelAttribute attr = this.GetPanelAttr();
            // Without the panel attribute, including when the type could not be loaded, the node
            // has no text and nested panel elements stay inside _settingNode instead of becoming
            // child nodes.
            if (attr != null)
            {
                this.Text = attr.DisplayName;
                this.AddChildren();
            }

            if (_pType == PanelType.Panel || _pType == PanelType.DeskPanel)
            {
                this.ImageKey = "AppPanel";
                this.SelectedImageKey = "AppPanel";
            }
            else if (_pType == PanelType.ToolPanel)
            {
                this.ImageKey = "ToolPanel";
                this.SelectedImageKey = "ToolPanel";
            }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Lazily builds the property-grid view of this panel, adding LoadOnStartUp first, then
        /// each property of the panel type marked with XRayOfficeAdditionalSettingAttribute, then
        /// every remaining XML attribute as a string; a name already added is skipped, so the
        /// earlier source wins.
        /// </summary>
        internal PropertyBag Attributes
        {
            get 
            {
                if (_attributes == null)
                {
                    _attributes = new PropertyBag();

                    PropertySpec PropertySpecs;
                    System.Collections.Generic.Dictionary<string, PropertySpec> ps = new Dictionary<string, PropertySpec>();
                    PropertyInfo[] properties = _elementType.GetProperties();

                    // LoadOnStartUp is offered as a bool even when the element has no such
                    // attribute.
                    PropertySpecs = new PropertySpec("LoadOnStartUp", typeof(bool));
                    PropertySpecs.Attributes = new Attribute[] { 
                        new System.ComponentModel.DescriptionAttribute(
                            "Ob die Load Methode beim Start ausgeführt werden soll")
                    };
                    ps.Add("LoadOnStartUp", PropertySpecs);
                
                    #region Intialisierung der Properties
                    foreach (PropertyInfo pi in properties)
                    {
                        object[] xRayOfficeAddSetting = pi.GetCustomAttributes(typeof(XRayOfficeAdditionalSettingAttribute), false);
                        System.Collections.Generic.List<Attribute> attrs = new System.Collections.Generic.List<Attribute>();

                        // Only the first XRayOfficeAdditionalSettingAttribute on a property is
                        // used.
                        if (xRayOfficeAddSetting.Length > 0 && !ps.ContainsKey(pi.Name))
                        {
                            XRayOfficeAdditionalSettingAttribute addSettingAttr = xRayOfficeAddSetting[0] as XRayOfficeAdditionalSettingAttribute;


                            if (pi.PropertyType.Equals(typeof(bool)))
                            {
                                // Writing a default of "False" into the copy lets GetValue parse
                                // it; the attribute is then part of what Save writes.
                                if (!_settingNode.HasAttribute(pi.Name))
                                {
                                    _settingNode.SetAttribute(pi.Name, "False");

                                }

                                PropertySpecs = new PropertySpec(pi.Name, typeof(bool));

                                attrs.Add(new System.ComponentModel.EditorAttribute(
                                    typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters.TypeCheckBoxInPropertyGridEditor)
                                    , typeof(System.Drawing.Design.UITypeEditor))
                                    );
                                attrs.Add(new System.ComponentModel.TypeConverterAttribute(
                                    typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters.TypeBooleanConverter))
                                    );
                            }
                            else
                            {
                                // Non-bool settings are edited as plain strings whatever the
                                // property's declared type.
                                PropertySpecs = new PropertySpec(pi.Name, typeof(string));
                            }
                            
                            attrs.Add(new System.ComponentModel.DescriptionAttribute(addSettingAttr.Description));
                            PropertySpecs.Attributes = attrs.ToArray();
                            ps.Add(PropertySpecs.Name, PropertySpecs);
                        }
                    }
                    #endregion

                    #region Initialisierung der Attributwerte
                    // Attributes already covered above keep their typed spec; the rest, such as
                    // type, become editable strings.
                    foreach (XmlAttribute attr in _settingNode.Attributes)
                    {
                        if (!ps.ContainsKey(attr.Name))
                        {
                            PropertySpecs = new PropertySpec(attr.Name, typeof(string));

                            // refWindow is shown in the grid but cannot be edited there.
                            if (PropertySpecs.Name == "refWindow")
                            {
                                PropertySpecs.Attributes = new Attribute[]{
                                    new System.ComponentModel.ReadOnlyAttribute(true)
                                };
                            }
                            ps.Add(PropertySpecs.Name, PropertySpecs);
                        }
                    }
                    #endregion

                    foreach (PropertySpec p in ps.Values)
                    {
                        _attributes.Properties.Add(p);
                    }
                    // Values are never copied into the bag; each get and set goes through these
                    // handlers straight to _settingNode.
                    _attributes.GetValue += new PropertySpecEventHandler(_attributes_GetValue);
                    _attributes.SetValue += new PropertySpecEventHandler(_attributes_SetValue);
                }
                return _attributes; 
            }
        }

        internal XmlElement SettingNode
        {
            get { return _settingNode; }
        }

        internal PanelType Paneltype
        {
            get { return _pType; }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Errors from either step are logged and not rethrown, so callers get no signal that
        /// saving failed.
        /// </summary>
        internal void Save()
        {
            try
            {
                #region Subpanels speichern
                // Child elements must be put back first, because AddChildren removed them from
                // this copy.
                this.AppendSubPanels();
                #endregion

                RessourceManager.getInstance().ConfigFile.PanelsSection.AppendChild(this.SettingNode);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Depth-first: each child rebuilds its own subtree, then its element is appended here in
        /// the order of the tree nodes, so reordering tree nodes changes the XML order. Every entry
        /// in Nodes is cast to PanelNodeAdapter, so any other TreeNode type throws.
        /// </summary>
        private void AppendSubPanels()
        {
            foreach (PanelNodeAdapter subNode in this.Nodes)
            {
                subNode.AppendSubPanels();
                this._settingNode.AppendChild(subNode.SettingNode);
            }
        }

        private void GetElementType()
        {
            try
            {
                // The Handle child holds "file:type"; e.g. "Panels.dll:Ns.MyPanel" loads
                // Panels.dll from the application path and looks up Ns.MyPanel. A missing Handle
                // or colon throws and is logged; an unknown type name leaves _elementType null.
                string[] dllUndType = _settingNode.SelectSingleNode("Handle").InnerText.Split(':');
                Assembly dll = Assembly.LoadFile(System.IO.Path.Combine(RessourceManager.ApplicationPath, dllUndType[0]));
                _elementType = dll.GetType(dllUndType[1]);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Returns the first XRayOfficePanelAttribute declared on the panel type itself (inherited
        /// ones are not searched), or null when there is none or the type is unknown.
        /// </summary>
        private XRayOfficePanelAttribute GetPanelAttr()
        {
            XRayOfficePanelAttribute xRayOfficePanelAttribute = null;
            if (_elementType == null)
                return null;
            object[] attrs = _elementType.GetCustomAttributes(typeof(XRayOfficePanelAttribute), false);
            if (attrs.Length > 0)
            {
                xRayOfficePanelAttribute = (XRayOfficePanelAttribute)attrs[0];
            }
            return xRayOfficePanelAttribute;
        }


        /// <summary>
        /// Stores the value's ToString form; a bool becomes "True" or "False", which bool.Parse in
        /// GetValue reads back.
        /// </summary>
        void _attributes_SetValue(object sender, PropertySpecEventArgs e)
        {
            _settingNode.SetAttribute(e.Property.Name, e.Value.ToString());
        }

        /// <summary>
        /// A missing attribute leaves e.Value as the handler received it; a bool spec parses the
        /// text and throws on anything bool.Parse rejects.
        /// </summary>
        void _attributes_GetValue(object sender, PropertySpecEventArgs e)
        {
            if (_settingNode.Attributes[e.Property.Name] != null)
            {
                if (e.Property.Typ.Equals(typeof(bool)))
                {
                    e.Value = bool.Parse(_settingNode.Attributes[e.Property.Name].Value);
                }
                else
                {
                    e.Value = _settingNode.Attributes[e.Property.Name].Value;
                }
            }
        }

        #region TreeView-ThingsToDo
        /// <summary>
        /// Turns each nested Panel element, then each ToolPanel element, into a child adapter,
        /// which recurses through its own constructor, and detaches that element from this copy so
        /// the copy holds only this panel's own settings. An exception, such as an unsupported
        /// child node type, is logged and stops the remaining children.
        /// </summary>
        private void AddChildren()
        {
            try
            {
                XmlNodeList children = null;

                #region HostedPanels
                children = _settingNode.SelectNodes("Panel");
                foreach (XmlNode childXmlNode in children)
                {
                    this.Nodes.Add(new PanelNodeAdapter(childXmlNode));
                    this._settingNode.RemoveChild(childXmlNode);
                }
                #endregion

                #region ToolPanels
                children = _settingNode.SelectNodes("ToolPanel");
                foreach (XmlNode toolPanelXmlNode in children)
                {
                    this.Nodes.Add(new PanelNodeAdapter(toolPanelXmlNode));
                    this._settingNode.RemoveChild(toolPanelXmlNode);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion

        #endregion
    }
}
