using System;
using System.Drawing;
using System.IO;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Display name, type name and icons of a path. There is no shell here to ask, so the names
	/// come from the path and the icons are the library's own folder, drive and file images.
	/// </summary>
	public class FileInfoExtractor
	{
		/// <summary>
		/// File info
		/// </summary>
		public struct AdvFileInfo
		{
			public string DisplayName;
			public string TypeName;
			public Image IconNormal;
			public Image IconOpen;
		}

		public AdvFileInfo GetInfo(string strPath)
		{
			AdvFileInfo Info = new AdvFileInfo();
			string strName = Path.GetFileName(strPath.TrimEnd(Path.DirectorySeparatorChar));
			Info.DisplayName = strName.Length > 0 ? strName : strPath;
			if (Directory.Exists(strPath))
			{
				bool bDrive = Path.GetPathRoot(strPath) == strPath;
				Info.TypeName = bDrive ? "Drive" : "Folder";
				Info.IconNormal = bDrive ? IncludedIcons.DiskDrive : IncludedIcons.MenuOpen;
				Info.IconOpen = Info.IconNormal;
			}
			else
			{
				string strExt = Path.GetExtension(strPath).TrimStart('.');
				Info.TypeName = strExt.Length > 0 ? strExt.ToUpper() + " File" : "File";
				Info.IconNormal = IncludedIcons.MenuNewFolder;
				Info.IconOpen = Info.IconNormal;
			}
			return Info;
		}
	}
}
