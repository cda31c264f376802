/*
 * Adds the metadata that typed setting properties share: a data type name, a type converter and an
 * editor kind, each kept in an attribute of the item's XML element. It also declares the untyped
 * ObjValue, which SettingProperty<T> implements by casting to T.
 */
namespace XRayOfficeCore.Configuration
{
    using System;

    public abstract class SettingPropertyBase : SettingItem
    {
        #region properties
        internal string DataType
        {
            get
            {
                string strRetVal = string.Empty;

                if (Node.Attributes["datatype"] != null)
                {
                    strRetVal = Node.Attributes["datatype"].Value;
                }

                return strRetVal;
            }
            set
            {
                this.Node.SetAttribute("datatype", value);
                this.HasChanges = true;
            }
        }

        public Type TypeConverter
        {
            get
            {
                string strRetVal = string.Empty;

                if (Node.Attributes["typeconverter"] != null)
                {
                    strRetVal = Node.Attributes["typeconverter"].Value;
                }

                // Type.GetType returns null when the name cannot be resolved. The setter stores
                // the assembly-qualified name so that types from other assemblies resolve.
                return Type.GetType(strRetVal);
            }
            set
            {
                this.Node.SetAttribute("typeconverter", value.AssemblyQualifiedName);
                this.HasChanges = true;
            }
        }

        public SettingEditor EditorType
        {
            get
            {
                string editor = string.Empty;
                // Without an attribute the editor is SettingEditor.None. Enum.Parse is
                // case-sensitive and throws on an unknown name.
                SettingEditor editorType = SettingEditor.None;

                if(Node.Attributes["editortype"] != null)
                {
                    editor = Node.Attributes["editortype"].Value;
                    editorType = (SettingEditor)Enum.Parse(typeof(SettingEditor), editor);
                }

                return editorType;
            }
            set
            {
                this.Node.SetAttribute("editortype", value.ToString());
                this.HasChanges = true;
            }
        }

        #region abstract methods
        abstract internal object ObjValue
        {
            set;
            get;
        }
        #endregion
        #endregion
    }
}
