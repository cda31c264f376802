using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Resources;
using System.Text.RegularExpressions;

namespace de.Bravavex.MELTEFEN.Controls
{
	/// <summary>
	/// Drives a given TreeView and ListView as one browser. The tree follows list navigation and
	/// the reverse, and every change is reported through events.
	/// </summary>
	public class FileBrowserControl
	{
		#region Private/Protected Members

		// Root directory (never changes)
		private Root TheRoot;
		private string m_strRoot;

		// Nodes in TreeView
		private TreeFileNode RootNode;
		private TreeFileNode DesktopNode;
		private TreeFileNode MyDocsNode;
		private TreeFileNode MyCompNode;
		private TreeFileNode LastSelected;

		// Controls
		private TreeView ExpTree;
		private ListView ExpList;
		private ContextMenuStrip ContextMenu;
		private ListViewSort LVSort;
		private ToolStripMenuItem MnuOpen;
		private ToolStripMenuItem MnuExpandCollapse;
		private ToolStripMenuItem MnuCut;
		private ToolStripMenuItem MnuCopy;
		private ToolStripMenuItem MnuPaste;
		private ToolStripMenuItem MnuRename;
		private ToolStripMenuItem MnuDelete;
		private ToolStripMenuItem MnuNewFolder;

		// Members
		private FileInfoExtractor InfoEx;
		private string m_strCurrDir;
		private CStatus DirStatus;
		private CStatus SelStatus;
		private bool m_bShowOfflineFlag;
		private bool m_bShowHidden;
		private bool m_bAllowDrop;
		private bool m_bSuppressEvents;
		private string m_strDnDDestination;
		private string[] m_astrDnDItems;
		private string[] m_astrCloakedDirs;
		private char m_cActive;
		private bool m_bContextOverList;

		// GDI+ resources
		private ImageList m_ImageList;
		private Dictionary<string, int> m_dictImagesIndices;
		private readonly int m_iArrowUpIconIndex;
		private readonly int m_iArrowDownIconIndex;
		private readonly int m_iDesktopIconIndex;
		private readonly int m_iMyDocsIconIndex;
		private readonly int m_iMyCompIconIndex;
		private readonly int m_iDiskDriveIconIndex;

		// Private constants/labels (default in English)
		private string m_strDesktopLabel = LocLabels.strDesktop;
		private string m_strMyDocumentsLabel = LocLabels.strMyDocuments;
		private string m_strMyComputerLabel = LocLabels.strMyComputer;

		#endregion

		#region ListView methods

		private void SetupListView()
		{
			LVSort = new ListViewSort();
			ExpList.Columns.Clear();
			ExpList.Items.Clear();

			ExpList.FullRowSelect = true;
			ExpList.HideSelection = false;
			ExpList.MultiSelect = true;
			ExpList.View = View.Details;
			ExpList.SmallImageList = m_ImageList;
			ExpList.ListViewItemSorter = LVSort;
			ExpList.AllowDrop = m_bAllowDrop;

			// Columns take 35, 15, 20 and 25 percent of the width at setup. A 400 pixel list gives
			// 140, 60, 80 and 100.
			ExpList.Columns.Add(LocLabels.strColumnHeaderName, (int)(0.35 * ExpList.Width), HorizontalAlignment.Left);
			ExpList.Columns.Add(LocLabels.strColumnHeaderSize, (int)(0.15 * ExpList.Width), HorizontalAlignment.Right);
			ExpList.Columns.Add(LocLabels.strColumnHeaderType, (int)(0.20 * ExpList.Width), HorizontalAlignment.Left);
			ExpList.Columns.Add(LocLabels.strColumnHeaderDateModified, (int)(0.25 * ExpList.Width), HorizontalAlignment.Left);
			ExpList.Columns[0].ImageIndex = m_iArrowUpIconIndex;

			// Handlers are added on every call, so a second setup would run each of them twice.
			ExpList.ColumnClick += new ColumnClickEventHandler(ExpList_ColumnClick);
			ExpList.SelectedIndexChanged += new EventHandler(ExpList_SelectedIndexChanged);
			ExpList.Click += new EventHandler(ExpList_Click);
			ExpList.MouseDoubleClick += new MouseEventHandler(ExpList_MouseDoubleClick);
			ExpList.MouseUp += new MouseEventHandler(ExpList_MouseUp);
			ExpList.ItemDrag += new ItemDragEventHandler(ExpList_ItemDrag);
			ExpList.DragEnter += new DragEventHandler(ExpList_DragEnter);
			ExpList.DragOver += new DragEventHandler(ExpList_DragOver);
			ExpList.DragDrop += new DragEventHandler(ExpList_DragDrop);
		}

