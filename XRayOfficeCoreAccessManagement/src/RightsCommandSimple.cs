/*
 * Tracks one rights command's permission state (granted, denied or hidden) and a super-user flag,
 * and raises events when these change. The Icon constructors convert the icon to a bitmap and
 * chain to the Image ones. Grant, Deny and Hide always set the granted and hidden flags together
 * and always raise PermissionChanged. SuperUserOnly raises its event only on a real change.
 */
using System;
using System.Drawing;
using de.Bravavex.MELTEFEN.Controls.EventArguments;

namespace XRayOfficeCore.AccessManagement
{
    public class RightsCommandSimple : IRightsCommand
    {
        #region Members

        private Guid _id;
        private Guid _parentId;
        private bool _isGranted;
        private Image _image;

        private bool _bSuperUserOnly = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The icon must be non-null, because ToBitmap is called on it before the chained
        /// constructor runs.
        /// </summary>
        public RightsCommandSimple(Guid id, Guid parentId, Icon icon)
            : this(id, parentId, icon.ToBitmap())
        {
        }

        /// <summary>
        /// Field initializers run before any constructor body, so a new command starts hidden and
        /// not granted until Grant or Deny is called.
        /// </summary>
        private bool _isHidden = true;
        
        public RightsCommandSimple(Guid id, Guid parentId, Image image)
        {
            Id = id;
            _parentId = parentId;
            Image = image;
        }

        public RightsCommandSimple(Guid id, Icon icon)
            : this(id, icon.ToBitmap())
        {
        }

        /// <summary>
        /// Without a parent argument, ParentId stays Guid.Empty.
        /// </summary>
        public RightsCommandSimple(Guid id, Image image)
        {
            Id = id;
            Image = image;
        }

        #endregion

        #region IRight Member

      public event EventHandler<BooleanEventArgs> PermissionChanged;

      public event EventHandler<BooleanEventArgs> SuperUserAttributeChanged;

        public Guid Id
        {
            get { return _id; }
            protected set { _id = value; }
        }

        public Guid ParentId
        {
            get { return _parentId; }
            protected set { _parentId = value; }
        }

        public bool IsGranted
        {
            get { return _isGranted; }
            protected set { _isGranted = value; }
        }

        public bool IsHidden
        {
            get { return _isHidden; }
            protected set { _isHidden = value; }
        }

        public Image Image
        {
            get { return _image; }
            protected set 
            {
                Image newImg = value;
                // A null value is ignored and the previous image stays. Any other image is copied
                // into a new 16x16 bitmap, so a 32x32 input is stored scaled down and the caller's
                // object is not kept.
                if (newImg != null)
                {
                    _image = new Bitmap(newImg, new Size(16, 16)); 
                }
            }
        }

        /// <summary>
        /// Gets/sets whether this action is reserved for super users
        /// </summary>
        public bool SuperUserOnly
        {
            get { return _bSuperUserOnly; }
            set 
            {
                // Assigning the current value does nothing. Only a real change stores the value
                // and notifies listeners with the new value.
                if (value != _bSuperUserOnly)
                {
                    _bSuperUserOnly = value;
                    if (SuperUserAttributeChanged != null)
                    {
                        SuperUserAttributeChanged(this, new BooleanEventArgs(value));
                    }
                }
            }
        }

        /// <summary>
        /// Sets granted and clears hidden. Listeners get true even if the command was already
        /// granted.
        /// </summary>
        public virtual void Grant()
        {
            _isGranted = true;
            _isHidden = false;
            if (PermissionChanged != null)
            {
                PermissionChanged(this, new BooleanEventArgs(true));
            }
        }

        public virtual void Deny()
        {
            _isGranted = false;
            _isHidden = false;
            if (PermissionChanged != null)
            {
                PermissionChanged(this, new BooleanEventArgs(false));
            }
        }

        /// <summary>
        /// Hidden also means not granted, so listeners get false exactly as with Deny. They can
        /// only tell the two apart by reading IsHidden.
        /// </summary>
        public virtual void Hide()
        {
            _isGranted = false;
            _isHidden = true;
            if (PermissionChanged != null)
            {
                PermissionChanged(this, new BooleanEventArgs(false));
            }
        }

        #endregion
    }
}
