/*
 * Connects .NET event handlers to COM connection points on a source object, with one provider
 * class per event interface. Each provider keeps the source's IConnectionPointContainer from its
 * constructor. On the first handler add, Init looks up the connection point and creates an
 * ArrayList of sink helpers. Each add creates its own helper, advises it separately and stores its
 * cookie. Removal finds the first helper whose delegate for that event equals the handler,
 * unadvises its cookie and drops it; when that was the last helper, the connection point is
 * released and the list nulled, so a later add runs Init again. Every add and remove here locks on
 * the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace LanlaLor
{
	internal sealed partial class IColorLUTToolDispEvents_EventProvider : IColorLUTToolDispEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor. Init asks it for the connection point, so it must be set
		/// before the first add.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sink helpers for every event of this interface share this list. It is null until Init
		/// and again after the last helper is removed, which the remove methods test before
		/// searching.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null before the first add and after the last remove; the add methods use null as the
		/// signal to run Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the interface ID built below and starts an empty
		/// helper list. The add methods call this while holding the lock, so two threads cannot
		/// both run it. If FindConnectionPoint throws, the exception reaches the caller and
		/// m_ConnectionPoint stays null, so the next add tries again.
		/// </summary>
		void Init()
		{
			IConnectionPoint tempConnectionPoint = null;
			// Built with Guid's byte-array constructor; FindConnectionPoint takes it by ref.
			Guid tempGuid = new Guid(new byte[]
			{
				169,
				139,
				107,
				149,
				126,
				201,
				14,
				70,
				144,
				185,
				240,
				224,
				89,
				27,
				110,
				122
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
			// A fresh list on each Init, so after a full teardown no old helpers are carried over.
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_LUTChanged(IColorLUTToolDispEvents_LUTChangedEventHandler handler)
		{
			// Locks on the provider itself; the finally block releases the lock even when Init or
			// Advise throws.
			Monitor.Enter(this);
			try
			{
				// Null means either no handler was ever added or the last one was removed; in both
				// cases Init must rebuild the connection point and list.
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Each handler gets its own helper and its own Advise call, so adding the same
				// handler twice makes two separate subscriptions with two cookies.
				IColorLUTToolDispEvents_SinkHelper tempSinkHelper = new IColorLUTToolDispEvents_SinkHelper();
				int tempCookie = 0;
				// Advise registers the helper as a sink and returns the cookie for this
				// subscription; if it throws, the helper is never stored.
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				// Kept on the helper so the matching remove can pass it to Unadvise.
				tempSinkHelper.m_dwCookie = tempCookie;
				// Combine with a null first argument returns the handler itself, so this field
				// holds exactly the handler that remove will compare against.
				tempSinkHelper.m_LUTChangedDelegate = (IColorLUTToolDispEvents_LUTChangedEventHandler)System.Delegate.Combine(tempSinkHelper.m_LUTChangedDelegate, handler);
				// Stored only after Advise succeeded, so each helper in the list carries a cookie
				// from Advise.
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Undoes one add of the same handler. Example: after adding A then B, the list holds
		/// helpers [A, B] with cookies c1 and c2. Removing A sees helperCount 2, removes index 0,
		/// unadvises c1 and keeps the connection point. Removing B then sees helperCount 1,
		/// unadvises c2, releases the connection point and nulls both fields.
		/// </summary>
		public void remove_LUTChanged(IColorLUTToolDispEvents_LUTChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// Null when nothing was added or everything was removed; then the call does
				// nothing, and an unknown handler likewise changes nothing.
				if (m_aEventSinkHelpers != null)
				{
					// Count is read before any removal; the loop breaks right after RemoveAt, so
					// the shrunken list is not indexed again.
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IColorLUTToolDispEvents_SinkHelper tempSinkHelper = (IColorLUTToolDispEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers made for other events leave this field null and are skipped by
						// the null test. Delegate Equals compares target and method, so a new
						// delegate instance for the same method on the same object still matches.
						// Only the first match is removed.
						if (tempSinkHelper.m_LUTChangedDelegate != null && tempSinkHelper.m_LUTChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							// helperCount is the size before RemoveAt, so 1 means the list is now
							// empty.
							if (helperCount == 1)
							{
								// Releases the runtime callable wrapper's reference to the
								// connection point; nulling the fields afterwards makes the next
								// add run Init and fetch it again.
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
		/// Same steps as add_LUTChanged, but the handler goes into the helper's PaletteChanged
		/// field; helpers for both events share m_aEventSinkHelpers and the one connection point.
		/// </summary>
		public void add_PaletteChanged(IColorLUTToolDispEvents_PaletteChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IColorLUTToolDispEvents_SinkHelper tempSinkHelper = new IColorLUTToolDispEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_PaletteChangedDelegate = (IColorLUTToolDispEvents_PaletteChangedEventHandler)System.Delegate.Combine(tempSinkHelper.m_PaletteChangedDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Because the list is shared, teardown happens only when this helper is the last one of
		/// either event; a remaining LUTChanged helper keeps the connection point alive.
		/// </summary>
		public void remove_PaletteChanged(IColorLUTToolDispEvents_PaletteChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IColorLUTToolDispEvents_SinkHelper tempSinkHelper = (IColorLUTToolDispEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_PaletteChangedDelegate != null && tempSinkHelper.m_PaletteChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// The cast runs at construction, so an object without IConnectionPointContainer throws
		/// InvalidCastException here rather than at the first add. No COM call is made until a
		/// handler is added.
		/// </summary>
		public IColorLUTToolDispEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Calls the instance's Finalize, then SuppressFinalize so the garbage collector does not
		/// run the finalizer a second time.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class ISTLViewEvents_EventProvider : ISTLViewEvents_Event, IDisposable
	{
		/// <summary>
		/// Same role as in the other providers: the source that Init queries for the connection
		/// point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the other Init methods, but with this interface's own ID bytes.
		/// </summary>
		void Init()
		{
			IConnectionPoint tempConnectionPoint = null;
			Guid tempGuid = new Guid(new byte[]
			{
				249,
				113,
				131,
				135,
				175,
				91,
				35,
				75,
				152,
				145,
				32,
				144,
				199,
				54,
				84,
				135
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Stores the container only; the connection point is looked up later by Init.
		/// </summary>
		public ISTLViewEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Same teardown as the other providers' Dispose: Finalize, then suppress the finalizer.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class IImgViewEvents_EventProvider : IImgViewEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor and used by Init to find this interface's connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One list holds the helpers for all eight events added below; each helper has exactly one
		/// delegate field filled, set by the add that created it.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point by this interface's ID; the add methods reach it only when
		/// m_ConnectionPoint is null.
		/// </summary>
		void Init()
		{
			IConnectionPoint tempConnectionPoint = null;
			Guid tempGuid = new Guid(new byte[]
			{
				251,
				241,
				162,
				43,
				3,
				123,
				211,
				17,
				139,
				215,
				0,
				0,
				209,
				16,
				77,
				123
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Same add steps as in the other providers; the helper's UserDraggedRect field gets the
		/// handler and its other delegate fields stay null.
		/// </summary>
		public void add_UserDraggedRect(IImgViewEvents_UserDraggedRectEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserDraggedRectDelegate = (IImgViewEvents_UserDraggedRectEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserDraggedRectDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only on the UserDraggedRect field. Example: with one rect helper and one ellipse
		/// helper, helperCount is 2, so removing the rect handler keeps the connection point for
		/// the ellipse subscription.
		/// </summary>
		public void remove_UserDraggedRect(IImgViewEvents_UserDraggedRectEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserDraggedRectDelegate != null && tempSinkHelper.m_UserDraggedRectDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Fills the UserLoadedImage field of a new helper and advises it separately from any other
		/// subscription.
		/// </summary>
		public void add_UserLoadedImage(IImgViewEvents_UserLoadedImageEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserLoadedImageDelegate = (IImgViewEvents_UserLoadedImageEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserLoadedImageDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Searches only UserLoadedImage fields; the first equal delegate is unadvised and dropped.
		/// </summary>
		public void remove_UserLoadedImage(IImgViewEvents_UserLoadedImageEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserLoadedImageDelegate != null && tempSinkHelper.m_UserLoadedImageDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserDraggedLine field of its own advised helper.
		/// </summary>
		public void add_UserDraggedLine(IImgViewEvents_UserDraggedLineEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserDraggedLineDelegate = (IImgViewEvents_UserDraggedLineEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserDraggedLineDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Tears down the connection point only if this line helper was the only entry in the
		/// shared list.
		/// </summary>
		public void remove_UserDraggedLine(IImgViewEvents_UserDraggedLineEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserDraggedLineDelegate != null && tempSinkHelper.m_UserDraggedLineDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserDraggedPoint field; the cookie is kept for the matching
		/// remove.
		/// </summary>
		public void add_UserDraggedPoint(IImgViewEvents_UserDraggedPointEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserDraggedPointDelegate = (IImgViewEvents_UserDraggedPointEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserDraggedPointDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Skips helpers whose UserDraggedPoint field is null, which is every helper added for
		/// another event.
		/// </summary>
		public void remove_UserDraggedPoint(IImgViewEvents_UserDraggedPointEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserDraggedPointDelegate != null && tempSinkHelper.m_UserDraggedPointDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserDraggedEllipse field of a newly advised helper.
		/// </summary>
		public void add_UserDraggedEllipse(IImgViewEvents_UserDraggedEllipseEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserDraggedEllipseDelegate = (IImgViewEvents_UserDraggedEllipseEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserDraggedEllipseDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first helper whose UserDraggedEllipse delegate equals the handler and
		/// unadvises its cookie.
		/// </summary>
		public void remove_UserDraggedEllipse(IImgViewEvents_UserDraggedEllipseEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserDraggedEllipseDelegate != null && tempSinkHelper.m_UserDraggedEllipseDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserZoomedIn field; adding it twice yields two helpers and two
		/// cookies.
		/// </summary>
		public void add_UserZoomedIn(IImgViewEvents_UserZoomedInEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserZoomedInDelegate = (IImgViewEvents_UserZoomedInEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserZoomedInDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Each call removes one helper at most, so a handler added twice needs two removes.
		/// </summary>
		public void remove_UserZoomedIn(IImgViewEvents_UserZoomedInEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserZoomedInDelegate != null && tempSinkHelper.m_UserZoomedInDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserZoomedOut field of its own helper.
		/// </summary>
		public void add_UserZoomedOut(IImgViewEvents_UserZoomedOutEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserZoomedOutDelegate = (IImgViewEvents_UserZoomedOutEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserZoomedOutDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Leaves the connection point in place while helpers for any other event remain in the
		/// list.
		/// </summary>
		public void remove_UserZoomedOut(IImgViewEvents_UserZoomedOutEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserZoomedOutDelegate != null && tempSinkHelper.m_UserZoomedOutDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Stores the handler in the UserDraggedPolygon field; Init runs first if the connection
		/// point was released or never fetched.
		/// </summary>
		public void add_UserDraggedPolygon(IImgViewEvents_UserDraggedPolygonEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IImgViewEvents_SinkHelper tempSinkHelper = new IImgViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_UserDraggedPolygonDelegate = (IImgViewEvents_UserDraggedPolygonEventHandler)System.Delegate.Combine(tempSinkHelper.m_UserDraggedPolygonDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Searches only UserDraggedPolygon fields; an empty or null list leaves everything
		/// unchanged.
		/// </summary>
		public void remove_UserDraggedPolygon(IImgViewEvents_UserDraggedPolygonEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IImgViewEvents_SinkHelper tempSinkHelper = (IImgViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_UserDraggedPolygonDelegate != null && tempSinkHelper.m_UserDraggedPolygonDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Only casts and stores the container; no connection point is fetched here.
		/// </summary>
		public IImgViewEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Runs Finalize directly, then suppresses the finalizer so it does not run again.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class IPlotViewEvents_EventProvider : IPlotViewEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up this interface's connection point and starts a new helper list.
		/// </summary>
		void Init()
		{
			IConnectionPoint tempConnectionPoint = null;
			Guid tempGuid = new Guid(new byte[]
			{
				33,
				227,
				180,
				114,
				54,
				122,
				211,
				17,
				139,
				215,
				0,
				0,
				209,
				16,
				77,
				123
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Gives the handler its own helper, advises it, and keeps the cookie so
		/// remove_StatusBarString can unadvise it.
		/// </summary>
		public void add_StatusBarString(IPlotViewEvents_StatusBarStringEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					this.Init();
				}
				IPlotViewEvents_SinkHelper tempSinkHelper = new IPlotViewEvents_SinkHelper();
				int tempCookie = 0;
				m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
				tempSinkHelper.m_dwCookie = tempCookie;
				tempSinkHelper.m_StatusBarStringDelegate = (IPlotViewEvents_StatusBarStringEventHandler)System.Delegate.Combine(tempSinkHelper.m_StatusBarStringDelegate, handler);
				m_aEventSinkHelpers.Add(tempSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// helperCount 1 means the list held only this helper, so the connection point is released
		/// and the next add calls Init again.
		/// </summary>
		public void remove_StatusBarString(IPlotViewEvents_StatusBarStringEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						IPlotViewEvents_SinkHelper tempSinkHelper = (IPlotViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (tempSinkHelper.m_StatusBarStringDelegate != null && tempSinkHelper.m_StatusBarStringDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							if (helperCount == 1)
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
		/// Casts the source at construction; events are not hooked up until the first add.
		/// </summary>
		public IPlotViewEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Finalize, then SuppressFinalize, in that order.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
