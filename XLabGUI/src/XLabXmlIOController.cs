/*
 * Loads and saves the project as one XML file, holding the file path, the loaded document and an
 * unsaved-changes flag in a single shared instance. Saving rebuilds the whole document from the
 * project, detector, source, phantom and trajectory objects in WriteFile, optionally after copying
 * referenced data files into the project folder. Loading reads the file, may rewrite an XML
 * declaration whose version is not 1.0 and retry, then ParseInputXml hands each section back to
 * those objects. New, load and save each end by resetting the changed flag and sending Messenger
 * notifications so the rest of the GUI can refresh.
 */
using System;
using System.Text;
using XRayOffice.Messaging;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using XRayOfficeCore;
using XLabGUI.MultiMultiView;
using XRayOfficeCore.Configuration;

namespace XLabGUI
{
    /// <summary>
    /// Singleton Class for reading and saving xml-projecting-files
    /// </summary>
    internal class XLabXmlIOController
    {
        /// <summary>
        /// Created on the first GetInstance call; the constructor is protected, so code outside the
        /// class and its subclasses reaches the object only through GetInstance.
        /// </summary>
        private static XLabXmlIOController m_this;

        /// <summary>
        /// Unsaved-changes flag. It changes only through SetProjectChanged, so each change is
        /// announced, and it is cleared after a successful save and when a new project is created.
        /// </summary>
        private bool m_bProjectChanged;
        /// <summary>
        /// When true, SaveFile and SaveFileAs call CopyInOneDirectory before writing, gathering the
        /// referenced MTF, spot and STL files into the project's BaseDir. NewFile and LoadFile
        /// reset it to false.
        /// </summary>
        private bool m_bCopyInOne;

        /// <summary>
        /// Full path of the project XML file. Null or empty means the project has no file yet:
        /// SaveFile then falls through to SaveFileAs, and NewFile skips its save prompt.
        /// </summary>
        private string m_strXmlPath;

        /// <summary>
        /// Reference for the xml-document
        /// </summary>
        private XmlDocument m_xmlDocument;
        private bool m_bIsNew;

        protected XLabXmlIOController()
        {
            this.m_bProjectChanged = false;
            this.m_bCopyInOne = false;
        }

        /// <summary>
        ///  Returns this-Instance of the singleton.
        /// </summary>
        internal static XLabXmlIOController GetInstance()
        {
            // The first call creates the instance and every later call returns that same object,
            // so the path, the document and both flags are shared by all callers.
            if (m_this == null)
            {
                m_this = new XLabXmlIOController();
            }

            return m_this;
        }

        internal string XMLPath
        {
            set
            {
                m_strXmlPath = value;
            }
            get
            {
                return m_strXmlPath;
            }
        }

        /// <summary>
        ///  Readonly - Indicator if the project has been changed.
        /// </summary>
        internal bool ProjectChanged
        {
            get
            {
                return this.m_bProjectChanged;
            }
        }

        internal bool CopyInOne
        {
            get
            {
                return m_bCopyInOne;
            }
            set
            {
                this.m_bCopyInOne = value;
            }
        }

        /// <summary>
        /// Function to set the Indicator if the project has been changed
        /// </summary>
        internal void SetProjectChanged(bool value)
        {
            // Only a real change is stored and broadcast, so repeated calls with the same value
            // send PROJECT_CHANGED once, not on every call.
            if (value != m_bProjectChanged)
            {
                this.m_bProjectChanged = value;

                Messenger.getInstance().SendMessage(this, "PROJECT_CHANGED", value);
            }
        }

