using System;

namespace XLabGUI
{
	/// <summary>
	/// A click in one of ContextMenuMaker's strips: the kind of tree item (BaseType, e.g.
	/// "Composition") and the action (ItemString, e.g. "addComp" or a shape name).
	/// </summary>
	public class ContextMenuEventArgs : EventArgs
	{
		private string m_strBaseType;
		private string m_strName;
		private string m_strItem;

		public ContextMenuEventArgs(string strBaseType, string strName, string strItem)
		{
			m_strBaseType = strBaseType;
			m_strName = strName;
			m_strItem = strItem;
		}

		public string BaseType
		{
			get { return m_strBaseType; }
		}

		public string Name
		{
			get { return m_strName; }
		}

		public string ItemString
		{
			get { return m_strItem; }
		}
	}
}
