/*
 * Declares the facility object kinds and delegate types for position-change and
 * aperture-angle-change events.
 */
namespace XLabGUI.FacilityOverview.Facility
{
	public enum eFacilityObjectType
	{
		NONE,
		SOURCE,
		OBJECT,
		TRAJECTORY,
		DETECTOR
	}
	
	public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
	public delegate void ApertureAngleChangedEventHandler(object sender, ApertureAngleChangedEventArgs e);
}
