// Stand-in for the native image-viewer COM server (LanlaLor ImgViewClass / ObjectWinClass), whose
// ComImport classes Mono cannot activate. Managed classes implementing the interop interfaces:
// ImgView shows a 16-bit WordAOI in a child control of the parent window handed to Create, with
// an automatic grey-value window (LUT) taken on SetAOI and PrepareForLiveStream and kept on
// SetAOILiveStream, zoom with the mouse wheel, scrolling by dragging, fit to window, a context
// menu and saving as .raw (RawFormat.cs) or .jpg. Members the program never calls throw
// NotSupportedException.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IMAGECOMLib;
using LanlaLor;

namespace ImgViewServer
{
	public partial class ImgView : LanlaLor.ImgView
	{
		private readonly ObjectWin m_objWin = new ObjectWin();
		private WordAOIClass m_image;
		private double m_dLower;
		private double m_dUpper = 1;
		private int m_iAutoImageLoad;

		internal ViewControl View
		{
			get { return m_objWin.View; }
		}

		/// <summary>The image shown, a copy of the AOI last set (null before the first).</summary>
		internal WordAOIClass Image
		{
			get { return m_image; }
		}

		public object GetObjectWin()
		{
			return m_objWin;
		}

		/// <summary>Puts the view into the control whose window handle is hParent.</summary>
		public void Create(int hParent, string caption)
		{
			Control parent = Control.FromHandle(new IntPtr(hParent));
			if (parent == null)
				throw new ArgumentException("No window with the handle " + hParent + ".");
			View.Text = caption;
			parent.Controls.Add(View);
		}

		public void SetAOI(object pNewAOI_)
		{
			Show(pNewAOI_, true);
			FitToWindow();
		}

		public void PrepareForLiveStream(object pAOIInit_, object pPaletteInit_)
		{
			Show(pAOIInit_, true);
			FitToWindow();
		}

		public void SetAOILiveStream(object pDisp_)
		{
			Show(pDisp_, false);
		}

		public void FitToWindow()
		{
			View.FitToWindow();
		}

		public void CreateMenu(IVMenuFlags lFlags)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Fit to window", null, delegate { FitToWindow(); });
			menu.Items.Add("Original size", null, delegate { View.SetZoom(1.0); });
			menu.Items.Add("Save image...", null, delegate { SaveWithDialog(); });
			View.ContextMenuStrip = menu;
		}

		public int InteractiveZoom
		{
			set { View.InteractiveZoom = value != 0; }
		}

		public int InteractiveScroll
		{
			set { View.InteractiveScroll = value != 0; }
		}

		/// <summary>Saves the shown image: .raw as it is, .jpg (or .png, .bmp) as shown through the LUT.</summary>
		public void SaveImage(ref string pFilename_)
		{
			if (m_image == null)
				throw new InvalidOperationException("No image is shown.");
			string strExt = Path.GetExtension(pFilename_).ToLowerInvariant();
			if (strExt == ".raw")
			{
				RawFormat.Write(pFilename_, m_image);
				return;
			}
			ImageFormat format;
			if (strExt == ".jpg" || strExt == ".jpeg")
				format = ImageFormat.Jpeg;
			else if (strExt == ".png")
				format = ImageFormat.Png;
			else if (strExt == ".bmp")
				format = ImageFormat.Bmp;
			else
				throw new ArgumentException("Images are saved as .raw or .jpg, not " + strExt + ".");
			using (Bitmap bmp = ToBitmap(m_image))
				bmp.Save(pFilename_, format);
		}

		public void SetAutoImageLoad(int B)
		{
			m_iAutoImageLoad = B;
		}

		/// <summary>Reads a .raw file (or an ordinary picture file as grey values); shown when auto image load is on.</summary>
		public void LoadImage(ref string pFilename_)
		{
			WordAOIClass aoi = new WordAOIClass();
			if (Path.GetExtension(pFilename_).ToLowerInvariant() == ".raw")
			{
				RawFormat.Read(pFilename_, aoi);
			}
			else
			{
				using (Bitmap bmp = new Bitmap(pFilename_))
				{
					ushort[] pixels = new ushort[bmp.Width * bmp.Height];
					for (int y = 0; y < bmp.Height; y++)
						for (int x = 0; x < bmp.Width; x++)
							pixels[y * bmp.Width + x] = (ushort)(bmp.GetPixel(x, y).GetBrightness() * 65535);
					aoi.Set(bmp.Width, bmp.Height, pixels);
				}
			}
			if (m_iAutoImageLoad != 0)
				SetAOI(aoi);
		}

