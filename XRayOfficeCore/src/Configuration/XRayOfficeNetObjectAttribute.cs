/*
 * Class-only attribute that forwards its display name and description to
 * XRayOfficeRessourceAttribute and adds no members.
 */
using System;

namespace XRayOfficeCore.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public class XRayOfficeNetObjectAttribute : XRayOfficeRessourceAttribute
	{
		public XRayOfficeNetObjectAttribute(string strDisplayName, 
			string strDescription)
			: base(strDisplayName, strDescription)
		{
		}

	}
}