		private void UpdateListView()
		{
			int FoldersCounter;
			int FilesCounter;
			long lTotalSize;
			bool bHidden;
			ListViewFileItem LVFI;
			int iIconIndex;

			// Default to desktop
			if (Match(m_strCurrDir, ""))
				return;

			ExpList.Items.Clear();

			// Create 'special' items here
			if ((TreeFileNode)ExpTree.SelectedNode == DesktopNode)
			{
				// My Docs
				FileInfoExtractor.AdvFileInfo SpecFileInfo;
				SpecFileInfo = new FileInfoExtractor.AdvFileInfo();
				string strFullName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				SpecFileInfo.DisplayName = LocLabels.strMyDocuments;
				SpecFileInfo.TypeName = LocLabels.strSystemFolder;
				ListViewFileItem Item = new ListViewFileItem(SpecFileInfo, strFullName, false, m_iMyDocsIconIndex);
				ExpList.Items.Add(Item);

				// My Computer
				SpecFileInfo.DisplayName = LocLabels.strMyComputer;
				SpecFileInfo.TypeName = LocLabels.strSystemFolder;
				strFullName = LocLabels.strMyComputer;
				Item = new ListViewFileItem(SpecFileInfo, strFullName, false, m_iMyCompIconIndex);
				ExpList.Items.Add(Item);
			}

			try
			{
				// Show drives
				if (string.Compare(m_strCurrDir, m_strMyComputerLabel, true) == 0)
				{
					string[] astrDrives = Environment.GetLogicalDrives();
					int iCloakedDrives = 0;
					foreach (string strDrive in astrDrives)
					{
						// Cloaked?
						if (IsCloaked(strDrive))
						{
							// Cloaked drives are left out of the drive count.
							++iCloakedDrives;
							continue;
						}

						// Get file info
						FileInfoExtractor.AdvFileInfo DrvFileInfo = new FileInfoExtractor.AdvFileInfo();
						iIconIndex = GetFileInformation(strDrive, FileType.Drive, ref DrvFileInfo);

						// Create drive item
						ListViewFileItem DrvListViewFileItem = new ListViewFileItem(DrvFileInfo, strDrive, true, iIconIndex);

						// Add drive item
						ExpList.Items.Add(DrvListViewFileItem);
					}

					// Status
					SetStatus(astrDrives.Length - iCloakedDrives, false);
				}

				// Not 'My Computer', show folders and files
				else
				{
					FoldersCounter = 0;
					FilesCounter = 0;
					lTotalSize = 0;
					bHidden = false;
					DirectoryInfo DI = new DirectoryInfo(m_strCurrDir);

					// Enumerate folders
					DirectoryInfo[] Subdirs = DI.GetDirectories();
					foreach (DirectoryInfo D in Subdirs)
					{
						bHidden = ((D.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden);
						if (bHidden && !m_bShowHidden)
							continue;

						// Cloaked?
						if (IsCloaked(D.FullName))
							continue;

						++FoldersCounter;

						// Get file info
						FileInfoExtractor.AdvFileInfo FldrFileInfo = new FileInfoExtractor.AdvFileInfo();
						iIconIndex = GetFileInformation(D.FullName, FileType.NormalFolder, ref FldrFileInfo);

						// Create ListView item
						LVFI = new ListViewFileItem(D, FldrFileInfo.TypeName, iIconIndex);
						ExpList.Items.Add(LVFI);
					}

					// Enumerate files
					FileInfo[] Subfiles = DI.GetFiles();
					foreach (FileInfo F in Subfiles)
					{
						bHidden = ((F.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden);
						if (bHidden && !m_bShowHidden)
							continue;

						++FilesCounter;

						// Get file info
						FileInfoExtractor.AdvFileInfo FleFileInfo = new FileInfoExtractor.AdvFileInfo();
						iIconIndex = GetFileInformation(F.FullName, FileType.File, ref FleFileInfo);

						// Create ListView item
						LVFI = new ListViewFileItem(F, FleFileInfo.TypeName, iIconIndex);
						// Only files that are shown are added to the total size.
						lTotalSize += LVFI.SizeN;
						ExpList.Items.Add(LVFI);
					}

					// Status
					SetStatus(FoldersCounter, FilesCounter, lTotalSize, false);
					// Folders are added before files, and then the active sort order is applied.
					ExpList.Sort();
				}
			}
			catch
			{
				// Any failure, such as denied access, sets an error status. Items already added
				// stay in the list.
				SetStatus(true);
			}

			OnStatusChanged();
		}

		/// <summary>
		/// Supports drag and drop
		/// </summary>
		private ListViewFileItem GetListHoverSelection(DragEventArgs e)
		{
			Point P = ExpList.PointToClient(new Point(e.X, e.Y));
			return ((ListViewFileItem)(ExpList.GetItemAt(P.X, P.Y)));
		}

		// ListView: column click
		private void ExpList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			int iOldColumn = LVSort.PrepareSort(e.Column);
			if (iOldColumn == e.Column)
			{
				// Swaps the arrow between up and down because the two indices add to a fixed sum.
				// The fixed icons take slots 0 to 5, so up is 3 and down is 4: 3 + 4 - 3 gives 4,
				// and 3 + 4 - 4 gives 3. Any other image on the column would produce a wrong index
				// here.
				ExpList.Columns[e.Column].ImageIndex = m_iArrowUpIconIndex + m_iArrowDownIconIndex - ExpList.Columns[e.Column].ImageIndex;
			}
			else
			{
				ExpList.Columns[iOldColumn].ImageIndex = -1;
				ExpList.Columns[e.Column].ImageIndex = m_iArrowUpIconIndex;
			}
			ExpList.Sort();
		}

		// ListView: selection changed
		private void ExpList_SelectedIndexChanged(object sender, EventArgs e)
		{
			int iSelectedCount = ExpList.SelectedIndices.Count;
			if (iSelectedCount > 0)
			{
				ListViewFileItem Item = (ListViewFileItem)(ExpList.SelectedItems[0]);
				// Items in the drives view are all drives, so the first selected item decides how
				// the whole selection is counted.
				if (Item.IsDrive)
				{
					SetStatus(iSelectedCount, true);
				}
				else
				{
					long lTotalSize = 0;
					int iFilesCounter = 0;
					int iFoldersCounter = 0;
					foreach (ListViewItem L in ExpList.SelectedItems)
					{
						Item = (ListViewFileItem)L;
						if (Item.IsFolder)
							++iFoldersCounter;
						else
						{
							++iFilesCounter;
							// Only files add to the size. Two files of 100 and 250 bytes plus one
							// folder give 1 folder, 2 files and 350 bytes.
							lTotalSize += Item.SizeN;
						}
					}
					SetStatus(iFoldersCounter, iFilesCounter, lTotalSize, true);
				}
			}
			else
			{
				SetStatus(0, 0, 0, true);
			}

			OnStatusChanged();
			OnSelectionChanged();
		}

		// ListView: click
		private void ExpList_Click(object sender, EventArgs e)
		{
			m_cActive = 'l';
		}

		// ListView: double click
		private void ExpList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (ExpList.SelectedIndices.Count > 0)
				{
					ListViewFileItem Item = (ListViewFileItem)(ExpList.Items[ExpList.SelectedIndices[0]]);
					if (Item.IsFolder)
						ChangeDir('l', Item.FullName);
				}
			}
		}

