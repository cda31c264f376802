/*
 * Models an elliptic cylinder, given by two cross-section sizes and a height, on top of the
 * placement data inherited from GeometricObject, and maps it to and from an "EllipticCylinder" XML
 * element. SetEllipticCylinderNode parses attributes and scales lengths by m_fAxisFactor on the
 * way in. GetEllipticCylinderNode divides by the same factor on the way out, so saved files keep
 * their units. Parse errors do not stop loading: the affected value gets a fallback and m_bIsOK is
 * cleared, which callers can query afterwards through IsOK.
 */
using System;
using System.Xml;

namespace XLabGUI
{
	class EllipticCylinder : GeometricObject
	{
		/// <summary>
		/// Cross-section sizes along X and Y, and the height, all in internal units, already scaled
		/// by m_fAxisFactor when loaded.
		/// </summary>
		private double m_dSizeX;
		private double m_dSizeY;
		private double m_dHeight;
		/// <summary>
		/// True until any attribute fails to parse in SetEllipticCylinderNode; nothing here resets
		/// it, so one bad load marks the object for its lifetime.
		/// </summary>
		private bool m_bIsOK;
		/// <summary>
		/// EllipticCylinder
		/// </summary>
		public EllipticCylinder()
		{
			// The default shape is 0.8 by 1.2 across and 1.2 high, and any attribute absent from a
			// loaded element keeps its default.
			m_eObjectType = eObjectType.ELLIPTICCYLINDER;			
			m_dHeight = 1.2;
			m_dSizeX = 0.8;
			m_dSizeY = 1.2;
			m_bIsOK = true;
		}

