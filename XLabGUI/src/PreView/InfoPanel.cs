/*
 * Shows messages from the shared Messenger in a three-column list of icon, type and text. The
 * constructor subscribes AddMessage, AddWarning and AddError to the info, warning and error
 * topics; each builds a row whose image index picks the matching icon and passes it to
 * SetListItem. SetListItem and ClearRFT may be called from other threads, so each re-invokes
 * itself on the list's UI thread before touching Items. The list is emptied by the Clear button
 * and by the "Start_Listen" topic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XRayOffice.Messaging;
using System.Threading;

namespace XLabGUI.PreView
{
	public class InfoPanel : XRayOfficeCore.GUI.ToolPanel
	{
        private System.ComponentModel.IContainer components;
        private ListView m_lstMessage;
        private System.Windows.Forms.ColumnHeader iconHeader;
        private System.Windows.Forms.ColumnHeader typeHeader;
        private System.Windows.Forms.ColumnHeader messageHeader;
        private System.Windows.Forms.Button m_btnClearRTF;
        protected ImageList m_ctlImagList;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoPanel));
            this.m_lstMessage = new System.Windows.Forms.ListView();
            this.iconHeader = new System.Windows.Forms.ColumnHeader();
            this.typeHeader = new System.Windows.Forms.ColumnHeader();
            this.messageHeader = new System.Windows.Forms.ColumnHeader();
            this.m_btnClearRTF = new System.Windows.Forms.Button();
            this.m_ctlImagList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_lstMessage
            // 
            this.m_lstMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.iconHeader,
            this.typeHeader,
            this.messageHeader});
            this.m_lstMessage.FullRowSelect = true;
            this.m_lstMessage.GridLines = true;
            this.m_lstMessage.Location = new System.Drawing.Point(0, 1);
            this.m_lstMessage.MultiSelect = false;
            this.m_lstMessage.Name = "m_lstMessage";
            this.m_lstMessage.Size = new System.Drawing.Size(755, 234);
            this.m_lstMessage.SmallImageList = this.m_ctlImagList;
            this.m_lstMessage.TabIndex = 7;
            this.m_lstMessage.UseCompatibleStateImageBehavior = false;
            this.m_lstMessage.View = System.Windows.Forms.View.Details;
            // 
            // iconHeader
            // 
            this.iconHeader.Text = "Icon";
            this.iconHeader.Width = 23;
            // 
            // typeHeader
            // 
            this.typeHeader.Text = "Type";
            this.typeHeader.Width = 80;
            // 
            // messageHeader
            // 
            this.messageHeader.Text = "Message";
            this.messageHeader.Width = 200;
            // 
            // m_btnClearRTF
            // 
            this.m_btnClearRTF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClearRTF.Location = new System.Drawing.Point(680, 237);
            this.m_btnClearRTF.Name = "m_btnClearRTF";
            this.m_btnClearRTF.Size = new System.Drawing.Size(75, 22);
            this.m_btnClearRTF.TabIndex = 8;
            this.m_btnClearRTF.Text = "Clear";
            this.m_btnClearRTF.UseVisualStyleBackColor = true;
            this.m_btnClearRTF.Click += new System.EventHandler(this.m_btnClearRTF_Click);
            // 
            // m_ctlImagList
            // 
            this.m_ctlImagList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ctlImagList.ImageStream")));
            this.m_ctlImagList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ctlImagList.Images.SetKeyName(0, "Status-Info.png");
            this.m_ctlImagList.Images.SetKeyName(1, "Status-Warning16x16.png");
            this.m_ctlImagList.Images.SetKeyName(2, "Status-Error.png");
            // 
            // InfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 261);
            this.Controls.Add(this.m_btnClearRTF);
            this.Controls.Add(this.m_lstMessage);
            this.Name = "InfoPanel";
            this.Text = "Process info";
            this.ResumeLayout(false);

		}

		public InfoPanel()
		{

			//
			// Fx-Designerart erforderlich
			//
			InitializeComponent();

			// A "Start_Listen" message empties the list, the same as pressing Clear.
			Messenger.getInstance().Register(this,new MessageAbo(ClearRFT),"Start_Listen");

			
			Messenger.getInstance().Register(this,new MessageAbo(AddMessage),"Message_Message");
			Messenger.getInstance().Register(this,new MessageAbo(AddWarning),"Warning_Message");
			Messenger.getInstance().Register(this,new MessageAbo(AddError),"Error_Message");
		}

		internal void AddMessage(object sender , object objstr)
		{
			// A null payload throws here, because ToString is called on it.
			string str = objstr.ToString();
			ListViewItem item = new ListViewItem();
			// Index 0 is the first image in m_ctlImagList, keyed "Status-Info.png". The row's own
			// text stays empty, so the first column shows only the icon.
			item.ImageIndex = 0;
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,"Message"));
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,str));

			SetListItem(item);
		}
		internal void AddWarning(object sender , object objstr)
		{
			string str = objstr.ToString();
			ListViewItem item = new ListViewItem();
			item.ImageIndex = 1;
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,"Warning"));
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,str));

			SetListItem(item);
		}
		internal void AddError(object sender , object objstr)
		{
			string str = objstr.ToString();
			ListViewItem item = new ListViewItem();
			item.ImageIndex = 2;
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,"Error"));
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item,str));

			SetListItem(item);
		}

		/// <summary>
		/// use a thread safe method to add an item to the message list
		/// </summary>
		/// <param name="item"></param>
		private void SetListItem(ListViewItem item)
		{
            if (m_lstMessage.InvokeRequired)
			{
                // Invoke blocks the caller until the UI thread runs the nested call, where
                // InvokeRequired is false and the row is added. Rows therefore appear in the order
                // the calls finish.
                m_lstMessage.Invoke(new ThreadStart(() =>
				{
					SetListItem(item);
				}));
			}
			else
			{
                m_lstMessage.Items.Add(item);
			}
		}


		private void m_btnClearRTF_Click(object sender, System.EventArgs e)
		{
			// ClearRFT ignores its arguments, so nulls are passed.
			ClearRFT(null,null);
		}


		private void ClearRFT(object x,object y)
		{
            // Same marshalling as SetListItem, so messages from any thread can clear the list.
            if (m_lstMessage.InvokeRequired)
			{
                m_lstMessage.Invoke(new ThreadStart(() =>
				{
					ClearRFT(x,y);
				}));
			}
			else
			{
                m_lstMessage.Items.Clear();
			}
		}
  
	}
}
