using System;
using System.Xml;

namespace XLabGUI
{
	/// <summary>
	/// Sphere, written as element "Sphere" with its Radius.
	/// </summary>
	class SphereClass : GeometricObject
	{
		private double m_dRadius;
		private bool m_bIsOK;

		public SphereClass()
		{
			m_eObjectType = eObjectType.SPHERE;
			m_dRadius = 1.0;
			m_bIsOK = true;
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Parameter")]
		public double Radius
		{
			get { return m_dRadius; }
			set { m_dRadius = value; }
		}

		public bool IsOK()
		{
			return m_bIsOK;
		}

		/// <summary>
		/// Lengths are multiplied by m_fAxisFactor; a bad Radius becomes 1.0.
		/// </summary>
		public void SetSphereNode(XmlNode node)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (!SetCommonAttribute(attr, ref m_bIsOK) && attr.Name == "Radius")
				{
					try
					{
						Radius = XmlConvert.ToDouble(attr.Value) * m_fAxisFactor;
					}
					catch (Exception)
					{
						Radius = 1.0;
						m_bIsOK = false;
					}
				}
			}
		}

		public void GetSphereNode(XmlDocument docParent, XmlNode nodeParent)
		{
			XmlNode node = CreateNode(docParent, "Sphere");
			AppendAttribute(docParent, node, "Radius", Radius / m_fAxisFactor);
			nodeParent.AppendChild(node);
		}
	}
}
