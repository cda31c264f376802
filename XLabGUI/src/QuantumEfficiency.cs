/*
 * Describes the quantum efficiency of a detector pixel through a type, a scintillator thickness, a
 * material and an efficiency factor, and lets a property grid edit them. Thickness is held in
 * display units and converted with the axis factor captured at construction: it is divided by that
 * factor when written to XML and multiplied by it when read. GetQuantumEfficiencyNode removes any
 * old QuantumEfficiency child from the parent and returns a newly built element.
 * SetQuantumEfficiencyNode reads attributes and a Material child back, and SetDefaultValue resets
 * part of the state.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml;

#endregion

namespace XLabGUI
{
    /// <summary>
    /// Describes the quantum efficiency of a detector pixel
    /// </summary>
    public class QuantumEfficiency
    {
        private eQuantumEfficienceType m_eType;
        private double m_dThickness;
        private MaterialClass m_objMaterial;
        /// <summary>
        /// Copy of the material name taken when a Material child is read, and cleared by
        /// SetDefaultValue.
        /// </summary>
        private string m_strMaterialName;
        /// <summary>
        /// Contains the units like micrometer, milimeter, etc
        /// </summary>
        protected float m_fUnits;

        /// <summary>
        /// Kept at 0 or above by the EfficiencyFactor setter, and written to XML as it is.
        /// </summary>
        protected double m_dEfficiencyFactor;

        public QuantumEfficiency()
        {
            m_objMaterial = new MaterialClass();
            m_dThickness = 0.5;
            m_eType = eQuantumEfficienceType.constant;
            m_dEfficiencyFactor = 1;
            // AxisFactor is read once here, so later changes to the program setting do not affect
            // this instance's conversions.
            m_fUnits = ProgramSettings.GetInstance().AxisFactor;
        }

        #region Properties

        [Description("Type of quantum efficiency")]
        [DisplayName("Type")]
        [Browsable(true)]
        public eQuantumEfficienceType Type
        {
            get { return m_eType; }
            set
            {
                m_eType = value;
            }
        }

        [Description("Thickness of scintillator")]
        [Browsable(true)]
        [DisplayName("Thickness")]
        public double Thickness
        {
            get { return m_dThickness; }
            set
            {
                m_dThickness = value;
            }
        }

        [Browsable(false)]
        public MaterialClass Material
        {
            get { return m_objMaterial; }
            set
            {
                m_objMaterial = value;
            }
        }

        [Browsable(true)]
        [DisplayName("Material")]
        [Editor(typeof(PGFileEditor), typeof(UITypeEditor))]
        [Description("Material of scintillator")]
        public string MaterialString
        {
            get
            {
                // The material can be null after SetDefaultValue, so an empty name is returned
                // instead of dereferencing it.
                if (m_objMaterial == null)
                {
                    return "";
                }
                return m_objMaterial.MaterialName;
            }
            set
            {
                // Assigning a name when no material exists creates one, so setting a name after
                // SetDefaultValue gives the object a material again.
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


        [Description("Changes the absorbtion of the photons (normally between 0 and 1)")]
        [Browsable(true)]
        [DisplayName("Efficiency Factor")]
        public double EfficiencyFactor
        {
            get { return m_dEfficiencyFactor; }
            set
            {
                // Negative values are clamped, for example -0.2 becomes 0, while values above 1
                // are kept unchanged.
                if (value < 0)
                {
                    m_dEfficiencyFactor = 0;
                }
                else
                {
                    m_dEfficiencyFactor = value;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a XML Node of the QuantumEfficiency class
        /// </summary>
        /// <param name="doc">the XML DOM Document</param>
        /// <param name="parent">The parent of the XML Node</param>
        /// <returns>A XML Node of the Class</returns>
        internal XmlNode GetQuantumEfficiencyNode(XmlDocument doc, XmlNode parent)
        {
            XmlNode qeNode = null;
            // Any existing QuantumEfficiency child is removed from the parent, but the new node is
            // only returned here and not appended.
            if (XLabXmlIOController.CheckChildNodes(parent, "QuantumEfficiency"))
            {
                qeNode = parent.SelectSingleNode("QuantumEfficiency");
                parent.RemoveChild(qeNode);
            }
            qeNode = doc.CreateNode(XmlNodeType.Element, "QuantumEfficiency", null);
            if (qeNode == null)
            {
                return null;
            }
            // The constant type is written as "const" because that is the text
            // SetQuantumEfficiencyNode maps back to it; other types are written by enum name, such
            // as "Scintillator".
            if (m_eType == eQuantumEfficienceType.constant)
            {
                qeNode.Attributes.Append(doc.CreateAttribute("Type")).Value = "const";
            }
            else
            {
                qeNode.Attributes.Append(doc.CreateAttribute("Type")).Value = m_eType.ToString();
            }
            // With an axis factor of 1000, a thickness of 0.5 is written as 0.0005, and reading
            // multiplies it back to 0.5.
            qeNode.Attributes.Append(doc.CreateAttribute("Thickness")).Value = XmlConvert.ToString(Thickness/m_fUnits);
            qeNode.Attributes.Append(doc.CreateAttribute("EfficiencyFactor")).Value = XmlConvert.ToString(EfficiencyFactor);
            // MaterialString is the material's own name, so this branch is taken only when that
            // name is non-empty but all whitespace; the name is then written as a Name attribute
            // and no material child is added.
            if (MaterialString != "")
            {
                if (Material == null || Material.MaterialName.Trim() == "")
                {
                    qeNode.Attributes.Append(doc.CreateAttribute("Name")).Value = MaterialString;
                    return qeNode;
                }
            }
            // In every other case with a material present, the material writes its own node into
            // qeNode.
            if (Material != null)
            {
                m_objMaterial.GetMaterialNode(doc, qeNode);
            }
            return qeNode;
        }

        /// <summary>
        /// This Method sets the class attributes to the Values in the XML node
        /// </summary>
        /// <param name="node">The corresponding XmlNode</param>
        internal void SetQuantumEfficiencyNode(XmlNode node)
        {
            // Type values other than "const" and "Scintillator" leave the type unchanged, and a
            // malformed Thickness makes XmlConvert throw a FormatException out of this method.
            foreach (XmlAttribute att in node.Attributes)
            {
                if (att.Name == "Type")
                {
                    switch (att.Value)
                    {
                        case "const":
                            Type = eQuantumEfficienceType.constant;
                            break;
                        case "Scintillator":
                            Type = eQuantumEfficienceType.Scintillator;
                            break;
                    }
                }
                else if (att.Name == "Thickness")
                {
                    // This multiplication undoes the division in GetQuantumEfficiencyNode, using
                    // this instance's unit factor.
                    Thickness = XmlConvert.ToDouble(att.Value)*m_fUnits;
                }
                else if (att.Name == "EfficiencyFactor")
                {
                    double efficiencyFactor = 1;
                    // TryParse uses the invariant culture and sets the out value to 0 when it fails.
                    // The result then goes through the setter, which clamps negatives to 0.
                    double.TryParse(att.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out efficiencyFactor);
                    EfficiencyFactor = efficiencyFactor;
                }
            }
            // Each Material child replaces the current material, so with several of them the last
            // one wins; without any, the existing material is kept.
            foreach (XmlNode child in node.ChildNodes)
            {
                #region Common: (Material)

                if (child.Name == "Material")
                {
                    m_objMaterial = new MaterialClass();
                    m_objMaterial.SetMaterialNode(child);
                    m_strMaterialName = m_objMaterial.MaterialName;
                }
                #endregion
            }
        }

        /// <summary>
        /// Restores the default values
        /// </summary>
        internal void SetDefaultValue()
        {
            // Type, thickness and material are reset, but the efficiency factor and unit factor
            // keep their values, and thickness becomes 0 instead of the constructor's 0.5.
            m_objMaterial = null;
            m_strMaterialName = "";
            m_eType = eQuantumEfficienceType.constant;
            m_dThickness = 0;
        }
        #endregion
    }
}
