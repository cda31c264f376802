/*
 * Base types for configurable resources. One attribute marks classes and carries a display name
 * plus a description. Another marks properties with a description only. A resource base holds a
 * handle, and a COM object base adds a ProgID and a server. Derived classes supply these values
 * through constructors or protected setters.
 */
using System;

namespace XRayOfficeCore.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class XRayOfficeSettingAttribute : System.ComponentModel.DescriptionAttribute
	{
		/// <summary>
		/// DescriptionAttribute keeps the description, so only the display name is stored here.
		/// </summary>
		private string _strDisplayName;
		public XRayOfficeSettingAttribute(string strDisplayName, string strDescription)
			: base(strDescription)
		{
			_strDisplayName = strDisplayName;
		}
		public string DisplayName
		{
			get { return _strDisplayName; }
		}
	}
	public abstract class XRayOfficeRessourceClass
	{
		private string _strHandle;
		public XRayOfficeRessourceClass(string strHandle)
		{
			this._strHandle = strHandle;
		}

		/// <summary>
		/// The description is exposed as the Description of XRayOfficeAdditionalSettingAttribute,
		/// which targets properties only.
		/// </summary>
		[XRayOfficeAdditionalSetting("Das Handle der Klasse")]
		public string Handle
		{
			get { return this._strHandle; }
			protected set { this._strHandle = value; }
		}
	}
	public abstract class XRayOfficeComObject : XRayOfficeRessourceClass
	{
		private string _strProgId;
		private string _strServer;
		/// <summary>
		/// The public constructor leaves the handle empty; the protected one lets derived classes
		/// supply it together with the ProgID.
		/// </summary>
		public XRayOfficeComObject(string strProgID)
			: base(string.Empty)
		{
			this.ProgID = strProgID;
		}
		protected XRayOfficeComObject(string strHandle, string strProgID)
			: base(strHandle)
		{
			this.ProgID = strProgID;
		}

		[XRayOfficeAdditionalSetting("Der Server auf welchem das COM Objekt instanziiert werden soll")]

		public string Server
		{
			get { return this._strServer; }
			protected set { this._strServer = value; }
		}

		[XRayOfficeAdditionalSetting("Die ProgID des COM Objektes")]
		public string ProgID
		{
			get { return this._strProgId; }
			protected set { this._strProgId = value; }
		}
		/// <summary>
		/// Hides the base property with a getter only, so Handle cannot be set through an
		/// XRayOfficeComObject reference; derived classes can still reach the protected base
		/// setter.
		/// </summary>
		public new string Handle
		{
			get { return base.Handle; }
		}
	}


	[AttributeUsage(AttributeTargets.Property)]
	public class XRayOfficeAdditionalSettingAttribute : System.ComponentModel.DescriptionAttribute
	{
		public XRayOfficeAdditionalSettingAttribute(string strDescription)
			: base(strDescription)
		{

		}
	}
}
