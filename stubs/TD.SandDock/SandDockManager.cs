// Stand-in for the commercial TD.SandDock docking library, which cannot be had: the manager that
// knows a dock system's windows and containers, tracks the active document and the activated
// window, and writes and applies layouts as XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using TD.SandDock.Rendering;

namespace TD.SandDock
{
	/// <summary>
	/// A layout is an XML declaration and a root Layout element holding, for each container with
	/// windows, a Container (Dock, Size), Floating (Bounds) or DocumentContainer element, and in it
	/// Group elements (Selected) of Control elements (Guid, Collapsed):
	/// <code>
	/// &lt;Layout&gt;&lt;Container Dock="Left" Size="250"&gt;&lt;Group Selected="guid"&gt;&lt;Control Guid="guid" /&gt;&lt;/Group&gt;&lt;/Container&gt;
	/// &lt;DocumentContainer&gt;...&lt;/DocumentContainer&gt;&lt;/Layout&gt;
	/// </code>
	/// </summary>
	public class SandDockManager : Component
	{
		private List<DockControl> _controls = new List<DockControl>();
		internal List<DockContainer> _floating = new List<DockContainer>();
		private DockControl _activeDocument;
		/// <summary>The document last selected; its group decides the active document.</summary>
		internal DockControl _documentHint;
		internal DockControl _lastActivated;
		private int _suspended;

		public event EventHandler ActiveTabbedDocumentChanged;
		public event DockControlEventHandler DockControlActivated;

		public SandDockManager()
		{
			AllowDockContainerResize = true;
		}

		#region Properties
		/// <summary>
		/// The control whose sides the containers dock to.
		/// </summary>
		public Control DockSystemContainer { get; set; }
		/// <summary>
		/// Its form owns the floating windows.
		/// </summary>
		public Form OwnerForm { get; set; }
		public RendererBase Renderer { get; set; }
		/// <summary>
		/// False leaves tabbed documents out of GetLayout and SetLayout.
		/// </summary>
		public bool SerializeTabbedDocuments { get; set; }
		/// <summary>
		/// Whether the inner edge of a side container can be dragged.
		/// </summary>
		public bool AllowDockContainerResize { get; set; }

		internal Form TopForm
		{
			get { return OwnerForm != null ? OwnerForm.TopLevelControl as Form : null; }
		}

		/// <summary>
		/// The document in front in the document area. Setting a document brings it to the front;
		/// every set raises ActiveTabbedDocumentChanged.
		/// </summary>
		public DockControl ActiveTabbedDocument
		{
			get { return _activeDocument; }
			set
			{
				_suspended++;
				if (value != null && value.IsTabbedDocument)
					value.Host.SelectWindow(value);
				_suspended--;
				_activeDocument = value;
				if (ActiveTabbedDocumentChanged != null)
					ActiveTabbedDocumentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The windows open in the document area.
		/// </summary>
		public DockControl[] Documents
		{
			get
			{
				List<DockControl> documents = new List<DockControl>();
				foreach (DockContainer container in Containers())
					if (container is DocumentContainer)
						foreach (ControlLayoutSystem group in container._groups)
							documents.AddRange(group._controls);
				return documents.ToArray();
			}
		}
		#endregion

		#region Windows and containers
		/// <summary>
		/// All windows of this manager, open or closed.
		/// </summary>
		public DockControl[] GetDockControls()
		{
			return _controls.ToArray();
		}

		public DockControl FindControl(Guid guid)
		{
			return _controls.Find(control => control.Guid == guid);
		}

		internal void Register(DockControl control)
		{
			if (!_controls.Contains(control))
				_controls.Add(control);
		}

		internal void Unregister(DockControl control)
		{
			_controls.Remove(control);
			if (_documentHint == control)
				_documentHint = null;
			if (_lastActivated == control)
				_lastActivated = null;
		}

		/// <summary>
		/// The containers on the dock system's control that belong to this manager, then the
		/// floating ones.
		/// </summary>
		internal List<DockContainer> Containers()
		{
			List<DockContainer> containers = new List<DockContainer>();
			if (DockSystemContainer != null)
				foreach (Control control in DockSystemContainer.Controls)
				{
					DockContainer container = control as DockContainer;
					if (container != null && container.Manager == this)
						containers.Add(container);
				}
			containers.AddRange(_floating);
			return containers;
		}

		/// <summary>
		/// The container docked at that side, or the document area for Center. A missing one is
		/// added to the dock system's control, inside its other docked controls and outside a
		/// filling one.
		/// </summary>
		internal DockContainer FindContainer(ContainerDockLocation location)
		{
			foreach (DockContainer container in Containers())
				if (!container.IsFloating && container.DockLocation == location && (container is DocumentContainer) == (location == ContainerDockLocation.Center))
					return container;

			DockContainer created = location == ContainerDockLocation.Center ? new DocumentContainer() : new DockContainer();
			created.Manager = this;
			if (location != ContainerDockLocation.Center)
				created.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), location.ToString());
			Control.ControlCollection controls = DockSystemContainer.Controls;
			int fill = -1;
			for (int i = 0; i < controls.Count && fill < 0 && location != ContainerDockLocation.Center; i++)
				if (controls[i].Dock == DockStyle.Fill)
					fill = i;
			controls.Add(created);
			controls.SetChildIndex(created, fill + 1);
			return created;
		}