		private void Show(object aoi, bool bNewLut)
		{
			WordAOIClass source = aoi as WordAOIClass;
			if (source == null)
				throw new ArgumentException("A WordAOI is expected.");
			WordAOIClass image = source.Copy();
			if (bNewLut || m_image == null)
			{
				// automatic LUT: the image's own grey-value range
				int iMin = ushort.MaxValue, iMax = 0;
				foreach (ushort v in image.Pixels)
				{
					if (v < iMin) iMin = v;
					if (v > iMax) iMax = v;
				}
				m_dLower = iMin > iMax ? 0 : iMin;
				m_dUpper = Math.Max(m_dLower + 1, iMax);
			}
			m_image = image;
			View.SetBitmap(image.Width > 0 ? ToBitmap(image) : null);
		}

		/// <summary>The image through the LUT as 24 bpp (libgdiplus has no 16-bit grey bitmaps).</summary>
		private Bitmap ToBitmap(WordAOIClass image)
		{
			Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] abRow = new byte[data.Stride];
			double dScale = 255.0 / (m_dUpper - m_dLower);
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					double d = (image.Pixels[y * image.Width + x] - m_dLower) * dScale;
					byte b = (byte)(d < 0 ? 0 : d > 255 ? 255 : d);
					abRow[3 * x] = abRow[3 * x + 1] = abRow[3 * x + 2] = b;
				}
				Marshal.Copy(abRow, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), data.Stride);
			}
			bmp.UnlockBits(data);
			return bmp;
		}

		private void SaveWithDialog()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "raw-file *.raw|*.raw|JPEG-file *.jpg|*.jpg";
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				string strPath = dialog.FileName;
				try
				{
					SaveImage(ref strPath);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Save image");
				}
			}
		}
	}

	/// <summary>The viewer's window: sized by SetWindowPos; the stock style is only kept.</summary>
	public partial class ObjectWin : LanlaLor.ObjectWin
	{
		internal readonly ViewControl View = new ViewControl();
		private string m_strStockStyle = "";

		public void SetWindowPos(int x_, int y_, int cx_, int dy_, int ulFlag_)
		{
			View.Bounds = new Rectangle(x_, y_, Math.Max(cx_, 1), Math.Max(dy_, 1));
		}

		public void SelectStockStyle(string bsStyle_)
		{
			m_strStockStyle = bsStyle_;
		}
	}

	/// <summary>Draws the bitmap at the zoom and offset; wheel zooms, dragging scrolls.</summary>
	internal class ViewControl : Control
	{
		private Bitmap m_bmp;
		private double m_dZoom = 1;
		private PointF m_ptOffset;
		private Point m_ptDrag;
		internal bool InteractiveZoom;
		internal bool InteractiveScroll;

		public ViewControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.DimGray;
		}

		internal Bitmap Bitmap
		{
			get { return m_bmp; }
		}

		internal double Zoom
		{
			get { return m_dZoom; }
		}

		internal void SetBitmap(Bitmap bmp)
		{
			Bitmap old = m_bmp;
			m_bmp = bmp;
			if (old != null)
				old.Dispose();
			Invalidate();
		}

		internal void FitToWindow()
		{
			if (m_bmp == null)
				return;
			m_dZoom = Math.Min((double)ClientSize.Width / m_bmp.Width, (double)ClientSize.Height / m_bmp.Height);
			if (m_dZoom <= 0)
				m_dZoom = 1;
			Center();
		}

		internal void SetZoom(double dZoom)
		{
			m_dZoom = dZoom;
			Center();
		}

		private void Center()
		{
			if (m_bmp != null)
				m_ptOffset = new PointF((float)((ClientSize.Width - m_bmp.Width * m_dZoom) / 2), (float)((ClientSize.Height - m_bmp.Height * m_dZoom) / 2));
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_bmp == null)
				return;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			e.Graphics.DrawImage(m_bmp, m_ptOffset.X, m_ptOffset.Y, (float)(m_bmp.Width * m_dZoom), (float)(m_bmp.Height * m_dZoom));
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!InteractiveZoom || m_bmp == null)
				return;
			double dFactor = e.Delta > 0 ? 1.25 : 0.8;
			// zoom about the mouse position
			m_ptOffset = new PointF((float)(e.X - (e.X - m_ptOffset.X) * dFactor), (float)(e.Y - (e.Y - m_ptOffset.Y) * dFactor));
			m_dZoom *= dFactor;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_ptDrag = e.Location;
			Focus();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!InteractiveScroll || e.Button != MouseButtons.Left)
				return;
			m_ptOffset = new PointF(m_ptOffset.X + e.X - m_ptDrag.X, m_ptOffset.Y + e.Y - m_ptDrag.Y);
			m_ptDrag = e.Location;
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_bmp != null)
				m_bmp.Dispose();
			base.Dispose(disposing);
		}
	}
}
