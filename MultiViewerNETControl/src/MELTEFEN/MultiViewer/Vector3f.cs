using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

// This value type is internal to the assembly, so we won't bother with
// an XML comment; they're for types meant to be exported.

namespace MELTEFEN.MultiViewer {
	/// <summary>
	/// Size is pinned at 12 bytes, exactly three 4-byte floats, so Copy's float indexing stays in
	/// bounds.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
    	internal struct Vector3f {

		/// <summary>
		/// Neither pointer is checked; both must address a full Vector3f.
		/// </summary>
		public static unsafe void Copy(Vector3f* destination, Vector3f* source) {
			float* target = (float*)destination;
			float* origin = (float*)source;
			target[0] = origin[0];
			target[1] = origin[1];
			target[2] = origin[2];
		}
	}

}
