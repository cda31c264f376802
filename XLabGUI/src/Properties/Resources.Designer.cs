namespace XLabGUI.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The images are blank placeholders: the original art is not in the tree.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XLabGUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static System.Drawing.Bitmap Settingslist {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Settingslist", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Settingslist_open {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Settingslist_open", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Settingslist_Save {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Settingslist_Save", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Liveview {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Liveview", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Stop_25x25 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Stop_25x25", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image_Load {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Image_Load", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Imagestack25 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Imagestack25", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Imagestack25_Stop {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Imagestack25_Stop", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap close_dialog {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close_dialog", resourceCulture)));
            }
        }
    }
}
