/*
 * Declares a dispatch-only COM event interface for window events: mouse buttons, movement, sizing,
 * scrolling, close and command notifications. It also declares one delegate type per event, whose
 * signature copies that event's parameters. The interface is InterfaceIsIDispatch, so every call
 * arrives through IDispatch::Invoke and is matched by DispId. That means the DispIds, not the
 * member order, must agree with the event source. The delegates are marked invisible to COM, so
 * they stay managed-only types and are not exported to a type library.
 */
using System;

namespace LanlaLor
{
    /// <summary>
    /// The Guid is the interface ID COM uses to ask for this event interface, and it must equal the
    /// one the source uses.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("25CFBE82-DA47-11D3-B6FD-0000D11AEB9F")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IObjectWinDispEvents
    {
        /// <summary>
        /// lFlags_ arrives as a plain int beside the coordinates. Its meaning is set by whatever
        /// raises the event.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void OnMouseMove([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_, [System.Runtime.InteropServices.In] int lFlags_);
        [System.Runtime.InteropServices.DispId(2)]
        void OnLButtonDown([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(3)]
        void OnLButtonUp([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(4)]
        void OnLButtonDblClk([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(5)]
        void OnRButtonDown([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(6)]
        void OnRButtonUp([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(7)]
        void OnRButtonDblClk([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        /// <summary>
        /// OnClose takes no arguments, which is why its delegate has an empty parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        void OnClose();
        /// <summary>
        /// OnSize names its first two arguments icX_ and icY_ rather than the iX_ and iY_ of the
        /// position events. All three are plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        void OnSize([System.Runtime.InteropServices.In] int icX_, [System.Runtime.InteropServices.In] int icY_, [System.Runtime.InteropServices.In] int lFlags_);
        [System.Runtime.InteropServices.DispId(10)]
        void OnMove([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
        [System.Runtime.InteropServices.DispId(11)]
        void OnHScroll([System.Runtime.InteropServices.In] int nPos_);
        [System.Runtime.InteropServices.DispId(12)]
        void OnVScroll([System.Runtime.InteropServices.In] int nPos_);
        /// <summary>
        /// wParam is carried as a 32-bit int, so a wider value can't pass through this event
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        void OnCommand([System.Runtime.InteropServices.In] int wParam);
    }

    /// <summary>
    /// Each delegate mirrors one event method parameter for parameter. Its name joins the interface
    /// name, the event name and EventHandler. If an event signature changes, the matching delegate
    /// has to change with it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnCloseEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnCommandEventHandler([System.Runtime.InteropServices.In] int wParam);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnHScrollEventHandler([System.Runtime.InteropServices.In] int nPos_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnLButtonDblClkEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnLButtonDownEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnLButtonUpEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    /// <summary>
    /// This and the OnSize handler are the only three-parameter delegates here, matching the two
    /// three-argument events.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnMouseMoveEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_, [System.Runtime.InteropServices.In] int lFlags_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnMoveEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnRButtonDblClkEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnRButtonDownEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnRButtonUpEventHandler([System.Runtime.InteropServices.In] int iX_, [System.Runtime.InteropServices.In] int iY_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnSizeEventHandler([System.Runtime.InteropServices.In] int icX_, [System.Runtime.InteropServices.In] int icY_, [System.Runtime.InteropServices.In] int lFlags_);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IObjectWinDispEvents_OnVScrollEventHandler([System.Runtime.InteropServices.In] int nPos_);
}
