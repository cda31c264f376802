/*
 * Represents a cuboid scene object with three edge sizes on top of the shared GeometricObject
 * placement (translation, rotation, weight), and converts it to and from a "Cuboid" XML element.
 * SetCuboidNode reads attributes into the inherited properties and its own, multiplying lengths by
 * m_fAxisFactor. GetCuboidNode writes them back divided by the same factor, so the two form a
 * round trip. A parse failure in any attribute substitutes a fallback value and clears m_bIsOK
 * instead of throwing. The size properties are shown in a property grid under the "Parameter"
 * category.
 */
using System;
using System.Xml;

namespace XLabGUI
{
	/// <summary>
	/// Cuboid
	/// </summary>
	class CuboidClass:GeometricObject
	{
		/// <summary>
		/// Edge lengths along X, Y and Z, kept in internal units: values loaded from XML are
		/// already multiplied by m_fAxisFactor.
		/// </summary>
		private double m_dSizeX;
		private double m_dSizeY;
		private double m_dSizeZ;
		/// <summary>
		/// Starts true and is only ever cleared, by a failed attribute parse in SetCuboidNode;
		/// nothing here sets it back to true.
		/// </summary>
		private bool m_bIsOK;

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public CuboidClass()
		{
			// The defaults give a 1.0 x 0.5 x 0.75 cuboid, and these stay for any size attribute
			// missing from XML that is loaded later.
			m_eObjectType = eObjectType.CUBOID;
			m_dSizeX = 1.0;
			m_dSizeY = 0.5;
			m_dSizeZ = 0.75;
			m_bIsOK = true;
		}

		/// <summary>
		/// Browsable plus Category place the property in the "Parameter" group of a PropertyGrid;
		/// the setter stores any value unchecked, including zero or negative.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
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
		[System.ComponentModel.Category("Parameter")]
		public double SizeY
		{
			get
			{
				return m_dSizeY;
			}
			set
			{
				m_dSizeY = value;
			}
		}
		
		[System.ComponentModel.Category("Parameter")]
		[System.ComponentModel.Browsable(true)]
		public double SizeZ
		{
			get
			{
				return m_dSizeZ;
			}
			set
			{
				m_dSizeZ = value;
			}
		}

		/// <summary>
		/// Loads this object from an element's attributes. Unknown names are ignored, and absent
		/// ones leave the current value untouched. Lengths (TranslX/Y/Z, SizeX/Y/Z) are multiplied
		/// by m_fAxisFactor, so with a factor of 10, SizeX="0.2" stores 2.0. Rotations and Weight
		/// are stored as read.
		/// </summary>
		public void SetCuboidNode(XmlNode node)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (attr.Name == "TranslX")
				{
					try
					{
						TranslX = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						// On a bad value the translation becomes 0 and the flag records that the
						// load was not clean; the loop then goes on with the remaining attributes.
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
						// On failure each size falls back to 1.0, whichever axis it is.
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
				if (attr.Name == "SizeZ")
				{
					try
					{
						SizeZ = (XmlConvert.ToDouble(attr.Value))* m_fAxisFactor;
					}
					catch(Exception )
					{						
						SizeZ = 1.0;
						m_bIsOK = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Serializes the object as a "Cuboid" child of nodeParent; docParent must be the document
		/// that owns nodeParent, otherwise AppendChild rejects the node. A Weight of 1 and zero
		/// translations or rotations are left out. Reading such an element back with SetCuboidNode
		/// leaves those properties at whatever the target object already holds. Sizes are always
		/// written.
		/// </summary>
		public void GetCuboidNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode xnggeometricObject = docParent.CreateNode(
				XmlNodeType.Element, "Cuboid", null);

			if (Weight != 1)
			{
				XmlAttribute xattrWeight = docParent.CreateAttribute("Weight");
				xattrWeight.Value = XmlConvert.ToString(Weight);
				xnggeometricObject.Attributes.Append(xattrWeight);
			}

			if(TranslX != 0)
			{
				XmlAttribute xattrTranslX = docParent.CreateAttribute("TranslX");
				// Dividing by m_fAxisFactor undoes the multiplication in SetCuboidNode: an
				// internal 2.0 with factor 10 is written as 0.2.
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
				XmlAttribute xattrSizeZ = docParent.CreateAttribute("SizeZ");
				xattrSizeZ.Value = XmlConvert.ToString (SizeZ / m_fAxisFactor);				
				xnggeometricObject.Attributes.Append(xattrSizeZ);
			}
			//append
			nodeParent.AppendChild(xnggeometricObject);
		}
	}
}
