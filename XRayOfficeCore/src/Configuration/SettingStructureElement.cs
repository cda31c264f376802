/*
 * A setting item that holds an ordered list of child setting items without duplicates and makes
 * itself the parent of each child that accepts one.
 */
using System;
using System.Collections.Generic;

namespace XRayOfficeCore.Configuration
{
    public class SettingStructureElement : SettingItem, ISettingStructureElement
    {
        #region Member
        List<ISettingItem> _listSettingItems;
        #endregion Member


        #region Constructors
        public SettingStructureElement()
        {
            _listSettingItems = new List<ISettingItem>();
        }
        #endregion Constructors


        #region Internal Properties
        /// <summary>
        /// Exposes the live list, so changes made through it skip the duplicate check and parent
        /// assignment done by Add.
        /// </summary>
        internal List<ISettingItem> Items
        {
            get
            {
                return _listSettingItems;
            }
        }
        #endregion Internal Properties


        #region Public Methods

            #region ISettingStructureElement Members

        public void Add(ISettingItem item)
        {
            // Adding an item already in the list does nothing; Contains compares using the item's
            // equality.
            if (!_listSettingItems.Contains(item))
            {
                _listSettingItems.Add(item);
                if (item is ISettingItemInternal)
                    ((ISettingItemInternal)item).Parent = this;
            }
        }

        /// <summary>
        /// Removing an item not in the list does nothing, and a removed item keeps its Parent
        /// reference.
        /// </summary>
        public void Remove(ISettingItem item)
        {
            if (_listSettingItems.Contains(item))
            {
                _listSettingItems.Remove(item);
            }
        }

        /// <summary>
        /// Returns a copy, so changing the array leaves the list untouched.
        /// </summary>
        public ISettingItem[] GetItems()
        {
            return _listSettingItems.ToArray();
        }

            #endregion ISettingStructureElement Members

        #endregion Public Methods
    }
}
