// Stand-in for the commercial TD.SandDock docking library, which cannot be had: the layout systems
// that callers assign to DockContainer.LayoutSystem. A container keeps one flat row of control
// groups; nested splits are flattened and the sizes they ask for are not kept.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	public abstract class LayoutSystemBase
	{
		/// <summary>Appends the control groups of this layout, in order, to the list.</summary>
		internal abstract void CollectGroups(List<ControlLayoutSystem> groups);
	}

	/// <summary>
	/// Splits its area between its children (in equal parts in the stand-in). An empty one leaves
	/// its container without windows.
	/// </summary>
	public class SplitLayoutSystem : LayoutSystemBase
	{
		private LayoutSystemBase[] _children;

		public SplitLayoutSystem(int width, int height, Orientation splitMode, LayoutSystemBase[] children)
		{
			_children = children;
		}

		internal override void CollectGroups(List<ControlLayoutSystem> groups)
		{
			foreach (LayoutSystemBase child in _children)
				child.CollectGroups(groups);
		}
	}

	/// <summary>
	/// One group of windows shown as tabs, the selected one in front.
	/// </summary>
	public class ControlLayoutSystem : LayoutSystemBase
	{
		internal List<DockControl> _controls;
		internal DockControl _selected;
		/// <summary>Set by the container's layout: the group's caption bar and tab strip.</summary>
		internal Rectangle _caption, _tabStrip;

		public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl)
		{
			_controls = new List<DockControl>(controls);
			_selected = selectedControl;
		}

		internal override void CollectGroups(List<ControlLayoutSystem> groups)
		{
			groups.Add(this);
		}
	}

	/// <summary>
	/// The group of tabbed documents in a DocumentContainer.
	/// </summary>
	public class DocumentLayoutSystem : ControlLayoutSystem
	{
		public DocumentLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl)
			: base(width, height, controls, selectedControl)
		{
		}
	}
}
