using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

using XRayOfficeCore.AccessManagement.Tools; 


namespace XRayOfficeCore.AccessManagement.Tools
{
    /// <summary>
    /// Provides method to create wrapper classes for known types. These wrapper classes will be displayed in any 
    /// propertygrid that is using a access management propertygrid
    /// </summary>
    public class WrapperGenerator
    {
        // all the available Prefixes, suffixes and constants
        #region PREFIXESSUFFIXES
        private const string c_strCLASSPRAEFIX = "Wr_";
        /// <summary>
        /// Appended to member names, e.g. a property "Command" gives the field "commandWrap" and a
        /// wrapped type "Motor" gives "_motorWrap".
        /// </summary>
        private const string c_strMEMBERSUFFIX = "Wrap";
        #endregion


        // all the needed private variables 
        #region PRIVATEMEMBER 
        /// <summary>
        /// Holds the namespace of the current wrapper class
        /// </summary>
        private string _strNamespace;

        /// <summary>
        /// Holds the variable to which an instance of the wrapped type will be mapped to ( insert this->wrappedObj; this = the wrapper object)
        /// </summary>
        private string _strWrappedObjName;

        /// <summary>
        /// Holds the assembly of the current wrapper class
        /// </summary>
        private string _strAssembly;

        /// <summary>
        /// Holds all needed attribute information like wheter a property is readonly, browsable or access uid
        /// </summary>
        private List<string> _listAttributes;
        
        /// <summary>
        /// holds the boolean whether a wrapper wraps other wrapped types( for complex types ) or not ( for some simple types like int or double ) 
        /// </summary>
        private bool _bWrapDependingObjects;
        
        /// <summary>
        /// holds the type of the current object
        /// </summary>
        private Type _typeToWrap;

        /// <summary>
        /// holds the code text of thi current wroapper class
        /// </summary>
        private string _strClasstext;

        /// <summary>
        /// The xmldocument with the resource
        /// </summary>
        private XmlDocument _xmlDoc;

        /// <summary>
        /// The root element of the xml resource
        /// </summary>
        private XmlElement _xmlRootElement;
        #endregion

        
        /// <summary>
        /// Overloaded Construktor defaulting the DependingObjects property to true
        /// </summary>
        /// <param name="type">The type to wrap</param>
        /// <param name="strNamespace">The namespace for the wrapper</param>
        /// <param name="strAssembly">The assembly of the wrapper</param>
        /// <param name="listAttributes">a list containig all new attributes like browsable, readonly or accessuid</param>
        public WrapperGenerator(
            Type type, 
            string strNamespace, 
            string strAssembly, 
            List<string> listAttributes)
            : this(type, strNamespace, strAssembly, listAttributes, true)
        { }

