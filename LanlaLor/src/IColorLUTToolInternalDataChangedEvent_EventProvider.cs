/*
 * Connects .NET handlers for the DataChanged event to a COM object through its connection point.
 * The constructor only stores the object as a connection-point container. The first
 * add_DataChanged calls Init, which looks up the connection point and creates the helper list.
 * Each handler gets its own sink helper, which is advised separately and kept with its cookie.
 * remove_DataChanged unadvises the matching helper and releases the connection point once no
 * helpers remain. Both accessors lock on this instance, so adds and removes never interleave.
 */
namespace LanlaLor
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Threading;
  
  
  internal sealed partial class IColorLUTToolInternalDataChangedEvent_EventProvider : IColorLUTToolInternalDataChangedEvent_Event, IDisposable
  {
    
    private IConnectionPointContainer m_ConnectionPointContainer;
    
    private ArrayList m_aEventSinkHelpers;
    
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Runs lazily on the first add, and again after the last remove has released the connection
    /// point.
    /// </summary>
    private void Init()
    {
      IConnectionPoint tempConnectionPoint = null;
      Guid g = new Guid(0xCC9F9EA7, 0x89F1, 0x4323, 0x86, 0x6E, 0xB6, 0x98, 0x9D, 0x62, 0xD8, 0x40);
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public void add_DataChanged(IColorLUTToolInternalDataChangedEvent_DataChangedEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IColorLUTToolInternalDataChangedEvent_SinkHelper helper = new IColorLUTToolInternalDataChangedEvent_SinkHelper();
        int cookie = 0;
        // Unadvise later accepts only this cookie, so it is stored on the helper before the helper
        // is recorded.
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_DataChangedDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    public void remove_DataChanged(IColorLUTToolInternalDataChangedEvent_DataChangedEventHandler OldSink)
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
            IColorLUTToolInternalDataChangedEvent_SinkHelper helper = ((IColorLUTToolInternalDataChangedEvent_SinkHelper)(m_aEventSinkHelpers[i]));
            // Delegate equality compares target and method, so a handler rebuilt from the same
            // method and object still matches; only the first match is removed.
            if (((helper.m_DataChangedDelegate != null) 
                        && helper.m_DataChangedDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // cnt was read before RemoveAt, so 1 means the list is now empty; nulling both
              // fields makes the next add run Init again.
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
    
    public IColorLUTToolInternalDataChangedEvent_EventProvider(System.Object container)
    {
      // An object that is not an IConnectionPointContainer fails here with InvalidCastException.
      m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
    }
    
    public void Dispose()
    {
      this.Finalize();
      GC.SuppressFinalize(this);
    }
  }
}
