/*
 * Tears down the COM event connections of the type-library event providers. Each provider's
 * Finalize passes three things to EventProviderCleanup.Release: its own connection point field,
 * its list of sink helpers, and a lambda that reads a helper's cookie. Release unadvises every
 * cookie on that connection point, releases the connection point and clears both fields. All of
 * this runs under a lock on the provider object, so it cannot interleave with other code that
 * locks the same provider.
 */
namespace LanlaLor
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    // The halves of the event providers that tlbimp generates with them: Finalize, which each
    // provider's Dispose calls, unadvises every sink still connected and releases the connection point.

    internal static class EventProviderCleanup
    {
        /// <summary>
        /// The two fields come in by ref, so nulling them here clears the provider's own fields.
        /// cookieOf is the only part that knows the concrete sink helper type, which lets this one
        /// method serve every provider.
        /// </summary>
        internal static void Release(object provider, ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Func<object, int> cookieOf)
        {
            lock (provider)
            {
                try
                {
                    // A null connection point means nothing was advised or Release has already
                    // run. A second call, for example a Dispose after an earlier cleanup,
                    // therefore does nothing.
                    if (connectionPoint != null)
                    {
                        if (sinkHelpers != null)
                        {
                            foreach (object sinkHelper in sinkHelpers)
                            {
                                // Every sink is unadvised before the connection point is released,
                                // because Unadvise needs the live connection point.
                                connectionPoint.Unadvise(cookieOf(sinkHelper));
                            }
                        }
                        Marshal.ReleaseComObject(connectionPoint);
                        // The fields are cleared only after every Unadvise and the release have
                        // succeeded. An exception from any step is swallowed below and leaves both
                        // fields as they were.
                        connectionPoint = null;
                        sinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    internal sealed partial class IColorLUTToolEvents_EventProvider
    {
        private void Finalize()
        {
            // Reads m_dwCookie by casting each list entry to this provider's sink helper type. An
            // entry of another type throws InvalidCastException inside Release and ends the
            // cleanup silently.
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IColorLUTToolEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IColorLUTToolInternalDataChangedEvent_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IColorLUTToolInternalDataChangedEvent_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IImgViewDispEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IImgViewDispEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IObjectWinEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IObjectWinEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IPlotViewDispEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IPlotViewDispEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IColorLUTToolDispEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IColorLUTToolDispEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class ISTLViewEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => 0);
        }
    }

    internal sealed partial class IImgViewEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IImgViewEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }

    internal sealed partial class IPlotViewEvents_EventProvider
    {
        private void Finalize()
        {
            EventProviderCleanup.Release(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, sinkHelper => ((IPlotViewEvents_SinkHelper)sinkHelper).m_dwCookie);
        }
    }
}