		internal DockContainer NewFloatingContainer(Rectangle bounds)
		{
			FloatingForm form = new FloatingForm(this, bounds);
			_floating.Add(form._container);
			form.Show();
			return form._container;
		}
		#endregion

		#region Active document and activation
		/// <summary>
		/// Holds back ActiveTabbedDocumentChanged while windows move; Resume raises it once.
		/// </summary>
		internal void Suspend()
		{
			_suspended++;
		}

		internal void Resume()
		{
			if (--_suspended == 0)
				UpdateActive();
		}

		/// <summary>
		/// The active document is the one in front in the group of the document last selected, else
		/// in the first group; ActiveTabbedDocumentChanged is raised when it changes.
		/// </summary>
		internal void UpdateActive()
		{
			if (_suspended > 0)
				return;
			DockControl active = null;
			foreach (DockContainer container in Containers())
				if (container is DocumentContainer)
					foreach (ControlLayoutSystem group in container._groups)
						if (active == null || group._controls.Contains(_documentHint))
							active = group._selected;
			if (active != _activeDocument)
			{
				_activeDocument = active;
				if (ActiveTabbedDocumentChanged != null)
					ActiveTabbedDocumentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises DockControlActivated once for each change of the activated window.
		/// </summary>
		internal void OnActivated(DockControl control)
		{
			if (_lastActivated == control)
				return;
			DockControl previous = _lastActivated;
			_lastActivated = control;
			if (previous != null && previous.Host != null)
				previous.Host.Invalidate();
			if (control.Host != null)
				control.Host.Invalidate();
			if (DockControlActivated != null)
				DockControlActivated(this, new DockControlEventArgs(control));
		}
		#endregion

		#region Layout
		private bool Persisted(DockControl control)
		{
			return control.PersistState && (SerializeTabbedDocuments || !(control is TabbedDocument));
		}

		/// <summary>
		/// Where the open windows with PersistState stand: containers, groups, sizes, floating bounds.
		/// </summary>
		public string GetLayout()
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-16", null));
			XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("Layout"));
			foreach (DockContainer container in Containers())
			{
				XmlElement element;
				if (container is DocumentContainer)
				{
					if (!SerializeTabbedDocuments)
						continue;
					element = document.CreateElement("DocumentContainer");
				}
				else if (container.IsFloating)
				{
					Rectangle bounds = container.FindForm().Bounds;
					element = document.CreateElement("Floating");
					element.SetAttribute("Bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
				}
				else
				{
					element = document.CreateElement("Container");
					element.SetAttribute("Dock", container.Dock.ToString());
					element.SetAttribute("Size", string.Format(CultureInfo.InvariantCulture, "{0}", container._dockedSize));
				}

				foreach (ControlLayoutSystem group in container._groups)
				{
					XmlElement groupElement = document.CreateElement("Group");
					foreach (DockControl control in group._controls)
					{
						if (!Persisted(control))
							continue;
						XmlElement controlElement = document.CreateElement("Control");
						controlElement.SetAttribute("Guid", control.Guid.ToString());
						if (control is DockableWindow && ((DockableWindow)control).Collapsed)
							controlElement.SetAttribute("Collapsed", "true");
						groupElement.AppendChild(controlElement);
						if (control == group._selected)
							groupElement.SetAttribute("Selected", control.Guid.ToString());
					}
					if (groupElement.HasChildNodes)
						element.AppendChild(groupElement);
				}
				if (element.HasChildNodes || container is DocumentContainer)
					root.AppendChild(element);
			}
			return document.OuterXml;
		}

		/// <summary>
		/// Applies a layout of GetLayout; the root may carry attributes, the declaration may be
		/// missing. Windows with PersistState go where it lists them and are closed when it does not;
		/// the others stay as they are, and so do the documents while SerializeTabbedDocuments is false.
		/// </summary>
		public void SetLayout(string layout)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(layout);
			List<DockControl> governed = _controls.FindAll(Persisted);
			List<DockControl> seen = new List<DockControl>();
			List<KeyValuePair<XmlElement, List<ControlLayoutSystem>>> placements = new List<KeyValuePair<XmlElement, List<ControlLayoutSystem>>>();
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
				if (node is XmlElement)
					placements.Add(new KeyValuePair<XmlElement, List<ControlLayoutSystem>>((XmlElement)node, ReadGroups((XmlElement)node, governed, seen)));

			Suspend();
			try
			{
				foreach (DockControl control in governed)
					if (control.IsOpen && !seen.Contains(control))
					{
						control.Host.RemoveWindow(control);
						control.OnSituationChanged();
					}

				foreach (KeyValuePair<XmlElement, List<ControlLayoutSystem>> placement in placements)
				{
					XmlElement element = placement.Key;
					List<ControlLayoutSystem> groups = placement.Value;
					if (groups.Count == 0)
						continue;
					if (element.Name == "Floating")
					{
						int[] bounds = Array.ConvertAll(element.GetAttribute("Bounds").Split(','), value => int.Parse(value, CultureInfo.InvariantCulture));
						NewFloatingContainer(new Rectangle(bounds[0], bounds[1], bounds[2], bounds[3])).SetGroups(groups);
						continue;
					}

					DockContainer container = FindContainer(element.Name == "DocumentContainer" ? ContainerDockLocation.Center : (ContainerDockLocation)Enum.Parse(typeof(ContainerDockLocation), element.GetAttribute("Dock")));
					if (element.HasAttribute("Size"))
						container._dockedSize = int.Parse(element.GetAttribute("Size"), CultureInfo.InvariantCulture);
					// Windows the layout does not govern stay after the listed ones, documents among the
					// first group's tabs. A group without Selected had one of them in front.
					foreach (ControlLayoutSystem group in container.CopyGroups())
					{
						DockControl selected = group._selected;
						group._controls.RemoveAll(governed.Contains);
						if (group._controls.Count == 0)
							continue;
						if (!(container is DocumentContainer))
							groups.Add(group);
						else
						{
							groups[0]._controls.AddRange(group._controls);
							if (groups[0]._selected == null)
								groups[0]._selected = group._controls.Contains(selected) ? selected : group._controls[0];
						}
					}
					container.SetGroups(groups);
				}
			}
			finally
			{
				Resume();
			}
		}

		private static List<ControlLayoutSystem> ReadGroups(XmlElement element, List<DockControl> governed, List<DockControl> seen)
		{
			List<ControlLayoutSystem> groups = new List<ControlLayoutSystem>();
			foreach (XmlElement groupElement in element.SelectNodes("Group"))
			{
				List<DockControl> controls = new List<DockControl>();
				DockControl selected = null;
				foreach (XmlElement controlElement in groupElement.SelectNodes("Control"))
				{
					DockControl control = governed.Find(candidate => string.Equals(candidate.Guid.ToString(), controlElement.GetAttribute("Guid"), StringComparison.OrdinalIgnoreCase));
					if (control == null || seen.Contains(control))
						continue;
					seen.Add(control);
					controls.Add(control);
					if (string.Equals(control.Guid.ToString(), groupElement.GetAttribute("Selected"), StringComparison.OrdinalIgnoreCase))
						selected = control;
					if (control is DockableWindow)
						((DockableWindow)control).Collapsed = controlElement.GetAttribute("Collapsed") == "true";
				}
				if (controls.Count > 0)
					groups.Add(new ControlLayoutSystem(0, 0, controls.ToArray(), selected));
			}
			return groups;
		}
		#endregion
	}
}
