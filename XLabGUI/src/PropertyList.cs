/*
 * A collection of Property objects keyed by their Name, readable by index or key, as returned from
 * ICustomClass.PublicProperties.
 */
using System.Collections.Specialized;

namespace XLabGUI
{
	public class PropertyList : NameObjectCollectionBase
	{
		public void Add(object value)
		{
			// A value that is not a Property throws InvalidCastException; duplicate names are both
			// stored, and lookup by key returns the first.
			this.BaseAdd(((Property)value).Name, value);
		}


		public void Remove(string key)
		{
			this.BaseRemove(key);
		}


		public void Remove(int index)
		{
			this.BaseRemoveAt(index);
		}


		public void Clear()
		{
			this.BaseClear();
		}


		public Property this[string key]
		{
			get
			{
				return (Property)this.BaseGet(key);
			}

			set
			{
				this.BaseSet(key, value);
			}
		}


		public Property this[int idx]
		{
			get
			{
				return (Property)this.BaseGet(idx);
			}

			set
			{
				this.BaseSet(idx, value);
			}
		}
	}

}
