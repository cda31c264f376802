/*
 * Class-only attribute that passes its name and description straight to XRayOfficeSettingAttribute
 * and adds no members.
 */
using System;

namespace XRayOfficeCore.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public class XRayOfficePanelAttribute : XRayOfficeSettingAttribute
	{
		public XRayOfficePanelAttribute(string strName, 
			string strDescription)
			: base(strName, strDescription)
		{
		}
	}
}
