/*
 * Implements IEZRTDockManager by wrapping one SandDockManager, created in the constructor with
 * tabbed-document serialization on and an Office 2003 renderer. The container, owner form and
 * layout members pass straight through to it. The Create methods build a DockableWindow or
 * TabbedDocument around a control and hand this manager to it, so the new object can reach the
 * container later. The Open methods call Create and then open the result, and a tabbed document is
 * only added when DockSystemContainer is a RichContainer.
 */
using TD.SandDock.Rendering;
using System.Windows.Forms;

namespace XRayOfficeCore.GUI
{
	/// <summary>
	/// Zusammenfassung für MELTEFENDockManager.
	/// </summary>
	public class MELTEFENDockManager : IEZRTDockManager
	{
		#region members
		private TD.SandDock.SandDockManager dockmanager;
		#endregion
		#region properties
		/// <summary>
		/// Exposes the wrapped SandDockManager to this assembly as a plain object, so callers must
		/// cast it back.
		/// </summary>
		internal object DockManager
		{
			get
			{
				return dockmanager;
			}
		}
		#endregion
		#region constructor
		public MELTEFENDockManager()
		{
			dockmanager = new TD.SandDock.SandDockManager();
			//some defaults
			dockmanager.SerializeTabbedDocuments = true;
			dockmanager.Renderer = new Office2003Renderer();
		}
		#endregion
		#region IEZRTDockManager Member

		public System.Windows.Forms.Control DockSystemContainer
		{
			get
			{
				return dockmanager.DockSystemContainer;
			}
			set
			{
				dockmanager.DockSystemContainer = value;
			}
		}

		public IDockControl[] GetDockControls()
		{
			// Builds one wrapper per SandDock control, index for index; an entry that is neither a
			// DockableWindow nor a TabbedDocument stays null in the result, and an empty list
			// gives an empty array.
			TD.SandDock.DockControl[] ls = dockmanager.GetDockControls();
			IDockControl[] rt = new IDockControl[ls.Length];
			for (int x=0;x<ls.Length;x++)
			{
				if (ls[x] is TD.SandDock.DockableWindow)
				{
					rt[x]=new DockableWindow((TD.SandDock.DockableWindow)ls[x]);
				}
				else if (ls[x] is TD.SandDock.TabbedDocument)
				{
					rt[x]=new TabbedDocument((TD.SandDock.TabbedDocument)ls[x]);
				}
			}
			return rt;
		}

		public DockableWindow CreateDockableWindow(System.Windows.Forms.Control ctrl2BHosted)
		{
			// The hosted control's Text becomes the window title, so ctrl2BHosted must not be
			// null.
			DockableWindow ret = new DockableWindow(this,ctrl2BHosted,ctrl2BHosted.Text); 
			return ret;
		}

		/// <summary>
		/// Not part of IEZRTDockManager; hideWhenClose true makes the document set its HideOptions
		/// to CloseButton.
		/// </summary>
		public TabbedDocument CreateTabbedDocument(System.Windows.Forms.Control ctrl2BHosted, bool hideWhenClose)
		{
			TabbedDocument ret = new TabbedDocument(this,ctrl2BHosted,ctrl2BHosted.Text,hideWhenClose);
			return ret;
		}
		public TabbedDocument CreateTabbedDocument(System.Windows.Forms.Control ctrl2BHosted)
		{
			TabbedDocument ret = new TabbedDocument(this,ctrl2BHosted,ctrl2BHosted.Text);
			return ret;
		}
		public DockableWindow OpenDockableWindow(System.Windows.Forms.Control ctrl2BHosted, ContainerDockLocation dockLocation)
		{
			DockableWindow ret = CreateDockableWindow(ctrl2BHosted);
			// Opening right after creation means the returned window is already docked at
			// dockLocation.
			ret.OpenDocked(dockLocation);
			return ret;
		}

		public TabbedDocument OpenTabbedDocument(System.Windows.Forms.Control ctrl2BHosted)
		{
			TabbedDocument ret = CreateTabbedDocument(ctrl2BHosted);
			// Open only adds the document when DockSystemContainer is a RichContainer, so that
			// container must be set first.
			ret.Open ();
			return ret;
		}

		public System.Windows.Forms.Form OwnerForm
		{
			get
			{
				return dockmanager.OwnerForm;
			}
			set
			{
				dockmanager.OwnerForm = value;
			}
		}

		public string Layout
		{
			get
			{
				// Reading returns the current arrangement as a string; assigning such a string
				// back restores it through SetLayout.
				return dockmanager.GetLayout();
			}
			set
			{
				dockmanager.SetLayout(value);
			}
		}

		#endregion
	}
}