        /// <summary>
        /// The "real" construktor, initializing all needed varibles and building the wrapper class
        /// </summary>
        /// <param name="type">The type to wrap</param>
        /// <param name="strNamespace">The namespace for the wrapper</param>
        /// <param name="strAssembly">The assembly of the wrapper</param>
        /// <param name="listAttributes">a list containig all new attributes like browsable, readonly or accessuid</param>
        /// <param name="bWrapDependingObjects">indicades wheter depending objects will be wrapped or not</param>
        public WrapperGenerator(
            Type type, 
            string strNamespace,
            string strAssembly, 
            List<string> listAttributes, 
            bool bWrapDependingObjects)
        {
            // Runs before any field is set, so the resource document with its MainGroup entry
            // exists before writePropertyGridAttributes appends property entries to it.
            this.GenerateResource();

            _strNamespace = strNamespace;
            _bWrapDependingObjects = bWrapDependingObjects;
            _strAssembly = strAssembly;
            _listAttributes = listAttributes;

            // the var name for the wrapped object
            _strWrappedObjName = "_" + type.Name.ToLower() + c_strMEMBERSUFFIX;


            // the type to wrap
            _typeToWrap = type;
            
            // init the class text
            StringBuilder stringBClasstext = new StringBuilder();

            // get all properties of the type to wrap
            PropertyInfo[] piArray = type.GetProperties();

            // start with the namespace
            stringBClasstext.Append("namespace " + strNamespace + "\r\n" + "{\r\n");

            // build all needed usings
            buildUsings(stringBClasstext);

            // get unique guid for propertygrid control wrapper
            Guid guidWrapper = Guid.NewGuid();

            // wheter to add accessuid attribute to class or not
            if (_listAttributes.Contains("chkAccessUid"))
            {
                // A fresh Guid on every construction, so generating the same type twice yields
                // different class access uids.
                stringBClasstext.Append(string.Format(
                    "[AccessUid(\"{0}\")]\r\n",
                    guidWrapper));  
            }
            
            // for propertygrid control to use the right converter
            stringBClasstext.Append("[TypeConverter(typeof(SimpleExpand))]");


            // build class and members
            stringBClasstext.Append("\r\npublic class ");
            // The generated class name is "Wr_" plus the plain type name, e.g. "Wr_Motor"; ObjName
            // must build the same string.
            stringBClasstext.Append(c_strCLASSPRAEFIX);
            stringBClasstext.Append(type.Name);
            stringBClasstext.Append("\r\n{\r\n");

            // add al needed members
            BuildMembers(type, _strWrappedObjName, stringBClasstext, piArray);

            // add the needed constructors
            buildConstruktor(type, stringBClasstext);

            // add all needed properties
            buildProperties(_strWrappedObjName, stringBClasstext, piArray);

            // finish class
            stringBClasstext.Append("\r\n}\r\n}");


            // save text as a class content
            ClassText = stringBClasstext.ToString();
        }       

        #region METHODS


        /// <summary>
        /// the property for the xmlresource
        /// </summary>
        public XmlDocument XmlResource
        {
            get { return _xmlDoc; }
            private set { _xmlDoc = value; }
        }

        /// <summary>
        /// the object name for the wrappper class
        /// </summary>
        public string ObjName
        {
           // Must match the class name written in the constructor; both use the prefix and the
           // unqualified type name.
           get{ return c_strCLASSPRAEFIX  + _typeToWrap.Name; }
        }


        /// <summary>
        /// The class text
        /// </summary>
        public string ClassText
        {
            get { return _strClasstext; }
            private set { _strClasstext = value; }
        }

        /// <summary>
        /// Initialised the xmldocument
        /// </summary>
        /// <returns></returns>
        public XmlDocument GenerateResource()
        {
            _xmlDoc = new XmlDocument();
            // A null resolver keeps LoadXml from fetching any external DTD or entity referenced by
            // the template.
            _xmlDoc.XmlResolver = null;

            // load empty resource
            _xmlDoc.LoadXml(Resources.EmptyResource);

            // get the rootelement of the xml resource
            _xmlRootElement = _xmlDoc.DocumentElement;

            // add the first entry in the xml document (globalgroup belonging to TreeGridView)
            XmlElement element = _xmlDoc.CreateElement("data");
            XmlElement value = _xmlDoc.CreateElement("value");
            element.SetAttribute("name", "MainGroup");
            // This is the display text for the category key "MainGroup" that every generated
            // property names in its LocCategory attribute.
            value.InnerText = "HauptGruppe";
            _xmlRootElement.AppendChild(element);
            element.AppendChild(value);
            return _xmlDoc;
        }
        
