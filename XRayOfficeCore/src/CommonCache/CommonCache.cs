using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using XRayOfficeCore.Properties;

namespace XRayOfficeCore.CommonCache {
    /// <summary>
    /// Provides an interface for internal managing of COM Objects
    /// and generic Records
    ///
    /// this is a singleton class
    /// </summary>
    public class CommonCache : Hashtable {
        //stores the sigeltone-instance of the CommonCache
        private static CommonCache s_commonCache;
        //Dictionary wich stores the settings for an object
        private Dictionary<object, Dictionary<string, string>> _dictSettings;

        /// <summary>
        /// Initialises the cache
        /// </summary>
        protected CommonCache() {
            _dictSettings = new Dictionary<object, Dictionary<string, string>>();
        }

        /// <summary>
        /// Exposes the live settings dictionary, so callers can modify it directly.
        /// </summary>
        public Dictionary<object, Dictionary<string, string>> Settings {
            get { return _dictSettings; }
        }

        /// <summary>
        /// Returns the CommonCache-Instance
        ///
        /// it ensures only one instance of the CommonCache
        /// </summary>
        public static CommonCache getInstance() {
            // Lazy creation without locking; two threads calling this at the same time can each
            // create an instance.
            if (s_commonCache == null) {
                s_commonCache = new CommonCache();
            }
            return s_commonCache;
        }

        /// <summary>
        /// Creates an COM-Object and returns its instance
        /// </summary>
        /// <param name="strProgID">The ProgID you want to create</param>
        /// <returns>Instance of the COM-Object</returns>
        public static object CreateCOMObject(string strProgID) {
            //check if prog id is defined
            if (strProgID == string.Empty) {
                // Empty ProgID shows a message and returns null instead of throwing; a null ProgID
                // skips this check and fails in GetTypeFromProgID.
                MessageBox.Show(Properties.Resources.CannotCreateCOMObjectFromEmptyProgID);
                return default(object);
            }
            //create comobject
            object objCom = Activator.CreateInstance(Type.GetTypeFromProgID(strProgID));
            return objCom;
        }

        /// <summary>
        /// Creates a COM-Object on a remote server and returns its instance
        /// </summary>
        /// <param name="strProgID">The ProgID you want to create</param>
        /// <param name="strServer">The remote server you want to look for the com object</param>
        /// <returns>Instance of the com object</returns>
        public static object CreateCOMObject(string strProgID, string strServer) {
            object objCom = default(object);
            Type type = null;
            try {
                //check if prog id is defined
                if (strProgID == string.Empty) {
                    throw new Exception(
                        Properties.Resources.CannotCreateCOMObjectFromEmptyProgID);
                }

                //check if server is defined
                if (strServer == string.Empty) {
                    // An empty server name means local creation; a null server reaches the remote
                    // overload.
                    type = Type.GetTypeFromProgID(strProgID);
                } else {
                    type = Type.GetTypeFromProgID(strProgID, strServer);
                }

                // Unregistered ProgIDs yield a null type, reported here with a resource message
                // instead of an ArgumentNullException from CreateInstance.
                if (type == null) {
                    throw new Exception(Properties.Resources.TypeCouldNotBeLoaded);
                }

                //create instance of com object
                objCom = Activator.CreateInstance(type);
            } catch (Exception) {
                throw;
            }

            return objCom;
        }

