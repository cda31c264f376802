/*
 * Delegate signature for angle-change events that carry AngleChangedEventArgs.
 */
namespace XLabGUI.FacilityOverview.Controls
{
    public delegate void AngleChangedEventHandler(object sender, AngleChangedEventArgs e);
}
