/*
 * Declares the same eight callbacks as a dual COM interface with its own Guid, followed by
 * matching delegates. A caller may bind either through IDispatch by DispId or directly through the
 * vtable.
 */
namespace LanlaLor
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// With FDual and no InterfaceType attribute, interop treats this as dual, so member order fixes
  /// the vtable slots and must not be rearranged.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("2BA2F1FB-7B03-11D3-8BD7-0000D1104D7B")]
  [ComImport]
  public interface IImgViewEvents
  {
    [DispId(0x1)]
    void UserDraggedRect();

    /// <summary>
    /// Both arguments are marshaled as IDispatch, so they arrive as late-bound objects.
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
    /// The zoom methods share one signature; only their DispId and vtable slot separate zoom in
    /// from zoom out.
    /// </summary>
    [DispId(0x6)]
    void UserZoomedIn([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

    [DispId(0x7)]
    void UserZoomedOut([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

    [DispId(0x8)]
    void UserDraggedPolygon();
  }

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserDraggedEllipseEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserDraggedLineEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserDraggedPointEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserDraggedPolygonEventHandler();

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserDraggedRectEventHandler();

  /// <summary>
  /// ComVisible(false) leaves these delegates out of any exported type library.
  /// </summary>
  [ComVisible(false)]
  public delegate void IImgViewEvents_UserLoadedImageEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pNewAOI_, [In, MarshalAs(UnmanagedType.IDispatch)] object pNewPalette_);

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserZoomedInEventHandler([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);

  [ComVisible(false)]
  public delegate void IImgViewEvents_UserZoomedOutEventHandler([In] double dNewZoomFactor_, [In] int lPosX_, [In] int lPosY_);
}