        /// <summary>
        /// Save-Button is clicked, Check if a path for saving the project is set.
        /// </summary>
        internal bool SaveFile()
        {
            // When HelperClass.IsDongleUsed returns false, a message built by
            // HelperClass.GetDemoMessage is shown and false is returned before anything is
            // written.
            if (!HelperClass.IsDongleUsed())
            {
                System.Windows.Forms.MessageBox.Show(HelperClass.GetDemoMessage("Saving"));
                return false;
            }
            //Create the new xml-Project
            ProjectClass Project = ProjectClass.GetInstance();

            try
            {
                // With no stored path, the result comes straight from SaveFileAs, which prompts
                // for a location, runs its own dongle check and writes the file.
                if (string.IsNullOrEmpty(m_strXmlPath))
                {
                    //The project has been newly created, it has not been saved yet
                    //or saved in a different directory:
                    return this.SaveFileAs();
                }
                else
                {
                    //The project has been saved before, and has just been changed:
                    if (this.m_xmlDocument == null)
                    {
                        // An existing document is reused here; WriteFile removes all of its nodes
                        // before rebuilding, so earlier contents never reach the file.
                        this.m_xmlDocument = new XmlDocument();
                    }
                }
            }
            catch (Exception)
            {
            }


            //write the new xml-file to the project-directory
            try
            {
                // The files are copied before the XML is written, so the saved project and the
                // copied files use the BaseDir that is current at this point.
                if (this.m_bCopyInOne)
                {
                    CopyInOneDirectory();
                }
                bool b = WriteFile(m_xmlDocument, this.m_strXmlPath);
                if (b == false)
                {
                    return false;
                }

                // The flag is cleared only after WriteFile reports success. A failed write returns
                // false and leaves the project marked as changed.
                this.SetProjectChanged(false);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prompts the user to select a place for saving his project.
        /// </summary>
        internal bool SaveFileAs()
        {
            if (!HelperClass.IsDongleUsed())
            {
                System.Windows.Forms.MessageBox.Show(HelperClass.GetDemoMessage("Saving as"));
                return false;
            }

            string dirWorking = "";

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.OverwritePrompt = true;
            dialog.Filter = "XML-File (*.xml)|*xml";

            // The dialog opens in the project's BaseDir when that folder exists. Otherwise it
            // opens in the WorkingDirectory value from the GUISettings section, with an empty
            // string as the fallback.
            if (ProjectClass.GetInstance().BaseDir.Trim() != "")
            {
                dirWorking = ProjectClass.GetInstance().BaseDir.Trim();
            }

            if (Directory.Exists(dirWorking))
            {
                dialog.InitialDirectory = dirWorking;
            }
            else
            {
                dialog.InitialDirectory = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "");
            }

            //Save-Dialog should be shown:
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_strXmlPath = dialog.FileName;
                try
                {
                    // The path is split into the project name and folder. For example,
                    // C:\p\scan.xml gives the name "scan" and the folder C:\p.
                    string strProjectName = Path.GetFileName(m_strXmlPath);
                    string strProjectDir = Path.GetDirectoryName(m_strXmlPath);

                    // A name typed without the extension keeps its whole file name as the project
                    // name, and the path gets ".xml" appended. For example, C:\p\scan gives the
                    // name "scan" and the path C:\p\scan.xml.
                    if (!m_strXmlPath.ToLower().EndsWith(".xml"))
                    {
                        m_strXmlPath += ".xml";
                    }
                    else
                    {
                        strProjectName = strProjectName.Substring(0, strProjectName.ToLower().IndexOf(".xml"));
                    }
                    ProjectClass.GetInstance().BaseName = strProjectName;
                    ProjectClass.GetInstance().BaseDir = strProjectDir;
                }
                catch (System.Exception e)
                {
                    // An exception while splitting the path shows its message, but the method
                    // still goes on to write the file at the chosen path.
                    System.Windows.Forms.MessageBox.Show("Saving failed.\nThe following error occurred:\n" + e.Message);
                }
            }
            else
            {
                //Can not create a new xml-file:
                return false;
            }

            //Create the new xml-document:
            if (m_xmlDocument == null)
            {
                m_xmlDocument = new XmlDocument();
            }


            //write the new xml-file to the project-directory:
            try
            {
                // Same order as in SaveFile: optional copy, then write, then the changed flag is
                // cleared only when WriteFile returns true.
                if (this.m_bCopyInOne)
                {
                    CopyInOneDirectory();
                }
                bool b = WriteFile(m_xmlDocument, m_strXmlPath);
                if (b == false)
                {
                    return false;
                }

                this.SetProjectChanged(false);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies every external file the project refers to into ProjectClass BaseDir.
        /// ProcessInputController's check codes decide each case: 2 shows a "can't find" message, 1
        /// copies the file, and any other value does nothing. A missing file only produces a
        /// message, so the remaining files are still copied.
        /// </summary>
        internal void CopyInOneDirectory()
        {
            //Check the MTF-sample-data:
            if (ProcessInputController.GetInstance().CheckMTFData() == 2)
            {
                MessageBox.Show("Can't find the MTF-data file");
            }
            else if (ProcessInputController.GetInstance().CheckMTFData() == 1)
            {
                // Code 1 copies DetectorClass.MTFSampleData into the project folder.
                HelperClass.CopyFile(DetectorClass.MTFSampleData, ProjectClass.GetInstance().BaseDir);
            }


            //Check the source-spot-file
            if (ProcessInputController.GetInstance().CheckSpotFile() == 2)
            {
                MessageBox.Show("Can't find the spot data file");
            }
            else if (ProcessInputController.GetInstance().CheckSpotFile() == 1)
            {
                // Under code 1, an empty or whitespace-only FocalSpotPath is skipped without a
                // message.
                if (Source.GetInstance().FocalSpotPath.Trim() != "")
                {
                    HelperClass.CopyFile(Source.GetInstance().FocalSpotPath, ProjectClass.GetInstance().BaseDir);
                }

            }

            //Check the STL-Files:
            foreach (AbsorberClass ac in PhantomClass.GetInstance().AbsorberList)
            {
                foreach (CompositionClass cc in ac.Composition)
                {
                    foreach (GeometricObject go in cc.GeometricObjects)
                    {
                        // GetType here is a member of GeometricObject compared with the string
                        // "STL", not object.GetType. Only objects reporting "STL" are cast to STL
                        // and have their Filename copied.
                        if (go.GetType() == "STL")
                        {
                            if (File.Exists(((STL)go).Filename))
                            {
                                HelperClass.CopyFile(((STL)go).Filename, ProjectClass.GetInstance().BaseDir);
                            }
                            else
                            {
                                MessageBox.Show("Can't find the STL-File " + ((STL)go).Filename);
                            }


                        }
                    }
                }
            }
        }

        private int CheckSpotFile()
        {
            return 0;
        }

        /// <summary>
        /// Asks whether to save pending changes, then lets the user pick a name and builds a
        /// project folder named after the file. The old state is cleared before the new path is
        /// set. The dialog's cancel leaves the current project untouched.
        /// </summary>
        internal void NewFile()
        {
            //Check for unsaved changes:
            if (!string.IsNullOrEmpty(m_strXmlPath) && ProjectChanged)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    "Do you want to save the current settings?",
                    "Save settings",
                    MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    this.SaveFile();
                }
            }

            // The dialog opens in the WorkingDirectory setting only when that folder exists;
            // otherwise the dialog's default location is used.
            SaveFileDialog dialog = new SaveFileDialog();
            if (Directory.Exists(SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "")))
            {
                dialog.InitialDirectory = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "");
            }
            dialog.Filter = "XML-File|*.xml";
            dialog.Title = "New Scorpius XLab Project";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Dropping the document makes the next save build a fresh one, and the copy option
                // starts off for every new project.
                this.m_bCopyInOne = false;
                m_xmlDocument = null;
                Messenger.getInstance().SendMessage(this, "CLEAR_ALL_AND_REFRESH");

