/*
 * Connects .NET handlers for eight user-interaction events of a COM image view to one shared
 * connection point. The constructor only stores the COM object; the first add of any event calls
 * Init to find the connection point and create a single helper list. Each add wraps one handler in
 * its own sink helper, advises it and records it with its cookie. The matching remove finds that
 * helper by its delegate, unadvises it and drops the connection once the list held only that
 * helper. Every accessor locks on this instance, so the shared fields change under one lock at a
 * time.
 */
namespace LanlaLor
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Threading;
  
  
  internal sealed partial class IImgViewDispEvents_EventProvider : IImgViewDispEvents_Event, IDisposable
  {
    
    private IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// Shared by all event kinds; each entry carries one delegate for one kind plus its advise
    /// cookie. It is null before the first add and after the last remove.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// Null means not connected; each adder checks it to decide whether Init must run first.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point for the event interface named by this GUID and starts an empty
    /// list; it may run several times over the object's life.
    /// </summary>
    private void Init()
    {
      IConnectionPoint tempConnectionPoint = null;
      Guid g = new Guid(0x96C71604, 0xDA37, 0x11D3, 0xB6, 0xFD, 0x0, 0x0, 0xD1, 0x1A, 0xEB, 0x9F);
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Adding the same handler twice advises two separate helpers, and each needs its own remove.
    /// </summary>
    public void add_UserDraggedRect(IImgViewDispEvents_UserDraggedRectEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        // If Advise throws, the finally still releases the lock, and the helper is never added to
        // the list.
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserDraggedRectDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Helpers for other events leave this delegate field null and are skipped; with no list or no
    /// match the call does nothing.
    /// </summary>
    public void remove_UserDraggedRect(IImgViewDispEvents_UserDraggedRectEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          // cnt is read once before the loop; the loop breaks right after its single RemoveAt, so
          // shifted indexes are never read.
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserDraggedRectDelegate != null) 
                        && helper.m_UserDraggedRectDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // Example: with one rectangle handler and one zoom-in handler registered, removing
              // the rectangle handler sees cnt 2 and keeps the connection; removing the zoom-in
              // handler next sees cnt 1 and releases it.
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// The helper goes into the list only after Advise has returned its cookie, so every listed
    /// entry has a cookie Unadvise can use.
    /// </summary>
    public void add_UserLoadedImage(IImgViewDispEvents_UserLoadedImageEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserLoadedImageDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Delegate equality compares target and method, so a newly built delegate for the same method
    /// and object removes the earlier registration.
    /// </summary>
    public void remove_UserLoadedImage(IImgViewDispEvents_UserLoadedImageEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserLoadedImageDelegate != null) 
                        && helper.m_UserLoadedImageDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              // Passes the cookie Advise returned when this helper was added.
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Runs under the same lock as every other accessor, so a concurrent remove cannot release the
    /// connection point between the null check and Advise.
    /// </summary>
    public void add_UserDraggedLine(IImgViewDispEvents_UserDraggedLineEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserDraggedLineDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Only the first helper whose dragged-line delegate matches is removed per call.
    /// </summary>
    public void remove_UserDraggedLine(IImgViewDispEvents_UserDraggedLineEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserDraggedLineDelegate != null) 
                        && helper.m_UserDraggedLineDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // The count covers helpers of every event kind, not only dragged-line ones, so the
              // connection stays while any other handler is registered.
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// A null NewSink is still advised and stored, but the remover skips helpers with a null
    /// delegate, so such an entry is never removed.
    /// </summary>
    public void add_UserDraggedPoint(IImgViewDispEvents_UserDraggedPointEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserDraggedPointDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Scans the shared list in insertion order and stops at the first helper whose dragged-point
    /// delegate equals OldSink.
    /// </summary>
    public void remove_UserDraggedPoint(IImgViewDispEvents_UserDraggedPointEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserDraggedPointDelegate != null) 
                        && helper.m_UserDraggedPointDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Any event's adder can be the one that calls Init, since all of them share the connection
    /// point and list.
    /// </summary>
    public void add_UserDraggedEllipse(IImgViewDispEvents_UserDraggedEllipseEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserDraggedEllipseDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Removing an ellipse handler that was never added leaves the list and connection unchanged.
    /// </summary>
    public void remove_UserDraggedEllipse(IImgViewDispEvents_UserDraggedEllipseEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserDraggedEllipseDelegate != null) 
                        && helper.m_UserDraggedEllipseDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // Teardown happens only when this was the last helper of any kind.
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Each helper is advised separately, so the connection point holds one registration per added
    /// handler.
    /// </summary>
    public void add_UserZoomedIn(IImgViewDispEvents_UserZoomedInEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserZoomedInDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Removes at most one zoom-in registration per call, even if the same delegate was added more
    /// than once.
    /// </summary>
    public void remove_UserZoomedIn(IImgViewDispEvents_UserZoomedInEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserZoomedInDelegate != null) 
                        && helper.m_UserZoomedInDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Registers the handler under the lock, running Init first if no connection point is held.
    /// </summary>
    public void add_UserZoomedOut(IImgViewDispEvents_UserZoomedOutEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserZoomedOutDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// The lock is released in finally even if Unadvise or the release throws.
    /// </summary>
    public void remove_UserZoomedOut(IImgViewDispEvents_UserZoomedOutEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserZoomedOutDelegate != null) 
                        && helper.m_UserZoomedOutDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if ((cnt == 1))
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
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Each add sets only this one delegate field on a fresh helper, which is how the removers tell
    /// the event kinds apart.
    /// </summary>
    public void add_UserDraggedPolygon(IImgViewDispEvents_UserDraggedPolygonEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IImgViewDispEvents_SinkHelper helper = new IImgViewDispEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_UserDraggedPolygonDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Looks only at each helper's polygon delegate; entries for other events are passed over.
    /// </summary>
    public void remove_UserDraggedPolygon(IImgViewDispEvents_UserDraggedPolygonEventHandler OldSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_aEventSinkHelpers != null))
        {
          int cnt = m_aEventSinkHelpers.Count;
          int i = 0;
          for (; (i < cnt); i = (i + 1))
          {
            IImgViewDispEvents_SinkHelper helper = ((IImgViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            if (((helper.m_UserDraggedPolygonDelegate != null) 
                        && helper.m_UserDraggedPolygonDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              if ((cnt == 1))
              {
                // After this, both fields are null, so the next add of any kind goes through Init
                // and builds a fresh list.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Only casts and stores the container; no COM call happens until the first add.
    /// </summary>
    public IImgViewDispEvents_EventProvider(System.Object container)
    {
      m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
    }
    
    public void Dispose()
    {
      // Dispose calls this class's Finalize directly, then GC.SuppressFinalize keeps the runtime
      // from queuing the finalizer as well.
      this.Finalize();
      GC.SuppressFinalize(this);
    }
  }
}
