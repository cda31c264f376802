/*
 * Adapts incoming calls on several event interfaces into .NET delegate calls. Each sink class
 * implements one event interface, and each of its methods checks a matching public delegate field
 * and, if the field is set, calls it with the same arguments in the same order. A null field means
 * that event is silently dropped, so code that creates a sink decides which events it hears by
 * assigning these fields. Each class also carries an int cookie that starts at 0 and is never read
 * here.
 */
namespace LanlaLor
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this class only through the interface it
    /// implements, and FHidden keeps it out of type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISTLViewEvents_SinkHelper : ISTLViewEvents
    {
        
        /// <summary>
        /// The cookie is set to 0 on construction and nothing in these classes reads or changes it,
        /// so its meaning comes from whoever assigns it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create a sink.
        /// </summary>
        internal ISTLViewEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IImgViewEvents_SinkHelper : IImgViewEvents
    {
        
        /// <summary>
        /// Each handler field is public and assigned directly rather than through an event, so
        /// assigning a field replaces the previous handler instead of adding to it.
        /// </summary>
        public IImgViewEvents_UserDraggedRectEventHandler m_UserDraggedRectDelegate;
        
        public IImgViewEvents_UserLoadedImageEventHandler m_UserLoadedImageDelegate;
        
        public IImgViewEvents_UserDraggedLineEventHandler m_UserDraggedLineDelegate;
        
        public IImgViewEvents_UserDraggedPointEventHandler m_UserDraggedPointDelegate;
        
        public IImgViewEvents_UserDraggedEllipseEventHandler m_UserDraggedEllipseDelegate;
        
        public IImgViewEvents_UserZoomedInEventHandler m_UserZoomedInDelegate;
        
        public IImgViewEvents_UserZoomedOutEventHandler m_UserZoomedOutDelegate;
        
        public IImgViewEvents_UserDraggedPolygonEventHandler m_UserDraggedPolygonDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// If no handler is assigned, the call returns without doing anything and no exception is
        /// raised.
        /// </summary>
        public void UserDraggedRect()
        {
            if ((this.m_UserDraggedRectDelegate != null))
            {
                this.m_UserDraggedRectDelegate();
            }
        }
        
        /// <summary>
        /// Both arguments are passed through untyped as object, so the handler must cast them
        /// itself.
        /// </summary>
        public void UserLoadedImage(object a, object b)
        {
            if ((this.m_UserLoadedImageDelegate != null))
            {
                this.m_UserLoadedImageDelegate(a, b);
            }
        }
        
        public void UserDraggedLine()
        {
            if ((this.m_UserDraggedLineDelegate != null))
            {
                this.m_UserDraggedLineDelegate();
            }
        }
        
        public void UserDraggedPoint()
        {
            if ((this.m_UserDraggedPointDelegate != null))
            {
                this.m_UserDraggedPointDelegate();
            }
        }
        
        public void UserDraggedEllipse()
        {
            if ((this.m_UserDraggedEllipseDelegate != null))
            {
                this.m_UserDraggedEllipseDelegate();
            }
        }
        
        /// <summary>
        /// The double and the two ints reach the handler unchanged and in the same order;
        /// UserZoomedOut below has the same signature and is forwarded the same way.
        /// </summary>
        public void UserZoomedIn(double a, int b, int c)
        {
            if ((this.m_UserZoomedInDelegate != null))
            {
                this.m_UserZoomedInDelegate(a, b, c);
            }
        }
        
        public void UserZoomedOut(double a, int b, int c)
        {
            if ((this.m_UserZoomedOutDelegate != null))
            {
                this.m_UserZoomedOutDelegate(a, b, c);
            }
        }
        
        public void UserDraggedPolygon()
        {
            if ((this.m_UserDraggedPolygonDelegate != null))
            {
                this.m_UserDraggedPolygonDelegate();
            }
        }
        
        /// <summary>
        /// Nulling each field makes the default state explicit: a new sink ignores every event
        /// until a handler field is assigned.
        /// </summary>
        internal IImgViewEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_UserDraggedRectDelegate = null;
            this.m_UserLoadedImageDelegate = null;
            this.m_UserDraggedLineDelegate = null;
            this.m_UserDraggedPointDelegate = null;
            this.m_UserDraggedEllipseDelegate = null;
            this.m_UserZoomedInDelegate = null;
            this.m_UserZoomedOutDelegate = null;
            this.m_UserDraggedPolygonDelegate = null;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPlotViewEvents_SinkHelper : IPlotViewEvents
    {
        
        public IPlotViewEvents_StatusBarStringEventHandler m_StatusBarStringDelegate;
        
        public int m_dwCookie;
        
        public void StatusBarString(string a)
        {
            if ((this.m_StatusBarStringDelegate != null))
            {
                this.m_StatusBarStringDelegate(a);
            }
        }
        
        internal IPlotViewEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StatusBarStringDelegate = null;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IColorLUTToolEvents_SinkHelper : IColorLUTToolEvents
    {
        
        public IColorLUTToolEvents_LUTChangedEventHandler m_LUTChangedDelegate;
        
        public IColorLUTToolEvents_PaletteChangedEventHandler m_PaletteChangedDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// LUTChanged and PaletteChanged use separate fields, so assigning one handler does not
        /// enable the other event.
        /// </summary>
        public void LUTChanged(object a, object b)
        {
            if ((this.m_LUTChangedDelegate != null))
            {
                this.m_LUTChangedDelegate(a, b);
            }
        }
        
        public void PaletteChanged(object a)
        {
            if ((this.m_PaletteChangedDelegate != null))
            {
                this.m_PaletteChangedDelegate(a);
            }
        }
        
        internal IColorLUTToolEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_LUTChangedDelegate = null;
            this.m_PaletteChangedDelegate = null;
        }
    }
}
