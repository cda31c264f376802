/*
 * Connects .NET handlers for the LUTChanged and PaletteChanged events to a COM connection point.
 * The constructor only stores the container. The first add call runs Init, which finds the
 * connection point and creates the helper list. Each add registers its own sink helper and keeps
 * the cookie that Advise returns. A remove unregisters the matching helper, and when the last one
 * goes the connection point is released so that the next add starts again from Init. Every add and
 * remove runs under a lock on this instance.
 */
namespace LanlaLor
{

	/// <summary>
	/// Wrapper class for handling events from COM event provider
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal sealed partial class IColorLUTToolEvents_EventProvider : IColorLUTToolEvents_Event, System.IDisposable
	{

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called lazily from the add methods, whenever m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			System.Guid tempGuid = new System.Guid(new byte[] {
									0xf1,
									0x59,
									0xac,
									0x7b,
									0xcc,
									0x91,
									0xd3,
									0x11,
									0x8b,
									0xe2,
									0,
									0,
									0xd1,
									0x10,
									0x4d,
									0x7b});
			// The connection point is looked up by the interface ID in tempGuid and stored in the
			// field only after the call succeeds.
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = tempConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Add a new LUTChanged event handler.
		/// </summary>
		public void add_LUTChanged(IColorLUTToolEvents_LUTChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Each handler gets its own helper, which holds only this event's delegate and
				// leaves the other one null.
				IColorLUTToolEvents_SinkHelper eventSinkHelper = new IColorLUTToolEvents_SinkHelper();

				int cookie = 0;

				// The cookie that Advise returns is the only way to unregister this helper later,
				// so it is stored on the helper.
				m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
				eventSinkHelper.m_dwCookie = cookie;
				eventSinkHelper.m_LUTChangedDelegate = handler;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		/// <summary>
		/// Remove an existing LUTChanged event handler
		/// </summary>
		public void remove_LUTChanged(IColorLUTToolEvents_LUTChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IColorLUTToolEvents_SinkHelper eventSinkHelper = (IColorLUTToolEvents_SinkHelper) m_aEventSinkHelpers[i];
						// The null check skips helpers that belong to the other event. Only the
						// first match is removed, so a handler that was added twice needs two
						// removes.
						if (eventSinkHelper.m_LUTChangedDelegate != null && eventSinkHelper.m_LUTChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// count was read before RemoveAt, so 1 means the list is now empty.
							// For example, with two helpers, the first removal sees count 2 and
							// keeps the connection, while the second sees 1 and releases it.
							if (count == 1)
							{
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
		/// Add a new PaletteChanged event handler.
		/// </summary>
		public void add_PaletteChanged(IColorLUTToolEvents_PaletteChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				IColorLUTToolEvents_SinkHelper eventSinkHelper = new IColorLUTToolEvents_SinkHelper();

				int cookie = 0;

				m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
				eventSinkHelper.m_dwCookie = cookie;
				eventSinkHelper.m_PaletteChangedDelegate = handler;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
		}

		/// <summary>
		/// Remove an existing PaletteChanged event handler
		/// </summary>
		public void remove_PaletteChanged(IColorLUTToolEvents_PaletteChangedEventHandler handler)
		{
			lock (this)
			{
				// A null list means nothing is registered, for instance before any add or after
				// the last remove, so the call does nothing.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IColorLUTToolEvents_SinkHelper eventSinkHelper = (IColorLUTToolEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_PaletteChangedDelegate != null && eventSinkHelper.m_PaletteChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (count == 1)
							{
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
		/// The cast throws if the object is not a connection point container, and no connection is
		/// made until the first add.
		/// </summary>
		public IColorLUTToolEvents_EventProvider(object objConnectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) objConnectionPointContainer;
		}

		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}

	}

}
