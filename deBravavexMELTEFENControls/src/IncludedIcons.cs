/*
 * Internal typed access to the bitmaps embedded as the resource IncludedIcons, one property per
 * key, with the key equal to the property name. FileInfoExtractor takes its drive, folder and file
 * images from DiskDrive, MenuOpen and MenuNewFolder here.
 */
using System.Drawing;
using System.Resources;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Reads the resources of IncludedIcons.resx.
	/// </summary>
	internal static class IncludedIcons
	{
		/// <summary>
		/// One ResourceManager for the class, bound to this assembly; its base name must equal the
		/// embedded resource's full name, or each getter throws MissingManifestResourceException.
		/// </summary>
		private static ResourceManager s_ResourceManager = new ResourceManager("de.Bravavex.MELTEFEN.Controls.IncludedIcons", typeof(IncludedIcons).Assembly);

		/// <summary>
		/// Each getter fetches again on every read and casts to Bitmap: a missing key gives null,
		/// and a non-bitmap entry throws InvalidCastException.
		/// </summary>
		internal static Bitmap DesktopIcon
		{
			get { return (Bitmap)s_ResourceManager.GetObject("DesktopIcon"); }
		}

		internal static Bitmap MyDocsIcon
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MyDocsIcon"); }
		}

		internal static Bitmap MyCompIcon
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MyCompIcon"); }
		}

		internal static Bitmap ArrowUp
		{
			get { return (Bitmap)s_ResourceManager.GetObject("ArrowUp"); }
		}

		internal static Bitmap ArrowDown
		{
			get { return (Bitmap)s_ResourceManager.GetObject("ArrowDown"); }
		}

		/// <summary>
		/// Shown by FileInfoExtractor for a directory whose path is its own root, such as a drive.
		/// </summary>
		internal static Bitmap DiskDrive
		{
			get { return (Bitmap)s_ResourceManager.GetObject("DiskDrive"); }
		}

		internal static Bitmap OfflineFlag
		{
			get { return (Bitmap)s_ResourceManager.GetObject("OfflineFlag"); }
		}

		internal static Bitmap MenuOpen
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuOpen"); }
		}

		internal static Bitmap MenuExpand
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuExpand"); }
		}

		internal static Bitmap MenuCollapse
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuCollapse"); }
		}

		internal static Bitmap MenuCut
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuCut"); }
		}

		internal static Bitmap MenuCopy
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuCopy"); }
		}

		internal static Bitmap MenuPaste
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuPaste"); }
		}

		internal static Bitmap MenuRename
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuRename"); }
		}

		internal static Bitmap MenuDelete
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuDelete"); }
		}

		internal static Bitmap MenuNewFolder
		{
			get { return (Bitmap)s_ResourceManager.GetObject("MenuNewFolder"); }
		}
	}
}
