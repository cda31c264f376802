// Stand-in for the native COM class VellaTro.WordImageIoClass: reads and writes WordAOI images in
// the .raw layout of RawFormat.cs. Header is not called by the program.
using System;
using IMAGECOMLib;

namespace ImgViewServer
{
	public class WordImageIo : VellaTro.WordImageIo, VellaTro.IWordImageIoIC
	{
		/// <summary>Fills the given AOI in place; throws when the file is missing or no raw image.</summary>
		public void Read(string filename, object AOI)
		{
			RawFormat.Read(filename, AsAOI(AOI));
		}

		public void Write(string filename, object AOI)
		{
			RawFormat.Write(filename, AsAOI(AOI));
		}

		object VellaTro.IWordImageIoIC.Header
		{
			get { throw new NotSupportedException("Header"); }
			set { throw new NotSupportedException("Header"); }
		}

		private static WordAOIClass AsAOI(object AOI)
		{
			WordAOIClass aoi = AOI as WordAOIClass;
			if (aoi == null)
				throw new ArgumentException("A WordAOI is expected.");
			return aoi;
		}
	}
}
