/*
 * Declares the handler delegate for rotation-change events that use RotationChangedEventArgs.
 */
namespace XLabGUI.FacilityOverview
{
    public delegate void RotationChangedEventHandler(object sender, RotationChangedEventArgs e);
}
