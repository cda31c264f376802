/*
 * Declares the internal contracts behind RightsServer: the store that loads and saves commands,
 * roles and persons, the stored command and person records, and the permission a role can hold for
 * a command. RightsServer reaches the store only through IPersistator and IRightsPersistator, and
 * reads persons and roles through IPerson and IRole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace XRayOfficeCore.AccessManagement
{
    #region Rechteebene

    #region CommandPermission
    /// <summary>
    /// Each member has an explicit number, so its numeric value stays the same if the members are
    /// reordered.
    /// </summary>
    internal enum CommandPermission
    {
        Allowed = 0,
        NotAllowed = 1,
        Denied = 2,
        Hidden = 3,
    }
    #endregion

    #region IPersistator
    /// <summary>
    /// RightsServer implements this explicitly; the property is null until the store has been
    /// created.
    /// </summary>
    interface IPersistator
    {
        #region Properties
        IRightsPersistator Persistator
        {
            get;
        }
        #endregion
    }
    #endregion
    #endregion
    #region Kommando
    /// <summary>
    /// Stored record of a command. RightsServer creates entries with Id and ParentId, sets IsActive
    /// to true whenever the command is registered, and mirrors SuperUserOnly from it.
    /// </summary>
    interface ICommand
    {
        #region Properties

        #region Id
        Guid Id
        {
            get;
        }
        #endregion
        #region ParentId
        Guid ParentId
        {
            get;
        }
        #endregion
        #region Name
        string Name
        {
            get;
        }
        #endregion
        #region ParentName
        string ParentName
        {
            get;
        }
        #endregion
        #region Image

        /// <summary>
        /// RightsServer writes this only when the registered command carries an image, so a stored
        /// image is not cleared by a command without one.
        /// </summary>
        Image Image
        {
            get;
            set;
        }
        #endregion
        #region IsActive

        bool IsActive
        {
            get;
            set;
        }
        #endregion
        #region SuperUserOnly
        bool SuperUserOnly
        {
            get;
            set;
        }
        #endregion
        #endregion

    }
    #endregion

    #region ICommandForRole
    interface ICommand4Role: ICommand
    {
        #region Properties

        #region Permission
        /// <summary>
        /// The permission that one role holds for this command.
        /// </summary>
        CommandPermission Permission
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
    #endregion
    #region IPerson
    interface IPerson
    {
        #region Properties

        #region Id
        Guid Id
        {
            get;
        }
        #endregion
        #region IsAdmin
        Boolean IsAdmin
        {
            get;
        }
        #endregion
        #region IsSuperUser
        /// <summary>
        /// RightsServer grants every command to super users and leaves them out of UserNames.
        /// </summary>
        Boolean IsSuperUser
        {
            get;
        }
        #endregion
        #region Name
        String Name
        {
            set;
            get;
        }
        #endregion
        #region Password
        /// <summary>
        /// RightsServer.LogOn compares this with strPassword.GetHashCode().ToString(), so a
        /// successful logon needs it to hold that string.
        /// </summary>
        String Password
        {
            set;
            get;
        }
        #endregion
        #region ShortName
        String ShortName
        {
            set;
            get;
        }
        #endregion
        #region Roles
        /// <summary>
        /// SetPermissionToCommand reads every role of the logged-on person in up to three passes.
        /// </summary>
        List<IRole> Roles
        {
            get;
        }
        #endregion
        #endregion

        #region Methods

        #region AddRole
        void AddRole(IRole role);

        #endregion
        #region DeleteRole
        void RemoveRole(IRole role);
        #endregion
        #endregion
    }
    #endregion

    #region IRightsPersistator
    /// <summary>
    /// Interface für Klassen, welche die Rechteverwaltung persistieren
    /// </summary>
    interface IRightsPersistator
    {
        #region Properties

        #region AdminRoleGuid
        Guid AdminRoleGuid
        {
            get;
        }
        #endregion
        #region AdminPersonGuid
        Guid AdminPersonGuid
        {
            get;
        }
        #endregion
        #region SuperUserGuid
        Guid SuperUserGuid
        {
            get;
        }
        #endregion
        #region PersonalManagerGuid
        Guid PersonalManagerGuid
        {
            get;
        }
        #endregion
        #region Persons
        Dictionary<Guid, IPerson> Persons
        {
            get;
        }
        #endregion
        #region Rollen
        Dictionary<Guid, IRole> Roles
        {
            get;
        }
        #endregion
        #region Commands
        /// <summary>
        /// Keyed by command Id; AddCommand adds to this dictionary directly, so it must be
        /// modifiable.
        /// </summary>
        Dictionary<Guid, ICommand> Commands
        {
            get;
        }
        #endregion
        #endregion
        #region Methods

        #region Save
        void Save();
        #endregion
        #region Load
        /// <summary>
        /// Called once by RightsServer.Init; an exception here makes initialization fail for good.
        /// </summary>
        void Load();
        #endregion

        #region GetPerson
        /// <summary>
        /// RightsServer treats a null result as an unknown user name.
        /// </summary>
        IPerson GetPerson(string strUserName);
        #endregion

        #region GetRoleById
        IRole GetRoleById(Guid id);
        #endregion
        #region UserExist
        bool UserExist(string strUserName);
        #endregion
        #region RoleExist
        bool RoleExist(string strRoleName);
        #endregion
        #endregion
    }
    #endregion
}
