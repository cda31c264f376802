/*
 * Receives window event callbacks through the IObjectWinEvents interface and forwards each one to
 * a matching delegate field, passing the arguments through in the same order without changing
 * them. Callers attach handlers by assigning the public delegate fields, and a method whose field
 * is null returns without doing anything. Each method reads only its own field, so handlers for
 * different events are independent of each other.
 */
namespace LanlaLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from exposing an automatic class interface, so COM
    /// clients see the object only through the interfaces it implements; FHidden marks the type as
    /// hidden in type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IObjectWinEvents_SinkHelper : IObjectWinEvents
    {
        /// <summary>
        /// Each field holds one delegate value for its event, so assigning a new value replaces the
        /// previous handler unless the caller combines delegates itself.
        /// </summary>
        public IObjectWinEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        public IObjectWinEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        public IObjectWinEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        public IObjectWinEvents_OnLButtonDblClkEventHandler m_OnLButtonDblClkDelegate;
        public IObjectWinEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
        public IObjectWinEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
        public IObjectWinEvents_OnRButtonDblClkEventHandler m_OnRButtonDblClkDelegate;
        public IObjectWinEvents_OnCloseEventHandler m_OnCloseDelegate;
        public IObjectWinEvents_OnSizeEventHandler m_OnSizeDelegate;
        public IObjectWinEvents_OnMoveEventHandler m_OnMoveDelegate;
        public IObjectWinEvents_OnHScrollEventHandler m_OnHScrollDelegate;
        public IObjectWinEvents_OnVScrollEventHandler m_OnVScrollDelegate;
        public IObjectWinEvents_OnCommandEventHandler m_OnCommandDelegate;
        public IObjectWinEvents_OnMouseActivateEventHandler m_OnMouseActivateDelegate;
        /// <summary>
        /// Starts at zero and is not read or changed by any member of this class; it is public so
        /// the code that holds the sink can store a value in it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The three integers reach the handler in the order they were received: a, then b, then c.
        /// </summary>
        public void OnMouseMove(int a, int b, int c)
        {
            // Skipping the call when no handler is set keeps an unhandled event from raising a
            // NullReferenceException back into the caller.
            if (this.m_OnMouseMoveDelegate != null)
            {
                this.m_OnMouseMoveDelegate(a, b, c);
            }
            return;
        }

        public void OnLButtonDown(int a, int b)
        {
            if (this.m_OnLButtonDownDelegate != null)
            {
                this.m_OnLButtonDownDelegate(a, b);
            }
            return;
        }

        public void OnLButtonUp(int a, int b)
        {
            if (this.m_OnLButtonUpDelegate != null)
            {
                this.m_OnLButtonUpDelegate(a, b);
            }
            return;
        }

        public void OnLButtonDblClk(int a, int b)
        {
            if (this.m_OnLButtonDblClkDelegate != null)
            {
                this.m_OnLButtonDblClkDelegate(a, b);
            }
            return;
        }

        public void OnRButtonDown(int a, int b)
        {
            if (this.m_OnRButtonDownDelegate != null)
            {
                this.m_OnRButtonDownDelegate(a, b);
            }
            return;
        }

        public void OnRButtonUp(int a, int b)
        {
            if (this.m_OnRButtonUpDelegate != null)
            {
                this.m_OnRButtonUpDelegate(a, b);
            }
            return;
        }

        public void OnRButtonDblClk(int a, int b)
        {
            if (this.m_OnRButtonDblClkDelegate != null)
            {
                this.m_OnRButtonDblClkDelegate(a, b);
            }
            return;
        }

        /// <summary>
        /// OnClose and OnMouseActivate carry no arguments, so their handlers receive only the
        /// notification itself.
        /// </summary>
        public void OnClose()
        {
            if (this.m_OnCloseDelegate != null)
            {
                this.m_OnCloseDelegate();
            }
            return;
        }

        public void OnSize(int a, int b, int c)
        {
            if (this.m_OnSizeDelegate != null)
            {
                this.m_OnSizeDelegate(a, b, c);
            }
            return;
        }

        public void OnMove(int a, int b)
        {
            if (this.m_OnMoveDelegate != null)
            {
                this.m_OnMoveDelegate(a, b);
            }
            return;
        }

        /// <summary>
        /// The scroll and command events each pass their single integer straight to the handler.
        /// </summary>
        public void OnHScroll(int a)
        {
            if (this.m_OnHScrollDelegate != null)
            {
                this.m_OnHScrollDelegate(a);
            }
            return;
        }

        public void OnVScroll(int a)
        {
            if (this.m_OnVScrollDelegate != null)
            {
                this.m_OnVScrollDelegate(a);
            }
            return;
        }

        public void OnCommand(int a)
        {
            if (this.m_OnCommandDelegate != null)
            {
                this.m_OnCommandDelegate(a);
            }
            return;
        }

        public void OnMouseActivate()
        {
            if (this.m_OnMouseActivateDelegate != null)
            {
                this.m_OnMouseActivateDelegate();
            }
            return;
        }

        /// <summary>
        /// Internal, so only code in the same assembly can create the sink.
        /// </summary>
        internal IObjectWinEvents_SinkHelper()
        {
            // These assignments match the default values the fields already have, so a new sink
            // forwards nothing until a handler is assigned.
            this.m_dwCookie = 0;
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
            this.m_OnMouseActivateDelegate = null;
            return;
        }
    }
}
