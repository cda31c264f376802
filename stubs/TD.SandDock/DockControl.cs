// Stand-in for the commercial TD.SandDock docking library, which cannot be had: the windows that
// the manager docks, floats and closes. A window hosts its control as its child; while open it is
// a child of a DockContainer (at a side, the document area, or a floating form).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	public abstract class DockControl : ContainerControl
	{
		private SandDockManager _manager;
		private Guid _guid = Guid.NewGuid();
		internal ContainerDockLocation _lastDocked;
		internal bool _lastFloating;
		/// <summary>Where the window floated last; empty until it has floated.</summary>
		internal Rectangle _floatingBounds;

		public event EventHandler Closed;

		internal DockControl(ContainerDockLocation defaultLocation)
		{
			_lastDocked = defaultLocation;
			PersistState = true;
			AllowClose = AllowCollapse = AllowFloat = true;
			AllowDockLeft = AllowDockRight = AllowDockTop = AllowDockBottom = true;
			// a docked window joins the documents only where its caller allows it
			AllowDockCenter = defaultLocation == ContainerDockLocation.Center;
			FloatingSize = new Size(250, 400);
		}

		internal DockControl(ContainerDockLocation defaultLocation, SandDockManager manager, Control control, string text)
			: this(defaultLocation)
		{
			Manager = manager;
			Text = text;
			// A form is hosted as a borderless child.
			Form form = control as Form;
			if (form != null)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
			PrimaryControl = control;
		}

		#region Properties
		/// <summary>
		/// Identifies the window in a layout.
		/// </summary>
		public Guid Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		/// <summary>
		/// Only windows with PersistState are written by GetLayout and placed by SetLayout.
		/// </summary>
		public bool PersistState { get; set; }
		public DockControlCloseAction CloseAction { get; set; }
		public bool AllowClose { get; set; }
		public bool AllowCollapse { get; set; }
		public bool AllowFloat { get; set; }
		public bool AllowDockLeft { get; set; }
		public bool AllowDockRight { get; set; }
		public bool AllowDockTop { get; set; }
		public bool AllowDockBottom { get; set; }
		public bool AllowDockCenter { get; set; }
		public Size FloatingSize { get; set; }
		/// <summary>
		/// Receives the focus when the window is activated.
		/// </summary>
		public Control PrimaryControl { get; set; }

		public SandDockManager Manager
		{
			get { return _manager; }
			set
			{
				if (_manager != null)
					_manager.Unregister(this);
				_manager = value;
				if (_manager != null)
					_manager.Register(this);
			}
		}

		/// <summary>The container the window is open in, null while closed.</summary>
		internal DockContainer Host
		{
			get { return Parent as DockContainer; }
		}

		public bool IsOpen
		{
			get { return Host != null; }
		}

		public bool IsFloating
		{
			get { return Host != null && Host.IsFloating; }
		}

		public bool IsDocked
		{
			get { return IsOpen && !IsFloating; }
		}

		public bool IsTabbedDocument
		{
			get { return Parent is DocumentContainer; }
		}

		/// <summary>
		/// The side the window is docked at (Fill in the document area), None while floating or
		/// closed. Setting a side docks the window there; None floats it.
		/// </summary>
		public new DockStyle Dock
		{
			get
			{
				if (!IsDocked)
					return DockStyle.None;
				return IsTabbedDocument ? DockStyle.Fill : Host.Dock;
			}
			set
			{
				switch (value)
				{
					case DockStyle.None:
						Float(WindowOpenMethod.OnScreenSelect);
						break;
					case DockStyle.Fill:
						DockAt(ContainerDockLocation.Center, WindowOpenMethod.OnScreenSelect);
						break;
					default:
						DockAt((ContainerDockLocation)Enum.Parse(typeof(ContainerDockLocation), value.ToString()), WindowOpenMethod.OnScreenSelect);
						break;
				}
			}
		}

		/// <summary>
		/// Where the window stands, to tell a change of its situation: closed, floating, document or side.
		/// </summary>
		internal int Situation
		{
			get
			{
				if (!IsOpen)
					return 0;
				if (IsFloating)
					return 1;
				return 2 + (int)Host.DockLocation;
			}
		}
		#endregion

		#region Open, close, activate
		/// <summary>
		/// Opens the window where it was last: floating, or docked at its last position.
		/// </summary>
		public void Open(WindowOpenMethod openMethod)
		{
			if (IsOpen)
				Show(openMethod);
			else if (_lastFloating)
				Float(openMethod);
			else
				DockAt(_lastDocked, openMethod);
		}

		public void OpenDocked()
		{
			OpenDocked(_lastDocked);
		}

		public void OpenDocked(ContainerDockLocation dockLocation)
		{
			DockAt(dockLocation, WindowOpenMethod.OnScreenActivate);
		}

		/// <summary>
		/// Hides the window, or disposes it with its hosted control when CloseAction is Dispose.
		/// </summary>
		public bool Close()
		{
			if (IsOpen)
			{
				if (_manager._lastActivated == this)
					_manager._lastActivated = null;
				Host.RemoveWindow(this);
				OnSituationChanged();
				if (Closed != null)
					Closed(this, EventArgs.Empty);
			}
			if (CloseAction == DockControlCloseAction.Dispose)
				Dispose();
			return true;
		}

		/// <summary>
		/// Brings the window to the front, focuses it and raises the manager's DockControlActivated.
		/// </summary>
		public void Activate()
		{
			Open(WindowOpenMethod.OnScreenActivate);
		}

		/// <summary>
		/// Docks the window at a side (as a new group there) or among the documents (as a tab).
		/// The container of that side is created when the dock system has none.
		/// </summary>
		internal void DockAt(ContainerDockLocation location, WindowOpenMethod openMethod)
		{
			DockContainer target = RequireManager().FindContainer(location);
			if (Host != target)
			{
				List<ControlLayoutSystem> groups = target.CopyGroups();
				if (location == ContainerDockLocation.Center && groups.Count > 0)
					groups[0]._controls.Add(this);
				else
					groups.Add(new ControlLayoutSystem(0, 0, new DockControl[] { this }, this));
				target.SetGroups(groups);
			}
			Show(openMethod);
		}

		/// <summary>
		/// Shows the window alone in a floating form owned by the manager's form, at its last
		/// floating bounds or centred on that form in FloatingSize.
		/// </summary>
		internal void Float(WindowOpenMethod openMethod)
		{
			if (!IsFloating)
			{
				Rectangle bounds = _floatingBounds;
				if (bounds.IsEmpty)
				{
					Form owner = RequireManager().TopForm;
					Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
					bounds = new Rectangle(area.X + (area.Width - FloatingSize.Width) / 2, area.Y + (area.Height - FloatingSize.Height) / 2, FloatingSize.Width, FloatingSize.Height);
				}
				_manager.NewFloatingContainer(bounds).SetGroups(new List<ControlLayoutSystem> { new ControlLayoutSystem(0, 0, new DockControl[] { this }, this) });
			}
			Show(openMethod);
		}

		private void Show(WindowOpenMethod openMethod)
		{
			if (openMethod != WindowOpenMethod.OnScreen)
				Host.SelectWindow(this);
			if (openMethod == WindowOpenMethod.OnScreenActivate)
			{
				if (IsFloating)
					Host.FindForm().Activate();
				if (PrimaryControl != null && PrimaryControl.CanFocus)
					PrimaryControl.Focus();
				_manager.OnActivated(this);
			}
		}

		private SandDockManager RequireManager()
		{
			if (_manager == null)
				throw new InvalidOperationException("The window has no Manager.");
			return _manager;
		}
		#endregion

		#region Overrides
		internal virtual void OnSituationChanged()
		{
		}

		/// <summary>
		/// Not empty: under Mono a hosted form that grows from an empty size recurses until the
		/// stack overflows.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(200, 200); }
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (_manager != null)
				_manager.OnActivated(this);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Host != null)
				Host.Relayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Host != null && !Host.Disposing)
					Host.RemoveWindow(this);
				if (_manager != null)
					_manager.Unregister(this);
			}
			base.Dispose(disposing);
		}
		#endregion
	}

	/// <summary>
	/// A tool window: docked at a side by default (Right until it is docked elsewhere), can float
	/// and collapse to its side's edge.
	/// </summary>
	public class DockableWindow : DockControl
	{
		private bool _collapsed;

		public DockableWindow()
			: base(ContainerDockLocation.Right)
		{
		}

		public DockableWindow(SandDockManager manager, Control control, string text)
			: base(ContainerDockLocation.Right, manager, control, text)
		{
		}

		public ContainerDockLocation LastDockedPosition
		{
			get { return _lastDocked; }
		}

		/// <summary>
		/// Shown in the window's tab.
		/// </summary>
		public Image TabImage { get; set; }

		/// <summary>
		/// A collapsed window docked at a side shows only as a button on that side's edge; a click
		/// on the button brings it back.
		/// </summary>
		public bool Collapsed
		{
			get { return _collapsed; }
			set
			{
				_collapsed = value;
				if (Host != null)
					Host.Relayout();
			}
		}

		public void OpenDocked(ContainerDockLocation dockLocation, WindowOpenMethod openMethod)
		{
			DockAt(dockLocation, openMethod);
		}

		public void OpenFloating(WindowOpenMethod openMethod)
		{
			Float(openMethod);
		}
	}

	/// <summary>
	/// A document: a tab in the document area by default, can float.
	/// </summary>
	public class TabbedDocument : DockControl
	{
		/// <summary>
		/// Raised when the document is docked, floated or closed.
		/// </summary>
		public event EventHandler DockSituationChanged;

		public TabbedDocument()
			: base(ContainerDockLocation.Center)
		{
			ShowOptions = true;
		}

		public TabbedDocument(SandDockManager manager, Control control, string text)
			: base(ContainerDockLocation.Center, manager, control, text)
		{
			ShowOptions = true;
		}

		/// <summary>
		/// Shown when the mouse rests on the document's tab.
		/// </summary>
		public string ToolTipText { get; set; }

		/// <summary>
		/// Kept for the callers; the stand-in's document area has no options button.
		/// </summary>
		public bool ShowOptions { get; set; }

		public void Open()
		{
			Open(WindowOpenMethod.OnScreenActivate);
		}

		public void OpenFloating()
		{
			Float(WindowOpenMethod.OnScreenActivate);
		}

		internal override void OnSituationChanged()
		{
			if (DockSituationChanged != null)
				DockSituationChanged(this, EventArgs.Empty);
		}
	}
}
