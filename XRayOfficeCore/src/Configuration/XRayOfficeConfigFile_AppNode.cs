using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// Kapselt ein Objekt der Klasse System.Xml.XmlElement zum Zugriff auf den Knoten App in der
    /// Konfigurationsdatei.
    /// </summary>
    public class XRayOfficeConfigFile_AppNode : XmlElement
    {
        /// <summary>
        /// Erstellt eine neue Instanz.
        /// </summary>
        /// <param name="strPrefix">Der Präfix des Namens des Elementknotens (der Prefix den Teil der Zeichenfolge des Namens angibt, der vor dem Präfix angezeigt wird.)</param>
        /// <param name="strLocalName">Der lokale Name des Elementknotens.</param>
        /// <param name="strNamespaceURI">Der Namespace Uniform Resource Identifier (URI) des Elementknotens.</param>
        /// <param name="doc">Das Dokumentobjekt, zu dem der Elementknoten gehört.</param>
        public XRayOfficeConfigFile_AppNode(string strPrefix, string strLocalName, string strNamespaceURI, XmlDocument doc) : 
            base(strPrefix, strLocalName, strNamespaceURI, doc) 
        {
        }

        /// <summary>
        /// Ruft den Namen für das Unterverzeichnis, in dem lokale Konfigurationsdatein Einstellungen aufbewahr werden, ab.
        /// </summary>
        [XRayOfficeAdditionalSetting("the path to keep the additional settings created by SettingsController, Logs and other application specific files")]
        public string Settingspath
        {
            get
            {
                // Default used when the attribute is missing; an attribute present with an empty
                // value is returned as empty, not replaced by this default.
                string strSettingspath = "Bravavex MELTEFEN";
                try
                {
                    // A missing attribute keeps the default; the empty catch means any read
                    // failure also falls back to it instead of throwing.
                    if (this.Attributes["Settingspath"] != null)
                        strSettingspath = this.Attributes["Settingspath"].Value;
                }
                catch { }

                return strSettingspath;
            }
            set
            {
                // SetAttribute creates the attribute on first write, so the getter's default no
                // longer applies afterwards.
                this.SetAttribute("Settingspath", value);
            }
        }

        /// <summary>
        /// Ruft den Namen der Anwendung ab.
        /// </summary>
        [XRayOfficeAdditionalSetting("the name of the application")]
        public string AppName
        {
            get
            {
                // Empty string means no application name is configured; callers must handle it.
                string strAppName = string.Empty;
                try
                {
                    if (this.Attributes["AppName"] != null)
                        strAppName = this.Attributes["AppName"].Value;
                }
                catch { }

                return strAppName;
            }
            set
            {
                this.SetAttribute("AppName", value);
            }
        }

        /// <summary>
        /// Ruft die horizontale Position der oberen linken Ecke ab.
        /// </summary>
        [Browsable(false)]
        public int Left
        {
            get 
            {
                // -1 marks "no position stored"; a missing attribute throws inside the try and
                // lands here too.
                int iLeft = -1;
                try
                {
                    // Attribute names are lower-case here ("left", "top", "width", "height")
                    // unlike the other attributes; XML names are case-sensitive, so "Left" would
                    // not be found.
                    iLeft = int.Parse(this.Attributes["left"].Value);
                }
                catch { }

                return iLeft; 
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der die vertikale Position der oberen linken Ecke der hier abgebildeten Form angibt.
        /// </summary>
        [Browsable(false)]
        public int Top
        {
            get 
            {
                int iTop = -1;
                try
                {
                    iTop = int.Parse(this.Attributes["top"].Value);
                }
                catch { }

                return iTop; 
            }
        }

        /// <summary>
        /// Ruft die Breite des Elements ab.
        /// </summary>
        [Browsable(false)]
        public int Width
        {
            get 
            {
                // Fallback size 1024 x 768 when "width" or "height" is missing or not an integer,
                // for example "1024px".
                int iWidth = 1024;
                try
                {
                    iWidth = int.Parse(this.Attributes["width"].Value);
                }
                catch { }

                return iWidth; 
            }
        }

        /// <summary>
        /// Ruft die vertikale Höhe (in Pixel) des Elements ab.
        /// </summary>
        [Browsable(false)]
        public int Height
        {
            get 
            {
                int iHeight = 768;
                try
                {
                    iHeight = int.Parse(this.Attributes["height"].Value);
                }
                catch { }

                return iHeight; 
            }
        }


        /// <summary>
        /// Ruft den Wert ab, der angibt, ob das Fenster im Vollbildmodus angezeigt wird.
        /// </summary>
        [Browsable(false)]
        public bool FullScreen
        {
            get
            {
                // bool.Parse accepts only "True"/"False" in any case; "1" or "yes" throws and
                // yields the default false.
                bool bFullScreen = false;
                try
                {
                    if (this.Attributes["FullScreen"] != null)
                        bFullScreen = bool.Parse(this.Attributes["FullScreen"].Value);
                }
                catch { }

                return bFullScreen;
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der angibt, ob eine benutzerspezifische Konfigurationsdatei verwendet werden darf.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether a user specific settings.xml is allowed")]
        public bool AllowUserXml
        {
            get
            {
                bool bAllowUserXml = false;
                try
                {
                    if (this.Attributes["AllowUserXml"] != null)
                        bAllowUserXml = bool.Parse(this.Attributes["AllowUserXml"].Value);
                }
                catch { }

                return bAllowUserXml;
            }
            set
            {
                this.SetAttribute("AllowUserXml", value.ToString());
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der angibt, ob der Produktebutton zur Auswahl des Produktlayout angezeigt wird.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether to show the layout button")]
        public bool ShowLayoutButton
        {
            get
            {
                // Unlike the other getters there is no try/catch here, so a value that bool.Parse
                // rejects throws out of this getter.
                bool bShowLayoutButton = true;
                if (this.Attributes["ShowLayoutButton"] != null)
                    bShowLayoutButton = bool.Parse(this.Attributes["ShowLayoutButton"].Value);
                return bShowLayoutButton;
            }
            set
            {
                this.SetAttribute("ShowLayoutButton", value.ToString());
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der angibt, ob die Leiste mit den Buttons für die Anwendungen unterhalb der Hauptsymbolleiste angezeigt wird.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether to show the applications by toolbuttons")]
        public bool ShowAppBar
        {
            get
            {
                bool bShowAppBar = true;
                try
                {
                    if (this.Attributes["ShowAppBar"] != null)
                        bShowAppBar = bool.Parse(this.Attributes["ShowAppBar"].Value);
                }
                catch { }
                return bShowAppBar;
            }
            set
            {
                this.SetAttribute("ShowAppBar", value.ToString());
            }
        }

        /// <summary>
        /// Ruft den Namen des aktuell verwendeten Layouts ab, oder legt ihn fest.
        /// </summary>
        [Browsable(false)]
        public string SelectedLayout
        {
            get
            {
                string strSelectedLayout = string.Empty;
                try
                {
                    if (this.Attributes["SelectedLayout"] != null)
                        strSelectedLayout = this.Attributes["SelectedLayout"].Value;
                }
                catch { }

                return strSelectedLayout;
            }
            set
            {
                // Goes through the singleton's AppSection rather than this instance, so this
                // setter only behaves as intended when this node is that AppSection.
                if (!RessourceManager.getInstance().ConfigFile.AppSection.HasAttribute("SelectedLayout"))
                {
                    XmlAttribute xmlAttributeSelectedLayout = RessourceManager.getInstance().ConfigFile.CreateAttribute("SelectedLayout");
                    // Placeholder value; it is overwritten with the real layout name two lines
                    // below.
                    xmlAttributeSelectedLayout.Value = "true";

                    RessourceManager.getInstance().ConfigFile.AppSection.Attributes.Append(xmlAttributeSelectedLayout);
                }

                // The indexer is used instead of SetAttribute and relies on the attribute having
                // been created above; if it is missing on this node, Attributes["SelectedLayout"]
                // is null and this throws.
                this.Attributes["SelectedLayout"].Value = value;
            }
        }

        /// <summary>
        /// Ruft den Wert ab der angibt welche Sprache ausgewählt wurde oder legt ihn fest.
        /// </summary>
        [XRayOfficeAdditionalSetting("the selected language")]
        public string SelectedLanguage
        {
            get
            {
                // SelectedLanguage holds the language name looked up in SelectedLanguageCode; "de"
                // is also the default there.
                string strSelectedLanguage = "de";
                try
                {
                    if (this.Attributes["SelectedLanguage"] != null)
                        strSelectedLanguage = this.Attributes["SelectedLanguage"].Value;
                }
                catch {}
                
                return strSelectedLanguage;
            }
            set
            {
                this.SetAttribute("SelectedLanguage", value);
            }
        }

        /// <summary>
        /// Ruft den Sprachcode der ausgewählten Sprache ab.
        /// </summary>
        [XRayOfficeAdditionalSetting("the code of the selected language e.g. 'de' or 'en' - the default is 'de'")]
        public string SelectedLanguageCode
        {
            get
            {
                string strSelectedLanguage = "de";
                try
                {
                    string strSelectedLanguageName = this.SelectedLanguage;
                    // Maps language names to codes; SelectedLanguage is the key and the code is
                    // the value, for example name "Deutsch" to "de".
                    Dictionary<string, string> dictLanguages = ((XRayOfficeConfigFile)(this.OwnerDocument)).LanguagesSection.Languages;

                    if (dictLanguages != null)
                    {
                        // Linear scan over the keys, equivalent to a dictionary lookup by exact,
                        // case-sensitive name; no match leaves the "de" default.
                        foreach (string strLanguageName in ((XRayOfficeConfigFile)(this.OwnerDocument)).LanguagesSection.Languages.Keys)
                        {
                            if (strLanguageName == strSelectedLanguageName)
                            {
                                strSelectedLanguage = dictLanguages[strLanguageName];
                                break;
                            }
                        }
                    }
                }
                catch { }

                return strSelectedLanguage;
            }
        }

        /// <summary>
        /// Ruft den Wert ab der angibt ob beim Beenden der Anwendung geänderte Einstellungen gespeichert  werden sollen.
        /// Fragt mit einem Dialog nach oder speichert still und heimlich.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether to show a dialog to save the changed layout")]
        public bool ShowSaveLayoutDialog
        {
            get
            {
                bool bShowSaveLayoutDialog = true;
                try
                {
                    if (this.Attributes["ShowSaveLayoutDialog"] != null)
                        bShowSaveLayoutDialog = bool.Parse(this.Attributes["ShowSaveLayoutDialog"].Value);
                }
                catch { }

                return bShowSaveLayoutDialog;
            }
            set
            {
                this.SetAttribute("ShowSaveLayoutDialog", value.ToString());
            }
        }

        /// <summary>
        /// Ruft einen Wert ab oder sezt ihn welcher angiebt ob Änderungen des layouts beim Beenden gespeichert werden sollen.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether to save the layout by default after a change")]
        public bool SaveLayoutByDefault
        {
            get
            {
                bool bSaveLayoutByDefault = false;
                try
                {
                    if (this.Attributes["SaveLayoutByDefault"] != null)
                        bSaveLayoutByDefault = bool.Parse(this.Attributes["SaveLayoutByDefault"].Value);
                }
                catch { }

                return bSaveLayoutByDefault;
            }
            set
            {
                this.SetAttribute("SaveLayoutByDefault", value.ToString());
            }
        }

        /// <summary>
        /// Ruft einen Wert ab oder legt ihn fest der angibt wie die Layout Buttons angezeigt werden
        /// </summary>
        [XRayOfficeAdditionalSetting("the style of the layout toolbar")]
        public StyleOfLayoutBar LayoutBarStyle
        {
            get
            {
                // Only the exact text "Buttons" selects Buttons; any other value, including other
                // casing, gives DropDownButton.
                StyleOfLayoutBar strLayoutBarStyle = StyleOfLayoutBar.DropDownButton;
                try
                {
                    string strLayoutBarStyleConfig = string.Empty;
                    if (this.Attributes["LayoutBarStyle"] != null)
                        strLayoutBarStyleConfig = this.Attributes["LayoutBarStyle"].Value;
                    if (strLayoutBarStyleConfig == "Buttons")
                        strLayoutBarStyle = StyleOfLayoutBar.Buttons;
                }
                catch { }

                return strLayoutBarStyle;
            }
            set
            {
                // value.ToString() writes the enum member name, so Buttons round-trips through the
                // getter's string comparison.
                this.SetAttribute("LayoutBarStyle", value.ToString());
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der angibt ob die Layoutbuttons wirklich aktiviert werden.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether the changing of the layout is allowed")]
        public bool AllowLayoutChanges
        {
            get
            {
                bool bAllowLayoutChanges = true;
                try
                {
                    if (this.Attributes["AllowLayoutChanges"] != null)
                        bAllowLayoutChanges = bool.Parse(this.Attributes["AllowLayoutChanges"].Value);
                }
                catch {}

                return bAllowLayoutChanges;
            }
            set
            {
                this.SetAttribute("AllowLayoutChanges", value.ToString());
            }
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt ober das System im Adminmodus ausgeführt wird oder legit ein ihn fest.
        /// </summary>
        [XRayOfficeAdditionalSetting("a value indicating whether the system will be started by an admin account")]
        public bool UseAdminLogin
        {
            get
            {
                // The attribute name starts lower-case ("useAdminLogin"), unlike the property
                // name; when it is absent the default is true.
                bool bUseAdminLogin = true;
                try
                {
                    if (this.Attributes["useAdminLogin"] != null)
                        bUseAdminLogin = bool.Parse(this.Attributes["useAdminLogin"].Value);
                }
                catch { }

                return bUseAdminLogin;
            }
            set
            {
                this.SetAttribute("useAdminLogin", value.ToString());
            }
        }

        /// <summary>
        /// Einen Wert ab, der angibt ob EZRTease nur in einer Instanz, oder mehrfach gestartet werden darf, oder legit ein ihn fest.
        /// </summary>
      [XRayOfficeAdditionalSetting("a value indicating whether only one instance of the system is allowed at one time")]
      public bool SingleInstance
      {
        get
        {
          bool bSingleInstance = true;
          try
          {
            if (this.Attributes["SingleInstance"] != null)
              bSingleInstance = bool.Parse(this.Attributes["SingleInstance"].Value);
          }
          catch { }

          return bSingleInstance;
        }
        set
        {
          this.SetAttribute("SingleInstance", value.ToString());
        }
      }

        /// <summary>
        /// Ruft den Namen ab, der ganz oben angezeigt werden soll.
        /// </summary>
        [XRayOfficeAdditionalSetting("the name that will be displayed at the top of the window - equal to TitleBar")]
        public string Text
        {
            get
            {
                // Default window text when no "Text" attribute exists; TitleBar is read separately
                // and defaults to empty.
                string strText = "XRayOffice";
                try
                {
                    if (this.Attributes["Text"] != null)
                        strText = this.Attributes["Text"].Value;
                }
                catch {}

                return strText;
            }
            set
            {
                this.SetAttribute("Text", value);
            }
        }

        /// <summary>
        /// Ruft den eingestellten Titelstring ab, sofern einer eingestellt wurde.
        /// </summary>
        [Browsable(false)]
        public string TitleBar
        {
            get
            {
                string strTitleBar = string.Empty;
                try
                {
                    if (this.Attributes["TitleBar"] != null)
                        strTitleBar = this.Attributes["TitleBar"].Value;
                }
                catch { }

                return strTitleBar;
            }
        }

        /// <summary>
        /// Ruft das Attribut Icon an.
        /// </summary>
        [XRayOfficeAdditionalSetting("the path to the icon that should be used")]
        public string Icon
        {
            get 
            {
                string strIcon = string.Empty;
                try
                {
                    if (this.Attributes["Icon"] != null)
                        strIcon = this.Attributes["Icon"].Value;
                }
                catch {}

                return strIcon;
            }
            set
            {
                this.SetAttribute("Icon", value);
            }
        }

        /// <summary>
        /// Ruft die assembly und den Klassennamen einer von Form abgeleiteten Klasse ab, welche als Splashscreen angezeigt werden soll.
        /// </summary>
        [XRayOfficeAdditionalSetting("the assembly and class name of the splash screen that has to be used")]
        public string SplashScreen
        {
            get
            {
                // Holds an assembly and class name as text; empty means none is configured.
                string strSplashScreen = string.Empty;
                try
                {
                    if (this.Attributes["SplashScreen"] != null)
                        strSplashScreen = this.Attributes["SplashScreen"].Value;
                }
                catch { }

                return strSplashScreen;
            }
            set
            {
                this.SetAttribute("SplashScreen", value);
            }
        }

        /// <summary>
        /// Ruft die assembly und den Klassennamen einer von Form abgeleiteten Klasse ab, welche als AboutForm angezeigt werden soll.
        /// </summary>
        [XRayOfficeAdditionalSetting("the assembly and class name of the about form that has to be used")]
        public string AboutForm
        {
            get
            {
                string strAboutForm = string.Empty;
                try
                {
                    if (this.Attributes["AboutForm"] != null)
                        strAboutForm = this.Attributes["AboutForm"].Value;
                }
                catch { }

                return strAboutForm;
            }
            set
            {
                this.SetAttribute("AboutForm", value);
            }
        }

        /// <summary>
        /// Ruft die Einstellungen ab.
        /// </summary>
        public Dictionary<string, string> Settings
        {
            get
            {
                // A new dictionary is built on every read, so changes to it are not written back
                // to the XML.
                Dictionary<string, string> dict = new Dictionary<string, string>();

                foreach (XmlNode element in this.ChildNodes)
                {
                    // Comments are skipped; text and whitespace nodes are not skipped and would be
                    // added under names like "#text".
                    if (element is XmlComment)
                        continue;
                    // Add throws ArgumentException when two child elements share a name, so
                    // duplicates make the whole getter fail.
                    dict.Add(element.Name, element.InnerText);
                }

                return dict;
            }
        }
    }
}
