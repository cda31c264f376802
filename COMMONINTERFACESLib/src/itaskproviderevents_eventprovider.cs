/*
 * Bridges a COM connection point to .NET events so clients can subscribe to PreparationDone,
 * TaskDone and NewResultData with ordinary delegates. The constructor stores the connection point
 * container, and the first add looks up the connection point through Init. Each add gives the
 * connection point its own sink helper with a single delegate set and keeps it, with its cookie,
 * in a shared list. Each remove unadvises the first sink whose delegate matches. When the last
 * sink goes, the connection point is released and the state is reset so the next add starts again.
 * All three events guard this shared state with the same lock on the instance.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.InteropServices;

namespace COMMONINTERFACESLib
{
    #region ITaskProviderEvents_EventProvider

    /// <summary>
    /// Class to handle ITaskProviderEvents's events for clients
    /// </summary>
    internal sealed partial class ITaskProviderEvents_EventProvider : ITaskProviderEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the object's lifetime; Init queries it again
        /// whenever the connection point has been dropped.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across all three events; null before the first
        /// add and again after the last sink is removed.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released; the add accessors use this to decide
        /// whether to call Init.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run under the instance lock; it also replaces the sink list, which is only safe
        /// because it runs when no sinks are registered.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface ID of the outgoing event interface that the container is asked to
            // locate.
            Guid tmpIID = new Guid(0xbc3d7880, 0x07be, 0x49f4, 0x87, 0xf2, 0x00, 0xd2, 0x99, 0x96, 0x86, 0x33);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Add/Remove pair for PreparationDoneEventHandler
        /// </summary>
        public event ITaskProviderEvents_PreparationDoneEventHandler PreparationDone
        {
            add
            {
                lock (this)
                {
                    // Lazily sets up the connection point on the first subscription, or on the
                    // first one after every sink was removed.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each handler gets its own sink and its own COM subscription, so adding the
                    // same delegate twice advises twice and takes two removes to undo.
                    ITaskProviderEvents_SinkHelper tmpSinkHelper = new ITaskProviderEvents_SinkHelper();
                    int tmpCookie;
                    // The cookie from Advise is the only way to unadvise this sink later, so it is
                    // stored on the helper.
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    tmpSinkHelper.m_PreparationDoneDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Removing before any add, or after the last sink was released, does nothing.
                    if (m_aEventSinkHelpers == null)
                        return;

                    // The count is captured before any removal; after RemoveAt the loop breaks at
                    // once, so the shortened list is never indexed past its end.
                    Int32 cnt = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        ITaskProviderEvents_SinkHelper tmpSinkHelper = (ITaskProviderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Sinks made for the other two events have this delegate null, so only
                        // PreparationDone subscriptions can match; a delegate that matches nothing
                        // leaves everything unchanged.
                        if ((null != tmpSinkHelper.m_PreparationDoneDelegate) && (tmpSinkHelper.m_PreparationDoneDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // A count of 1 means the list held only this sink and is now empty;
                            // for example, with three sinks, the third remove releases the
                            // connection point.
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add/Remove pair for TaskDoneEventHandler
        /// </summary>
        public event ITaskProviderEvents_TaskDoneEventHandler TaskDone
        {
            add
            {
                lock (this)
                {
                    // Same lazy setup and per-handler advise as PreparationDone, storing the
                    // delegate in the TaskDone slot.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ITaskProviderEvents_SinkHelper tmpSinkHelper = new ITaskProviderEvents_SinkHelper();
                    int tmpCookie;
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    tmpSinkHelper.m_TaskDoneDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;

                    Int32 cnt = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        ITaskProviderEvents_SinkHelper tmpSinkHelper = (ITaskProviderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only sinks created by a TaskDone add carry this delegate, so the first
                        // matching one is unadvised.
                        if ((null != tmpSinkHelper.m_TaskDoneDelegate) && (tmpSinkHelper.m_TaskDoneDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add/Remove pair for NewResultDataEventHandler
        /// </summary>
        public event ITaskProviderEvents_NewResultDataEventHandler NewResultData
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ITaskProviderEvents_SinkHelper tmpSinkHelper = new ITaskProviderEvents_SinkHelper();
                    int tmpCookie;
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                    tmpSinkHelper.m_dwCookie = tmpCookie;
                    tmpSinkHelper.m_NewResultDataDelegate = value;
                    m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;

                    Int32 cnt = m_aEventSinkHelpers.Count;
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        ITaskProviderEvents_SinkHelper tmpSinkHelper = (ITaskProviderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Same match-and-unadvise pattern, limited to sinks created for
                        // NewResultData.
                        if ((null != tmpSinkHelper.m_NewResultDataDelegate) && (tmpSinkHelper.m_NewResultDataDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The argument must implement IConnectionPointContainer, or the cast throws; no connection
        /// point is looked up until the first add.
        /// </summary>
        public ITaskProviderEvents_EventProvider(Object pointerContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pointerContainer;
        }

        public void Dispose()
        {
            // Runs the finalizer logic directly, then tells the garbage collector not to run it
            // again.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