                MultiMultiView.MultiMultiView.GetInstance().Clear();
                MultiMultiView.MultiMultiView.GetInstance().redraw();

                this.m_strXmlPath = dialog.FileName;
                string BaseName = String.Empty;
                string BaseDir = String.Empty;
                string resultsDir = string.Empty;
                if (!m_strXmlPath.ToLower().EndsWith(".xml"))
                {
                    resultsDir = m_strXmlPath;
                    BaseName = Path.GetFileName(m_strXmlPath) + ".xml";
                    BaseDir = Path.GetFileName(m_strXmlPath);
                }
                else
                {
                    resultsDir = m_strXmlPath;
                    try
                    {
                        resultsDir = m_strXmlPath.Substring(0, resultsDir.Length - 4);//Remove the ".xml"
                        BaseName = Path.GetFileName(m_strXmlPath);
                        BaseDir = BaseName.Substring(0, BaseName.Length - 4);//Remove the ".xml"
                    }
                    catch (Exception)
                    {
                    }
                }
                string tmpName = Path.GetFileName(m_strXmlPath);
                try
                {
                    HelperClass.CreateDirectories(resultsDir);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Can't create the directory: \n" + resultsDir);
                }

                // The project file is placed inside its own folder. In the example above the path
                // becomes C:\w\scan\scan.xml.
                this.m_strXmlPath = Path.Combine(resultsDir, BaseName);

                // The local BaseDir holds the name without the extension ("scan"), and resultsDir
                // becomes the project's directory.
                ProjectClass.GetInstance().BaseName = BaseDir;
                ProjectClass.GetInstance().BaseDir = resultsDir;

