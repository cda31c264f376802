using System;
using System.Collections.Generic;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Ein Benutzer der Rechteverwaltung: the core's User (UserName is the login name) with its
    /// roles and its password hash.
    /// </summary>
    class Person : User, IPerson
    {
        private Guid _id;
        private string _strPassword;
        private string _strShortName;
        private List<IRole> _listRoles = new List<IRole>();

        public Person(Guid id, string strName)
            : base(strName, 0)
        {
            _id = id;
        }

        #region IPerson Member

        public Guid Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Has the role that the store names its administrator role.
        /// </summary>
        public bool IsAdmin
        {
            get { return HasRole(Persistator.AdminRoleGuid); }
        }

        /// <summary>
        /// Has the role that the store names its super user role.
        /// </summary>
        public bool IsSuperUser
        {
            get { return HasRole(Persistator.SuperUserGuid); }
        }

        public string Name
        {
            get { return UserName; }
            set { UserName = value; }
        }

        /// <summary>
        /// The password's hash, as RightsServer.LogOn compares it.
        /// </summary>
        public string Password
        {
            get { return _strPassword; }
            set { _strPassword = value; }
        }

        public string ShortName
        {
            get { return _strShortName; }
            set { _strShortName = value; }
        }

        public List<IRole> Roles
        {
            get { return _listRoles; }
        }

        public void AddRole(IRole role)
        {
            if (!_listRoles.Contains(role))
                _listRoles.Add(role);
        }

        public void RemoveRole(IRole role)
        {
            _listRoles.Remove(role);
        }

        #endregion

        private static IRightsPersistator Persistator
        {
            get { return ((IPersistator)RessourceManager.getInstance().RightsServer).Persistator; }
        }

        private bool HasRole(Guid roleId)
        {
            foreach (IRole role in _listRoles)
                if (role.Id == roleId)
                    return true;
            return false;
        }
    }
}
