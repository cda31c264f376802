/*
 * Defines the contract for items in a settings tree. Every item has a Guid, a name, a full path,
 * display texts, a category and read-only, hidden and super-user flags, and raises DataChanged.
 * The internal interfaces add a container that can add and remove items, and an item view bound to
 * an XmlElement node and a parent structure element.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using XRayOfficeCore;

namespace XRayOfficeCore.Configuration
{
    #region BaseClassesAndInterfaces

    #region SettingItem

    internal interface ISettingStructureElement: ISettingItem
    {
        void Add(ISettingItem item);

        void Remove(ISettingItem item);
    }

    public interface ISettingItem
    {
        event EventHandler DataChanged;

        Guid Uid { get;}

        string Name { get; set;}

        string FullPath { get; set;}

        string Description { get; set;}

        string DisplayName { get; set;}

        string Category { get; set;}

        bool ReadOnly { get; set;}

        bool Hidden { get; set;}

        bool SuperUserOnly { get; set;}
    }

    internal interface ISettingItemInternal : ISettingItem 
    {
        XmlElement Node { get; set;}

        SettingStructureElement Parent { get; set;}
    }

    #endregion SettingItem

    #endregion BaseClassesAndInterfaces
}
