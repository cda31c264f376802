/*
 * Holds a cone's radius and height on top of the inherited placement and weight values, and
 * converts it to and from an XML "Cone" element. SetConeNode reads the known attributes and
 * multiplies lengths (translations, radius, height) by m_fAxisFactor, leaving rotations and weight
 * unscaled. GetConeNode divides the same lengths by that factor when writing, so a load followed
 * by a save gives back the file's units. A value that fails to parse falls back to a default and
 * clears the flag that IsOK reports; no shown code sets that flag back to true.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace XLabGUI
{
	/// <summary>
	/// Summary description for Cone.
	/// </summary>
	internal class ConeClass : GeometricObject
	{
		private double m_dRadius;
		private double m_dHeight;
		/// <summary>
		/// Starts true and turns false on the first attribute in SetConeNode that fails to parse.
		/// </summary>
		private bool m_bIsOK;

		public ConeClass()
		{
			m_eObjectType = eObjectType.CONE;
			m_dRadius = 1.0;
			m_dHeight = 1.0;
			m_bIsOK = true;
		}


		#region Properties
		[Category("Parameter")]
		[Browsable(true)]
		public double Radius
		{
			get { return m_dRadius; }
			set { m_dRadius = value; }
		}

		[Category("Parameter")]
		[Browsable(true)]
		public double Height
		{
			get { return m_dHeight; }
			set { m_dHeight = value; }
		}
		#endregion

		public bool IsOK()
		{
			return m_bIsOK;
		}

		public void SetConeNode(XmlNode node)
		{
			// Unknown attribute names fall through the switch, and absent attributes keep their
			// current values, such as the constructor's 1.0 radius and height; with factor f,
			// TranslX="2" gives 2*f.
			foreach(XmlAttribute attribute in node.Attributes)
			{
				switch(attribute.Name)
				{
					case "TranslX":
						try
						{
							TranslX = XmlConvert.ToDouble(attribute.Value)*m_fAxisFactor;
						}
						catch(Exception)
						{
							// A value such as "abc" makes XmlConvert throw, so the translation
							// falls back to 0 and the object is flagged as not OK.
							TranslX = 0.0;
							m_bIsOK = false;
						}
						break;

					case "TranslY":
						try
						{
							TranslY = XmlConvert.ToDouble(attribute.Value)*m_fAxisFactor;
						}
						catch(Exception)
						{
							TranslY = 0.0;
							m_bIsOK = false;
						}
						break;

					case "TranslZ":
						try
						{
							TranslZ = XmlConvert.ToDouble(attribute.Value)*m_fAxisFactor;
						}
						catch(Exception)
						{
							TranslZ = 0.0;
							m_bIsOK = false;
						}
						break;

					case "RotX":
						try
						{
							RotX = XmlConvert.ToDouble(attribute.Value);
						}
						catch(Exception)
						{
							RotX = 0.0;
							m_bIsOK = false;
						}
						break;

					case "RotY":
						try
						{
							RotY = XmlConvert.ToDouble(attribute.Value);
						}
						catch(Exception)
						{
							RotY = 0.0;
							m_bIsOK = false;
						}
						break;

					case "RotZ":
						try
						{
							RotZ = XmlConvert.ToDouble(attribute.Value);
						}
						catch(Exception)
						{
							RotZ = 0.0;
							m_bIsOK = false;
						}
						break;

					case "Weight":
						try
						{
							Weight = XmlConvert.ToDouble(attribute.Value);
						}
						catch(Exception)
						{
							// The fallback of 1 matches the value that GetConeNode leaves out, so
							// a bad weight is not written back.
							Weight = 1.0;
							m_bIsOK = false;
						}
						break;

					case "Height":
						try
						{
							Height = XmlConvert.ToDouble(attribute.Value)*m_fAxisFactor;
						}
						catch(Exception)
						{
							Height = 1.0;
							m_bIsOK = false;
						}
						break;

					case "Radius":
						try
						{
							Radius = XmlConvert.ToDouble(attribute.Value)*m_fAxisFactor;
						}
						catch(Exception)
						{
							Radius = 1.0;
							m_bIsOK = false;
						}
						break;

				}

			}
		}

		/// <summary>
		/// Attributes equal to their load default are left out: Weight when 1, translations and
		/// rotations when 0. Radius and Height are always written.
		/// </summary>
		public void GetConeNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode node;
			node = docParent.CreateNode(XmlNodeType.Element, "Cone", null);

			if(Weight != 1)
			{
				XmlAttribute attribute = docParent.CreateAttribute("Weight");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(Weight);
			}
			if(TranslX!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("TranslX");
				node.Attributes.Append(attribute);
				// Dividing undoes the scaling applied on load; with a factor of 10 and TranslX 20,
				// the attribute is written as "2".
				attribute.Value = XmlConvert.ToString(TranslX/m_fAxisFactor);
			}
			if(TranslY!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("TranslY");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(TranslY/m_fAxisFactor);
			}
			if(TranslZ!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("TranslZ");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(TranslZ/m_fAxisFactor);
			}
			if(RotX!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("RotX");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(RotX);
			}
			if(RotY!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("RotY");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(RotY);
			}
			if(RotZ!=0)
			{
				XmlAttribute attribute = docParent.CreateAttribute("RotZ");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(RotZ);
			}
			{
				XmlAttribute attribute = docParent.CreateAttribute("Radius");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(Radius/m_fAxisFactor);
			}
			{
				XmlAttribute attribute = docParent.CreateAttribute("Height");
				node.Attributes.Append(attribute);
				attribute.Value = XmlConvert.ToString(Height/m_fAxisFactor);
			}

	
			// The element is attached to the parent only after all of its attributes are set.
			nodeParent.AppendChild(node);

		}

	}
}
