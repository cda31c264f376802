using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using XRayOfficeCore.GUI;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// Data side of the settings configurator: finds the panel and resource classes in the
    /// assemblies of the program folder, wraps the entries of the loaded settings file and creates
    /// new entries for it.
    /// </summary>
    internal class SettingsConfigAdapter
    {
        /// <summary>
        /// The classes of every loaded assembly (the program's and the plug-ins of the settings
        /// file) that match; assemblies whose types can't be read are skipped.
        /// </summary>
        private static List<Type> FindTypes(Predicate<Type> match)
        {
            List<Type> listTypes = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    foreach (Type t in assembly.GetTypes())
                    {
                        if (!t.IsAbstract && match(t))
                            listTypes.Add(t);
                    }
                }
                catch (Exception)
                {
                }
            }
            return listTypes;
        }

        /// <summary>
        /// Classes marked with XRayOfficePanelAttribute.
        /// </summary>
        internal List<Type> GetPanels()
        {
            return FindTypes(delegate(Type t) { return t.IsDefined(typeof(XRayOfficePanelAttribute), false); });
        }

        /// <summary>
        /// Classes marked with XRayOfficeNetObjectAttribute, and the COM and .NET-COM resource
        /// classes.
        /// </summary>
        internal static List<Type> GetRessources()
        {
            return FindTypes(delegate(Type t)
            {
                return t.IsDefined(typeof(XRayOfficeNetObjectAttribute), false) || t.IsSubclassOf(typeof(XRayOfficeComObject));
            });
        }

        internal XRayOfficeSettingAttribute GetPanelAttr(Type t)
        {
            object[] attrs = t.GetCustomAttributes(typeof(XRayOfficeSettingAttribute), false);
            return attrs.Length > 0 ? (XRayOfficeSettingAttribute)attrs[0] : null;
        }

        internal List<PanelNodeAdapter> GetNodeAdapters()
        {
            List<PanelNodeAdapter> listNodes = new List<PanelNodeAdapter>();
            XRayOfficeConfigFile_PanelsNode panels = RessourceManager.getInstance().ConfigFile.PanelsSection;
            if (panels != null)
            {
                foreach (XmlNode node in panels.ChildNodes)
                {
                    if (node is XmlElement)
                        listNodes.Add(new PanelNodeAdapter(node));
                }
            }
            return listNodes;
        }

        internal List<RessourceItemAdapter> GetRessourceAdapters()
        {
            List<RessourceItemAdapter> listItems = new List<RessourceItemAdapter>();
            XRayOfficeConfigFile_RessourceNode ressources = RessourceManager.getInstance().ConfigFile.RessourcesSection;
            if (ressources != null)
            {
                foreach (XmlNode node in ressources.ChildNodes)
                {
                    if (node is XmlElement)
                        listItems.Add(new RessourceItemAdapter(node));
                }
            }
            return listItems;
        }

        internal PanelType GetPanelType(Type t)
        {
            if (typeof(IToolPanel).IsAssignableFrom(t))
                return PanelType.ToolPanel;
            if (typeof(IDeskPanel).IsAssignableFrom(t))
                return PanelType.DeskPanel;
            if (typeof(IAppPanel).IsAssignableFrom(t))
                return PanelType.Panel;
            return PanelType.None;
        }

        /// <summary>
        /// A new panel entry with a new refWindow; a hosted one (below another panel) is a Panel
        /// element unless it is a tool.
        /// </summary>
        internal XmlElement CreatePanel(Type t, bool bHosted)
        {
            string strElement;
            PanelType type = GetPanelType(t);
            if (type == PanelType.ToolPanel)
                strElement = "ToolPanel";
            else if (bHosted)
                strElement = "Panel";
            else if (type == PanelType.DeskPanel)
                strElement = "DeskPanel";
            else
                strElement = "AppPanel";

            XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;
            XmlElement element = configFile.CreateElement(strElement);
            element.SetAttribute("refWindow", Guid.NewGuid().ToString());
            XmlElement handle = configFile.CreateElement("Handle");
            handle.InnerText = GetHandle(t);
            element.AppendChild(handle);
            return element;
        }

        /// <summary>
        /// A new resource entry; COM classes give their ProgID (and handle) from an instance.
        /// </summary>
        internal XmlElement CreateRessource(Type t)
        {
            XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;
            if (t.IsSubclassOf(typeof(XRayOfficeNetComObject)))
            {
                XRayOfficeNetComObject obj = (XRayOfficeNetComObject)Activator.CreateInstance(t);
                XRayOfficeConfigFile_NetCOMObjectNode node = (XRayOfficeConfigFile_NetCOMObjectNode)configFile.CreateElement("NetCOMObject");
                node.SetAttribute("name", t.Name);
                node.Handle = obj.Handle;
                node.ProgID = obj.ProgID;
                return node;
            }
            if (t.IsSubclassOf(typeof(XRayOfficeComObject)))
            {
                XRayOfficeComObject obj = (XRayOfficeComObject)Activator.CreateInstance(t);
                XRayOfficeConfigFile_COMObjectNode node = (XRayOfficeConfigFile_COMObjectNode)configFile.CreateElement("COMObject");
                node.SetAttribute("name", t.Name);
                node.ProgID = obj.ProgID;
                return node;
            }
            XRayOfficeConfigFile_NetObjectNode netNode = (XRayOfficeConfigFile_NetObjectNode)configFile.CreateElement("NetObject");
            netNode.SetAttribute("name", t.Name);
            netNode.Handle = GetHandle(t);
            return netNode;
        }

        /// <summary>
        /// Saves the settings file, as .ezr when encrypted and as .xml otherwise.
        /// </summary>
        internal void SaveConfig(bool bEncrypted)
        {
            XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;
            configFile.Save(Path.ChangeExtension(configFile.BaseFile, bEncrypted ? "ezr" : "xml"), bEncrypted);
        }

        private static string GetHandle(Type t)
        {
            return Path.GetFileName(t.Assembly.Location) + ":" + t.FullName;
        }
    }
}
