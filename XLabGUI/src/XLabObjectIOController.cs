/*
 * Singleton that keeps the folders for saved detector, X-ray source, phantom and material files,
 * plus four name-to-path dictionaries built from them. CheckDirectories runs the first-start
 * defaults (SetSettingsValues, then FirstInit) while the "FirstInit" setting is false. It then
 * makes sure SavedObjects and its four subfolders exist and fills the dictionaries from files with
 * the matching extensions. The Save methods ask for a name, serialize the current detector, source
 * or phantom under a new PROJECT root and record the path. The Load methods pass a dictionary to a
 * selection dialog. All settings go through SettingsController under "XLabGUI/GUISettings".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using XRayOfficeCore.Configuration;

namespace XLabGUI
{
    public class XLabObjectIOController
    {
        /// <summary>
        /// Created on the first GetInstance call and reused for every later call.
        /// </summary>
        private static XLabObjectIOController m_this;
        /// <summary>
        /// Each dictionary maps a file name without its four-character extension to its full path.
        /// The properties hand out these same dictionary objects, so callers share and can change
        /// them.
        /// </summary>
        private Dictionary<String, String> m_dicXRayFiles;
        private Dictionary<String, String> m_dicDetectorFiles;
        private Dictionary<String, String> m_dicPhantomFiles;
        private Dictionary<String, String> m_dicMaterialFiles;

        /// <summary>
        /// Protected, so outside code has to go through GetInstance.
        /// </summary>
        protected XLabObjectIOController()
        {
            m_dicPhantomFiles  = new Dictionary<string,string>();
            m_dicDetectorFiles = new Dictionary<string,string>();
            m_dicXRayFiles     = new Dictionary<string,string>();
            m_dicMaterialFiles = new Dictionary<string, string>();
        }

        public static XLabObjectIOController GetInstance()
        {
            if (m_this == null)
            {
                m_this = new XLabObjectIOController();
            }
            return m_this;
        }

        public Dictionary<String, String> XRayFiles
        {
            get { return m_dicXRayFiles; }
        }

        public Dictionary<String, String> DetectorFiles
        {
            get { return m_dicDetectorFiles; }
        }

        public Dictionary<String, String> PhantomFiles
        {
            get { return m_dicPhantomFiles; }
        }

        public Dictionary<String, String> MaterialFiles
        {
            get 
            {
                // The constructor already creates this dictionary. This check only recreates it if
                // the field has been set to null.
                if (m_dicMaterialFiles == null)
                {
                    m_dicMaterialFiles = new Dictionary<string, string>();
                }
                return m_dicMaterialFiles; 
            }
        }

        #region private methods

        /// <summary>
        /// first startup of the programm
        /// setting of default values in the settings xml file
        /// starting the dialog where the user can check the settings and save it or not
        /// </summary>
        internal void FirstInit()
        {
            // All default folders are siblings of the startup folder, e.g. startup "C:\App\bin"
            // gives "C:\App\SavedObjects"; GetFullPath collapses the ".." part.
            string strStartPath = Application.StartupPath;
            // The x86 executable is checked first and wins when both exist. If neither exists,
            // XLabPath is left as it was.
            string strPathXLab = Path.GetFullPath(Path.Combine(strStartPath, "..", "ScorpiusXLab"));
            if (File.Exists(Path.Combine(strPathXLab, "Scorpius_XLab_x86_80.exe")) || File.Exists(Path.Combine(strPathXLab, "Scorpius_XLab_x64_80.exe")))
            {
                if (File.Exists(Path.Combine(strPathXLab, "Scorpius_XLab_x86_80.exe")))
                {
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", Path.Combine(strPathXLab, "Scorpius_XLab_x86_80.exe"));
                }
                else
                {
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "XLabPath", Path.Combine(strPathXLab, "Scorpius_XLab_x64_80.exe"));
                }
            }
            // Like the next two paths, this setting is written only when the file or folder
            // already exists.
            string strPathLoggerFile = Path.GetFullPath(Path.Combine(strStartPath, "..", "Loggerfile"));
            if (File.Exists(Path.Combine(strPathLoggerFile, "LoggerConfig.xml")))
            {
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "LoggerPath", Path.Combine(strPathLoggerFile, "LoggerConfig.xml"));
            }
            string strPathEPDL = Path.GetFullPath(Path.Combine(strStartPath, "..", "EPDL97"));
            if (Directory.Exists(strPathEPDL))
            {
               SettingsController.getInstance().setValue("XLabGUI/GUISettings", "EPDLPath", strPathEPDL);
            }

            string strPathTmp = Path.GetFullPath(Path.Combine(strStartPath, "..", "Temporary Files"));
            if (Directory.Exists(strPathTmp))
            {
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "TmpDirectory", strPathTmp);
            }

            // The folder is created and the setting written only when the folder is missing. If it
            // already exists, the stored SavedObjects value is not changed here.
            string strPathSavingObjects = Path.GetFullPath(Path.Combine(strStartPath, "..", "SavedObjects"));
            if (!Directory.Exists(strPathSavingObjects))
            {
                Directory.CreateDirectory(strPathSavingObjects);
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "SavedObjects", strPathSavingObjects);
            }

            // Written on every first start, whether or not the folder exists. This method does not
            // create it.
            string strWorkingDirectory = Path.GetFullPath(Path.Combine(strStartPath, "..", "WorkingDirectory"));
            SettingsController.getInstance().setValue("XLabGUI/GUISettings", "WorkingDirectory", strWorkingDirectory);

            // The FirstInit flag is set only on OK. After a cancel, the next CheckDirectories call
            // runs the first-start steps again.
            SettingsDlg dlg = new SettingsDlg("Please check the setting values");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SettingsController.getInstance().setValue("XLabGUI/GUISettings", "FirstInit", true);
            }
        }

        /// <summary>
        /// Overall check of the directories and creations if needed
        /// </summary>
        internal void CheckDirectories()
        {
            // One handler covers every step below, so the first exception silently ends the rest
            // of the setup and scanning. Dictionary.Add throws on a key that is already present,
            // so calling this method again without clearing the dictionaries stops at the first
            // file already recorded.
            try
            {
                // if this is the first startup, read the settings
                bool bFirstInit = SettingsController.getInstance().getBoolValue("XLabGUI/GUISettings", "FirstInit", false);
                // The setting defaults to false when absent, so a fresh configuration always takes
                // this branch.
                if (!bFirstInit)
                {
                    SetSettingsValues();
                    FirstInit();
                }


                // Directory for saving Objects has to be specified in Setting panel, 
                // default directory is the Parent directory named SavedObjects
                string strObjectsPath = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "SavedObjects", "");
                // An empty or whitespace-only setting falls back to the SavedObjects folder beside
                // the startup folder, and the fallback is stored.
                if (strObjectsPath.Trim() == "")
                {
                    // if not default location is parent directory named SavedObjects
                    strObjectsPath = Application.StartupPath;
                    strObjectsPath = Path.GetFullPath(Path.Combine(strObjectsPath, "..", "SavedObjects"));
                    SettingsController.getInstance().setValue("XLabGUI/GUISettings", "SavedObjects", strObjectsPath);
                }

                //if still the directory is empty make a folder because it is needed
                if (!Directory.Exists(strObjectsPath))
                {
                    HelperClass.CreateDirectories(strObjectsPath);
                }

                // build files for XRaySource ->*.xra
                string strXRaySubPath = Path.Combine(strObjectsPath, "XRaySource");
                // A folder created just now is empty, so scanning happens only when it already
                // existed.
                if (!Directory.Exists(strXRaySubPath))
                {
                    Directory.CreateDirectory(strXRaySubPath);
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(strXRaySubPath);
                    FileInfo[] fis = di.GetFiles();
                    foreach (FileInfo fi in fis)
                    {
                        // The extension comparison is case-sensitive, so "Tube.XRA" is not listed.
                        if (fi.Extension == ".xra")
                        {
                            // Removes the last four characters, for example "Tube1.xra" becomes
                            // key "Tube1".
                            m_dicXRayFiles.Add(fi.Name.Substring(0, fi.Name.Length - 4), fi.FullName);
                        }
                    }
                }

                // build files for DetectorSource ->*.det
                string strDetectorSubPath = Path.Combine(strObjectsPath, "Detector");
                if (!Directory.Exists(strDetectorSubPath))
                {
                    Directory.CreateDirectory(strDetectorSubPath);
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(strDetectorSubPath);
                    FileInfo[] fis = di.GetFiles();
                    foreach (FileInfo fi in fis)
                    {
                        if (fi.Extension == ".det")
                        {
                            // Same four-character removal as for sources, for example "D1.det"
                            // becomes "D1".
                            string strName = fi.Name.Substring(0, fi.Name.Length - 4);
                            m_dicDetectorFiles.Add(strName, fi.FullName);
                        }
                    }
                }

                // build files for PhantomSource ->*.abs
                string strPhantomSubPath = Path.Combine(strObjectsPath, "Phantom");
                if (!Directory.Exists(strPhantomSubPath))
                {
                    Directory.CreateDirectory(strPhantomSubPath);
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(strPhantomSubPath);
                    FileInfo[] fis = di.GetFiles();
                    foreach (FileInfo fi in fis)
                    {
                        if (fi.Extension == ".abs")
                        {
                            // Phantom files with the ".abs" extension, keyed the same way.
                            m_dicPhantomFiles.Add(fi.Name.Substring(0, fi.Name.Length - 4), fi.FullName);
                        }
                    }
                }

                // build files for Material Tree ->*.mat
                string strMaterialSubPath = Path.Combine(strObjectsPath, "Material");
                if (!Directory.Exists(strMaterialSubPath))
                {
                    Directory.CreateDirectory(strMaterialSubPath);
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(strMaterialSubPath);
                    FileInfo[] fis = di.GetFiles();
                    foreach (FileInfo fi in fis)
                    {
                        if (fi.Extension == ".mat")
                        {
                            // Writes the field directly, not through MaterialFiles.
                            m_dicMaterialFiles.Add(fi.Name.Substring(0, fi.Name.Length - 4), fi.FullName);
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Loads XlabConfiguration.xml from the startup folder. A missing or malformed file is
        /// ignored because the exception is caught.
        /// </summary>
        private void SetSettingsValues()
        {
            try
            {
                string strFilePath = Path.Combine(Application.StartupPath, "XlabConfiguration.xml");
                XmlDocument docSettings = new XmlDocument();
                docSettings.Load(strFilePath);
            }
            catch (System.Exception)
            {

            }
        }
        #endregion



        #region Save/Load object
        /// <summary>
        /// Save the actual detector parameters into an xml file depending on the saving path
        /// and insert the name into the list of available detectors
        /// </summary>
        internal void SaveDetector()
        {
            // get the saving directory
            string strSavingPath = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "SavedObjects", "");
            // After the dialog, objName.m_strName is used as the full path of the file to write.
            ObjName objName = new ObjName();
            string strSavingDir = System.IO.Path.Combine(strSavingPath, "Detector");
            NameDlg namedlg = new NameDlg("Detector name", objName, strSavingDir, null);
            // start the dialog to choose a detector name

            if (namedlg.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    string sFileName = objName.m_strName;
                    XmlDocument doc = new XmlDocument();
                    // The name is the file name without its extension, e.g. "...\Detector\D1.det"
                    // gives "D1".
                    string strName = Path.GetFileNameWithoutExtension(sFileName);
                    // The name is set on the detector before serializing, so it is written into
                    // the file.
                    DetectorClass.GetInstance().Name = strName;
                    XmlNode procProject = doc.CreateNode(XmlNodeType.Element, "PROJECT", null);
                    doc.AppendChild(procProject);
                    // Static call that adds the detector's nodes into doc, under the PROJECT root
                    // created just above.
                    DetectorClass.GetXmlNode(doc);
                    doc.Save(sFileName);
                    // The indexer replaces an existing entry of the same name instead of throwing
                    // as Add would.
                    m_dicDetectorFiles[strName] = sFileName;
                }
                catch (System.Exception ex)
                {
                    // Any failure while naming, serializing or writing is reported to the user,
                    // and the dictionary is left unchanged.
                    MessageBox.Show("Couldn't save detector object. \nThe following error occurred:\n " + ex.Message);
                }
            }
        }


        internal void SaveSource()
        {
            string strSavingPath = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "SavedObjects", "");
            ObjName objName = new ObjName();
            // The current source type is passed to the name dialog along with the folder.
            eSourceType type = Source.GetSourceType();
            string strSavingDir = System.IO.Path.Combine(strSavingPath, "XRaySource");
            NameDlg namedlg = new NameDlg("XRaytube", objName, strSavingDir, type);
            // start the dialog to choose a source name

            if (namedlg.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    FileInfo fiOld = new FileInfo(objName.m_strName);
                    // Removes the last four characters instead of calling
                    // GetFileNameWithoutExtension. For example, "Tube1.xra" gives "Tube1",
                    // matching how CheckDirectories keys source files.
                    string strName = fiOld.Name.Substring(0, fiOld.Name.Length - 4);
                    string strFile = fiOld.FullName;
                    XmlDocument doc = new XmlDocument();
                    Source.GetInstance().Name = strName;
                    XmlNode procProject = doc.CreateNode(XmlNodeType.Element, "PROJECT", null);
                    doc.AppendChild(procProject);
                    Source.GetXmlNode(doc);
                    doc.Save(strFile);
                    // Adds or replaces the entry so the new file can be picked in LoadSource
                    // without rescanning the folder.
                    m_dicXRayFiles[strName] = strFile;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Couldn't save source object. \nThe following error occurred:\n " + ex.Message);
                }
            }
        }

        internal void SavePhantom()
        {
            string strSavingPath = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "SavedObjects", "");
            ObjName objName = new ObjName();
            string strSavingDir = System.IO.Path.Combine(strSavingPath, "Phantom");
            NameDlg namedlg = new NameDlg("Phantom name", objName, strSavingDir, null);
            // start the dialog to choose a phantom name

            if (namedlg.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    string sFileName = objName.m_strName;
                    string strName = Path.GetFileNameWithoutExtension(sFileName);
                    XmlDocument doc = new XmlDocument();
                    PhantomClass.GetInstance().Name = strName;
                    XmlNode procProject = doc.CreateNode(XmlNodeType.Element, "PROJECT", null);
                    doc.AppendChild(procProject);
                    // Unlike the detector and source, the phantom writes its nodes through its
                    // singleton instance.
                    PhantomClass.GetInstance().GetPhantomNode(doc);
                    doc.Save(sFileName);
                    // Adds or replaces the phantom entry in the shared dictionary.
                    m_dicPhantomFiles[strName] = sFileName;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Couldn't save phantom object. \nThe following error occurred:\n " + ex.Message);
                }
            }
        }
        #endregion

        internal void LoadDetector()
        {
            // Passes the live dictionary and the extension to the dialog. This method does nothing
            // with the dialog result.
            SelectionDlg dlg = new SelectionDlg(m_dicDetectorFiles, ".det");
            dlg.ShowDialog();
        }

        internal void LoadSource()
        {
            // Same pattern for X-ray source files (".xra").
            SelectionDlg dlg = new SelectionDlg(m_dicXRayFiles, ".xra");
            dlg.ShowDialog();
        }

        internal void LoadPhantom()
        {
            // Same pattern for phantom files (".abs").
            SelectionDlg dlg = new SelectionDlg(m_dicPhantomFiles, ".abs");
            dlg.ShowDialog();
        }


        /// <summary>
        /// Deletes only the files directly inside the temp folder, not subfolders. An empty setting
        /// fails the Directory.Exists check, so nothing is deleted. A file that cannot be deleted
        /// throws out of this method, since there is no handler.
        /// </summary>
        internal void ClearTmpDirectory()
        {
            string strPath = XRayOfficeCore.Configuration.SettingsController.getInstance().getValue("XLabGUI/GUISettings", "TmpDirectory", "");
            if (Directory.Exists(strPath))
            {
                string[] strFiles = Directory.GetFiles(strPath);
                foreach (string file in strFiles)
                {
                    System.IO.File.Delete(file);
                }
            }
        }

    }
}
