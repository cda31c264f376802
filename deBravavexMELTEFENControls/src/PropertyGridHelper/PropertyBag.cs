/*
 * Lets a PropertyGrid show and edit a list of PropertySpec entries as though they were properties
 * of one object. The grid asks the bag, as its ICustomTypeDescriptor, for its properties and gets
 * a new PropertySpecDescriptor for each spec; reading or writing through a descriptor goes to the
 * bag's private OnGetValue or OnSetValue, which raise the GetValue or SetValue event. The bag
 * stores no values itself: they live wherever the event handlers keep them. PropertySpecEventArgs
 * carries the spec and a value that a GetValue handler fills in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace de.Bravavex.MELTEFEN.Controls.PropertyGridHelper
{
	/// <summary>
	/// Handles the GetValue and SetValue events of a PropertyBag.
	/// </summary>
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

	/// <summary>
	/// Event data of a PropertyBag: the property asked for and its value.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec m_Property;
		private object m_Value;

		public PropertySpecEventArgs(PropertySpec Property, object Value)
		{
			m_Property = Property;
			m_Value = Value;
		}

		public PropertySpec Property
		{
			get { return m_Property; }
		}

		public object Value
		{
			get { return m_Value; }
			// Settable so that a GetValue handler can put in the value that OnGetValue then
			// returns to the grid.
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// One property of a PropertyBag: name, type and the attributes the grid sees.
	/// </summary>
	public class PropertySpec
	{
		private string m_strName;
		private Type m_Typ;
		private Attribute[] m_Attributes = new Attribute[0];

		public PropertySpec(string strName, Type Typ)
		{
			m_strName = strName;
			m_Typ = Typ;
		}

		public string Name
		{
			get { return m_strName; }
		}

		public Type Typ
		{
			get { return m_Typ; }
		}

		public Attribute[] Attributes
		{
			get { return m_Attributes; }
			// Null becomes an empty array, so the descriptor's base constructor and its attribute
			// lookups never get null.
			set { m_Attributes = value ?? new Attribute[0]; }
		}
	}

	/// <summary>
	/// An object for the PropertyGrid whose properties are the PropertySpecs in Properties; the grid
	/// reads and writes their values through the GetValue and SetValue events.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		/// <summary>
		/// Descriptors are built anew on each GetProperties call, so specs added later show up only
		/// when the grid asks for the properties again.
		/// </summary>
		private List<PropertySpec> m_Properties = new List<PropertySpec>();

		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;

		public List<PropertySpec> Properties
		{
			get { return m_Properties; }
		}

		private object OnGetValue(PropertySpec Spec)
		{
			// Value starts as null; with no handler, or one that leaves it unset, the grid gets
			// null. All handlers share this one object, so the last one to set Value wins.
			PropertySpecEventArgs e = new PropertySpecEventArgs(Spec, null);
			if (GetValue != null)
				GetValue(this, e);
			return e.Value;
		}

		private void OnSetValue(PropertySpec Spec, object Value)
		{
			if (SetValue != null)
				SetValue(this, new PropertySpecEventArgs(Spec, Value));
		}

		/// <summary>
		/// The grid's view of one PropertySpec.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertyBag m_Bag;
			private PropertySpec m_Spec;

			/// <summary>
			/// The spec's attributes become the descriptor's, so whatever ReadOnly, Category,
			/// Editor or converter attributes the spec carries are what the grid sees.
			/// </summary>
			public PropertySpecDescriptor(PropertyBag Bag, PropertySpec Spec)
				: base(Spec.Name, Spec.Attributes)
			{
				m_Bag = Bag;
				m_Spec = Spec;
			}

			public override Type ComponentType
			{
				get { return m_Bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				// The collection's indexer yields ReadOnlyAttribute's default (not read-only) when
				// the spec has none, so a row is locked only by an explicit
				// ReadOnlyAttribute(true).
				get { return ((ReadOnlyAttribute)Attributes[typeof(ReadOnlyAttribute)]).IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return m_Spec.Typ; }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				return m_Bag.OnGetValue(m_Spec);
			}

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
				m_Bag.OnSetValue(m_Spec, value);
				// Raised after the handler has run, so listeners registered with AddValueChanged
				// see the new value.
				OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}

		#region ICustomTypeDescriptor

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			// The first spec is the default property; an empty list gives null.
			return m_Properties.Count > 0 ? new PropertySpecDescriptor(this, m_Properties[0]) : null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> listProps = new List<PropertyDescriptor>();
			foreach (PropertySpec Spec in m_Properties)
			{
				PropertySpecDescriptor Desc = new PropertySpecDescriptor(this, Spec);
				// A spec is kept only when its attributes match every filter attribute; the
				// parameterless overload passes an empty array, which keeps all specs, and null
				// keeps all too.
				if (attributes == null || Desc.Attributes.Contains(attributes))
					listProps.Add(Desc);
			}
			return new PropertyDescriptorCollection(listProps.ToArray());
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			// The bag itself is the component handed to the descriptors, which ignore it and
			// always use their own bag.
			return this;
		}

		#endregion
	}
}
