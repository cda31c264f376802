/*
 * Defines two exceptions for settings access, each built from a category and a setting name. Both
 * override Message to name the node as category/name, and the format variant adds that the data
 * type was wrong.
 */
using System;

namespace XRayOfficeCore.Configuration
{
    public class SettingNotDefinedException : System.Exception
    {
        private string _strName;
        private string _strCategory;

        public SettingNotDefinedException(string strCategory, string strName)
        {
            _strCategory = strCategory;
            _strName = strName;
        }

        /// <summary>
        /// No message is passed to the base class, so this override supplies the whole text; for
        /// example, category GuiSettings and name width report the node GuiSettings/width.
        /// </summary>
        public override string Message
        {
            get
            {
                return String.Format("(SettingsController)Fehler beim Aufruf von Knoten {0}/{1}", _strCategory, _strName);
            }
        }
    }

    public class SettingFormatException : System.Exception
    {
        private string _strName;
        private string _strCategory;

        public SettingFormatException(string strCategory, string strName)
        {
            _strCategory = strCategory;
            _strName = strName;
        }

        public override string Message
        {
            get
            {
                return String.Format("(SettingsController)Fehler beim Aufruf von Knoten {0}/{1}\\n Falscher Datentyp", _strCategory, _strName);
            }
        }
    }
}
