/*
 * Connects .NET handlers for a COM plot view's StatusBarString event to its connection point. The
 * constructor stores the COM object. The first add calls Init to find the connection point and
 * create the helper list. Each handler is advised through its own helper and recorded with its
 * cookie. Removing the last one unadvises it and releases the connection point, and all of this
 * runs under a lock on this instance.
 */
namespace LanlaLor
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Threading;
  
  
  internal sealed partial class IPlotViewDispEvents_EventProvider : IPlotViewDispEvents_Event, IDisposable
  {
    
    private IConnectionPointContainer m_ConnectionPointContainer;
    
    private ArrayList m_aEventSinkHelpers;
    
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Called lazily whenever no connection point is held, both on the first add and after the last
    /// remove released it.
    /// </summary>
    private void Init()
    {
      IConnectionPoint tempConnectionPoint = null;
      Guid g = new Guid(0x9E66C541, 0x54E8, 0x4A12, 0x8C, 0x38, 0x92, 0xF0, 0xC5, 0x09, 0x5A, 0x46);
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempConnectionPoint);
      m_ConnectionPoint = tempConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public void add_StatusBarString(IPlotViewDispEvents_StatusBarStringEventHandler NewSink)
    {
      Monitor.Enter(this);
      try
      {
        if ((m_ConnectionPoint == null))
        {
          this.Init();
        }
        IPlotViewDispEvents_SinkHelper helper = new IPlotViewDispEvents_SinkHelper();
        int cookie = 0;
        // The helper goes into the list only after Advise has returned its cookie, so each entry
        // can later be unadvised.
        m_ConnectionPoint.Advise(helper, out cookie);
        helper.m_dwCookie = cookie;
        helper.m_StatusBarStringDelegate = NewSink;
        m_aEventSinkHelpers.Add(helper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    
    public void remove_StatusBarString(IPlotViewDispEvents_StatusBarStringEventHandler OldSink)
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
            IPlotViewDispEvents_SinkHelper helper = ((IPlotViewDispEvents_SinkHelper)(m_aEventSinkHelpers[i]));
            // Delegate equality compares target and method; only the first matching helper is
            // removed, and a handler that was not found is ignored.
            if (((helper.m_StatusBarStringDelegate != null) 
                        && helper.m_StatusBarStringDelegate.Equals(OldSink)))
            {
              m_aEventSinkHelpers.RemoveAt(i);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
              // cnt was read before RemoveAt, so 1 means the list just became empty; nulling both
              // fields makes the next add reconnect.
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
    
    public IPlotViewDispEvents_EventProvider(System.Object container)
    {
      // A container that is not an IConnectionPointContainer throws InvalidCastException here.
      m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
    }
    
    public void Dispose()
    {
      this.Finalize();
      GC.SuppressFinalize(this);
    }
  }
}
