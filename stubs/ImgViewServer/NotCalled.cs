// Stand-in for the native image-viewer COM server: the members of IImgViewIC and IObjectWinIC that
// the program never calls. Generated from the interop interfaces of 002; each one throws.
using System;
using LanlaLor;

namespace ImgViewServer
{
	public partial class ImgView
	{
		void IImgViewIC.SetPalette(object pNewPalette_) { throw new NotSupportedException("SetPalette"); }
		void IImgViewIC.EnableDiagonalTracking(int BEnabled) { throw new NotSupportedException("EnableDiagonalTracking"); }
		void IImgViewIC.EnableHorizontalTracking(int BEnabled) { throw new NotSupportedException("EnableHorizontalTracking"); }
		void IImgViewIC.EnableVerticalTracking(int BEnabled) { throw new NotSupportedException("EnableVerticalTracking"); }
		void IImgViewIC.SetTrackingMode(LanlaLor.TrackingMode Mode) { throw new NotSupportedException("SetTrackingMode"); }
		void IImgViewIC.GetRectSelection(ref int left, ref int top, ref int right, ref int bottom) { throw new NotSupportedException("GetRectSelection"); }
		void IImgViewIC.GetLineSelection(ref int StartX_, ref int StartY_, ref int EndX_, ref int EndY_) { throw new NotSupportedException("GetLineSelection"); }
		void IImgViewIC.SetRectTracker(int left, int top, int right, int bottom) { throw new NotSupportedException("SetRectTracker"); }
		void IImgViewIC.SetLineTracker(int left, int top, int right, int bottom) { throw new NotSupportedException("SetLineTracker"); }
		void IImgViewIC.ClearRectTracker() { throw new NotSupportedException("ClearRectTracker"); }
		void IImgViewIC.ClearLineTracker() { throw new NotSupportedException("ClearLineTracker"); }
		void IImgViewIC.ClearOverlay() { throw new NotSupportedException("ClearOverlay"); }
		object IImgViewIC.GetRectAOI() { throw new NotSupportedException("GetRectAOI"); }
		object IImgViewIC.GetLineVector(int lThickness) { throw new NotSupportedException("GetLineVector"); }
		void IImgViewIC.AddLine(int SX, int SY, int EX, int EY, int iWidth, int Color) { throw new NotSupportedException("AddLine"); }
		void IImgViewIC.AddRect(int left, int top, int right, int bottom, int iWidth, int Color) { throw new NotSupportedException("AddRect"); }
		void IImgViewIC.EnableLUTMode(int bMode_) { throw new NotSupportedException("EnableLUTMode"); }
		void IImgViewIC.SetLUT(double dLower_, double dUpper_) { throw new NotSupportedException("SetLUT"); }
		void IImgViewIC.SetRectTrackerColor(int lColor) { throw new NotSupportedException("SetRectTrackerColor"); }
		void IImgViewIC.SetLineTrackerColor(int lColor) { throw new NotSupportedException("SetLineTrackerColor"); }
		void IImgViewIC.SetLUTRange(double dLower_, double dUpper_) { throw new NotSupportedException("SetLUTRange"); }
		void IImgViewIC.SetZoomFaktor(LanlaLor.IVZoomFaktor ZoomFak_) { throw new NotSupportedException("SetZoomFaktor"); }
		object IImgViewIC.GetHistogramm(ref double pdMin, ref double pdMax) { throw new NotSupportedException("GetHistogramm"); }
		void IImgViewIC.GetLUT(ref double pdLower_, ref double pdUpper_) { throw new NotSupportedException("GetLUT"); }
		void IImgViewIC.GetLUTRange(ref double pdLower_, ref double pdUpper_) { throw new NotSupportedException("GetLUTRange"); }
		void IImgViewIC.GetZoomFaktor(ref double ZoomFak_) { throw new NotSupportedException("GetZoomFaktor"); }
		void IImgViewIC.DestroyMenu() { throw new NotSupportedException("DestroyMenu"); }
		void IImgViewIC.SetZeroPos(int lX, int lY) { throw new NotSupportedException("SetZeroPos"); }
		void IImgViewIC.GetZeroPos(ref int plX, ref int plY) { throw new NotSupportedException("GetZeroPos"); }
		void IImgViewIC.GetPointSelection(ref int lX_, ref int lY_) { throw new NotSupportedException("GetPointSelection"); }
		void IImgViewIC.SetPointTracker(int lX_, int lY_) { throw new NotSupportedException("SetPointTracker"); }
		void IImgViewIC.ClearPointTracker() { throw new NotSupportedException("ClearPointTracker"); }
		void IImgViewIC.SetPointTrackerColor(int lColor) { throw new NotSupportedException("SetPointTrackerColor"); }
		void IImgViewIC.AddText(int lX, int lY, string Text, int nHeight, int nWeight, int dwItalic, int dwUnderline, int iOrientation, int Color) { throw new NotSupportedException("AddText"); }
		void IImgViewIC.PrintImage(int BOverlay) { throw new NotSupportedException("PrintImage"); }
		void IImgViewIC.SaveImgOverlay(ref string pFilename_) { throw new NotSupportedException("SaveImgOverlay"); }
		void IImgViewIC.AddCross(int lX, int lY, int nSize, int Color) { throw new NotSupportedException("AddCross"); }
		void IImgViewIC.UpdateWindow() { throw new NotSupportedException("UpdateWindow"); }
		void IImgViewIC.AddFillRect(int left, int top, int right, int bottom, int Color) { throw new NotSupportedException("AddFillRect"); }
		object IImgViewIC.GetDisplayAOI() { throw new NotSupportedException("GetDisplayAOI"); }
		object IImgViewIC.GetPalette() { throw new NotSupportedException("GetPalette"); }
		void IImgViewIC.AddEllipse(int left, int top, int right, int bottom, int iWidth, int Color) { throw new NotSupportedException("AddEllipse"); }
		void IImgViewIC.GetEllipseSelection(ref int left, ref int top, ref int right, ref int bottom) { throw new NotSupportedException("GetEllipseSelection"); }
		void IImgViewIC.SetEllipseTracker(int left, int top, int right, int bottom) { throw new NotSupportedException("SetEllipseTracker"); }
		void IImgViewIC.ClearEllipseTracker() { throw new NotSupportedException("ClearEllipseTracker"); }
		void IImgViewIC.SetEllipseTrackerColor(int lColor) { throw new NotSupportedException("SetEllipseTrackerColor"); }
		void IImgViewIC.GetPolygonSelection(out object pVectorXKoord, out object pVectorYKoord) { throw new NotSupportedException("GetPolygonSelection"); }
		void IImgViewIC.SetPolygonTracker(object VectorXKoord, object VectorYKoord) { throw new NotSupportedException("SetPolygonTracker"); }
		void IImgViewIC.ClearPolygonTracker() { throw new NotSupportedException("ClearPolygonTracker"); }
		void IImgViewIC.SetPolygonTrackerColor(int lColor) { throw new NotSupportedException("SetPolygonTrackerColor"); }
		void IImgViewIC.EnableMoveTracker(int BEnabled) { throw new NotSupportedException("EnableMoveTracker"); }
		void IImgViewIC.SetRGBAOI(object InAoi, LanlaLor.ImageType FT) { throw new NotSupportedException("SetRGBAOI"); }
		void IImgViewIC.SetZoomFactor(double ZoomFac_) { throw new NotSupportedException("SetZoomFactor"); }
		LanlaLor.TrackingMode IImgViewIC.GetTrackingMode() { throw new NotSupportedException("GetTrackingMode"); }
		void IImgViewIC.SaveImgRegionOverlay(ref string pFilename_, int left, int top, int right, int bottom) { throw new NotSupportedException("SaveImgRegionOverlay"); }
		void IImgViewIC.AdviseToDetector(object Detector) { throw new NotSupportedException("AdviseToDetector"); }
		void IImgViewIC.UnAdviseFromDetector() { throw new NotSupportedException("UnAdviseFromDetector"); }
		void IImgViewIC.SetLUTPoints(object spVecX, object spVecY) { throw new NotSupportedException("SetLUTPoints"); }
		void IImgViewIC.GetLUTPoints(out object ppVecX, out object ppVecY) { throw new NotSupportedException("GetLUTPoints"); }
		void IImgViewIC.AddPolygon(object VectorXKoord, object VectorYKoord, int iWidth, int Color) { throw new NotSupportedException("AddPolygon"); }
		object IImgViewIC.GetAOI() { throw new NotSupportedException("GetAOI"); }
		void IImgViewIC.HighlightRange(double dLower, double dUpper, int rgbColor) { throw new NotSupportedException("HighlightRange"); }
		void IImgViewIC.MaskRange(double dLower, double dUpper, int rgbColor) { throw new NotSupportedException("MaskRange"); }
		void IImgViewIC.AddStyledLine(int SX, int SY, int EX, int EY, int iStyle, int Color) { throw new NotSupportedException("AddStyledLine"); }
		void IImgViewIC.AddStyledRect(int left, int top, int right, int bottom, int iStyle, int Color) { throw new NotSupportedException("AddStyledRect"); }
		void IImgViewIC.AddStyledEllipse(int left, int top, int right, int bottom, int iStyle, int Color) { throw new NotSupportedException("AddStyledEllipse"); }
		void IImgViewIC.AddStyledPolygon(object VectorXKoord, object VectorYKoord, int iStyle, int Color) { throw new NotSupportedException("AddStyledPolygon"); }
		void IImgViewIC.LoadColorLUT(ref string pFilename_) { throw new NotSupportedException("LoadColorLUT"); }
		void IImgViewIC.SaveColorLUT(ref string pFilename_) { throw new NotSupportedException("SaveColorLUT"); }
		object IImgViewIC.GetProfileVector(int lThickness) { throw new NotSupportedException("GetProfileVector"); }
		void IImgViewIC.AdviseToPlotView(object spPlotView) { throw new NotSupportedException("AdviseToPlotView"); }
		void IImgViewIC.UnAdviseFromPlotView() { throw new NotSupportedException("UnAdviseFromPlotView"); }
		void IImgViewIC.SetPlotViewProfileType(LanlaLor.IVProfileFlags lFlag) { throw new NotSupportedException("SetPlotViewProfileType"); }
		object IImgViewIC.GetCLTOutIndexVector() { throw new NotSupportedException("GetCLTOutIndexVector"); }
		void IImgViewIC.AddTextEx(int lX, int lY, string Text, int nHeight, int nWeight, int dwItalic, int dwUnderline, int iOrientation, int Color, int lFixedSize, int lFixedPos) { throw new NotSupportedException("AddTextEx"); }
		void IImgViewIC.AdviseToColorLUT(object pColorLUT) { throw new NotSupportedException("AdviseToColorLUT"); }
		void IImgViewIC.UnAdviseFromColorLUT(object pOtherColorLUT) { throw new NotSupportedException("UnAdviseFromColorLUT"); }
		void IImgViewIC.AdviseColorLUT(object pColorLUT) { throw new NotSupportedException("AdviseColorLUT"); }
		void IImgViewIC.UnAdviseColorLUT(object pColorLUT) { throw new NotSupportedException("UnAdviseColorLUT"); }
		object IImgViewIC.GetHistogrammEx(ref double pdMin, ref double pdMax, ref double pdMean, ref double pdStdDev) { throw new NotSupportedException("GetHistogrammEx"); }
		void IImgViewIC.MouseCoord2Pixel(int lMouseX, int lMouseY, ref int plPixelX, ref int plPixelY) { throw new NotSupportedException("MouseCoord2Pixel"); }
		void IImgViewIC.Invalidate() { throw new NotSupportedException("Invalidate"); }
		void IImgViewIC.SetLineTrackerThickness(int lThickness) { throw new NotSupportedException("SetLineTrackerThickness"); }
		int IImgViewIC.GetLineTrackerThickness() { throw new NotSupportedException("GetLineTrackerThickness"); }
		void IImgViewIC.AddStyledLineEx(int SX, int SY, int EX, int EY, int iStyle, int Color, int lFixedSize, int lFixedPos) { throw new NotSupportedException("AddStyledLineEx"); }
		void IImgViewIC.AdviseToDetectorAsync(object Detector) { throw new NotSupportedException("AdviseToDetectorAsync"); }
		object IImgViewIC.GetRGBAOI() { throw new NotSupportedException("GetRGBAOI"); }
		LanlaLor.RTActionPoint IImgViewIC.GetRectTrackerActionPoint() { throw new NotSupportedException("GetRectTrackerActionPoint"); }
		void IImgViewIC.AddAOIOverlay(IMAGECOMLib.RgbaAOI pAOI, int X, int Y) { throw new NotSupportedException("AddAOIOverlay"); }
	}

