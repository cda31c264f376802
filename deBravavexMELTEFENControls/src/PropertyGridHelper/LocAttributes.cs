using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace de.Bravavex.MELTEFEN.Controls.PropertyGridHelper
{
	/// <summary>
	/// Reads the text of a Loc* attribute: key strKey of the resource strResource (base name) in the
	/// assembly strAssembly (simple name). A missing resource, assembly or key gives the key itself.
	/// </summary>
	internal static class LocResource
	{
		public static string GetString(string strKey, string strResource, string strAssembly)
		{
			try
			{
				Assembly asm = null;
				foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
					if (loaded.GetName().Name == strAssembly)
						asm = loaded;
				if (asm == null)
					asm = Assembly.Load(strAssembly);
				string strValue = new ResourceManager(strResource, asm).GetString(strKey);
				if (strValue != null)
					return strValue;
			}
			catch (Exception)
			{
				// MissingManifestResourceException, FileNotFoundException: the key stands in
			}
			return strKey;
		}
	}

	/// <summary>
	/// Display name of a property or class in the property grid, read from a resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event)]
	public class LocDisplayNameAttribute : DisplayNameAttribute
	{
		private string m_strResource;
		private string m_strAssembly;

		public LocDisplayNameAttribute(string strKey, string strResource, string strAssembly)
			: base(strKey)
		{
			m_strResource = strResource;
			m_strAssembly = strAssembly;
		}

		public override string DisplayName
		{
			get { return LocResource.GetString(DisplayNameValue, m_strResource, m_strAssembly); }
		}
	}

	/// <summary>
	/// Description of a property or class in the property grid, read from a resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LocDescriptionAttribute : DescriptionAttribute
	{
		private string m_strResource;
		private string m_strAssembly;

		public LocDescriptionAttribute(string strKey, string strResource, string strAssembly)
			: base(strKey)
		{
			m_strResource = strResource;
			m_strAssembly = strAssembly;
		}

		public override string Description
		{
			get { return LocResource.GetString(DescriptionValue, m_strResource, m_strAssembly); }
		}
	}

	/// <summary>
	/// Category of a property in the property grid, read from a resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LocCategoryAttribute : CategoryAttribute
	{
		private string m_strResource;
		private string m_strAssembly;

		public LocCategoryAttribute(string strKey, string strResource, string strAssembly)
			: base(strKey)
		{
			m_strResource = strResource;
			m_strAssembly = strAssembly;
		}

		protected override string GetLocalizedString(string value)
		{
			return LocResource.GetString(value, m_strResource, m_strAssembly);
		}
	}
}
