/*
 * Declares the contract between the shell and its rights server. The server holds a current user,
 * with log-on, log-off and password change, and a registry of rights commands keyed by Guid.
 * Commands are registered against controls or key combinations and looked up by id or by control.
 * Each command can be granted, denied, hidden or limited to super users. Log-on outcomes come back
 * as LogOnResults, and two events announce a change of current user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using de.Bravavex.MELTEFEN.Controls;
using de.Bravavex.MELTEFEN.Controls.EventArguments;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Callback that takes and returns nothing; the key-press overloads receive one together with a
    /// key and its modifiers.
    /// </summary>
    public delegate void DelegateWithoutParam();

    /// <summary>
    /// Values run from 0 to 3 and the names below are aliases, so comparing by value treats success
    /// and OK as equal, while ToString on a shared value may return any one of its names.
    /// </summary>
    public enum LogOnResults : int
    {
        UserCanceled = 0x00,
        OK = 0x01,
        UserUnknown = 0x02,
        WrongPassword = 0x03,
        // the same results under the names the rights server, its login form and the shell use
        notLogged = UserCanceled,
        Ok = OK,
        success = OK,
        Error = UserUnknown,
        failNoUser = UserUnknown,
        PasswordError = WrongPassword,
        wrongPassword = WrongPassword,
        failWrongPassword = WrongPassword
    }

    public interface IRightsServer
    {
        event EventHandler CurrentUserChanging;

        event EventHandler CurrentUserChanged;

        int CommandCount { get;}

        User CurrentUser { get;}

        bool IsAdmin { get;}

        bool IsSuperUser { get;}

        Guid NullGuid { get;}

        ArrayList UserNames { get;}

        string PersitatorClassName { get; set;}

        string PersistatorPath { get; set;}

        Guid UserManagementPrivilegeGuid{get; }

        void ForceUpdate();

        /// <summary>
        /// Overload without credentials next to one that takes a user name and password; both
        /// report the outcome as a LogOnResults value.
        /// </summary>
        LogOnResults LogOn();

        LogOnResults LogOn(string strUsername, string strPassword);

        bool LogOff();

        /// <summary>
        /// A resource source can be registered by resource and assembly name, by an existing
        /// ResourceManager, or by resource name and an already loaded Assembly.
        /// </summary>
        void AddResource(string strResourcename, string strAssemblyname);
        void AddResource(System.Resources.ResourceManager resManager);

        void AddResource(string strResourcename, System.Reflection.Assembly assembly);

        void AddResourceString(string strGuidofRight, string strDisplay);

        void AddCommand(IRightsCommand command);

        IRightsCommand AddSimpleRightsCommand(Guid id, Guid parentId, Image image);

        /// <summary>
        /// The overloads differ in whether a parent id is given and whether the picture is an Icon
        /// or an Image.
        /// </summary>
        IRightsCommand AddRightsCommandControl(Guid id, IEZRTEnableControl ctrl, Icon icon);

        IRightsCommand AddRightsCommandControl(Guid id, IEZRTEnableControl ctrl, Image image);
        IRightsCommand AddRightsCommandControl(Guid id, Guid parentId, IEZRTEnableControl ctrl, Icon icon);

        IRightsCommand AddRightsCommandControl(Guid id, Guid parentId, IEZRTEnableControl ctrl, Image image);

        /// <summary>
        /// The key-press variants take a plain Control instead of IEZRTEnableControl, plus a key,
        /// its modifiers and the callback.
        /// </summary>
        IRightsCommand AddRightsCommandControlKeyPress(Guid id, Guid parentId, Control ctrl, Image image, Keys key, Keys modifiers, DelegateWithoutParam del);

        IRightsCommand AddRightsCommandControlKeyPress(Guid id, Guid parentId, Control ctrl, Icon icon, Keys key, Keys modifiers, DelegateWithoutParam del);

        IRightsCommand AddRightsCommandControlKeyPress(Guid id, Control ctrl, Image image, 
                                                    Keys key, Keys modifiers, DelegateWithoutParam del);

        IRightsCommand AddRightsCommandControlKeyPress(Guid id, Control ctrl, Icon icon, 
                                                    Keys key, Keys modifiers, DelegateWithoutParam del);

        IRightsCommand GetCommand(Guid id);

        IRightsCommand GetCommandByControl(IEZRTEnableControl ctrl);

        IRightsCommand GetCommandByControl(Control ctrl);

        void SetPermissionToCommand(IRightsCommand rc);

        void ChangePassword();

        void OpenManagementConsole();

        void RemoveCommand(IRightsCommand command);

        void RemoveCommands(List<IRightsCommand> listCommands);

        void Save();

        string GetResourceStringName(Guid id);

        string GetResourceStringDescription(Guid id);
    }

    
    /// <summary>
    /// A single right, identified by Id and placed under ParentId; changes to its permission and to
    /// its super-user flag are reported with BooleanEventArgs.
    /// </summary>
    public interface IRightsCommand
    {
        event EventHandler<BooleanEventArgs> PermissionChanged;

        event EventHandler<BooleanEventArgs> SuperUserAttributeChanged;



        Image Image { get; }

        Guid Id { get; }

        Guid ParentId { get; }

        bool IsGranted { get;}

        bool IsHidden { get;}

        bool SuperUserOnly { get; set;}

        void Grant();

        void Deny();

        void Hide();
    }

    


}
