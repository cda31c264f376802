/*
 * Keeps one application-wide XML settings document in memory and serves typed reads and writes on
 * it, keyed by a category path and a value name. The document is loaded from a file under the
 * per-machine data folder, or the per-user data folder on Unix. Reads that find no entry write the
 * caller's default back into the document, and every write raises the shared change flag. A
 * half-second UI timer and the main form's closing both save the document when that flag is set,
 * and a file watcher reloads it when the file changes on disk, then raises SettingsReloaded. All
 * state is static, so every instance shares one document, and most access to it is serialized by
 * locking that document object.
 */
namespace XRayOfficeCore.Configuration
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Collections.Generic;

    /// <summary>
    /// The constructor is protected, so outside code obtains the object through getInstance or a
    /// derived class; because all fields are static, derived instances work on the same document.
    /// </summary>
    public class SettingsController
    {
        /// <summary>
        /// Resolves the folder of the executing assembly's file, for example C:\App\Core.dll gives
        /// C:\App\.
        /// </summary>
        protected string AppPath
        {
            get
            {
                string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Always ends in a separator so callers can append file names directly.
                if (!directoryName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    directoryName += Path.DirectorySeparatorChar;
                }
                return directoryName;
            }
        }

        /// <summary>
        /// Returns null when RessourceManager holds no config file, which SettingsFileName treats
        /// as having no prefix.
        /// </summary>
        private string AppName
        {
            get
            {
                XRayOfficeCore.Configuration.XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;
                if (configFile != null)
                {
                    return configFile.AppSection.AppName;
                }
                else
                {
                    return null;
                }
            }
        }

        private string SettingsFileName
        {
            get
            {
                // An empty string means the name has not been computed yet; Reset empties it so
                // the next access rebuilds it. With an AppName of Viewer the result is
                // Viewersettings.xml, and with no config file it is settings.xml.
                if (s_strSettingsfile == string.Empty)
                {
                    if (AppName != null)
                    {
                        s_strSettingsfile = AppName;
                    }
                    s_strSettingsfile += "settings.xml";
                }
                return s_strSettingsfile;
            }
        }

        public string Settingspath
        {
            get
            {
                // Computed once and cached in a static field until Reset empties it.
                if (s_strSettingspath == string.Empty)
                {
                    // On Unix CommonApplicationData is /usr/share, which users can't write; there the
                    // user's data folder ($XDG_DATA_HOME, ~/.local/share) holds the settings.
                    s_strSettingspath = Environment.GetFolderPath(Path.DirectorySeparatorChar == '/' ? Environment.SpecialFolder.LocalApplicationData : Environment.SpecialFolder.CommonApplicationData);
                    string strPath = string.Empty;
                    // Errors while reading the configured folder are swallowed, so a missing or
                    // broken config section falls back to the default folder name below.
                    try
                    {
                        if (RessourceManager.getInstance().ConfigFile != null)
                        {
                            strPath = RessourceManager.getInstance().ConfigFile.AppSection.Settingspath;
                        }
                    }
                    catch { }
                    // An empty configured value also falls back to the default folder name.
                    if (strPath == string.Empty)
                    {
                        strPath = @"Example Imaging Lab";
                    }
                    s_strSettingspath = Path.Combine(s_strSettingspath, strPath);
                    // The folder is created on first access, so the FileSystemWatcher constructor
                    // and later saves have an existing directory.
                    if (!Directory.Exists(s_strSettingspath))
                    {
                        Directory.CreateDirectory(s_strSettingspath);
                    }
                    // The trailing separator lets XMLLocation append the file name by plain
                    // concatenation.
                    if (!s_strSettingspath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        s_strSettingspath += Path.DirectorySeparatorChar;
                    }
                }
                return s_strSettingspath;
            }
        }

        private string XMLLocation
        {
            get
            {
                // Both parts are cached, so this only concatenates, for example the folder path
                // ending in Example Imaging Lab plus settings.xml.
                return Settingspath + SettingsFileName;
            }
        }

        protected SettingsController()
        {
            try
            {
                // The static watcher field makes this setup run once per process, even when
                // several instances are constructed, until Reset clears the field.
                if (fswWatcher == null)
                {
                    // The document is loaded before the watcher and timer exist, so their handlers
                    // never see a null document after construction.
                    loadXML();
                    // The watcher covers the whole folder; watcher_Changed filters the events down
                    // to the settings file by name.
                    fswWatcher = new FileSystemWatcher(Settingspath);
                    fswWatcher.Changed += new FileSystemEventHandler(watcher_Changed);
                    fswWatcher.EnableRaisingEvents = true;
                    // A Windows Forms timer raises Tick on the thread that created it through its
                    // message loop, so saves run on that thread at most about every 500 ms.
                    tmrSave = new System.Windows.Forms.Timer();
                    tmrSave.Enabled = true;
                    tmrSave.Interval = 500;
                    tmrSave.Tick += new EventHandler(tmrSave_Tick);
                    tmrSave.Start();
                    // Without a main form there is no save on closing, and only the timer persists
                    // changes.
                    Form frmXrayOfficeMainform = RessourceManager.getInstance().XRayOfficeMainForm;
                    if (frmXrayOfficeMainform != null)
                    {
                        frmXrayOfficeMainform.FormClosed += new FormClosedEventHandler(XRayOfficeMainForm_FormClosed);
                    }
                }
            }
            catch
            {
                // Any setup failure surfaces as this single exception, carrying a resource
                // message.
                throw new Exception(Properties.Resources.SettingsControllerInitFailed);
            }
        }

        ~SettingsController()
        {
        }

        /// <summary>
        /// Only removes this object from the finalizer queue; the static watcher, timer and
        /// document are left as they are.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raised from watcher_Changed after a successful reload; FileSystemWatcher calls that
        /// handler on a thread-pool thread, so subscribers run there too.
        /// </summary>
        public static event EventHandler SettingsReloaded;

        /// <summary>
        /// After Reset clears both this field and the watcher field, the next call runs the full
        /// setup again: it recomputes the paths, reloads the file and creates a new watcher and
        /// timer.
        /// </summary>
        public static SettingsController getInstance()
        {
            if (s_settingsController == null)
            {
                s_settingsController = new SettingsController();
            }
            return s_settingsController;
        }

        /// This method is called when the XRayOfficeMainForm form is closed. It saves the Settings.xml.
        private void XRayOfficeMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists changes made since the last timer tick before the application exits.
            SaveXML();
        }

        /// Event handler for the timer event. It saves the Settings.xml if there are changes and no other saving
        /// process is in progress.
        private void tmrSave_Tick(object sender, EventArgs e)
        {
            SaveXML();
        }

        /// Actual process of saving the Settings.xml file. 
        private void SaveXML()
        {
            // Saves only when a document exists, something has changed and no other save is
            // running; s_isLocked stops a reentrant call, while the document lock holds writers
            // off during the write.
            if ((s_mXML != null) && (HasChanges) && (!s_isLocked))
            {
                try
                {
                    s_isLocked = true;
                    lock (s_mXML)
                    {
                        // Marks the save so watcher_Changed ignores the Changed events that this
                        // write itself triggers.
                        s_isInSaveProcess = true;
                        s_mXML.Save(XMLLocation);
                        // The flag is cleared only after a successful Save; when Save throws, it
                        // stays set and the next tick tries again.
                        HasChanges = false;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than thrown, because the callers are the timer and
                    // the form-closing handler.
                    Logger.getInstance().Write(ex, LogType.Error);
                }
                finally
                {
                    s_isInSaveProcess = false;
                    s_isLocked = false;
                }
            }
        }

        /// This method is called from outside, if the Settings.xml has changed from outside. 
        public void Reset()
        {
            try
            {
                // Emptying the cached name and path makes them recompute from the current config
                // on the next getInstance.
                s_strSettingsfile = string.Empty;
                s_strSettingspath = string.Empty;
                s_mXML = null;
                fswWatcher = null;
                s_settingsController = null;
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// Eventhandler that is called, if the Settings.xml has changed from outside. Changes within 1000 milliseconds
        /// of the last load and changes during a saving process are ignored. If the Settings.xml has physically changed,
        /// it is tried to reload it. After loading the file successfully, the Settingsreloaded event is triggered.
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                // FileSystemWatcher often reports one write as several Changed events; only the
                // first within one second is handled. For example, events at 0, 20 and 40 ms lead
                // to a single reload. Because the timestamp starts at type initialization, changes
                // in the first second are ignored too.
                if (DateTime.Now.Subtract(s_dateLastloadtime).TotalMilliseconds > 1000)
                {
                    s_dateLastloadtime = DateTime.Now;
                    if (!s_isInSaveProcess)
                    {
                        // Marks the handler busy so that overlapping events and a concurrent
                        // SaveXML back off.
                        s_isInSaveProcess = true;
                        // The comparison ignores case, and files other than the settings file in
                        // the watched folder are skipped.
                        if (e.Name.ToLower() == SettingsFileName.ToLower()) 
                        {
                            // Gives the writing process a moment to finish before the file is
                            // read.
                            Thread.Sleep(50);
                            XmlDocument newXML = new XmlDocument();
                            newXML.Load(e.FullPath);
                            // Reloads only when the content differs from memory, for example not
                            // after this process's own save already matched it.
                            if (newXML.InnerXml != s_mXML.InnerXml) 
                            {
                                lock (s_mXML) 
                                {
                                    //Versuche, die SettingsDatei einzulesen
                                    bool lbRepeatLoad = true;
                                    while (lbRepeatLoad)
                                    {
                                        try
                                        {
                                            // Retries every 50 ms until loadXML and the event
                                            // subscribers both complete without an exception; a
                                            // subscriber that throws therefore causes another
                                            // reload and a new raise of the event.
                                            loadXML();
                                            if (SettingsReloaded != null)
                                            {
                                                SettingsReloaded(this, EventArgs.Empty);
                                            }
                                            lbRepeatLoad = false;
                                        }
                                        catch { Thread.Sleep(50); lbRepeatLoad = true; }
                                    }
                                }
                            }
                        }
                        // Restarting the one-second window after handling also suppresses events
                        // that arrive just after a slow reload.
                        s_dateLastloadtime = DateTime.Now;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared on every path, including when the debounce check skipped the work.
                s_isInSaveProcess = false;
            }
        }

        /// Loads the Settings.xml.
        private void loadXML()
        {
            // Loads into the existing document object when there is one, so the object used as the
            // lock stays the same across reloads.
            bool load = false;
            if (s_mXML == null)
            {
                s_mXML = new XmlDocument();
            }
            lock (s_mXML) 
            {
                //Versuche, die SettingsDatei einzulesen
                try
                {
                    // FileNotFoundException derives from IOException and is caught first; any
                    // other IOException, such as the file being locked by its writer, is rethrown,
                    // which makes the watcher's retry loop try again.
                    s_mXML.Load(XMLLocation);
                }
                //die Datei existiert nicht, muss also noch erstellt werden
                //Eine Warnung muss nicht geloggt werden, da das am Anfang normal ist, wenn keine XML-Datei vorhanden ist.
                catch (FileNotFoundException)
                {
                    load = shouldCreateNewXML();
                }
                catch (IOException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // Other failures, such as malformed XML, also fall back to the backup file.
                    load = shouldCreateNewXML();
                }
                //Rootnode erstellen
                if (load)
                {
                    // The root must carry the name used in every query path here; HasChanges makes
                    // the timer write the new file soon.
                    XmlElement settingsNode = s_mXML.CreateElement(_STR_ROOTNAME);
                    s_mXML.AppendChild(settingsNode);
                    HasChanges = true;
                }
            }
        }

        /// <summary>
        /// Returns false only when the .bak file exists and loads into s_mXML. A loaded backup does
        /// not set HasChanges, so the main file is rewritten only after the next change.
        /// </summary>
        private bool shouldCreateNewXML()
        {
            bool shouldCreate = false;
            if (File.Exists(XMLLocation + ".bak"))
            {
                try
                {
                    s_mXML.Load(XMLLocation + ".bak");
                }
                catch (Exception)
                {
                    shouldCreate = true;
                }

            }
            else
            {
                shouldCreate = true;
            }

            return shouldCreate;
        }

        /// Searches for a value in the Settings.xml.
        private string GetValueInternal(string strCategory, string strName, string strComment)
        {
            string strReturnValue;
            lock (s_mXML)
            {
                // For category Display/Colors and name Gamma this selects
                // settings/Display/Colors/Gamma.
                XmlNode node = s_mXML.SelectSingleNode(string.Format("{2}/{0}/{1}", strCategory, strName, _STR_ROOTNAME));
                if (node == null)
                {
                    // getValue catches this exception and writes the default in place of the
                    // missing entry.
                    throw new SettingNotDefinedException(strCategory, strName);
                }
                // A read with a comment can add or update an XML comment, but it does not set
                // HasChanges, so that edit is saved only together with a later change.
                SetComment(node, strComment);
                strReturnValue = node.InnerText;
            }
            return strReturnValue;
        }

        /// <summary>
        /// Returns the category element and creates any missing path segments. For example, with
        /// Display present and Colors absent, Display/Colors finds Display at i = 0, then creates
        /// Colors under it at i = 1 and returns Colors.
        /// </summary>
        protected XmlNode getCategoryNode(string strCategory)
        {
            XmlNode xmlNode;
            try
            {
                lock (s_mXML)
                {
                    xmlNode = s_mXML.SelectSingleNode(@"settings/" + strCategory);

                    if (xmlNode == null)
                    {
                        string[] categoryParts = strCategory.Split(@"/".ToCharArray());
                        // Expects the document's root element to be the settings element, as
                        // loadXML creates it.
                        XmlElement xmlRoot = s_mXML.DocumentElement;
                        for (int i = 0; i < categoryParts.Length; i++)
                        {
                            string basePath = string.Join("/", categoryParts, 0, i + 1);
                            XmlElement xmlNode2 = (XmlElement)s_mXML.SelectSingleNode(@"settings/" + basePath);
                            if (xmlNode2 == null)
                            {
                                xmlNode = s_mXML.CreateElement(categoryParts[i]);
                                xmlRoot.AppendChild(xmlNode);
                                xmlRoot = (XmlElement)xmlNode;
                            }
                            else
                            {
                                xmlRoot = xmlNode2;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return xmlNode;
        }

        protected XmlNode getValueNode(string strName, XmlNode categoryNode)
        {
            // Takes the first child with this name; when there is none, an empty element is
            // appended, so callers always get a node back.
            XmlNode xmlNode = categoryNode.SelectSingleNode(strName);
            lock (s_mXML)
            {
                if (xmlNode == null)
                {
                    xmlNode = s_mXML.CreateElement(strName);
                    categoryNode.AppendChild(xmlNode);
                }
            }
            return xmlNode;
        }

        /// <summary>
        /// The XPath is relative to the root element; an invalid expression is logged as a warning
        /// and null is returned.
        /// </summary>
        public XmlNodeList getNodes(string strXPath)
        {
            XmlNodeList xmlNodes = null;
            try
            {
                lock (s_mXML)
                {
                    xmlNodes = s_mXML.SelectNodes(string.Format("{0}/{1}", _STR_ROOTNAME, strXPath));
                }
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Warn);
            }
            return xmlNodes;
        }

        /// <summary>
        /// A missing entry is written with the default value and the default is returned. Any other
        /// error, such as a name that is not valid XPath, returns the default without writing.
        /// </summary>
        public string getValue(string strCategory, string strName, string strDefaultValue, string strComment)
        {
            string strReturnValue = string.Empty;
            try
            {
                strReturnValue = GetValueInternal(strCategory, strName, strComment);
            }
            catch (SettingNotDefinedException)
            {
                setValue(strCategory, strName, strDefaultValue, strComment);
                strReturnValue = strDefaultValue;
            }
            catch (Exception)
            {
                strReturnValue = strDefaultValue;
            }
            return strReturnValue;
        }

        public string getValue(string strCategory, string strName, string strDefaultValue)
        {
            return getValue(strCategory, strName, strDefaultValue, string.Empty);
        }

        public int getInt(string strCategory, string strName, int nDefaultValue)
        {
            return getInt(strCategory, strName, nDefaultValue, string.Empty);
        }

        public int getInt(string strCategory, string strName, int nDefaultValue, string strComment)
        {
            int nReturn = 0;
            try
            {
                // The default is stored as its string form, for example 42; stored text that is
                // not an integer raises SettingFormatException, and the entry is left unchanged.
                string strValue = getValue(strCategory, strName, nDefaultValue.ToString(), strComment);
                nReturn = Convert.ToInt32(strValue);
            }
            catch (Exception)
            {
                throw new SettingFormatException(strCategory, strName);
            }
            return nReturn;
        }

        public double getDouble(string strCategory, string strName, double dDefaultValue)
        {
            return getDouble(strCategory, strName, dDefaultValue, string.Empty);
        }

        public double getDouble(string strCategory, string strName, double dDefaultValue, string strComment)
        {
            double dReturn = 0;
            try
            {
                string strValue = getValue(strCategory, strName, dDefaultValue.ToString(), strComment);
                dReturn = Convert.ToDouble(strValue);
            }
            catch (Exception)
            {
                throw new SettingFormatException(strCategory, strName);
            }
            return dReturn;
        }

        public float getFloatValue(string strCategory, string strName, Single fDefaultValue)
        {
            return getFloatValue(strCategory, strName, fDefaultValue, string.Empty);
        }

        public float getFloatValue(string strCategory, string strName, Single fDefaultValue, string strComment)
        {
            float fReturn = 0;
            try
            {
                // The same culture-dependent round trip as in getDouble applies to this float
                // value.
                string strValue = getValue(strCategory, strName, fDefaultValue.ToString(), strComment);
                fReturn = Convert.ToSingle(strValue);
            }
            catch (Exception)
            {
                throw new SettingFormatException(strCategory, strName);
            }
            return fReturn;
        }

        public bool getBoolValue(string strCategory, string strName, bool bDefaultValue)
        {
            return getBoolValue(strCategory, strName, bDefaultValue, string.Empty);
        }

        public bool getBoolValue(string strCategory, string strName, bool bDefaultValue, string strComment)
        {
            bool bReturn = false;
            try
            {
                string strValue = getValue(strCategory, strName, bDefaultValue.ToString(), strComment);
                // Convert.ToBoolean accepts True or False in any letter case; other text, such as
                // yes, is overwritten with the default, which is then returned instead of an
                // exception being thrown.
                bReturn = Convert.ToBoolean(strValue);
            }
            catch (Exception)
            {
                setValue(strCategory, strName, bDefaultValue, strComment);
                bReturn = bDefaultValue;
            }
            return bReturn;
        }

        public void setValue(string strCategory, string strName, object objValue)
        {
            setValue(strCategory, strName, objValue, string.Empty);
        }

        /// <summary>
        /// Creates the category and value elements as needed and stores objValue.ToString(); a null
        /// objValue throws here. The lock is reentrant, so the nested locks in the helper methods
        /// do not block.
        /// </summary>
        public void setValue(string strCategory, string strName, object objValue, string strComment)
        {
            lock (s_mXML)
            {
                XmlNode categoryNode = getCategoryNode(strCategory);

                XmlNode xmlNode = getValueNode(strName, categoryNode);
                xmlNode.InnerText = objValue.ToString();

                SetComment(xmlNode, strComment);
            }
            // Setting this flag lets the next timer tick, within about 500 ms, write the file.
            HasChanges = true;
        }

        /// <summary>
        /// The path is relative to the root; when no node matches, nothing happens, and HasChanges
        /// is left unchanged.
        /// </summary>
        public void SetComment(string strPath, string strComment)
        {
            lock (s_mXML)
            {
                XmlNode xmlNode = s_mXML.SelectSingleNode(@"settings/" + strPath);
                if (xmlNode != null)
                {
                    SetComment(xmlNode, strComment);
                }
            }
        }

        private void SetComment(XmlNode node, string strComment)
        {
            try
            {
                // An empty comment leaves any existing comment untouched.
                if (strComment != string.Empty)
                {
                    //Checken, ob bereits vorher/nachher ein passender Kommentar steht
                    XmlNode prevSibling = node.PreviousSibling;
                    // Only the immediately preceding sibling is checked; when it is a comment, it
                    // is treated as this node's comment and rewritten rather than a second one
                    // being added.
                    if (!(prevSibling is XmlComment))
                    {
                        //Kommentar erstellen
                        XmlComment newComment = s_mXML.CreateComment(strComment);
                        //Kommentar vor den Knoten legen
                        node.ParentNode.InsertBefore(newComment, node);
                    }
                    else
                    {
                        //Kommentar aendern
                        if (prevSibling.InnerText != strComment)
                        {
                            prevSibling.InnerText = strComment;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, so a comment failure never fails the read or write that
                // triggered it.
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// <summary>
        /// SetAttribute overwrites attributes with the same key and keeps all others. Unlike
        /// setValue, errors here, including a null dictionary, are logged and not thrown.
        /// </summary>
        public void setAttValues(string strCategory, string strName, object objValue, Dictionary<string, string> dictAttributes)
        {
            try
            {
                lock (s_mXML)
                {
                    XmlNode categoryNode = getCategoryNode(strCategory);
                    XmlElement xmlElement = (XmlElement)getValueNode(strName, categoryNode);
                    xmlElement.InnerText = objValue.ToString();
                    foreach (KeyValuePair<string, string> item in dictAttributes)
                    {
                        XmlAttribute attrib = xmlElement.Attributes[item.Key];
                        xmlElement.SetAttribute(item.Key, item.Value);
                    }
                }
                HasChanges = true;
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// <summary>
        /// Like the overload above, but the element's text is left unchanged.
        /// </summary>
        public void setAttValues(string strCategory, string strName, Dictionary<string, string> dictAttributes)
        {
            try
            {
                lock (s_mXML)
                {
                    XmlNode categoryNode = getCategoryNode(strCategory);
                    XmlElement xmlElement = (XmlElement)getValueNode(strName, categoryNode);
                    foreach (KeyValuePair<string, string> item in dictAttributes)
                    {
                        XmlAttribute attrib = xmlElement.Attributes[item.Key];
                        xmlElement.SetAttribute(item.Key, item.Value);
                    }

                }
                HasChanges = true;
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// <summary>
        /// Targets the element whose name attribute matches, which lets siblings such as Device
        /// name A and Device name B share one element name.
        /// </summary>
        public void setAttValuesByNameAttribute(string strCategory, string strNodeName, string strNameAttribute, Dictionary<string, string> dictAttributes)
        {
            try
            {
                lock (s_mXML)
                {
                    XmlNode categoryNode = getCategoryNode(strCategory);
                    XmlElement xmlElement = (XmlElement)getValueNodeByNameAttribute(strNodeName, categoryNode, strNameAttribute);
                    foreach (KeyValuePair<string, string> item in dictAttributes)
                    {
                        XmlAttribute attrib = xmlElement.Attributes[item.Key];
                        xmlElement.SetAttribute(item.Key, item.Value);
                    }

                }
                HasChanges = true;
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        protected XmlNode getValueNodeByNameAttribute(string strName, XmlNode categoryNode, string strNameAttribute)
        {
            XmlNode xmlNode = null;

            lock (s_mXML)
            {
                // When no element matches, a new one is created with its name attribute already
                // set, so the next call finds it.
                xmlNode = categoryNode.SelectSingleNode(string.Format("{0}[@name='{1}']", strName, strNameAttribute));
                if (xmlNode == null)
                {
                    xmlNode = s_mXML.CreateElement(strName);
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    xmlElement.SetAttribute("name", strNameAttribute);
                    categoryNode.AppendChild(xmlNode);
                }
            }
            return xmlNode;
        }

        /// <summary>
        /// getValueNode creates a missing entry before it is removed, so deleting an absent entry
        /// still creates the category path and sets HasChanges. A comment placed before the removed
        /// element stays in the document.
        /// </summary>
        public void DeleteEntry(string strCategory, string strName)
        {
            try
            {
                lock (s_mXML)
                {
                    XmlNode categoryNode = getCategoryNode(strCategory);
                    XmlNode valueNode = getValueNode(strName, categoryNode);

                    categoryNode.RemoveChild(valueNode);
                }

                HasChanges = true;
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        public void DeleteEntry(string strCategory, string strNodeName, string strAttributeName, string strAttributeValue)
        {
            try
            {
                lock (s_mXML)
                {
                    XmlNode categoryNode = getCategoryNode(strCategory);
                    // Only the first matching element is removed, and HasChanges is set only when
                    // one was found, although the category path is created either way.
                    XmlNode xmlNode = categoryNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", strNodeName, strAttributeName, strAttributeValue));
                    if (xmlNode != null)
                    {
                        categoryNode.RemoveChild(xmlNode);
                        HasChanges = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        /// <summary>
        /// getCategoryNode and the path overload of SetComment spell this name as literal text, so
        /// both must change together with this constant.
        /// </summary>
        protected const string _STR_ROOTNAME = "settings";
        /// <summary>
        /// The single document shared by all instances and also the object every lock statement
        /// uses; Reset sets it to null and loadXML creates a new one.
        /// </summary>
        protected static XmlDocument s_mXML;

        private static SettingsController s_settingsController = null;
        /// <summary>
        /// Time of the last handled watcher event, used for the one-second debounce.
        /// </summary>
        private static DateTime s_dateLastloadtime = DateTime.Now;
        private static FileSystemWatcher fswWatcher;
        /// <summary>
        /// s_isLocked blocks a reentrant SaveXML, and s_hasChanges is the dirty flag exposed
        /// through HasChanges.
        /// </summary>
        private static bool s_isLocked, s_hasChanges;
        private static string s_strSettingspath = string.Empty;
        private static string s_strSettingsfile = string.Empty;
        private static System.Windows.Forms.Timer tmrSave;
        /// <summary>
        /// Set while a save or a watcher reload is running, so each of them can skip work the other
        /// would disturb.
        /// </summary>
        private static bool s_isInSaveProcess;
        /// <summary>
        /// Writers set this flag and SaveXML clears it after a successful write; code outside this
        /// class that sets it to true forces a save on the next tick.
        /// </summary>
        public static bool HasChanges
        {
            get { return SettingsController.s_hasChanges; }
            set { SettingsController.s_hasChanges = value; }
        }
    }
}
