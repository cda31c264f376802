/*
 * Keeps one process-wide manager that loads the office XML configuration. It builds the common
 * object cache, the applications, tools and desk panels that the file names, and raises desktop
 * events about layout, language, hotkeys, the user and application lifetime. LoadOfficeXML must
 * run first: it calls Clean, loads the file, sets language and layout, and creates the splash
 * screen. ParseOfficeXML writes its progress to that splash screen, fills the cache from the
 * resources section, and then loads app, tool and desk panels, which may look objects up in the
 * cache. Every created form and object is also kept in _listObjects, so that Clean can close and
 * dispose it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.ServiceProcess;
using System.Globalization;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.NetCOM;
using XRayOfficeCore.Messaging;
using XRayOfficeCore.AccessManagement;
using System.Xml;
using XRayOfficeCore.GUI;
using XRayOfficeCore.CommonCache;

namespace XRayOfficeCore
{
    /// <summary>
    /// Only one instance is meant to exist, reached through getInstance; the protected constructor
    /// means only derived types can create others. Handles in the configuration have the form
    /// file:class and are split at the first colon found from index 3, which skips a drive-letter
    /// colon: for "C:\p\a.dll:Ns.Cls" the file part is "C:\p\a.dll" and the class is "Ns.Cls".
    /// </summary>
    public class RessourceManager
    {
        #region Attributes
        // Singleton

        private static RessourceManager s_ressourceManager;

        /// <summary>
        /// The CommonCache singleton. It holds panel assemblies keyed by their full name, and
        /// resource objects keyed by their configuration node name.
        /// </summary>
        protected CommonCache.CommonCache _commonCache;

        /// <summary>
        /// Null before LoadOfficeXML and again after CloseOfficeXML; ParseOfficeXML returns at once
        /// while it is null.
        /// </summary>
        protected Configuration.XRayOfficeConfigFile _configFile;
        protected string _strLoggerName;
        protected string _strApplicationName;
        /// <summary>
        /// Read from the application settings in the constructor and in Clean; setting it through
        /// IsUserManagmentRequired raises UserManagmentRequiredChanged only when the value really
        /// changes.
        /// </summary>
        protected bool _isUserManagmentRequired;
        protected string _strCurrentLanguage;
        protected string _strCurrentLayout;

        /// <summary>
        /// Created by InitSplashSceen at the end of LoadOfficeXML. SetSplashText and every parse
        /// and load method report through it, so they need LoadOfficeXML to have run first.
        /// </summary>
        protected ISplashScreen _splashScreen;

        /// <summary>
        /// Stays null until the Messaging property is first read; it is registered once and
        /// unregistered in the finalizer.
        /// </summary>
        protected IpcChannel _messagingChannel;

        /// <summary>
        /// Always holds the global application under
        /// Properties.Settings.Default.GlobalApplicationName: the constructor adds it and
        /// ClearApplications adds it again. Other entries are keyed by their handle plus a numeric
        /// suffix, such as "_1" or "_2".
        /// </summary>
        protected Dictionary<string, Application> _dictApplications;
        /// <summary>
        /// Replaced by the configuration's AppSection.Settings in ParseOfficeXML, and written back
        /// as child elements of the App node by WriteSettings.
        /// </summary>
        protected Dictionary<string, string> _dictSettings;
        /// <summary>
        /// Filled by RegisterHotKey and emptied entry by entry by UnregisterHotKey; duplicates are
        /// allowed because List.Add does not check for them.
        /// </summary>
        protected List<HotKey> _listHotKeys;

        /// <summary>
        /// Filled lazily by the RightsServer getter from the first cached object that implements
        /// IRightsServer.
        /// </summary>
        protected IRightsServer _rightsServer;
        protected IStatusForm _frmStatus;
        /// <summary>
        /// Forms and objects created while parsing, in creation order. Clean walks this list
        /// backwards, closing forms first and disposing the rest afterwards.
        /// </summary>
        protected List<Object> _listObjects;

        private Form  _xrayOfficeMainForm;
        #endregion

        // Singleton-Class

        #region Events

        // Desktop Events

        public event ChangedLayoutDelegate LayoutChangingBegin;
        /// <summary>
        /// SelectLayout raises LayoutChangingBegin, this event, CurrentLayoutChanged and
        /// LayoutChangingFinished in that order, all with the new layout name and after the field
        /// is already set.
        /// </summary>
        public event ChangedLayoutDelegate CurrentLayoutChanging;
        public event ChangedLayoutDelegate CurrentLayoutChanged;
        public event ChangedLayoutDelegate LayoutChangingFinished;
        /// <summary>
        /// SelectLanguage raises CurrentLanguageChanging and then this event, both with a
        /// CultureInfo built from the code and after the field is already set.
        /// </summary>
        public event ChangedLanguageDelegate CurrentLanguageChanged;
        public event ChangedLanguageDelegate CurrentLanguageChanging;
        /// <summary>
        /// Raised only by RaiseCurrentUserChangedEvent, with the rights server's current user as
        /// the sender.
        /// </summary>
        public event CurrentUserChanged_Handler CurrentUserChanged;
        /// <summary>
        /// Raised by CloseOfficeXML while the configuration is still loaded, before the rights
        /// server logs off and before the file is saved.
        /// </summary>
        public event ClosingOfficeXmlDelegate_Handler ClosingOfficeXml;
        /// <summary>
        /// RegisterHotKey raises this event after adding the key to the list; HotKeyUnregister is
        /// raised after removing it, and HotKeyHit only by HitHotKey.
        /// </summary>
        public event HotKey_Handler HotKeyRegister;
        public event HotKey_Handler HotKeyHit;
        public event HotKey_Handler HotKeyUnregister;
        /// <summary>
        /// Raised by CreateApplication with the application as the sender. By then the application
        /// is in the dictionary and its hosted panes are handed over, but it is not yet docked or
        /// loaded.
        /// </summary>
        public event ApplicationAction_Handler ApplicationCreated;
        public event ApplicationAction_Handler ApplicationDestroying;
        /// <summary>
        /// Raised by ClearApplications after the dictionary has been refilled with a fresh global
        /// application.
        /// </summary>
        public event ApplicationsCleared_Handler ApplicationsCleared;
        public event UserManagmentRequiredChanged_Handler UserManagmentRequiredChanged;
        /// <summary>
        /// Raised by AddStaticExtraMenuItem for every loaded panel whose IPanel.StaticMenuItem is
        /// not null.
        /// </summary>
        public event EventHandler<ToolStripMenuItemEventArgs> StaticMenuItemAdded;
        /// <summary>
        /// Raised by OnXRayOfficeLoadedEvent, which calls each handler on its own so that one
        /// failing handler does not stop the others.
        /// </summary>
        public event EventHandler XRayOfficeLoaded;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the applications path.
        /// </summary>
        /// <value>The applications path.</value>
        public static string ApplicationPath
        {
            get
            {
                // The folder of the executing assembly, which is this library's file and not
                // necessarily the process's working directory. GetFullFilePath falls back to this
                // folder for relative names that do not exist in the working directory.
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Provides acess to the object-list of the common object repository
        /// </summary>
        /// <value>The common cache.</value>
        public CommonCache.CommonCache CommonCache
        {
            get
            {
                return _commonCache;
            }
        }

        /// <summary>
        /// Returns all Assemblies loaded into the ObjectCache
        /// </summary>
        /// <value>The assemblies.</value>
        public Hashtable Assemblies
        {
            get
            {
                // Filters the cache by the type name string; the keys are assembly full names,
                // because AddPanelAssembly stores assemblies under Assembly.FullName, and
                // CreateApplication looks them up by that name.
                return _commonCache.GetObjectsByType("System.Reflection.Assembly");
            }
        }

        /// <summary>
        /// Provides acess to the loaded applications without the global application
        /// </summary>
        /// <value>The applications.</value>
        public Dictionary<string, Application> Applications
        {
            // Returns a new dictionary without the global application. Adding or removing entries
            // in it leaves the manager's own dictionary untouched, but the Application objects are
            // shared.
            get { return GetApplications(); }
        }

        /// <summary>
        /// Provides acess to the path of the XRay XmlFile (officeXml)
        /// </summary>
        /// <value>The configFile.</value>
        public XRayOfficeConfigFile ConfigFile
        {
            // Null until LoadOfficeXML has run, and again after CloseOfficeXML.
            get { return _configFile; }
        }

        /// <summary>
        /// Current authorized user
        /// </summary>
        /// <value>The current user.</value>
        public User CurrentUser
        {
            get
            {
                // Returns null when no cached object implements IRightsServer, so callers must
                // check before using the user.
                if (RightsServer == null)
                    return null;

                return RightsServer.CurrentUser;
            }
        }

        /// <summary>
        /// Gets and Sets the current Language
        /// </summary>
        /// <value>The current language.</value>
        public string CurrentLanguage
        {
            get { return _strCurrentLanguage; }
            // Always goes through SelectLanguage, so every assignment raises both language events,
            // even when the value is unchanged.
            set { SelectLanguage(value); }
        }

        /// <summary>
        /// Returns a dictionary of available Languages
        /// </summary>
        /// <value>The available languages.</value>
        public Dictionary<string, string> AvailableLanguages
        {
            get 
            {
                // Reads _configFile, so it needs a loaded configuration; without a languages
                // section a fresh empty dictionary is returned each time.
                if (_configFile.LanguagesSection != null)
                {
                    return _configFile.LanguagesSection.Languages;
                }
                else
                    return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Gets and Sets the Current Layout.
        /// </summary>
        /// <value>The current layout.</value>
        public string CurrentLayout
        {
            get { return _strCurrentLayout; }
            // Always goes through SelectLayout, so every assignment raises all four layout events,
            // even when the name is unchanged.
            set { SelectLayout(value); }
        }

        /// <summary>
        /// Gibt die "globa" Application.
        /// </summary>
        /// <value>The global application.</value>
        public Application GlobalApplication
        {
            // Relies on the dictionary invariant that the global application entry is always
            // present; the lookup throws KeyNotFoundException otherwise.
            get { return GetGlobalApplication(); }
        }


        /// <summary>
        /// Provides acess to the splash Screen
        /// </summary>
        /// <value>The splash screen.</value>
        public ISplashScreen SplashScreen
        {
            get { return _splashScreen; }
        }


        /// <summary>
        /// Returns a reference to the Action-Log-Form
        /// </summary>
        /// <value>The status form.</value>
        public IStatusForm StatusForm
        {
            get { return _frmStatus; }
            set { _frmStatus = value; }
        }

        /// <summary>
        /// Provides Debug-Method
        /// </summary>
        /// <value>The debug.</value>
        [Obsolete("use the XRayOfficeCore.Logger instead")]
        public DebugLogger Debug
        {
            get { return DebugLogger.getInstance(); }
        }

        /// <summary>
        /// Provides Acess to the Messaging-Server
        /// </summary>
        /// <value>The messaging.</value>
        [Obsolete("Use XRayOffice.Messaging.Messanger instead, except you want to send messages to over Process Borders.")]
        public MessagingServer Messaging
        {
            get
            {   
                // registriere die Ein- Ausgabekanäle nach Einmalaufruf der Messaging-Eigenschaft
                // setze die Kanäle vom Typ IpcChannel 
                if (_messagingChannel == null)
                {
                    // The port name is a new GUID whenever the channel is created, so each process
                    // listens on its own IPC port, and the channel is created only once per
                    // instance.
                    Dictionary<string, string> dictChannelFunctionalityProperties = new Dictionary<string,string>();
                    dictChannelFunctionalityProperties.Add("portName", Guid.NewGuid().ToString());
                    // The IpcChannel property authorizedGroup limits which accounts may connect to
                    // the port; its value comes from the resources.
                    dictChannelFunctionalityProperties.Add("authorizedGroup", Properties.Resources.authorizedGroup);
                    
                    BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();
                    BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();
                    // TypeFilterLevel.Full lets the server side deserialize every serializable
                    // type, including object references that are passed back to this process as
                    // callbacks.
                    serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
                    _messagingChannel = new IpcChannel(dictChannelFunctionalityProperties, clientSinkProvider, serverSinkProvider);
                    // The channel is registered with ensureSecurity set to false. Because
                    // _messagingChannel is then set, later reads of Messaging skip this block.
                    ChannelServices.RegisterChannel(_messagingChannel, false);
                }
                
                // Activator.GetObject only builds a transparent proxy for the configured URL; no
                // connection is made until the first remote call, which is why reachability is
                // tested separately below.
                MessagingServer msgServer = (MessagingServer)Activator.GetObject(typeof(MessagingServer), Properties.Settings.Default.MessagingServerUrl);
                // The controller is created on every platform, but its Status is read only when
                // boolServiceManager is true.
                ServiceController service = new ServiceController(Properties.Settings.Default.MessagingServiceName);
                // Only Windows has a service manager (Mono's ServiceController throws NotImplementedException):
                // elsewhere the messaging host is started by hand (README) and runs when it answers.
                bool boolServiceManager = Environment.OSVersion.Platform == PlatformID.Win32NT;
                // A paused service is continued and a stopped one is started. Any other
                // non-running state, such as a pending start, is only waited for, for at most 30
                // seconds.
                if (boolServiceManager && service.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    if (service.Status == ServiceControllerStatus.Paused)
                        service.Continue();
                    if (service.Status == ServiceControllerStatus.Stopped)
                        service.Start();
                    // Start and Continue return at once; a service that is not running after the
                    // wait leads to the connection error below.
                    try { service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30)); }
                    catch (System.ServiceProcess.TimeoutException) { }
                }

                // On Windows success means the service now reports Running; elsewhere it means a
                // real call through the proxy succeeded.
                if (boolServiceManager ? service.Status == ServiceControllerStatus.Running : MessagingHostAnswers(msgServer))
                {
                    if (msgServer == null)
                        return null;
                    else
                        return msgServer;
                }
                else
                {
                    // Raised when the service did not reach Running or the host did not answer, so
                    // callers of Messaging must expect a RemotingException.
                    throw new RemotingException(Properties.Resources.MessagingServiceConnectionFailedError);
                }
            }
        }

        /// <summary>
        /// Without a service manager the messaging host runs when its MessagingServer answers a call.
        /// </summary>
        private static bool MessagingHostAnswers(MessagingServer msgServer)
        {
            try
            {
                // Reading Events forces a round trip through the proxy. A RemotingException, such
                // as nothing listening on the port, counts as no host; any other exception reaches
                // the caller.
                return msgServer.Events != null;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gibts eine Liste der Objekte im Objektcache aus.
        /// </summary>
        /// <value>The objects.</value>
        public List<object> Objects
        {
            // Returns the live list, not a copy; adding to it or removing from it changes what
            // Clean will close and dispose.
            get { return _listObjects; }
        }

        /// <summary>
        /// Gibt eine Liste der Hotkeys zurück
        /// </summary>
        /// <value>The hot keys.</value>
        public List<HotKey> HotKeys
        {
            // Returns the live hotkey list; changing it directly raises none of the hotkey events.
            get { return _listHotKeys; }
        }

        /// <summary>
        /// Gibt an, ob der Benutzer angemeldet sein muss.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is user managment required; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserManagmentRequired
        {
            get { return _isUserManagmentRequired; }
            set
            {
                // Compares with the stored value first, so assigning the same value raises no
                // event.
                if (value != _isUserManagmentRequired)
                {
                    _isUserManagmentRequired = value;
                    OnUserManagmentRequiredChanged();
                }
            }
        }

        /// <summary>
        /// Gibt den Produktnamen des Loggings zurück.
        /// </summary>
        /// <value>The name of the logger.</value>
        public string LoggerName
        {
            // Reset from Properties.Settings.Default.LoggerName in the constructor and in Clean;
            // nothing shown here reads it from the configuration file.
            get { return _strLoggerName; }
        }

        /// <summary>
        /// Gibt den Titel der Applikation zurück
        /// </summary>
        /// <value>The name of the application.</value>
        public string ApplicationName
        {
            get { return _strApplicationName; }
        }

        /// <summary>
        /// Returns a dictionary with additional global settings 
        /// </summary>
        /// <value>The settings.</value>
        public Dictionary<string, string> Settings
        {
            get { return _dictSettings; }
            set { _dictSettings = value; }
        }

        /// <summary>
        /// Returns a reference to the Panel, that is able to control the user access in the application. 
        /// If there is not implemented a IRightsServer in the Application, null will be returned
        /// </summary>
        /// <value>The rights server.</value>
        public IRightsServer RightsServer
        {
            get
            {
                // Scans the cache only while no rights server has been found. Once one is found it
                // is kept, and later reads skip the scan.
                if (_rightsServer == null)
                {
                    foreach (object o in _commonCache.Values)
                    {
                        // The first cached value that implements IRightsServer wins, so with
                        // several candidates the result depends on the order in which the cache
                        // enumerates its values.
                        if (o is IRightsServer)
                        {
                            _rightsServer = (IRightsServer)(o);
                            break;
                        }
                    }
                }
                return _rightsServer;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the XRay officeMain form.
        /// </summary>
        /// <value>The XRay officeMain form.</value>
        public Form XRayOfficeMainForm
        {
            get { return _xrayOfficeMainForm; }
            set { _xrayOfficeMainForm = value; }
        }

        #region Methods

        // Methoden für das Ressourcen-Management

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns></returns>
        public static RessourceManager getInstance()
        {
            // Lazy creation with no locking; the constructor runs on the first call and every
            // later call returns the same instance.
            if (s_ressourceManager == null)
                s_ressourceManager = new RessourceManager();
            return s_ressourceManager;
        }

        /// <summary>
        /// Ensures the visibility of the given form.
        /// </summary>
        /// <param name="form">The form.</param>
        public static void EnsureFormVisibility(System.Windows.Forms.Form form)
        {
            try
            {
                Size virtScreenSize = SystemInformation.VirtualScreen.Size;
                // The four edges of the virtual screen, which spans all monitors, so a form may
                // sit on any monitor.
                int left = SystemInformation.VirtualScreen.Left;
                int right = SystemInformation.VirtualScreen.Right;
                int bottom = SystemInformation.VirtualScreen.Bottom;
                int top = SystemInformation.VirtualScreen.Top;

                #region Left
                // The left edge is clamped before the right edge. A form wider than the screen
                // therefore ends up right-aligned with its left part off-screen: right 1920, Left
                // 0, Width 2000 gives Left -80.
                if (form.Left < left)
                {
                    form.Left = left;
                }
                #endregion

                #region Right
                // With right 1920, Left 1800 and Width 400, the right edge 2200 lies past the
                // screen, so Left becomes 1520.
                if ((form.Left + form.Width) > right)
                {
                    form.Left = (right - form.Width);
                }
                #endregion

                #region Bottom
                // The bottom edge is clamped before the top edge. A form taller than the screen
                // ends up top-aligned: bottom 1080, Height 1200, Top 0 gives Top -120 here, and 0
                // in the top check below.
                if ((form.Top + form.Height) > bottom)
                {
                    form.Top = bottom - form.Height;
                }
                #endregion

                #region Top
                // Runs last, so the top edge always stays on the virtual screen, even when the
                // bottom edge then hangs below it.
                if (form.Top < top)
                {
                    form.Top = top;
                }
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// Gets the full file path.
        /// </summary>
        /// <param name="strFilename">The filename.</param>
        /// <returns></returns>
        public static string GetFullFilePath(string strFilename)
        {
            // Returns String.Empty only if neither branch runs; both branches always assign.
            string strFullPath = String.Empty;
            // A name that exists relative to the current working directory, or an absolute path
            // that exists, is turned into an absolute path by FileInfo.FullName.
            if (File.Exists(strFilename))
            {
                FileInfo fi = new FileInfo(strFilename);
                strFullPath = fi.FullName;

            }
            else
            {
                // Otherwise the name is combined with ApplicationPath without checking that the
                // file exists: "Panels.dll" becomes "<ApplicationPath>\Panels.dll". Path.Combine
                // returns a rooted second argument unchanged.
                strFullPath = Path.Combine(ApplicationPath, strFilename);
            }
            return strFullPath;
        }

        /// <summary>
        /// Gets the about form.
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Form GetAboutForm()
        {
            System.Windows.Forms.Form form = null;

            try
            {
                // An empty AboutForm entry selects the built-in frmAbout; any other value is read
                // as a file:class handle.
                string strAboutForm = ConfigFile.AppSection.AboutForm;
                if (strAboutForm == string.Empty)
                {
                    form = new frmAbout();
                }
                else
                {
                    try
                    {
                        // The file part ends at the first colon found from index 3, so a
                        // drive-letter colon at index 1 is not taken as the separator.
                        string strFileName = strAboutForm.Substring(0, strAboutForm.IndexOf(":", 3));
                        string strClassName = strAboutForm.Substring(strAboutForm.IndexOf(":", 3) + 1);
                        Assembly ass = Assembly.LoadFile(GetFullFilePath(strFileName));

                        // Assembly.CreateInstance returns null when the class is not found, and
                        // null is not a Form, so a missing class also falls back to frmAbout.
                        object obj = ass.CreateInstance(strClassName);
                        if (obj is System.Windows.Forms.Form)
                        {
                            form = (System.Windows.Forms.Form)obj;
                        }
                        else
                            form = new frmAbout();
                    }
                    catch
                    {
                        // Any failure while loading the custom form shows a message box, logs an
                        // error and falls back to frmAbout, so the caller still gets a form.
                        string strText = "Init of AboutForm failed";
                        System.Windows.Forms.MessageBox.Show(strText);
                        Logger.getInstance().Write(strText,LogType.Error);
                        form = new frmAbout();
                    }
                    // Only the configured-handle path, or its fallback, is forced to the screen
                    // centre; the default frmAbout keeps its own start position.
                    form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                }
            }
            catch(Exception ex)
            {
                // Failures outside the inner try, such as reading ConfigFile before a file is
                // loaded, are logged, and the method then returns null.
                Logger.getInstance().Write(ex, LogType.Error);
            }
            return form;
        }

        /// <summary>
        /// Raises the user managment required changed.
        /// </summary>
        protected void OnUserManagmentRequiredChanged()
        {
            // Raised with the manager as the sender and empty event arguments.
            if (UserManagmentRequiredChanged != null)
                UserManagmentRequiredChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the application created event.
        /// </summary>
        /// <param name="application">The application.</param>
        protected void OnApplicationCreated(Application application)
        {
            // The application itself is the sender, so handlers recognise which application was
            // created from the sender argument.
            if (ApplicationCreated != null)
                ApplicationCreated(application, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the application destroying event.
        /// </summary>
        /// <param name="application">The application.</param>
        protected void OnApplicationDestroying(Application application)
        {
            // Raised while the application is still in the dictionary, so handlers can still look
            // up its key.
            if (ApplicationDestroying != null)
                ApplicationDestroying(application, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the applications cleared event.
        /// </summary>
        protected void OnApplicationsCleared()
        {
            if (ApplicationsCleared != null)
                ApplicationsCleared(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the current user changed event.
        /// </summary>
        public void RaiseCurrentUserChangedEvent()
        {
            // RightsServer is read only when a handler is attached; a handler attached without any
            // cached rights server leads to a NullReferenceException here.
            if (CurrentUserChanged != null)
                CurrentUserChanged(RightsServer.CurrentUser, EventArgs.Empty);

        }

        /// <summary>
        /// Selects a Language
        /// </summary>
        /// <param name="strLanguageCode">The language.</param>
        /// <remarks>Throws the LanguageChanged-Event</remarks>
        public void SelectLanguage(string strLanguageCode)
        {
            // The field is set before the culture is built. An unknown code therefore changes
            // CurrentLanguage even though the CultureInfo constructor then throws, and no event is
            // raised.
            _strCurrentLanguage = strLanguageCode;
            // Built from the plain language code, for example "de" for the default that the
            // constructor and Clean select.
            CultureInfo cultureInfo = new CultureInfo(strLanguageCode);
            if (CurrentLanguageChanging != null)
                CurrentLanguageChanging(cultureInfo);

            if (CurrentLanguageChanged != null)
                CurrentLanguageChanged(cultureInfo);
        }

        /// <summary>
        /// Hits a registered Hotkey
        /// </summary>
        /// <param name="hotKey">The hot key.</param>
        public void HitHotKey(HotKey hotKey)
        {
            // Raises HotKeyHit without checking whether the key is registered.
            if (HotKeyHit != null)
                HotKeyHit(hotKey);
        }

        /// <summary>
        /// Invoked when ClosingOfficeXml occures
        /// </summary>
        protected void OnClosingOfficeXml()
        {
            if (ClosingOfficeXml != null)
                ClosingOfficeXml();
        }

        /// <summary>
        /// Registers a hotkey to the ressourcemanager
        /// </summary>
        /// <param name="hotKey">The hot key.</param>
        public void RegisterHotKey(HotKey hotKey)
        {
            // Added even when an equal hotkey is already in the list; handlers are told about
            // every registration.
            _listHotKeys.Add(hotKey);
            if (HotKeyRegister != null)
                HotKeyRegister(hotKey);
        }

        /// <summary>
        /// Registers a hotkey to the ressourcemanager
        /// </summary>
        /// <param name="key">The key.</param>
        public void RegisterHotKey(Keys key)
        {
            // Wraps the plain key in a new HotKey, then registers it the same way as the HotKey
            // overload.
            HotKey hotKey = new HotKey(key);

            _listHotKeys.Add(hotKey);
            if (HotKeyRegister != null)
                HotKeyRegister(hotKey);
        }

        /// <summary>
        /// Unregisters a registered Hotkey
        /// </summary>
        /// <param name="hotKey">The hot key.</param>
        public void UnregisterHotKey(HotKey hotKey)
        {
            // List.Remove drops only the first equal entry and returns false when there is none;
            // the event is raised in both cases.
            _listHotKeys.Remove(hotKey);
            if (HotKeyUnregister != null)
                HotKeyUnregister(hotKey);
        }

        /// <summary>
        /// Unregisters the hot key.
        /// </summary>
        /// <param name="key">The key.</param>
        public void UnregisterHotKey(Keys key)
        {
            HotKey hotKey = null;

            // Matches only a hotkey registered without a modifier; a hotkey with Keys.F5 plus a
            // modifier is not found by UnregisterHotKey(Keys.F5).
            foreach (HotKey hk in _listHotKeys)
            {
                if (hk.Modifier == HotKey.HotkeyModifierFlags.NONE && hk.Key == key)
                {
                    hotKey = hk;
                    break;
                }
            }

            // When nothing matched, hotKey is still null; Remove then finds nothing and the
            // handlers receive null.
            _listHotKeys.Remove(hotKey);
            if (HotKeyUnregister != null)
                HotKeyUnregister(hotKey);
        }


        /// <summary>
        /// Loads the configuration file.
        /// </summary>
        /// <param name="strXMLFilePath">The path to XRayOffice XML file.</param>
        public void LoadOfficeXML(string strXMLFilePath)
        {
            // Runs first, so forms and objects from an earlier file are closed and the dictionary
            // holds only a fresh global application before the new file is read.
            Clean();

            _configFile = new XRayOfficeConfigFile();
            // The file is loaded into a new config object, which replaces any earlier _configFile,
            // before the settings and language steps read it.
            _configFile.Load(strXMLFilePath);

            // Creates the settings manager singleton if it does not exist yet; the result is not
            // used here.
            SettingsManager.getInstance();

            Logger.getInstance().Write("#################################################################################################################\r\n" + 
                "Application Starts", LogType.System);

            // Language and layout events fire before the splash screen exists, so their handlers
            // must not use SplashScreen or SetSplashText.
            SelectLanguage(_configFile.AppSection.SelectedLanguageCode);
            SelectLayout(_configFile.AppSection.SelectedLayout);
            // Called last; from here on the parse methods can report their progress through the
            // splash screen.
            InitSplashSceen();
        }

        /// <summary>
        /// Closes the active office XML file
        /// </summary>
        public void CloseOfficeXML()
        {
            // Does nothing while no configuration is loaded, so calling it twice is harmless.
            if (_configFile != null)
            {
                OnClosingOfficeXml();
                // The logoff happens before the save, and only when a rights server was found in
                // the cache.
                if (RightsServer != null)
                    RightsServer.LogOff();

                if (_configFile.BaseURI == string.Empty)
                    _configFile.Save(_configFile.BaseFile);
                else
                    _configFile.Save((new Uri(_configFile.BaseURI)).LocalPath );

                // After this point ConfigFile is null, and ParseOfficeXML and AvailableLanguages
                // need a new LoadOfficeXML.
                _configFile = null;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetAboutForm: an empty setting gives the built-in
        /// SplashScreen, while a file:class handle loads a custom class that must implement
        /// ISplashScreen and derive from Form, because it is cast to Form below.
        /// </summary>
        private void InitSplashSceen()
        {
            string strSplashScreen = ConfigFile.AppSection.SplashScreen;

            if (strSplashScreen == string.Empty)
            {
                _splashScreen = new SplashScreen();
                // Only the built-in splash screen takes its window title from AppSection.Text, and
                // only when that text is not empty.
                if (ConfigFile.AppSection.Text != string.Empty)
                    ((Form)_splashScreen).Text = ConfigFile.AppSection.Text;
            }
            else
            {
                try
                {
                    string strFileName = strSplashScreen.Substring(0, strSplashScreen.IndexOf(":", 3));
                    string strClassName = strSplashScreen.Substring(strSplashScreen.IndexOf(":", 3) + 1);
                    Assembly ass = Assembly.LoadFile(GetFullFilePath(strFileName));

                    object obj = ass.CreateInstance(strClassName);
                    // A null result from CreateInstance, or a class that is not an ISplashScreen,
                    // falls back to the built-in splash screen.
                    if (obj is ISplashScreen)
                    {
                        _splashScreen = (ISplashScreen)obj;
                    }
                    else
                        _splashScreen = new SplashScreen();
                }
                catch
                {
                    // The resource format receives the whole configured handle, which the message
                    // box shows and the log records.
                    string strText = string.Format(Properties.Resources.SlpashScreenFailed, strSplashScreen);
                    MessageBox.Show(strText);
                    Logger.getInstance().Write(strText,LogType.Error);
                    _splashScreen = new SplashScreen();
                }
                ((Form)_splashScreen).StartPosition = FormStartPosition.CenterScreen;
            }
        }

        #region Select Layout
        /// <summary>
        /// Selects a layout.
        /// </summary>
        /// <param name="strLayoutName">Name of the layout.</param>
        /// <remarks>Throws the LayoutChangingBegin, CurrentLayoutChanging, CurrentLayoutChanged and LayoutChangingFinish events</remarks>
        public void SelectLayout(string strLayoutName)
        {
            // The field is set before any handler runs, so handlers reading CurrentLayout already
            // see the new name.
            _strCurrentLayout = strLayoutName;
            if (LayoutChangingBegin != null)
                LayoutChangingBegin(strLayoutName);
            if (CurrentLayoutChanging != null)
                CurrentLayoutChanging(strLayoutName);
            if (CurrentLayoutChanged != null)
                CurrentLayoutChanged(strLayoutName);
            if (LayoutChangingFinished != null)
                LayoutChangingFinished(strLayoutName);
        }
        #endregion

        #region Office-XML-Parsing

        #region SetSplashtext
        /// <summary>
        /// Sets the SplashText without direct acess to the splashscreen object
        /// </summary>
        /// <param name="strText">The string text.</param>
        public void SetSplashText(string strText)
        {
            ((Form)_splashScreen).Invoke((GUI.SplashScreen.SetSplashTextDelegate)Delegate.CreateDelegate(typeof(GUI.SplashScreen.SetSplashTextDelegate),
                _splashScreen, "set_SplashText"), new object[] {strText});
        }
        #endregion

        #region AddPanelAssembly
        /// <summary>
        /// Alters the common object repository for referenced assemblys
        /// </summary>
        /// <param name="assembly">Is an instance of an Assembly</param>
        /// <returns></returns>
        public string AddPanelAssembly(Assembly assembly)
        {
            // Adds the assembly only when the same Assembly object is not cached yet, keyed by its
            // full name; the full name is returned either way, so callers can build
            // "FullName:Class" keys for CreateApplication and CreateTool.
            if (!this.CommonCache.ContainsValue(assembly))
                this.CommonCache.Add(assembly.FullName, assembly);

            return assembly.FullName;
        }
        #endregion

        #region RemovePanelAssembly
        /// <summary>
        /// Removes the panel assembly.
        /// </summary>
        /// <param name="strAssName">Name of the STR ass.</param>
        public void RemovePanelAssembly(string strAssName)
        {
            // Removes by the full name that AddPanelAssembly returned; applications already
            // created from that assembly stay in the dictionary.
            this.CommonCache.Remove(strAssName);
        }

        #endregion

        #region CreateTool
        /// <summary>
        /// Creates a Tool in the globalApplication.
        /// </summary>
        /// <param name="strKey">The str key.</param>
        /// <param name="refWindow">The ref window.</param>
        /// <param name="dockStyle">The dock style.</param>
        /// 
        /// <param name="dictAdditionalAttributes">The dictionary of additional attributes.</param>
        /// <param name="listHostedPanes">The list of hosted Panels.</param>
        /// <returns>
        /// Tool object
        /// </returns>
        public Tool CreateTool(string strKey, Guid refWindow, ToolDockStyle dockStyle,
            Dictionary<string, string> dictAdditionalAttributes, List<Form> listHostedPanes, bool bLoadOnStartUp)
        {
            // Tools created through the manager always belong to the global application; tools of
            // other applications are created by ParseTool on that application.
            return GlobalApplication.CreateTool(strKey, refWindow, dockStyle, dictAdditionalAttributes,
                listHostedPanes,bLoadOnStartUp);
        }

        public Tool CreateTool(string strKey, Guid refWindow, ToolDockStyle dockStyle,
                Dictionary<string, string> dictAdditionalAttributes, List<Form> listHostedPanes)
        {
            return GlobalApplication.CreateTool(strKey, refWindow, dockStyle, dictAdditionalAttributes,
                listHostedPanes);
        }

        public Tool CreateTool(string strKey, Guid refWindow, ToolDockStyle dockStyle,
               Dictionary<string, string> dictAdditionalAttributes)
        {
            return GlobalApplication.CreateTool(strKey, refWindow, dockStyle, dictAdditionalAttributes);
        }

        public Tool CreateTool(string strKey, Guid refWindow, ToolDockStyle dockStyle)
        {
            return GlobalApplication.CreateTool(strKey, refWindow, dockStyle);
        }

        /// <summary>
        /// This overload takes the dock style before the window reference, unlike the others, and
        /// passes both straight to the global application.
        /// </summary>
        public Tool CreateTool(ToolDockStyle dockStyle, Guid refWindow)
        {
            return GlobalApplication.CreateTool(dockStyle, refWindow);
        }
        #endregion

        #region CreateApplication
        /// <summary>
        /// Loads and creates an Application.
        /// </summary>
        /// <param name="strKey">The key corresponding to the AssemblyFile:Classname.</param>
        /// <param name="refWindow">The ref window.</param>
        /// <param name="dockStyle">The dock style.</param>
        /// <param name="dictAdditionalAttributes">The dictionary of additional attributes.</param>
        /// <param name="listHostedPanes">The list of hosted Panels.</param>
        /// <returns>Application</returns>
        public Application CreateApplication(string strKey, Guid refWindow, ApplicationDockStyle dockStyle,
            Dictionary<string, string> dictAdditionalAttributes, 
            List<Form> listHostedPanes,bool bLoadOnStartUp)
        {
            Application application = null;

            try
            {
                // The key's assembly part is an assembly full name, split at the first colon from
                // index 2; the rest after that colon is the class name.
                string strAssName = strKey.Substring(0, strKey.IndexOf(":", 2));
                string strClassname = strKey.Substring(strAssName.Length + 1, strKey.Length - strAssName.Length - 1);

                // The assembly must already be in the cache through AddPanelAssembly; otherwise
                // the resource error ApplicationWithoutAssemblyError is thrown.
                if (this.Assemblies.ContainsKey(strAssName))
                {
                    int i;
                    // The first instance of a handle is stored as "_1". When "_1" is taken, i
                    // counts up from 2 to the first free suffix: with K_1 and K_2 present the new
                    // key is K_3.
                    if (_dictApplications.ContainsKey(strKey + "_1"))
                    {
                        i = 1;
                        do
                        {
                            i++;
                        }
                        while (_dictApplications.ContainsKey(strKey + "_" + i.ToString()));

                        strKey = strKey + "_" + i.ToString();
                    }
                    else
                    {
                        // Only "_1" is tested before counting, so after K_1 is destroyed while K_2
                        // remains, the next instance reuses K_1.
                        strKey = strKey + "_1";

                    }

                    // CreateInstance returns null for an unknown class, which is caught below; a
                    // class that exists but is not an IAppPanel throws InvalidCastException here.
                    IAppPanel appPanel = (IAppPanel)((Assembly)this.Assemblies[strAssName]).CreateInstance(strClassname);


                    if (appPanel == null)
                        throw new System.Exception("Application could not be loaded.");

                    // The Application receives the suffixed key, so GetApplication(string) and
                    // DestroyApplication(string) need that suffixed key, not the bare handle.
                    application = new Application(this, strKey, appPanel, listHostedPanes);
                    application.RefWindow = refWindow;

                    if (application != null)
                        _dictApplications.Add(strKey, application);
                    else
                        throw new System.Exception(Properties.Resources.ApplicationFormDoesNotExist);

                    if (dictAdditionalAttributes != null)
                    {
                        PropertyInfo pi;
                        foreach (string strAttName in dictAdditionalAttributes.Keys)
                        {
                            // The panel is cast to Form to find each property by attribute name; a
                            // missing property gives null, and SetAdditionalProperty then skips
                            // that attribute.
                            pi = (((Form)application.AppPanel).GetType().GetProperty(strAttName));
                            SetAdditionalProperty(pi, application.AppPanel, dictAdditionalAttributes[strAttName]);
                        }
                    }

                    // Hosted panes reach the panel only when it implements IPanelContainer;
                    // otherwise the list is only passed to the Application constructor.
                    if (listHostedPanes != null && application.AppPanel is IPanelContainer)
                    {
                        foreach (Form fPanel in listHostedPanes)
                        {
                            ((IPanelContainer)application.AppPanel).HostForm(fPanel);
                        }
                    }

                    // The order is fixed: handlers see the application first, then it is docked,
                    // and only then is CallOnLoad run when bLoadOnStartUp is set.
                    OnApplicationCreated(application);
                    application.Dock(dockStyle);

                    if (bLoadOnStartUp)
                        ((IPanel)appPanel).CallOnLoad();
                }
                else
                    throw new System.Exception(Properties.Resources.ApplicationWithoutAssemblyError);
            }
            catch
            {
                // Exceptions reach the caller unchanged; ParseAppPanels catches and reports them
                // for each node.
                throw;
            }

            return application;
        }

        /// <summary>
        /// Sets the additional property.
        /// </summary>
        /// <param name="pi">The pi.</param>
        /// <param name="objTarget">The obj target.</param>
        /// <param name="value">The value.</param>
        internal void SetAdditionalProperty(PropertyInfo pi, object objTarget, object value)
        {
            // Missing (null) and read-only properties are skipped without an error, so misspelled
            // attribute names in the configuration have no effect.
            if (pi != null && pi.CanWrite)
            {
                if (pi.PropertyType.Equals(typeof(System.Boolean)))
                    pi.GetSetMethod().Invoke(objTarget, new object[] { Convert.ToBoolean(value) });
                else if (pi.PropertyType.Equals(typeof(System.String)))
                    pi.GetSetMethod().Invoke(objTarget, new object[] { value.ToString() });
                else if (pi.PropertyType.Equals(typeof(System.Int32)))
                    pi.GetSetMethod().Invoke(objTarget, new object[] { Convert.ToInt32(value) });
                else if (pi.PropertyType.Equals(typeof(System.Double)))
                    pi.GetSetMethod().Invoke(objTarget, new object[] { Convert.ToDouble(value) });
                else
                    pi.GetSetMethod().Invoke(objTarget, new object[] { value });
            }
        }

        /// <summary>
        /// Loads and creates an Application.
        /// </summary>
        /// <param name="strKey">The key corresponding to the AssemblyFile:Classname.</param>
        /// <param name="refWindow">The ref window.</param>
        /// <param name="dockStyle">The dock style.</param>
        /// <param name="dictAdditionalAttributes">The dictionary of additional attributes.</param>
        /// <param name="listHostedPanes">The list of hosted Panels.</param>
        /// <returns>Application</returns>        
        public Application CreateApplication(string strKey, Guid refWindow, ApplicationDockStyle dockStyle,
            Dictionary<string, string> dictAdditionalAttributes, List<Form> listHostedPanes)
        {
            // Defaults bLoadOnStartUp to false, so panels created through this overload are not
            // loaded right away.
            return CreateApplication(strKey, refWindow, dockStyle, dictAdditionalAttributes, listHostedPanes, false);
        }
                               
        public Application CreateApplication(string strKey, Guid refWindow, ApplicationDockStyle dockStyle,
               Dictionary<string, string> dictAdditionalAttributes)
        {
            // Defaults the hosted pane list to null, which CreateApplication treats as no hosted
            // panes.
            return CreateApplication(strKey, refWindow, dockStyle, dictAdditionalAttributes, null);
        }

        public Application CreateApplication(string strKey, Guid refWindow, ApplicationDockStyle dockStyle)
        {
            // Defaults both the attributes and the hosted panes to null.
            return CreateApplication(strKey, refWindow, dockStyle, null);
        }
        #endregion

        #region GetApplications
        /// <summary>
        /// Gets the global application.
        /// </summary>
        /// <returns>Application referenced to the GlobalPanel</returns>
        public Application GetGlobalApplication()
        {
            // The key comes from the application settings; the constructor and ClearApplications
            // keep this entry present.
            return (Application)_dictApplications[Properties.Settings.Default.GlobalApplicationName];
        }


        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <param name="strKey">The STR key.</param>
        /// <returns>Application</returns>
        public Application GetApplication(string strKey)
        {
            // The indexer throws KeyNotFoundException for an unknown key; keys carry the "_n"
            // suffix that CreateApplication added.
            return (Application)_dictApplications[strKey];
        }

        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <param name="appPanel">The app panel.</param>
        /// <returns>Application</returns>
        public Application GetApplication(IAppPanel appPanel)
        {
            // Compares panels by reference, returns the first match, and returns null when no
            // application holds the panel.
            foreach (Application app in _dictApplications.Values)
            {
                if (app.AppPanel == appPanel)
                    return app;
            }
            return null;
        }

        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <param name="refWindow">The ref window.</param>
        /// <returns>Application</returns>
        public Application GetApplication(Guid refWindow)
        {
            // Returns the first application whose RefWindow equals the Guid, or null when there is
            // none.
            foreach (Application app in _dictApplications.Values)
            {
                if (app.RefWindow == refWindow)
                    return app;
            }
            return null;
        }
        #endregion

        #region GetTools
        /// <summary>
        /// Gets the tool.
        /// </summary>
        /// <param name="strKey">The STR key.</param>
        /// <returns>Tool</returns>
        public Tool GetTool(string strKey)
        {
            // Searches only the global application's tools; FindTool searches the tools of every
            // application.
            return GlobalApplication.GetTool(strKey);
        }

        /// <summary>
        /// Gets the tool.
        /// </summary>
        /// <param name="toolPanel">The tool panel.</param>
        /// <returns>Tool</returns>
        public Tool GetTool(IToolPanel toolPanel)
        {
            return GlobalApplication.GetTool(toolPanel);
        }

        /// <summary>
        /// Gets the tool.
        /// </summary>
        /// <param name="refWindow">The ref window.</param>
        /// <returns>Tool</returns>
        public Tool GetTool(Guid refWindow)
        {
            return GlobalApplication.GetTool(refWindow);
        }
        #endregion

        #region GetApplicationKey
        /// <summary>
        /// Gets the key of the application.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>String assignedKey</returns>
        public string GetApplicationKey(Application application)
        {
            // A linear search by reference; String.Empty is returned for an application that is
            // not registered.
            foreach (string s in _dictApplications.Keys)
            {
                if (_dictApplications[s] == application)
                    return s;
            }
            return String.Empty;
        }
        #endregion

        #region GetToolKey
        /// <summary>
        /// Gets the key of the tool.
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <returns>String assignedKey.</returns>
        public string GetToolKey(Tool tool)
        {
            return GlobalApplication.GetToolKey(tool);
        }


        /// <summary>
        /// Gets the Applications.
        /// </summary>
        /// <returns>Dictionary of Applications</returns>
        public Dictionary<string, Application> GetApplications()
        {
            // The copy keeps the same Application objects, so only the dictionary itself is
            // independent of the manager's own.
            Dictionary<string, Application> dictApplications
                = new Dictionary<string, Application>(_dictApplications);

            // Dictionary.Remove on a missing key returns false, so this also works if the global
            // entry were absent.
            dictApplications.Remove(Properties.Settings.Default.GlobalApplicationName);

            return dictApplications;
        }

        /// <summary>
        /// Gets the tools.
        /// </summary>
        /// <returns>Dictionary of Tools</returns>
        public Dictionary<string, Tool> GetTools()
        {
            // Returns the global application's own Tools dictionary, not a copy.
            return GlobalApplication.Tools;
        }

        #endregion

        #region DestroyApplication
        /// <summary>
        /// Destroys the application.
        /// </summary>
        /// <param name="application">The application.</param>
        public void DestroyApplication(Application application)
        {
            // The event fires before the entry is removed, so handlers can still look the
            // application up. The panel itself is neither closed nor disposed here.
            OnApplicationDestroying(application);
            // For an unregistered application the key is String.Empty, and the dictionary is left
            // unchanged.
            _dictApplications.Remove(GetApplicationKey(application));
        }

        /// <summary>
        /// Destroys the application.
        /// </summary>
        /// <param name="strKey">The STR key.</param>
        public void DestroyApplication(string strKey)
        {
            // Throws KeyNotFoundException for an unknown key, before any event is raised.
            DestroyApplication(GetApplication(strKey));
        }

        /// <summary>
        /// Destroys the application.
        /// </summary>
        /// <param name="appPanel">The app panel.</param>
        public void DestroyApplication(IAppPanel appPanel)
        {
            // A panel that belongs to no application gives null, which is then passed to the event
            // handlers as the sender.
            DestroyApplication(GetApplication(appPanel));
        }

        /// <summary>
        /// Destroys the application.
        /// </summary>
        /// <param name="refWindow">The ref window.</param>
        public void DestroyApplication(Guid refWindow)
        {
            // As with the panel overload, an unknown window reference passes null on to
            // DestroyApplication.
            DestroyApplication(GetApplication(refWindow));
        }

        #endregion

        #region DestroyTool
        /// <summary>
        /// Destroys the tool.
        /// </summary>
        /// <param name="tool">The tool.</param>
        public void DestroyTool(Tool tool)
        {
            GlobalApplication.DestroyTool(tool);
        }

        /// <summary>
        /// Destroys the tool.
        /// </summary>
        /// <param name="strKey">The STR key.</param>
        public void DestroyTool(string strKey)
        {
            GlobalApplication.DestroyTool(strKey);
        }

        /// <summary>
        /// Destroys the tool.
        /// </summary>
        /// <param name="toolPanel">The tool panel.</param>
        public void DestroyTool(IToolPanel toolPanel)
        {
            GlobalApplication.DestroyTool(toolPanel);
        }

        /// <summary>
        /// Destroys the tool.
        /// </summary>
        /// <param name="refWindow">The ref window.</param>
        public void DestroyTool(Guid refWindow)
        {
            GlobalApplication.DestroyTool(refWindow);
        }
        #endregion

        #region Clear
        /// <summary>
        /// Clears the applications loaded in memory.
        /// </summary>
        public void ClearApplications()
        {
            // Every entry, the global application included, gets ApplicationDestroying before the
            // dictionary is emptied.
            foreach (string s in _dictApplications.Keys)
            {
                // Throw Application destroying.
                OnApplicationDestroying(_dictApplications[s]);
            }

            _dictApplications.Clear();
            // Run right after the dictionary is emptied, before the new global application is
            // added.
            GC.Collect();

            // Add(but not alter) the globalapplication.
            _dictApplications.Add(Properties.Settings.Default.GlobalApplicationName, 
                new Application(this, Properties.Settings.Default.GlobalApplicationName, null));

            // Raised only after the new global application is in place, so handlers can already
            // use GlobalApplication.
            OnApplicationsCleared();
        }

        /// <summary>
        /// Clears the all loaded tools.
        /// </summary>
        public void ClearTools()
        {
            // Only the global application's tools are cleared; tools created under other
            // applications stay with those applications.
            GlobalApplication.ClearTools();
        }

        /// <summary>
        /// Finds the tool.
        /// </summary>
        /// <param name="toolPanel">The tool panel to search for as Tool.</param>
        /// <returns>Tool object</returns>
        public Tool FindTool(IToolPanel toolPanel)
        {
            // Searches every application in the dictionary, the global one included, and returns
            // the first tool whose panel is the same reference, or null.
            foreach(Application application in _dictApplications.Values)
            {
                foreach( Tool tool in application.Tools.Values)
                {
                    if(tool.ToolPanel == toolPanel)
                        return tool;
                }
            }
            return null;
        }

        /// <summary>
        /// Cleans the objects loaded. 
        /// If a Application or Tool has been created, 
        /// then the main form will closed, and later the object itself will
        /// be closed too.
        /// </summary>
        /// <returns>Returns whether the clean has the expected behavior</returns>
        public bool Clean()
        {
            // close forms first

            for(int i = Objects.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards because closed forms are removed from the same list
                // while it is walked.
                object obj = Objects[i];

                if (obj is Form)
                {
                    // Mono's Close ignores a disabled form, and the rights server disables the
                    // panels that the user logged on may not use.
                    ((Form)obj).Enabled = true;
                    ((Form)obj).Close();
                    // Close disposes a form that never got a handle, such as a document whose tab
                    // was never shown; its Visible flag stays set, but it is closed.
                    if (((Form)obj).Visible && !((Form)obj).IsDisposed)
                        return false;

                    ((Form)obj).Dispose();
                    // Only forms are removed here; the second pass disposes the remaining objects
                    // but leaves them in the list until _listObjects.Clear below.
                    Objects.Remove(obj);
                }
            }

            // close all other objects
            for (int i = Objects.Count - 1; i >= 0; i--)
            {
                object obj = Objects[i];
                // Objects that do not implement IDisposable, such as plain COM objects, are only
                // dropped from the list, not released here.
                if (obj is IDisposable)
                    ((IDisposable)obj).Dispose();
            }

            // Destroy Applications
            ClearApplications();
            GC.Collect();

            
            Settings.Clear();
            // Clears the whole cache, assemblies included, so later CreateApplication calls need
            // their assemblies added again through AddPanelAssembly.
            this.CommonCache.Clear();
            
           
            GC.Collect();
            _listObjects.Clear();

            GC.Collect();

            // Names and the user management flag go back to the application settings, the same
            // values the constructor sets; the flag is assigned directly, so
            // UserManagmentRequiredChanged is not raised.
            _strLoggerName = Properties.Settings.Default.LoggerName;
            _strApplicationName = Properties.Settings.Default.ApplicationName;
            // Initialisiert die Information, ob eine Benutzeranmeldung erforderlich ist
            _isUserManagmentRequired = Properties.Settings.Default.IsUserManagmentRequired;

            // Setzt defaultmäßig eine GermanOffice-Applikation, bezogen auf die
            // Standardsprache Deutsch
            SelectLanguage("de");

            // Reached only when every form closed, so true means the object list and the cache are
            // both empty.
            return true;
        }

        #endregion

        /// <summary>
        /// Raises the XRayOfficeLoaded event.
        /// </summary>
        public void OnXRayOfficeLoadedEvent()
        {
            try
            {
                // Does nothing when no handler is attached; the invocation list is copied first
                // and then walked.
                if (XRayOfficeLoaded != null)
                {
                    Delegate[] l = XRayOfficeLoaded.GetInvocationList();

                    for (int i = 0; i < l.Length; i++)
                    {
                        try
                        {
                            // DynamicInvoke wraps an exception thrown by a handler in a
                            // TargetInvocationException, so the catch below reports its
                            // InnerException.
                            l[i].DynamicInvoke(this, EventArgs.Empty);
                        }
                        catch (Exception e)
                        {
                            // Each failing handler gets its own splash action, named after the
                            // type of the handler's target, and the loop goes on to the next
                            // handler.
                            SplashInformation infoSplashScreen = SplashScreen.StartAction("XRayOfficeLoadedEvent: " + l[i].Target.GetType().FullName);
                            infoSplashScreen.ActionError(e.InnerException);
                            infoSplashScreen.Finished();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Anything that escapes the loop, for example from the splash screen itself, is
                // logged, and the remaining handlers are not called.
                Logger.getInstance().Write(e, LogType.Error);
            }
        }



        #endregion

        #region ConfigFile Parsing


        /// <summary>
        /// Parses the officeXML and fills the ressourcemanager with resources and applications.
        /// </summary>
        public void ParseOfficeXML()
        {
            // Needs LoadOfficeXML first, both for the file and for the splash screen that
            // SetSplashText uses.
            if (_configFile == null)
                return;

            // SetSplashText calls the splash form's SplashText setter through Control.Invoke,
            // using a delegate bound to "set_SplashText" by name. The splash screen must therefore
            // be a Form with a window handle and a settable SplashText property.
            SetSplashText("Application Section");
            // Hole Application Settings
            if (_configFile.AppSection != null)
            {
                // Takes the configuration's settings dictionary; WriteSettings later writes this
                // dictionary back into the App node.
                _dictSettings = _configFile.AppSection.Settings;
            }

            SetSplashText("Ressource Section");
            // Fülle den Objekt-Cache
            if (_configFile.RessourcesSection != null)
            {
                // Resources are loaded before any panel, so panels created afterwards can find
                // cached objects such as the rights server.
                ParseResources();
            }

            SetSplashText("App Panels");
            // Each app panel becomes its own application in the dictionary; failures are reported
            // per node and do not stop the other nodes.
            ParseAppPanels(_configFile.PanelsSection.GetPanels(XRayOfficeConfigFile_PanelsNode.enumPanelsNode.AppPanels));

            SetSplashText("Tool Panels");
            // Lade die Toolpanels.
            foreach (XRayOfficeConfigFile_ToolPanelNode tpNode in _configFile.PanelsSection.GetPanels(
                XRayOfficeConfigFile_PanelsNode.enumPanelsNode.ToolPanels))
            {
                // Top-level tool panels are created under the global application, so GetTool and
                // DestroyTool reach them.
                ParseTool(GetGlobalApplication(), tpNode);
            }
            // Desk panels come last; their hosted applications and tools are not added to the
            // application dictionary.
            ParseDeskPanels();

        }


        private void ParseDeskPanels()
        {
            #region DeskPanels
            // The outer try only logs what escapes the per-node handling, and such an error ends
            // the loop over the remaining desk panels.
            try
            {
                Application application;
                string strFullPath;
                string strHandle;
                string strFilename;
                string strClassname;
                SplashInformation infoSplashScreen;
                IDeskPanel deskPanel;
                foreach (XRayOfficeConfigFile_DeskPanelNode dpNode in _configFile.PanelsSection.GetPanels(XRayOfficeConfigFile_PanelsNode.enumPanelsNode.DeskPanels))
                {
                    application = null;
                    strFullPath = string.Empty;
                    strHandle = string.Empty;
                    strFilename = string.Empty;
                    strClassname = string.Empty;
                    // A handle that cannot be split is reported, but loading still goes on with
                    // empty names; the load below then fails and is reported a second time.
                    try
                    {
                        strHandle = dpNode.Handle;
                        strFilename = strHandle.Substring(0, strHandle.IndexOf(":", 3));
                        strClassname = strHandle.Substring(strHandle.IndexOf(":", 3) + 1);
                    }
                    catch
                    {
                        infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadApp + strHandle);
                        infoSplashScreen.ActionError("can't extract Classname and Assemblyfile");
                        infoSplashScreen.Finished();
                    }
                    infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadApp + strClassname);
                    try
                    {
                        strFullPath = GetFullFilePath(strFilename);
                        Assembly assembly = Assembly.LoadFile(strFullPath);

                        // A class that is not found gives null, so the next line throws and the
                        // general catch reports the node; a class that is not an IDeskPanel throws
                        // InvalidCastException here.
                        deskPanel = (IDeskPanel)assembly.CreateInstance(strClassname);
                        // The panel receives its own configuration node before any hosted
                        // application is added to it.
                        deskPanel.DeskPanelNode = dpNode;

                        Dictionary<string, string> dictAdditionalAttributes = new Dictionary<string, string>();
                        foreach (XmlAttribute att in dpNode.AdditionalAttributes)
                        {
                            dictAdditionalAttributes.Add(att.Name, att.Value);
                        }

                        SplashInformation subActionInfo = null;

                        // ### Load Hosted aplications
                        foreach (XRayOfficeConfigFile_AppPanelNode subNode in dpNode.GetHostedPanels())
                        {
                            string subHandle = subNode.Handle;
                            // Hosted handles are split outside the inner try, so a malformed
                            // hosted handle abandons the whole desk panel through the general
                            // catch.
                            string subStrFilename = subHandle.Substring(0, subHandle.IndexOf(":", 3));
                            string subStrClassname = subHandle.Substring(subHandle.IndexOf(":", 3) + 1);


                            subActionInfo = SplashScreen.StartAction(subStrClassname);

                            Form form;
                            try
                            {
                                Assembly subAssembly = Assembly.LoadFile(GetFullFilePath(subStrFilename));
                                form = (Form)subAssembly.CreateInstance(subStrClassname);
                            }
                            catch
                            {
                                string strErrorMessage = String.Format(Properties.Resources.LoadingSubPanelFailed, subHandle);
                                subActionInfo.ActionError(strErrorMessage);
                                Logger.getInstance().Write(strErrorMessage, LogType.Error);
                                // A hosted panel that fails to load is logged and skipped, and the
                                // desk panel still goes on with the remaining ones.
                                continue;
                            }

                            subActionInfo.Finished();

                            foreach (XmlAttribute attribute in subNode.AdditionalAttributes)
                            {
                                // Attributes of a hosted node are applied by property name through
                                // SetAdditionalProperty, which skips unknown and read-only names.
                                PropertyInfo pi = form.GetType().GetProperty(attribute.Name);
                                SetAdditionalProperty(pi, form, attribute.Value);
                            }

                            // Hosted forms that are not IAppPanel are created but never handed to
                            // the desk panel.
                            if (form is IAppPanel)
                            {
                                // The applications get random GUID keys and are only given to the
                                // desk panel, not to _dictApplications, so GetApplication and
                                // ClearApplications do not see them.
                                application = new Application(getInstance(), System.Guid.NewGuid().ToString(), form as IAppPanel);
                                application.RefWindow = subNode.refWindow;

                                deskPanel.AddApplication(application);
                            }
                        }

                        // add a tool container application

                        Application toolPanelContainerApp = new Application(getInstance(), System.Guid.NewGuid().ToString(), null);
                        // A container application with no panel collects this desk panel's tools
                        // through ParseTool and is added after the hosted applications.
                        foreach (XRayOfficeConfigFile_ToolPanelNode toolNode in dpNode.GetToolPanels())
                        {
                           ParseTool(toolPanelContainerApp, toolNode);
                        }
                        deskPanel.AddApplication(toolPanelContainerApp);

                        // The desk panel is shown only after all its applications and tools are
                        // added.
                        deskPanel.AsForm.Show();
                    }
                    catch (FileNotFoundException fnfe)
                    {
                        // Steps down through nested FileNotFoundExceptions to the innermost one,
                        // stopping at the first inner exception of another type.
                        while (fnfe.InnerException != null)
                        {
                            if (fnfe.InnerException is FileNotFoundException)
                                fnfe = (FileNotFoundException)fnfe.InnerException;
                            else
                                break;
                        }

                        // The message names strFullPath, the resolved path of the desk panel's
                        // assembly, and not a hosted panel's file.
                        string strText = String.Format("File {0} couldn't be loaded:\n{1}", strFullPath, fnfe.Message);
                        infoSplashScreen.ActionError(strText);
                        Logger.getInstance().Write(strText, LogType.Error);
                    }
                    catch (Exception especial)
                    {
                        // Takes the innermost exception of any type, for example the real error
                        // inside a TargetInvocationException thrown by a constructor.
                        while (especial.InnerException != null)
                        {
                            especial = especial.InnerException;
                        }

                        string strText = String.Format("{0}:\n{1}", String.Format(Properties.Resources.LoadingAppPanelFailed, dpNode.Handle), especial.Message);
                        infoSplashScreen.ActionError(strText);
                        Logger.getInstance().Write(strText, LogType.Error);
                    }
                    finally
                    {
                        // Runs on success too, so every desk panel node closes its splash action
                        // exactly here.
                        infoSplashScreen.Finished();
                    }

                }
                #endregion
            }
            catch (Exception e)
            {
                Logger.getInstance().Write(e, LogType.Error);
            }
        }

        private void ParseAppPanels(XmlNodeList appNodes)
        {
            foreach (XRayOfficeConfigFile_AppPanelNode appNode in appNodes)
            {

                // The node's handle is shown on the splash screen before any parsing.
                SetSplashText("ApplicationPanel: " + appNode.Handle);
                Application application = null;
                string strFullPath = string.Empty;
                string strHandle = string.Empty;
                string strFilename = string.Empty;
                string strClassname = string.Empty;
                SplashInformation infoSplashScreen;

                try
                {
                    strHandle = appNode.Handle;
                    // Same split as the other loaders; a failure leaves strFilename and
                    // strClassname empty and is only reported by the catch below.
                    strFilename = strHandle.Substring(0, strHandle.IndexOf(":", 3));
                    strClassname = strHandle.Substring(strHandle.IndexOf(":", 3) + 1);
                }
                catch
                {
                    infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadApp + strHandle);
                    infoSplashScreen.ActionError("can't extract Classname and Assemblyfile");
                    infoSplashScreen.Finished();
                }

                // This action covers the whole node, and the finally block below finishes it once,
                // on success or failure.
                infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadApp + strClassname);
                try
                {
                    strFullPath = GetFullFilePath(strFilename);
                    // strFilename is replaced by the assembly's full name, so the key becomes
                    // "FullName:Class", which CreateApplication can look up in Assemblies.
                    strFilename = AddPanelAssembly(Assembly.LoadFile(strFullPath));

                    Dictionary<string, string> dictAdditionalAttributes = new Dictionary<string, string>();
                    foreach (XmlAttribute att in appNode.AdditionalAttributes)
                    {
                        dictAdditionalAttributes.Add(att.Name, att.Value);
                    }

                    List<Form> listFormHostedPanels = new List<Form>(); //Application subPanels
                    // Hosted panels are created here and handed to CreateApplication; a failing
                    // one is skipped with an error on the node's own action.
                    foreach (XRayOfficeConfigFile_AppPanelNode subNode in appNode.GetHostedPanels())
                    {
                        string subHandle = subNode.Handle;
                        string subStrFilename = subHandle.Substring(0, subHandle.IndexOf(":", 3));
                        string subStrClassname = subHandle.Substring(subHandle.IndexOf(":", 3) + 1);

                        // The sub-action returned here is not kept, so failures of a hosted panel
                        // are reported on the parent action instead.
                        SplashScreen.StartAction(subStrClassname);
                        Form form;
                        try
                        {
                            Assembly subAssembly = Assembly.LoadFile(GetFullFilePath(subStrFilename));
                            form = (Form)subAssembly.CreateInstance(subStrClassname);
                            // The static menu item is announced as soon as the form exists, before
                            // its attributes and window reference are applied.
                            AddStaticExtraMenuItem(form);
                        }
                        catch 
                        {
                            string strErrorMessage = String.Format(Properties.Resources.LoadingSubPanelFailed, subHandle);
                            infoSplashScreen.ActionError(strErrorMessage);
                            Logger.getInstance().Write(strErrorMessage, LogType.Error);
                            continue;
                        }

                        foreach (XmlAttribute attribute in subNode.AdditionalAttributes)
                        {
                            PropertyInfo pi = form.GetType().GetProperty(attribute.Name);
                            SetAdditionalProperty(pi, form, attribute.Value);
                        }

                        // A public refWindow property is set directly with the Guid, without
                        // SetAdditionalProperty; a form without that property is left as it is.
                        PropertyInfo pi2 = form.GetType().GetProperty("refWindow");
                        if (pi2 != null)
                            pi2.GetSetMethod().Invoke( form, new object[] { subNode.refWindow} );

                        listFormHostedPanels.Add(form);
                    }

                    // App panels are always docked In, and LoadOnStartUp decides whether
                    // CallOnLoad runs inside CreateApplication.
                    application = CreateApplication(strFilename + ":" + strClassname,
                        appNode.refWindow,
                        ApplicationDockStyle.In,
                        dictAdditionalAttributes,
                        listFormHostedPanels,
                        appNode.LoadOnStartUp);

                    // The panel is recorded for Clean as a Form; a panel that is not a Form is
                    // recorded as null, which Clean's type checks pass over.
                    _listObjects.Add(application.AppPanel as Form);
                    AddStaticExtraMenuItem(application.AppPanel as Form);
                    // Tools declared inside an app panel are created under that application, not
                    // the global one.
                    foreach (XRayOfficeConfigFile_ToolPanelNode toolNode in appNode.GetToolPanels())
                    {
                        ParseTool(application, toolNode);
                    }
                }
                catch (FileNotFoundException fnfe)
                {
                    while (fnfe.InnerException != null)
                    {

                        if (fnfe.InnerException is FileNotFoundException)
                            fnfe = (FileNotFoundException)fnfe.InnerException;
                        else
                            break;
                    }

                    // The message names the resolved path of the app panel's assembly and the
                    // innermost FileNotFoundException message.
                    string strText = String.Format("File {0} couldn't be loaded:\n{1}", strFullPath, fnfe.Message);
                    infoSplashScreen.ActionError(strText);
                    Logger.getInstance().Write(strText, LogType.Error);
                }
                catch (Exception especial)
                {
                    while (especial.InnerException != null)
                    {
                        especial = especial.InnerException;
                    }

                    string strText = String.Format("{0}:\n{1}", String.Format(Properties.Resources.LoadingAppPanelFailed, appNode.Handle), especial.Message);
                    infoSplashScreen.ActionError(strText);
                    Logger.getInstance().Write(strText, LogType.Error);
                }
                finally
                {
                    infoSplashScreen.Finished();
                }

            }
        }

        private void ParseResources()
        {
            // Each resource node goes to the first loader whose node type it has; node types that
            // match none of the three are skipped.
            foreach (XmlNode xmlNode in _configFile.RessourcesSection.GetObjects(
                XRayOfficeConfigFile_RessourceNode.enumObjectTypes.All))
            {
                if (xmlNode is XRayOfficeConfigFile_COMObjectNode)
                {
                    SetSplashText("COM Object: " + ((XRayOfficeConfigFile_COMObjectNode)xmlNode).Handle);
                    LoadCOMObject((XRayOfficeConfigFile_COMObjectNode)xmlNode);
                }
                else if (xmlNode is XRayOfficeConfigFile_NetCOMObjectNode)
                {
                    SetSplashText("NetCOM Object: " + ((XRayOfficeConfigFile_NetCOMObjectNode)xmlNode).Handle);
                    LoadNetCOMObject((XRayOfficeConfigFile_NetCOMObjectNode)xmlNode);
                }
                else if (xmlNode is XRayOfficeConfigFile_NetObjectNode)
                {
                    XRayOfficeConfigFile_NetObjectNode objectNode = (XRayOfficeConfigFile_NetObjectNode)xmlNode;
                    // The splash text shows the handle; the node's name is the key under which the
                    // object is cached.
                    SetSplashText("Net Object: " + objectNode.Handle.ToString());
                    LoadNetObject((XRayOfficeConfigFile_NetObjectNode)xmlNode);
                }

            }
        }

        /// <summary>
        /// Parses the tool.
        /// </summary>
        /// <param name="parentApp">The parent app.</param>
        /// <param name="toolPanelNode">The tool panel node.</param>
        protected void ParseTool(Application parentApp, XRayOfficeConfigFile_ToolPanelNode toolPanelNode)
        {
            // Reads the handle before the try, so handlers of this method always see which tool
            // was being loaded.
            SetSplashText("ToolPanel: " + toolPanelNode.Handle);
            Tool tool;

            SplashInformation infoSplashScreen = null;
            try
            {

                string handle = toolPanelNode.Handle;
                // A handle that cannot be split throws before infoSplashScreen is set, so the
                // catch only logs it, without a splash error.
                string filename = handle.Substring(0, handle.IndexOf(":", 3));
                string classname = handle.Substring(handle.IndexOf(":", 3) + 1);

                infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadTool + classname);

                // filename becomes the assembly's full name, giving the tool key "FullName:Class"
                // on the parent application.
                filename = AddPanelAssembly(Assembly.LoadFile(RessourceManager.GetFullFilePath(filename)));


                Dictionary<string, string> dictAdditionalAttributes = new Dictionary<string, string>();
                foreach (XmlAttribute att in toolPanelNode.AdditionalAttributes)
                {
                    dictAdditionalAttributes.Add(att.Name, att.Value);
                }
                // An empty list is passed when the tool is created; hosted panes are added to the
                // tool afterwards through tool.HostedPanes.
                List<Form> listFormHostedPanels = new List<Form>(); //Application subPanels

                // Load the Tool

                tool = parentApp.CreateTool(filename + ":" + classname,
                       toolPanelNode.refWindow, ToolDockStyle.None,
                       dictAdditionalAttributes,
                       listFormHostedPanels, toolPanelNode.LoadOnStartUp);

                // Hosted Panels
                foreach (XRayOfficeConfigFile_AppPanelNode subNode in toolPanelNode.GetHostedPanels())
                {
                    string subHandle = subNode.Handle;
                    // Hosted handles are split outside the inner try, so a malformed one ends this
                    // tool's loading through the outer catch, after the tool is already created.
                    string subStrFilename = subHandle.Substring(0, subHandle.IndexOf(":", 3));
                    string subStrClassname = subHandle.Substring(subHandle.IndexOf(":", 3) + 1);

                    Form form;
                    try
                    {
                        Assembly subAssembly = System.Reflection.Assembly.LoadFile(GetFullFilePath(subStrFilename));
                        form = (Form)subAssembly.CreateInstance(subStrClassname);
                        AddStaticExtraMenuItem(form);
                    }
                    catch
                    {
                        // Unlike the app and desk loaders, a failing hosted panel of a tool also
                        // shows a message box before it is logged and skipped.
                        string strErrorMessage = String.Format(Properties.Resources.LoadingSubPanelFailed, subHandle);
                        MessageBox.Show(strErrorMessage);
                        Logger.getInstance().Write(strErrorMessage, LogType.Error);
                        continue;
                    }

                    foreach (XmlAttribute attribute in subNode.AdditionalAttributes)
                    {
                        PropertyInfo pi = form.GetType().GetProperty(attribute.Name);
                        SetAdditionalProperty(pi, form, attribute.Value);
                    }

                    // Every hosted form joins HostedPanes; only forms with a non-empty window Guid
                    // are also indexed in DictHostedPanes.
                    tool.HostedPanes.Add(form);
                    if (subNode.refWindow != Guid.Empty)
                        tool.DictHostedPanes.Add(subNode.refWindow, form);
                }
            }
            catch (Exception e)
            {

                // Reports the innermost exception, such as the constructor error inside a
                // TargetInvocationException.
                while (e.InnerException != null)
                {
                    e = e.InnerException;
                }

                string strText = String.Format("{0}:\n{1}", String.Format(Properties.Resources.LoadingToolPanelFailed, toolPanelNode.Handle),e.Message);
                if (infoSplashScreen != null)
                    infoSplashScreen.ActionError(strText);
                Logger.getInstance().Write(strText, LogType.Error);

                if (infoSplashScreen != null)
                    infoSplashScreen.Finished();
                // Returning here skips the two lines after the finally block, so a failed tool is
                // not put into _listObjects and raises no menu item event.
                return;
            }
            finally
            {
                // The Finished call is neccesary for the non-fatal cases
                // double finished calling should be strongly avoided (and achieved)
                // within the loader-routine :(
                if (infoSplashScreen != null)
                    infoSplashScreen.Finished();
            }
            // Reached only on success; the tool panel is recorded for Clean, or null is recorded
            // when it is not a Form.
            _listObjects.Add(tool.ToolPanel as Form);
            AddStaticExtraMenuItem(tool.ToolPanel as Form);
        }

        private void AddStaticExtraMenuItem(Form frmPanel)
        {
            // A null form or one that is not an IPanel raises nothing; a panel is announced only
            // when StaticMenuItem is set.
            IPanel panel = frmPanel as IPanel;
            if (panel != null && panel.StaticMenuItem != null)
            {
                if (StaticMenuItemAdded != null)
                    StaticMenuItemAdded(this, new ToolStripMenuItemEventArgs(panel.StaticMenuItem));
            }
        }
        #endregion



        #region Writing(storing the settings)
        /// <summary>
        /// Writes the settings to the XmlConfigFile
        /// </summary>
        public void WriteSettings()
        {
            #region Settings
            // Needs a loaded configuration. The first App element anywhere in the document is
            // emptied, so every earlier child is replaced by the current settings.
            XmlNode appNode = _configFile.SelectSingleNode("//App");
            appNode.InnerXml = string.Empty;

            XmlNode settingsNode;
            foreach (string key in _dictSettings.Keys)
            {
                // Each key becomes an element name, so it must be a valid XML name, or
                // CreateElement throws an XmlException.
                settingsNode = _configFile.CreateElement(key);
                // Empty values become empty elements: {"Theme":"Dark","Mode":""} is written as
                // <Theme>Dark</Theme><Mode />.
                if (_dictSettings[key] != string.Empty)
                    settingsNode.AppendChild(_configFile.CreateTextNode(_dictSettings[key]));

                appNode.AppendChild(settingsNode);
            }
            #endregion

            #region ObjectsSettings
            // Changes only the document in memory; CloseOfficeXML is what saves it to disk.
            if (_configFile.RessourcesSection != null)
            {
                foreach (XmlNode node in _configFile.RessourcesSection.GetObjects(
                    XRayOfficeConfigFile_RessourceNode.enumObjectTypes.All))
                {
                    if (node is XRayOfficeConfigFile_NetObjectNode)
                    {

                        // Settings are looked up in the cache by the node's name; null means
                        // nothing is stored, and the node is then left untouched.
                        Dictionary<string, string> dictInitSettings
                            = _commonCache.GetObjectSettings(((XRayOfficeConfigFile_NetObjectNode)node).name);

                        if (dictInitSettings != null)
                        {
                            // An existing Settings child is emptied and refilled, and a missing
                            // one is created, so the node ends up with exactly the cached keys.
                            XmlNode initSettingsNode = node.SelectSingleNode("Settings");
                            if (initSettingsNode == null)
                                initSettingsNode = node.AppendChild(_configFile.CreateElement("Settings"));
                            else
                                initSettingsNode.InnerXml = string.Empty;

                            foreach (string key in dictInitSettings.Keys)
                            {
                                XmlNode initSettingNode = _configFile.CreateElement(key);
                                if (dictInitSettings[key] != String.Empty)
                                    initSettingNode.AppendChild(_configFile.CreateTextNode(dictInitSettings[key]));
                                initSettingsNode.AppendChild(initSettingNode);
                            }
                        }


                    }
                    else if (node is XRayOfficeConfigFile_NetCOMObjectNode)
                    {
                        // Same as the .NET object branch, only for NetCOM object nodes.
                        Dictionary<string, string> dictInitSettings
                            = _commonCache.GetObjectSettings(((XRayOfficeConfigFile_NetCOMObjectNode)node).name);

                        if (dictInitSettings != null)
                        {
                            XmlNode initSettingsNode = node.SelectSingleNode("Settings");
                            if (initSettingsNode == null)
                                initSettingsNode = node.AppendChild(_configFile.CreateElement("Settings"));
                            else
                                initSettingsNode.InnerXml = string.Empty;

                            foreach (string key in dictInitSettings.Keys)
                            {
                                XmlNode initSettingNode = _configFile.CreateElement(key);
                                if (dictInitSettings[key] != String.Empty)
                                    initSettingNode.AppendChild(_configFile.CreateTextNode(dictInitSettings[key]));
                                initSettingsNode.AppendChild(initSettingNode);
                            }
                        }
                    }
                    else if (node is XRayOfficeConfigFile_COMObjectNode)
                    {
                        // Same again for COM object nodes, which are also keyed by their node
                        // name.
                        Dictionary<string, string> dictInitSettings
                           = _commonCache.GetObjectSettings(((XRayOfficeConfigFile_COMObjectNode)node).name);

                        if (dictInitSettings != null)
                        {
                            XmlNode initSettingsNode = node.SelectSingleNode("Settings");
                            if (initSettingsNode == null)
                                initSettingsNode = node.AppendChild(_configFile.CreateElement("Settings"));
                            else
                                initSettingsNode.InnerXml = string.Empty;

                            foreach (string key in dictInitSettings.Keys)
                            {
                                XmlNode initSettingNode = _configFile.CreateElement(key);
                                if (dictInitSettings[key] != String.Empty)
                                    initSettingNode.AppendChild(_configFile.CreateTextNode(dictInitSettings[key]));
                                initSettingsNode.AppendChild(initSettingNode);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region LoadObjects

        /// <summary>
        /// Loads a NetObject
        /// </summary>
        /// <param name="objNode">The XmlNode corresponding to a NetObject</param>
        protected void LoadNetObject(XRayOfficeConfigFile_NetObjectNode objNode)
        {
            SplashInformation infoSplashScreen = null;
            try
            {
                string strHandle = objNode.Handle;
                // Split the same way as the panel handles; a malformed handle throws before the
                // splash action exists, so the catch only logs it.
                string strFilename = strHandle.Substring(0, strHandle.IndexOf(":", 3));
                string strClassname = strHandle.Substring(strHandle.IndexOf(":", 3) + 1);

                infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadResource + strClassname);

                // The object is created from the file and class by the cache's static factory, so
                // it is not yet in the cache at this point.
                object netObject = XRayOfficeCore.CommonCache.CommonCache.CreateNetObject(strFilename, strClassname);

                foreach (XmlAttribute att in objNode.AdditionalAttributes)
                {
                    // Attributes are applied before the object is cached, so a failing conversion
                    // leaves it out of both the cache and _listObjects.
                    PropertyInfo pi = netObject.GetType().GetProperty(att.Name);
                    SetAdditionalProperty(pi, netObject, att.Value);
                }

                // Cached under the node name, and also recorded in _listObjects so that Clean
                // disposes it when it is IDisposable.
                _commonCache.Add(objNode.name, netObject);
                _listObjects.Add(netObject);

                // Settings are stored only when the node has any, so WriteSettings finds null for
                // objects without settings and leaves their nodes alone.
                if (objNode.Settings.Count != 0)
                    _commonCache.SetObjectSettings(objNode.name, objNode.Settings);

            }
            catch (Exception ex)
            {
                if (infoSplashScreen != null)
                    infoSplashScreen.ActionError(ex);
                Logger.getInstance().Write(ex, LogType.Error);
            }
            finally
            {
                if (infoSplashScreen != null)
                    infoSplashScreen.Finished();
            }

        }

        /// <summary>
        /// Loads a NetCOM object from a xml node which points to a xml section.
        /// </summary>
        /// <param name="objNode">The node which points to a NetCOM object.</param>
        protected void LoadNetCOMObject(XRayOfficeConfigFile_NetCOMObjectNode objNode)
        {
            SplashInformation infoSplashScreen = null;

            try
            {
                string strHandle = objNode.Handle;
                string strAssembly = strHandle.Substring(0, strHandle.IndexOf(":", 3));
                string strClassname = strHandle.Substring(strHandle.IndexOf(":", 3) + 1);

                infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadResource + strClassname);

                // The created object is cast to INetCOM, so a class that does not implement it
                // throws InvalidCastException and is reported by the catch.
                INetCOM netObject = (INetCOM)XRayOfficeCore.CommonCache.CommonCache.CreateNetObject(strAssembly, strClassname);

                foreach (XmlAttribute att in objNode.AdditionalAttributes)
                {
                    PropertyInfo pi = netObject.GetType().GetProperty(att.Name);
                    SetAdditionalProperty(pi, netObject, att.Value);
                }

                // Settings are stored before the COM object is created, so a COM failure leaves
                // the settings cached without an object.
                if (objNode.Settings.Count != 0)
                    _commonCache.SetObjectSettings(objNode.name, objNode.Settings);

                netObject.ComObjectData = new ComObjectData(objNode.ProgID, objNode.Server);
                // ComObjectData is set first, and then the COM instance for the same ProgID and
                // server is attached to the wrapper.
                netObject.COMObj = XRayOfficeCore.CommonCache.CommonCache.CreateCOMObject(objNode.ProgID, objNode.Server);

                // The wrapper is cached only after its COM object exists, so a failure at any step
                // leaves it out of the cache and the list.
                _commonCache.Add(objNode.name, netObject);
                _listObjects.Add(netObject);
            }
            catch (Exception ex)
            {
                if (infoSplashScreen != null)
                    infoSplashScreen.ActionError(ex);
                Logger.getInstance().Write(ex, LogType.Error);
            }
            finally
            {
                if (infoSplashScreen != null)
                    infoSplashScreen.Finished();
            }
        }

        /// <summary>
        /// Loads a COM object from a xml node which points to a xml section.
        /// </summary>
        /// <param name="objNode">The node which points to a COM object.</param>
        protected void LoadCOMObject(XRayOfficeConfigFile_COMObjectNode objNode)
        {
            // The action is started before the try and named by ProgID, so the catch and finally
            // blocks can always use it.
            SplashInformation infoSplashScreen = SplashScreen.StartAction(Properties.Resources.SplashLoadResource + objNode.ProgID);
            try
            {

                // Created by ProgID on the node's server through the cache's static factory.
                object comObject = XRayOfficeCore.CommonCache.CommonCache.CreateCOMObject(objNode.ProgID, objNode.Server);

                // Cached under the node name and recorded for Clean; the settings are stored only
                // after the object has been cached.
                _commonCache.Add(objNode.name, comObject);
                _listObjects.Add(comObject);

                if (objNode.Settings.Count != 0)
                    _commonCache.SetObjectSettings(objNode.name, objNode.Settings);
            }
            catch (Exception ex)
            {
                infoSplashScreen.ActionError(ex);
                Logger.getInstance().Write(ex, LogType.Error);
            }
            finally
            {
                infoSplashScreen.Finished();
            }

        }

        #endregion

        #region ctors & dtor
        /// <summary>
        /// Initializes a new instance of the <see cref="RessourceManager"/> class.
        /// </summary>
        protected RessourceManager()
        {
            // Instanziert der den Object-Cache und fügt eine Application keyed als die Global-Application ein bzw. 
            // fügt der Global-Applikation einen Holder fürs ToolPanel ein
            _commonCache = XRayOfficeCore.CommonCache.CommonCache.getInstance();
            // The global application is added at once, so GlobalApplication and the CreateTool
            // methods work before any configuration is loaded.
            _dictApplications = new Dictionary<string, Application>();
            // The key comes from the application settings; ClearApplications later restores an
            // entry under the same key.
            _dictApplications.Add(Properties.Settings.Default.GlobalApplicationName, new Application(this, Properties.Settings.Default.GlobalApplicationName,null));
            _dictSettings = new Dictionary<string, string>();
            _listHotKeys = new List<HotKey>();

            _listObjects = new List<object>();

            _strLoggerName = Properties.Settings.Default.LoggerName;
            _strApplicationName = Properties.Settings.Default.ApplicationName;
            // The same three values are reset by Clean, so a reload starts from the application
            // settings again.
            _isUserManagmentRequired = Properties.Settings.Default.IsUserManagmentRequired;

            // Setzt defaultmäßig eine GermanOffice-Applikation, bezogen auf die
            // Standardsprache Deutsch
            SelectLanguage("de");
            // The channel stays null until Messaging is first read, so constructing the manager
            // opens no IPC port.
            _messagingChannel = null;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="RessourceManager"/> class.
        /// </summary>
        ~RessourceManager()
        {
            // Versuche den Messagingserver freizugeben; at the process' end Mono may have disposed
            // the channel's listener already.
            if (_messagingChannel != null)
            {
                try
                {
                    // The static field keeps the instance reachable, so this finalizer runs only
                    // at process shutdown, when the channel is unregistered again.
                    ChannelServices.UnregisterChannel(_messagingChannel);
                }
                catch (ObjectDisposedException)
                { }
            }
        }


        #endregion

        #endregion
    }
}