		/// <summary>
		/// DisplayName sets the label a PropertyGrid shows. Height has no attributes and appears
		/// under its own name, since public properties are browsable by default.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("Size X")]
		public double SizeX
		{
			get
			{
				return m_dSizeX;
			}
			set
			{
				m_dSizeX = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("Size Y")]
		public double SizeY
		{
			get
			{
				return (double)m_dSizeY;
			}
			set
			{
				m_dSizeY = value;
			}
		}

		public double Height
		{
			get
			{
				return (double)m_dHeight;
			}
			set
			{
				m_dHeight = value;
			}
		}

		/// <summary>
		/// Reports whether every attribute read so far has parsed; check it after
		/// SetEllipticCylinderNode to learn whether fallback values were substituted.
		/// </summary>
		public bool IsOK()
		{
			return m_bIsOK;
		}

		/// <summary>
		/// Reads placement, weight and shape from the element's attributes in document order,
		/// skipping names it does not know. Lengths, Height included, are multiplied by
		/// m_fAxisFactor, while RotX/Y/Z and Weight are taken unscaled.
		/// </summary>
		public void SetEllipticCylinderNode(XmlNode node)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (attr.Name == "TranslX")
				{
					try
					{
						TranslX = (XmlConvert.ToDouble(attr.Value)) * m_fAxisFactor;
					}
					catch(Exception )
					{						
						TranslX = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "TranslY")
				{
					try
					{
						TranslY = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						TranslY = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "TranslZ")
				{
					try
					{
						TranslZ = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						TranslZ = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "RotX")
				{
					try
					{
						RotX = XmlConvert.ToDouble(attr.Value);
					}
					catch(Exception )
					{						
						RotX = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "RotY")
				{
					try
					{
						RotY = XmlConvert.ToDouble(attr.Value);
					}
					catch(Exception )
					{						
						RotY = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "RotZ")
				{
					try
					{
						RotZ = XmlConvert.ToDouble(attr.Value);
					}
					catch(Exception )
					{						
						RotZ = 0.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "Weight")
				{
					try
					{
						Weight = XmlConvert.ToDouble(attr.Value);
					}
					catch(Exception )
					{						
						// A Weight that fails to parse falls back to 1, the same value
						// GetEllipticCylinderNode leaves out when writing.
						Weight = 1;
						m_bIsOK = false;
					}
				}							
				if (attr.Name == "SizeX")
				{
					try
					{
						SizeX = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						SizeX = 1.0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "SizeY")
				{
					try
					{
						SizeY = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						SizeY = 1.0;
						m_bIsOK = false;
					}
				}
				// Height="abc" makes XmlConvert throw a FormatException, so Height becomes 1.0 and
				// IsOK turns false, while the other attributes still load.
				if (attr.Name == "Height")
				{
					try
					{
						Height = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						Height = 1.0;
						m_bIsOK = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Appends an "EllipticCylinder" element to nodeParent, which must belong to docParent. A
		/// Weight of 1 and zero translations or rotations are skipped. SizeX, SizeY and Height are
		/// always written, divided by m_fAxisFactor, so a stored 2.0 with factor 10 is written as
		/// 0.2.
		/// </summary>
		public void GetEllipticCylinderNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode xnggeometricObject = docParent.CreateNode(
				XmlNodeType.Element, "EllipticCylinder", null);

			if (Weight != 1)
			{
				XmlAttribute xattrWeight = docParent.CreateAttribute("Weight");
				xattrWeight.Value = XmlConvert.ToString(Weight);
				xnggeometricObject.Attributes.Append(xattrWeight);
			}

			if(TranslX != 0)
			{
				XmlAttribute xattrTranslX = docParent.CreateAttribute("TranslX");
				xattrTranslX.Value = XmlConvert.ToString (TranslX / m_fAxisFactor);
				xnggeometricObject.Attributes.Append(xattrTranslX);
			}
			if(TranslY != 0)
			{
				XmlAttribute xattrTranslY = docParent.CreateAttribute("TranslY");
				xattrTranslY.Value = XmlConvert.ToString (TranslY/ m_fAxisFactor);
				xnggeometricObject.Attributes.Append(xattrTranslY);
			}
			if(TranslZ != 0)
			{
				XmlAttribute xattrTranslZ = docParent.CreateAttribute("TranslZ");
				xattrTranslZ.Value = XmlConvert.ToString (TranslZ/ m_fAxisFactor);								
				xnggeometricObject.Attributes.Append(xattrTranslZ);
			}
			if(RotX != 0)
			{
				XmlAttribute xattrRotX = docParent.CreateAttribute("RotX");
				xattrRotX.Value = XmlConvert.ToString (RotX);
				xnggeometricObject.Attributes.Append(xattrRotX);
			}
			if(RotY != 0)
			{
				XmlAttribute xattrRotY = docParent.CreateAttribute("RotY");
				xattrRotY.Value = XmlConvert.ToString (RotY);
				xnggeometricObject.Attributes.Append(xattrRotY);
			}
			if(RotZ != 0)
			{
				XmlAttribute xattrRotZ = docParent.CreateAttribute("RotZ");
				xattrRotZ.Value = XmlConvert.ToString (RotZ);
				xnggeometricObject.Attributes.Append(xattrRotZ);
			}
			{
				XmlAttribute xattrSizeX = docParent.CreateAttribute("SizeX");
				xattrSizeX.Value = XmlConvert.ToString (SizeX / m_fAxisFactor);				
				xnggeometricObject.Attributes.Append(xattrSizeX);
			}
			{
				XmlAttribute xattrSizeY = docParent.CreateAttribute("SizeY");
				xattrSizeY.Value = XmlConvert.ToString (SizeY / m_fAxisFactor);				
				xnggeometricObject.Attributes.Append(xattrSizeY);
			}
			{
				XmlAttribute xattrHeight = docParent.CreateAttribute("Height");
				xattrHeight.Value = XmlConvert.ToString (Height / m_fAxisFactor);				
				xnggeometricObject.Attributes.Append(xattrHeight);
			}
			// append to parent
			nodeParent.AppendChild(xnggeometricObject);
		}
	}
}
