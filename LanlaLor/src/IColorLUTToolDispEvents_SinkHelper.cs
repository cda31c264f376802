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
    public sealed class IColorLUTToolDispEvents_SinkHelper : IColorLUTToolDispEvents
    {
        
        /// <summary>
        /// Delegate object sunk from LUTChanged
        /// </summary>
        public IColorLUTToolDispEvents_LUTChangedEventHandler m_LUTChangedDelegate;
        
        /// <summary>
        /// Delegate object sunk from PaletteChanged
        /// </summary>
        public IColorLUTToolDispEvents_PaletteChangedEventHandler m_PaletteChangedDelegate;
        
        /// <summary>
        /// Connection cookie value
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        /// <param name="b">An Input Parameter for the Event</param>
        public void LUTChanged(object a, object b)
        {
            // Both arguments are passed as untyped objects, exactly as the native source supplies
            // them. Any casting, and any check for null, is left to the handler.
            if ((this.m_LUTChangedDelegate != null))
            {
                this.m_LUTChangedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Event routing function.
        /// </summary>
        /// <param name="a">An Input Parameter for the Event</param>
        public void PaletteChanged(object a)
        {
            // If no handler is attached, palette changes are ignored without error.
            if ((this.m_PaletteChangedDelegate != null))
            {
                this.m_PaletteChangedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The class constructor
        /// </summary>
        internal IColorLUTToolDispEvents_SinkHelper()
        {
            // The cookie holds zero until a connection is made and is meant to identify that
            // connection when the sink is detached. Both delegate fields start empty, so events
            // are dropped until a handler is set.
            this.m_dwCookie = 0;
            this.m_LUTChangedDelegate = null;
            this.m_PaletteChangedDelegate = null;
        }
    }
}

#pragma warning restore 1591
