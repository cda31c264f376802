/*
 * Holds one command's identity, parent link, image, active flag and super-user flag. Id and
 * ParentId can only be set by the constructor. The display names are not stored but looked up by
 * id from the resource manager's rights server.
 */
using System;
using XRayOfficeCore;
using System.Drawing;

namespace XRayOfficeCore.AccessManagement
{
    class Command : ICommand
    {
        private Guid _id;
        private Guid _parentId;
        private Image _image;
        private bool _isActive;
        /// <summary>
        /// Starts false, and nothing in this class changes it except the SuperUserOnly setter.
        /// </summary>
        private bool _bSuperUserOnly = false;

        public Command(Guid id, Guid parentId)
        {
            Id = id;
            ParentId = parentId;
        }

        #region ICommand Member

        public bool SuperUserOnly
        {
            get { return _bSuperUserOnly; }
            set { _bSuperUserOnly = value; }
        }
        public Guid Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        public Guid ParentId
        {
            get { return _parentId; }
            private set { _parentId = value; }
        }

        public string Name
        {
            // Looked up on every read using Id, so each access repeats the rights-server call
            // instead of caching a name.
            get { return RessourceManager.getInstance().RightsServer.GetResourceStringName(Id); }
        }

        public string ParentName
        {
            // Same lookup as Name, but keyed by ParentId.
            get { return RessourceManager.getInstance().RightsServer.GetResourceStringName(ParentId); }
        }
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        #endregion

    }
}
