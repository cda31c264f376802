/*
 * Declares a dual COM event interface with the same thirteen window events as IObjectWinDispEvents
 * plus OnMouseActivate, along with one COM-invisible delegate per event. Because it is dual, it
 * can be called through the vtable as well as by DispId. Both the member order and the DispIds
 * therefore have to match the event source.
 */
using System;
using System.Runtime.InteropServices;

namespace LanlaLor
{
    /// <summary>
    /// The Guid differs from the dispatch-only interface's, so the two are distinct COM interfaces
    /// even though DispIds 1 to 13 line up.
    /// </summary>
    [ComImport, Guid("2BA2F1FA-7B03-11D3-8BD7-0000D1104D7B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IObjectWinEvents
    {
        [DispId(1)]
        void OnMouseMove([In] int iX_, [In] int iY_, [In] int lFlags_);
        [DispId(2)]
        void OnLButtonDown([In] int iX_, [In] int iY_);
        [DispId(3)]
        void OnLButtonUp([In] int iX_, [In] int iY_);
        [DispId(4)]
        void OnLButtonDblClk([In] int iX_, [In] int iY_);
        [DispId(5)]
        void OnRButtonDown([In] int iX_, [In] int iY_);
        [DispId(6)]
        void OnRButtonUp([In] int iX_, [In] int iY_);
        [DispId(7)]
        void OnRButtonDblClk([In] int iX_, [In] int iY_);
        [DispId(8)]
        void OnClose();
        [DispId(9)]
        void OnSize([In] int icX_, [In] int icY_, [In] int lFlags_);
        [DispId(10)]
        void OnMove([In] int iX_, [In] int iY_);
        [DispId(11)]
        void OnHScroll([In] int nPos_);
        [DispId(12)]
        void OnVScroll([In] int nPos_);
        [DispId(13)]
        void OnCommand([In] int wParam);
        /// <summary>
        /// OnMouseActivate, DispId 14, has no counterpart in IObjectWinDispEvents and carries no
        /// arguments.
        /// </summary>
        [DispId(14)]
        void OnMouseActivate();
    }

    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnCloseEventHandler();
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnCommandEventHandler([In] int wParam);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnHScrollEventHandler([In] int nPos_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnLButtonDblClkEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnLButtonDownEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnLButtonUpEventHandler([In] int iX_, [In] int iY_);
    /// <summary>
    /// OnMouseActivate passes no arguments, so this delegate has no parameters, like the OnClose
    /// handler.
    /// </summary>
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnMouseActivateEventHandler();
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnMouseMoveEventHandler([In] int iX_, [In] int iY_, [In] int lFlags_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnMoveEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnRButtonDblClkEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnRButtonDownEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnRButtonUpEventHandler([In] int iX_, [In] int iY_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnSizeEventHandler([In] int icX_, [In] int icY_, [In] int lFlags_);
    [ComVisible(false)]
    public delegate void IObjectWinEvents_OnVScrollEventHandler([In] int nPos_);
}
