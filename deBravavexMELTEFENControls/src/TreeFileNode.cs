/*
 * Keeps the full path a browser tree node was made for, its kind (drive, special folder or other)
 * and the explored and access-denied flags that the browser sets on it, and derives the shown text
 * from the path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Tree node of the FileBrowserControl that knows the full path it stands for and whether it
	/// has been read already.
	/// </summary>
	public class TreeFileNode : TreeNode
	{
		private string m_strFullName;
		private FileBrowserControl.FileType m_Type;
		private bool m_bIsExplored;
		private bool m_bAccessDenied;
		private string m_strDriveID = string.Empty;

		public TreeFileNode(string strFullName, FileBrowserControl.FileType Type)
		{
			m_strFullName = strFullName;
			m_Type = Type;
			// TrimEnd drops a trailing separator so a folder path still yields its last name; for
			// a drive root such as C:\ the name comes out empty, so Text falls back to the full
			// path.
			string strName = Path.GetFileName(strFullName.TrimEnd(Path.DirectorySeparatorChar));
			Text = strName.Length > 0 ? strName : strFullName;
		}

		public string FullName
		{
			get { return m_strFullName; }
		}

		public bool IsExplored
		{
			get { return m_bIsExplored; }
			set { m_bIsExplored = value; }
		}

		public bool AccessDenied
		{
			get { return m_bAccessDenied; }
			set { m_bAccessDenied = value; }
		}

		public bool IsSpecial
		{
			get { return m_Type == FileBrowserControl.FileType.SpecialFolder; }
		}

		public bool IsDrive
		{
			get { return m_Type == FileBrowserControl.FileType.Drive; }
		}

		public string DriveID
		{
			get { return m_strDriveID; }
			set { m_strDriveID = value; }
		}
	}
}
