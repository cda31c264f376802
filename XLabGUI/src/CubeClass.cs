/*
 * Holds a cube's side length for the property grid and maps it to and from an XML element. It
 * multiplies by the inherited m_fAxisFactor when reading and divides when writing.
 */
using System;
using System.Xml;

namespace XLabGUI
{
	/// <summary>
	/// Cube, written as element "Cube" with its SideLength.
	/// </summary>
	class CubeClass : GeometricObject
	{
		private double m_dSideLength;
		private bool m_bIsOK;

		public CubeClass()
		{
			m_eObjectType = eObjectType.CUBE;
			m_dSideLength = 1.0;
			m_bIsOK = true;
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
		public double SideLength
		{
			get { return m_dSideLength; }
			set { m_dSideLength = value; }
		}

		public bool IsOK()
		{
			return m_bIsOK;
		}

		/// <summary>
		/// Lengths are multiplied by m_fAxisFactor; a bad SideLength becomes 1.0.
		/// </summary>
		public void SetCubeNode(XmlNode node)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				// Attributes that SetCommonAttribute handles are skipped. Of the rest, only
				// SideLength is parsed, and any other name is ignored.
				if (!SetCommonAttribute(attr, ref m_bIsOK) && attr.Name == "SideLength")
				{
					try
					{
						// With m_fAxisFactor 10, SideLength="2" is stored as 20, and GetCubeNode
						// writes it back as 2.
						SideLength = XmlConvert.ToDouble(attr.Value) * m_fAxisFactor;
					}
					catch (Exception)
					{
						SideLength = 1.0;
						// A failed parse keeps the cube usable at 1.0 but clears m_bIsOK, which
						// IsOK reports. Nothing in this class sets the flag back to true.
						m_bIsOK = false;
					}
				}
			}
		}

		public void GetCubeNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode node = CreateNode(docParent, "Cube");
			AppendAttribute(docParent, node, "SideLength", SideLength / m_fAxisFactor);
			nodeParent.AppendChild(node);
		}
	}
}
