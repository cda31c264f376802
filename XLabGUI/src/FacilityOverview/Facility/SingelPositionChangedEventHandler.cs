/*
 * Declares the delegate for single-position changes that take SingelPositionChangedEventArgs.
 */
namespace XLabGUI.FacilityOverview.Facility
{
    public delegate void SinglePositionChangedEventHandler(object sender, SingelPositionChangedEventArgs e);
}
