using System;
using System.Windows.Forms;
using XRayOfficeCore;

namespace XLabGUI.PreView
{
	public partial class NewPreViewPanel
	{
		/// <summary>
		/// Puts the image viewer into m_ViewerPanel, as PreViewControl_Load does: the blank 500 x 500
		/// image, the viewer with its menu, mouse zoom and scrolling, and the raw file reader. The
		/// viewer and the reader are the managed stand-ins of the COM server (stubs/ImgViewServer).
		/// </summary>
		private void NewPreViewPanel_Load(object sender, EventArgs e)
		{
			try
			{
				m_oLastLoadedAOI = new IMAGECOMLib.WordAOIClass();
				m_aoiDummy = new IMAGECOMLib.WordAOIClass();
				m_aoiDummy.Create(500, 500);
			}
			catch (Exception) { }

			try
			{
				m_spImgView = new ImgViewServer.ImgView();

				m_spObjWin = m_spImgView.GetObjectWin() as LanlaLor.ObjectWin;
				m_spObjWin.SelectStockStyle("pure contained");

				m_spImgView.Create(m_ViewerPanel.Handle.ToInt32(), "Handle");

				m_spImgView.CreateMenu(LanlaLor.IVMenuFlags.IV_MENUF_ALL);
				m_spImgView.InteractiveZoom = 1;
				m_spImgView.InteractiveScroll = 1;

				m_spWordImageIo = new ImgViewServer.WordImageIo();

				SetImageViewImage(m_aoiDummy);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "PreView-Panel -- ImageViewer");
				Logger.getInstance().Write(ex, LogType.Error);
			}

			m_bAutomatic = true;
			m_bIsLoaded = true;
			m_ViewerPanel_SizeChanged(this, new EventArgs());
		}
	}
}
