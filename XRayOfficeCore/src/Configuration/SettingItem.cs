/*
 * Wraps one XML element of a settings document as a setting item whose name, texts, flags and
 * category live in the element's attributes. Each getter rereads its attribute and refreshes a
 * cached field, and falls back to that cache when the attribute is absent. Each setter writes the
 * attribute and raises DataChanged through HasChanges. Display name and description prefer
 * localized text from SettingsManager.ResourceManager, keyed by FullPath. Node must be set before
 * any property is read, and Delete detaches it for good.
 */
namespace XRayOfficeCore.Configuration
{
    using System;
    using System.Xml;

    public abstract class SettingItem : ISettingItemInternal, ISettingItem
    {
        #region member variables
        private string _strName;
        private string _strDescription = string.Empty;
        private string _strDisplayName = string.Empty;
        private string _strCategory = string.Empty;
        private bool _bReadonly = false;
        private bool _bHidden = false;
        private bool _bSuperUserOnly = false;
        private XmlElement _node;
        private string _strFullPath;
        private Guid _uid = Guid.Empty;
        private SettingStructureElement _parent;
        #endregion

        #region Events
        /// <summary>
        /// Raised through HasChanges with this item as sender. It also fires on some reads, such as
        /// the first load of a uid or a localized text that differs from the cached one.
        /// </summary>
        public event EventHandler DataChanged;
        #endregion

        public Guid Uid
        {
            get
            {
                // The attribute is parsed only while the cache is empty, so once loaded the cached
                // Guid is returned even if the attribute later changes. The first load also raises
                // DataChanged.
                if (_uid == Guid.Empty && Node.Attributes["uid"] != null)
                {
                    _uid = new Guid(Node.Attributes["uid"].Value);
                    HasChanges = true;
                }
                return _uid;
            }
        }

        public bool HasUid
        {
            get
            {
                bool bRet = false;

                // Checks only the attribute, not the cached _uid.
                if (Node.Attributes["uid"] != null)
                    bRet = true;

                return bRet;
            }
        }

        #region properties
        public string Name
        {
            get
            {
                // The attribute overrides the cache on every read. Without it, the last value set
                // is returned, or null if none was set.
                if (_node.Attributes["name"] != null)
                {
                    _strName = _node.Attributes["name"].Value;
                }
                return _strName;
            }
            set
            {
                // Comparison is against the cache, so setting the value already cached writes
                // nothing and raises no event.
                if (_strName != value)
                {
                    _node.SetAttribute("name", value);
                    _strName = value;
                    HasChanges = true;
                }
            }
        }

        public string FullPath
        {
            get { return _strFullPath; }
            set { _strFullPath = value; }
        }

        public string Description
        {
            get
            {
                string strDescription = string.Empty;
                if (SettingsManager.ResourceManager != null)
                {
                    // The resource key is FullPath plus "_description", e.g.
                    // "Imaging/Contrast_description" for FullPath "Imaging/Contrast". A null
                    // FullPath gives just "_description".
                    strDescription = SettingsManager.ResourceManager.GetString(FullPath + "_description");
                }
                // Null, empty or whitespace-only resource text counts as missing.
                if (strDescription != null && strDescription.Trim() != string.Empty)
                {
                    // Going through the setter copies the localized text into the "description"
                    // attribute and raises DataChanged when it differs from the cache, so a read
                    // can modify the document.
                    Description = strDescription;
                    _strDescription = strDescription;
                }
                else if (_node.Attributes["description"] != null)
                {
                    _strDescription = _node.Attributes["description"].Value;
                }
                return _strDescription;
            }
            set
            {
                if (_strDescription != value)
                {
                    _node.SetAttribute("description", value);
                    _strDescription = value;
                    HasChanges = true;
                }
            }
        }

