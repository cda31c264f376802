/*
 * Builds a property grid bag from a list of setting items. The constructor stores the items and
 * the read-only flag, runs the overridable Initialize, then FillBag. FillBag hooks the value
 * events and turns each visible item into a PropertySpec with grid attributes. Nested structure
 * elements and class-typed values become child bags, kept in _dictBags under the item name. The
 * GetValue and SetValue handlers look a row up there first, then fall back to a name search in
 * _listItems. When a rights server exists, structure elements and super-user-only items are
 * checked against rights commands, which can hide them or make them read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters;
using System.Drawing;
using XRayOfficeCore.AccessManagement;
using XRayOfficeCore.Properties;

namespace XRayOfficeCore.Configuration
{
    #region SettingPropertyBag-Class

    /// <summary>
    /// Propertybag für Settings für des PropertyGrid.
    /// </summary>
    class SettingPropertyBag : PropertyBag
    {
        #region Members
        /// <summary>
        /// Enthält die SettingItems die Mitglieder des Bags sind.
        /// </summary>
        protected List<ISettingItem> _listItems;

        /// <summary>
        /// Darf der Bag nur readonly sein.
        /// </summary>
        protected bool _bReadOnly;
        #endregion

        #region Constructor
        /// <summary>
        /// Konstruktor der Klasse SettingPropertyBag.
        /// </summary>
        /// <param name="listItems">Die Items aus der  die PropertyGridBags erstellt werden.</param>
        internal SettingPropertyBag(List<ISettingItem> listItems)
            : this(listItems, false)
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="listItems">Eine Liste mit SettingItems. Diese müssen alle vom Typ SettingPropertyBase oder SettingStructureElement sein!</param>
        /// <param name="bReadOnly">Gibt an, ob der Bag schreibgeschützt ist.</param>
        internal SettingPropertyBag(List<ISettingItem> listItems, bool bReadOnly)
        {
            // Must be set before FillBag runs, because FillBag makes the properties of a read-only
            // bag read-only.
            _bReadOnly = bReadOnly;
            _listItems = listItems;
            // Initialize is virtual and called from the constructor, so an override runs before
            // any derived constructor body and before FillBag; it cannot rely on state that a
            // derived constructor sets.
            Initialize();
            FillBag();
        }
        #endregion

        #region Member
        /// <summary>
        /// Enthält PropertyBags für geschachtelte Controls.
        /// </summary>
        protected Dictionary<string, PropertyBag> _dictBags = new Dictionary<string,PropertyBag>();
        #endregion

        #region private Methoden
        /// <summary>
        /// Initialisiert die PropertyBag.
        /// </summary>
        virtual protected void Initialize()
        {
        }

        /// <summary>
        /// Füllt den Bag mit Propertys auf.
        /// </summary>
        protected void FillBag()
        {
            // These handlers are added on every FillBag call; FillBag is meant to run once per
            // instance, since a second run would also repeat the _dictBags additions, which throw
            // on existing keys.
            base.GetValue += new PropertySpecEventHandler(bag_GetValue);
            base.SetValue += new PropertySpecEventHandler(bag_SetValue);

            //Rechteverwaltungsserver holen.
            IRightsServer rightsServer = RessourceManager.getInstance().RightsServer;
            // This fixed identifier is passed to AddSimpleRightsCommand with every command that is
            // created for an item below.
            Guid guidRessourceRightsCommand = new Guid("73c924af-2f64-40c6-bd70-b127eab2227c");

            Image imgInHidden = null;
            if (rightsServer != null)
            {
                rightsServer.GetCommand(guidRessourceRightsCommand);
            }

            // Read once before the loop, so every item in this bag uses the same display-name
            // choice; the default is true when the setting is missing.
            SettingProperty<bool> spUseDisplayNames = SettingsManager.getInstance().GetProperty<bool>("SettingsManager/UseDisplayNames", true);

            // The foreach casts each entry to SettingItem, so an ISettingItem of another type
            // throws InvalidCastException here.
            foreach (SettingItem item in _listItems)
            {
                List<Attribute> listAttributes = new List<Attribute>();
                PropertySpec property = null;
                bool bReadOnly = false;


                //Versteckte Propertys überspringen
                if (item.Hidden)
                    continue;

                if (rightsServer != null)
                {
                    // Only structure elements and super-user-only items are checked for rights;
                    // all other properties skip this block.
                    if ((item is SettingStructureElement) || item.SuperUserOnly)
                    {
                        IRightsCommand cmd = null;
                        cmd = rightsServer.GetCommand(item.Uid);

                        // A command is created only when the item has a Uid and no command exists
                        // yet. The display name, or the name when the display name is empty, is
                        // registered under the Uid string, and the description under the same key
                        // with "_d" appended.
                        if (item.HasUid && cmd == null)
                        {
                            cmd = rightsServer.AddSimpleRightsCommand(item.Uid, guidRessourceRightsCommand, imgInHidden);
                            cmd.SuperUserOnly = item.SuperUserOnly;

                            if (item.DisplayName != string.Empty)
                                rightsServer.AddResourceString(item.Uid.ToString(), item.DisplayName);
                            else
                                rightsServer.AddResourceString(item.Uid.ToString(), item.Name);

                            if (item.Description != string.Empty)
                                rightsServer.AddResourceString(item.Uid.ToString() + "_d", item.Description);
                        }
                        if (cmd != null)
                        {
                            // A hidden command drops the item completely: it gets no grid row and
                            // no child bag.
                            if (cmd.IsHidden)
                                continue;
                            //ReadOnly, also wenn ein Command Policy-mäßig vorhanden ist, es aber nicht ausgeführt werden darf,
                            //Attribut setzen.
                            if (!cmd.IsGranted)
                            {
                                // A command that is not granted makes the row read-only. For a
                                // structure element, bReadOnly also makes the nested bag
                                // read-only, and that bag passes the flag down to its own
                                // children.
                                listAttributes.Add(new ReadOnlyAttribute(true));
                                if (item is SettingStructureElement)
                                    bReadOnly = true;
                            }
                        }
                    }
                }

                if (item is SettingStructureElement)
                {
                    // Any exception while building a nested bag is swallowed. For example, a
                    // second structure with the same name makes _dictBags.Add throw; property then
                    // stays null and the structure gets no row.
                    try
                    {
                        SettingStructureElement sse = (SettingStructureElement)item;
                        // Recursion: each nested structure gets its own bag, stored by name so
                        // bag_GetValue can return it; inside a read-only bag it is read-only too.
                        SettingPropertyBag spbag = new SettingPropertyBag(sse.Items, bReadOnly || _bReadOnly);
                        _dictBags.Add(sse.Name, spbag);
                        property = new PropertySpec(sse.Name, typeof(PropertyBag));

                        listAttributes.Add(new TypeConverterAttribute(typeof(SimpleExpand)));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Every item that is not a structure element must be a SettingPropertyBase;
                    // any other type throws here, outside the try block.
                    SettingPropertyBase spb = (SettingPropertyBase)item;
                    Object value = spb.ObjValue;
                    // Class values other than string get a ReflectPropertyBag, so their members
                    // show as nested rows. A Point value, being a struct, gets a plain row of type
                    // Point, while a List value gets a child bag. A null value gets no
                    // PropertySpec, so the item is dropped from the grid.
                    if (value != null && value.GetType().IsClass && !value.GetType().Equals(typeof(System.String)))
                    {
                        ReflectPropertyBag rpb = new ReflectPropertyBag(value, _bReadOnly);                        
                        // This Add is outside any try block, so a name that is already in
                        // _dictBags makes the constructor throw.
                        _dictBags.Add(spb.Name, rpb);
                        property = new PropertySpec(spb.Name, typeof(PropertyBag));

                        listAttributes.Add(new TypeConverterAttribute(typeof(SimpleExpand)));
                    }
                    else if (value != null)
                        property = new PropertySpec(spb.Name, value.GetType());

                    if (value != null)
                    {
                        // Boolean values always get the checkbox editor and converter, even when
                        // the row is read-only.
                        if (value.GetType().Equals(typeof(bool)))
                        {
                            listAttributes.Add(new EditorAttribute(typeof(TypeCheckBoxInPropertyGridEditor), typeof(System.Drawing.Design.UITypeEditor)));
                            listAttributes.Add(new TypeConverterAttribute(typeof(TypeBooleanConverter)));
                        }
                    }

                    // Read-only takes precedence over the editor and converter choices below.
                    // Those choices exclude each other, so a FileBrowser or FolderBrowser item's
                    // TypeConverter is never attached.
                    if (spb.ReadOnly || _bReadOnly)
                    {
                        listAttributes.Add(new ReadOnlyAttribute(true));
                    }
                    else
                        if (spb.EditorType == SettingEditor.FileBrowser)
                            listAttributes.Add(new EditorAttribute(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor)));
                        else if (spb.EditorType == SettingEditor.FolderBrowser)
                            listAttributes.Add(new EditorAttribute(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor)));
                        else if (spb.TypeConverter != null)
                            listAttributes.Add(new TypeConverterAttribute(spb.TypeConverter));
                }

                // property is null for null values and failed nested bags. Such items get no row,
                // but they stay in _listItems, so the name lookups still find them.
                if (property != null)
                {
                    // The display name replaces the item name only when the setting is on and the
                    // name is non-empty.
                    if (spUseDisplayNames.Value && item.DisplayName != null && item.DisplayName != string.Empty)
                        listAttributes.Add(new DisplayNameAttribute(item.DisplayName));
                    if (item.Description != null && item.Description != string.Empty)
                        listAttributes.Add(new DescriptionAttribute(item.Description));
                    if (item.Category != string.Empty)
                        listAttributes.Add(new CategoryAttribute(item.Category));
                    else
                        listAttributes.Add(new CategoryAttribute(XRayOfficeCore.Properties.Resources.SettingsCategory));
                    // Both category branches add an attribute, so this check always passes.
                    if (listAttributes.Count > 0)
                        property.Attributes = listAttributes.ToArray();

                    this.Properties.Add(property);
                }
            }
        }

        /// <summary>
        /// Fügt eine neue SettingPropertyBag hinzu.
        /// </summary>
        virtual protected void AddNewBag(string strKey, List<ISettingItem> listItems)
        {
            // The one-argument constructor makes this bag writable whatever _bReadOnly is; a key
            // that already exists makes Add throw.
            SettingPropertyBag pb = new SettingPropertyBag(listItems);
            _dictBags.Add(strKey, pb);
        }

        /// <summary>
        /// Setzt die Attribute für die Klasse.
        /// </summary>
        virtual protected void SetClassAttributes()
        {
        }

        /// <summary>
        /// Übernimmt die ursprünglichen Attribute einer Property.
        /// </summary>
        /// <param name="pi">Eine PropertyInfo-Instanz.</param>
        /// <param name="listAttributes">Liste für Attribute.</param>
        virtual protected void SetOriginalAttributes(PropertyInfo pi, List<Attribute> listAttributes)
        {
            // Passing false leaves out attributes that are inherited from base declarations;
            // objects that are not Attributes are skipped.
            foreach (Object attribute in pi.GetCustomAttributes(false))
            {
                if (attribute is Attribute)
                    listAttributes.Add((Attribute)attribute);
            }
        }
        #endregion


        #region Set/Get Functions
        #region private listeners
        /// <summary>
        /// Liefert den Wert einer Property.
        /// </summary>
        private void bag_GetValue(object sender, PropertySpecEventArgs e)
        {
            // Child bags are returned as the row value, so the grid receives the nested bag itself
            // rather than a setting value.
            if (_dictBags.ContainsKey(e.Property.Name))
            {
                e.Value = _dictBags[e.Property.Name];
                return;
            }
            SettingPropertyBase item = null;
            // This is a linear search where the first item with a matching name wins. A match that
            // is not a SettingPropertyBase and has no entry in _dictBags makes the cast throw.
            foreach (ISettingItem isi in _listItems)
            {
                if (isi.Name == e.Property.Name)
                {
                    item = (SettingPropertyBase)isi;
                    break;
                }
            }

            // A name without a matching item yields null.
            if (item != null)
                e.Value = item.ObjValue;
            else
                e.Value = null;
        }

        /// <summary>
        /// Schreibt den Wert in das zugehörige SettingItem zurück.
        /// </summary>
        private void bag_SetValue(object sender, PropertySpecEventArgs e)
        {
            // Rows that hold a child bag write nothing back; changes inside that bag go through
            // the child bag's own handlers.
            if (_dictBags.ContainsKey(e.Property.Name))
            {
                e.Value = _dictBags[e.Property.Name];
                return;
            }
            SettingPropertyBase item = null;
            foreach (ISettingItem isi in _listItems)
            {
                if (isi.Name == e.Property.Name)
                {
                    item = (SettingPropertyBase)isi;
                    break;
                }
            }
            // The property name must match an item; otherwise item is still null here and this
            // assignment throws.
            item.ObjValue = e.Value;
        }
        #endregion
        #endregion
    }
    #endregion
}
