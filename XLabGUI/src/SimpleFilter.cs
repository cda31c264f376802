/*
 * Models one filter layer as an optional material plus a thickness, edited through a property grid
 * and round-tripped to XML. GetSimpleFilterNode writes a SimpleFilter element under a given
 * parent. SetSimpleFilterNode reads one back from its attributes and a Material child. The
 * material is created lazily when a name is assigned, and AddMaterial and SeleteMaterial replace
 * or drop it.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using XLabGUI;

namespace XLabGUI
{
    /// <summary>
    /// Klasse für einfache Filter.
    /// </summary>
    public class SimpleFilter
    {
        /// <summary>
        /// Backs Dicke; it starts at 0.05 and is written to XML only when non-negative.
        /// </summary>
        private double m_dStaerke;
        private MaterialClass m_objMaterial;
        /// <summary>
        /// Only stored and returned here, through MyTreeNode.
        /// </summary>
        private TreeNode m_MyTreeNode;

        public SimpleFilter()
        {
            m_objMaterial = null;
            m_dStaerke = 0.05;
			m_MyTreeNode = null;
		}

		[Category("Material"), Description(@"String with the chemical formula of the material composition (e.g.: 'Al' or 'H2O')")]
		[Editor(typeof(PGFileEditor), typeof(UITypeEditor))]
        public string MaterialName
        {
            get
            {
                // An absent material reads as an empty string, which GetSimpleFilterNode treats as
                // having no name.
                if (m_objMaterial == null) return "";
                return m_objMaterial.MaterialName;
            }
            set
            {
                // Assigning a name when no material exists creates one, so after setting
                // MaterialName the material is never null.
                if (m_objMaterial == null)
                {
                    m_objMaterial = new MaterialClass();
                    m_objMaterial.MaterialName = value;
                }
                else
                {
                    m_objMaterial.MaterialName = value;
                }              
            }
        }

		internal TreeNode MyTreeNode
		{
			set { m_MyTreeNode = value; }
			get { return m_MyTreeNode; }
		}

		/// <summary>
		/// Hidden from the property grid. The setter accepts null, after which MaterialName reads
		/// as empty.
		/// </summary>
		[Browsable(false)]
        public MaterialClass Material
        {
            get
            {
                return m_objMaterial;
            }
            set
            {
                m_objMaterial = value;
            }
        }   

        [DisplayName("Thickness")]
        public double Dicke
        {
            get { return m_dStaerke; }
            set { m_dStaerke = value; }
        }

        public void GetSimpleFilterNode(XmlDocument docParent, XmlNode nodeParent)
        {
            XmlNode node = docParent.CreateElement("SimpleFilter");
            // A non-empty MaterialName implies a material exists, so this branch is taken only for
            // a name made entirely of whitespace. A material with a real name goes to the else
            // branch instead and is passed the new element through GetMaterialNode.
            if (MaterialName != "" && (this.Material == null || this.Material.MaterialName.Trim() == ""))
            {
                XmlAttribute attrName = docParent.CreateAttribute("Name");
                attrName.Value = MaterialName;
                node.Attributes.Append(attrName);
            }
            else if (this.Material != null)
            {
                m_objMaterial.GetMaterialNode(docParent, node);
            }

            if (Dicke >= 0)
            {
                XmlAttribute attrThickness = docParent.CreateAttribute("Thickness");
                attrThickness.Value = XmlConvert.ToString(Dicke);
                node.Attributes.Append(attrThickness);
            }
            nodeParent.AppendChild(node);
        }

        public void SetSimpleFilterNode(XmlNode node)
        {
            if (node == null) return;
            foreach (XmlAttribute attr in node.Attributes)
            {
                // Attribute names are matched case-insensitively here, but child element names
                // below are matched exactly. GetSimpleFilterNode writes the name as "Name".
                if (attr.Name.ToLower() == "material" || attr.Name.ToLower() == "name")
                {
                    MaterialName = attr.Value;
                }
                else if (attr.Name.ToLower() == "thickness")
                {
                    Dicke = XmlConvert.ToDouble(attr.Value);
                }
            }
            // A Material child replaces the material with a fresh object, discarding any name that
            // an attribute above assigned.
            foreach (XmlNode child in node.ChildNodes)
            {
                switch (child.Name)
                {
                    case "Material":
                    {
                        m_objMaterial = new MaterialClass();
                        m_objMaterial.SetMaterialNode(child);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Always ends with a new, empty MaterialClass, discarding any existing one.
        /// </summary>
        public void AddMaterial()
        {
            if (m_objMaterial != null)
            {
                m_objMaterial = null;
            }
            m_objMaterial = new MaterialClass();
        }

        public void SeleteMaterial()
        {
            m_objMaterial = null;
        }

    }
}
