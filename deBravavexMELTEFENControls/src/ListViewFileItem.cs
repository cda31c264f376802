using System;
using System.IO;
using System.Windows.Forms;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// List entry of the FileBrowserControl: columns name, size, type and date modified, plus the
	/// full path and the kind of entry.
	/// </summary>
	public class ListViewFileItem : ListViewItem
	{
		private string m_strFullName;
		private bool m_bIsDrive;
		private bool m_bIsFolder;
		private bool m_bIsSpecialFolder;
		private long m_lSize;

		/// <summary>
		/// Drive or special folder (My Documents, My Computer).
		/// </summary>
		public ListViewFileItem(FileInfoExtractor.AdvFileInfo Info, string strFullName, bool bIsDrive, int iIcon)
			: base(new string[] { Info.DisplayName, string.Empty, Info.TypeName, string.Empty }, iIcon)
		{
			m_strFullName = strFullName;
			m_bIsDrive = bIsDrive;
			m_bIsSpecialFolder = !bIsDrive;
			m_bIsFolder = true;
		}

		/// <summary>
		/// A folder (DirectoryInfo) or a file (FileInfo).
		/// </summary>
		public ListViewFileItem(FileSystemInfo Info, string strTypeName, int iIcon)
			: base(Info.Name, iIcon)
		{
			m_strFullName = Info.FullName;
			m_bIsFolder = Info is DirectoryInfo;
			if (!m_bIsFolder)
				m_lSize = ((FileInfo)Info).Length;
			SubItems.Add(m_bIsFolder ? string.Empty : string.Format("{0:N0} KB", (m_lSize + 1023) / 1024));
			SubItems.Add(strTypeName);
			SubItems.Add(Info.LastWriteTime.ToString("g"));
		}

		public string FullName
		{
			get { return m_strFullName; }
		}

		public bool IsDrive
		{
			get { return m_bIsDrive; }
		}

		public bool IsFolder
		{
			get { return m_bIsFolder; }
		}

		public bool IsSpecialFolder
		{
			get { return m_bIsSpecialFolder; }
		}

		public long SizeN
		{
			get { return m_lSize; }
		}
	}
}