	public partial class ObjectWin
	{
		void IObjectWinIC.Create(int hParent, string caption) { throw new NotSupportedException("Create"); }
		void IObjectWinIC.Connect2ViewProvider(object pUnk_) { throw new NotSupportedException("Connect2ViewProvider"); }
		void IObjectWinIC.ModifyStyle(int lRemove_, int lAdd_, int lFlags_) { throw new NotSupportedException("ModifyStyle"); }
		void IObjectWinIC.SetScrollSize(int iSizeX_, int SizeY_) { throw new NotSupportedException("SetScrollSize"); }
		void IObjectWinIC.GetScrollPos(ref int pX_, ref int pY_) { throw new NotSupportedException("GetScrollPos"); }
		void IObjectWinIC.DisConnect() { throw new NotSupportedException("DisConnect"); }
		void IObjectWinIC.AddPartInStatusBar(short cx_) { throw new NotSupportedException("AddPartInStatusBar"); }
		void IObjectWinIC.SetStatusText(string str_, int iPart_) { throw new NotSupportedException("SetStatusText"); }
		void IObjectWinIC.DelPartInStatusBar(int bDelAll_) { throw new NotSupportedException("DelPartInStatusBar"); }
		void IObjectWinIC.SendMessage(int uMsg, int wParam, int lParam) { throw new NotSupportedException("SendMessage"); }
		void IObjectWinIC.Activate(int bActive) { throw new NotSupportedException("Activate"); }
		void IObjectWinIC.InsertMenuItem(string Name_, int ID_, int bChecked_, int bEnabled_) { throw new NotSupportedException("InsertMenuItem"); }
		void IObjectWinIC.EnableMenuItem(int ID_, int bEnable_) { throw new NotSupportedException("EnableMenuItem"); }
		void IObjectWinIC.SetCheckMenuItem(int ID_, int bChecked_) { throw new NotSupportedException("SetCheckMenuItem"); }
		void IObjectWinIC.ShowWindow(int nCmdShow) { throw new NotSupportedException("ShowWindow"); }
		void IObjectWinIC.SetScrollPos(int pX_, int pY_) { throw new NotSupportedException("SetScrollPos"); }
		void IObjectWinIC.DestroyMenu() { throw new NotSupportedException("DestroyMenu"); }
		int IObjectWinIC.IsHScrollVisible() { throw new NotSupportedException("IsHScrollVisible"); }
		int IObjectWinIC.IsVScrollVisible() { throw new NotSupportedException("IsVScrollVisible"); }
		void IObjectWinIC.SetWindowText(string bstrCaption) { throw new NotSupportedException("SetWindowText"); }
		int IObjectWinIC.IsWindowVisible() { throw new NotSupportedException("IsWindowVisible"); }
		void IObjectWinIC.SetCursor(OWCursor lCursorID) { throw new NotSupportedException("SetCursor"); }
		void IObjectWinIC.SetCapture() { throw new NotSupportedException("SetCapture"); }
		void IObjectWinIC.ReleaseCapture() { throw new NotSupportedException("ReleaseCapture"); }
		void IObjectWinIC.ClipCursor() { throw new NotSupportedException("ClipCursor"); }
		void IObjectWinIC.SetStatusBar(int lStatusBarHWND) { throw new NotSupportedException("SetStatusBar"); }
		void IObjectWinIC.InsertMenuItemAtPos(string Name_, int ID_, int bChecked_, int bEnabled_, int lPos) { throw new NotSupportedException("InsertMenuItemAtPos"); }
		string IObjectWinIC.GetStockStyle() { throw new NotSupportedException("GetStockStyle"); }
		void IObjectWinIC.GetClientRect(ref int plLeft, ref int plTop, ref int plRight, ref int plBottom) { throw new NotSupportedException("GetClientRect"); }
	}
}
