using System;
using System.Drawing;
using System.Windows.Forms;

namespace XLabGUI.SlidingTabControl
{
	/// <summary>
	/// One item of a MELTEFENSlidingTabControl: a MELTEFENSlidingTabPanelButton as its title and a
	/// hosted form below it. A click on the title opens or closes the form (Active) and selects the
	/// item in its control (Selected).
	/// </summary>
	public class MELTEFENSlidingTabItem : System.Windows.Forms.UserControl
	{
		private MELTEFENSlidingTabPanelButton m_Button;
		private Form m_Form;
		private MELTEFENSlidingTabControl m_ParentControl;
		private int m_iIndex;
		private bool m_bActive = true;

		/// <summary>
		/// Raised with the new state when the item opens or closes.
		/// </summary>
		public event ActivatedChange_Delegate ActivatedChange;
		/// <summary>
		/// Raised when the item is selected or deselected.
		/// </summary>
		public event EventHandler<SelectedChangedEventArgs> SelectedChanged;

		public MELTEFENSlidingTabItem()
		{
			m_Button = new MELTEFENSlidingTabPanelButton();
			m_Button.Location = new Point(0, 0);
			m_Button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_Button.Click += new EventHandler(m_Button_Click);
			this.Controls.Add(m_Button);
			this.Name = "MELTEFENSlidingTabItem";
			this.Size = new Size(276, m_Button.Height);
		}

		/// <summary>
		/// Hosts the form under the title; the index is the item's place in its control.
		/// </summary>
		public void Add(Form frm, int index)
		{
			m_iIndex = index;
			m_Form = frm;
			m_Button.Text = frm.Text;
			frm.TopLevel = false;
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.Dock = DockStyle.None;
			frm.Location = new Point(0, m_Button.Height);
			this.Controls.Add(frm);
			frm.Visible = m_bActive;
			ArrangeItem();
		}

		public int Index
		{
			get { return m_iIndex; }
			set { m_iIndex = value; }
		}

		public Form Form
		{
			get { return m_Form; }
		}

		public MELTEFENSlidingTabControl ParentControl
		{
			get { return m_ParentControl; }
			set { m_ParentControl = value; }
		}

		/// <summary>
		/// Open (the form shows) or closed (only the title shows).
		/// </summary>
		public bool Active
		{
			get { return m_bActive; }
			set
			{
				if (m_bActive == value)
					return;
				m_bActive = value;
				m_Button.Active = value;
				if (m_Form != null)
					m_Form.Visible = value;
				ArrangeItem();
				if (ActivatedChange != null)
					ActivatedChange(value);
			}
		}

		public bool Selected
		{
			get { return m_Button.Selected; }
			set
			{
				if (m_Button.Selected == value)
					return;
				m_Button.Selected = value;
				m_Button.Invalidate();
				if (SelectedChanged != null)
					SelectedChanged(this, new SelectedChangedEventArgs(value));
			}
		}

		/// <summary>
		/// Opens the item and makes it the selected item of its control.
		/// </summary>
		public void SelectItem()
		{
			Active = true;
			MELTEFENSlidingTabControl ctrl = m_ParentControl != null ? m_ParentControl : this.Parent as MELTEFENSlidingTabControl;
			if (ctrl != null)
				ctrl.SelectedItem = this;
			else
				Selected = true;
		}

		private void m_Button_Click(object sender, EventArgs e)
		{
			if (Active)
				Active = false;
			else
				SelectItem();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			int height = m_Button.Height;
			if (m_bActive && m_Form != null)
				height += m_Form.Height;
			return new Size(this.Width, height);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (m_Button != null)
			{
				m_Button.Width = this.ClientSize.Width;
				if (m_Form != null)
					m_Form.Width = this.ClientSize.Width;
			}
		}

		private void ArrangeItem()
		{
			m_Button.Width = this.ClientSize.Width;
			if (m_Form != null)
				m_Form.Width = this.ClientSize.Width;
			this.Height = GetPreferredSize(Size.Empty).Height;
		}
	}
}
