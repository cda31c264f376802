using System;
using System.ComponentModel;
using System.Globalization;

namespace de.Bravavex.MELTEFEN.Controls.PropertyGridHelper
{
	/// <summary>
	/// Right key of a class or property: the rights server grants, hides or locks what carries it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
	public class AccessUidAttribute : Attribute
	{
		private Guid m_Uid;

		public AccessUidAttribute(string strGuid)
		{
			m_Uid = new Guid(strGuid);
		}

		public Guid Uid
		{
			get { return m_Uid; }
		}
	}

	/// <summary>
	/// Lets the grid expand a value into its own properties and shows no text in its row.
	/// </summary>
	public class SimpleExpand : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
