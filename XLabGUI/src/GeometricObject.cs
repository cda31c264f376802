using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace XLabGUI
{
	/// <summary>
	/// Base of the shapes of a composition. Weight 1 adds a shape to the composition (left side of
	/// its CSG node), Weight -1 subtracts it (right side); LastWeight remembers the side the mesh
	/// is on. Lengths are in scene units, i.e. file values times m_fAxisFactor.
	/// </summary>
	public abstract class GeometricObject
	{
		protected eObjectType m_eObjectType;
		protected float m_fAxisFactor;

		private double m_dTranslX;
		private double m_dTranslY;
		private double m_dTranslZ;
		private double m_dRotX;
		private double m_dRotY;
		private double m_dRotZ;
		private double m_dWeight;
		private int m_iLastWeight;
		private TreeNode m_MyNode;
		private MultimeshClass m_MVObjectRef;

		protected GeometricObject()
		{
			m_fAxisFactor = ProgramSettings.GetInstance().AxisFactor;
			// New shapes go to the adding side of the composition.
			m_dWeight = 1;
			m_iLastWeight = 1;
		}

		[Category("Translation"), DisplayName("Translation X")]
		public virtual double TranslX
		{
			get { return m_dTranslX; }
			set { m_dTranslX = value; }
		}

		[Category("Translation"), DisplayName("Translation Y")]
		public virtual double TranslY
		{
			get { return m_dTranslY; }
			set { m_dTranslY = value; }
		}

		[Category("Translation"), DisplayName("Translation Z")]
		public virtual double TranslZ
		{
			get { return m_dTranslZ; }
			set { m_dTranslZ = value; }
		}

		[Category("Rotation"), DisplayName("Rotation X"), Description("Rotation around x-axis in degrees.")]
		public double RotX
		{
			get { return m_dRotX; }
			set { m_dRotX = value; }
		}

		[Category("Rotation"), DisplayName("Rotation Y"), Description("Rotation around y-axis in degrees.")]
		public double RotY
		{
			get { return m_dRotY; }
			set { m_dRotY = value; }
		}

		[Category("Rotation"), DisplayName("Rotation Z"), Description("Rotation around z-axis in degrees.")]
		public double RotZ
		{
			get { return m_dRotZ; }
			set { m_dRotZ = value; }
		}

		[Category("Parameter"), Description("1 adds the object to the composition, -1 subtracts it.")]
		public virtual double Weight
		{
			get { return m_dWeight; }
			set { m_dWeight = value; }
		}

		[Browsable(false)]
		public int LastWeight
		{
			get { return m_iLastWeight; }
			set { m_iLastWeight = value; }
		}

		[Browsable(false)]
		public TreeNode MyNode
		{
			get { return m_MyNode; }
			set { m_MyNode = value; }
		}

		/// <summary>
		/// The shape's meshes in the views, one per eViews slot.
		/// </summary>
		[Browsable(false)]
		public MultimeshClass MVObjectRef
		{
			get { return m_MVObjectRef; }
			set { m_MVObjectRef = value; }
		}

		/// <summary>
		/// The type name ("CUBE", "STL", ...) that the composition's save switches on.
		/// </summary>
		public new string GetType()
		{
			return m_eObjectType.ToString();
		}

		/// <summary>
		/// Reads one of the attributes that all shapes share (Transl*, Rot*, Weight) and returns
		/// false for any other. A value that does not parse leaves 0 (Weight 1) and false in bIsOK.
		/// </summary>
		protected bool SetCommonAttribute(XmlAttribute attr, ref bool bIsOK)
		{
			double dValue;
			try
			{
				dValue = XmlConvert.ToDouble(attr.Value);
			}
			catch (Exception)
			{
				dValue = attr.Name == "Weight" ? 1 : 0;
				bIsOK = false;
			}
			switch (attr.Name)
			{
				case "TranslX": TranslX = dValue * m_fAxisFactor; break;
				case "TranslY": TranslY = dValue * m_fAxisFactor; break;
				case "TranslZ": TranslZ = dValue * m_fAxisFactor; break;
				case "RotX": RotX = dValue; break;
				case "RotY": RotY = dValue; break;
				case "RotZ": RotZ = dValue; break;
				case "Weight": Weight = dValue; break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Creates the element strName with the shared attributes as the shapes write them: Weight
		/// only when it is not 1, translations and rotations only when they are not 0.
		/// </summary>
		protected XmlNode CreateNode(XmlDocument docParent, string strName)
		{
			XmlNode node = docParent.CreateNode(XmlNodeType.Element, strName, null);
			if (Weight != 1)
				AppendAttribute(docParent, node, "Weight", Weight);
			string[] astrNames = { "TranslX", "TranslY", "TranslZ", "RotX", "RotY", "RotZ" };
			double[] adValues = { TranslX / m_fAxisFactor, TranslY / m_fAxisFactor, TranslZ / m_fAxisFactor, RotX, RotY, RotZ };
			for (int i = 0; i < astrNames.Length; i++)
			{
				if (adValues[i] != 0)
					AppendAttribute(docParent, node, astrNames[i], adValues[i]);
			}
			return node;
		}

		protected static void AppendAttribute(XmlDocument docParent, XmlNode node, string strName, double dValue)
		{
			node.Attributes.Append(docParent.CreateAttribute(strName)).Value = XmlConvert.ToString(dValue);
		}
	}
}
