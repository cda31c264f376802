namespace COMMONINTERFACESLib
{
    using System;
    using System.Runtime.InteropServices;

    // The types that tlbimp generates beside TaskProviderClass and its event provider. The coclass
    // interface carries its class's Guid. The event interface has no members: TaskProviderClass
    // declares no events, and nothing in the program subscribes to a task provider.

    [ComImport, Guid("19429293-5B8D-462A-A6EA-71BEC0BFD563"), CoClass(typeof(TaskProviderClass))]
    public interface TaskProvider : ITaskProvider, ITaskProviderEvents_Event
    {
    }

    [ComVisible(false)]
    public interface ITaskProviderEvents_Event
    {
    }

    internal sealed partial class ITaskProviderEvents_EventProvider
    {
        /// <summary>
        /// tlbimp's cleanup, which Dispose calls: unadvises every sink still connected and releases
        /// the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        foreach (ITaskProviderEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
