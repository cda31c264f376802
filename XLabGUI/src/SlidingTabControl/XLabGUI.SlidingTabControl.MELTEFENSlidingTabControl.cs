/*
 * Items are kept both as child controls and in m_ItemList, which backs the indexer, Count and
 * IndexOf. Both Add overloads dock the item to the top and set its child index to 0. WinForms
 * docks index 0 last, so each new item lands below the earlier ones. SelectedItem keeps at most
 * one item flagged Selected, clearing the old flag before setting the new one.
 */
using System;
using System.Collections;

namespace XLabGUI.SlidingTabControl
{
	/// <summary>
	/// Stacks MELTEFENSlidingTabItem controls docked to the top. A placeholder "General" item is
	/// shown until the first Add of either overload removes it.
	/// </summary>
	public class MELTEFENSlidingTabControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds items in the order they were added, with the placeholder included while it exists.
		/// </summary>
		private System.Collections.ArrayList m_ItemList;
		private MELTEFENSlidingTabItem m_SelectedItem;
		/// <summary>
		/// Non-null only while the placeholder is shown; both Add overloads check it to remove the
		/// placeholder once.
		/// </summary>
		private MELTEFENSlidingTabItem m_DummyItem;
		private System.ComponentModel.IContainer components;

		public MELTEFENSlidingTabControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_ItemList = new System.Collections.ArrayList();
			AddGeneralForm();
		}
		public bool Add(System.Windows.Forms.Form frm)
		{
			try
			{
				if(m_DummyItem!=null)
				{
					this.Controls.Remove(m_DummyItem);
					m_ItemList.Remove(m_DummyItem);
					m_DummyItem = null;

				}
				MELTEFENSlidingTabItem item = new MELTEFENSlidingTabItem();

				item.Parent = this;
				item.AutoSize = true;
				// Count is read after the placeholder is removed, so the first form gets 0, the
				// second gets 1, and so on.
				item.Add(frm,Count);
				item.Dock = System.Windows.Forms.DockStyle.Top;


				this.Controls.Add(item);
				// Index 0 is docked last, which places the new item below the earlier top-docked
				// items.
				this.Controls.SetChildIndex(item,0);
				m_ItemList.Add(item);
				return true;
			}
			catch(Exception ex)
			{
				throw new Exception("MELTEFENSlidingTabControl::Add() Coult not Add Form : " + frm.Text,ex.InnerException);
			}
		}
		public bool Add(MELTEFENSlidingTabItem item)
		{
			try
			{
				if(m_DummyItem!=null)
				{
					this.Controls.Remove(m_DummyItem);
					m_ItemList.Remove(m_DummyItem);
					m_DummyItem = null;

				}
				
				item.Parent = this;
				// Unlike the form overload, this one does not call item.Add, so the item keeps
				// whatever index it already has.
				item.ParentControl = this;
				item.Dock = System.Windows.Forms.DockStyle.Top;
				this.Controls.Add(item);
				this.Controls.SetChildIndex(item,0);
				m_ItemList.Add(item);
				return true;
			 
			}
			catch(Exception ex)
			{
				throw new Exception("MELTEFENSlidingTabControl::Add() Coult not Add Slidingtab",ex.InnerException);
			}
		}

		public int IndexOf(MELTEFENSlidingTabItem item)
		{
			// Matches by reference and returns the item's own Index rather than its list position,
			// or -1 if the item is not in the list.
			foreach(MELTEFENSlidingTabItem i in m_ItemList)
			{
				if(i==item)
				{
					return i.Index;
				}
			}
			return -1;
		}
		public void ShowAll()
		{
			for(int i=0; i<m_ItemList.Count; i++)
			{
				((MELTEFENSlidingTabItem)m_ItemList[i]).Active = true;
			}
			// A single repaint after all Active flags change.
			Refresh();
		}
		public void HideAll()
		{
			for(int i=0; i<m_ItemList.Count; i++)
			{
				((MELTEFENSlidingTabItem)m_ItemList[i]).Active = false;
			}
			Refresh();
		}
		public MELTEFENSlidingTabItem this[int index]
		{
			get
			{
				return (MELTEFENSlidingTabItem)m_ItemList[index];
			}
		}
		public MELTEFENSlidingTabItem SelectedItem
		{
			get
			{
				return m_SelectedItem;
			}
			set
			{
				MELTEFENSlidingTabItem theItem = (MELTEFENSlidingTabItem)value;
				// Assigning the already selected item does nothing and skips the repaint;
				// assigning null deselects the current item.
				if(m_SelectedItem!=theItem)
				{
					if(m_SelectedItem!=null)
					{
						m_SelectedItem.Selected = false;
					}

					m_SelectedItem = theItem; 

					if(m_SelectedItem!=null)
					{
						m_SelectedItem.Selected = true;
					}	

					Refresh();
				}
			}
		}
		public int Count
		{
			get
			{
				// Is 1 before the first Add, because the placeholder is counted.
				return m_ItemList.Count;
			}
		}

		private bool AddGeneralForm()
		{
			System.Windows.Forms.Form frm = new System.Windows.Forms.Form();
			frm.Text = "General";

			m_DummyItem = new MELTEFENSlidingTabItem();
			m_DummyItem.Parent = this;
			// The placeholder takes index 0; it needs no SetChildIndex because it is the only
			// child at that point.
			m_DummyItem.Add(frm,0);
			m_DummyItem.Dock = System.Windows.Forms.DockStyle.Top;

			this.Controls.Add(m_DummyItem);
			m_ItemList.Add(m_DummyItem);

			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MELTEFENSlidingTabControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.DoubleBuffered = true;
			this.Name = "MELTEFENSlidingTabControl";
			this.Size = new System.Drawing.Size(302, 350);
			this.ResumeLayout(false);
		}
	}
}
