/*
 * Holds one role's permission entries keyed by command Guid and answers whether the role grants,
 * denies or hides a command. Each query is true only when the command is present and its entry
 * carries exactly that permission, so an unknown command yields false from all three.
 */
using System;
using System.Collections.Generic;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Konkrete Klasse, die eine Rolle darstellt.
    /// </summary>
    class Role : IRole
    {

        private Guid _id;
        private string _strName;

        /// <summary>
        /// AddCommand keeps the first entry for a given Id; a later entry with the same Id is
        /// ignored and leaves the stored permission as it was.
        /// </summary>
        private Dictionary<Guid, ICommand4Role> _dictCommands = new Dictionary<Guid, ICommand4Role>();

        public Role(Guid id, string strName) {
            this.Id = id;
            this.Name = strName;
        }

        #region IRightsRole Member

        /// <see cref="IRole.Id"/>
        public Guid Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <see cref="IRole.Name"/>
        public string Name {
            get { return _strName; }
            set { _strName = value; }
        }

        /// <see cref="IRole.Commands"/>
        public Dictionary<Guid, ICommand4Role> Commands
        {
            // Returns the live dictionary rather than a copy, so callers can add to or change it
            // directly, bypassing the duplicate check in AddCommand.
            get { return _dictCommands; }
        }

        /// <see cref="IRole.AddCommand"/>
        public void AddCommand(ICommand4Role command)
        {
            // dont wonder, we dont update the permissions, because the permissions's state should be "keep from other roles"
            if (false == this.Commands.ContainsKey(command.Id))
                _dictCommands.Add(command.Id, command);    
        }


        /// <see cref="IRole.DeniesCommand"/>
        public bool DeniesCommand(Guid commandUid)
        {
            bool bDenies = false;
            if (this.Commands.ContainsKey(commandUid) &&
                this.Commands[commandUid].Permission == CommandPermission.Denied)
            {
                bDenies = true;
            }
            return bDenies;
        }


        /// <see cref="IRole.HidesCommand"/>
        public bool HidesCommand(Guid commandUid)
        {
            bool bHides = false;
            if (this.Commands.ContainsKey(commandUid) &&
                this.Commands[commandUid].Permission == CommandPermission.Hidden)
            {
                bHides = true;
            }
            return bHides;
        }

        /// <see cref="IRole.GrantsCommand"/>
        public bool GrantsCommand(Guid commandUid)
        {
            // An entry with NotAllowed makes all three queries return false.
            bool bGrants = false;
            if (this.Commands.ContainsKey(commandUid) &&
                this.Commands[commandUid].Permission == CommandPermission.Allowed)
            {
                bGrants = true;
            }
            return bGrants;
        }

        #endregion
    }
}
