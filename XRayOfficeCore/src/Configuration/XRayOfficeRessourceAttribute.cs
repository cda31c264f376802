/*
 * Class-only setting attribute that XRayOfficeNetObjectAttribute derives from; it forwards the
 * display name and description unchanged.
 */
using System;

namespace XRayOfficeCore.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public class XRayOfficeRessourceAttribute : XRayOfficeSettingAttribute
	{
		public XRayOfficeRessourceAttribute(string strDisplayName, 
			string strDescription) 
			: base(strDisplayName, strDescription)
		{
		}
	}
}
