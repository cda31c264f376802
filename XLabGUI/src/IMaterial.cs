/*
 * Internal contract for a material: a name, a density and a MaterialComponent list. It also has
 * methods to add or clear components, reset to defaults and read or fill XML nodes.
 */
using System.Collections.Generic;
using System.Xml;

namespace XLabGUI
{
    internal interface IMaterial
    {
        string MaterialName
        { get; set; }

        double Density 
        { get; set; }

        List<MaterialComponent> Components
        { get; set; }

        void AddComponent(MaterialComponent comp);

        void DeleteAllComponents();

        void SetMaterialNode(XmlNode node);

        void GetMaterialNode(XmlDocument doc, XmlNode parent);

        void SetValueDefault();
    }
}
