/*
 * Declares a horizontal/vertical Orientation enum and the handler delegate for
 * ValueChangedEventArgs.
 */
namespace XLabGUI.FacilityOverview.Controls
{
    public enum Orientation
    {
        HORIZONTAL,
        VERTICAL
    }
    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}
