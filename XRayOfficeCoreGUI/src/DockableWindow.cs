/*
 * Puts a SandDock dockable window behind the suite's IDockableWindow and IDockControl interfaces.
 * Every property except Manager reads or writes the wrapped window directly. OpenDocked,
 * OpenFloating and LastDockedPosition translate between the suite's enums and SandDock's one value
 * at a time, matching values by name. The parameterless constructor and the one that takes a
 * hosted control attach handlers that re-raise the wrapped window's Resize and Closed with this
 * wrapper as sender. The constructor that wraps an existing window attaches none.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TD.SandDock;

namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// Wraps a SandDock dockable window behind the suite's own interfaces, translating the suite's
    /// enums into SandDock's and re-raising its events with this wrapper as sender.
    /// </summary>
    public class DockableWindow : IDockableWindow, IDockControl
    {
        #region Member declaration
        /// <summary>
        /// The wrapped SandDock window, which each constructor sets. Members use it without a null
        /// check, so wrapping a null window makes every member throw.
        /// </summary>
        private TD.SandDock.DockableWindow _dockable;
        /// <summary>
        /// Stays null in three cases: the wrapping or parameterless constructor was used, or the
        /// constructor argument or the value given to Manager was not a MELTEFENDockManager. The
        /// Manager getter then returns null.
        /// </summary>
        private MELTEFENDockManager manager;
        #endregion
        #region Events
        
        /// <summary>
        /// These two events are raised only for windows built by the parameterless constructor or
        /// the one that takes a hosted control. Subscribers receive a fresh EventArgs, never
        /// SandDock's own arguments.
        /// </summary>
        public event EventHandler Resize;
        public event EventHandler Closed;
        #endregion
        #region Accessors

        public int Height
        {
            get
            {
                return _dockable.Height;
            }
            set
            {
                _dockable.Height = value;
            }
        }

        public int Width
        {
            get
            {
                return _dockable.Width;
            }
            set
            {
                _dockable.Width = value;
            }
        }

        public Size Size
        {
            get
            {
                return _dockable.Size;
            }
            set
            {
                _dockable.Size = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _dockable.Visible;
            }
            set
            {
                _dockable.Visible = value;
            }
        }

        public bool AllowClose
        {
            get
            {
                return _dockable.AllowClose;
            }
            set
            {
                _dockable.AllowClose = value;
            }
        }

        public bool AllowCollapse
        {
            get
            {
                return _dockable.AllowCollapse;
            }
            set
            {
                _dockable.AllowCollapse = value;
            }
        }

        public bool AllowDockCenter
        {
            get
            {
                return _dockable.AllowDockCenter;
            }
            set
            {
                _dockable.AllowDockCenter = value;
            }
        }

        public bool AllowFloat
        {
            get
            {
                return _dockable.AllowFloat;
            }
            set
            {
                _dockable.AllowFloat = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return _dockable.Enabled;
            }
            set
            {
                _dockable.Enabled = value;
            }
        }

        /// <summary>
        /// These state flags are read-only here. They change through OpenDocked, OpenFloating or
        /// Close on this wrapper, or through SandDock itself.
        /// </summary>
        public bool IsOpen
        {
            get { return _dockable.IsOpen; }
        }

        public bool IsDocked
        {
            get { return _dockable.IsDocked; }
        }

        public bool IsFloating
        {
            get { return _dockable.IsFloating; }
        }

        public bool IsTabbedDocument
        {
            get { return _dockable.IsTabbedDocument; }
        }

        public  string Text
        {
            get
            {
                return _dockable.Text;
            }
            set
            {
                _dockable.Text = value;
            }
        }

        /// <summary>
        /// The getter returns the wrapper's own field rather than reading the manager back from the
        /// SandDock window.
        /// </summary>
        public IEZRTDockManager Manager
        {
            get
            {
                return manager;
            }
            set
            {
                manager = value as MELTEFENDockManager;
                // A manager that is not a MELTEFENDockManager becomes null here, and reading its
                // DockManager then throws.
                _dockable.Manager = (manager.DockManager as SandDockManager);
            }
        }

		public bool Collapsed
		{
			get
			{
				return _dockable.Collapsed;
			}
			set
			{
				this._dockable.Collapsed = value;
			}
		}

        /// <summary>
        /// This is the wrapped window's own collection, so a control added here is hosted directly
        /// inside the SandDock window.
        /// </summary>
        public Control.ControlCollection Controls
        {
            get
            {
                return _dockable.Controls;
            }
        }
        #endregion
        
        #region Constructor
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="Dockmanager"></param>
        /// <param name="ctrl2BHosted"></param>
        /// <param name="Text"></param>
        public DockableWindow(IEZRTDockManager Dockmanager, Control ctrl2BHosted, String Text)
        {
            // The as-cast gives null for any other manager type, and the next line then throws a
            // NullReferenceException when it reads DockManager.
            this.manager = (Dockmanager as MELTEFENDockManager);
            // If the manager's DockManager is not a SandDockManager, the cast gives null and the
            // SandDock window is created with a null manager.
            this._dockable = new TD.SandDock.DockableWindow(this.manager.DockManager as SandDockManager, ctrl2BHosted, Text);
            // Closing only hides the window, so the hosted control and its layout slot stay
            // available for reopening.
            this._dockable.CloseAction = DockControlCloseAction.HideOnly;
            // These handlers are attached once here and are never detached in this class, so they
            // last as long as the wrapped window does.
            this._dockable.Resize += new EventHandler(_dockable_Resize);
            this._dockable.Closed += new EventHandler(_dockable_Closed);
            // The hosted control is made visible because the dock window shows its content but
            // does not change that flag.
            ctrl2BHosted.Visible = true;
            
        }

        

        /// <summary>
        /// Re-raised with this wrapper as sender so subscribers never see the SandDock object.
        /// </summary>
        private void _dockable_Closed(object sender, EventArgs e)
        {
            if (Closed != null)
            {
                // A new EventArgs is built here; any data carried in e from SandDock does not
                // reach subscribers.
                Closed(this, new EventArgs());
            }
        }

        void _dockable_Resize(object sender, EventArgs e)
        {
            if (Resize != null)
            {
                Resize(this, new EventArgs());
            }
        }


        /// <summary>
        /// Default Constructor
        /// </summary>
        public DockableWindow()
        {
            
            // No manager or hosted control is given here, so Manager reads null until it is set,
            // and content must be added through Controls.
            _dockable = new TD.SandDock.DockableWindow();
            _dockable.CloseAction = DockControlCloseAction.HideOnly;
            _dockable.Resize += new EventHandler(_dockable_Resize);
            _dockable.Closed += new EventHandler(_dockable_Closed);
        }
        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="_dockable"></param>
        public DockableWindow(TD.SandDock.DockableWindow _dockable)
        {
            // Wraps an existing SandDock window as is; no handlers are attached, so neither Resize
            // nor Closed is raised, and the manager stays null.
            this._dockable = _dockable;
            
        }
        #endregion

        /// <summary>
        /// Each suite location is mapped to the SandDock location of the same name. For example,
        /// ContainerDockLocation.Right leads to _dockable.OpenDocked with SandDock's Right.
        /// </summary>
        public void OpenDocked(ContainerDockLocation docklocation)
        {
            // Only these five locations are translated; any other value opens nothing.
            switch (docklocation)
            {
                case ContainerDockLocation.Bottom:
                    _dockable.OpenDocked(global::TD.SandDock.ContainerDockLocation.Bottom);
                    break;
                case ContainerDockLocation.Center:
                    _dockable.OpenDocked(global::TD.SandDock.ContainerDockLocation.Center);
                    break;
                case ContainerDockLocation.Right:
                    _dockable.OpenDocked(global::TD.SandDock.ContainerDockLocation.Right);
                    break;
                case ContainerDockLocation.Left:
                    _dockable.OpenDocked(global::TD.SandDock.ContainerDockLocation.Left);
                    break;
                case ContainerDockLocation.Top:
                    _dockable.OpenDocked(global::TD.SandDock.ContainerDockLocation.Top);
                    break;

            }
           
        }

        /// <summary>
        /// Each suite open method is passed on as the SandDock method of the same name. For
        /// example, OnScreenActivate becomes SandDock's OnScreenActivate.
        /// </summary>
        public void OpenFloating(WindowOpenMethod openmethod)
        {
            // Values other than these three open nothing.
            switch (openmethod)
            {
                case WindowOpenMethod.OnScreen:
                    _dockable.OpenFloating(global::TD.SandDock.WindowOpenMethod.OnScreen);
                    break;
                case WindowOpenMethod.OnScreenActivate:
                    _dockable.OpenFloating(global::TD.SandDock.WindowOpenMethod.OnScreenActivate);
                    break;
                case WindowOpenMethod.OnScreenSelect:
                    _dockable.OpenFloating(global::TD.SandDock.WindowOpenMethod.OnScreenSelect);
                    break;
            }
        }

        /// <summary>
        /// Returns whatever the wrapped window's Close reports. Closed is raised on this wrapper
        /// only through _dockable_Closed, when SandDock raises its own Closed and a constructor
        /// attached the handler.
        /// </summary>
        public bool Close()
        {
            return _dockable.Close();
        }

        public ContainerDockLocation LastDockedPosition
        {
            get
            {
                // Left is returned when SandDock reports a position outside the five mapped here.
                ContainerDockLocation toReturn = ContainerDockLocation.Left;
                // Left is both the default and a real mapping, so a result of Left cannot tell a
                // window docked on the left from one whose position is unmapped.
                switch (_dockable.LastDockedPosition)
                {
                    case global::TD.SandDock.ContainerDockLocation.Bottom:
                        toReturn = ContainerDockLocation.Bottom;
                        break;
                    case global::TD.SandDock.ContainerDockLocation.Center:
                        toReturn = ContainerDockLocation.Center;
                        break;
                    case global::TD.SandDock.ContainerDockLocation.Left:
                        toReturn = ContainerDockLocation.Left;
                        break;
                    case global::TD.SandDock.ContainerDockLocation.Right:
                        toReturn = ContainerDockLocation.Right;
                        break;
                    case global::TD.SandDock.ContainerDockLocation.Top:
                        toReturn = ContainerDockLocation.Top;
                        break;
                    
                }
                return toReturn;
            }
        }

        /// <summary>
        /// The value is forwarded to SandDock unchanged, without any check of its own on the width
        /// or height.
        /// </summary>
        public Size FloatingSize
        {
            get
            {
                return this._dockable.FloatingSize;
            }
            set
            {
                this._dockable.FloatingSize = value;
            }

        }

        /// <summary>
        /// Used as the key that matches this window to its entry in a saved layout.
        /// </summary>
        public Guid Guid
        {
            // The getter reads the wrapped window's Guid, and the setter writes to it, so whatever
            // saved layout holds under this value is matched against SandDock's own identifier.
            get
            {
                return _dockable.Guid;
            }
            set
            {
                _dockable.Guid = value;
            }
        }
    }
}
