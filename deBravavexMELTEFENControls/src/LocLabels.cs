/*
 * Hands out the library's localized UI texts (the desktop, documents, computer and system folder
 * names, the file list's column headers and the context-menu entries) as static properties, each
 * reading one fixed key through a single ResourceManager over the resources embedded in this
 * assembly, so callers never handle keys or cultures.
 */
using System.Resources;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Reads the resources of LocLabels.resx.
	/// </summary>
	internal static class LocLabels
	{
		/// <summary>
		/// Created once, when the class is first used, and shared by every property; the base name
		/// must match the embedded resource's full name, namespace included, or each lookup throws
		/// MissingManifestResourceException.
		/// </summary>
		private static ResourceManager s_ResourceManager = new ResourceManager("de.Bravavex.MELTEFEN.Controls.LocLabels", typeof(LocLabels).Assembly);

		/// <summary>
		/// Each getter looks the key up again on every read, so the text follows the thread's
		/// current UI culture at that moment; a key absent from all cultures gives null.
		/// </summary>
		internal static string strDesktop
		{
			get { return s_ResourceManager.GetString("strDesktop"); }
		}

		internal static string strMyDocuments
		{
			get { return s_ResourceManager.GetString("strMyDocuments"); }
		}

		internal static string strMyComputer
		{
			get { return s_ResourceManager.GetString("strMyComputer"); }
		}

		internal static string strSystemFolder
		{
			get { return s_ResourceManager.GetString("strSystemFolder"); }
		}

		internal static string strColumnHeaderName
		{
			get { return s_ResourceManager.GetString("strColumnHeaderName"); }
		}

		internal static string strColumnHeaderSize
		{
			get { return s_ResourceManager.GetString("strColumnHeaderSize"); }
		}

		internal static string strColumnHeaderType
		{
			get { return s_ResourceManager.GetString("strColumnHeaderType"); }
		}

		internal static string strColumnHeaderDateModified
		{
			get { return s_ResourceManager.GetString("strColumnHeaderDateModified"); }
		}

		internal static string strMenuOpen
		{
			get { return s_ResourceManager.GetString("strMenuOpen"); }
		}

		internal static string strMenuExpand
		{
			get { return s_ResourceManager.GetString("strMenuExpand"); }
		}

		internal static string strMenuCollapse
		{
			get { return s_ResourceManager.GetString("strMenuCollapse"); }
		}

		internal static string strMenuCut
		{
			get { return s_ResourceManager.GetString("strMenuCut"); }
		}

		internal static string strMenuCopy
		{
			get { return s_ResourceManager.GetString("strMenuCopy"); }
		}

		internal static string strMenuPaste
		{
			get { return s_ResourceManager.GetString("strMenuPaste"); }
		}

		internal static string strMenuRename
		{
			get { return s_ResourceManager.GetString("strMenuRename"); }
		}

		internal static string strMenuDelete
		{
			get { return s_ResourceManager.GetString("strMenuDelete"); }
		}

		internal static string strMenuNewFolder
		{
			get { return s_ResourceManager.GetString("strMenuNewFolder"); }
		}
	}
}
