/*
 * Keeps application settings as a tree of named structures and typed items, stored in one XML file
 * and addressed by slash-separated paths such as "A/B/C". One instance, built by getInstance,
 * backs up the settings folder at most once a day and loads the file into a shared XmlDocument.
 * Loading turns each "structure" and "item" element into an object registered in a path-keyed
 * table. GetProperty either finds a path there or creates the missing structures, the item and
 * their XML nodes. Any change sets HasChanges, and a 500 ms timer or closing the main form then
 * writes the document back to disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Collections;
using System.Collections.Generic;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// Klasse zur Verwaltung von Settings
    /// </summary>

    public class SettingsManager
    {
        /// <summary>
        /// Name of the document's root element; LoadXML creates it for a new file, and
        /// getNodeFullName stops walking upward when it reaches it.
        /// </summary>
        protected const string c_strROOTNAME = "settings";
        /// <summary>
        /// The single in-memory copy of the settings file, shared by every instance; it is also the
        /// lock object for saving and loading.
        /// </summary>
        protected static XmlDocument s_mXML;
        private static SettingsManager s_settingsManager;
        /// <summary>
        /// True while LoadXML, GetProperty or SaveXML is working on the document; SaveXML skips its
        /// run while it is set, so the timer never writes a half-built tree.
        /// </summary>
        private static bool s_isLocked = false;
        private static bool s_hasChanges = false;
        private static System.Resources.ResourceManager s_resourceManager = null;
        /// <summary>
        /// Starts as DateTime.MinValue, so the first BackUp call always finds more than 24 hours
        /// have passed.
        /// </summary>
        private static DateTime s_dLastBackup;
        private static bool s_bInBackUp;
        /// <summary>
        /// Debounce mark for watcher_Changed: change events less than 1000 ms after the last
        /// handled one are dropped.
        /// </summary>
        private static DateTime s_dateLastloadtime = DateTime.Now;
        /// <summary>
        /// A Windows Forms timer, so its Tick, and therefore SaveXML, runs on the UI thread.
        /// </summary>
        private static Timer tmrSave;
        /// <summary>
        /// Cached folder with a trailing separator; empty means not yet computed, and Reset empties
        /// it again.
        /// </summary>
        private static string s_strSettingspath = String.Empty;
        private static string s_strSettingsfile = String.Empty;
        /// <summary>
        /// Set while SaveXML writes the file, so watcher_Changed ignores the change events caused
        /// by that write.
        /// </summary>
        private static bool s_isInSaveProcess = false;
        /// <summary>
        /// Items and structures whose path has a single segment, that is, the roots of the tree.
        /// </summary>
        private List<ISettingItem> _listTopItems = new List<ISettingItem>();
        /// <summary>
        /// Every structure and item of the tree, keyed by its full slash path; both Exists and
        /// GetProperty depend on this table.
        /// </summary>
        private Hashtable _hshAllItems = new Hashtable();
        public static event EventHandler SettingsReloaded;
        public static event EventHandler DataChanged;
        /// <summary>
        /// Raised when GetProperty creates a new item and also after Delete removes one.
        /// </summary>
        public static event EventHandler DataAdded;

        public static ResourceManager ResourceManager
        {
            get { return SettingsManager.s_resourceManager; }
            set { SettingsManager.s_resourceManager = value; }
        }

        /// <summary>
        /// Only the setter raises DataChanged, and only when the flag becomes true; SaveXML
        /// clearing it raises nothing.
        /// </summary>
        public static bool HasChanges
        {
            get { return s_hasChanges; }

            internal set
            {
                s_hasChanges = value;

                // The sender is the singleton, not the instance on which the setter was called.
                if (DataChanged != null && s_hasChanges)
                    DataChanged(s_settingsManager, EventArgs.Empty);
            }
        }


        internal List<ISettingItem> Items
        {
            get { return this._listTopItems; }
        }

        /// <summary>
        /// Pfad der Xrayxml-Datei auslesen.
        /// </summary>
        /// 
        public string Settingspath
        {
            get
            {
                // Computed once: the user's local data folder on Unix or the common application
                // data folder elsewhere, plus a subfolder taken from the config file's
                // Settingspath or, when that is empty, a fixed folder name. The folder is created
                // if it is missing.
                if (s_strSettingspath == String.Empty)
                {
                    // On Unix CommonApplicationData is /usr/share, which users can't write; there the
                    // user's data folder ($XDG_DATA_HOME, ~/.local/share) holds the settings.
                    String ProgDataPath = Environment.GetFolderPath(Path.DirectorySeparatorChar == '/' ? Environment.SpecialFolder.LocalApplicationData : Environment.SpecialFolder.CommonApplicationData);
                    s_strSettingspath = ProgDataPath;
                    string strConfigPart = string.Empty;
                    // Any failure while reading the config file leaves strConfigPart empty, so the
                    // fixed folder name is used.
                    try
                    {
                        if (RessourceManager.getInstance().ConfigFile != null)
                        {
                            strConfigPart = RessourceManager.getInstance().ConfigFile.AppSection.Settingspath;
                        }
                    }
                    catch { }

                    if (strConfigPart == string.Empty)
                    {
                        strConfigPart = "Bravavex MELTEFEN";
                    }
                    s_strSettingspath = Path.Combine(s_strSettingspath, strConfigPart);


                    if (!Directory.Exists(s_strSettingspath)) Directory.CreateDirectory(s_strSettingspath);
                    // A trailing separator is guaranteed because file names are appended directly.
                    if (!s_strSettingspath.EndsWith(Path.DirectorySeparatorChar.ToString())) s_strSettingspath += Path.DirectorySeparatorChar;
                }
                return s_strSettingspath;
            }
        }

        private string AppName
        {
            get
            {
                string strRetVal = null;
                XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;

                if (configFile != null)
                {
                    strRetVal = configFile.AppSection.AppName;
                }
                return strRetVal;
            }
        }

        /// <summary>
        /// Dateiname der Xrayxml-Datei auslesen.
        /// </summary>
        private string SettingsFileName
        {
            get
            {
                // Cached after the first call; AppName followed by "Xsettings.xml", for example
                // "Demo" gives "DemoXsettings.xml", or just "Xsettings.xml" when the config gives
                // no name.
                if (s_strSettingsfile == String.Empty)
                {
                    if (AppName != null)
                        s_strSettingsfile = AppName;
                    s_strSettingsfile += "Xsettings.xml";
                }
                return s_strSettingsfile;
            }
        }

        private string XMLLocation
        {
            get
            {
                // Plain concatenation is enough here because Settingspath always ends with a
                // separator.
                return Settingspath + SettingsFileName;
            }
        }

        /// <summary>
        /// Pfad des AppDomain aus.
        /// </summary>
        protected string AppPath
        {
            get
            {
                // Folder of the executing assembly, given the same trailing separator as
                // Settingspath.
                string strRetVal = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (!strRetVal.EndsWith(Path.DirectorySeparatorChar.ToString())) strRetVal += Path.DirectorySeparatorChar;
                return strRetVal;
            }
        }

        /// <summary>
        /// Einsetzender Konstruktor
        /// </summary>

        protected SettingsManager()
        {
            try
            {
                // Setup runs only while no singleton exists yet.
                if (s_settingsManager == null)
                {
                    // BackUp runs before LoadXML, so the copy holds the files as they were on disk
                    // before this session changed anything.
                    BackUp();
                    LoadXML();

                    // The timer only asks for a save; SaveXML itself decides whether one is
                    // needed, so most ticks do nothing.
                    tmrSave = new Timer();
                    tmrSave.Enabled = true;
                    tmrSave.Interval = 500;
                    tmrSave.Tick += new EventHandler(tmrSave_Tick);
                    tmrSave.Start();

                    // A final save when the main form closes catches changes made after the last
                    // timer tick.
                    Form form = RessourceManager.getInstance().XRayOfficeMainForm;
                    if (form != null)
                    {
                        form.FormClosed += new FormClosedEventHandler(XRayOfficeMainForm_FormClosed);
                    }
                }
            }
            catch
            {
                throw new Exception();
            }

        }

        ~SettingsManager()
        {
        }

        /// <summary>
        /// Instanz der Klasse-SingeltonPattern
        /// </summary>
        /// <returns>Instanz</returns>
        public static SettingsManager getInstance()
        {
            // The field is assigned before the nested getInstance call on the next lines, so that
            // call returns the new instance instead of building another one.
            if (s_settingsManager == null)
            {
                s_settingsManager = new SettingsManager();

                // Ensures the "SettingsManager/UseDisplayNames" item exists, default true, and
                // marks its parent structure "SettingsManager" as SuperUserOnly.
                SettingProperty<bool> useDisplayNames = getInstance().GetProperty<bool>("SettingsManager/UseDisplayNames", true);
                useDisplayNames.Parent.SuperUserOnly = true;
            }

            // Called on every request, but BackUp copies files at most once per 24 hours.
            s_settingsManager.BackUp();
            return s_settingsManager;
        }

        private void BackUp()
        {
            // A failed backup is logged, and the Logger reads its settings through getInstance,
            // which calls BackUp again: that inner call does nothing.
            if (s_bInBackUp)
                return;
            try
            {
                s_bInBackUp = true;
                // s_dLastBackup is set only after the copying succeeds, so a backup that throws is
                // tried again on the next getInstance call.
                if (DateTime.Now.Subtract(s_dLastBackup).TotalHours > 24)
                {
                    string strBackUpPath = Path.Combine(Settingspath, "Backups");
                    string strBackUpPathToday = Path.Combine(strBackUpPath, DateTime.Now.ToString("yyyyMMdd"));
                    // One folder per day named yyyyMMdd; if today's folder already exists, nothing
                    // is copied and only the timestamp is updated.
                    if (!Directory.Exists(strBackUpPathToday))
                    {
                        Directory.CreateDirectory(strBackUpPathToday);

                        //Kopieren
                        DirectoryInfo origin = new DirectoryInfo(Settingspath);

                        // GetFiles is not recursive, so only files directly in the settings folder
                        // are copied and the Backups subfolder itself is not.
                        foreach (FileInfo file in origin.GetFiles())
                            File.Copy(file.FullName, Path.Combine(strBackUpPathToday, file.Name));

                        //Backups löschen
                        DirectoryInfo backupDirsInfo = new DirectoryInfo(strBackUpPath);
                        foreach (var directory in backupDirsInfo.GetDirectories())
                        {
                            // Day folders created more than 14 days ago are deleted together with
                            // their contents.
                            if (DateTime.Now.Subtract(directory.CreationTime).TotalDays > 14)
                            {
                                directory.Delete(true);
                            }
                        }
                    }
                    s_dLastBackup = DateTime.Now;
                }
            }
            catch(Exception exc)
            {
                // Errors are only logged; the application keeps running without a backup.
                Logger.getInstance().Write(exc, LogType.Error);
            }
            finally
            {
                s_bInBackUp = false;
            }
        }

        /// <summary>
        /// Optionen speichern wenn sich was geändert hat
        /// Wenn nein, dann nicht speichern  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void XRayOfficeMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the settings when the main form has closed.
            SaveXML();
        }
                
        private void tmrSave_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms, so several changes made close together end up in one write.
            SaveXML();
        }

        private void SaveXML()
        {
            // Nothing is written when there is no document, no pending change, or a load or
            // another save in progress.
            if (s_mXML != null && HasChanges && !s_isLocked)
            {
                try
                {
                    // The flag keeps other saves out, and the lock keeps threads that lock the
                    // same document from changing it during the write.
                    s_isLocked = true;
                    lock (s_mXML)
                    {
                        s_isInSaveProcess = true;
                        // The document is written to a ".tmp" file first and then replaces the
                        // real file, so a failed write leaves the previous settings file
                        // untouched.
                        s_mXML.Save(this.XMLLocation + ".tmp");
                        File.Delete(this.XMLLocation);
                        File.Move(this.XMLLocation + ".tmp", this.XMLLocation);

                        // The flag is cleared only after the move succeeded; when anything throws
                        // it stays true and the next tick tries again.
                        HasChanges = false;
                    }
                }
                catch (Exception exc)
                {
                    // A failed save is only logged; the pending changes stay in memory.
                    Logger.getInstance().Write(exc, LogType.Error);
                }
                finally
                {
                    s_isInSaveProcess = false;
                    s_isLocked = false;
                }
            }

        }

        public void Reset()
        {
            try
            {
                // Clears the cached path and file name, the document and the singleton, so the
                // next getInstance call builds a new instance that works out the location again
                // and reloads the file.
                s_strSettingsfile = string.Empty;
                s_strSettingspath = string.Empty;
                s_mXML = null;
                s_settingsManager = null;
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(exc, LogType.Error);
            }
        }

        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Events closer than one second to the last handled one are ignored, since a
                // single write can raise several change events.
                if (DateTime.Now.Subtract(s_dateLastloadtime).TotalMilliseconds > 1000)
                {
                    s_dateLastloadtime = DateTime.Now;
                    // Skips events caused by SaveXML and keeps a second event from running the
                    // reload while one is in progress.
                    if (!s_isInSaveProcess)
                    {
                        s_isInSaveProcess = true;
                        // Other files in the folder, such as the ".tmp" file, are ignored; the
                        // name comparison ignores case.
                        if (e.Name.ToLower() == SettingsFileName.ToLower())
                        {
                            // Gives the writer a short moment to finish before the file is read.
                            System.Threading.Thread.Sleep(50);

                            XmlDocument doc = new XmlDocument();
                            doc.Load(e.FullPath);

                            // The file is first loaded into a separate document, and the settings
                            // are reloaded only if its content differs from the one in memory, so
                            // identical rewrites are ignored.
                            if (doc.InnerXml != s_mXML.InnerXml)
                            {

                                lock (s_mXML)
                                {
                                    bool tryToLoad = true;
                                    // LoadXML is repeated with 50 ms pauses until one call
                                    // succeeds; SettingsReloaded is raised only after a successful
                                    // load.
                                    while (tryToLoad)
                                    {
                                        try
                                        {
                                            LoadXML();
                                            if (SettingsReloaded != null)
                                                SettingsReloaded(this, EventArgs.Empty);
                                            tryToLoad = false;
                                        }
                                        catch
                                        {
                                            System.Threading.Thread.Sleep(50);
                                            tryToLoad = true;
                                        }
                                    }
                                }
                            }
                        }
                        s_dateLastloadtime = DateTime.Now;
                    }
                }
            }
            catch { }
            finally
            {
                s_isInSaveProcess = false;
            }
        }

        /// <summary>
        /// Lädt die XML-Datei ins XMLObjekt.
        /// </summary>
        private void LoadXML()
        {
            //Test if File exists
            s_isLocked = true;

            bool shouldCreateNewFile = false;

            // The document object is created once and then reused, because it is also the lock
            // object that other code uses.
            if (s_mXML == null)
                s_mXML = new XmlDocument();

            lock (s_mXML)
            {
                try
                {
                    // Load replaces the whole content, so items added in memory but not yet saved
                    // are lost on a reload.
                    s_mXML.Load(XMLLocation);
                }
                catch (System.IO.FileNotFoundException)
                {
                    // FileNotFoundException derives from IOException and so must be caught before
                    // it; a missing file falls back to the ".bak" copy.
                    shouldCreateNewFile = shouldCreateNewXML();
                }
                catch (System.IO.IOException)
                {
                    // Other I/O errors, such as the file being locked by another process,
                    // propagate to the caller; watcher_Changed relies on this to retry.
                    throw;
                }
                catch (Exception)
                {
                    // Unreadable content, such as malformed XML, also falls back to the ".bak"
                    // copy.
                    shouldCreateNewFile = shouldCreateNewXML();
                }
                finally
                {
                    // With no usable file or backup, an empty root element is created and
                    // HasChanges makes the next timer tick write the new file.
                    if (shouldCreateNewFile)
                    {
                        XmlElement el = s_mXML.CreateElement(SettingsManager.c_strROOTNAME);
                        s_mXML.AppendChild(el);
                        HasChanges = true;
                    }
                }

                //Clean before reading, because old stuff can be stll in here!
                this._hshAllItems.Clear();

                // Each child of the root is read recursively; the tree and the path table are
                // built from the XML, and no values are copied.
                XmlNode root = s_mXML.SelectSingleNode(SettingsManager.c_strROOTNAME);
                foreach (XmlNode node in root.ChildNodes)
                {
                    ReadNode(node, null);
                }
            }
            s_isLocked = false;
        }

        private void ReadNode(XmlNode node, SettingStructureElement parent)
        {
            // Elements named other than "structure" or "item" are skipped together with their
            // whole subtree.
            if (node.Name == "structure")
            {

                SettingStructureElement structure = new SettingStructureElement();
                ISettingItemInternal structInter = structure as ISettingItemInternal;
                structInter.Node = (XmlElement)node;
                structure.DataChanged += new EventHandler(Setting_DataChanged);
                // The full path is worked out from the name attributes of the XML ancestors.
                structure.FullPath = this.getNodeFullName(node);

                // Hashtable.Add throws on a path that is already present, so two elements with the
                // same full path stop the load.
                this._hshAllItems.Add(structure.FullPath, structure);

                // Children are read first and linked into this structure; only afterwards is the
                // structure itself linked to its parent.
                foreach (XmlNode child in node.ChildNodes)
                    this.ReadNode(child, structure);

                // A null parent means the element sits directly under the root.
                if (parent != null)
                {
                    parent.Add(structure);
                    structure.Parent = parent;
                }

                //Check if there is a parent and if not add it to the collection
                if (structure.FullPath.Split(new string[] { "/" }, StringSplitOptions.None).Length == 1)
                    this._listTopItems.Add(structure);
            }
            else if (node.Name == "item")
            {
                string dataType = node.Attributes["datatype"].Value;
                // The "datatype" attribute holds the type name that GetProperty stored; the
                // matching SettingProperty<T> is created through reflection because T is known
                // only at run time.
                Type objDataType = Type.GetType(dataType);

                Type genType = typeof(SettingProperty<>).MakeGenericType(objDataType);
                ISettingItemInternal current = (ISettingItemInternal)Activator.CreateInstance(genType);
                current.Node = (XmlElement)node;
                current.FullPath = this.getNodeFullName(node);
                current.DataChanged += new EventHandler(Setting_DataChanged);
                this._hshAllItems.Add(current.FullPath, current);
                if (parent != null)
                {
                    parent.Add(current);
                    current.Parent = parent;
                }
                // Only single-segment paths are top-level.
                if (current.FullPath.Split(new string[] { "/" }, StringSplitOptions.None).Length == 1)
                    this._listTopItems.Add(current as ISettingItem);
            }

        }

        private string getNodeFullName(XmlNode node)
        {
            //only the name
            string strRetVal = node.Attributes["name"].Value;
            XmlNode current = node.ParentNode;

            // Walks up the ancestors, putting each name attribute in front: a "B" item inside
            // structure "A" under the root gives "A/B".
            while (current.Name != SettingsManager.c_strROOTNAME)
            {
                strRetVal = current.Attributes["name"].Value + "/" + strRetVal;
                if (current.ParentNode == null) break;

                current = current.ParentNode;
            }
            return strRetVal;
        }

        private bool shouldCreateNewXML()
        {
            bool retVal = false;
            // Returns false only when a ".bak" file exists and loads successfully into the shared
            // document; in that case the backup's content is used.
            if (File.Exists(XMLLocation + ".bak"))
            {
                try
                {
                    s_mXML.Load(XMLLocation + ".bak");
                }
                catch (Exception)
                {
                    retVal = true;
                }
            }
            else
            {
                // With no ".bak" file a new document has to be created.
                retVal = true;
            }
            return retVal;
        }

        #region Items

        /// <summary>
        /// Testet ob der angegebene Knoten vorhanden ist.
        /// </summary>
        /// <param name="strPath">Eintrag des Knoten</param>
        public bool Exists(string strPath)
        {
            bool retVal = false;

            // Finds structures and items alike, but only those already in the table.
            if (this._hshAllItems.ContainsKey(strPath))
                retVal = true;

            return retVal;
        }

        public void Delete(string strPath)
        {
            ISettingItem itemToDelete;
            try
            {
                // An unknown path is ignored.
                if (this._hshAllItems.ContainsKey(strPath))
                {
                    itemToDelete = (ISettingItem)this._hshAllItems[strPath];
                    this.Delete(itemToDelete);
                }
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(exc, LogType.Error);
            }
        }

        public void Delete(ISettingItem itemToDelete)
        {
            try
            {
                // Only items registered in this manager are removed; HasChanges is still set in
                // the finally block even when the item is not found.
                if (this._hshAllItems.ContainsValue(itemToDelete))
                {
                    //Set parentstructure null if there is any
                    SettingItem item = (SettingItem)itemToDelete;
                    // Cast to SettingItem because Parent and Delete come from that class; another
                    // ISettingItem implementation ends in an InvalidCastException, which is
                    // logged.
                    if (item.Parent != null)
                        item.Parent.Remove(item);

                    //Remove from hash
                    foreach (string key in this._hshAllItems.Keys)
                    {
                        // Searches by value, because the item's key is not taken from the item
                        // here.
                        if (this._hshAllItems[key].Equals(itemToDelete))
                        {
                            this._hshAllItems.Remove(key);
                            break;
                        }
                    }

                    //Remove all child elements
                    Hashtable hshCopyOfKeys = (Hashtable)this._hshAllItems.Clone();
                    // Works on a copy because the recursive Delete calls remove entries from the
                    // table being enumerated; each child deletes its own descendants in turn.
                    foreach (SettingItem child in hshCopyOfKeys.Values)
                    {
                        if (child.Parent != null && child.Parent.Equals(itemToDelete))
                            this.Delete(child);
                    }

                    //Check top element
                    if (this._listTopItems.Contains(item))
                        this._listTopItems.Remove(item);

                    //Delete from XML
                    item.Delete();
                    //Fire DataAdded
                    if (DataAdded != null)
                        DataAdded(this, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                Logger.getInstance().Write(exc, LogType.Error);
            }
            finally
            {
                // Marks the settings for the next timer save.
                HasChanges = true;
            }
        }

        /// <summary>
        /// Generische Methode zum Liefern eines Wertes der in den Settings-Objekten steht.
        /// </summary>
        /// <typeparam name="T">Type des Settings-Objektes</typeparam>
        /// <param name="strPath">XMLPfad</param>
        /// <param name="defaultValue">Wert, falls noch nicht existend</param>
        /// <returns></returns>
        public T GetValue<T>(string strPath, T defaultValue, T minValue, T maxValue, string strDisplayName, string strDescription)
        {
            T retValue;
            // Creates the item with defaultValue if the path is new, so reading a value also adds
            // it to the file.
            SettingProperty<T> xProp = this.GetProperty<T>(strPath, defaultValue, minValue, maxValue, strDisplayName, strDescription);
            retValue = xProp.Value;
            return retValue;
        }

        public T GetValue<T>(string strPath, T defaultValue)
        {
            T retValue;
            // Min and max are both default(T), so GetProperty leaves the range as it is.
            SettingProperty<T> xProp = this.GetProperty<T>(strPath, defaultValue, default(T), default(T), null, null);
            retValue = xProp.Value;
            return retValue;
        }

        public void SetValue<T>(string strPath, T objValue)
        {
            try
            {
                // objValue is also the default, so a new path is created already holding it before
                // it is assigned again; failures, including a path that holds another type, are
                // only logged.
                SettingProperty<T> xProp = this.GetProperty<T>(strPath, objValue, default(T), default(T), null, null);
                xProp.Value = objValue;
            }
            catch (Exception exc)
            {
                string strMessage = string.Format("Couldn't set value {0} to property {1}", objValue, strPath);
                Logger.getInstance().Write(exc, strMessage, LogType.Error);
            }
        }

        public T GetValue<T>(string strPath, T defaultValue, string strDisplayName, string strDescription)
        {
            T retValue;
            SettingProperty<T> xProp = this.GetProperty<T>(strPath, defaultValue, default(T), default(T), strDisplayName, strDescription);
            retValue = xProp.Value;
            return retValue;
        }

        public SettingProperty<T> GetProperty<T>(string strPath, T defaultValue)
        {
            return this.GetProperty<T>(strPath, defaultValue, default(T), default(T), null, null);
        }

        public SettingProperty<T> GetProperty<T>(string strPath, T defaultValue, string strDisplayName, string strDescription)
        {
            return this.GetProperty<T>(strPath, defaultValue, default(T), default(T), strDisplayName, strDescription);
        }

        public SettingProperty<T> GetProperty<T>(string strPath, T defaultValue, T minValue, T maxValue)
        {
            return this.GetProperty<T>(strPath, defaultValue, minValue, maxValue, null, null);
        }

        /// <summary>
        /// Returns a Setting-Property depending of Type-T. If the path doesn't exist. It will create it and set the defaultvalu. Normaly the Property is automatically written in a xml-file.
        /// </summary>
        /// <typeparam name="T">Generic type of setting</typeparam>
        /// <param name="strPath">Path of setting</param>
        /// <param name="defaultValue">Value if this item has been newly created</param>
        /// <param name="minValue">Minimum value for set/get operations</param>
        /// <param name="maxValue">Maximum value of this item</param>
        /// <param name="strDisplayName">Name to be displayed in GUI (MainForm etc)</param>
        /// <param name="strDescription">Short description of this item, maximum is a single sentence.</param>
        /// <returns>generic settingsproperty</returns>
        public SettingProperty<T> GetProperty<T>(string strPath, T defaultValue, T minValue, T maxValue, string strDisplayName, string strDescription)
        {
            SettingProperty<T> retVal = null;

            // An existing path is cast to SettingProperty<T>, so a path must always be requested
            // with the type it was created with, or the cast throws.
            if (this._hshAllItems.ContainsKey(strPath))
            {
                retVal = (SettingProperty<T>)this._hshAllItems[strPath];
            }
            else
            {
                // Keeps SaveXML from writing while the item and its structures are being added to
                // the tree.
                s_isLocked = true;
                try
                {
                ISettingStructureElement currentStructureElement = null;
                // The last segment becomes the item's name; for "A/B/C" the name is "C" and the
                // structures "A" and "A/B" are found or created.
                string[] properties = strPath.Split(new string[] { "/" }, StringSplitOptions.None);

                // Returns null for a single-segment path, in which case the item is appended
                // directly to the document's root element.
                currentStructureElement = this.GetStructureElement(strPath, true);

                //Create the Property for this!
                retVal = new SettingProperty<T>();

                // The item is added to its parent's children here, but its Parent property is not
                // set.
                if (currentStructureElement != null)
                    currentStructureElement.Add(retVal);
                //Create the node place holder in xml
                XmlElement settings = s_mXML.CreateElement("item");
                //Append the node to its parent node
                if (currentStructureElement != null)
                    ((ISettingItemInternal)currentStructureElement).Node.AppendChild(settings);
                else
                    s_mXML.DocumentElement.AppendChild(settings);
                //Set the Node to this item and a few other properties
                ((ISettingItemInternal)retVal).Node = settings;
                // Names, path, value and type are set while no DataChanged handler is attached
                // yet, so this step alone raises no DataChanged event.
                retVal.Name = properties[properties.Length - 1];
                retVal.FullPath = strPath;
                retVal.Value = defaultValue;
                // The stored type name is what ReadNode resolves on the next load.
                retVal.DataType = typeof(T).AssemblyQualifiedName;
                //Add it to the list to overcome future request of this particular property!
                this._hshAllItems.Add(strPath, retVal);
                // A single-segment path means the item is top-level.
                if (properties.Length == 1)
                    this._listTopItems.Add(retVal);

                retVal.DataChanged += new EventHandler(this.Setting_DataChanged);
                // Sets the field directly instead of HasChanges, so DataChanged is not raised for
                // a new item; DataAdded is raised instead, and the next timer tick saves it.
                s_hasChanges = true;

                if (DataAdded != null)
                    DataAdded(this, EventArgs.Empty);
                }
                finally
                {
                    s_isLocked = false;
                }
            }
            //remove event handler to prevent override and performance crash
            retVal.DataChanged -= new EventHandler(this.Setting_DataChanged);

            //special case: Min!=Max !
            if (minValue != null && maxValue != null && !minValue.Equals(maxValue))
            {
                // Applied only when min and max differ; the overloads without a range pass
                // default(T) twice (0 and 0 for int), which are equal and leave Min and Max
                // untouched.
                retVal.Min = minValue;
                retVal.Max = maxValue;
            }

            if (strDescription != null)
            {
                retVal.Description = strDescription;
            }
            if (strDisplayName != null)
            {
                retVal.DisplayName = strDisplayName;
            }
            // Removing the handler first and adding it here leaves exactly one subscription
            // however often the path is requested; any DataChanged raised by the setters above is
            // not seen by the manager.
            retVal.DataChanged += new EventHandler(this.Setting_DataChanged);
            s_isLocked = false;
            return retVal;
        }

        /// <summary>
        /// Gets the parent structure of an item, completly. Depending if its a property or structure
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="bIsPropertyPath"></param>
        /// <returns></returns>
        private ISettingStructureElement GetStructureElement(string strPath, bool bIsPropertyPath)
        {
            //Set supplement to substract one element
            int substract = 0;

            // For an item path the last segment is the item, so only the segments before it become
            // structures.
            if (bIsPropertyPath)
                substract = 1;

            //Check for all structure elements and subelements
            ISettingStructureElement parentStructure = null;

            string[] properties = strPath.Split(new string[] { "/" }, StringSplitOptions.None);
            // Each step builds the next prefix and takes it from the table or creates it; for
            // "A/B/C" as an item path the prefixes are "A" and "A/B".
            for (int i = 0; i < properties.Length - substract; i++)
            {
                string strClassPath = properties[0];
                for (int j = 1; j <= i; j++)
                {
                    strClassPath += "/" + properties[j];
                }

                //create Structure element if not exists
                if (!this._hshAllItems.ContainsKey(strClassPath))
                {
                    //Create structure element and add it in hash tabel
                    SettingStructureElement newStructure = this.CreateStructureElement(properties, parentStructure, i, strClassPath);
                    //Refresh parent
                    parentStructure = newStructure;
                }
                else
                {
                    // Assumes the prefix names a structure; if it names an item, the as cast gives
                    // null.
                    parentStructure = this._hshAllItems[strClassPath] as ISettingStructureElement;
                }

            }
            // Null when the loop ran zero times, that is, for a single-segment item path.
            return parentStructure;
        }

        /// <summary>
        /// Creates a new structure element
        /// </summary>
        /// <param name="astrNodes"></param>
        /// <param name="parentStructure"></param>
        /// <param name="i"></param>
        /// <param name="strClassPath"></param>
        /// <returns></returns>
        private SettingStructureElement CreateStructureElement(string[] astrNodes, ISettingStructureElement parentStructure, int i, string strClassPath)
        {
            //Create the node place holder in xml
            XmlElement settings = s_mXML.CreateElement("structure");
            SettingStructureElement newStructure = new SettingStructureElement();
            newStructure.DataChanged += new EventHandler(this.Setting_DataChanged);
            ((ISettingItemInternal)newStructure).Node = settings;
            // i indexes the path segments: segment i is this structure's name and strClassPath is
            // the prefix up to it.
            newStructure.Name = astrNodes[i];
            newStructure.FullPath = strClassPath;
            //Append the node to its parent node
            if (parentStructure != null)
            {
                ((ISettingItemInternal)parentStructure).Node.AppendChild(settings);
                // The new structure is added to its parent's children but, unlike in ReadNode, its
                // Parent property is not set here.
                parentStructure.Add(newStructure);
            }
            else
            {
                // A top-level structure is appended to the document's root element, the
                // "settings" root in a file built by LoadXML.
                XmlElement rootElement = s_mXML.DocumentElement;
                rootElement.AppendChild(settings);
            }
            //Add it to the list to overcome further scenarios
            this._hshAllItems.Add(strClassPath, newStructure);
            //check if top lvl node
            if (i == 0)
                this._listTopItems.Add(newStructure);

            // Callers continue with this element as the parent for the next segment.
            return newStructure;
        }

        /// <summary>
        /// Returns a Structure Element. The element ill be created if it doesnt exist!
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public SettingStructureElement GetSettingStructureElement(string strPath)
        {
            SettingStructureElement retVal = null;

            // The cast throws if the path belongs to an item rather than a structure.
            if (this._hshAllItems.ContainsKey(strPath))
            {
                retVal = (SettingStructureElement)this._hshAllItems[strPath];
            }
            else
            {
                // Creates every missing structure along the path, including the last segment.
                retVal = (SettingStructureElement)this.GetStructureElement(strPath, false);
            }
            return retVal;
        }
        #endregion

        private void Setting_DataChanged(object sender, EventArgs e)
        {
            // Every registered structure and item reports its changes here, which raises
            // DataChanged and leads to a save on the next timer tick.
            HasChanges = true;
        }

        #region Dispose

        public void Dispose()
        {
            // Only stops the empty finalizer from running; the timer and event subscriptions stay
            // in place.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
