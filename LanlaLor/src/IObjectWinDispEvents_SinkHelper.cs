#pragma warning disable 1591

namespace LanlaLor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    ///Interface of helper class used to sink connectable events
    ///and does not show in the interface viewer.
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IObjectWinDispEvents_SinkHelper : IObjectWinDispEvents
    {
        
        /// <summary>
        /// Delegate object sunk from OnMouseMove
        /// </summary>
        public IObjectWinDispEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnLButtonDown
        /// </summary>
        public IObjectWinDispEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnLButtonUp
        /// </summary>
        public IObjectWinDispEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnLButtonDblClk
        /// </summary>
        public IObjectWinDispEvents_OnLButtonDblClkEventHandler m_OnLButtonDblClkDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnRButtonDown
        /// </summary>
        public IObjectWinDispEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnRButtonUp
        /// </summary>
        public IObjectWinDispEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnRButtonDblClk
        /// </summary>
        public IObjectWinDispEvents_OnRButtonDblClkEventHandler m_OnRButtonDblClkDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnClose
        /// </summary>
        public IObjectWinDispEvents_OnCloseEventHandler m_OnCloseDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnSize
        /// </summary>
        public IObjectWinDispEvents_OnSizeEventHandler m_OnSizeDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnMove
        /// </summary>
        public IObjectWinDispEvents_OnMoveEventHandler m_OnMoveDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnHScroll
        /// </summary>
        public IObjectWinDispEvents_OnHScrollEventHandler m_OnHScrollDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnVScroll
        /// </summary>
        public IObjectWinDispEvents_OnVScrollEventHandler m_OnVScrollDelegate;
        
        /// <summary>
        /// Delegate object sunk from OnCommand
        /// </summary>
        public IObjectWinDispEvents_OnCommandEventHandler m_OnCommandDelegate;
        
        /// <summary>
        /// Connection cookie value
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        /// <param name="c">An Input Parameter for the Event</param>
        public void OnMouseMove(int a, int b, int c)
        {
            // The null check lets the native source fire this event when no managed handler is
            // attached. The event is then dropped without error, so hooking one event never
            // requires hooking the rest.
            if ((this.m_OnMouseMoveDelegate != null))
            {
                // The three integers go to the handler unchanged and in the same order. No range
                // checks or conversions are done here, so the handler receives whatever values the
                // native side sent.
                this.m_OnMouseMoveDelegate(a, b, c);
                // This return only skips the closing brace, so with or without a handler the
                // method returns nothing to the native caller. An exception thrown by the handler
                // is not caught here.
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnLButtonDown(int a, int b)
        {
            if ((this.m_OnLButtonDownDelegate != null))
            {
                // The handler runs synchronously on the thread the native source used to raise the
                // event. A slow handler therefore holds up the native caller until it returns.
                this.m_OnLButtonDownDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnLButtonUp(int a, int b)
        {
            if ((this.m_OnLButtonUpDelegate != null))
            {
                this.m_OnLButtonUpDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnLButtonDblClk(int a, int b)
        {
            if ((this.m_OnLButtonDblClkDelegate != null))
            {
                // Like every routing method here, this one calls a single delegate field. A
                // multicast delegate stored in the field invokes all its targets in order.
                this.m_OnLButtonDblClkDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnRButtonDown(int a, int b)
        {
            if ((this.m_OnRButtonDownDelegate != null))
            {
                this.m_OnRButtonDownDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnRButtonUp(int a, int b)
        {
            if ((this.m_OnRButtonUpDelegate != null))
            {
                this.m_OnRButtonUpDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnRButtonDblClk(int a, int b)
        {
            if ((this.m_OnRButtonDblClkDelegate != null))
            {
                this.m_OnRButtonDblClkDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        public void OnClose()
        {
            if ((this.m_OnCloseDelegate != null))
            {
                // This event has no arguments, so the delegate is called with none. A missing
                // handler makes the close notification a no-op on the managed side.
                this.m_OnCloseDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        /// <param name="c">An Input Parameter for the Event</param>
        public void OnSize(int a, int b, int c)
        {
            if ((this.m_OnSizeDelegate != null))
            {
                // The three size values pass through without any interpretation. The handler alone
                // decides what they mean.
                this.m_OnSizeDelegate(a, b, c);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void OnMove(int a, int b)
        {
            if ((this.m_OnMoveDelegate != null))
            {
                this.m_OnMoveDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        public void OnHScroll(int a)
        {
            if ((this.m_OnHScrollDelegate != null))
            {
                // The single integer is passed to the handler as it arrives. Horizontal and
                // vertical scrolling are routed separately, so each direction needs its own
                // handler.
                this.m_OnHScrollDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        public void OnVScroll(int a)
        {
            if ((this.m_OnVScrollDelegate != null))
            {
                this.m_OnVScrollDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        public void OnCommand(int a)
        {
            if ((this.m_OnCommandDelegate != null))
            {
                // A command notification with no attached handler is dropped. Nothing records it
                // and nothing retries it.
                this.m_OnCommandDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The class constructor
        /// </summary>
        internal IObjectWinDispEvents_SinkHelper()
        {
            // The cookie starts at zero before any connection exists. Whatever code connects this
            // sink is expected to store the value returned by the connection here, so that the
            // same connection can be released later.
            this.m_dwCookie = 0;
            // Every delegate field starts as null. Until a handler is assigned, the matching event
            // falls through the null check and does nothing.
            this.m_OnMouseMoveDelegate = null;
            this.m_OnLButtonDownDelegate = null;
            this.m_OnLButtonUpDelegate = null;
            this.m_OnLButtonDblClkDelegate = null;
            this.m_OnRButtonDownDelegate = null;
            this.m_OnRButtonUpDelegate = null;
            this.m_OnRButtonDblClkDelegate = null;
            this.m_OnCloseDelegate = null;
            this.m_OnSizeDelegate = null;
            this.m_OnMoveDelegate = null;
            this.m_OnHScrollDelegate = null;
            this.m_OnVScrollDelegate = null;
            this.m_OnCommandDelegate = null;
        }
    }
}

#pragma warning restore 1591