        /// <summary>
        /// Helping method used to add an entry to the xml resource
        /// <param name="accessGuid">The accesss uid ( or resource uid ) that will be used in the resource</param>
        /// <param name="strPropertyName">The property name that will be added as resourceentries for the resource</param>
        /// </summary>
        private void AddResourceEntry(Guid accessGuid, string strPropertyName)
        {
            // create new entrie for the description
            XmlElement element = _xmlDoc.CreateElement("data");
            XmlElement value = _xmlDoc.CreateElement("value");
            // The "_d" suffix must match the key written by LocDescription, e.g. a Guid g gives
            // the key "g_d".
            element.SetAttribute("name", String.Format("{0}_d", accessGuid));
            value.InnerText = "Description for " + strPropertyName;
            _xmlRootElement.AppendChild(element);
            element.AppendChild(value);


            // create new entry for the dispaly name
            element = _xmlDoc.CreateElement("data");
            value = _xmlDoc.CreateElement("value");
            // The bare Guid is the key LocDisplayName looks up, so both entries share one Guid per
            // property.
            element.SetAttribute("name", accessGuid.ToString());
            value.InnerText = strPropertyName;
            _xmlRootElement.AppendChild(element);
            element.AppendChild(value);
        }

        #region BUILD
        /// <summary>
        /// Builds the needed using to the test
        /// </summary>
        /// <param name="strB"></param>
        private void buildUsings(StringBuilder strB)
        {
            strB.Append("\tusing System;\r\n");
            strB.Append("\tusing System.ComponentModel;\r\n");
            // Generated code refers to SimpleExpand and the Loc attributes, so this using must
            // stay in step with the namespace that holds them.
            strB.Append("\tusing de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;\r\n");
            strB.Append("\tusing de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters;\r\n");
            strB.Append("\r\n");
        }


        /// <summary>
        /// Builds all needed attributes for the attributed properties which are used in the code
        /// </summary>
        /// <param name="strPropertyName"></param>
        /// <param name="strB"></param>
        private void writePropertyGridAttributes(
            string strPropertyName, 
            StringBuilder strB)
        {
            // the name should begin with the capital namespace name, then Wr and then the type name itself
            string strNamespace = _strNamespace + "." + c_strCLASSPRAEFIX + _typeToWrap.Name;

            // get a guid for the access management
            Guid guidAccess = Guid.NewGuid();

            // Each property starts on a new line; the last attribute below is written without a
            // line break because the property text that follows opens with one.
            strB.Append("\r\n");
            
            // so remebmer, just like the wrapper class the access uid attribute is still optional, not all methods might need it
            if (_listAttributes.Contains("chkAccessUid"))
            {
                // A new Guid per call, so each property gets its own access uid and its own pair
                // of resource entries.
                strB.Append(String.Format("\t[AccessUid(\"{0}\")]\r\n", guidAccess.ToString())); 
            }

            // the same goes for any other attributes added by the user of the class
            if (_listAttributes.Contains("chkReadOnly"))
            {
                strB.Append("\t[ReadOnly(false)]\r\n");                
            }

            if (_listAttributes.Contains("chkBrowsable"))
            {
                strB.Append("\t[Browsable(true)]\r\n");                
            }

            // now add the attributes that will be used for the propertygrid generateion and resource generation
            strB.Append(String.Format("\t[LocCategory (\"MainGroup\", \"{0}\", \"{1}\")]\r\n", strNamespace, _strAssembly));
            // The "{2}_d" key must match the name written by AddResourceEntry for the description.
            strB.Append(String.Format("\t[LocDescription (\"{2}_d\", \"{0}\", \"{1}\")]\r\n", strNamespace, _strAssembly, guidAccess));
            strB.Append(String.Format("\t[LocDisplayName (\"{2}\", \"{0}\", \"{1}\")]", strNamespace, _strAssembly, guidAccess));


            // of course add an entry to the xmlresource
            AddResourceEntry(guidAccess, strPropertyName);
        }