		// ListView: mouse up event - needed to show context menu
		private void ExpList_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				ShowContextMenu(true, e.X, e.Y);
		}

		// ListView: begin drag operation
		private void ExpList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int N = ExpList.SelectedItems.Count;
				ListViewFileItem[] Selection = new ListViewFileItem[N];
				int i = 0;
				foreach (ListViewItem L in ExpList.SelectedItems)
				{
					Selection[i] = (ListViewFileItem)L;
					++i;
				}

				// The drag carries the ListViewFileItem objects themselves. IsValidData and
				// GetValidData recognise this array type.
				ExpList.DoDragDrop(Selection, DragDropEffects.Move);
			}
		}

		// ListView: drag enter
		private void ExpList_DragEnter(object sender, DragEventArgs e)
		{
			ExpList.Focus();
			DragEnterMethod(e);
		}

		// ListView: drag over
		private void ExpList_DragOver(object sender, DragEventArgs e)
		{
			ListViewFileItem Item = GetListHoverSelection(e);
			// Only a drive or folder under the cursor is shown as selected, marking where a drop
			// would go.
			ExpList.SelectedItems.Clear();
			if (Item != null)
			{
				if (Item.IsDrive || Item.IsFolder)
					Item.Selected = true;
			}
		}

		// ListView: drag drop
		private void ExpList_DragDrop(object sender, DragEventArgs e)
		{
			ListViewFileItem Item = GetListHoverSelection(e);
			// A drop on a file or on empty space goes to the current directory.
			string strDest = m_strCurrDir;
			if (Item != null)
			{
				if (Item.IsDrive || Item.IsFolder)
					strDest = Item.FullName;
			}
			DragDropMethod(strDest, e);
		}

		#endregion

		#region Context Menu handling

		public void SetupContextMenu()
		{
			ContextMenu = new ContextMenuStrip();

			MnuOpen = new ToolStripMenuItem(LocLabels.strMenuOpen, IncludedIcons.MenuOpen);
			MnuOpen.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuOpen.Click += new EventHandler(MnuOpen_Click);
			MnuOpen.Font = new Font(MnuOpen.Font, FontStyle.Bold);

			MnuExpandCollapse = new ToolStripMenuItem(LocLabels.strMenuExpand, IncludedIcons.MenuExpand);
			MnuExpandCollapse.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuExpandCollapse.Click += new EventHandler(MnuExpandCollapse_Click);

			MnuCut = new ToolStripMenuItem(LocLabels.strMenuCut, IncludedIcons.MenuCut);
			MnuCut.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuCut.Click += new EventHandler(MnuCut_Click);

			MnuCopy = new ToolStripMenuItem(LocLabels.strMenuCopy, IncludedIcons.MenuCopy);
			MnuCopy.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuCopy.Click += new EventHandler(MnuCopy_Click);

			MnuPaste = new ToolStripMenuItem(LocLabels.strMenuPaste, IncludedIcons.MenuPaste);
			MnuPaste.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuPaste.Click += new EventHandler(MnuPaste_Click);

			MnuRename = new ToolStripMenuItem(LocLabels.strMenuRename, IncludedIcons.MenuRename);
			MnuRename.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuRename.Click += new EventHandler(MnuRename_Click);

			MnuDelete = new ToolStripMenuItem(LocLabels.strMenuDelete, IncludedIcons.MenuDelete);
			MnuDelete.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuDelete.Click += new EventHandler(MnuDelete_Click);

			MnuNewFolder = new ToolStripMenuItem(LocLabels.strMenuNewFolder, IncludedIcons.MenuNewFolder);
			MnuNewFolder.ImageTransparentColor = Color.FromArgb(255, 0, 255);
			MnuNewFolder.Click += new EventHandler(MnuNewFolder_Click);

			m_bContextOverList = true;
		}

		// Shows the context menu
		private void ShowContextMenu(bool bList, int iX, int iY)
		{
			bool bExpandCollapse;
			bool bChange;
			int N;

			ContextMenu.Items.Clear();
			m_bContextOverList = bList;
			MnuPaste.Enabled = CanPaste();
			
			if(bList)
				N = ExpList.SelectedItems.Count;
			else
			{
				if (ExpTree.SelectedNode == null)
					return;
				N = 1;
			}

			if (N == 0)
			{
				ContextMenu.Items.Add(MnuPaste);
				ContextMenu.Items.Add("-");
				ContextMenu.Items.Add(MnuNewFolder);
			}
			else
			{
				if (bList)
				{
					ListViewFileItem Item = (ListViewFileItem)(ExpList.SelectedItems[0]);
					// Open and Expand are offered in the list only for a single selected folder.
					// In the tree they are always offered.
					bExpandCollapse = (Item.IsFolder && (ExpList.SelectedItems.Count == 1));
				}
				else
					bExpandCollapse = true;

				bChange = CanChange();

				if (bExpandCollapse)
				{
					ContextMenu.Items.Add(MnuOpen);
					if (!bList)
					{
						if (ExpTree.SelectedNode.Nodes.Count > 0)
						{
							if (ExpTree.SelectedNode.IsExpanded)
							{
								// MnuExpandCollapse_Click reads this text back to decide whether
								// to expand or collapse.
								MnuExpandCollapse.Text = LocLabels.strMenuCollapse;
								MnuExpandCollapse.Image = IncludedIcons.MenuCollapse;
							}
							else
							{
								MnuExpandCollapse.Text = LocLabels.strMenuExpand;
								MnuExpandCollapse.Image = IncludedIcons.MenuExpand;
							}
							ContextMenu.Items.Add(MnuExpandCollapse);
						}
					}
					ContextMenu.Items.Add("-");
				}
				if(bChange)
				{
					ContextMenu.Items.Add(MnuCut);
					ContextMenu.Items.Add(MnuCopy);
				}
				if(bExpandCollapse)
					ContextMenu.Items.Add(MnuPaste);
				if (ContextMenu.Items.Count > 0 && ContextMenu.Items[ContextMenu.Items.Count - 1].Text != "-")
					ContextMenu.Items.Add("-");
				ContextMenu.Items.Add(MnuRename);
				if(bChange)
					ContextMenu.Items.Add(MnuDelete);
			}

			// The menu is only shown when someone handles ContextMenuClicked, because the cut,
			// copy, paste, rename, delete and new folder actions do nothing more than raise that
			// event.
			if (ContextMenuClicked != null)
			{
				if(bList)
					ContextMenu.Show(ExpList, new Point(iX, iY));
				else
					ContextMenu.Show(ExpTree, new Point(iX, iY));
			}
		}

		/// <summary>
		/// Copies the currently selected files in the ListView to the clipboard
		/// </summary>
		public void CopyToClipboard()
		{
			if (Selection.Length > 0)
			{
				string[] Dest = new string[Selection.Length];
				Selection.CopyTo(Dest, 0);
				// Stored as string[], a format that IsValidData accepts, so Paste becomes enabled
				// for it.
				Clipboard.SetDataObject(Dest);
			}
		}

		// Determines whether paste is enabled (= valid Data)
		private bool CanPaste()
		{
			return IsValidData(Clipboard.GetDataObject());
		}

		// Determines whether change/edit is enabled (all selected are files/folders)
		private bool CanChange()
		{
			bool bRes = true;
			if (m_bContextOverList)
			{
				foreach (ListViewItem L in ExpList.SelectedItems)
				{
					if (((ListViewFileItem)L).IsDrive || ((ListViewFileItem)L).IsSpecialFolder)
					{
						bRes = false;
						break;
					}
				}
			}
			else
			{
				TreeFileNode T = (TreeFileNode)ExpTree.SelectedNode;
				if (T == null || T.IsSpecial)
					return false;
			}
			return bRes;
		}

		/// <summary>
		/// Context menu clicked: raises event
		/// </summary>
		private void ContextMenuClick(ContextMenuActions Action)
		{
			ContextMenuEventArgs e = new ContextMenuEventArgs(Action, m_bContextOverList);
			OnContextMenuClicked(e);
		}

		// Open
		private void MnuOpen_Click(object sender, EventArgs e)
		{
			// The event is raised before navigating, so handlers still see the old directory and
			// selection.
			ContextMenuClick(ContextMenuActions.Open);
			string strNewDir;
			char cNewOrigin;
			try
			{
				if (m_bContextOverList)
				{
					strNewDir = ((ListViewFileItem)(ExpList.SelectedItems[0])).FullName;
					cNewOrigin = 'l';
				}
				else
				{
					strNewDir = ((TreeFileNode)ExpTree.SelectedNode).FullName;
					cNewOrigin = 't';
				}
			}
			catch { return; }
			ChangeDir(cNewOrigin, strNewDir);
		}

		// Expand/Collapse
		private void MnuExpandCollapse_Click(object sender, EventArgs e)
		{
			if (ExpTree.SelectedNode != null)
			{
				if (MnuExpandCollapse.Text == LocLabels.strMenuExpand)
					ExpTree.SelectedNode.Expand();
				else
					ExpTree.SelectedNode.Collapse();
			}
			ContextMenuClick(ContextMenuActions.ExpandCollapse);
		}

		// Cut
		private void MnuCut_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.Cut);
		}

		// Copy
		private void MnuCopy_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.Copy);
		}

		// Paste
		private void MnuPaste_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.Paste);
		}

		// Rename
		private void MnuRename_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.Rename);
		}

		// Delete
		private void MnuDelete_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.Delete);
		}

		// New Folder
		private void MnuNewFolder_Click(object sender, EventArgs e)
		{
			ContextMenuClick(ContextMenuActions.NewFolder);
		}

		#region Context Menu Events

		/// <summary>
		/// OverList tells handlers whether the action refers to the list selection or to the tree
		/// node.
		/// </summary>
		public class ContextMenuEventArgs : EventArgs
		{
			private ContextMenuActions m_Action;
			private bool m_bOverList;

			public ContextMenuEventArgs(ContextMenuActions Action, bool bOverList)
			{
				m_Action = Action;
				m_bOverList = bOverList;
			}

			public ContextMenuActions Action { get { return m_Action; } }
			public bool OverList { get { return m_bOverList; } }
		}
		public delegate void ContextMenuHandler(object sender, ContextMenuEventArgs e);
		public event ContextMenuHandler ContextMenuClicked;

		#endregion

		#endregion

		#region TreeView methods

		private void SetupTreeView()
		{
			ExpTree.ShowRootLines = false;
			ExpTree.ShowLines = true;
			ExpTree.ImageList = m_ImageList;
			ExpTree.AllowDrop = m_bAllowDrop;

			ExpTree.BeforeExpand += new TreeViewCancelEventHandler(ExpTree_BeforeExpand);
			ExpTree.AfterSelect += new TreeViewEventHandler(ExpTree_AfterSelect);
			ExpTree.Click += new EventHandler(ExpTree_Click);
			ExpTree.MouseDoubleClick += new MouseEventHandler(ExpTree_MouseDoubleClick);
			ExpTree.MouseUp += new MouseEventHandler(ExpTree_MouseUp);
			ExpTree.ItemDrag += new ItemDragEventHandler(ExpTree_ItemDrag);
			ExpTree.DragEnter += new DragEventHandler(ExpTree_DragEnter);
			ExpTree.DragOver += new DragEventHandler(ExpTree_DragOver);
			ExpTree.DragDrop += new DragEventHandler(ExpTree_DragDrop);

			// Setup nodes
			DesktopNode = new TreeFileNode(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), FileType.SpecialFolder);
			DesktopNode.Text = m_strDesktopLabel;
			DesktopNode.ImageIndex = m_iDesktopIconIndex;
			DesktopNode.SelectedImageIndex = m_iDesktopIconIndex;

			MyDocsNode = new TreeFileNode(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileType.SpecialFolder);
			MyDocsNode.Text = m_strMyDocumentsLabel;
			MyDocsNode.ImageIndex = m_iMyDocsIconIndex;
			MyDocsNode.SelectedImageIndex = m_iMyDocsIconIndex;

			MyCompNode = new TreeFileNode(m_strMyComputerLabel, FileType.SpecialFolder);
			MyCompNode.Text = m_strMyComputerLabel;
			MyCompNode.ImageIndex = m_iMyCompIconIndex;
			MyCompNode.SelectedImageIndex = m_iMyCompIconIndex;
			// Placeholder so My Computer shows an expand sign. ExploreMyComputer clears it and
			// lists the drives.
			MyCompNode.Nodes.Add(new TreeFileNode("dummy", FileType.Drive));

			// Explore Desktop (necessary for all roots)
			ExploreNode(DesktopNode);
			SetNodes();
		}

		// Setup nodes
		private void SetNodes()
		{
			ExpTree.Nodes.Clear();

			// Setup custom root
			if (TheRoot == Root.Custom)
			{
				try
				{
					// Is it a file or a root/directory?
					FileType Type = FileType.NormalFolder;
					// Paths shorter than 4 characters are taken as drive roots. "C:" was already
					// extended to "C:\" by the constructor.
					if (m_strRoot.Length < 4)
						Type = FileType.Drive;

					// Create and explore
					RootNode = new TreeFileNode(m_strRoot, Type);

					FileInfoExtractor.AdvFileInfo FileInfo = new FileInfoExtractor.AdvFileInfo();
					int iIconIndex = GetFileInformation(m_strRoot, Type, ref FileInfo);

					RootNode.Text = FileInfo.DisplayName;
					RootNode.ImageIndex = iIconIndex;
					// Uses the open icon stored right after the normal one. The "A:\" drive path
					// returns the single disk icon, which has no open variant after it.
					RootNode.SelectedImageIndex = iIconIndex + 1;
					ExploreNode(RootNode);
				}
				catch
				{
					// Go to default root (My Computer)
					TheRoot = Root.MyComputer;
				}
			}

			// Setup fixed root
			if (TheRoot != Root.Custom)
			{
				if (TheRoot == Root.Desktop)
				{
					// Clears the explored flag so Documents is read again on every rebuild.
					MyDocsNode.IsExplored = false;
					ExploreNode(MyDocsNode);

					RootNode = DesktopNode;
					// ExploreNode always puts Documents and My Computer first, so indices 0 and 1
					// are kept and everything after them is the desktop's own folders, which are
					// read again below.
					if (DesktopNode.Nodes.Count > 2)
					{
						// Keep only My Documents and My Computer
						for (int i = DesktopNode.Nodes.Count - 1; i > 1; --i)
							DesktopNode.Nodes.RemoveAt(i);
					}

					// Explore specials folder
					TreeFileNode SpecialFolder = new TreeFileNode(DesktopNode.FullName, FileType.SpecialFolder);
					ExploreNode(SpecialFolder);

					// Insert special folders
					foreach (TreeNode TN in SpecialFolder.Nodes)
						DesktopNode.Nodes.Add(TN);

					DesktopNode.IsExplored = true;
				}
				else
					RootNode = MyCompNode;

				// Force re-exploring the drives
				if (MyCompNode.Nodes.Count > 0)
				{
					foreach(TreeNode TreeN in MyCompNode.Nodes)
						((TreeFileNode)TreeN).IsExplored = false;
				}
			}

			// The first selection of the root happens with events suppressed, so building the tree
			// does not navigate or raise DirectoryChanged.
			// The root shows its children, not the placeholder that My Computer starts with
			ExploreNode(RootNode);
			m_bSuppressEvents = true;
			ExpTree.Nodes.Add(RootNode);
			RootNode.Expand();
			ExpTree.SelectedNode = RootNode;
			m_bSuppressEvents = false;
		}

		// Update TreeView control
		private void UpdateTreeView(bool bForceRefresh)
		{
			if (bForceRefresh)
				SetNodes();

			if (Match(m_strCurrDir, RootNode.FullName))
			{
				// Suppression stops the selection from running ChangeDir again through
				// AfterSelect, and stops BeforeExpand from exploring.
				m_bSuppressEvents = true;
				ExpTree.CollapseAll();
				RootNode.Expand();
				ExpTree.SelectedNode = RootNode;
				m_bSuppressEvents = false;
				return;
			}
			// There is no return here. The code falls through, and GetStartNode then sees the
			// label as the selected node's path, leaves an empty remainder and selects My
			// Computer.
			if (Match(m_strCurrDir, m_strMyComputerLabel))
			{
				m_bSuppressEvents = true;
				ExpTree.CollapseAll();
				if (!MyCompNode.IsExplored)
					ExploreMyComputer();
				MyCompNode.Expand();
				ExpTree.SelectedNode = MyCompNode;
				m_bSuppressEvents = false;
			}

			if (Match(m_strCurrDir, ""))
				return;

			m_bSuppressEvents = true;

			// Break down path
			string strPath = m_strCurrDir;
			// Shortens strPath to the part below the returned node. An empty remainder means that
			// node is the target.
			TreeFileNode CurrNode = GetStartNode(ref strPath);

			if (strPath == null || strPath.Length == 0)
			{
				ExpTree.SelectedNode = CurrNode;
			}
			else
			{
				// Splits the rest of the path into one segment per level. From My Computer,
				// "C:\Data\Sub" gives "C:", "Data" and "Sub". The walk stops at the first segment
				// with no matching child and selects a node only when the last segment matches.
				string[] astrDirs = strPath.Split(new char[] { Path.DirectorySeparatorChar });
				int iNumDirs = astrDirs.Length;
				bool bFoundMatch = false;
				// Expand subtree
				for (int i = 0; i < iNumDirs; ++i)
				{
					bFoundMatch = false;
					// BeforeExpand does not explore while events are suppressed, so the node is
					// explored here before it is expanded.
					if (!CurrNode.IsExplored)
						ExploreNode(CurrNode);
					CurrNode.Expand();
					int iNumChildren = CurrNode.Nodes.Count;
					for (int j = 0; j < iNumChildren; ++j)
					{
						TreeFileNode TN = (TreeFileNode)(CurrNode.Nodes[j]);
						// A drive segment such as "C:" matches the node's DriveID, because a drive
						// node's Text is a display name. Children that do not match are collapsed,
						// so only the path to the target stays open.
						if (!(Match(TN.Text, astrDirs[i]) || Match(TN.DriveID, astrDirs[i])))
						{
							TN.Collapse();
							continue;
						}
						CurrNode = TN;
						bFoundMatch = true;
						if (i == iNumDirs - 1)
						{
							ExpTree.SelectedNode = TN;
						}
						break;
					}
					if (!bFoundMatch)
						break;
				}
			}
			m_bSuppressEvents = false;
		}

		// Get node in tree which serves as start node for path
		// NOTE: Caller must take care of the 'special' DesktopNode as origin.
		// The function returns the selected node if the path lies below it, the DesktopNode or MyDocsNode
		// if the path is below the Desktop or My Documents folder, and the MyCompNode otherwise.
		private TreeFileNode GetStartNode(ref string strPath)
		{
			if (ExpTree.SelectedNode == null || strPath == null || strPath == "")
				return RootNode;

			char[] chTrim = new char[] { Path.DirectorySeparatorChar };
			string strCompare;
			strCompare = ((TreeFileNode)ExpTree.SelectedNode).FullName;
			// Character prefix test against the selected node's path. With "C:\Data" selected,
			// "C:\Data\Sub" leaves "Sub" and the search starts from the selected node.
			if (strPath.Length >= strCompare.Length)
			{
				if (Match(strPath.Substring(0, strCompare.Length), strCompare))
				{
					strPath = strPath.Substring(strCompare.Length).Trim(chTrim);
					return ((TreeFileNode)ExpTree.SelectedNode);
				}
			}
			// Desktop and Documents nodes are only in the tree under the Desktop root, so other
			// roots go straight to My Computer.
			if (TheRoot == Root.Desktop)
			{
				strCompare = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				if (strPath.Length >= strCompare.Length)
				{
					if (Match(strPath.Substring(0, strCompare.Length), strCompare))
					{
						strPath = strPath.Substring(strCompare.Length).Trim(chTrim);
						return DesktopNode;
					}
				}
				strCompare = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (strPath.Length >= strCompare.Length)
				{
					if (Match(strPath.Substring(0, strCompare.Length), strCompare))
					{
						strPath = strPath.Substring(strCompare.Length).Trim(chTrim);
						return MyDocsNode;
					}
				}
			}
			// A path with no known prefix is walked from My Computer, with its first segment being
			// the drive ("" for the root "/", so a leading separator stays).
			strPath = strPath.TrimEnd(chTrim);
			return MyCompNode;
		}

		// Explore MyComputer node (list drives)
		private void ExploreMyComputer()
		{
			if (MyCompNode.IsExplored)
				return;

			// Marked explored before the drives are listed, so a second call returns at once.
			MyCompNode.IsExplored = true;
			MyCompNode.Nodes.Clear();
			string[] astrDrives = Environment.GetLogicalDrives();
			foreach (string strDrive in astrDrives)
			{
				TreeFileNode Drive = new TreeFileNode(strDrive, FileType.Drive);

				FileInfoExtractor.AdvFileInfo DrvFileInfo = new FileInfoExtractor.AdvFileInfo();
				int iIconIndex = GetFileInformation(strDrive, FileType.Drive, ref DrvFileInfo);

				Drive.Text = DrvFileInfo.DisplayName;
				// The drive root without its separator ("C:\" gives "C:", "/" gives ""), matched
				// against path segments in UpdateTreeView.
				Drive.DriveID = strDrive.TrimEnd(Path.DirectorySeparatorChar);
				Drive.ImageIndex = iIconIndex;
				Drive.SelectedImageIndex = iIconIndex;

				Drive.Nodes.Add(new TreeFileNode("", FileType.Dummy));
				MyCompNode.Nodes.Add(Drive);
			}
		}

		// Explore node
		private void ExploreNode(TreeFileNode TheNode)
		{
			if (TheNode.IsExplored)
				return;
			// Access-denied nodes are never read again. UpdateView resets only IsExplored, not
			// this flag.
			if (TheNode.AccessDenied)
				return;
			if (TheNode == MyCompNode)
			{
				ExploreMyComputer();
				return;
			}

			TheNode.Nodes.Clear();

			// Documents and My Computer go in before the real subfolders so they keep indices 0
			// and 1, which SetNodes relies on.
			if (TheNode == DesktopNode)
			{
				DesktopNode.Nodes.Add(MyDocsNode);
				DesktopNode.Nodes.Add(MyCompNode);
			}

			try
			{
				DirectoryInfo DI = new DirectoryInfo(TheNode.FullName);
				DirectoryInfo[] Subdirs = DI.GetDirectories();
				if (Subdirs.Length > 0)
				{
					foreach (DirectoryInfo D in Subdirs)
					{
						bool bHidden = ((D.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden);
						if (m_bShowHidden || !bHidden)
						{
							// Cloaked?
							if (IsCloaked(D.FullName))
								continue;

							TreeFileNode NewNode = new TreeFileNode(D.FullName, FileType.NormalFolder);
							NewNode.Text = D.Name;

							// Icon
							FileInfoExtractor.AdvFileInfo FileInfo = new FileInfoExtractor.AdvFileInfo();
							int iIconIndex = GetFileInformation(D.FullName, FileType.NormalFolder, ref FileInfo);
							NewNode.ImageIndex = iIconIndex;
							// The open icon sits directly after the normal one, as stored by
							// GetFileInformation.
							NewNode.SelectedImageIndex = iIconIndex + 1;

							// Insert a dummy to display the node's 'open' symbol
							try
							{
								// A placeholder child gives the node an expand sign without
								// reading deeper levels. ExploreNode clears it on the first
								// expand.
								if (D.GetDirectories().Length > 0)
								{
									TreeFileNode Dummy = new TreeFileNode("", FileType.Dummy);
									NewNode.Nodes.Add(Dummy);
								}
							}
							catch
							{
								// A subfolder that cannot be listed is flagged now, so expanding
								// it later returns at once.
								NewNode.AccessDenied = true;
							}

							// Add
							TheNode.Nodes.Add(NewNode);
						}
					}
				}
			}
			catch
			{
				TheNode.AccessDenied = true;
				TheNode.Nodes.Clear();
			}
			finally
			{
				// Set even after a failure, so a folder that cannot be read is not retried on
				// every expand.
				TheNode.IsExplored = true;
			}
		}

		/// <summary>
		/// Supports drag and drop
		/// </summary>
		private TreeFileNode GetTreeHoverSelection(DragEventArgs e)
		{
			Point P = ExpTree.PointToClient(new Point(e.X, e.Y));
			return ((TreeFileNode)(ExpTree.GetNodeAt(P.X, P.Y)));
		}

		// TreeView: BeforeExpand
		private void ExpTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Programmatic expands run with events suppressed and explore nodes themselves.
			if (!m_bSuppressEvents)
				ExploreNode((TreeFileNode)e.Node);
		}

		// TreeView: AfterSelect (i.e., when node selection changed)
		private void ExpTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeFileNode N = (TreeFileNode)(ExpTree.SelectedNode);
			if (N == null)
				return;

			// Marks the selected node with the control color and restores the previous node to the
			// window color.
			if (LastSelected != null)
				LastSelected.BackColor = System.Drawing.SystemColors.Window;
			N.BackColor = System.Drawing.SystemColors.Control;
			LastSelected = N;
			// Only user selections navigate. Programmatic ones are made with events suppressed.
			if (!m_bSuppressEvents)
				ChangeDir('t', N.FullName);
		}

		// TreeView: Click
		private void ExpTree_Click(object sender, EventArgs e)
		{
			m_cActive = 't';
		}

		// TreeView: MouseDblClick
		private void ExpTree_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TreeFileNode N = (TreeFileNode)(ExpTree.SelectedNode);
			if (N != null)
			{
				// Nodes flagged IsSpecial are not opened on a double click.
				if(!N.IsSpecial)
					ChangeDir('t', N.FullName);
			}
		}

		// TreeView: MouseUp (needed to show context menu)
		private void ExpTree_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (ExpTree.GetNodeAt(e.X, e.Y) != null)
				{
					// Select the node the user clicks on
					m_bSuppressEvents = true;
					ExpTree.SelectedNode = ExpTree.GetNodeAt(e.X, e.Y);
					m_bSuppressEvents = false;
					OnSelectionChanged();

					ShowContextMenu(false, e.X, e.Y);
				}
			}
		}

		// TreeView: begin drag operation
		private void ExpTree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				ExpTree.DoDragDrop((TreeFileNode)(ExpTree.SelectedNode), DragDropEffects.Move);
			}
		}

		// TreeView: drag enter
		private void ExpTree_DragEnter(object sender, DragEventArgs e)
		{
			ExpTree.Focus();
			DragEnterMethod(e);
		}

		// TreeView: drag over
		private void ExpTree_DragOver(object sender, DragEventArgs e)
		{
			TreeFileNode N = GetTreeHoverSelection(e);
			if (N != null)
			{
				// Hovering selects the node without navigating.
				m_bSuppressEvents = true;
				ExpTree.SelectedNode = N;
				m_bSuppressEvents = false;
			}
		}

		// TreeView: drag drop
		private void ExpTree_DragDrop(object sender, DragEventArgs e)
		{
			TreeFileNode N = GetTreeHoverSelection(e);
			string strDest = m_strCurrDir;
			if (N != null)
				strDest = N.FullName;
			DragDropMethod(strDest, e);
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Determines whether two strings match (case insensitive)
		/// </summary>
		/// <param name="str1">String 1</param>
		/// <param name="str2">String 2</param>
		/// <returns>"true" if strings match, "false" else</returns>
		public static bool Match(string str1, string str2)
		{
			// Case-insensitive comparison under the current culture. Two nulls match.
			return (0 == string.Compare(str1, str2, true));
		}

		/// <summary>
		/// Determines whether a file/dir or drive exists
		/// </summary>
		/// <param name="strPath">Path to file or directory (will also take root folders)</param>
		/// <returns>"true" if the file/dir or drive exists, "false" else</returns>
		public static bool Exists(string strPath)
		{
			// File?
			if (File.Exists(strPath))
				return true;
			// Directory?
			if (Directory.Exists(strPath))
				return true;
			// Drive?
			string[] astrDrives = Environment.GetLogicalDrives();
			// Drives are listed as "C:\", so a drive is only found with its trailing backslash.
			foreach (string strDrive in astrDrives)
			{
				if (Match(strDrive, strPath))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether given data is a valid filesystem object (i.e. files, folders - drives and special folders are not valid)
		/// </summary>
		/// <param name="Data">IDataObject to check for data</param>
		/// <returns>true if data is valid, false if invalid</returns>
		public static bool IsValidData(IDataObject Data)
		{
			if (Data == null)
				return false;

			bool bRes = true;
			// Formats are checked in a fixed order: file drop, then string[] (what CopyToClipboard
			// stores), then dragged list items, then a dragged tree node. An empty array passes as
			// valid.
			if (Data.GetDataPresent(DataFormats.FileDrop) || Data.GetDataPresent(typeof(string[])))
			{
				string[] astrFiles;
				if (Data.GetDataPresent(DataFormats.FileDrop))
					astrFiles = (string[])Data.GetData(DataFormats.FileDrop);
				else
					astrFiles = (string[])Data.GetData(typeof(string[]));

				// Just check if it's a drive, desktop or my documents folder and say true if it isn't.
				for (int i = 0; i < astrFiles.Length; ++i)
				{
					string s = astrFiles[i];
					// Any entry of 3 characters or fewer, such as "C:\", counts as a drive and
					// makes the whole data invalid. Desktop and Documents are rejected only on an
					// exact, case-sensitive match.
					if (s.Length <= 3
						|| s == Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
						|| s == Environment.GetFolderPath(Environment.SpecialFolder.Personal))
					{
						bRes = false;
						break;
					}
				}
			}
			else if (Data.GetDataPresent(typeof(ListViewFileItem[])))
			{
				object o = Data.GetData(typeof(ListViewFileItem[]));
				ListViewFileItem[] FIs = (ListViewFileItem[])o;
				foreach (ListViewFileItem FI in FIs)
				{
					if (FI.IsDrive || FI.IsSpecialFolder)
					{
						bRes = false;
						break;
					}
				}
			}
			else if (Data.GetDataPresent(typeof(TreeFileNode)))
			{
				TreeFileNode FI = (TreeFileNode)Data.GetData(typeof(TreeFileNode));
				if (FI.IsDrive || FI.IsSpecial)
					bRes = false;
			}
			else
				bRes = false;

			return bRes;
		}

		/// <summary>
		/// Returns an array of paths representing filesystem objects in Data
		/// </summary>
		/// <param name="Data">IDataObject to get data from</param>
		/// <returns>Returns the paths of all files that can be opened, else returns an empty string array</returns>
		public static string[] GetValidData(IDataObject Data)
		{
			if (!IsValidData(Data))
				return new string[0];

			string[] astrRes;

			if (Data.GetDataPresent(DataFormats.FileDrop) || Data.GetDataPresent(typeof(string[])))
			{
				if (Data.GetDataPresent(DataFormats.FileDrop))
					astrRes = (string[])Data.GetData(DataFormats.FileDrop);
				else
					astrRes = (string[])Data.GetData(typeof(string[]));
			}
			else if (Data.GetDataPresent(typeof(ListViewFileItem[])))
			{
				object o = Data.GetData(typeof(ListViewFileItem[]));
				ListViewFileItem[] Sel = (ListViewFileItem[])o;
				astrRes = new string[Sel.Length];
				int i = 0;
				foreach (ListViewFileItem L in Sel)
				{
					astrRes[i] = L.FullName;
					++i;
				}
			}
			else if (Data.GetDataPresent(typeof(TreeFileNode)))
			{
				TreeFileNode FI = (TreeFileNode)Data.GetData(typeof(TreeFileNode));
				astrRes = new string[1];
				astrRes[0] = FI.FullName;
			}
			else
				astrRes = new string[0];
			return astrRes;
		}

		#endregion

		#region Private/Protected helpers

		public enum FileType
		{
			Drive,
			SpecialFolder,
			NormalFolder,
			File,
			Dummy
		}

		/// <summary>
		/// File info
		/// </summary>
		/// <param name="strFullName">Full name of file/folder/drive</param>
		/// <param name="Type">Drive, folder or file type</param>
		/// <param name="Info">File info</param>
		/// <returns>Returns the image index</returns>
		protected int GetFileInformation(string strFullName, FileType Type, ref FileInfoExtractor.AdvFileInfo Info)
		{
			// We only save one icon per file extension,
			// i.e., one for each folder, each file type, etc.
			string strFlag = strFullName;
			switch (Type)
			{
				case FileType.Drive:
					// Returns before InfoEx is called, so only DisplayName is set on Info and the
					// fixed disk icon is used.
					if (strFullName == "A:\\")
					{
						// A: Drive is buggy, correct type name (drive letter!) and return
						Info.DisplayName = "3½-Diskette (A:)";
						return m_iDiskDriveIconIndex;
					}
					break;
				case FileType.SpecialFolder:
					// Special folders: compare with full name
					break;
				case FileType.NormalFolder:
					// All 'normal' folders have the same extension, regardless of attributes
					strFlag = "_FOLDER_";
					break;
				case FileType.File:
					// Files: get extension
					int iPoint = strFullName.LastIndexOf('.');
					// LastIndexOf gives -1 when there is no dot, so after the increment 0 means no
					// extension. For "C:\x\report.txt" the key becomes "txt".
					++iPoint;
					// Whoops, we stumbled up on a file w/o extension.
					if (iPoint == 0)
					{
						strFlag = "_FILE_";
					}
					else
					{
						string strExt = strFullName.Substring(iPoint);
						bool bFull = false;
						// These types can carry an icon per file, so they are keyed by full path
						// instead of by extension.
						string[] astrMore = new string[] { "exe", "ico", "lnk" };
						foreach (string str in astrMore)
						{
							if (0 == string.Compare(str, strExt, true))
							{
								bFull = true;
								break;
							}
						}
						if (!bFull)
						{
							strFlag = strExt;
						}
					}
					break;
			}

			// Get info (if it's a directory we could check if the last char is ':' to detect a drive, but well...)
			Info = InfoEx.GetInfo(strFullName);

			// Actually save the information
			int iRes = -1;
			// Each new key adds two images, the normal icon and then the open icon, so the
			// returned index is the normal one and index + 1 is the open one. The first key gets 6
			// and 7 after the six fixed icons, and the next key gets 8 and 9. Callers that use + 1
			// depend on this pairing.
			if (!m_dictImagesIndices.ContainsKey(strFlag))
			{
				iRes = m_ImageList.Images.Count;
				m_dictImagesIndices.Add(strFlag, iRes);
				m_ImageList.Images.Add(Info.IconNormal);
				m_ImageList.Images.Add(Info.IconOpen);
			}
			else
				iRes = m_dictImagesIndices[strFlag];

			return iRes;
		}

		/// <summary>
		/// Hides given directories
		/// </summary>
		/// <param name="astrDirs"></param>
		public void Cloak(string[] astrDirs)
		{
			if (astrDirs.Length > 0)
			{
				List<string> Dirs = new List<string>();
				foreach (string strDir in astrDirs)
				{
					// Don't add nonexistent dirs
					if (!Directory.Exists(strDir))
						continue;
					// Don't add root
					if (Match(m_strRoot, strDir))
						continue;

					Dirs.Add(strDir);
				}
				// Replaces the previous list entirely and rebuilds the tree. An empty array keeps
				// the old list.
				m_astrCloakedDirs = Dirs.ToArray();
				UpdateTreeView(true);
			}
		}

		/// <summary>
		/// Reveals all cloaked directories
		/// </summary>
		public void Uncloak()
		{
			m_astrCloakedDirs = new string[0];
			UpdateTreeView(true);
		}

		/// <summary>
		/// Checks if a path is a cloaked one
		/// </summary>
		/// <param name="strDir">Absolute path</param>
		/// <returns>Returns true if path is cloaked, false if it isn't</returns>
		private bool IsCloaked(string strDir)
		{
			if (m_astrCloakedDirs.Length == 0)
				return false;

			bool bCloaked = false;
			foreach (string str in m_astrCloakedDirs)
			{
				// Only an exact, case-insensitive path match hides an entry. A folder below a
				// cloaked one is not cloaked itself.
				if (Match(str, strDir))
				{
					bCloaked = true;
					break;
				}
			}
			return bCloaked;
		}

		/// <summary>
		/// Attempts to find the local folder name
		/// </summary>
		private void GetFolderName(Environment.SpecialFolder Fldr, ref string strLabel)
		{
			try
			{
				if (Directory.Exists(Environment.GetFolderPath(Fldr)))
				{
					DirectoryInfo DI = new DirectoryInfo(Environment.GetFolderPath(Fldr));
					strLabel = DI.Name;
				}
			}
			catch
			{
			}
		}

		// Private method for directory change
		private void ChangeDir(char cOrigin, string strPath)
		{
			// Origin 't' means the tree already shows the path, so only the list is refreshed.
			// Origin 'l' walks the existing tree to the path. Origin 'e' (public ChangeDir)
			// rebuilds all nodes first. The path test here is case-sensitive, unlike Match, so a
			// different casing counts as a change.
			if (m_strCurrDir != strPath)
			{
				m_strCurrDir = strPath;
				if (cOrigin != 't')
					UpdateTreeView(cOrigin == 'e');
				UpdateListView();
				OnSelectionChanged();
				OnDirectoryChanged();
			}
		}

		// Status of the current directory (error)
		private void SetStatus(bool bError)
		{
			DirStatus = new CStatus(true);
		}

		// Status for drives
		private void SetStatus(int iDrives, bool bSelected)
		{
			CStatus NewStatus = new CStatus(iDrives, bSelected);
			if (bSelected)
				SelStatus = NewStatus;
			else
				DirStatus = NewStatus;
		}

		// Status for folders and files
		private void SetStatus(int iFolders, int iFiles, long lSize, bool bSelected)
		{
			CStatus NewStatus = new CStatus(iFolders, iFiles, lSize, bSelected);
			if (bSelected)
				SelStatus = NewStatus;
			else
				DirStatus = NewStatus;
		}

		#endregion

		#region Public methods

		#region Constructors

		// Constructor
		public FileBrowserControl(TreeView tv, ListView lv) : this(tv, lv, Root.Desktop, String.Empty, false, false, false) { }
		public FileBrowserControl(TreeView tv, ListView lv, Root RootFolder, string strRoot) : this(tv, lv, RootFolder, strRoot, false, false, false) { }
		public FileBrowserControl(TreeView tv, ListView lv, bool bShowOfflineFlag, bool bShowHidden, bool bAllowDrop) : this(tv, lv, Root.Desktop, String.Empty, bShowOfflineFlag, bShowHidden, bAllowDrop) { }
		public FileBrowserControl(TreeView tv, ListView lv, Root RootFolder, string strRoot, bool bShowOfflineFlag, bool bShowHidden, bool bAllowDrop)
		{
			// Store controls
			ExpTree = tv;
			ExpList = lv;

			// Append '\' to strRoot if missing
			if (strRoot.Length > 0)
			{
				// "C:" becomes "C:\" so it matches the drive root form used elsewhere.
				if (strRoot[strRoot.Length - 1] == ':')
					strRoot += '\\';
			}

			// Initialize members
			TheRoot = RootFolder;
			m_strRoot = strRoot;
			m_bShowOfflineFlag = bShowOfflineFlag;
			m_bShowHidden = bShowHidden;
			m_bAllowDrop = bAllowDrop;
			m_cActive = 't'; // start in TreeView
			m_astrCloakedDirs = new string[0];

			// Initialize file info extractor
			InfoEx = new FileInfoExtractor();

			// Attempt to find localized folder names...
			GetFolderName(Environment.SpecialFolder.MyComputer, ref m_strMyComputerLabel);
			// Uses the folder's own name in place of the built-in label when the folder exists,
			// and keeps the label on any error.
			GetFolderName(Environment.SpecialFolder.Personal, ref m_strMyDocumentsLabel);
			GetFolderName(Environment.SpecialFolder.Desktop, ref m_strDesktopLabel);

			// Initialize image list
			m_ImageList = new ImageList();
			m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
			m_ImageList.TransparentColor = Color.FromArgb(255, 0, 255);
			m_ImageList.ImageSize = new Size(16, 16);
			// The image list is new and empty, so these fixed icons take indices 0 to 5 in this
			// order. Per-type icons follow from 6 onward.
			m_iDesktopIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.DesktopIcon);
			m_iMyDocsIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.MyDocsIcon);
			m_iMyCompIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.MyCompIcon);
			m_iArrowUpIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.ArrowUp);
			m_iArrowDownIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.ArrowDown);
			m_iDiskDriveIconIndex = m_ImageList.Images.Count;
			m_ImageList.Images.Add(IncludedIcons.DiskDrive);
			m_dictImagesIndices = new Dictionary<string, int>();

			// Initialize controls
			SetupListView();
			SetupTreeView();
			SetupContextMenu();
		}

		#endregion

		/// <summary>
		/// Changes the current directory
		/// </summary>
		/// <param name="strPath">Path of an existing directory</param>
		public void ChangeDir(string strPath)
		{
			if (!Directory.Exists(strPath))
				throw new DirectoryNotFoundException();
			ChangeDir('e', strPath);
		}

		/// <summary>
		/// Refreshes the selected node and the list of the current directory
		/// </summary>
		public void UpdateView()
		{
			try
			{
				TreeFileNode Node = ExpTree.SelectedNode as TreeFileNode;
				if (Node != null)
				{
					// A selected folder that no longer exists is removed, and its parent becomes
					// the current directory. Any error is ignored.
					if (!Directory.Exists(Node.FullName))
					{
						// Directory was removed: go to parent
						TreeFileNode Parent = Node.Parent as TreeFileNode;
						ExpTree.SelectedNode = Parent;
						Parent.Nodes.Remove(Node);
						ChangeDir('t', Parent.FullName);
					}
					else
					{
						// Resetting the flag makes ExploreNode read the folder again.
						Node.IsExplored = false;
						ExploreNode(Node);
						UpdateListView();
					}
				}
			}
			catch
			{
			}
		}

		#region Extended Control stuff

		/// <summary>
		/// Selection changed event
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Directory changed event
		/// </summary>
		public event EventHandler DirectoryChanged;

		/// <summary>
		/// Status changed event
		/// </summary>
		public event EventHandler StatusChanged;

		/// <summary>
		/// Drag&Drop event
		/// </summary>
		public event EventHandler DragDrop;

		/// <summary>
		/// Shows or hides network offline folders
		/// </summary>
		public bool OfflineFlag
		{
			get { return m_bShowOfflineFlag; }
			set { m_bShowOfflineFlag = value; UpdateListView(); }
		}

		/// <summary>
		/// Shows or hides hidden files
		/// </summary>
		public bool ShowHidden
		{
			get { return m_bShowHidden; }
			// A full rebuild is needed because hidden folders change which tree nodes exist.
			set { m_bShowHidden = value; UpdateTreeView(true); UpdateListView(); }
		}

		/// <summary>
		/// Sets 'drop enabled' flag (if Drag&Drop shall be supported)
		/// </summary>
		/// <remarks>Drag&Drop is only enabled for files and folders. Special folders (as desktop, my computer) cannot recieve drops</remarks>
		public bool AllowDrop
		{
			get { return m_bAllowDrop; }
			set
			{
				m_bAllowDrop = value;
				ExpList.AllowDrop = m_bAllowDrop;
				ExpTree.AllowDrop = m_bAllowDrop;
			}
		}

		/// <summary>
		/// Returns an array of selected items (drives, files, folders, special folders,)
		/// </summary>
		public string[] Selection { get { return GetSelection(); } }

		/// <summary>
		/// Returns reference to current directory
		/// </summary>
		public string CurrDir { get { return m_strCurrDir; } }

		/// <summary>
		/// Represents status of browser for current directory or selected items (depending on whether ListView.SelctedItems.Count > 0)
		/// </summary>
		public CStatus Status { get { return GetStatus(); } }

		/// <summary>
		/// Class to store status information
		/// </summary>
		/// <remarks>Don't instantiate this class! Just use the .Status property.</remarks>
		public class CStatus
		{
			private int m_iDrives;
			private int m_iFolders;
			private int m_iFiles;
			private long m_lSize;
			private bool m_bSelected;
			private bool m_bError;

			public CStatus() { Setup(0, 0, 0, 0, false, false); }
			/// <summary>
			/// An error status reports zero for every count and size.
			/// </summary>
			public CStatus(bool bError) { Setup(0, 0, 0, 0, false, true); }
			public CStatus(int iDrives, bool bSelected) { Setup(iDrives, 0, 0, 0, bSelected, false); }
			public CStatus(int iFolders, int iFiles, long lSize, bool bSelected) { Setup(0, iFolders, iFiles, lSize, bSelected, false); }
			public void Setup(int iDrives, int iFolders, int iFiles, long lSize, bool bSelected, bool bError)
			{
				m_iDrives = iDrives;
				m_iFolders = iFolders;
				m_iFiles = iFiles;
				m_lSize = lSize;
				m_bSelected = bSelected;
				m_bError = bError;
			}

			/// <summary>
			/// Returns the number of drives in current directory
			/// </summary>
			public int Drives { get { return m_iDrives; } }
			/// <summary>
			/// Returns the number of folders in current directory
			/// </summary>
			public int Folders { get { return m_iFolders; } }
			/// <summary>
			/// Returns the number of files in current directory
			/// </summary>
			public int Files { get { return m_iFiles; } }
			/// <summary>
			/// Returns the size of files in current directory
			/// </summary>
			public long Size { get { return m_lSize; } }
			/// <summary>
			/// Returns whether the number of drives/folders/files and size are based on the current selection
			/// </summary>
			public bool Selected { get { return m_bSelected; } }
			/// <summary>
			/// Returns whether the contained data is valid (error means an internal error occured)
			/// </summary>
			public bool Error { get { return m_bError; } }
		}

		/// <summary>
		/// Returns the path the items were dropped to
		/// </summary>
		public string DragDropDest { get { return m_strDnDDestination; } }

		/// <summary>
		/// Returns the paths of the items dropped
		/// </summary>
		public string[] DragDropItems { get { return m_astrDnDItems; } }

		/// <summary>
		/// Returns the root directory
		/// </summary>
		/// <remarks>If RootType is custom, this is the constructor's strRoot parameter.</remarks>
		public string RootPath { get { return m_strRoot; } }

		/// <summary>
		/// Root folders
		/// </summary>
		public enum Root
		{
			Desktop,
			MyComputer,
			Custom
		}

		public enum ContextMenuActions
		{
			Open,
			ExpandCollapse,
			Cut,
			Copy,
			Paste,
			Rename,
			Delete,
			NewFolder
		}

		#endregion

		#endregion

		#region Protected methods

		/// <summary>
		/// Returns the status based upon currently selected items
		/// </summary>
		private CStatus GetStatus()
		{
			// Gives selection figures while any list item is selected, and directory figures
			// otherwise.
			if (HasSelection())
				return SelStatus;
			else
				return DirStatus;
		}

		#region Selection methods

		/// <summary>
		/// Determines whether the current selection is not empty
		/// </summary>
		private bool HasSelection()
		{
			return (ExpList.SelectedItems.Count > 0);
		}

		/// <summary>
		/// Returns filenames of all selected files in the active control
		/// </summary>
		private string[] GetSelection()
		{
			// When the tree was clicked last, the selection is the tree node alone, whatever is
			// selected in the list.
			if (m_cActive == 't' && ExpTree.SelectedNode != null)
			{
				string[] Res = new string[1];
				Res[0] = ((TreeFileNode)(ExpTree.SelectedNode)).FullName;
				return Res;
			}

			int N = ExpList.SelectedItems.Count;
			if (N == 0)
				return new string[0];

			string[] astrSelection = new string[N];
			int iIndex = 0;
			foreach (ListViewItem L in ExpList.SelectedItems)
			{
				astrSelection[iIndex] = ((ListViewFileItem)L).FullName;
				++iIndex;
			}
			return astrSelection;
		}

		#endregion

		#region Icons manipulation

		private void DrawOffline(Image icon)
		{
			Bitmap MarkerImage = IncludedIcons.OfflineFlag;
			// Black in the marker becomes transparent, so only the flag is drawn over the top-left
			// of the icon.
			MarkerImage.MakeTransparent(Color.Black);
			Graphics DI = Graphics.FromImage(icon);
			DI.DrawImage(MarkerImage, 0, 0);
			DI.Dispose();
			MarkerImage.Dispose();
		}

		private void DrawHidden(Image icon)
		{
			Bitmap iconBmp = new Bitmap(icon);
			Graphics g = Graphics.FromImage(icon);
			g.FillRectangle(Brushes.White, 0, 0, 16, 16);
			// Row 4 halves the alpha, so the icon is redrawn at half strength over white. The copy
			// made above is the source, because the icon itself is overwritten.
			ColorMatrix colorMatrix = new ColorMatrix(new float[][] {
		        new float[] {1, 0, 0, 0, 0},
		        new float[] {0, 1, 0, 0, 0},
		        new float[] {0, 0, 1, 0, 0},
		        new float[] {0, 0, 0, 0.5f, 0},
		        new float[] {0, 0, 0, 0, 1}
		    });
			ImageAttributes attrs = new ImageAttributes();
			attrs.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);
			g.DrawImage(iconBmp, new Rectangle(0, 0, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel, attrs);
			g.Dispose();
			iconBmp.Dispose();
		}

		#endregion

		#region Drag & Drop helper methods

		private void DragEnterMethod(DragEventArgs e)
		{
			if (IsValidData(e.Data))
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		private void DragDropMethod(string strDest, DragEventArgs e)
		{
			string[] astrData = GetValidData(e.Data);

			// An empty array means invalid or empty data, and no drop event is raised for it.
			if (astrData.Length > 0) // i.e. valid data?
			{
				m_strDnDDestination = strDest;
				m_astrDnDItems = astrData;
				OnDragDrop();
			}
		}

		#endregion

		#region OnEvents

		protected virtual void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		protected virtual void OnDirectoryChanged()
		{
			if (DirectoryChanged != null)
				DirectoryChanged(this, EventArgs.Empty);
		}

		protected virtual void OnStatusChanged()
		{
			if (StatusChanged != null)
				StatusChanged(this, EventArgs.Empty);
		}

		protected virtual void OnDragDrop()
		{
			if (DragDrop != null)
				DragDrop(this, EventArgs.Empty);
		}

		protected virtual void OnContextMenuClicked(ContextMenuEventArgs e)
		{
			if (ContextMenuClicked != null)
				ContextMenuClicked(this, e);
		}

		#endregion

		#endregion
	}
}
