/*
 * Wraps hosted forms in items of a sliding tab control and manages which items are active.
 * HostForm puts each form into a new item, passes it m_iCount, the number of forms hosted so far,
 * and gives it the current Active value as its default state. Derived classes call HostForm and
 * can adjust each item through HostFormExtension. On Load, StatusOfItems can set the state of each
 * item, and ApplyResources takes a localized caption from TitleBar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XRayOfficeCore.GUI;
using System.Globalization;
using System.Resources;

namespace XLabGUI.SlidingTabControl
{
	/// <summary>
	/// Summary description for XRayOfficeSlidingTab.
	/// </summary>
	public class XRayOfficeSlidingTab : ToolPanel, IPanelContainer
	{
		private System.ComponentModel.IContainer components;
		private MELTEFENSlidingTabControl meltefenSlidingTabControl;
		private int m_iCount;
		private bool	m_bActive = false;
		private string m_StatusOfItems;
		private string m_TitleBar;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.meltefenSlidingTabControl = new MELTEFENSlidingTabControl();
			this.SuspendLayout();
			// 
			// meltefenSlidingTabControl
			// 
			this.meltefenSlidingTabControl.AutoScroll = true;
			this.meltefenSlidingTabControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.meltefenSlidingTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meltefenSlidingTabControl.Location = new System.Drawing.Point(0, 0);
			this.meltefenSlidingTabControl.Name = "meltefenSlidingTabControl";
			this.meltefenSlidingTabControl.Size = new System.Drawing.Size(553, 273);
			this.meltefenSlidingTabControl.TabIndex = 0;
			// 
			// XRayOfficeSlidingTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(553, 273);
			this.Controls.Add(this.meltefenSlidingTabControl);
			this.DoubleBuffered = true;
			this.Name = "XRayOfficeSlidingTab";
			this.Text = "XRayOfficeSlidingTab";
			this.ResumeLayout(false);

		}
		#endregion
		public XRayOfficeSlidingTab()
		{
			InitializeComponent();
			this.Load += new System.EventHandler(this.XRayOfficeSlidingTab_Load);
		}

		private void XRayOfficeSlidingTab_Load(object sender, System.EventArgs e)
		{
			// StatusOfItems holds one character per item. For example, "10" makes item 0 active
			// and item 1 inactive. Any other character leaves its item unchanged, and a string
			// whose length differs from the item count is ignored.
			if ((m_StatusOfItems != null) && (meltefenSlidingTabControl != null))
				if (m_StatusOfItems.Length == meltefenSlidingTabControl.Count)
				{
									for (int i=0; i<m_StatusOfItems.Length; i++)
									{
												try
												{
															int	iStatus = m_StatusOfItems[i];
															if (iStatus == '1')
															{
																		this.Item(i).Active = true;
														}
															else if (iStatus == '0')
														{
																	this.Item(i).Active = false;  
														}
											} 
												catch
											{
														// Do nothing
											}        
									}
						}
			}
		public string  name
		{
			get{ return this.Text;}
			set{ this.Text = value;}
		}


		/// <summary>
		/// The value is exposed as text: the getter returns "True" or "False", and the setter falls
		/// back to false when it cannot parse the text. It only affects items hosted afterwards.
		/// </summary>
		public String Active
		{
			get
			{
				try
				{
					return System.Convert.ToString(m_bActive);
				}
				catch (Exception)
				{
					return System.Convert.ToString(false);
				}

			}
			set
			{
				try
				{
					m_bActive = System.Convert.ToBoolean(value);
				}
				catch (Exception)
				{
					m_bActive = false;
				}
			}
		}
		
		public string TitleBar
		{
			get{ return m_TitleBar; }
			set{ m_TitleBar = value; }
		}
		
		public int ItemCount
		{
			get{ return meltefenSlidingTabControl.Count;}
		}

		public MELTEFENSlidingTabItem Item(int n)
		{
			if (n < meltefenSlidingTabControl.Count)
			{
				return meltefenSlidingTabControl[n];
			}
			else
			{
				return null;
			}

		}
		public string StatusOfItems
		{
			get{ return m_StatusOfItems;}
			set{ m_StatusOfItems = value;}
		}
		/// <summary>
		/// When boHideVisible is true, every item except n is set inactive. Item n is only selected
		/// and is never activated here.
		/// </summary>
		public void SetActive(int n, bool boHideVisible)
		{
			if (boHideVisible)
			{
					for (int i=0; i<meltefenSlidingTabControl.Count; i++)
					{
							if (i != n)
								{
								meltefenSlidingTabControl[i].Active = false;
							}
					}
				}
			meltefenSlidingTabControl[n].SelectItem();
		}

		public override void ApplyResources(CultureInfo _culture)
		{
			base.ApplyResources(_culture);
			if ((m_TitleBar != null) && (m_TitleBar != ""))
			{
				try
				{
					// TitleBar is read as entries of the form "culture:caption;". For
					// "de-DE:Start;en-US:Home;" with en-US, iPos is 12 and iEnd is 22, the colon
					// moves iPos to 18, and the result is "Home". If the culture or the ';' is
					// missing, IndexOf or Substring throws, and the catch keeps the old Text.
					int		iPos = m_TitleBar.IndexOf(_culture.Name);
					int		iEnd = m_TitleBar.IndexOf(";",iPos);
					iPos = m_TitleBar.IndexOf(":", iPos) + 1;
					this.Text = m_TitleBar.Substring(iPos, iEnd-iPos);
				}
				catch
				{
				}
			}

		}

		public void HostForm(Form Form_)
		{
			MELTEFENSlidingTabItem	item =  new MELTEFENSlidingTabItem();
			HostFormExtension(Form_, item);
			item.Add(Form_, m_iCount);
			item.Active = m_bActive;
			meltefenSlidingTabControl.Add(item);
			m_iCount++;
		}

		protected virtual void HostFormExtension(Form Form_, MELTEFENSlidingTabItem item)
		{
		}
	}
}
