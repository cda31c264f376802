/*
 * Connects the COM events of one source object to .NET delegates. The constructor keeps that
 * object as a connection-point container, and the first add_ call looks up one shared connection
 * point through Init. Each add_ method wraps its handler in a new sink helper, advises that helper
 * and keeps it, with its cookie, in a shared list. Each remove_ method unadvises the first helper
 * holding an equal delegate in the field for its event kind. When the last helper goes, the
 * connection point is released and both shared fields return to null, so a later add_ starts again
 * from Init.
 */
#pragma warning disable 1591

namespace LanlaLor {


    // Class: LanlaLor.IObjectWinEvents_EventProvider
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    internal sealed partial class IObjectWinEvents_EventProvider : LanlaLor.IObjectWinEvents_Event, System.IDisposable {

        /// <summary>
        /// Source object, cast in the constructor and kept for the provider's lifetime, so Init can
        /// look the connection point up again after a full teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add_ call, in registration order, mixed across all event
        /// kinds. It is null before the first add_ and again after the last helper is removed; the
        /// remove_ methods test for null and then do nothing.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point shared by every event kind. The add_ methods test it for null to decide
        /// whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Fetches the connection point for the interface identifier below and starts an empty
        /// helper list. It is called only from add_ methods, inside the lock and while
        /// m_ConnectionPoint is null. If FindConnectionPoint throws, the field assignment is never
        /// reached, so m_ConnectionPoint stays null and the next add_ tries again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pLocalConnectionPoint_ = null;
            // Identifier of the event interface whose connection point is requested; the source
            // object must expose a connection point for it, or the lookup fails.
            System.Guid tmp_guid = new System.Guid(0x2ba2f1fa, (short)0x7b03, (short)0x11d3, 0x8b, 0xd7, 0x00, 0x00, 0xd1, 0x10, 0x4D, 0x7b);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pLocalConnectionPoint_);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pLocalConnectionPoint_;
            // The list is created only after the lookup succeeds, so the list and the connection
            // point become non-null together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Makes the mouse-move handler its own COM subscription. A new sink helper is advised on
        /// the shared connection point, the cookie from Advise is stored on the helper for a later
        /// Unadvise, and the helper is appended to the shared list. Adding the same handler twice
        /// creates two helpers and two subscriptions.
        /// </summary>
        public void add_OnMouseMove(LanlaLor.IObjectWinEvents_OnMouseMoveEventHandler eventHandler) {
            // Locks on the instance, so lazy setup, Advise and the list update happen as one step
            // relative to every other add_ and remove_ call.
            lock (this) {
                // The first subscription of any event kind, or the first after a full teardown,
                // looks up the connection point here.
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                // tmp_Count_ receives the cookie that identifies this subscription on the
                // connection point. If Advise throws, the helper is never added, so the list holds
                // only helpers that were advised.
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                // This add_ sets no other delegate field on the helper; the remove_ methods rely
                // on that to tell event kinds apart.
                eventSinkHelper_.m_OnMouseMoveDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper, in list order, whose mouse-move delegate equals the given
        /// handler, then stops; a handler added twice needs two calls. Nothing happens if no add_
        /// has run, after a full teardown, or when no helper matches.
        /// </summary>
        public void remove_OnMouseMove(LanlaLor.IObjectWinEvents_OnMouseMoveEventHandler eventHandler) {
            lock (this) {
                // Null means no subscription is active, so there is nothing to unadvise.
                if (null != m_aEventSinkHelpers) {
                    // The count is read once, before any removal. The loop breaks right after
                    // RemoveAt, so this stale count never indexes past the shortened list.
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method, so a handler built again
                        // from the same instance method still matches. The null check skips
                        // helpers created for other event kinds.
                        if (null != eventSinkHelper_.m_OnMouseMoveDelegate && eventSinkHelper_.m_OnMouseMoveDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie stored at add_ time tells the connection point which sink
                            // to drop.
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            // aCount_ is the size before removal, so this holds only when the
                            // removed helper was the last. Example: with one mouse-move and one
                            // close helper, removing mouse-move sees aCount_ 2 and keeps the
                            // connection point; removing close afterwards sees aCount_ 1 and tears
                            // it down.
                            if (aCount_ <= 1) {
                                // Drops the runtime wrapper's reference to the connection point.
                                // Both fields then go back to null, so the next add_ runs Init
                                // again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so further equal handlers stay subscribed.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription path as the mouse-move add_, with the handler stored in the
        /// left-button-down field. The new helper is appended after helpers of every other event
        /// kind.
        /// </summary>
        public void add_OnLButtonDown(LanlaLor.IObjectWinEvents_OnLButtonDownEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                // Each call gets its own cookie, so three left-button-down handlers mean three
                // separate Advise connections on one connection point.
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnLButtonDownDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Scans the shared list but compares only the left-button-down field, so helpers
        /// registered for other events are passed over even though they sit in the same list.
        /// </summary>
        public void remove_OnLButtonDown(LanlaLor.IObjectWinEvents_OnLButtonDownEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnLButtonDownDelegate && eventSinkHelper_.m_OnLButtonDownDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            // Teardown depends on the total across all event kinds. Example: with
                            // one left-button-down helper and two size helpers, aCount_ is 3 here
                            // and the connection point stays.
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Subscribes a left-button-up handler. A null handler is stored too, but no remove_ call
        /// can match it later, because remove_ skips helpers whose field is null.
        /// </summary>
        public void add_OnLButtonUp(LanlaLor.IObjectWinEvents_OnLButtonUpEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                // When Init ran just above, this is the first Advise on the newly found connection
                // point.
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnLButtonUpDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Removes one left-button-up subscription. Passing null matches nothing, because the
        /// stored field must be non-null before Equals is called.
        /// </summary>
        public void remove_OnLButtonUp(LanlaLor.IObjectWinEvents_OnLButtonUpEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnLButtonUpDelegate && eventSinkHelper_.m_OnLButtonUpDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            // Example: a single left-button-up helper gives aCount_ 1. After its
                            // removal the list is empty, the connection point is released and
                            // m_aEventSinkHelpers becomes null.
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Left double-click subscription. The lock is held across Advise, so a remove_ call on
        /// another thread waits until the cookie and helper are recorded.
        /// </summary>
        public void add_OnLButtonDblClk(LanlaLor.IObjectWinEvents_OnLButtonDblClkEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnLButtonDblClkDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Left double-click removal. The index i is the helper's position among all kinds, which
        /// is why RemoveAt uses it directly.
        /// </summary>
        public void remove_OnLButtonDblClk(LanlaLor.IObjectWinEvents_OnLButtonDblClkEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnLButtonDblClkDelegate && eventSinkHelper_.m_OnLButtonDblClkDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs after the helper leaves the list, and the connection
                            // point is still held here because teardown comes only afterwards.
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Right-button-down subscription. The delegate is assigned after Advise returns, with both
        /// steps under the lock that the remove_ methods also take.
        /// </summary>
        public void add_OnRButtonDown(LanlaLor.IObjectWinEvents_OnRButtonDownEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnRButtonDownDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Right-button-down removal. For a multicast handler, Equals compares whole invocation
        /// lists, so one part of a combined delegate does not match the stored combination.
        /// </summary>
        public void remove_OnRButtonDown(LanlaLor.IObjectWinEvents_OnRButtonDownEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnRButtonDownDelegate && eventSinkHelper_.m_OnRButtonDownDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            // A match needs at least one helper, so aCount_ is at least 1 here,
                            // and only exactly 1 leads to teardown.
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Right-button-up subscription. The list keeps registration order, which decides which
        /// duplicate a later remove_ drops first.
        /// </summary>
        public void add_OnRButtonUp(LanlaLor.IObjectWinEvents_OnRButtonUpEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnRButtonUpDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Example: handler h added twice sits at indices 0 and 1. One call removes index 0 with
        /// aCount_ 2, unadvises that cookie and leaves the other helper advised, so there is no
        /// teardown.
        /// </summary>
        public void remove_OnRButtonUp(LanlaLor.IObjectWinEvents_OnRButtonUpEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnRButtonUpDelegate && eventSinkHelper_.m_OnRButtonUpDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Right double-click subscription. Helpers share only the connection point and the list,
        /// so each handler has its own sink object and cookie.
        /// </summary>
        public void add_OnRButtonDblClk(LanlaLor.IObjectWinEvents_OnRButtonDblClkEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnRButtonDblClkDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Right double-click removal. The parameter type fixes which helper field is compared, so
        /// handlers of other event kinds cannot match here.
        /// </summary>
        public void remove_OnRButtonDblClk(LanlaLor.IObjectWinEvents_OnRButtonDblClkEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnRButtonDblClkDelegate && eventSinkHelper_.m_OnRButtonDblClkDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Close subscription. Once Init has run, the connection point is kept, even with only this
        /// handler, until a matching remove_ empties the list.
        /// </summary>
        public void add_OnClose(LanlaLor.IObjectWinEvents_OnCloseEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnCloseDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Example: for list [move, close, size], removing close matches at i 1 with aCount_ 3.
        /// Move and size stay advised, and size shifts to index 1.
        /// </summary>
        public void remove_OnClose(LanlaLor.IObjectWinEvents_OnCloseEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnCloseDelegate && eventSinkHelper_.m_OnCloseDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Size subscription. The lock is taken on the instance itself, so outside code that locks
        /// this provider also blocks the call.
        /// </summary>
        public void add_OnSize(LanlaLor.IObjectWinEvents_OnSizeEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnSizeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Size removal. The scan, Unadvise and possible teardown all run under the lock, so an
        /// add_ on another thread sees either a held connection point or null, never one being
        /// released.
        /// </summary>
        public void remove_OnSize(LanlaLor.IObjectWinEvents_OnSizeEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnSizeDelegate && eventSinkHelper_.m_OnSizeDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Move subscription. One helper type carries a field for each event, and each add_ fills
        /// exactly one of them.
        /// </summary>
        public void add_OnMove(LanlaLor.IObjectWinEvents_OnMoveEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnMoveDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Move removal. After a teardown the list is null, so this returns at the null check
        /// without touching m_ConnectionPoint, which is null too.
        /// </summary>
        public void remove_OnMove(LanlaLor.IObjectWinEvents_OnMoveEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnMoveDelegate && eventSinkHelper_.m_OnMoveDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Horizontal-scroll subscription. If Init throws, the exception leaves both the lock and
        /// the caller before any helper is created.
        /// </summary>
        public void add_OnHScroll(LanlaLor.IObjectWinEvents_OnHScrollEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnHScrollDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Horizontal-scroll removal. Unadvise takes the cookie rather than the helper, so the
        /// cookie saved at add_ time is the only link back to the subscription.
        /// </summary>
        public void remove_OnHScroll(LanlaLor.IObjectWinEvents_OnHScrollEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnHScrollDelegate && eventSinkHelper_.m_OnHScrollDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Vertical-scroll subscription. The helper itself is passed to Advise, which makes it the
        /// sink object the source calls on.
        /// </summary>
        public void add_OnVScroll(LanlaLor.IObjectWinEvents_OnVScrollEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnVScrollDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Vertical-scroll removal. The cast on each list entry holds because every Add in this
        /// class passes a sink helper.
        /// </summary>
        public void remove_OnVScroll(LanlaLor.IObjectWinEvents_OnVScrollEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnVScrollDelegate && eventSinkHelper_.m_OnVScrollDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Command subscription, in the same order of lazy Init, Advise, cookie record and append.
        /// The order matters because the cookie exists only after Advise.
        /// </summary>
        public void add_OnCommand(LanlaLor.IObjectWinEvents_OnCommandEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnCommandDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Command removal. When it empties the list, no handler of any other kind remains, because
        /// the list holds every kind's helpers.
        /// </summary>
        public void remove_OnCommand(LanlaLor.IObjectWinEvents_OnCommandEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnCommandDelegate && eventSinkHelper_.m_OnCommandDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Mouse-activate subscription, following the shared add_ pattern with the handler in its
        /// own field.
        /// </summary>
        public void add_OnMouseActivate(LanlaLor.IObjectWinEvents_OnMouseActivateEventHandler eventHandler) {
            lock (this) {
                if (null == m_ConnectionPoint) Init();
                LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = new LanlaLor.IObjectWinEvents_SinkHelper();
                int tmp_Count_ = 0;
                m_ConnectionPoint.Advise(eventSinkHelper_, out tmp_Count_);
                eventSinkHelper_.m_dwCookie = tmp_Count_;
                eventSinkHelper_.m_OnMouseActivateDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper_);
            }
        }

        /// <summary>
        /// Mouse-activate removal. A teardown here also resets the state used by every other kind,
        /// so the next add_ of any kind calls Init.
        /// </summary>
        public void remove_OnMouseActivate(LanlaLor.IObjectWinEvents_OnMouseActivateEventHandler eventHandler) {
            lock (this) {
                if (null != m_aEventSinkHelpers) {
                    int aCount_ = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < aCount_; i++) {
                        LanlaLor.IObjectWinEvents_SinkHelper eventSinkHelper_ = ((LanlaLor.IObjectWinEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (null != eventSinkHelper_.m_OnMouseActivateDelegate && eventSinkHelper_.m_OnMouseActivateDelegate.Equals(eventHandler)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper_.m_dwCookie);
                            if (aCount_ <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Stores the source object without contacting its connection point; that waits for the
        /// first add_. The cast throws InvalidCastException when the object does not expose a
        /// connection-point container, so construction fails early rather than at the first add_.
        /// </summary>
        public IObjectWinEvents_EventProvider(object aClass) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)aClass;
        }

        /// <summary>
        /// Runs Finalize directly, then suppresses finalization so the runtime does not call the
        /// finalizer again for this instance.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

    }

}
