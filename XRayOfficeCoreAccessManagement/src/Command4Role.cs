/*
 * Pairs a command with one role's permission for it: identity, name and parent are read through
 * from the wrapped ICommand, while Permission lives only in this wrapper and starts at Allowed, so
 * a fresh wrapper grants the command until someone sets it otherwise.
 */
using System;
using System.Drawing;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// A command as a role holds it: the command's own data and the role's permission for it
    /// (Allowed until set otherwise).
    /// </summary>
    class Command4Role : ICommand4Role
    {
        private ICommand _command;
        private CommandPermission _permission = CommandPermission.Allowed;

        public Command4Role(ICommand command)
        {
            _command = command;
        }

        #region ICommand4Role Member

        public CommandPermission Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        public Guid Id
        {
            get { return _command.Id; }
        }

        public Guid ParentId
        {
            get { return _command.ParentId; }
        }

        public string Name
        {
            get { return _command.Name; }
        }

        public string ParentName
        {
            get { return _command.ParentName; }
        }

        /// <summary>
        /// Image, IsActive and SuperUserOnly write to the wrapped command object itself, so any
        /// other holder of that same command sees the change; only Permission belongs to this role
        /// alone.
        /// </summary>
        public Image Image
        {
            get { return _command.Image; }
            set { _command.Image = value; }
        }

        public bool IsActive
        {
            get { return _command.IsActive; }
            set { _command.IsActive = value; }
        }

        public bool SuperUserOnly
        {
            get { return _command.SuperUserOnly; }
            set { _command.SuperUserOnly = value; }
        }

        #endregion
    }
}
