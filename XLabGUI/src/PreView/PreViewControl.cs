/*
 * Shows a live preview of .raw images written into a watched folder, next to a file list, a
 * progress bar with projection counters and a message list. StartListen points a FileSystemWatcher
 * at the folder. Each Changed event lists the file, and when automatic mode and watching are on,
 * reads it into one shared AOI and hands it to the viewer: through PrepareForLiveStream while
 * m_bIsNewImage is set, otherwise as a stream update. StartListen, EndListen, LoadFile and the
 * clear button set m_bIsNewImage again so that the next watched image restarts the stream. Methods
 * reached from other threads marshal onto the UI thread with Invoke before touching controls, and
 * Load must run first because it creates the viewer, the AOIs and the image reader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LanlaLor;
using VellaTro;
using IMAGECOMLib;
using XRayOfficeCore;

namespace XLabGUI.PreView
{
	/// <summary>
	/// Hosts the image viewer in m_ViewerPanel and must be placed inside a PreViewPanel, because
	/// Parent is cast to PreViewPanel.
	/// </summary>
	public class PreViewControl : UserControl
	{
		#region ---  Member  ---

				// Required designer variable.
		private IContainer components;
        /// <summary>
        /// The viewer window is created as a child of this panel's handle in Load and is resized to
        /// fit it in SizeChanged.
        /// </summary>
        private Panel m_ViewerPanel;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button m_btnClearRTF;
		private System.Windows.Forms.ListBox m_lstFiles;
		private System.Windows.Forms.Button m_btnClearFileList;
		private System.Windows.Forms.ListView m_lstMessage;
		protected System.Windows.Forms.ImageList m_ctlImagList;
		private System.Windows.Forms.ColumnHeader iconHeader;
		private System.Windows.Forms.ColumnHeader typeHeader;
		private System.Windows.Forms.ColumnHeader messageHeader;
		private System.Windows.Forms.ProgressBar m_pgrBar;
		private Linie.Linie linie1;
		private Linie.Linie linie2;
		private System.Windows.Forms.Label label4;
		private Linie.Linie linie3;
		private Linie.Linie linie4;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_txtActProjection;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_txtProjections;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;

		/// <summary>
		/// Created in Load, so it stays null if that creation throws; ClearList checks for this.
		/// </summary>
		private IImgViewIC m_spImgView;
		private ObjectWin m_spObjWin;
		private WordImageIo m_spWordImageIo;
		/// <summary>
		/// One AOI object is passed to every Read, both for watched files and for files picked from
		/// the list.
		/// </summary>
		private WordAOI m_oLastLoadedAOI;
		/// <summary>
		/// Blank image created in Load and shown by ClearList and the clear button.
		/// </summary>
		private WordAOI m_aoiDummy;

        /// <summary>
        /// When false, watched files are still listed but not read or displayed.
        /// </summary>
        internal Boolean m_bAutomatic;
		internal Boolean m_bSimulation;
        internal String m_strPath;
        internal String m_strName;

        /// <summary>
        /// Set by StartListen; display of watched files needs both this and m_bAutomatic.
        /// </summary>
        private Boolean m_bWatch;

        private FileSystemWatcher m_ctlFileSystemWatcher;

        /// <summary>
        /// Maps the bare file name shown in m_lstFiles to its full path; SetText and the clear
        /// methods keep it in step with the list.
        /// </summary>
        private Dictionary<String, String> m_vFiles;
        /// <summary>
        /// Set at the end of Load and checked by SizeChanged before it resizes the viewer.
        /// </summary>
        private Boolean m_bIsLoaded;
		/// <summary>
		/// While true, the next watched image goes through PrepareForLiveStream instead of a stream
		/// update.
		/// </summary>
		internal Boolean m_bIsNewImage;

		#endregion

		#region ---  Component Designer generated code  ---

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreViewControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_ViewerPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lstFiles = new System.Windows.Forms.ListBox();
            this.linie1 = new Linie.Linie();
            this.m_lstMessage = new System.Windows.Forms.ListView();
            this.iconHeader = new System.Windows.Forms.ColumnHeader();
            this.typeHeader = new System.Windows.Forms.ColumnHeader();
            this.messageHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ctlImagList = new System.Windows.Forms.ImageList(this.components);
            this.m_pgrBar = new System.Windows.Forms.ProgressBar();
            this.linie2 = new Linie.Linie();
            this.label4 = new System.Windows.Forms.Label();
            this.linie3 = new Linie.Linie();
            this.linie4 = new Linie.Linie();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_txtActProjection = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_txtProjections = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnClearRTF = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnClearFileList = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.5F));
            this.tableLayoutPanel1.Controls.Add(this.m_ViewerPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lstFiles, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.linie1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_lstMessage, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.m_pgrBar, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.linie2, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.linie3, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.linie4, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 600);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // m_ViewerPanel
            // 
            this.m_ViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ViewerPanel.Location = new System.Drawing.Point(3, 3);
            this.m_ViewerPanel.Name = "m_ViewerPanel";
            this.tableLayoutPanel1.SetRowSpan(this.m_ViewerPanel, 12);
            this.m_ViewerPanel.Size = new System.Drawing.Size(558, 594);
            this.m_ViewerPanel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(567, 235);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Progress:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lstFiles
            // 
            this.m_lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lstFiles.FormattingEnabled = true;
            this.m_lstFiles.Location = new System.Drawing.Point(567, 3);
            this.m_lstFiles.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_lstFiles.Name = "m_lstFiles";
            this.m_lstFiles.Size = new System.Drawing.Size(230, 186);
            this.m_lstFiles.TabIndex = 4;
            this.m_lstFiles.SelectedIndexChanged += new System.EventHandler(this.m_lstFiles_DoubleClick);
            this.m_lstFiles.DoubleClick += new System.EventHandler(this.m_lstFiles_DoubleClick);
            // 
            // linie1
            // 
            this.linie1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie1.BackColor = System.Drawing.Color.Transparent;
            this.linie1.ForeColor = System.Drawing.Color.DarkGray;
            this.linie1.LineWidth = 2;
            this.linie1.Location = new System.Drawing.Point(567, 227);
            this.linie1.Name = "linie1";
            this.linie1.Schatten = true;
            this.linie1.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie1.Size = new System.Drawing.Size(230, 5);
            this.linie1.TabIndex = 9;
            // 
            // m_lstMessage
            // 
            this.m_lstMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.iconHeader,
            this.typeHeader,
            this.messageHeader});
            this.m_lstMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lstMessage.FullRowSelect = true;
            this.m_lstMessage.GridLines = true;
            this.m_lstMessage.Location = new System.Drawing.Point(567, 376);
            this.m_lstMessage.MultiSelect = false;
            this.m_lstMessage.Name = "m_lstMessage";
            this.m_lstMessage.Size = new System.Drawing.Size(230, 190);
            this.m_lstMessage.SmallImageList = this.m_ctlImagList;
            this.m_lstMessage.TabIndex = 6;
            this.m_lstMessage.UseCompatibleStateImageBehavior = false;
            this.m_lstMessage.View = System.Windows.Forms.View.Details;
            this.m_lstMessage.DoubleClick += new System.EventHandler(this.m_lstMessage_DoubleClick);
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
            // m_ctlImagList
            // 
            this.m_ctlImagList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ctlImagList.ImageStream")));
            this.m_ctlImagList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ctlImagList.Images.SetKeyName(0, "Status-Info.png");
            this.m_ctlImagList.Images.SetKeyName(1, "Status-Warning16x16.png");
            this.m_ctlImagList.Images.SetKeyName(2, "Status-Error.png");
            // 
            // m_pgrBar
            // 
            this.m_pgrBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pgrBar.Location = new System.Drawing.Point(567, 314);
            this.m_pgrBar.Name = "m_pgrBar";
            this.m_pgrBar.Size = new System.Drawing.Size(230, 23);
            this.m_pgrBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.m_pgrBar.TabIndex = 7;
            // 
            // linie2
            // 
            this.linie2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie2.BackColor = System.Drawing.Color.Transparent;
            this.linie2.ForeColor = System.Drawing.Color.DarkGray;
            this.linie2.LineWidth = 2;
            this.linie2.Location = new System.Drawing.Point(567, 345);
            this.linie2.Name = "linie2";
            this.linie2.Schatten = true;
            this.linie2.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie2.Size = new System.Drawing.Size(230, 5);
            this.linie2.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(567, 353);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 11;
            this.label4.Text = "Info:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linie3
            // 
            this.linie3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie3.BackColor = System.Drawing.Color.Transparent;
            this.linie3.ForeColor = System.Drawing.Color.LightGray;
            this.linie3.Location = new System.Drawing.Point(567, 262);
            this.linie3.Name = "linie3";
            this.linie3.Schatten = true;
            this.linie3.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie3.Size = new System.Drawing.Size(230, 4);
            this.linie3.TabIndex = 12;
            // 
            // linie4
            // 
            this.linie4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linie4.BackColor = System.Drawing.Color.Transparent;
            this.linie4.ForeColor = System.Drawing.Color.LightGray;
            this.linie4.Location = new System.Drawing.Point(567, 301);
            this.linie4.Name = "linie4";
            this.linie4.Schatten = true;
            this.linie4.ShadowColor = System.Drawing.Color.WhiteSmoke;
            this.linie4.Size = new System.Drawing.Size(230, 4);
            this.linie4.TabIndex = 13;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.m_txtActProjection);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.m_txtProjections);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(567, 273);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(230, 22);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Proj. Nr.:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtActProjection
            // 
            this.m_txtActProjection.Location = new System.Drawing.Point(53, 0);
            this.m_txtActProjection.Margin = new System.Windows.Forms.Padding(3, 0, 6, 3);
            this.m_txtActProjection.Name = "m_txtActProjection";
            this.m_txtActProjection.Size = new System.Drawing.Size(61, 20);
            this.m_txtActProjection.TabIndex = 1;
            this.m_txtActProjection.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(123, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 22);
            this.label3.TabIndex = 2;
            this.label3.Text = "from";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtProjections
            // 
            this.m_txtProjections.Location = new System.Drawing.Point(163, 0);
            this.m_txtProjections.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_txtProjections.Name = "m_txtProjections";
            this.m_txtProjections.Size = new System.Drawing.Size(61, 20);
            this.m_txtProjections.TabIndex = 3;
            this.m_txtProjections.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.m_btnClearRTF);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(564, 569);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(236, 31);
            this.flowLayoutPanel2.TabIndex = 15;
            // 
            // m_btnClearRTF
            // 
            this.m_btnClearRTF.Location = new System.Drawing.Point(158, 3);
            this.m_btnClearRTF.Name = "m_btnClearRTF";
            this.m_btnClearRTF.Size = new System.Drawing.Size(75, 22);
            this.m_btnClearRTF.TabIndex = 3;
            this.m_btnClearRTF.Text = "Clear";
            this.m_btnClearRTF.UseVisualStyleBackColor = true;
            this.m_btnClearRTF.Click += new System.EventHandler(this.m_btnClearRTF_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.m_btnClearFileList);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(564, 196);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(236, 28);
            this.flowLayoutPanel3.TabIndex = 16;
            // 
            // m_btnClearFileList
            // 
            this.m_btnClearFileList.Location = new System.Drawing.Point(158, 3);
            this.m_btnClearFileList.Name = "m_btnClearFileList";
            this.m_btnClearFileList.Size = new System.Drawing.Size(75, 24);
            this.m_btnClearFileList.TabIndex = 5;
            this.m_btnClearFileList.Text = "Clear";
            this.m_btnClearFileList.UseVisualStyleBackColor = true;
            this.m_btnClearFileList.Click += new System.EventHandler(this.m_btnClearFileList_Click);
            // 
            // PreViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PreViewControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.PreViewControl_Load);
            this.SizeChanged += new System.EventHandler(this.PreViewControl_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#region ---  Constructor  ---

		public PreViewControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_strPath      = "";
            m_strName      = "";
            m_bWatch       = false;
            m_bIsLoaded    = false;
			m_bIsNewImage = false;
            m_vFiles       = new Dictionary<String, String>();

            m_ctlFileSystemWatcher         = new FileSystemWatcher();
            m_ctlFileSystemWatcher.Changed += new FileSystemEventHandler( OnFileChanged );
			// Only .raw files are watched, and only Changed is handled, not Created. Events start
			// once StartListen enables raising.
			m_ctlFileSystemWatcher.Filter	= "*.raw";
		}

		#endregion

		#region ---  Window Methods  ---

		private void PreViewControl_Load(object sender, EventArgs e)
		{
			////////////////////////////////////
			// BVImgView...
			////////////////////////////////////
			try
			{
				// The AOIs are created in their own try block, so a failure here leaves them null
				// but does not stop the viewer setup below.
				m_oLastLoadedAOI = new WordAOIClass();
				m_aoiDummy = new WordAOIClass();
				// Blank 500 x 500 image shown whenever the file list is cleared.
				m_aoiDummy.Create( 500, 500 );
			}
			catch( Exception ) {}

			try
			{
				m_spImgView = new ImgViewServer.ImgView();
				if ( m_spImgView == null )
				{
					// On this path m_bIsLoaded stays false, so SizeChanged never resizes the
					// viewer.
					m_bAutomatic = true;
					m_bIsLoaded = false;
					return;
				}

				//objWin
				m_spObjWin = m_spImgView.GetObjectWin() as ObjectWin;
				// The object window is fetched and styled before Create attaches the viewer to the
				// panel handle.
				m_spObjWin.SelectStockStyle( "pure contained" );

				//Create(hwndParent, ...)
				m_spImgView.Create( m_ViewerPanel.Handle.ToInt32(), "Handle" );

				m_spImgView.CreateMenu( IVMenuFlags.IV_MENUF_ALL );
				m_spImgView.InteractiveZoom = 1;
				m_spImgView.InteractiveScroll = 1;

				m_spWordImageIo = new ImgViewServer.WordImageIo();

				// Starts with the blank image so the viewer is not empty before the first file
				// arrives.
				SetImageViewImage( m_aoiDummy );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "PreView-Control -- ImageViewer" );
				Logger.getInstance().Write( ex, LogType.Error );
			}

			// Also reached after an exception above, so m_bIsLoaded can be true with a partly
			// built viewer; SizeChanged then depends on m_spObjWin being null.
			m_bAutomatic = true;
			m_bIsLoaded = true;
			// Applies the first size by hand, because SizeChanged may already have fired before
			// the viewer existed.
			PreViewControl_SizeChanged( this, new EventArgs() );
		}

		#endregion

		#region ---  - file system watcher - ---

		/// <summary>
		/// Resets the counters, the messages and the file list, then enables watching. If the
		/// directory cannot be created it returns with m_bWatch already true but the watcher not
		/// enabled.
		/// </summary>
		public void StartListen( Object sender, Object path )
		{
			m_strPath = path.ToString();
			m_bIsNewImage = true;

			ClearProgress();
			ClearRFT();
			ClearList( null, null );
			m_bWatch = true;

			try
			{
				if ( !Directory.Exists( Convert.ToString( path ) ) )
				{
					Directory.CreateDirectory( Convert.ToString( path ) );
				}
			}
			catch ( Exception )
			{
				MessageBox.Show( "The directory could not be created." );
				return;
			}

			m_ctlFileSystemWatcher.Path = Convert.ToString( path );

			try
			{
				// An exception here is swallowed and leaves the watcher off. SetProgress checks
				// EnableRaisingEvents and calls StartListen again in that case.
				m_ctlFileSystemWatcher.EnableRaisingEvents = true;
			}
			catch { }
		}

		private void ClearProgress()
		{
			// A value of 0 out of 100 puts the bar at zero.
			UpdateProgressbar(0,100);
			SetActProjectionText(0);
			SetProjectionNumberText(0);
		}

		/// <summary>
		/// Leaves the watcher and m_bWatch on, so files that still arrive are listed and shown, and
		/// the first of them restarts the live stream.
		/// </summary>
		public void EndListen( Object sender, Object dummy )
		{
			( (PreViewPanel)Parent ).SetButtons( false );

			ClearProgress();
			m_bIsNewImage = true;
		}

		protected void OnFileChanged( Object sender, FileSystemEventArgs e )
		{
			// Every change is listed, whether or not automatic mode is on.
			SetText( e.Name, e.FullPath );

			if ( m_bAutomatic && m_bWatch )
			{										
				// Waits before reading because Changed can fire while the writer still has the
				// file open, and often fires more than once for the same file. This runs on the
				// watcher's thread, so the UI stays responsive.
				System.Threading.Thread.Sleep(500);

				try
				{
					// an erstes (neues) Bild immer mit PrepareForLiveStream
					if ( m_bIsNewImage )
					{
						// Read runs on the watcher thread; only the viewer calls are marshalled to
						// the UI thread.
						m_spWordImageIo.Read( e.FullPath, m_oLastLoadedAOI );
						SetPrepareLiveStreamImage( m_oLastLoadedAOI );

						// Cleared only after a successful read and prepare, so if either throws,
						// the next file is prepared again.
						m_bIsNewImage = false;
					}
					else
					{
						m_spWordImageIo.Read( e.FullPath, m_oLastLoadedAOI );
						SetSreamImage( m_oLastLoadedAOI );
					}

					// Remembers the name of the last file that was displayed.
					m_strName = e.Name;
				}
				catch ( Exception ) {}
			}
		}

		#endregion

		#region ---  - Set Text to field or selection - ---

		protected void SetText( String Name, String FullPath )
		{
			if ( this.InvokeRequired )
			{
				// Watcher events arrive on a pool thread, and Invoke marshals them to the UI
				// thread. Invoke is synchronous, so the caller waits until the list is updated.
				this.Invoke( (ThreadStart)delegate { SetText( Name, FullPath ); } );
				return;
			}

			try
			{
				// Changed repeats for the same file, so names are added only once. This also keeps
				// the dictionary's Add from throwing on a duplicate key. The key is the bare file
				// name, not the path.
				if ( !m_lstFiles.Items.Contains( Name ) )
				{
					m_lstFiles.Items.Add( Name );
					m_vFiles.Add( Name, FullPath );
					m_lstFiles.Refresh();
				}
			}
			catch ( Exception ) {}
		}

		#endregion

		#region ---  - load from file -- - ---

		/// <summary>
		/// Shows a chosen file as a still image with SetAOI instead of a stream update, then marks
		/// the next watched image as new so that the live stream is prepared again.
		/// </summary>
		internal void LoadFile( String strFileName )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( (ThreadStart)delegate { LoadFile( strFileName ); } );
				return;
			}

			try
			{
				// The reader is null when Load failed before creating it.
				if ( m_spWordImageIo == null ) return;
				m_spWordImageIo.Read( strFileName, m_oLastLoadedAOI );
				SetImageViewImage( m_oLastLoadedAOI );
				m_bIsNewImage = true;
			}
			catch ( Exception ) {}
		}

		#endregion

		#region ---  - load image into image viewer - ---

		/// <summary>
		/// Pushes an update into a live stream that PrepareForLiveStream has already set up;
		/// OnFileChanged keeps this order through m_bIsNewImage.
		/// </summary>
		protected void SetSreamImage( WordAOI image )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( (ThreadStart)delegate { SetSreamImage( image ); } );
				return;
			}

			m_spImgView.SetAOILiveStream( image );
		}

		protected void SetPrepareLiveStreamImage( WordAOI image )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( (ThreadStart)delegate { SetPrepareLiveStreamImage( image ); } );
				return;
			}

			m_spImgView.PrepareForLiveStream( image, null );
		}

		internal void SetImageViewImage( WordAOI image )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( (ThreadStart)delegate { SetImageViewImage( image ); } );
				return;
			}

			m_spImgView.SetAOI( image );
		}

		#endregion

		#region ---  - Resize - ---

		private void PreViewControl_SizeChanged( object sender, EventArgs e )
		{
			// SizeChanged can fire before Load has created the viewer.
			if ( m_spObjWin != null && m_bIsLoaded )
			{
				// Leaves a small margin inside the panel, for example 558 x 594 becomes 548 x 590.
				m_spObjWin.SetWindowPos( 0, 0, this.m_ViewerPanel.Width - 10, this.m_ViewerPanel.Height - 4, 0 );
				m_spImgView.FitToWindow();
			}
		}

		#endregion

		#region ---  - clear file list and image viewer - ---

		/// <summary>
		/// Has event-style parameters and is called from StartListen. Unlike the clear button it
		/// does not set m_bIsNewImage, since StartListen sets it itself.
		/// </summary>
		internal void ClearList( Object sender, Object dummy )
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( (ThreadStart)delegate { ClearList( sender, dummy ); } );
				return;
			}

			m_vFiles.Clear();

			if ( m_lstFiles.Items.Count > 0 )
			{
				m_lstFiles.Items.Clear();
			}

			if ( m_spImgView != null )
			{
				m_spImgView.SetAOI( m_aoiDummy );
			}
		}

		/// <summary>
		/// Runs on the UI thread as a button handler, so it clears the list and the dictionary
		/// directly, without Invoke.
		/// </summary>
		private void m_btnClearFileList_Click( object sender, EventArgs e )
		{
			m_vFiles.Clear();

			if ( m_lstFiles.Items.Count > 0 )
			{
				m_lstFiles.Items.Clear();
			}

			m_spImgView.SetAOI( m_aoiDummy );
			// The next streamed image is prepared again as a first image.
			m_bIsNewImage = true;
		}

		#endregion

		#region ---  - file list double click - ---

		/// <summary>
		/// Bound to both SelectedIndexChanged and DoubleClick, so a single selection already loads
		/// the file.
		/// </summary>
		private void m_lstFiles_DoubleClick( object sender, EventArgs e )
		{
			// In automatic mode, picking a file turns off the parent panel's buttons before the
			// file is loaded.
			if ( m_bAutomatic )
			{
				( (PreViewPanel)Parent ).SetButtons( false );
			}

			// Clearing the list fires SelectedIndexChanged with no selection; this guard returns
			// in that case.
			if ( m_lstFiles.SelectedIndex < 0 ) return;
			String strPath = String.Empty;
			// If the name is not in the dictionary, strPath is set to null.
			m_vFiles.TryGetValue( m_lstFiles.SelectedItem.ToString(), out strPath );
			// A null path from a failed lookup goes on to LoadFile, where any exception from Read
			// is caught.
			LoadFile( strPath );
		}

		#endregion

		#region ---  - clear message list - ---

		private void m_btnClearRTF_Click( object sender, EventArgs e )
		{
			ClearRFT();
		}

		/// <summary>
		/// Empties the message list and marshals through the list control when called from another
		/// thread.
		/// </summary>
		private void ClearRFT()
		{
			if ( m_lstMessage.InvokeRequired )
			{
				m_lstMessage.Invoke( (ThreadStart)delegate { ClearRFT(); } );
				return;
			}

			m_lstMessage.Items.Clear();			
		}

		#endregion

		#region ---  - COMMOBJECT- - ---

		/// <summary>
		/// Has event-style parameters so it can be wired to a progress notification that carries a
		/// string.
		/// </summary>
		internal void SetProgress( Object sender, Object objString )
		{
			// Progress can arrive while the watcher is stopped. Restarting it through StartListen
			// also clears the progress, the messages and the file list.
			if ( !m_ctlFileSystemWatcher.EnableRaisingEvents )
			{
				// An empty path means StartListen has never set a folder, so there is nothing to
				// restart.
				if ( this.m_strPath != "" )
					StartListen( this, this.m_strPath );
			}

			// objString must be a String, otherwise the cast throws.
			String strParam = (String)objString;
			int i1 = 0;
			int i2 = 0;
			// i1 is shown as the current projection and i2 as the total, and the pair also drives
			// the bar.
			MessageParser.ParseNumber( strParam, out i1, out i2 );

			UpdateProgressbar( i1, i2 );
			SetProjectionNumberText( i2 );
			SetActProjectionText( i1 );
		}

		private void UpdateProgressbar( int i1, int i2 )
		{
			if ( m_pgrBar.InvokeRequired )
			{
				m_pgrBar.Invoke( (ThreadStart)delegate { UpdateProgressbar( i1, i2 ); } );
				return;
			}

			try
			{
				// Integer percentage, for example 45 of 360 gives 4500 / 360 = 12. A total of
				// zero, or a result outside the bar's 0..100 range, throws, and the catch leaves
				// the bar unchanged.
				i1 = i1 * 100 / i2;
				m_pgrBar.Value = i1;
			}
			catch ( Exception ) { }
		}

		internal void SetActProjectionText( int iValue )
		{
			if ( m_txtActProjection.InvokeRequired )
			{
				m_txtActProjection.Invoke( (ThreadStart)delegate { SetActProjectionText( iValue ); } );
				return;
			}

			m_txtActProjection.Text = iValue.ToString();
		}

		internal void SetProjectionNumberText( int iValue )
		{
			if ( m_txtProjections.InvokeRequired )
			{
				m_txtProjections.Invoke( (ThreadStart)delegate { SetProjectionNumberText( iValue ); } );
				return;
			}

			m_txtProjections.Text = iValue.ToString();
		}

		/// <summary>
		/// objstr must not be null, because ToString is called on it directly.
		/// </summary>
		internal void AddMessage( Object sender, Object objstr )
		{
			String strMessage = objstr.ToString();
			ListViewItem item = new ListViewItem();
			// Image indices follow the image list order: 0 info, 1 warning, 2 error.
			item.ImageIndex = 0;
			// The item's own text fills the icon column and stays empty, so the type label and the
			// message become SubItems 1 and 2.
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, "Message" ) );
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, strMessage ) );
			SetListItem( item );
		}

		/// <summary>
		/// Uses the same column layout as AddMessage, with the warning icon.
		/// </summary>
		internal void AddWarning( Object sender, Object objstr )
		{
			String strMessage = objstr.ToString();
			ListViewItem item = new ListViewItem();
			item.ImageIndex = 1;
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, "Warning" ) );
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, strMessage ) );
			SetListItem( item );
		}

		/// <summary>
		/// Uses the same column layout as AddMessage, with the error icon.
		/// </summary>
		internal void AddError( Object sender, Object objstr )
		{
			String strMessage = objstr.ToString();
			ListViewItem item = new ListViewItem();
			item.ImageIndex = 2;
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, "Error" ) );
			item.SubItems.Add( new ListViewItem.ListViewSubItem( item, strMessage ) );
			SetListItem( item );
		}

		/// <summary>
		/// All three Add methods route through here, so items are added only on the UI thread.
		/// </summary>
		private void SetListItem( ListViewItem item )
		{
			if ( m_lstMessage.InvokeRequired )
			{
				m_lstMessage.Invoke( (ThreadStart)delegate { SetListItem( item ); } );
				return;
			}

			m_lstMessage.Items.Add( item );
		}

		private void m_lstMessage_DoubleClick( object sender, EventArgs e )
		{
			try
			{
				if ( m_lstMessage.SelectedIndices.Count > 0 )
				{
					// SubItems[0] is the icon column and [1] the type, so [2] holds the message
					// text.
					MessageBox.Show( m_lstMessage.SelectedItems[0].SubItems[2].Text );
				}
			}
			catch ( Exception ) { }
		}

		#endregion

		#region ---  Properties  ---

		/// <summary>
		/// Setting this false stops watched files from being displayed, though they are still
		/// listed; Load sets it to true.
		/// </summary>
		public Boolean IsAutomatic
		{
			get
			{
				return m_bAutomatic;
			}
			set
			{
				m_bAutomatic = value;
			}
		}

		#endregion

		/// <summary>
		/// Opens a modal save dialog and lets the viewer write its current image to the chosen
		/// path.
		/// </summary>
		internal void SavePicture()
	    {
		    SaveFileDialog oFileDialog = new SaveFileDialog();						
			// Opens in the parent of the watched folder.
			oFileDialog.InitialDirectory = Path.Combine(this.m_strPath, @"..\");
		    oFileDialog.Filter = @"raw-file *.raw|*.raw|JPEG-file *.jpg|*.jpg";
		    oFileDialog.CheckFileExists = false;
						
		    if ( oFileDialog.ShowDialog() == DialogResult.OK )
		    {
			    String path = oFileDialog.FileName;
			    // The path is passed by reference to the viewer's SaveImage.
			    this.m_spImgView.SaveImage(ref path);
		    }
	    }
	}
}
