using System;
using System.Collections;
using System.Reflection;

namespace de.Bravavex.MELTEFEN.Controls.Comparer
{
	/// <summary>
	/// Sorts objects by the text of one of their properties ("Text", "Name", ...), ascending or
	/// descending, ignoring case.
	/// </summary>
	public class StringCompare : IComparer
	{
		private bool m_bAscending;
		private string m_strProperty;

		public StringCompare(bool bAscending, string strProperty)
		{
			m_bAscending = bAscending;
			m_strProperty = strProperty;
		}

		public int Compare(object x, object y)
		{
			int iResult = string.Compare(GetText(x), GetText(y), StringComparison.CurrentCultureIgnoreCase);
			return m_bAscending ? iResult : -iResult;
		}

		private string GetText(object obj)
		{
			if (obj == null)
				return string.Empty;
			PropertyInfo property = obj.GetType().GetProperty(m_strProperty, BindingFlags.Public | BindingFlags.Instance);
			object value = property.GetValue(obj, null);
			return value == null ? string.Empty : value.ToString();
		}
	}
}
