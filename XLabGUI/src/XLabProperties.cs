using System.Windows.Forms;
using XRayOffice.Messaging;
using XRayOfficeCore.GUI;

namespace XLabGUI
{
	/// <summary>
	/// Tool panel of the object editor: the project tree and the property grid (XLabObjectControl,
	/// its only control). Once built it has the tree created and announces itself under
	/// "PROPERTYPANEL_CREATED", on which XLab and the facility overviews take its object control.
	/// </summary>
	public class XLabProperties : ToolPanel
	{
		private XLabObjectControl m_ObjectCtl;

		public XLabProperties()
		{
			m_ObjectCtl = new XLabObjectControl();
			m_ObjectCtl.Dock = DockStyle.Fill;
			this.Controls.Add(m_ObjectCtl);
			this.Text = "Properties";
			this.ClientSize = m_ObjectCtl.Size;

			Messenger.getInstance().SendMessage(this, "INIT_CLASSES", null);
			Messenger.getInstance().SendMessage(this, "CREATE_TREE_VIEW", null);
			Messenger.getInstance().SendMessage(this, "PROPERTYPANEL_CREATED", this);
		}

		public XLabObjectControl GetObjectControl()
		{
			return m_ObjectCtl;
		}
	}
}
