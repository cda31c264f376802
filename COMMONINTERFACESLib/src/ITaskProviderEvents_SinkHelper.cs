/*
 * Adapts ITaskProviderEvents callbacks to delegates. The COM side calls PreparationDone, TaskDone
 * or NewResultData on the sink, and each forwards its arguments to the matching delegate field if
 * one is set, doing nothing otherwise. m_dwCookie is a public int that starts at 0.
 */
namespace COMMONINTERFACESLib
{
    using System.Runtime.InteropServices;



    /// <summary>
    /// ClassInterfaceType.None exposes only ITaskProviderEvents to COM. FHidden hides the class
    /// from type browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None) , TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITaskProviderEvents_SinkHelper : ITaskProviderEvents
    {
        
        public ITaskProviderEvents_PreparationDoneEventHandler m_PreparationDoneDelegate;
        
        public ITaskProviderEvents_TaskDoneEventHandler m_TaskDoneDelegate;
        
        public ITaskProviderEvents_NewResultDataEventHandler m_NewResultDataDelegate;
        
        public int m_dwCookie;
        
        
        
        /// <summary>
        /// A null delegate means no handler is set, so the callback is dropped silently. An
        /// exception from a handler propagates out of this method.
        /// </summary>
        public void PreparationDone(object a, int b)
        {
            if ((m_PreparationDoneDelegate != null))
            {
                    m_PreparationDoneDelegate(a, b);
                    return;
            }
        }
        
        public void TaskDone(object a, int b)
        {
            if ((m_TaskDoneDelegate != null))
            {
                    m_TaskDoneDelegate(a, b);
                    return;
            }
        }
        
        public void NewResultData(object a, object b)
        {
            if ((m_NewResultDataDelegate != null))
            {
                    m_NewResultDataDelegate(a, b);
                    return;
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates sinks. All three
        /// delegates start null, so callbacks do nothing until fields are assigned.
        /// </summary>
        internal ITaskProviderEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PreparationDoneDelegate = null;
            m_TaskDoneDelegate = null;
            m_NewResultDataDelegate = null;
        }
    }
}
