/*
 * Publishes one standard EventHandler event, XRayOfficeInitSuccessed, to subscribers.
 */
using System;

namespace XRayOfficeCore.GUI
{
    public interface ISplashScreenEvents
    {
        event EventHandler XRayOfficeInitSuccessed;
    }
}
