/*
 * Adapts COM-style event callbacks to .NET delegates for three event interfaces: an image view, a
 * color lookup-table tool and a plot view. Each sealed class implements one event interface and
 * keeps one public delegate field per event. Each interface method is a thin relay that calls the
 * matching delegate with its arguments unchanged, or does nothing when no delegate is set.
 * Instances can only be built inside this assembly, start with every delegate null and the cookie
 * at zero, and all state lives in public fields that outside code sets directly.
 */
namespace LanlaLor
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM sees the
    /// object only through the event interface it implements, and FHidden marks the type as hidden
    /// in type-library browsers.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IImgViewDispEvents_SinkHelper : global::LanlaLor.IImgViewDispEvents
    {
        /// <summary>
        /// Null means nobody listens to that event; a combined (multicast) delegate stored here
        /// runs each of its handlers in order when the event fires.
        /// </summary>
        public global::LanlaLor.IImgViewDispEvents_UserDraggedRectEventHandler m_UserDraggedRectDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserLoadedImageEventHandler m_UserLoadedImageDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserDraggedLineEventHandler m_UserDraggedLineDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserDraggedPointEventHandler m_UserDraggedPointDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserDraggedEllipseEventHandler m_UserDraggedEllipseDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserZoomedInEventHandler m_UserZoomedInDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserZoomedOutEventHandler m_UserZoomedOutDelegate;
        public global::LanlaLor.IImgViewDispEvents_UserDraggedPolygonEventHandler m_UserDraggedPolygonDelegate;
        /// <summary>
        /// Only set to zero in the constructor; nothing in these classes reads or changes it
        /// afterwards.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Every relay method follows this pattern: a null delegate makes the call a silent no-op,
        /// and an exception thrown by a handler propagates back to the caller of the interface
        /// method.
        /// </summary>
        public void UserDraggedRect()
        {
            if (m_UserDraggedRectDelegate != null)
            {
                m_UserDraggedRectDelegate();
                return;
            }
        }

        /// <summary>
        /// Both arguments arrive as untyped objects and are passed on as they are, without any
        /// checks or conversion.
        /// </summary>
        public void UserLoadedImage(object a, object b)
        {
            if (m_UserLoadedImageDelegate != null)
            {
                m_UserLoadedImageDelegate(a, b);
                return;
            }
        }

        public void UserDraggedLine()
        {
            if (m_UserDraggedLineDelegate != null)
            {
                m_UserDraggedLineDelegate();
                return;
            }
        }

        public void UserDraggedPoint()
        {
            if (m_UserDraggedPointDelegate != null)
            {
                m_UserDraggedPointDelegate();
                return;
            }
        }

        public void UserDraggedEllipse()
        {
            if (m_UserDraggedEllipseDelegate != null)
            {
                m_UserDraggedEllipseDelegate();
                return;
            }
        }

        /// <summary>
        /// Zoom in and zoom out share the same signature but use separate fields, so a handler for
        /// one never fires for the other.
        /// </summary>
        public void UserZoomedIn(double a, int b, int c)
        {
            if (m_UserZoomedInDelegate != null)
            {
                m_UserZoomedInDelegate(a, b, c);
                return;
            }
        }

        public void UserZoomedOut(double a, int b, int c)
        {
            if (m_UserZoomedOutDelegate != null)
            {
                m_UserZoomedOutDelegate(a, b, c);
                return;
            }
        }

        public void UserDraggedPolygon()
        {
            if (m_UserDraggedPolygonDelegate != null)
            {
                m_UserDraggedPolygonDelegate();
                return;
            }
        }

        // Constructor for the sink helper class
        internal IImgViewDispEvents_SinkHelper()
        {
            // Sets every field to its default explicitly; the internal constructor keeps code
            // outside the assembly from creating sinks.
            m_dwCookie = 0;
            m_UserDraggedRectDelegate = null;
            m_UserLoadedImageDelegate = null;
            m_UserDraggedLineDelegate = null;
            m_UserDraggedPointDelegate = null;
            m_UserDraggedEllipseDelegate = null;
            m_UserZoomedInDelegate = null;
            m_UserZoomedOutDelegate = null;
            m_UserDraggedPolygonDelegate = null;
        }
    }
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IColorLUTToolInternalDataChangedEvent_SinkHelper : global::LanlaLor.IColorLUTToolInternalDataChangedEvent
    {
        /// <summary>
        /// This sink has a single event, and the stream argument is passed to the handler without
        /// being read or checked.
        /// </summary>
        public global::LanlaLor.IColorLUTToolInternalDataChangedEvent_DataChangedEventHandler m_DataChangedDelegate;
        public int m_dwCookie;
        public void DataChanged(global::LanlaLor.IStream a)
        {
            if (m_DataChangedDelegate != null)
            {
                m_DataChangedDelegate(a);
                return;
            }
        }

        // Constructor for the sink helper class
        internal IColorLUTToolInternalDataChangedEvent_SinkHelper()
        {
            m_dwCookie = 0;
            m_DataChangedDelegate = null;
        }
    }
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPlotViewDispEvents_SinkHelper : global::LanlaLor.IPlotViewDispEvents
    {
        public global::LanlaLor.IPlotViewDispEvents_StatusBarStringEventHandler m_StatusBarStringDelegate;
        public int m_dwCookie;
        /// <summary>
        /// The string goes to the handler unchanged, including null or an empty string.
        /// </summary>
        public void StatusBarString(string a)
        {
            if (m_StatusBarStringDelegate != null)
            {
                m_StatusBarStringDelegate(a);
                return;
            }
        }

        // Constructor for the sink helper class
        internal IPlotViewDispEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StatusBarStringDelegate = null;
        }
    }
}