                // The new project starts unchanged. The messages then report a loaded project and
                // pass false for the menu-disable and save-as-activation notifications.
                this.SetProjectChanged(false);
                Messenger.getInstance().SendMessage(this, "XLab_ProjectLoaded", true);
                Messenger.getInstance().SendMessage(this, "DISABLE_MENU", false);
                Messenger.getInstance().SendMessage(this, "ACTIVATE_SAVE_AS", false);
            }
        }

        /// <summary>
        /// Interactive load. It checks the dongle, offers to save pending changes, lets the user
        /// pick a file, clears the GUI and then reads and parses the file. Cancelling the dialog
        /// leaves the current project as it was.
        /// </summary>
        internal void LoadFile()
        {
            string pathBefore = string.Empty;
            if (!HelperClass.IsDongleUsed())
            {
                System.Windows.Forms.MessageBox.Show(HelperClass.GetDemoMessage("Loading a file "));
                return;
            }
            if (!string.IsNullOrEmpty(m_strXmlPath))
            {
                //Check for unsaved changes:
                if (m_bProjectChanged)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show(
                        "Do you want to save the current settings?",
                        "Save settings",
                        MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        this.SaveFile();
                    }
                }
                // The previous path is remembered so a load that cannot be recovered can restore
                // it.
                pathBefore = m_strXmlPath;
            }
            FileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "WorkingDirectory", "");
            dialog.Filter = "xml-File (*.xml)|*.xml";
            dialog.CheckFileExists = true;
            dialog.AddExtension = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Messenger.getInstance().SendMessage(this, "CLEAR_ALL_AND_REFRESH");
               
                MultiMultiView.MultiMultiView.GetInstance().Clear();
                MultiMultiView.MultiMultiView.GetInstance().redraw();
                this.m_bCopyInOne = false;
                this.m_strXmlPath = dialog.FileName;
                m_xmlDocument = new XmlDocument();
                // With no resolver, external resources referenced from the XML, such as DTDs, are
                // not fetched during Load.
                m_xmlDocument.XmlResolver = null;
                try
                {
                    m_xmlDocument.Load(m_strXmlPath);
                }
                catch (XmlException e)
                {
                    // An XmlException first triggers CheckXmlVersion, which may rewrite the
                    // declaration and reload. Only when that also fails is the error shown and the
                    // old path restored.
                    if (!CheckXmlVersion())
                    {
                        System.Windows.Forms.MessageBox.Show("The following error occurred: " + e.Message);
                        m_strXmlPath = pathBefore;
                        return;
                    }
                }
                catch (System.Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("The following error occurred: " + e.Message);
                }

                if (m_bIsNew)
                {
                    m_bIsNew = false;
                }
                // Parsing runs on whatever m_xmlDocument holds after the Load attempts.
                // ParseInputXml reports a missing PROJECT element itself.
                this.ParseInputXml();
                Messenger.getInstance().SendMessage(this, "DISABLE_MENU", false);
                
                // The view is zoomed with the argument -500 and redrawn after parsing, so it shows
                // the newly loaded objects.
                MultiMultiView.MultiMultiView.GetInstance().zoom(-500);
                MultiMultiView.MultiMultiView.GetInstance().redraw();
                Messenger.getInstance().SendMessage(this, "XLab_ProjectLoaded", true);
            }
        }

        /// <summary>
        /// Non-interactive load of a given path. It skips the dongle check, the save prompt, the
        /// dialog and the view clearing, and otherwise follows the same load-and-parse sequence.
        /// </summary>
        internal void LoadFile(string file)
        {
            #region Load the project xml-file
            this.m_strXmlPath = file;
            m_xmlDocument = new XmlDocument();
            m_xmlDocument.XmlResolver = null;
            try
            {
                m_xmlDocument.Load(m_strXmlPath);
            }
            catch (XmlException e)
            {
                if (!CheckXmlVersion())
                {
                    System.Windows.Forms.MessageBox.Show("The following error occurred: " + e.Message);
                    // Unlike the interactive load, a failure here leaves the path empty rather
                    // than restoring an earlier one.
                    m_strXmlPath = String.Empty;
                    return;
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("The following error occurred: " + e.Message);
            }

            if (m_bIsNew)
            {
                m_bIsNew = false;
            }

            this.ParseInputXml();
            Messenger.getInstance().SendMessage(this, "DISABLE_MENU", false);

            MultiMultiView.MultiMultiView.GetInstance().zoom(-500);
            MultiMultiView.MultiMultiView.GetInstance().redraw();

            Messenger.getInstance().SendMessage(this, "XLab_ProjectLoaded", true);
            #endregion
        }

        /// <summary>
        /// Rewrites the file on disk line by line into a temp file, forcing the version in any line
        /// containing "?xml" to "1.0". It then replaces the original with the temp file and reloads
        /// it. It returns false when the declaration already reads 1.0, when any step throws, or
        /// when the reload fails. It returns true only after a successful reload.
        /// </summary>
        private bool CheckXmlVersion()
        {
            try
            {
                string tempFile = Path.GetTempFileName();
                StreamReader sr = null;
                sr = new StreamReader(m_strXmlPath);
                StreamWriter sw = null;

                sw = new StreamWriter(tempFile);
                string s;
                while ((s = sr.ReadLine()) != null)
                {
                    if (s.ToLower().Contains("?xml"))
                    {
                        // Only the digit after the first "1." is replaced. For example,
                        // version="1.1" becomes sLeft `version="1.` plus "0" plus sRight `"`,
                        // giving version="1.0".
                        int pos = s.IndexOf("1.");
                        if (s[pos + 2] != '0')
                        {
                            string sLeft = s.Substring(0, pos + 2);
                            string sRight = s.Substring(pos + 3);
                            s = sLeft + "0" + sRight;
                        }
                        else
                        {
                            sr.Close();
                            sw.Close();
                            return false;
                        }
                    }
                    sw.WriteLine(s);
                }
                sr.Close();
                sw.Close();

                // The user's original file is deleted and replaced by the rewritten copy, so the
                // change persists on disk, not only in memory.
                File.Delete(m_strXmlPath);
                File.Move(tempFile, m_strXmlPath);
                m_xmlDocument.Load(m_strXmlPath);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the given document from scratch out of the project's singletons and writes it,
        /// indented, as UTF-8 to strFileName, overwriting any existing file. Any exception is
        /// shown, logged and turned into false.
        /// </summary>
        protected bool WriteFile(XmlDocument xmlDocument, string strFileName)
        {
            ProjectClass Project = ProjectClass.GetInstance();

            try
            {
                // Whitespace is preserved on the document itself; the indentation in the output
                // comes from the writer's Formatting setting.
                xmlDocument.PreserveWhitespace = true;

                if (xmlDocument.HasChildNodes)
                {
                    // Clearing first means a reused document never carries nodes from an earlier
                    // save.
                    xmlDocument.RemoveAll();
                }

                // The declaration must come first, ahead of the root element added next.
                xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "utf-8", "yes"));

                //Append the project-node:
                XmlNode ProjectNode = Project.GetProjectNode(xmlDocument);
                // The project node becomes the document's single root. The detector, source,
                // phantom and trajectory calls that follow receive the document and discard any
                // return value.
                xmlDocument.AppendChild(ProjectNode);

                //Append the ScanController-Node:
                DetectorClass.GetXmlNode(xmlDocument);

                //Append the Source-Node:
                Source.GetXmlNode(xmlDocument);

                //Append the Phantom-Node:
                PhantomClass.GetInstance().GetPhantomNode(xmlDocument);

                //Append the Trajectory:
                TrajectoryClass.GetTrajectoryNode(xmlDocument);

                //Write File to disk.
                XmlTextWriter writer = new XmlTextWriter(strFileName, Encoding.UTF8);
                // The writer is flushed and closed before returning, so the file is complete when
                // true is returned.
                writer.Formatting = Formatting.Indented;
                xmlDocument.WriteTo(writer);
                writer.Flush();
                writer.Close();

            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Saving failed!\n The following error occurred:\n" + e.Message);
                Logger.getInstance().Write(e.Message, LogType.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function to pass the imported data to the GUI controller
        /// </summary>
        private void ParseInputXml()
        {
            // Applies the loaded document back to the model in a fixed order: project, detector,
            // source, phantom, trajectory and scatter material. Each section except PROJECT is
            // optional and skipped when absent. An exception shows a message, logs it and skips
            // REFRESH_ALL.
            try
            {
                #region Project
                XmlNode ProjectNode = m_xmlDocument.SelectSingleNode("PROJECT");
                if (ProjectNode == null)
                {
                    System.Windows.Forms.MessageBox.Show("Loading project failed. \n The selected .xml file is not a Scorpius XLab project or damaged.");
                    return;
                }
                // CheckInputDirectory runs before SetProjectNode, so a BaseDir that no longer
                // exists is first replaced with the XML file's folder. A false result aborts
                // parsing without a message.
                if (CheckInputDirectory() == false)
                {
                    return;
                }

                ProjectClass Project = ProjectClass.GetInstance();
                Project.SetProjectNode(ProjectNode);

                #endregion

                XmlNode TreeNode = null;
                #region Detector
                // Each lookup uses a path from the document root, so a section nested anywhere
                // other than directly under PROJECT is not found.
                TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/Detector");

                if (TreeNode != null)
                {
                    DetectorClass.SetXmlNode(m_xmlDocument ,TreeNode);
                    TreeNode = null;
                }
                #endregion

                #region Source
                TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/Source");
                if (TreeNode != null)
                {
                    string res = Source.SetXmlNode(TreeNode);
                    // XLab's source type combo follows the source read (SET_SOURCE_TYPE ignores
                    // the payload). An unknown source type only adds a warning to the user.
                    if (res == "Source type not found")
                    {
                        System.Windows.Forms.MessageBox.Show("Source type not found.");
                        Messenger.getInstance().SendMessage(this, "SET_SOURCE_TYPE", "ComputedSource");
                    }
                    else
                    {
                        Messenger.getInstance().SendMessage(this, "SET_SOURCE_TYPE", "ComputedSource");
                    }
                    TreeNode = null;
                }
                #endregion

                #region Phantom
                TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/Phantom");
                if (TreeNode != null)
                {
                    PhantomClass phantomClass = PhantomClass.GetInstance();
                    phantomClass.SetPhantomNode(m_xmlDocument, TreeNode);
                    TreeNode = null;
                }

                #endregion

                #region Trajectory
                TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/Trajectory");
                if (TreeNode != null)
                {
                    TrajectoryClass.SetTrajectoryNode(m_xmlDocument,TreeNode);
                    TreeNode = null;
                }
                #endregion

                #region ObjectScatterMaterial
                // Two element names are accepted for this section, and ObjectScatterMaterial takes
                // precedence when both exist.
                TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/ObjectScatterMaterial");
                if (TreeNode == null)
                {
                    TreeNode = m_xmlDocument.SelectSingleNode("PROJECT/ObjectScatter");
                }
                if (TreeNode != null)
                {
                    ObjectScatterMaterialClass.GetInstance().SetMaterialNode(TreeNode);
                }
                #endregion

                // Sent only when every section parsed without an exception, since an exception
                // jumps to the catch block.
                Messenger.getInstance().SendMessage(this, "REFRESH_ALL", true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Loading project failed!\n The following error occurred:\n" + e.Message);
                Logger.getInstance().Write(e.Message, LogType.Error);
            }

        }

        internal void SaveTmpFile(string tmpPath)
        {
            // A separate document is used, so the loaded m_xmlDocument and the stored path are
            // untouched. WriteFile's result is ignored, but a failure still shows its message and
            // is logged.
            XmlDocument xmlDoc = new XmlDocument();
            WriteFile(xmlDoc, tmpPath);
        }


        /// <summary>
        /// Returns false when no document is loaded, when there is no PROJECT element, or when
        /// anything throws, including a missing BaseDir attribute, where att is null. It returns
        /// true otherwise.
        /// </summary>
        internal bool CheckInputDirectory()
        {
            if (m_xmlDocument == null)//We are in the first-run window
            {
                return false;
            }
            try
            {
                XmlNode ProjectNode = m_xmlDocument.SelectSingleNode("PROJECT");
                if (ProjectNode == null)
                {
                    return false;
                }
                XmlAttribute att = ProjectNode.Attributes["BaseDir"];

                if (!Directory.Exists(att.Value.Trim()))
                {
                    // The in-memory attribute is repointed to the XML file's folder. For example,
                    // BaseDir "D:\old" that no longer exists, with the file at C:\w\scan\scan.xml,
                    // becomes C:\w\scan.
                    FileInfo fi = new FileInfo(this.m_strXmlPath);
                    att.Value = fi.DirectoryName;
                }

            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function to check whether XmlNode has Attribute
        /// </summary> 
        public static bool CheckAttribute(XmlNode node, string strAttributeName)
        {
            // The lookup is by exact attribute name. The result is false only when no attribute of
            // that name is present.
            return ((node.Attributes.GetNamedItem(strAttributeName) == null) ? false : true);
        }

        public static bool CheckChildNodes(XmlNode node, string strChildNodeName)
        {

            // Only direct children are checked, and names are compared exactly and
            // case-sensitively. A node with no children returns false.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == strChildNodeName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
