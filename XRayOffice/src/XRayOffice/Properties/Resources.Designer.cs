#pragma warning disable 1591

namespace XRayOffice.Properties {
    using System.Reflection;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce la cache dell'istanza di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XRayOffice.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _40FF2BCA_C053_406c_AF3B_5146ACA05496 {
            get {
                return ResourceManager.GetString("40FF2BCA-C053-406c-AF3B-5146ACA05496", resourceCulture);
            }
        }
        
        internal static string _40FF2BCA_C053_406c_AF3B_5146ACA05496_d {
            get {
                return ResourceManager.GetString("40FF2BCA-C053-406c-AF3B-5146ACA05496_d", resourceCulture);
            }
        }
        
        internal static string AboutBoxCaption {
            get {
                return ResourceManager.GetString("AboutBoxCaption", resourceCulture);
            }
        }
        
        internal static string AboutBoxText {
            get {
                return ResourceManager.GetString("AboutBoxText", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon AppIcon {
            get {
                object obj = ResourceManager.GetObject("AppIcon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string ApplyingLayoutFailed {
            get {
                return ResourceManager.GetString("ApplyingLayoutFailed", resourceCulture);
            }
        }
        
        internal static string GetRefWindowIDFailed {
            get {
                return ResourceManager.GetString("GetRefWindowIDFailed", resourceCulture);
            }
        }
        
        internal static string InitBenutzerverwaltungFailed {
            get {
                return ResourceManager.GetString("InitBenutzerverwaltungFailed", resourceCulture);
            }
        }
        
        internal static string LoadingAppPanelFailed {
            get {
                return ResourceManager.GetString("LoadingAppPanelFailed", resourceCulture);
            }
        }
        
        internal static string LoadingSubPanelFailed {
            get {
                return ResourceManager.GetString("LoadingSubPanelFailed", resourceCulture);
            }
        }
        
        internal static string LoadingToolPanelFailed {
            get {
                return ResourceManager.GetString("LoadingToolPanelFailed", resourceCulture);
            }
        }
        
        internal static string LoadingXmlConfigFailed {
            get {
                return ResourceManager.GetString("LoadingXmlConfigFailed", resourceCulture);
            }
        }
        
        internal static string msgNoLogDirectory {
            get {
                return ResourceManager.GetString("msgNoLogDirectory", resourceCulture);
            }
        }
        
        internal static string msgNoLogFile {
            get {
                return ResourceManager.GetString("msgNoLogFile", resourceCulture);
            }
        }
        
        internal static string SaveChangesBoxCaption {
            get {
                return ResourceManager.GetString("SaveChangesBoxCaption", resourceCulture);
            }
        }
        
        internal static string SaveChangesBoxText {
            get {
                return ResourceManager.GetString("SaveChangesBoxText", resourceCulture);
            }
        }
        
        internal static string SlpashScreenFailed {
            get {
                return ResourceManager.GetString("SlpashScreenFailed", resourceCulture);
            }
        }
        
        internal static string strGivePassword {
            get {
                return ResourceManager.GetString("strGivePassword", resourceCulture);
            }
        }
        
        internal static string strGiveUserName {
            get {
                return ResourceManager.GetString("strGiveUserName", resourceCulture);
            }
        }
        
        internal static string strLayoutDelete {
            get {
                return ResourceManager.GetString("strLayoutDelete", resourceCulture);
            }
        }
        
        internal static string strLayoutRename {
            get {
                return ResourceManager.GetString("strLayoutRename", resourceCulture);
            }
        }
        
        internal static string strLayoutRenameText {
            get {
                return ResourceManager.GetString("strLayoutRenameText", resourceCulture);
            }
        }
        
        internal static string strLogOff {
            get {
                return ResourceManager.GetString("strLogOff", resourceCulture);
            }
        }
        
        internal static string strNewLayout {
            get {
                return ResourceManager.GetString("strNewLayout", resourceCulture);
            }
        }
        
        internal static string strNewLayoutMessage {
            get {
                return ResourceManager.GetString("strNewLayoutMessage", resourceCulture);
            }
        }
        
        internal static string strPassword {
            get {
                return ResourceManager.GetString("strPassword", resourceCulture);
            }
        }
        
        internal static string strProcessStarted {
            get {
                return ResourceManager.GetString("strProcessStarted", resourceCulture);
            }
        }
        
        internal static string strShowLogin {
            get {
                return ResourceManager.GetString("strShowLogin", resourceCulture);
            }
        }
        
        internal static string strShowLoginDesc {
            get {
                return ResourceManager.GetString("strShowLoginDesc", resourceCulture);
            }
        }
        
        internal static string strStartUp {
            get {
                return ResourceManager.GetString("strStartUp", resourceCulture);
            }
        }
        
        internal static string strUserName {
            get {
                return ResourceManager.GetString("strUserName", resourceCulture);
            }
        }
        
        internal static string strXRayOffice {
            get {
                return ResourceManager.GetString("strXRayOffice", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon XRayOffice {
            get {
                object obj = ResourceManager.GetObject("XRayOffice", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string XRayOfficeXmlFileDoesNotExist {
            get {
                return ResourceManager.GetString("XRayOfficeXmlFileDoesNotExist", resourceCulture);
            }
        }
    }
}
