/*
 * Keeps a project name, a path and a collect flag as plain get/set values with no checks, plus a
 * class carrying one public name field.
 */
using System.IO;
using System.Windows.Forms;

namespace XLabGUI
{
    public class NewProjClass
    {
        
        private string m_strProjectName;
        private string m_strPath;
       
        private bool m_bCollect;

        /// <summary>
        /// Strings start empty rather than null, so readers of ProjectName or Path get an empty
        /// string before any value is set.
        /// </summary>
        public NewProjClass()
        {
            m_strPath = string.Empty;
            m_strProjectName = string.Empty;
            m_bCollect = false;
        }

        public string ProjectName
        {
            get
            {
                return m_strProjectName;
            }
            set
            {
                m_strProjectName = value;
            }
        }

        public string Path
        {
            get
            {
                return m_strPath;
            }
            set
            {
                m_strPath = value;
            }
        }

        public bool Collect
        {
            get
            {
                return m_bCollect;
            }
            set
            {
                m_bCollect = value;
            }
        }

    }
    public class ObjName
    {
        /// <summary>
        /// Stays null until assigned; the constructor sets nothing.
        /// </summary>
        public string m_strName;

        public ObjName()
        { }
    }
}
