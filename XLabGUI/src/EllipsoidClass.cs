/*
 * Holds an ellipsoid's three sizes for the property grid and reads or writes them as XML
 * attributes. It multiplies by the inherited m_fAxisFactor when reading and divides when writing,
 * so a round trip keeps the file's numbers.
 */
using System;
using System.Xml;

namespace XLabGUI
{
	/// <summary>
	/// Ellipsoid, written as element "Ellipsoid" with its half axes SizeX, SizeY and SizeZ.
	/// </summary>
	class EllipsoidClass : GeometricObject
	{
		private double m_dSizeX;
		private double m_dSizeY;
		private double m_dSizeZ;
		private bool m_bIsOK;

		public EllipsoidClass()
		{
			m_eObjectType = eObjectType.ELLIPSOID;
			m_dSizeX = 1.0;
			m_dSizeY = 1.0;
			m_dSizeZ = 1.0;
			m_bIsOK = true;
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
		public double SizeX
		{
			get { return m_dSizeX; }
			set { m_dSizeX = value; }
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
		public double SizeY
		{
			get { return m_dSizeY; }
			set { m_dSizeY = value; }
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
		public double SizeZ
		{
			get { return m_dSizeZ; }
			set { m_dSizeZ = value; }
		}

		public bool IsOK()
		{
			return m_bIsOK;
		}

		/// <summary>
		/// Lengths are multiplied by m_fAxisFactor; a bad size becomes 1.0.
		/// </summary>
		public void SetEllipsoidNode(XmlNode node)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				// Every attribute that SetCommonAttribute does not take is parsed as a number
				// before its name is checked. An unknown attribute is therefore parsed and then
				// dropped.
				if (SetCommonAttribute(attr, ref m_bIsOK))
					continue;
				double dValue;
				try
				{
					dValue = XmlConvert.ToDouble(attr.Value) * m_fAxisFactor;
				}
				catch (Exception)
				{
					dValue = 1.0;
					// Only a failed size clears m_bIsOK. SizeY="abc" stores 1.0 and clears the
					// flag, while an unknown attribute that fails to parse leaves the flag
					// unchanged. Once cleared, the flag stays cleared.
					m_bIsOK = m_bIsOK && attr.Name != "SizeX" && attr.Name != "SizeY" && attr.Name != "SizeZ";
				}
				if (attr.Name == "SizeX")
					SizeX = dValue;
				else if (attr.Name == "SizeY")
					SizeY = dValue;
				else if (attr.Name == "SizeZ")
					SizeZ = dValue;
			}
		}

		public void GetEllipsoidNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode node = CreateNode(docParent, "Ellipsoid");
			// Dividing by m_fAxisFactor undoes the scaling done on reading. With factor 0.5,
			// SizeX="8" is read as 4 and written back as 8.
			AppendAttribute(docParent, node, "SizeX", SizeX / m_fAxisFactor);
			AppendAttribute(docParent, node, "SizeY", SizeY / m_fAxisFactor);
			AppendAttribute(docParent, node, "SizeZ", SizeZ / m_fAxisFactor);
			nodeParent.AppendChild(node);
		}
	}
}
