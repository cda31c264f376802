/*
 * Wraps a SandDock tabbed document around one hosted control and implements ITabbedDocument. The
 * constructors store the manager, set title and tooltip from the given text and fill the document
 * with the control; Open then adds it to the manager's container.
 */
using System.Windows.Forms;
using TD.SandDock;

namespace XRayOfficeCore.GUI
{	
	/// <summary>
	/// TabbedDocument.
	/// </summary>
	public class TabbedDocument : TD.SandDock.TabbedDocument, ITabbedDocument
	{
		#region members
		IEZRTDockManager _Manager;
		#endregion

        #region ITabbedDocument methods and properties
		#region constructor
		/// <summary>
		/// The three-argument constructor runs first; afterwards the control box is turned on and,
		/// only when hideWhenClose is true, HideOptions is set to CloseButton.
		/// </summary>
		public TabbedDocument(
			IEZRTDockManager Manager,
			System.Windows.Forms.Control ctrl2BHosted,
			string text,
			bool hideWhenClose):this(Manager,ctrl2BHosted,text)
		{
			base.ControlBox = true;
			if (hideWhenClose)
				HideOptions = HideOptions.CloseButton;
		}
		public TabbedDocument(
			IEZRTDockManager Manager,
			System.Windows.Forms.Control ctrl2BHosted,
			string text):this(Manager)
		{
			//init members
			Text = text;
			Controls.Add(ctrl2BHosted);
			ctrl2BHosted.Dock= System.Windows.Forms.DockStyle.Fill;
			ToolTipText = text;
		}

		//protected for deriving
		protected TabbedDocument(IEZRTDockManager Manager):base()
		{
			_Manager = Manager;
		}
		public TabbedDocument(TD.SandDock.TabbedDocument w) : this(null)
		{
			//only to use from the manager.getdockcontrols
		}
		#endregion
		#region properties
		IEZRTDockManager IDockControl.Manager
		{
			get
			{
				return _Manager;
			}
			set
			{
				_Manager = value;
			}
		}
		/// <summary>
		/// Maps the bool onto base.ShowOptions: true sets Default, false sets DocumentsButton;
		/// reading returns true only for Default, so any other base value reads as false.
		/// </summary>
		public bool ShowOptions
		{
			get
			{
				if (base.ShowOptions==TD.SandDock.HideOptions.Default)
					return true;
				else
					return false;
			}
			set
			{
				if (value)
					base.ShowOptions=TD.SandDock.HideOptions.Default;
				else
					base.ShowOptions=TD.SandDock.HideOptions.DocumentsButton;			
			}
		}
		#endregion
		#region methods
		public void Open()
		{
			// Requires the manager to be a MELTEFENDockManager; any other IEZRTDockManager makes
			// the cast throw InvalidCastException.
			if (((MELTEFENDockManager)_Manager).DockSystemContainer is TD.SandDock.RichContainer)
			{
				// Adding to the RichContainer's Documents shows it as a tab; when the container is
				// of any other type, Open does nothing.
				TD.SandDock.RichContainer rc=(TD.SandDock.RichContainer)((MELTEFENDockManager)_Manager).DockSystemContainer;
				rc.Documents.Add(this);
			}
		}
		#endregion
		#endregion

	}
}
