/*
 * Gives typed access to the images and icons embedded as the resource Icons in this assembly,
 * grouped into nested static classes. Each property asks the shared ResourceManager for the key
 * built from group and name joined by an underscore, so Common.Save reads "Common_Save", and casts
 * the result to Icon, Image or Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// The library's images, by group: Icons.SystemIcons.info, Icons.Common.Record, ... (Icons.resx,
	/// keys "group_name").
	/// </summary>
	public static class Icons
	{
		/// <summary>
		/// Created once for the type; the base name must match the embedded resource's full name,
		/// or every lookup throws MissingManifestResourceException.
		/// </summary>
		private static ResourceManager s_ResourceManager = new ResourceManager("de.Bravavex.MELTEFEN.Controls.Icons", typeof(Icons).Assembly);

		/// <summary>
		/// A key absent from the resources yields null through the cast; an entry of another type
		/// throws InvalidCastException.
		/// </summary>
		private static Image GetImage(string strKey)
		{
			return (Image)s_ResourceManager.GetObject(strKey);
		}

		private static Icon GetIcon(string strKey)
		{
			return (Icon)s_ResourceManager.GetObject(strKey);
		}

		/// <summary>
		/// Log and message icons.
		/// </summary>
		public static class SystemIcons
		{
			/// <summary>
			/// These properties read the resource again on each access instead of keeping it in a
			/// field.
			/// </summary>
			public static Icon bug { get { return GetIcon("SystemIcons_bug"); } }
			public static Icon info { get { return GetIcon("SystemIcons_info"); } }
			public static Icon warning { get { return GetIcon("SystemIcons_warning"); } }
			public static Icon error { get { return GetIcon("SystemIcons_error"); } }
			public static Icon stop { get { return GetIcon("SystemIcons_stop"); } }
			public static Icon globe { get { return GetIcon("SystemIcons_globe"); } }
		}

		/// <summary>
		/// The kinds of entries of an XRayOffice settings file.
		/// </summary>
		public static class XRayOffice
		{
			public static Image AppPanel16 { get { return GetImage("XRayOffice_AppPanel16"); } }
			public static Image COMObject16 { get { return GetImage("XRayOffice_COMObject16"); } }
			public static Image NetCOMObject16 { get { return GetImage("XRayOffice_NetCOMObject16"); } }
			public static Image NetObject16 { get { return GetImage("XRayOffice_NetObject16"); } }
			public static Image ToolPanel16 { get { return GetImage("XRayOffice_ToolPanel16"); } }
		}

		/// <summary>
		/// Command images.
		/// </summary>
		public static class Common
		{
			/// <summary>
			/// Common's entries are cast on to Bitmap, so each of these keys must hold a bitmap and
			/// not merely some Image.
			/// </summary>
			public static Bitmap MoveDown { get { return (Bitmap)GetImage("Common_MoveDown"); } }
			public static Bitmap MoveUp { get { return (Bitmap)GetImage("Common_MoveUp"); } }
			public static Bitmap Record { get { return (Bitmap)GetImage("Common_Record"); } }
			public static Bitmap Delete { get { return (Bitmap)GetImage("Common_Delete"); } }
			public static Bitmap NewFile { get { return (Bitmap)GetImage("Common_NewFile"); } }
			public static Bitmap Save { get { return (Bitmap)GetImage("Common_Save"); } }
			public static Bitmap RenameFolder { get { return (Bitmap)GetImage("Common_RenameFolder"); } }
			public static Bitmap user { get { return (Bitmap)GetImage("Common_user"); } }
			public static Bitmap userGroup { get { return (Bitmap)GetImage("Common_userGroup"); } }
			public static Bitmap FolderClosed { get { return (Bitmap)GetImage("Common_FolderClosed"); } }
			public static Bitmap Properties { get { return (Bitmap)GetImage("Common_Properties"); } }
		}
	}
}