        /// <summary>
        /// Creates an instance of a .net class
        /// </summary>
        /// <param name="strAssemblyFile">The filename of the assembly
        /// containing the class</param>
        /// <param name="strClassName">The classname you want to instanciate</param>
        /// <returns>The instance</returns>
        public static object CreateNetObject(string strAssemblyFile,
            string strClassName) {
            // Only empty strings are rejected; null arguments pass this check.
            if (strAssemblyFile == string.Empty || strClassName == string.Empty) {
                throw new Exception(
                    Properties.Resources.CannotCreateNetObjectFromEmptyAssemblyName);
            }

            object obj = null;
            string strMessage = string.Empty;
            Assembly assembly = null;

            //try to load assembly from given file
            try {
                // The file name is resolved to a full path first because Assembly.LoadFile
                // requires an absolute path.
                string strFilePath = RessourceManager.GetFullFilePath(strAssemblyFile);
                strMessage = string.Format(Properties.Resources.CanNotLoadAssemby, strFilePath);
                // LoadFile loads the file into its own context, so the same assembly loaded by
                // another path yields distinct, incompatible types.
                assembly = Assembly.LoadFile(strFilePath);
            } catch (Exception) {
                throw;
            }

            //create and return instance
            try {
                // Returns null when no class of that name exists in the assembly; the name must be
                // namespace-qualified.
                obj = assembly.CreateInstance(strClassName);
            } catch (Exception) {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// searches for objects of a given type
        /// and return a list of the objects with its
        /// associated key
        /// </summary>
        /// <param name="strTypeName">the type to look for</param>
        /// <returns>list with objects of the searched type</returns>
        public Hashtable GetObjectsByType(string strTypeName) {
            Hashtable hasResult = new Hashtable();
            // Enumerates the cache itself; adding or removing entries on this instance while the
            // loop runs makes the Hashtable enumerator throw.
            foreach (DictionaryEntry hEntry in this) {
                if (hEntry.Value != null) {
                    // Compares against Type.ToString(), the namespace-qualified name without
                    // assembly, so "System.String" matches but "String" does not; subclasses never
                    // match. A loaded assembly's runtime type is RuntimeAssembly, so assemblies match
                    // "System.Reflection.Assembly" through the is-check.
                    if (hEntry.Value.GetType().ToString() == strTypeName ||
                        (hEntry.Value is System.Reflection.Assembly && strTypeName == typeof(System.Reflection.Assembly).ToString())) {
                        hasResult.Add(hEntry.Key, hEntry.Value);
                    }
                }
            }
            return hasResult;
        }

        /// <summary>
        /// searches for objects of a given type
        /// and return a list of the objects with its
        /// associated key
        /// </summary>
        /// <param name="typeInfo_">the type to look for</param>
        /// <returns>list with objects of the searched type</returns>
        public Hashtable GetObjectsByType(Type typeInfo_) {
            Hashtable hasResult = new Hashtable();
            foreach (DictionaryEntry hEntry in this) {
                // Exact type equality: instances of derived types are not returned, unlike an
                // IsInstanceOfType check.
                if (hEntry.Value != null && hEntry.Value.GetType() == typeInfo_) {
                    hasResult.Add(hEntry.Key, hEntry.Value);
                }
            }
            return hasResult;
        }

        /// <summary>
        /// searches for objects of a given type
        /// and return a list of the objects with its
        /// associated key
        /// </summary>
        /// <param name="strInterfacename">the type to look for</param>
        /// <returns>list with objects of the searched type</returns>
        public Hashtable GetObjectsByInterface(string strInterfacename) {
            Hashtable hasResult = new Hashtable();
            foreach (DictionaryEntry pair in this) {
                // GetInterface matches by interface name and throws AmbiguousMatchException if the
                // type implements two interfaces with that same name.
                if (pair.Value != null && pair.Value.GetType().GetInterface(strInterfacename) != null) {
                    hasResult.Add(pair.Key, pair.Value);
                }
            }
            return hasResult;
        }

        /// <summary>
        /// Associates a dictionary with an object in the cache.
        /// You can then store any setettings in these dictionaries.
        /// </summary>
        /// <param name="objKey">The object you want the dictionary
        /// to be associated with</param>
        /// <param name="dictSettings">The dictionary you want to store with the object</param>
        public void SetObjectSettings(object objKey,
            Dictionary<string, string> dictSettings) {
            // Dictionary.Add throws ArgumentException if the object already has settings and
            // ArgumentNullException for a null key; settings are not replaced.
            _dictSettings.Add(objKey, dictSettings);
        }

        /// <summary>
        /// Get the settings an object has stored in theire associated
        /// dictionary.
        /// </summary>
        /// <param name="objKey">The object who's settings you want
        /// to retrieve</param>
        /// <returns>An associated dictionary or nothing if none
        /// was assigned</returns>
        public Dictionary<string, string> GetObjectSettings(object objKey) {
            // Keys are compared with the object's Equals/GetHashCode, so an equal but distinct
            // object finds the same settings.
            if (!_dictSettings.ContainsKey(objKey)) {
                return null;
            }

            return _dictSettings[objKey];
        }

        /// <summary>
        /// clears the cache
        /// </summary>
        public override void Clear() {
            // Settings are cleared together with the entries so no settings outlive their cached
            // object.
            base.Clear();
            _dictSettings.Clear();
            //make garbage collection to force objects to be destroyed
            GC.Collect();
        }
    }
}