        /// <summary>
        /// Builds all needed properties
        /// </summary>
        /// <param name="strWrappedObjName">the name for the variable storing the wrapped object with all the attributes</param>
        /// <param name="strB">the stringbuilder used for building the properties</param>
        /// <param name="pis">our piarray - storing all properties of the type</param>
        private void buildProperties(
            string strWrappedObjName, 
            StringBuilder strB, 
            PropertyInfo[] pis)
        {
            // first take all non-class types
            foreach (PropertyInfo pi in pis)
            {
                // Value types, enums and string are wrapped as plain pass-through properties; all
                // other class or interface types are handled in the second loop.
                if ((false == pi.PropertyType.IsClass &&
                    false == pi.PropertyType.IsInterface) ||
                    pi.PropertyType.Equals(typeof(string)))
                {
                    // write propertygrid attributes
                    this.writePropertyGridAttributes(pi.Name, strB);

                    // If neither accessor exists the property header is skipped, yet the closing
                    // brace below is still appended, so the output would not compile for such a
                    // property.
                    if (pi.CanRead || pi.CanWrite)
                    {
                        strB.Append("\r\n\tpublic ");
                        strB.Append(GetTypeSourceName(pi.PropertyType));
                        strB.Append(" ");
                        strB.Append(pi.Name);
                        strB.Append("\r\n\t{");

                        if (pi.CanRead)
                        {
                            strB.Append("\r\n\t\tget { return ");
                            strB.Append(strWrappedObjName);
                            strB.Append(".");
                            strB.Append(pi.Name);
                            strB.Append("; }");
                        }

                        if (pi.CanWrite)
                        {
                            strB.Append("\r\n\t\tset { ");
                            strB.Append(strWrappedObjName);
                            strB.Append(".");
                            strB.Append(pi.Name);
                            strB.Append(" = value; }");
                        }
                    }
                    strB.Append("\r\n\t}\r\n");
                }
            }

            // Now take all depending objects - but only when the boolean _bWrapDependingObjects is set to true
            // (if you want to save some space in the wrapping proccess if nested wraps are eliminitae anyway)
            if (true == _bWrapDependingObjects)
            {
                foreach (PropertyInfo pi in pis)
                {
                    // Only read-only or readable reference properties become nested wrappers;
                    // write-only ones still get attributes and a closing brace with no header.
                    if (pi.PropertyType.IsClass ||
                        pi.PropertyType.IsInterface)
                    {
                        if (!pi.PropertyType.Equals(typeof(string)))
                        {
                            if (pi.CanRead)
                            {
                                // write propertygrid attributes
                                this.writePropertyGridAttributes(pi.Name, strB);

                                // Must equal the field name declared in BuildMembers, since both
                                // call GetMemberName for the same property.
                                string strPropertyGridName = GetMemberName(pi);

                                // write Type Converter
                                strB.Append(
                                    "\r\n\t[TypeConverter(typeof(SimpleExpand))]");

                                // write property
                                strB.Append("\r\n\tpublic ");
                                strB.Append(c_strCLASSPRAEFIX);
                                strB.Append(pi.PropertyType.Name);
                                strB.Append(" ");
                                strB.Append(pi.Name);
                                strB.Append("\r\n\t{");

                                // get
                                strB.Append("\r\n\t\tget\r\n\t\t{\r\n");

                                // The nested wrapper is created lazily on first get and cached, so
                                // later changes to the wrapped object's reference are not seen.
                                strB.Append("\t\t\tif (" + strPropertyGridName + " == null)\r\n");
                                strB.Append(string.Format("\t\t\t\t{0} = new {1}{2}({3}.{4});",
                                    strPropertyGridName,
                                    c_strCLASSPRAEFIX,
                                    pi.PropertyType.Name,
                                    strWrappedObjName,
                                    pi.Name));

                                strB.Append("\r\n\r\n\t\t\t return ");
                                strB.Append(strPropertyGridName);
                                strB.Append("; \r\n\t\t}");
                            }
                            // the "end of the get" statement is also written for a read-only property - so always build it
                            strB.Append("\r\n\t}\r\n");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A little helping method which creates a beutiful variable name to save the wrapped objects ( Command -> commandWrap )
        /// </summary>
        /// <param name="pi">The propertyinfo with the Type and the Name</param>
        /// <returns>The wrapped object name that will be used in the code</returns>
        private string GetMemberName(
            PropertyInfo pi)
        {
            // the member variable for the wrapped object begins lower case 
            // - always with the suffix wrap 
            // - normally also with the prefix underscore (but not in this case)

            // lower-case the first letter only
            string strPropertyName = pi.Name + c_strMEMBERSUFFIX;

            // Substring(0, 1) would throw on an empty name, but property names are never empty.
            strPropertyName = strPropertyName.Substring(0, 1).ToLower() +
                strPropertyName.Substring(1);

            return strPropertyName;
        }

        /// <summary>
        /// Returns the type name as it has to be written in C# source, including generic arguments
        /// </summary>
        /// <param name="t">The type to name</param>
        /// <returns>The source name of the type</returns>
        private static string GetTypeSourceName(Type t)
        {
            if (!t.IsGenericType)
                return t.FullName.Replace('+', '.');

            string strName = t.GetGenericTypeDefinition().FullName;
            strName = strName.Substring(0, strName.IndexOf('`')).Replace('+', '.');

            List<string> listArgs = new List<string>();
            foreach (Type tArg in t.GetGenericArguments())
                listArgs.Add(GetTypeSourceName(tArg));

            return strName + "<" + string.Join(", ", listArgs.ToArray()) + ">";
        }
        /// <summary>
        /// Builds all needed member variables to store every wrapped object
        /// </summary>
        /// <param name="type">The type of the object to wrap (not the wrapper type - so it is not the wrapper class)</param>
        /// <param name="strWrappedObjName">the variable name to save the wrapped object for this wrapper class in ( this->(wrapped object) )</param>
        /// <param name="strB">the stringbuilder used for building the members</param>
        /// <param name="pis">our piarray - storing all properties of the type</param>
        private void BuildMembers(
            Type type 
            , string strWrappedObjName
            , StringBuilder strB
            , PropertyInfo[] pis)
        {
            // always save wrapped object itself ofcourse
            strB.Append("\r\n\tprivate ");
            // Uses the short type name, so the generated file needs the type's namespace in scope
            // or the type must be in the wrapper namespace.
            strB.Append(type.Name + " ");
            strB.Append(strWrappedObjName);
            strB.Append(";");


            // wheter to save any other attached objects - ifnot dont
            if (true == _bWrapDependingObjects)
            {
                // now save any other objects - dependend on the type
                foreach (PropertyInfo pi in pis)
                {
                    // but only for read properties ofcourse
                    if (pi.CanRead)
                    {
                        if (pi.PropertyType.IsClass ||
                           pi.PropertyType.IsInterface)
                        {
                            if (!pi.PropertyType.Equals(typeof(string)))
                            {
                                // These fields are declared under the same conditions as the
                                // nested getters in buildProperties; changing one filter without
                                // the other breaks the generated code.
                                strB.Append("\r\n\tprivate " + c_strCLASSPRAEFIX + pi.PropertyType.Name +
                                    " " + this.GetMemberName(pi) + ";");
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Builds the construtcor for the wrapper class (acutally wraps an object)
        /// </summary>
        /// <param name="type">the type of the object being wrapped</param>
        /// <param name="strB">the stringbuilder used to build the construtor</param>
        private void buildConstruktor(
            Type type 
            , StringBuilder strB)
        {
            // The parameter name has to differ from the field name, which always starts with "_"
            // and ends in "Wrap".
            string strObjVarName = "obj";

            strB.Append("\r\n\r\n\tpublic ");
            strB.Append(c_strCLASSPRAEFIX);
            strB.Append(type.Name);
            strB.Append("(" + type.Name + " " + strObjVarName +")");
            strB.Append("\r\n\t{");
            strB.Append("\r\n\t\t");
            // Assigns the field named by _strWrappedObjName, which must already be set in the
            // constructor before this runs.
            strB.Append(_strWrappedObjName + " = " + strObjVarName + ";");           
            strB.Append("\r\n\t}\r\n");
        }
        #endregion
        #endregion
    }
}
