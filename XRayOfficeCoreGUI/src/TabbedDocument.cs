/*
 * Wraps a SandDock tabbed document behind the application's ITabbedDocument and IDockControl
 * interfaces. Almost every property and method forwards to the wrapped `_dockable`. The manager is
 * kept as a MELTEFENDockManager, and its inner DockManager is handed to SandDock as a
 * SandDockManager. The creating constructors build a BorderlessTabbedDocument, which grows its
 * bounds to cover the tab borders. They also set floating, state persistence and close behaviour,
 * and re-raise the wrapped document's Closed event with this wrapper as the sender.
 */
using System;
using System.Drawing;
using TD.SandDock;
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
    public class TabbedDocument : ITabbedDocument, IDockControl
    {

		#region ITabbedDocument Members

		/// <summary>
		/// Always reports false and ignores assignments; the wrapped document's collapse state is
		/// never read or changed.
		/// </summary>
		public bool Collapsed
		{
			get
			{
				return false;
			}
			set
			{
				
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

		public bool ShowOptions
		{
			get
			{
				return _dockable.ShowOptions;
			}
			set
			{
				_dockable.ShowOptions = value;
			}
		}

		/// <summary>
		/// These read-only flags report the wrapped document's current state directly.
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

		public string Text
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

		public string ToolTipText
		{
			get
			{
				return _dockable.ToolTipText;
			}
			set
			{
				_dockable.ToolTipText = value;
			}
		}

		public System.Drawing.Size Size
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
		/// <summary>
		/// Every forwarding member reads and writes this without a null check, so each constructor
		/// must set it first.
		/// </summary>
		private TD.SandDock.TabbedDocument _dockable;
        private MELTEFENDockManager manager;
		public IEZRTDockManager Manager
		{
			get
			{
				return manager;
			}
			set
			{
                // The value must be a MELTEFENDockManager: any other type makes the cast yield
                // null, and the next line then throws when it reads DockManager.
                manager = value as MELTEFENDockManager;
               
				_dockable.Manager = (manager.DockManager as SandDockManager);
			}
		}

		/// <summary>
		/// Raised by _dockable_Closed whenever the wrapped document closes.
		/// </summary>
		public event EventHandler Closed;

        public Control.ControlCollection Controls
        {
            get
            {
                return _dockable.Controls;
            }
        }
        #endregion
        /// <summary>
        /// Specialized TD.SandDock.TabbedDocument to allow control over the borders
        /// </summary>
        public class BorderlessTabbedDocument : TD.SandDock.TabbedDocument
        {
            /// <summary>
            /// The number of pixels each edge is pushed outward.
            /// </summary>
            private int m_iBorderBoundsOffset = 3;

            public BorderlessTabbedDocument()
                : base()
            {
            }
            public BorderlessTabbedDocument(SandDockManager manager, Control ctl, string text)
                : base(manager, ctl, text)
            {
            }

            /// <summary>
            /// With the offset of 3, a request for (x 10, y 20, width 100, height 50) becomes (7,
            /// 17, 106, 56). The edges move 3 pixels out on every side, so width and height grow by
            /// twice the offset.
            /// </summary>
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                // expand the main control's bounds so that they run over the tab control's borders.  this has to be done
                x -= m_iBorderBoundsOffset; y -= m_iBorderBoundsOffset;
                width += 2 * m_iBorderBoundsOffset; height += 2 * m_iBorderBoundsOffset;
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }
        /// <summary>
        /// Main constructor
        /// </summary>
        public TabbedDocument(IEZRTDockManager Dockmanager, Control ctrl2BHosted, String Text)
            : this(Dockmanager, ctrl2BHosted, Text, true)
        {
        }

        /// <summary>
        /// Alternate Constructor
        /// </summary>
        /// <param name="Dockmanager">Manager in which to open</param>
        /// <param name="ctrl2BHosted">Hosted control</param>
        /// <param name="Text">Lable of the tab</param>
        /// <param name="hideWhenClose">True if the the tab should be hide false if tab should be destroyed</param>
        public TabbedDocument(IEZRTDockManager Dockmanager, Control ctrl2BHosted, String Text,bool hideWhenClose)
        {
            // Dockmanager must be a MELTEFENDockManager. Its inner manager hosts ctrl2BHosted in a
            // new tab labelled with Text.
            this.manager = (Dockmanager as MELTEFENDockManager);
            this._dockable = new BorderlessTabbedDocument(this.manager.DockManager as SandDockManager, ctrl2BHosted, Text);
            this._dockable.Closed += new EventHandler(_dockable_Closed);
            // New documents persist their state and may float by default.
            this._dockable.PersistState = true;
            this._dockable.AllowFloat = true;
            // HideOnly keeps the document and its control so the tab can be reopened later, while
            // Dispose destroys them when the tab is closed.
            if (hideWhenClose)
            {
                this._dockable.CloseAction = DockControlCloseAction.HideOnly;
            }
            else
            {
                this._dockable.CloseAction = DockControlCloseAction.Dispose;
            }
            ctrl2BHosted.Visible = true;
            
        }

        

        /// <summary>
        /// Subscribers receive the wrapper as the sender instead of the SandDock control. When
        /// nobody is subscribed, nothing is raised.
        /// </summary>
        private void _dockable_Closed(object sender, EventArgs e)
        {
            if (Closed != null)
            {
                Closed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Simple constructor for sample
        /// </summary>
        public TabbedDocument()
        {
            // Builds a document with no manager, using the same defaults as the main constructor
            // with hideWhenClose set to true.
            _dockable = new BorderlessTabbedDocument();
            this._dockable.PersistState = true;
            this._dockable.AllowFloat = true;
            this._dockable.CloseAction = DockControlCloseAction.HideOnly;
            this._dockable.Closed += new EventHandler(_dockable_Closed);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_dockable"></param>
        public TabbedDocument(TD.SandDock.TabbedDocument _dockable)
        {
            // Takes the given document as it is: no defaults are applied and its Closed event is
            // not subscribed here.
            this._dockable = _dockable;
        }
        #region function
        public void Open()
        {
            this._dockable.Open();
        }

        public void OpenDocked(ContainerDockLocation docklocation)
        {
            // Maps each value of the application's own ContainerDockLocation to the SandDock value
            // of the same name. Any value outside these five cases opens nothing.
            switch (docklocation)
            {
                case  ContainerDockLocation.Bottom:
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
        #endregion

        /// <summary>
        /// Returns whatever the wrapped document's Close reports.
        /// </summary>
        public bool Close()
        {
            return this._dockable.Close();
        }

        public Size FloatingSize
        {
            set
            {
                this._dockable.FloatingSize = value;
            }
            get
            {
                return this._dockable.FloatingSize;
            }
        }

        public Guid Guid
        {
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
