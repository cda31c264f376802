/*
 * Declares a dispatch-only COM callback interface for eight image-view notifications, plus one
 * delegate per notification with the same parameter list. Calls arrive through IDispatch.Invoke
 * and are matched by DispId alone, so the DispId values, not the member order, must stay in step
 * with the component.
 */
namespace LanlaLor
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The Guid is this interface's COM identity; changing it makes it a different interface to COM.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("96C71604-DA37-11D3-B6FD-0000D11AEB9F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComImport]
  public interface IImgViewDispEvents
  {
    [DispId(0x1)]
    void UserDraggedRect();

    /// <summary>
    /// Both arguments are marshaled as IDispatch, so handlers receive late-bound COM objects rather
    /// than typed wrappers.
    /// </summary>
    [DispId(0x2)]
    void UserLoadedImage([In, MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_, [In, MarshalAs(UnmanagedType.IDispatch)] object pNewPalette_);

    [DispId(0x3)]
    void UserDraggedLine();

    [DispId(0x4)]
    void UserDraggedPoint();

    [DispId(0x5)]
    void UserDraggedEllipse();

    /// <summary>
    /// Zoom in and zoom out share one signature, a double zoom factor and a 32-bit X and Y
    /// position, so only DispId 6 versus 7 tells them apart.
    /// </summary>
    [DispId(0x6)]
    void UserZoomedIn([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

    [DispId(0x7)]
    void UserZoomedOut([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

    [DispId(0x8)]
    void UserDraggedPolygon();
  }

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserDraggedEllipseEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserDraggedLineEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserDraggedPointEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserDraggedPolygonEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserDraggedRectEventHandler();

  /// <summary>
  /// ComVisible(false) keeps these delegates out of any type library exported from this assembly.
  /// </summary>
  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserLoadedImageEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_, [In, MarshalAs(UnmanagedType.IDispatch)] object pNewPalette_);

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserZoomedInEventHandler([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

  [ComVisible(false)]
  public delegate void IImgViewDispEvents_UserZoomedOutEventHandler([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);
}
