/*
 * Abstract COM object wrapper that forwards handle and ProgID to its base and re-exposes Handle
 * read-only, so it can carry a setting attribute.
 */
namespace XRayOfficeCore.Configuration
{
	public abstract class XRayOfficeNetComObject : XRayOfficeComObject
	{
		[XRayOfficeAdditionalSetting("Das Handle der Klasse")]
		public new string Handle { get { return base.Handle;} }

		public XRayOfficeNetComObject(string strHandle, string strProgID) : 
		base(strHandle, strProgID)
		{			
		}
	}
}
