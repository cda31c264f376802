// Stand-in for the IMAGECOMLib type library of the native image-viewer COM server: WordAOI, a
// 16-bit grey image buffer. Only Create is called from outside; ImgView and WordImageIo of this
// assembly share the pixels.
using System;

namespace IMAGECOMLib
{
	/// <summary>A 16-bit image (area of interest).</summary>
	public interface WordAOI
	{
		/// <summary>Makes a blank (black) image of w x h pixels.</summary>
		void Create(int w, int h);
	}

	public class WordAOIClass : WordAOI
	{
		private readonly object m_lock = new object();
		internal int Width;
		internal int Height;
		internal ushort[] Pixels = new ushort[0];

		public void Create(int w, int h)
		{
			if (w <= 0 || h <= 0)
				throw new ArgumentException("The image size must be positive.");
			Set(w, h, new ushort[w * h]);
		}

		internal void Set(int w, int h, ushort[] pixels)
		{
			lock (m_lock)
			{
				Width = w;
				Height = h;
				Pixels = pixels;
			}
		}

		/// <summary>A copy, taken under the lock: the watcher thread refills the same AOI while it is shown.</summary>
		internal WordAOIClass Copy()
		{
			lock (m_lock)
			{
				WordAOIClass copy = new WordAOIClass();
				copy.Width = Width;
				copy.Height = Height;
				copy.Pixels = (ushort[])Pixels.Clone();
				return copy;
			}
		}
	}
}