        public string DisplayName
        {
            get
            {
                string strDisplayName = string.Empty;
                if (SettingsManager.ResourceManager != null)
                {
                    // FullPath itself is the resource key here. The sources are tried in order:
                    // resource text, then the "displayname" attribute, then Name.
                    strDisplayName = SettingsManager.ResourceManager.GetString(FullPath);
                }
                if (strDisplayName != null && strDisplayName.Trim() != string.Empty)
                {
                    // As with Description, the localized text is written into the "displayname"
                    // attribute through the setter.
                    DisplayName = strDisplayName;
                    _strDisplayName = strDisplayName;
                }
                else if (_node.Attributes["displayname"] != null)
                {
                    _strDisplayName = _node.Attributes["displayname"].Value;
                }
                else
                {
                    // The Name fallback is cached but not written to the attribute.
                    _strDisplayName = Name;
                }
                return _strDisplayName;
            }
            set
            {
                if (_strDisplayName != value)
                {
                    _node.SetAttribute("displayname", value);
                    _strDisplayName = value;
                    HasChanges = true;
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                if (_node.Attributes["readonly"] != null)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
                    // the setter writes with bool.ToString. It throws FormatException on other
                    // text.
                    _bReadonly = Convert.ToBoolean(_node.Attributes["readonly"].Value);
                }
                return _bReadonly;
            }
            set
            {
                if (_bReadonly != value)
                {
                    _node.SetAttribute("readonly", value.ToString());
                    _bReadonly = value;
                    HasChanges = true;
                }
            }
        }

        public bool Hidden
        {
            get
            {
                if (_node.Attributes["hidden"] != null)
                {
                    _bHidden = Convert.ToBoolean(_node.Attributes["hidden"].Value);
                }
                return _bHidden;
            }
            set
            {
                if (_bHidden != value)
                {
                    _node.SetAttribute("hidden", value.ToString());
                    _bHidden = value;
                    HasChanges = true;
                }
            }
        }

        public bool SuperUserOnly
        {
            get
            {
                if (_node.Attributes["suonly"] != null)
                {
                    _bSuperUserOnly = Convert.ToBoolean(_node.Attributes["suonly"].Value);
                }
                return _bSuperUserOnly;
            }
            set
            {
                // Unlike the other setters there is no equality check: the attribute is rewritten
                // and an event is raised on every set.
                _node.SetAttribute("suonly", value.ToString());
                _bSuperUserOnly = value;
                // Setting true on an item without a uid gives it one. AddUid raises DataChanged
                // itself, so HasChanges is set only in the other branch.
                if (value && this.Uid == Guid.Empty)
                    AddUid(); 
                else 
                    HasChanges = true;
            }
        }

        /// <summary>
        /// The explicit interface accessor and the protected one read and replace the same _node.
        /// </summary>
        XmlElement ISettingItemInternal.Node
        {
            get { return _node; }
            set { _node = value; }
        }

        protected XmlElement Node
        {
            get { return _node; }
            set { _node = value; }
        }

        SettingStructureElement ISettingItemInternal.Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Publicly readable, but assignable only inside the assembly or through
        /// ISettingItemInternal, both sharing _parent.
        /// </summary>
        public SettingStructureElement Parent
        {
            get { return _parent; }
            internal set { _parent = value; }
        }
        #endregion

        public string Category
        {
            get
            {
                if (_node.Attributes["category"] != null)
                {
                    _strCategory = _node.Attributes["category"].Value;
                }
                return _strCategory;
            }
            set
            {
                if (_strCategory != value)
                {
                    _node.SetAttribute("category", value);
                    _strCategory = value;
                    HasChanges = true;
                }
            }
        }

        protected bool HasChanges
        {
            set
            {
                // Write-only trigger: assigning false does nothing, and assigning true raises
                // DataChanged once per assignment.
                if (value && DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public void AddUid()
        {
            // A uid is added only when neither the cache nor the attribute has one, so repeated
            // calls keep the first Guid.
            if (_uid == Guid.Empty && Node.Attributes["uid"] == null)
            {
                Node.SetAttribute("uid", Guid.NewGuid().ToString());
                // The cache is filled by parsing the written attribute back, which keeps both
                // equal.
                _uid = new Guid(Node.Attributes["uid"].Value);

                HasChanges = true;
            }
        }

        internal void Delete()
        {
            try
            {
                // If the element has no parent or _node is already null, the exception is logged,
                // not rethrown, and nothing changes. DataChanged is raised while _node still
                // refers to the removed element. Afterwards _node is null, so the attribute-backed
                // properties can no longer be used.
                _node.ParentNode.RemoveChild(_node);
                HasChanges = true;
                _node = null;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
    }
}
