/*
 * Holds a cylinder's radius and height on top of the position, rotation and weight that
 * GeometricObject keeps, and moves all of them to and from a "Cylinder" XML element.
 * SetCylinderNode reads attributes by name, multiplies lengths by m_fAxisFactor, and on an
 * unparsable value puts in a default and clears the flag that IsOk reports. GetCylinderNode does
 * the reverse, dividing lengths by the same factor, so a load followed by a save gives back the
 * file's numbers as long as m_fAxisFactor is unchanged between the two calls.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace XLabGUI
{
    class CylinderClass : GeometricObject
    {
        private double m_dRadius;
        private double m_dHeight;
        /// <summary>
        /// Starts true and is only ever set to false, by a failed parse in SetCylinderNode; nothing
        /// in the class sets it back, so one bad attribute marks the object for its whole life.
        /// </summary>
        bool m_bIsOK;

        /// <summary>
        /// A new cylinder is tagged CYLINDER and has unit radius and height until a setter or
        /// SetCylinderNode changes them.
        /// </summary>
        public CylinderClass()
        {
            m_eObjectType = eObjectType.CYLINDER;
            m_dRadius = 1.0;
            m_dHeight = 1.0;
            m_bIsOK = true;
        }

        /// <summary>
        /// These attributes let a PropertyGrid show Radius under the "Parameter" category; the
        /// setter takes any value, including zero or negatives.
        /// </summary>
        [Browsable(true), Category("Parameter"), Description(" ")]
        public double Radius
        {
            get
            {
                return m_dRadius;
            }
            set
            {
                m_dRadius = value;
            }
        }

        [Category("Parameter"), Browsable(true)]
        public double Height
        {
            get
            {
                return m_dHeight;
            }
            set
            {
                m_dHeight = value;
            }
        }

        public bool IsOk()
        {
            return m_bIsOK;
        }

        #region XmlSetup
        public void SetCylinderNode(XmlNode node)
        {
            // Attribute names are matched exactly and case-sensitively; unknown names are skipped,
            // and a field whose attribute is absent keeps its current value.
            foreach (XmlAttribute att in node.Attributes)
            {
                if (att.Name == "TranslX")
                {
                    try
                    {
                        // Lengths in the file are multiplied by the axis factor on the way in; for
                        // example, with a factor of 10, TranslX="2" gives TranslX 20, and
                        // GetCylinderNode writes 20 / 10 = 2 back.
                        this.TranslX = XmlConvert.ToDouble(att.Value) * m_fAxisFactor;
                    }
                    catch (Exception)
                    {
                        this.TranslX = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "TranslY")
                {
                    try
                    {
                        this.TranslY = XmlConvert.ToDouble(att.Value) * m_fAxisFactor;
                    }
                    catch (Exception)
                    {
                        this.TranslY = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "TranslZ")
                {
                    try
                    {
                        this.TranslZ = XmlConvert.ToDouble(att.Value) * m_fAxisFactor;
                    }
                    catch (Exception)
                    {
                        this.TranslZ = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "RotX")
                {
                    try
                    {
                        // Rotations are taken as they stand, with no axis factor applied either
                        // here or when writing.
                        this.RotX = XmlConvert.ToDouble(att.Value);
                    }
                    catch (Exception)
                    {
                        this.RotX = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "RotY")
                {
                    try
                    {
                        this.RotY = XmlConvert.ToDouble(att.Value);
                    }
                    catch (Exception)
                    {
                        this.RotY = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "RotZ")
                {
                    try
                    {
                        this.RotZ = XmlConvert.ToDouble(att.Value);
                    }
                    catch (Exception)
                    {
                        this.RotZ = 0.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "Weight")
                {
                    try
                    {
                        this.Weight = XmlConvert.ToDouble(att.Value);
                    }
                    catch (Exception)
                    {
                        // The fallback for weight is 1.0 rather than 0.0, matching the value
                        // GetCylinderNode treats as the default.
                        this.Weight = 1.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "Radius")
                {
                    try
                    {
                        // Radius and Height are scaled like the translations, so they stay in the
                        // same units as the position.
                        this.Radius = XmlConvert.ToDouble(att.Value) * m_fAxisFactor;
                    }
                    catch (Exception)
                    {
                        this.Radius = 1.0;
                        m_bIsOK = false;
                    }
                }
                else if (att.Name == "Height")
                {
                    try
                    {
                        this.Height = XmlConvert.ToDouble(att.Value) * m_fAxisFactor;
                    }
                    catch (Exception)
                    {
                        this.Height = 1.0;
                        m_bIsOK = false;
                    }
                }
            }
        }

        public void GetCylinderNode(XmlDocument docParent, XmlNode nodeParent)
        {
            // The element is built detached, with no namespace, and is only attached to nodeParent
            // once every attribute has been set.
            XmlNode nodeCyl = docParent.CreateNode(XmlNodeType.Element, "Cylinder", null);

            // Weight is written whenever it differs from the default 1.0.
            if (this.Weight != 1.0)
            {
                XmlAttribute attTranslX = nodeCyl.Attributes.Append(docParent.CreateAttribute("Weight"));
                attTranslX.Value = XmlConvert.ToString(this.Weight);
            }
            // Zero translations and rotations are left out, so on reload those fields keep
            // whatever value the receiving object already has.
            if (this.TranslX != 0.0)
            {
                XmlAttribute attTranslX = nodeCyl.Attributes.Append(docParent.CreateAttribute("TranslX"));
                attTranslX.Value = XmlConvert.ToString(this.TranslX / m_fAxisFactor);
            }
            if (this.TranslY != 0.0)
            {
                XmlAttribute attTranslX = nodeCyl.Attributes.Append(docParent.CreateAttribute("TranslY"));
                attTranslX.Value = XmlConvert.ToString(this.TranslY / m_fAxisFactor);
            }
            if (this.TranslZ != 0.0)
            {
                XmlAttribute attTranslX = nodeCyl.Attributes.Append(docParent.CreateAttribute("TranslZ"));
                attTranslX.Value = XmlConvert.ToString(this.TranslZ / m_fAxisFactor);
            }
            if (this.RotX != 0.0)
            {
                XmlAttribute attRotX = nodeCyl.Attributes.Append(docParent.CreateAttribute("RotX"));
                attRotX.Value = XmlConvert.ToString(this.RotX);
            }
            if (this.RotY != 0.0)
            {
                XmlAttribute attRotY = nodeCyl.Attributes.Append(docParent.CreateAttribute("RotY"));
                attRotY.Value = XmlConvert.ToString(this.RotY);
            }
            if (this.RotZ != 0.0)
            {
                XmlAttribute attRotZ = nodeCyl.Attributes.Append(docParent.CreateAttribute("RotZ"));
                attRotZ.Value = XmlConvert.ToString(this.RotZ);
            }
            // Radius and Height are always written, even at their defaults of 1.0, divided by the
            // axis factor like the translations.
            XmlAttribute radius = nodeCyl.Attributes.Append(docParent.CreateAttribute("Radius"));
            radius.Value = XmlConvert.ToString(this.Radius / m_fAxisFactor);

            XmlAttribute height = nodeCyl.Attributes.Append(docParent.CreateAttribute("Height"));
            height.Value = XmlConvert.ToString(this.Height / m_fAxisFactor);

            nodeParent.AppendChild(nodeCyl);
        }
        #endregion
    }
}
