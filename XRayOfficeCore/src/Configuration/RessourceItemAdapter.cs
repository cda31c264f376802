/*
 * Wraps a copy of one resource entry from the XML configuration as a list view row and exposes its
 * settings to a property grid. The constructor classifies the node as COM, .NET or .NET-COM,
 * clones it, then resolves the CLR type that describes the resource; if no type is found the kind
 * drops to None and the row stays unlabelled. Attributes combines that type's additional-setting
 * properties with the element's own XML attributes, and its get and set handlers read and write
 * the cloned element. Save appends the edited clone to the resources section of the shared
 * configuration file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using System.Reflection;

namespace XRayOfficeCore.Configuration
{
    internal class RessourceItemAdapter : ListViewItem
    {
        /// <summary>
        /// Deep copy of the configuration node; edits made through Attributes land here and reach
        /// the configuration only when Save appends it.
        /// </summary>
        private XmlElement _settingNode;
        /// <summary>
        /// CLR type resolved by GetElementType; its class attribute supplies the row text and its
        /// marked properties become grid entries; null when no match is found.
        /// </summary>
        private Type _elementType;
        /// <summary>
        /// Resource kind, set from the node class in the constructor and lowered to None by
        /// GetElementType when no type is resolved.
        /// </summary>
        private RessourceType _pType;

        /// <summary>
        /// Built on the first access to Attributes and reused afterwards.
        /// </summary>
        private PropertyBag _attributes;

        internal RessourceItemAdapter(XmlNode element)
        {
            // Only the three configuration node classes are accepted; any other node throws before
            // anything is cloned.
            if (element is XRayOfficeConfigFile_COMObjectNode)
                _pType = RessourceType.Com;
            else if (element is XRayOfficeConfigFile_NetObjectNode)
                _pType = RessourceType.Net;
            else if (element is XRayOfficeConfigFile_NetCOMObjectNode)
                _pType = RessourceType.NetCom;
            else
                throw new Exception("Type of XmlNode is not supported!");

            // Cloning with all descendants keeps property grid edits away from the node passed in.
            _settingNode = (XmlElement)element.CloneNode(true);

            // Must run after _pType is set, since it branches on it, and before the labels below,
            // which need _elementType.
            GetElementType();

            // A kind of None means no type was resolved, so the row keeps empty text and no image.
            if (_pType != RessourceType.None)
            {
                this.Text = this.GetSettingAttribute().DisplayName;
                this.SubItems.Add(this.GetSettingAttribute().Description);
                if (_pType == RessourceType.Com)
                    this.ImageKey = "COMObject";
                else if (_pType == RessourceType.Net)
                    this.ImageKey = "NetObject";
                else if (_pType == RessourceType.NetCom)
                    this.ImageKey = "NetComObject";
            }
        }

        internal XmlElement SettingNode
        {
            get
            {
                return _settingNode;
            }
        }

        internal RessourceType Ressourcetype
        {
            get
            {
                return _pType;
            }
        }

        internal PropertyBag Attributes
        {
            get
            {
                // The first call builds the bag and later calls return the same instance, so
                // attributes added to the node afterwards do not become new entries.
                if (_attributes == null)
                {
                    _attributes = new PropertyBag();

                    // Using a dictionary to avoid adding attributes with the same name
                    Dictionary<string, PropertySpec> dictProperty = new Dictionary<string, PropertySpec>();

                    // Relies on _elementType having been resolved; each public property carrying
                    // XRayOfficeAdditionalSettingAttribute becomes a string entry described by
                    // that attribute's Description.
                    PropertyInfo[] properties = this._elementType.GetProperties();
                    foreach (PropertyInfo propertyInfo in properties)
                    {
                        object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(XRayOfficeAdditionalSettingAttribute), false);
                        if (customAttributes.Length > 0)
                        {
                            if (!dictProperty.ContainsKey(propertyInfo.Name))
                            {
                                XRayOfficeAdditionalSettingAttribute attribute = customAttributes[0] as XRayOfficeAdditionalSettingAttribute;
                                List<Attribute> attributes = new List<Attribute>();
                                PropertySpec attributeSpec = new PropertySpec(propertyInfo.Name, typeof(String));

                                attributes.Add(new System.ComponentModel.DescriptionAttribute(attribute.Description));

                                if (attributes.Count > 0)
                                    attributeSpec.Attributes = attributes.ToArray();

                                dictProperty.Add(attributeSpec.Name, attributeSpec);
                            }
                        }
                    }

                    // XML attributes on the element are added next, skipping names already taken
                    // by typed properties, so a setting present both ways appears once and keeps
                    // the description from the type.
                    foreach (XmlAttribute attr in this._settingNode.Attributes)
                    {
                        if (!dictProperty.ContainsKey(attr.Name))
                        {
                            PropertySpec attributeSpec = new PropertySpec(attr.Name, typeof(String));
                            dictProperty.Add(attributeSpec.Name, attributeSpec);
                        }
                    }

                    foreach (PropertySpec property in dictProperty.Values)
                    {
                        _attributes.Properties.Add(property);
                    }
                    // Values are not copied into the bag; the handlers below read and write the
                    // XML element on each grid access.
                    _attributes.GetValue += new PropertySpecEventHandler(_attributes_GetValue);
                    _attributes.SetValue += new PropertySpecEventHandler(_attributes_SetValue);
                }

                return _attributes;
            }
        }

        /// <summary>
        /// Appends the edited clone to the resources section held by the RessourceManager
        /// singleton; failures are logged and not rethrown, so callers cannot tell whether it
        /// succeeded.
        /// </summary>
        internal void Save()
        {
            try
            {
                RessourceManager.getInstance().ConfigFile.RessourcesSection.AppendChild(this.SettingNode);
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// <summary>
        /// Finds the type matching the node by kind; the catch at the end logs any failure and
        /// demotes the kind to None when no type was found.
        /// </summary>
        private void GetElementType()
        {
            try
            {
                Object obj = null;
                if (_pType == RessourceType.Net)
                {
                    // The Handle child holds a file name and a type name separated by a colon,
                    // e.g. "Res.dll:Res.Main" gives the file Res.dll, loaded from the application
                    // path, and the type Res.Main.
                    String[] strHandle = _settingNode.SelectSingleNode("Handle").InnerText.Split(new String[] { ":" }, StringSplitOptions.None);
                    Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(RessourceManager.ApplicationPath, strHandle[0]));

                    _elementType = assembly.GetType(strHandle[1]);

                    // A .NET type without XRayOfficeSettingAttribute cannot be labelled, so it is
                    // rejected.
                    if (this.GetSettingAttribute() == null)
                    {
                        _elementType = null;
                        _pType = RessourceType.None;
                    }
                }
                else
                {
                    if (_pType == RessourceType.Com)
                    {
                        // The ProgID is read from an attribute of the node's first child element.
                        String strProgID = _settingNode.FirstChild.Attributes["ProgID"].Value;
                        foreach (Type type in SettingsConfigAdapter.GetRessources())
                        {
                            // Only classes whose direct base is XRayOfficeComObject qualify; each
                            // candidate is instantiated so its ProgID can be compared.
                            if (type.BaseType.Equals(typeof(XRayOfficeComObject)))
                            {
                                XRayOfficeComObject _singleton = (XRayOfficeComObject)type.Assembly.CreateInstance(type.FullName);
                                if (_singleton.ProgID == strProgID)
                                {
                                    _elementType = type;
                                    break;
                                }
                            }
                        }

                        if (_elementType == null)
                            _pType = RessourceType.None;
                    }
                    else if (_pType == RessourceType.NetCom)
                    {
                        String strProgId = ((XRayOfficeConfigFile_NetCOMObjectNode)_settingNode).ProgID;
                        String strHandle = ((XRayOfficeConfigFile_NetCOMObjectNode)_settingNode).Handle;

                        foreach (Type type in SettingsConfigAdapter.GetRessources())
                        {
                            // Both ProgID and Handle must match; obj keeps the last instance
                            // created, which after the break is the matching one and is later read
                            // for default values.
                            if (type.BaseType.Equals(typeof(XRayOfficeNetComObject)))
                            {
                                XRayOfficeNetComObject _singleton = (XRayOfficeNetComObject)type.Assembly.CreateInstance(type.FullName);
                                obj = _singleton;
                                if (_singleton.ProgID == strProgId && _singleton.Handle == strHandle)
                                {
                                    _elementType = type;
                                    break;
                                }
                            }
                        }

                        if (_elementType == null)
                            _pType = RessourceType.None;
                        else if (obj != null)
                        {
                            // Setzen der Zusatzeinstellungen Default-Werte, wenn diese noch nicht gesetzt sind.
                            PropertyInfo[] piProperties = _elementType.GetProperties();
                            foreach (PropertyInfo pi in piProperties)
                            {
                                object[] attribute = pi.GetCustomAttributes(typeof(XRayOfficeAdditionalSettingAttribute), false);
                                if (attribute.Length > 0)
                                {
                                    // Defaults are written only for additional settings absent
                                    // from the node and only when the instance's value is non-null
                                    // and not empty, so existing configuration values are never
                                    // overwritten.
                                    if (_settingNode.Attributes[pi.Name] == null)
                                    {
                                        Object value = pi.GetValue(obj, null);
                                        if (value != null && value.ToString() != String.Empty)
                                            _settingNode.SetAttribute(pi.Name, value.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
                // If the failure came after the type was resolved, such as while copying defaults,
                // the type and kind are kept.
                if (_elementType == null)
                    _pType = RessourceType.None;
            }
        }

        /// <summary>
        /// Returns the first XRayOfficeSettingAttribute declared directly on _elementType, or null
        /// when there is none; _elementType must not be null.
        /// </summary>
        private XRayOfficeSettingAttribute GetSettingAttribute()
        {
            XRayOfficeSettingAttribute attr = null;

            object[] customAttributes = _elementType.GetCustomAttributes(typeof(XRayOfficeSettingAttribute), false);
            if (customAttributes.Length > 0)
                attr = (XRayOfficeSettingAttribute)customAttributes[0];

            return attr;
        }

        /// <summary>
        /// For COM and .NET-COM nodes, Server and ProgID are stored on the first child element,
        /// matching where GetValue finds them; every other name, Handle included, becomes an
        /// attribute of the node itself.
        /// </summary>
        private void _attributes_SetValue(object sender, PropertySpecEventArgs e)
        {
            if ((_settingNode is XRayOfficeConfigFile_COMObjectNode || _settingNode is XRayOfficeConfigFile_NetCOMObjectNode)
                && (e.Property.Name == "Server" || e.Property.Name == "ProgID"))
                ((XmlElement)_settingNode.FirstChild).SetAttribute(e.Property.Name, e.Value.ToString());
            else
                _settingNode.SetAttribute(e.Property.Name, e.Value.ToString());
        }

        /// <summary>
        /// Looks first at the node's own attributes, then for COM and .NET-COM nodes at the first
        /// child's attributes, and finally maps Handle to the first child's text; a name found
        /// nowhere leaves e.Value unchanged.
        /// </summary>
        private void _attributes_GetValue(object sender, PropertySpecEventArgs e)
        {
            // Because the node is checked first, once a Handle has been set on it, that value
            // hides the child's text on later reads.
            if (_settingNode.Attributes[e.Property.Name] != null)
            {
                e.Value = _settingNode.Attributes[e.Property.Name].Value;
            }
            else if (_settingNode is XRayOfficeConfigFile_COMObjectNode || _settingNode is XRayOfficeConfigFile_NetCOMObjectNode)
            {
                if (_settingNode.FirstChild.Attributes[e.Property.Name] != null)
                    e.Value = _settingNode.FirstChild.Attributes[e.Property.Name].Value;
                else if (e.Property.Name == "Handle")
                    e.Value = _settingNode.FirstChild.InnerText;
            }
        }
    }
}
