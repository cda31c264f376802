using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace de.Bravavex.MELTEFEN.Controls.PropertyGridHelper
{
	/// <summary>
	/// A PropertyBag showing the public properties of an object. A property whose type or
	/// declaration carries the SimpleExpand converter gets a bag of its own (AddNewBag), so that
	/// the grid expands it.
	/// </summary>
	public class ReflectPropertyBag : PropertyBag
	{
		protected object _obj2Bag;
		protected Dictionary<string, PropertyBag> _dictBags = new Dictionary<string, PropertyBag>();
		protected Image _image;
		protected Guid _parentGuid;
		private bool _bReadOnly;
		private Dictionary<string, PropertyInfo> _dictInfos = new Dictionary<string, PropertyInfo>();

		public ReflectPropertyBag(object obj2Bag, bool bReadOnly)
		{
			_obj2Bag = obj2Bag;
			_bReadOnly = bReadOnly;
			GetValue += new PropertySpecEventHandler(bag_GetValue);
			SetValue += new PropertySpecEventHandler(bag_SetValue);
			Initialize();
		}

		public ReflectPropertyBag(Guid parentGuid, object obj2Bag, Image image)
		{
			_parentGuid = parentGuid;
			_obj2Bag = obj2Bag;
			_image = image;
			GetValue += new PropertySpecEventHandler(bag_GetValue);
			SetValue += new PropertySpecEventHandler(bag_SetValue);
			Initialize();
		}

		/// <summary>
		/// Fills the bag; derived bags prepare themselves first.
		/// </summary>
		protected virtual void Initialize()
		{
			FillBag();
		}

		/// <summary>
		/// One PropertySpec for each readable public property of the object.
		/// </summary>
		protected void FillBag()
		{
			_dictInfos.Clear();
			foreach (PropertyInfo pi in _obj2Bag.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!pi.CanRead || pi.GetIndexParameters().Length > 0)
					continue;
				List<Attribute> listAttributes = new List<Attribute>();
				SetOriginalAttributes(pi, listAttributes);
				if (_bReadOnly || !pi.CanWrite)
					listAttributes.Add(new ReadOnlyAttribute(true));

				PropertySpec Spec;
				object Value = pi.GetValue(_obj2Bag, null);
				if (Value != null && IsExpandable(pi))
				{
					AddNewBag(pi.Name, Value);
					Spec = new PropertySpec(pi.Name, typeof(PropertyBag));
				}
				else
					Spec = new PropertySpec(pi.Name, pi.PropertyType);
				Spec.Attributes = listAttributes.ToArray();
				_dictInfos[pi.Name] = pi;
				Properties.Add(Spec);
			}
		}

		private bool IsExpandable(PropertyInfo pi)
		{
			TypeConverterAttribute Attr = (TypeConverterAttribute)Attribute.GetCustomAttribute(pi, typeof(TypeConverterAttribute));
			if (Attr == null)
				Attr = (TypeConverterAttribute)Attribute.GetCustomAttribute(pi.PropertyType, typeof(TypeConverterAttribute));
			return Attr != null && Attr.ConverterTypeName == typeof(SimpleExpand).AssemblyQualifiedName;
		}

		/// <summary>
		/// Creates the bag of an expandable property.
		/// </summary>
		protected virtual void AddNewBag(string strKey, object obj)
		{
			_dictBags.Add(strKey, new ReflectPropertyBag(obj, _bReadOnly));
		}

		/// <summary>
		/// Copies the attributes of the property to the list the grid gets.
		/// </summary>
		protected virtual void SetOriginalAttributes(PropertyInfo pi, List<Attribute> listAttributes)
		{
			foreach (object obj in pi.GetCustomAttributes(false))
			{
				if (obj is Attribute)
					listAttributes.Add((Attribute)obj);
			}
		}

		private void bag_GetValue(object sender, PropertySpecEventArgs e)
		{
			if (_dictBags.ContainsKey(e.Property.Name))
				e.Value = _dictBags[e.Property.Name];
			else if (_obj2Bag != null && _dictInfos.ContainsKey(e.Property.Name))
				e.Value = _dictInfos[e.Property.Name].GetValue(_obj2Bag, null);
		}

		private void bag_SetValue(object sender, PropertySpecEventArgs e)
		{
			if (!_dictBags.ContainsKey(e.Property.Name) && _obj2Bag != null && _dictInfos.ContainsKey(e.Property.Name))
				_dictInfos[e.Property.Name].SetValue(_obj2Bag, e.Value, null);
		}
	}
}
