/*
 * Void delegate with a single bool parameter named Active.
 */
namespace XLabGUI.SlidingTabControl
{
	public delegate void ActivatedChange_Delegate(bool Active);
}
