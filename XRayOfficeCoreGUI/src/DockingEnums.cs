namespace XRayOfficeCore.GUI
{
	// The enums of MELTEFENDocking.cs, whose derived DockableWindow is left out of the build.
	public enum ContainerDockLocation {Top,Bottom,Left,Right,Center};
	public enum WindowOpenMethod {OnScreen,OnScreenActivate,OnScreenSelect};
}
