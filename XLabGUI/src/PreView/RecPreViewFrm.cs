using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace XLabGUI.PreView
{
	/// <summary>
	/// Shows a reconstructed volume (.rek) slice by slice. The file is read in the layout the
	/// simulator writes (see stubs/XLabSimulator): little-endian Int32 width, height and depth,
	/// then the UInt16 voxels slice by slice, each slice row by row. The grey values are scaled
	/// from the volume's smallest to its largest voxel.
	/// </summary>
	public class RecPreViewFrm : Form
	{
		private PictureBox m_picSlice;
		private TrackBar m_trkSlice;
		private Label m_lblSlice;

		private int m_iWidth;
		private int m_iHeight;
		private int m_iDepth;
		private ushort[] m_aVoxels;
		private int m_iMin;
		private int m_iMax;

		public RecPreViewFrm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_picSlice = new System.Windows.Forms.PictureBox();
			this.m_trkSlice = new System.Windows.Forms.TrackBar();
			this.m_lblSlice = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_picSlice
			// 
			this.m_picSlice.BackColor = System.Drawing.Color.DimGray;
			this.m_picSlice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_picSlice.Name = "m_picSlice";
			this.m_picSlice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// m_trkSlice
			// 
			this.m_trkSlice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_trkSlice.Name = "m_trkSlice";
			this.m_trkSlice.Minimum = 0;
			this.m_trkSlice.Maximum = 0;
			this.m_trkSlice.ValueChanged += new System.EventHandler(this.m_trkSlice_ValueChanged);
			// 
			// m_lblSlice
			// 
			this.m_lblSlice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_lblSlice.Name = "m_lblSlice";
			this.m_lblSlice.Size = new System.Drawing.Size(400, 20);
			this.m_lblSlice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RecPreViewFrm
			// 
			this.ClientSize = new System.Drawing.Size(520, 600);
			this.Controls.Add(this.m_picSlice);
			this.Controls.Add(this.m_lblSlice);
			this.Controls.Add(this.m_trkSlice);
			this.Name = "RecPreViewFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reconstruction";
			this.ResumeLayout(false);
		}

		/// <summary>Reads the volume and shows its middle slice; throws when the file is no .rek volume.</summary>
		internal void LoadRecFile(string strFile)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(strFile)))
			{
				long lLength = reader.BaseStream.Length;
				if (lLength < 12)
					throw new InvalidDataException(strFile + " is no reconstruction volume.");
				int iWidth = reader.ReadInt32();
				int iHeight = reader.ReadInt32();
				int iDepth = reader.ReadInt32();
				if (iWidth <= 0 || iHeight <= 0 || iDepth <= 0 || lLength != 12 + 2L * iWidth * iHeight * iDepth)
					throw new InvalidDataException(strFile + " is no reconstruction volume of the stated size.");
				byte[] abData = reader.ReadBytes((int)(lLength - 12));
				m_aVoxels = new ushort[iWidth * iHeight * iDepth];
				Buffer.BlockCopy(abData, 0, m_aVoxels, 0, abData.Length);
				m_iWidth = iWidth;
				m_iHeight = iHeight;
				m_iDepth = iDepth;
			}
			m_iMin = ushort.MaxValue;
			m_iMax = 0;
			foreach (ushort v in m_aVoxels)
			{
				if (v < m_iMin) m_iMin = v;
				if (v > m_iMax) m_iMax = v;
			}
			this.Text = "Reconstruction " + Path.GetFileName(strFile) + " (" + m_iWidth + " x " + m_iHeight + " x " + m_iDepth + ")";
			m_trkSlice.Maximum = m_iDepth - 1;
			m_trkSlice.Value = m_iDepth / 2;
			ShowSlice(m_iDepth / 2);
		}

		private void m_trkSlice_ValueChanged(object sender, EventArgs e)
		{
			if (m_aVoxels != null)
				ShowSlice(m_trkSlice.Value);
		}

		private void ShowSlice(int iSlice)
		{
			Bitmap bmp = new Bitmap(m_iWidth, m_iHeight, PixelFormat.Format24bppRgb);
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, m_iWidth, m_iHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] abRow = new byte[data.Stride];
			double dScale = 255.0 / Math.Max(1, m_iMax - m_iMin);
			int iOffset = iSlice * m_iWidth * m_iHeight;
			for (int y = 0; y < m_iHeight; y++)
			{
				for (int x = 0; x < m_iWidth; x++)
				{
					byte b = (byte)((m_aVoxels[iOffset + y * m_iWidth + x] - m_iMin) * dScale);
					abRow[3 * x] = abRow[3 * x + 1] = abRow[3 * x + 2] = b;
				}
				Marshal.Copy(abRow, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), data.Stride);
			}
			bmp.UnlockBits(data);
			Image old = m_picSlice.Image;
			m_picSlice.Image = bmp;
			if (old != null)
				old.Dispose();
			m_lblSlice.Text = "Slice " + (iSlice + 1) + " of " + m_iDepth;
		}
	}
}
