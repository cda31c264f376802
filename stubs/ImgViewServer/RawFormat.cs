// Stand-in part of the native image-viewer COM server: the projection file layout.
//
// The .raw layout (the simulator stand-in stubs/XLabSimulator writes the same), all little-endian:
//   Int32 width, Int32 height, then width * height UInt16 pixels, row by row, top row first.
using System;
using System.IO;
using IMAGECOMLib;

namespace ImgViewServer
{
	internal static class RawFormat
	{
		public static void Read(string strFile, WordAOIClass aoi)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(strFile)))
			{
				long lLength = reader.BaseStream.Length;
				if (lLength < 8)
					throw new InvalidDataException(strFile + " is no raw image.");
				int iWidth = reader.ReadInt32();
				int iHeight = reader.ReadInt32();
				if (iWidth <= 0 || iHeight <= 0 || lLength != 8 + 2L * iWidth * iHeight)
					throw new InvalidDataException(strFile + " is no raw image of the stated size.");
				byte[] abData = reader.ReadBytes(2 * iWidth * iHeight);
				ushort[] pixels = new ushort[iWidth * iHeight];
				Buffer.BlockCopy(abData, 0, pixels, 0, abData.Length);
				aoi.Set(iWidth, iHeight, pixels);
			}
		}

		public static void Write(string strFile, WordAOIClass aoi)
		{
			WordAOIClass image = aoi.Copy();
			using (BinaryWriter writer = new BinaryWriter(File.Create(strFile)))
			{
				writer.Write(image.Width);
				writer.Write(image.Height);
				byte[] abData = new byte[2 * image.Pixels.Length];
				Buffer.BlockCopy(image.Pixels, 0, abData, 0, abData.Length);
				writer.Write(abData);
			}
		}
	}
}
