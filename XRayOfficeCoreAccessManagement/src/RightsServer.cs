/*
 * Decides, for every registered rights command, whether it is hidden, denied or granted for the
 * logged-on user, and applies that state to the command. The rights store is created by reflection
 * from a configurable class name and loaded on the first call that checks _isInitialized, which
 * almost every public member does. Commands live in an in-memory list and are mirrored as entries
 * in the store; their display names come from resource files or AddResourceString. Changing
 * CurrentUser through LogOn, LogOff or Init reapplies permissions to all commands, and each layout
 * change closes panels whose command is hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;

using de.Bravavex.MELTEFEN.Controls.EventArguments;

using XRayOfficeCore;
using XRayOfficeCore.GUI;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Der RightsServer ist zuständig für die Implementierung des Rechtesystems.
    /// </summary>
    [XRayOfficeNetObject("RightsServer", "Rechteverwaltung")]
    public class RightsServer:IRightsServer, IPersistator
    {
        #region Private Felder
        /// <summary>
        /// Der Persistator, welcher zur Permanierung der Reche zuständig ist.
        /// </summary>
        private IRightsPersistator _persistator;

        /// <summary>
        /// Der private Zugriff auf die CurrentUser-Variable.
        /// </summary>
        private User _currentuser=null;

        /// <summary>
        /// Datenfeld für die Eigenschaft PersistatorClassName.
        /// </summary>
        private string _strPersitatorclassname;

        /// <summary>
        /// Datenfeld für die Eigenschaft PersitatorPath.
        /// </summary>
        private String _strPersistatorpath;

        /// <summary>
        /// Guid für das Recht Benutzerverwaltung
        /// </summary>
        private Guid _usermanagementprivilegguid=new Guid("4BEB4A81-AC10-4a70-8C2B-08CEDCC58CF9");

        /// <summary>
        /// Bility- Flag, ob der RightsServer bereits initialisiert ist.
        /// True, ja.
        /// False, noch nicht.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Bility- Flag, ob die Initilaisierung des RightsServer fehlgeschlagen ist.
        /// Ja, wenn die Persistados nicht geladen werden konnte.
        /// Default ist false.
        /// </summary>
        private bool _bInitFailed;

        /// <summary>
        /// Dictionary, welches die Resourcennamen der Rechte zu den Rechtebeschreibungen 
        /// enthält.
        /// </summary>
        private Dictionary<string, string> _dictCommandResources=new Dictionary<string,string>();
        
        /// <summary>
        /// Liste mit den Namen der Resourcen, welche im RightsServer registriert wurden.
        /// </summary>
        private List<string> _listResourceNames = new List<string>();

        /// <summary>
        /// Liste aller registrierten Rechte.
        /// </summary>
        private List<IRightsCommand> _listRightCommands=new List<IRightsCommand>();
        #endregion
        #region Konstruktor
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public RightsServer()
        {
            //default Werte setzen
            _strPersitatorclassname = "XRayOfficeCore.AccessManagement.CsvPersistator";
            // Path.Combine joins the roaming application data folder, the settings folder from the
            // configuration and the file name Access.zrt. RessourceManager and its configuration
            // must therefore already be set up when a RightsServer is constructed.
            _strPersistatorpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                RessourceManager.getInstance().ConfigFile.AppSection.Settingspath, "Access.zrt");
        }
        #endregion
        #region Events

        #region CurrentUserChanging
        /// <summary>
        /// Event, welches kurz vor dem Wechsel des aktuellen Nutzers gefeuert wird.
        /// </summary>
        public event System.EventHandler CurrentUserChanging;
        #endregion
        #region CurrentUserChanged
        /// <summary>
        /// Event, welches nach dem Wechsel des aktuellen Nutzers gefeuert wird.
        /// </summary>
        public event System.EventHandler CurrentUserChanged;
        #endregion

        #endregion
        #region Eigenschaften

        #region UserNames
        /// <summary>
        /// Liste der Namen aller Nutzer.
        /// </summary>
        public ArrayList UserNames
        {
            // Lists the names of every stored person except super users, in the order the Persons
            // dictionary enumerates them. The ArrayList is built fresh on each call, so changing
            // it does not touch the store.
            get
            {
                if (!this._isInitialized) { this.Init(); }
                ArrayList arrayList = new ArrayList();
                foreach (IPerson person in this.Persitator.Persons.Values)
                {
                    if (!person.IsSuperUser)
                    {
                        arrayList.Add(person.Name);
                    }
                }
                return arrayList;
            }
        }
        #endregion
        #region PersitatorClassName
        /// <summary>
        /// Der Name der Klasse, welcher für die Persistenz der Rechte zuständig ist.
        /// </summary>
        [XRayOfficeAdditionalSetting("Name der Klasse, welche für die Persistierung der Benutzerrechte zuständig ist.")]
        public string PersitatorClassName
        {
            get
            {
                return _strPersitatorclassname;
            }
            // Only Init reads this value, and a successful Init never runs again, so a new class
            // name must be set before the first member that triggers Init.
            set
            {
                _strPersitatorclassname=value;
            }
        }
        #endregion

        #region Persistator
        /// <summary>
        /// Der Persistator, welcher zur Permanierung der Reche zuständig ist.
        /// </summary>
        IRightsPersistator IPersistator.Persistator
        {
	        // Explicit interface member: returns null until Init has created the store, and stays
	        // null if Init failed.
	        get
	        { 
                return (IRightsPersistator)_persistator;
	        }
        }
        #endregion
        #region CommandCount
        /// <summary>
        /// Anzahl der vorhandener Befehle.
        /// </summary>
        public int CommandCount
        {
            // Counts the entries in the store rather than the in-memory command list, so commands
            // dropped with RemoveCommand are still counted.
            get
            {
                if (!this._isInitialized) { this.Init(); }
                int intCount = 0;
                // Without a store the count is 0.
                if (this.Persitator != null)
                {
                    intCount = this.Persitator.Commands.Count;
                }
                return intCount;
            }
        }
        #endregion
        #region CurrentUser
        /// <summary>
        /// Der aktuell angemeldete Benutzer.
        /// </summary>
        public User CurrentUser
        {
            get
            {
                return (User)_currentuser;
            }
            // The order of notifications is fixed: CurrentUserChanging fires while the old user is
            // still set, then the field changes, OnUserChanged reapplies every command's
            // permission, RessourceManager is told, and CurrentUserChanged fires last, so its
            // handlers already see the new permissions. The setter is private, so only LogOn,
            // LogOff and Init change the user, and setting null runs the same sequence.
            private set
            {
                if (CurrentUserChanging != null)
                {
                    CurrentUserChanging(this, EventArgs.Empty);
                }

                _currentuser = value;
                // Must come after the assignment, because SetPermissionToCommand reads CurrentUser
                // to decide each command's state.
                OnUserChanged();

                //Event nach dem Layoutänderung nötig, daher muß hier der Ressource Manager dies wieder laden.
                //Hier ist der Layouttreiber noch nicht registiert, daher fehlt die RaiseCurrentLayoutChangedEvent
                //Wir lasden hier das Layout neu, sollten sich die Rechte ändern.
                RessourceManager.getInstance().RaiseCurrentUserChangedEvent();


                if (CurrentUserChanged != null)
                {
                    CurrentUserChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
        #region NullGuid
        /// <summary>
        /// Die Nullguid für alle Rechte, die eine Parent GUID zugewießen bekommen.
        /// </summary>
        public Guid NullGuid
        {
            get
            {
                return Guid.Empty;
            }
        }
        #endregion
        #region IsAdmin
        /// <summary>
        /// Bility-Wert, ob der aktuelle Nutzer ein Admin ist.
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                return _currentuser != null && ((IPerson)_currentuser).IsAdmin;
            }
        }
        #endregion
        #region IsSuperUser
        /// <summary>
        /// Bility-Wert, ob der aktuelle Nutzer ein Super-Nutzer ist.
        /// </summary>
        public bool IsSuperUser
        {
            // Both flags are read from the logged-on person and are false when CurrentUser is
            // null.
            get
            {
                return _currentuser != null && ((IPerson)_currentuser).IsSuperUser;
            }
        }
        #endregion
        #region PersistatorPath
        /// <summary>
        /// Der Pfad, in welchem die Rollen, die Rechte der Rollen und die Benutzer gespeichert sind.
        /// </summary>
        [XRayOfficeAdditionalSetting("Pfad zu der Datei in welcher die Benutzerrechte gespeichert werden")]
        public string PersistatorPath
        {
            get
            {
                return _strPersistatorpath;
            }
            set
            {
                _strPersistatorpath=value;
            }
        }
        #endregion
        #region UserManagementPrivilegeGuid
        /// <summary>
        /// Die GUID für das Recht, um die Benutzerverwaltung zu verwenden.
        /// </summary>
        public Guid UserManagementPrivilegeGuid
        {
            get
            {
                return _usermanagementprivilegguid;
            }
        }
        #endregion
        #region Persitator
        /// <summary>
        /// Der Nutzer- und Rechtestore.
        /// </summary>
        private IRightsPersistator Persitator
        {
            // Shorthand used throughout the class for the store. It goes through the explicit
            // IPersistator member, so it is null before a successful Init.
            get
            {
                return ((IPersistator)this).Persistator;
            }
        }
        #endregion

        #endregion
        #region Methoden
        #region SetPermissionToCommand

        /// <summary>
        /// Ermittelt die Rechte für das angegebene Command aus den Rollen des aktuellen Nutzers
        /// und setzt die entsprechende Rechte für dieses Command.
        /// </summary>
        /// <param name="rc">Das Command, dessen Rechte gesetzt werden soll</param>
        public void SetPermissionToCommand(IRightsCommand rc)
        {
            // Init runs first so the store and its roles exist. The result follows a fixed
            // precedence: hidden beats denied, denied beats granted, and anything not granted ends
            // as Deny.
            if (!this._isInitialized) { this.Init(); }

            //erlauben
            bool bRightIsGranted = false;
            //verbieten
            bool bRightIsDenied = false;
            //verstecken
            bool bRightIsHidden = false;
         

            // For a logged-on person, a SuperUserOnly command is hidden from everyone who is not a
            // super user, admins included, because that test comes first. Super users and admins
            // get every other command granted without looking at roles. Example: an admin and a
            // SuperUserOnly command give Hide; the same admin and a normal command give Grant.
            if (null!=this.CurrentUser)
            {
                IPerson person = (IPerson)CurrentUser;

                //Prüfen, ob der aktuelle Nutzer ein Admin ist.
                bool bIsAdmin = person.IsAdmin;

                //Prüfen, ob der aktuelle Nutzer NICHT ein Super User ist und das Recht ein SuperUser Recht
                //ist.
                if (!person.IsSuperUser && rc.SuperUserOnly)
                {
                    bRightIsHidden = true;
                }
                //Prüfen, ob der aktuelle Nutzer ein SuperUser ist.
                else if(person.IsSuperUser)
                {
                    bRightIsGranted=true;
                }
                //Prüfen, ob der aktueller Nutzer ein Admin ist.
                else if (bIsAdmin)
                {
                    bRightIsGranted = true;
                }
                else
                {
                    //prüfen, ob hier versteckt wird.
                    foreach (IRole r in person.Roles)
                    {
                        if (r.HidesCommand(rc.Id))
                        {
                            bRightIsHidden = true;
                            break;
                        }
                    }
                    //prüfen, ob hier verboten wird.
                    if (!bRightIsHidden)
                    {
                        foreach (IRole r in person.Roles)
                        {
                            if (r.DeniesCommand(rc.Id))
                            {
                                bRightIsDenied = true;
                                break;
                            }
                        }
                        //Wenn nicht verboten, dann prüfen, ob freigegeben wird.
                        if(!bRightIsDenied)
                        {
                            foreach (IRole r in person.Roles)
                            {
                                if (r.GrantsCommand(rc.Id))
                                {
                                    bRightIsGranted = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With nobody logged on, every role in the store counts, not just those of one
                // person. A hiding role stops the loop at once; a denying role is remembered while
                // later roles are still checked for hiding. This branch never sets
                // bRightIsGranted, so the result is always Hide or Deny.
                if (rc.SuperUserOnly)
                {
                    bRightIsHidden = true; 
                }
                else
                {
                    foreach (IRole r in _persistator.Roles.Values)
                    {
                        if (r.HidesCommand(rc.Id))
                        {
                            bRightIsHidden = true;
                            break;
                        }
                        if (!(bRightIsDenied))
                        {
                            if (r.DeniesCommand(rc.Id))
                            {
                                bRightIsDenied = true;
                            }
                        }
                    }
                }
            }

            //Den Command entsprechend setzen.
            if (bRightIsHidden)
            {
                // Exactly one of Hide, Deny or Grant is called per command, in precedence order.
                rc.Hide();
                return;
            }

            if (bRightIsDenied)
            {
                rc.Deny();
                return;
            }

            if (bRightIsGranted)
            {
                rc.Grant();
                return;
            }

            // Neither hidden, denied nor granted: the command is denied by default.
            rc.Deny();
        }

        #endregion
        #region LogOn
        /// <summary>
        /// Öffnet einen Dialog, bei dem der Nutzer seinen Loginnamen und sein Passwort eingeben kann.
        /// </summary>
        /// <returns>Einen Enumerationswert vom Typ LogOnResults, welcher angibt, ob der Anmeldevorgang erfolgreich war</returns>
        public LogOnResults LogOn()
        {
            // Stays Error unless the dialog reports a different result.
            LogOnResults lresResult = LogOnResults.Error;

            // The login form must be shown on the main form's UI thread. From another thread the
            // method calls itself through Invoke, which blocks until the dialog has closed, and
            // the captured lresResult carries the result back to this call.
            if (RessourceManager.getInstance().XRayOfficeMainForm.InvokeRequired)
            {
                RessourceManager.getInstance().XRayOfficeMainForm.Invoke(new ThreadStart(delegate { lresResult = this.LogOn(); }));
            }
            else
            {
                if (!this._isInitialized) { this.Init(); }

                // The result is taken from the form's LogOnResult after the modal ShowDialog
                // returns.
                frmLogin frmlog = new frmLogin();
                frmlog.StartPosition = FormStartPosition.CenterParent;
                frmlog.TopMost = true;
                frmlog.ShowDialog();
                lresResult = frmlog.LogOnResult;
                // Set again once the dialog has closed, as Mono's modal loop re-enables the other forms at its end.
                foreach (IRightsCommand command in this._listRightCommands)
                {
                    SetPermissionToCommand(command);
                }
            }
            return lresResult;
        }
        #endregion
        #region LogOn(string strUsername, string strPassword)
        /// <summary>
        /// Meldet den Benutzer mit dem angegebenen Loginnamen und dem angegebenen Passwort an.
        /// </summary>
        /// <param name="strUsername">Der Loginname des anzumeldenden Nutzers</param>
        /// <param name="strPassword">Das Passwort des anzumeldenden Nutzers</param>
        /// <returns>Einen Enumerationswert vom Typ LogOnResults, welcher angibt, ob der Anmeldevorgang erfolgreich war</returns>
        public LogOnResults LogOn(string strUsername, string strPassword)
        {
            // The store must be loaded before persons can be looked up.
            if (!this._isInitialized) { this.Init(); }

            LogOnResults lresResult = LogOnResults.Error;

            // An unknown name leaves the result at Error, and a known name with a wrong password
            // gives PasswordError. Both failures set CurrentUser to null, so a failed attempt also
            // logs out whoever was logged on and reapplies the permissions for nobody being logged
            // on.
            IPerson p = this.Persitator.GetPerson(strUsername);
            if (p != null)
            {
                // The stored Password is compared with the string form of
                // strPassword.GetHashCode(). A null strPassword throws NullReferenceException
                // here, which is not caught.
                if (p.Password == strPassword.GetHashCode().ToString())
                {
                    // The cast needs the stored person to be a User; the CurrentUser setter then
                    // reapplies all permissions.
                    CurrentUser = (User)p;
                    lresResult = LogOnResults.Ok;
                }
                else
                {
                    CurrentUser = null;
                    lresResult = LogOnResults.PasswordError;
                }
            }
            else
            {
                CurrentUser = null;
            }
            return lresResult;
        }
        #endregion
        #region LogOff
        /// <summary>
        /// Meldet den aktuellen Benutzer ab.
        /// Der Anbieter von XRayOfficeCore hat sich bei Anmeldung von nicht angemeldeten Nutzern für die anonyme Anmeldung entschieden,
        /// daher gibt es keine 100%ige Abmeldung. Der CurrentUser wird auf null gesetzt.
        /// </summary>
        /// <returns>Bility-Wert, ob der Nutzer erfolgreich abgemeldet wurde oder nicht</returns>
        public bool LogOff()
        {
            // Before Init has succeeded nobody can be logged on, so this returns true without
            // touching the store or firing events.
            if (!this._isInitialized) 
            { 
                return true; 
            }

            bool bResult = false;

            // Exceptions from the user-change handlers or the permission update are logged and
            // reported as false; depending on where they occur, the field may already be null by
            // then.
            try
            {
                CurrentUser = null;
                bResult = true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
            return bResult;
        }
        #endregion
        #region Ressourcen verwalten

        #region AddResource(string strResourcename, string strAssemblyname)
        /// <summary>
        /// Fügt eine Resource dem RightsServer hinzu, zur weiteren Verwendung für
        /// Rechte.
        /// 
        /// </summary>
        /// <param name="strResourcename">Der voll qualifizierte Name des Ressourcenmanagers, z.B. "Kategorie.ResourceManager.Kategorie"</param>
        /// <param name="strAssemblyname">Der Name der Assemblies des Ressourcenmanagers</param>
        public void AddResource(string strResourcename, string strAssemblyname)
        {
            // The resource base name is resolved as a type in the named assembly. If no such type
            // is found, Type.GetType returns null and nothing is registered; otherwise the type's
            // assembly is read by the Assembly overload.
            if (!this._isInitialized) { this.Init(); }

            Type t = Type.GetType(strResourcename + "," + strAssemblyname);
            if (t != null)
            {
                Assembly a = Assembly.GetAssembly(t);
                AddResource(strResourcename, a);
            }
        }
        #endregion
     
        #region AddResourceString
        /// <summary>
        /// Der angegebene Resources-String wird für das Recht mit 
        /// der angegebenen GUID definiert.
        /// </summary>
        /// <param name="strGuidofRight">GUID eines Rechts</param>
        /// <param name="strDisplay">anzuzeigender Wert</param>
        public void AddResourceString(string strGuidofRight, string strDisplay)
        {
            // Adds or overwrites the display text, whereas AddResource never overwrites an
            // existing key. The key is stored exactly as passed, and GetResourceStringName and
            // GetResourceStringDescription look up the lower-cased GUID string, so callers pass
            // the GUID in that form, with "_d" appended for a description.
            if (!_dictCommandResources.ContainsKey(strGuidofRight))
            {
                _dictCommandResources.Add(strGuidofRight, strDisplay);
            }
            else
            {
                _dictCommandResources[strGuidofRight]=strDisplay;
            }
        }
        #endregion

        #region AddResource(ResourceManager resManager)
        /// <summary>
        /// Fügt eine Resource dem RightsServer hinzu, zur weiteren Verwendung für
        /// Rechte.
        /// </summary>
        /// <param name="resManager">der Resourcen Manager</param>
        public void AddResource(ResourceManager resManager)
        {
            // GetCallingAssembly returns the assembly of the code that called this overload, so
            // the ResourceManager must belong to the caller's own assembly, where its BaseName is
            // then resolved as a type.
            AddResource(resManager.BaseName, Assembly.GetCallingAssembly().FullName);
        }
        #endregion
        #region AddResource(string strResoucename, Assembly strAssembly)
        /// <summary>
        /// Fügt eine Resource dem RightsServer hinzu zur weiteren Verwendung für
        /// Rechte.
        /// </summary>
        /// <param name="strResourcename">Der voll qualifizierte Name des Ressourcenmanagers, z.B. "Kategorie.ResourceManager.Kategorie"</param>
        /// <param name="strAssembly">Der Name der Assemblies des Ressourcenmanagers</param>
        public void AddResource(string strResourcename, Assembly strAssembly)
        {
            string strResourceName = "";
            try
            {
                // The whole method runs inside try: any failure, including a null strAssembly, is
                // logged and the resource is skipped.
                if (!this._isInitialized) { this.Init(); }

                // A resource counts once per base name and assembly full name. The name is
                // recorded before anything is read, so a resource whose stream is missing or fails
                // to read is not tried again on a later call.
                strResourceName = strResourcename + "," + strAssembly.FullName;
                //Prüfen, ob die Resource bereits geladen wurde.
                if (this._listResourceNames.Contains(strResourceName))
                {
                    return;
                }
                this._listResourceNames.Add(strResourceName);

                List<string> strKeys = new List<string>();

                // The manifest resource is named after the base name plus ".resources"; a missing
                // stream ends the method without registering anything.
                string strName = strResourcename + ".resources";
                using (Stream stream = strAssembly.GetManifestResourceStream(strName))
                {
                    if (stream != null)
                    {
                        // reads the resources of both writers, the classic and the preserializing one
                        System.Resources.Extensions.DeserializingResourceReader resReader = new System.Resources.Extensions.DeserializingResourceReader(stream);
                        // This first pass only collects the keys. The values are read through a
                        // ResourceManager below, so they come from the resources matching the
                        // current UI culture.
                        IDictionaryEnumerator enumerator = resReader.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            strKeys.Add(enumerator.Key.ToString());
                        }
                        resReader.Close();
                    }
                    else
                    {
                        return;
                    }
                }
                ResourceManager resManager = new ResourceManager(strResourcename, strAssembly);
                string strValue;
                object oValue;
                // Keys are stored lower-cased, and a key that is already present keeps its text,
                // so the first resource registered for a GUID wins, while AddResourceString can
                // still overwrite it. Values that are not strings are skipped.
                foreach (string strKey in strKeys)
                {
                    strValue = null;
                    for (System.Globalization.CultureInfo resCulture = System.Globalization.CultureInfo.CurrentUICulture;
                    strValue == null;
                    resCulture = resCulture.Parent)
                    {
                        oValue = resManager.GetObject(strKey);
                        //Aus irgendeinem Grund ist die Benennung der Resource nicht angekommen, daher übergehen
                        //Fehler abfangen, in früheren Versionen wurde hier nur ein oValues.tostring aufgerufen,
                        //dabei kam es zu Excpetions. Daher hier diese Alternavtive.
                        if (!(oValue is string))
                        {
                            break;
                        }
                        // Assigning strValue ends the for loop, which only continues while
                        // strValue is null.
                        strValue = oValue.ToString();

                        //der Schlüssel ist der gewünschte Guid
                        if (!_dictCommandResources.ContainsKey(strKey.ToLower()))
                        {
                            _dictCommandResources.Add(strKey.ToLower(), strValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion
        #endregion
        #region Kommandos/Rechte hinzufügen

        #region AddCommand
        /// <summary>
        /// Fügt ein Kommando dem UserManagement hinzu.
        /// Während des Programmstart geschieht dies, beim Aufruf von AddControl
        /// oder AddComponent im so erstellten Rechtecontrol oder Reccomponent.
        /// </summary>
        /// <param name="command">Das neue Kommando</param>
        public void AddCommand(IRightsCommand command)
        {
            if (!this._isInitialized) { this.Init(); }

            // Each call appends to the list and subscribes to SuperUserAttributeChanged, even when
            // the same command was added before.
            _listRightCommands.Add(command);
            command.SuperUserAttributeChanged += new EventHandler<BooleanEventArgs>(RightsCommand_SuperUserAttributeChanged);

            // The store keeps one entry per Id. A new entry is created active with the command's
            // ParentId and SuperUserOnly flag; an existing one is marked active again and its
            // SuperUserOnly flag refreshed.
            if (!this.Persitator.Commands.ContainsKey(command.Id))
            {
                Command c = new Command(command.Id, command.ParentId);
                c.IsActive = true;
                c.SuperUserOnly = command.SuperUserOnly;
                this.Persitator.Commands.Add(c.Id, c);
            }
            else
            {
                this.Persitator.Commands[command.Id].IsActive = true;
                this.Persitator.Commands[command.Id].SuperUserOnly = command.SuperUserOnly;
                // A stored image is replaced only when the command carries one. The permission
                // itself is not applied here; it is set on the next ForceUpdate or user change.
                if (command.Image != null)
                {
                    this.Persitator.Commands[command.Id].Image = command.Image;
                }
            }
        }
        #endregion
        #region COMMAND: SuperUserAttributeChanged
        /// <summary>
        /// Wenn im AccessMode das SuperuseOnly attribut geändert wird (änderung im root- level) dann 
        /// muss das Kommando entsprechend aktualisiert werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RightsCommand_SuperUserAttributeChanged(object sender, BooleanEventArgs e)
        {
            // The indexer would throw for an Id missing from the store, but AddCommand creates the
            // entry in the same call that subscribes this handler.
            IRightsCommand c = (IRightsCommand)sender;
            this.Persitator.Commands[c.Id].SuperUserOnly = c.SuperUserOnly;
        }
        #endregion
        #endregion
        #region GetCommand
        /// <summary>
        /// Gibt den Befehl mit der angegebenen GUID zurück.
        /// Wird hiefür das Rechtecontrol benötigt, so verwendet man am besten GetCommandByControl.
        /// </summary>
        /// <param name="id">Bestimmt den Befehl</param>
        public IRightsCommand GetCommand(Guid id)
        {
            // Linear search of the in-memory list that returns the first command with this Id, or
            // null. Entries that exist only in the store are not found.
            IRightsCommand rcReturn = null;
            foreach (IRightsCommand c in _listRightCommands)
            {
                if (c.Id == id)
                {
                    rcReturn = c;
                    break;
                }
            }
            return rcReturn;
        }
        #endregion
        #region GetCommandByControl
        /// <summary>
        /// Eine Überladungsmethode.
        /// Gibt den Befehl zurück, welcher durch das Control bestimmt wird.
        /// </summary>
        public IRightsCommand GetCommandByControl(Control ctrl)
        {
            IRightsCommand rcReturn = null;

            // Controls that do not implement IEZRTEnableControl never match and give null; for all
            // others this does the same search as the other overload.
            if (ctrl is de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl)
            {
                foreach (IRightsCommand c in _listRightCommands)
                {
                    if (c is RightsCommandControl)
                    {
                        RightsCommandControl rcc = (RightsCommandControl)c;
                        if (rcc.IsControlEqualWithHosted((de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl)ctrl))
                        {
                            rcReturn = c;
                            break;
                        }
                    }
                }
            }
            return rcReturn;
        }
        #endregion
        #region GetCommandByControl
        /// <summary>
        /// Eine Überladungsmethode.
        /// Gibt den Befehl zurück, welcher durch das Control bestimmt wird.
        /// </summary>
        public IRightsCommand GetCommandByControl(de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl ctrl)
        {
            IRightsCommand rcReturn = null;

            // Only RightsCommandControl instances are compared. The first whose hosted control
            // matches is returned, and null if none does.
            foreach (IRightsCommand c in _listRightCommands)
            {
                if (c is RightsCommandControl)
                {
                    RightsCommandControl rcc = (RightsCommandControl)c;
                    if (rcc.IsControlEqualWithHosted(ctrl))
                    {
                        rcReturn = c;
                        break;
                    }
                }
            }

            return rcReturn;
        }
        #endregion
        #region AddRightsCommandControlKeyPress
        /// <summary>
        /// Fügt ein Rechtecontrol hinzu, welches auf einen Tastendruck reagiert.
        /// </summary>
        public IRightsCommand AddRightsCommandControlKeyPress(Guid id, Guid parentId, Control ctrl, Image image, Keys key, Keys modifiers, DelegateWithoutParam del)
        {
            // Creates the command, registers it through AddCommand and returns it. As with every
            // factory method here, its permission is first applied at the next ForceUpdate or user
            // change.
            RightsCommandControlKeyPress rccKeyPress = new RightsCommandControlKeyPress(id, parentId, ctrl, image, key, modifiers, del);
            this.AddCommand(rccKeyPress);
            return rccKeyPress;
        }
        #endregion
        #region AddRightsCommandControlKeyPress
        /// <summary>
        /// Fügt ein Rechtecontrol hinzu, welches auf einen Tastendruck reagiert.
        /// </summary>
        public IRightsCommand AddRightsCommandControlKeyPress(Guid id, Guid parentId, Control ctrl, Icon icon, Keys key, Keys modifiers, DelegateWithoutParam del)
        {
            // Same as the Image overload, but takes an Icon.
            RightsCommandControlKeyPress rccKeyPress = new RightsCommandControlKeyPress(id, parentId, ctrl, icon, key, modifiers, del);
            this.AddCommand(rccKeyPress);
            return rccKeyPress;
        }
        #endregion
        #region AddRightsCommandControlKeyPress
        /// <summary>
        /// Fügt ein Rechtecontrol hinzu, welches auf einen Tastendruck reagiert und zu keiner Rechte-Hierarchie angehört.
        /// </summary>
        public IRightsCommand AddRightsCommandControlKeyPress(Guid id, Control ctrl, Image image, Keys key, Keys modifiers, DelegateWithoutParam del)
        {
            // Without parentId the command belongs to no rights hierarchy; otherwise this behaves
            // like the overloads above.
            RightsCommandControlKeyPress rccKeyPress = new RightsCommandControlKeyPress(id, ctrl, image, key, modifiers, del);
            this.AddCommand(rccKeyPress);
            return rccKeyPress;
        }
        #endregion
        #region AddRightsCommandControlKeyPress
        /// <summary>
        /// Fügt ein Rechtecontrol hinzu, welches auf einen Tastendruck reagiert und zu keiner Rechte-Hierarchie angehört.
        /// </summary>
        public IRightsCommand AddRightsCommandControlKeyPress(Guid id, Control ctrl, Icon icon, Keys key, Keys modifiers, DelegateWithoutParam del)
        {
            // Icon variant of the overload without a parent.
            RightsCommandControlKeyPress rccKeyPress = new RightsCommandControlKeyPress(id, ctrl, icon, key, modifiers, del);
            this.AddCommand(rccKeyPress);
            return rccKeyPress;
        }
        #endregion
        #region ForceUpdate
        /// <summary>
        /// Erzwingt das Update aller Rechte.
        /// </summary>
        public void ForceUpdate()
        {
            // Reapplies the current user's rights to every command in the list, then reselects the
            // current layout so panels and layouts built under the old rights are rebuilt. The
            // reselection is skipped when the layout name is empty.
            try
            {
                // SetPermissionToCommand calls Init itself, so this also works before
                // initialization.
                foreach (IRightsCommand command in this._listRightCommands)
                {
                    SetPermissionToCommand(command);
                }

                //Erzwingen abgefeuert werden, wenn es den aktuell angezeigten Panels oder Layouts verändert
                //erzwingt.
                if (RessourceManager.getInstance().CurrentLayout!=String.Empty)
                {
                    RessourceManager.getInstance().SelectLayout(RessourceManager.getInstance().CurrentLayout);
                }
            }
            catch (ObjectDisposedException)
            {
                //wir ignorieren diese exceptionsm, da sie nichts aussagen, außer dass der Nutzer heißt: Anwendung schließen
            }
            catch (Exception ex)
            {

                Logger.getInstance().Write(ex, LogType.Error);
            }
            
        }
        #endregion
        #region HideHiddenPanels
        /// <summary>
        /// Bei der XRayOfficeCore.GUI.XRayOfficeForm.ChangeLayout
        /// im ta_XRayOfficeMainform werden alle Panels erstellt,
        /// dann wird erst die rechteverwaltung aufgerufen.
        /// Panels, die ausgeblendet sind, müssen in dieser Methode 
        /// hier explizit deaktiviert werden.
        /// </summary>
        private void HideHiddenPanels()
        {
            // Runs after every layout change, because permissions were set before the new layout's
            // panels existed. Only commands that host an IPanel and are currently hidden are
            // touched, and ClosePanel is called on their panel.
            foreach (IRightsCommand cmd in this._listRightCommands)
            {
                if (cmd is RightsCommandControl)
                {
                    RightsCommandControl rccCommandControl = (RightsCommandControl)cmd;

                    if (rccCommandControl.HostedControl is IPanel
                        &&
                        rccCommandControl.IsHidden)
                    {
                        IPanel panel = (IPanel)rccCommandControl.HostedControl;
                        panel.ClosePanel();
                    }
                }
            }
        }
        #endregion
        #region RemoveCommand
        /// <summary>
        /// Entfernt das Kommando aus dem UserManagement.
        /// Dies geschieht zum Beispiel, wenn ein Plug-in entladen wird.
        /// </summary>
        /// <param name="command">Das zu entfernende Kommando</param>
        public void RemoveCommand(IRightsCommand command)
        {
            // Only the in-memory list changes. The store entry, its IsActive flag and the
            // SuperUserAttributeChanged subscription all stay, so CommandCount and Save still
            // include the command. If the command was added more than once, List.Remove drops only
            // the first occurrence.
            if (!this._isInitialized) { this.Init(); }

            if (this._listRightCommands.Contains(command))
            {
                this._listRightCommands.Remove(command);
            }
        }
        #endregion
        #region RemoveCommand
        /// <summary>
        /// Entfernt die Kommandos aus dem UserManagement.
        /// Dies geschieht zum Beispiel, wenn ein Plug-in entladen wird.
        /// </summary>
        /// <param name="listCommands">Liste der zu entfernenden Kommandos</param>
        public void RemoveCommands(List<IRightsCommand> listCommands)
        {
            if (!this._isInitialized) { this.Init(); }

            // Each listed command is removed once if present; commands not in the list are
            // ignored.
            foreach (IRightsCommand command in listCommands)
            {
                if (this._listRightCommands.Contains(command))
                {
                    this._listRightCommands.Remove(command);
                }
            }
        }
        #endregion
        #region GetResourceStringName
        /// <summary>
        /// Gibt den aus einer Resourcendatei ermittelten Namen für das Recht zurück.
        /// </summary>
        /// <param name="id">Die ID des abzufragenden Rechts.</param>
        /// <returns>Der Name, falls vorhanden, sonst String.
        /// Empty.</returns>
        public string GetResourceStringName(Guid id)
        {
            // Keys are lower-cased GUID strings, matching how AddResource stores them. An unknown
            // Id gives String.Empty, never null.
            if (!this._isInitialized) { this.Init(); }

            string strResult = String.Empty;
            string strKey = id.ToString().ToLower();
            if (_dictCommandResources.ContainsKey(strKey))
            {
                strResult = _dictCommandResources[strKey];
            }
            return strResult;
        }
        #endregion
        #region GetResourceStringDescribtion
        /// <summary>
        /// Gibt die Beschreibung des. a\us einer Ressourcendatei ermittelten Namen für das Recht zurück.
        /// </summary>
        /// <param name="id">Die ID des abzufragenden Rechts.</param>
        /// <returns>Die Beschreibung, falls vorhanden, sonst String.Empty.</returns>
        public string GetResourceStringDescription(Guid id)
        {
            if (!this._isInitialized) { this.Init(); }

            string strResult = String.Empty;
            // Descriptions share the dictionary with names: for a GUID string g the name is stored
            // under g and the description under g + "_d".
            string strKey = id.ToString().ToLower() + "_d";
            if (_dictCommandResources.ContainsKey(strKey))
            {
                strResult = _dictCommandResources[strKey];
            }
            return strResult;
        }
        #endregion
        #region Management Konsole öffnen

        #region ChangePassword
        /// <summary>
        /// Öffnet ein Formular, mit welchem das Passwort des aktuellen Nutzers geändert werden kann.
        /// </summary>
        public void ChangePassword()
        {
            // Does nothing when nobody is logged on; otherwise the modal dialog performs the
            // change.
            if (null!=this.CurrentUser)
            {
                frmPwdChange pwdChange = new frmPwdChange();
                pwdChange.StartPosition = FormStartPosition.CenterParent;
                pwdChange.ShowDialog();
            }
        }
        #endregion
        #region OpenManagementConsole
        /// <summary>
        /// Öffnet den Dialog für die Benutzerverwaltung.
        /// </summary>
        public void OpenManagementConsole()
        {
            try
            {
                // Any exception while creating or showing the console is logged, not rethrown.
                frmAccessManagement frmAMS = new frmAccessManagement();
                frmAMS.StartPosition = FormStartPosition.CenterParent;
                frmAMS.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion

        #endregion
        #region Speichern

        #region Save
        /// <summary>
        /// Speichert alle rechterelevanten Informationen (Kommandos, Rollen, Nutzer).
        /// </summary>
        public void Save()
        {
            // Writes commands, roles and persons through the store that Init created.
            if (!this._isInitialized) { this.Init(); }
            Persitator.Save();
        }
        #endregion
        #endregion

        #region Rechte Klasse hinzufügen

        #region AddRightsCommandControl
        /// <summary>
        /// Fügt dem UserManagement ein Kommando hinzu, das zu einem Control gehört.
        /// In der Regel wird diese Methode von PlugIns verwendet.
        /// </summary>
        /// <param name="id">Die GUID des Kommandos</param>
        /// <param name="ctrl">Das zugehörige Control</param>
        /// <param name="img">Eventuell zugehöriges Icon für die Menüs</param>
        public IRightsCommand AddRightsCommandControl(Guid id, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl ctrl, Image img)
        {
            // Registers a control command without a parent through AddCommand and returns it.
            RightsCommandControl rccRightsCommandControl = new RightsCommandControl(id, ctrl, img);
            this.AddCommand(rccRightsCommandControl);
            return rccRightsCommandControl;
        }
        #endregion
        #region AddRightsCommandControl mit Parent
        /// <summary>
        /// Fügt dem UserManagement ein Kommando hinzu, das zu einem Control gehört.
        /// In der Regel wird diese Methode von PlugIns verwendet.
        /// </summary>
        /// <param name="id">Die GUID des Kommandos</param>
        /// <param name="ctrl">Das zugehörige Control</param>
        /// <param name="img">Eventuell zugehöriges Icon für die Menüs</param>
        public IRightsCommand AddRightsCommandControl(Guid id, Guid parentId, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl ctrl, Image img)
        {
            // Same as above, with the command placed under parentId.
            RightsCommandControl rccRightsCommandControl = new RightsCommandControl(id, parentId, ctrl, img);
            this.AddCommand(rccRightsCommandControl);
            return rccRightsCommandControl;
        }
        #endregion
        #region AddRightsCommandControl mit Icon in der Toolbar
        /// <summary>
        /// Fügt dem UserManagement ein Kommando hinzu, das zu einem Control gehört.
        /// In der Regel wird diese Methode von PlugIns verwendet.
        /// </summary>
        /// <param name="id">Die GUID des Kommandos</param>
        /// <param name="ctrl">Das zugehörige Control</param>
        /// <param name="icon">Eventuell zugehöriges Icon für die Menüs</param>
        public IRightsCommand AddRightsCommandControl(Guid id, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl ctrl, Icon icon)
        {
            // Icon variant of the control command without a parent.
            RightsCommandControl rccRightsCommandControl = new RightsCommandControl(id, ctrl, icon);
            this.AddCommand(rccRightsCommandControl);
            return rccRightsCommandControl;
        }
        #endregion
        #region AddRightsCommandControl mit Parent mit Icon in der Toolbar
        /// <summary>
        /// Fügt dem UserManagement ein Kommando hinzu, das zu einem Control gehört.
        /// In der Regel wird diese Methode von PlugIns verwendet.
        /// </summary>
        /// <param name="id">Die GUID des Kommandos</param>
        /// <param name="ctrl">Das zugehörige Control</param>
        /// <param name="icon">Eventuell zugehöriges Icon für die Menüs</param>
        public IRightsCommand AddRightsCommandControl(Guid id, Guid parentId, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl ctrl, Icon icon)
        {
            // Icon variant of the control command with a parent.
            RightsCommandControl rccRightsCommandControl = new RightsCommandControl(id, parentId, ctrl, icon);
            this.AddCommand(rccRightsCommandControl);
            return rccRightsCommandControl;
        }
        #endregion
        #region AddSimpleRightsCommand
        /// <summary>
        /// Fügt dem UserManagement ein Kommando hinzu, das zu einem Control gehört.
        /// In der Regel wird diese Methode von PlugIns verwendet.
        /// </summary>
        /// <param name="id">Die GUID des Kommandos</param>
        /// <param name="image">Eventuell zugehöriges Icon für die Menüs</param>
        public IRightsCommand AddSimpleRightsCommand(Guid id, Guid parentId, Image image)
        {
            // Registers a RightsCommandSimple with the given Id, parent and image through
            // AddCommand and returns it.
            RightsCommandSimple rightsCommandSimple = new RightsCommandSimple(id, parentId, image);
            this.AddCommand(rightsCommandSimple);
            return rightsCommandSimple;
        }
        #endregion

        #endregion

        #endregion

        #region private Methoden
        #region Init
        /// <summary>
        /// Lädt die Persistatorklasse und registriert die Rechte.
        /// </summary>
        private void Init()
        {
            try
            {
                // After one failure Init returns at once on every later call, so the store is
                // never loaded again and _isInitialized stays false.
                if (this._bInitFailed) return;

                // The store class is looked up by name in the assembly that contains RightsServer,
                // so PersitatorClassName must name a type there, and the cast fails unless that
                // type implements IRightsPersistator.
                ObjectHandle objHandle = Activator.CreateInstance(this.GetType().Assembly.FullName, this._strPersitatorclassname);
                if (objHandle != null)
                {
                    this._persistator = (IRightsPersistator)objHandle.Unwrap();
                }
                else
                {
                    throw new NullReferenceException(Messages.msgNoPersistator);
                }
                this._persistator.Load();
                // _isInitialized is set before CurrentUser is reset, because the setter reapplies
                // permissions through SetPermissionToCommand, which would otherwise call Init
                // again.
                _isInitialized = true;
                // Resetting the user runs the full user-change sequence once with nobody logged
                // on. The layout subscription that follows is made only once, since a successful
                // Init is never repeated.
                this.CurrentUser = null;

                //Event registrieren, damit nach Layoutwechsel (gegebenenfalls auch aufgrund von Rechten)
                //der Rechteserver die Panels zu verstecken weiß.
                RessourceManager.getInstance().CurrentLayoutChanged += new XRayOfficeCore.ChangedLayoutDelegate(RessourceManager_CurrentLayoutChanged);
            }
            catch (Exception ex)
            {
                // Any failure, such as a class name that cannot be found or a failing Load, marks
                // initialization as failed, adds a warning to the splash screen (which must
                // implement ISplashWarning) and logs the exception.
                this._bInitFailed = true;
                ISplashWarning xs = (ISplashWarning)RessourceManager.getInstance().SplashScreen;
                xs.AddWarning(Messages.msgInitFailed);
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// Hier muß die Panelverwaltung aufgerufen werden.
        /// </summary>
        /// <param name="strLayoutName"></param>
        void RessourceManager_CurrentLayoutChanged(string strLayoutName)
        {
            // Closes the panels of hidden commands after every layout change.
            this.HideHiddenPanels();
        }
        #endregion

        #region OnUserChanged
        /// <summary>
        /// Methode, welche auszuführende Funktionen kapselt, die nach dem Wechsel des aktuellen Nutzers
        /// auszuführen sind.
        /// </summary>
        private void OnUserChanged()
        {
            try
            {
                // ForceUpdate catches its own exceptions; this try is a further guard so that a
                // failing update never stops the CurrentUser setter before it raises its remaining
                // events.
                this.ForceUpdate();
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        #endregion
        #endregion

    }
}
