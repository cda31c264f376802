/*
 * Static helpers: a cached list of the names in eChemicalElements for lookups, directory creation
 * and file copying that report success as a bool, and the text shown for features blocked in demo
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace XLabGUI
{
    class HelperClass
    {
        static private bool m_bDongle = true;
        static private List<string> m_lstElementListe = null;

        /// <summary>
        /// Create dynamisch a sting list for chemical elements
        /// </summary>
        internal static List<string> CreateElementList()
        {
            // The list is built once on the first call and the same instance is returned
            // afterwards, so a caller that edits it changes it for every later lookup.
            if (m_lstElementListe == null)
            {
                m_lstElementListe = new List<string>();
                string[] Strings = Enum.GetNames(typeof(eChemicalElements));
                foreach (string str in Strings)
                {
                    m_lstElementListe.Add(str);
                }
            }
            return m_lstElementListe;
        }

        public static bool FindElement(string strName)
        {
            List<string> liste = CreateElementList();
            bool bExist = false;
            if (liste == null)
            {
                return bExist;
            }
            if (string.IsNullOrEmpty(strName))
            {
                return bExist;
            }

            // The comparison is exact and case-sensitive; the loop runs over every item, but any
            // match leaves the result true.
            foreach (string item in liste)
            {
                if (item == strName)
                {
                    bExist = true;
                }
            }
            return bExist;
        }

        public static bool CreateDirectories(string strWorkingDirectory)
        {
            try
            {
                // CreateDirectory creates every missing level and does nothing when the folder
                // already exists; any exception is turned into false and its message is not shown.
                Directory.CreateDirectory(strWorkingDirectory);
                return true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                return false;
            }
        }

        public static bool CopyFile(string strSourcePath, string strDirPath)
        {
            // if sourcePath does not exist -> do nothing
            if (!File.Exists(strSourcePath))
            {
                MessageBox.Show("File " + strSourcePath + " does not exist.");
                return false;
            }
            // if DirPath doesn't exist create Directories
            else
            {
                if (!CreateDirectories(strDirPath))
                    return false;
            }
            // update file in target directory
            FileInfo actFile = new FileInfo(strSourcePath);
            String strTargetPath = System.IO.Path.Combine(strDirPath, actFile.Name);
            // if source and target are the same -> do nothing
            if (strTargetPath.ToLower().Equals(strSourcePath.ToLower()))
                return true;
            try
            {
                // Passing true overwrites a file of the same name that is already in the target
                // folder.
                File.Copy(strSourcePath, strTargetPath, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;


        }

        public static bool IsDongleUsed()
        {
            // Always returns true.
            return true;
        }

        internal static string GetDemoMessage(string p)
        {
            // For example, GetDemoMessage("Saving") gives "The program is in demo-mode. Saving is
            // not possible."
            return "The program is in demo-mode. " + p + " is not possible.";
        }
    }
}
