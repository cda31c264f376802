/*
 * Puts a FileBrowserControl on a folder tree and a file list, turns its status into one line of
 * text and carries out three of its context menu actions on the file system, refreshing the view
 * afterwards. Every directory change rebuilds a one-row owner-drawn list whose second cell is
 * painted as a progress bar of the drive's used space. Exceptions from the start folder and from
 * the menu actions end up as text in the status label instead of leaving the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;

namespace FileBrowserExample
{
	/// <summary>
	/// A FileBrowserControl on a tree and a list, rooted at My Computer and opened on a folder; its
	/// context menu's rename, delete and new folder are done here. Below, the used space of the
	/// current folder's drive in a ListViewSubItemProgressBar cell.
	/// </summary>
	public class FileBrowserForm : Form
	{
		private SplitContainer m_splitBrowser;
		private de.Bravavex.MELTEFEN.Controls.TreeView m_tvFolders;
		private de.Bravavex.MELTEFEN.Controls.ListView m_lvFiles;
		private System.Windows.Forms.ListView m_lvDrive;
		private StatusStrip m_stsStatus;
		private ToolStripStatusLabel m_lblStatus;
		private FileBrowserControl m_Browser;

		public FileBrowserForm(string strFolder)
		{
			InitializeComponent();
			// The handlers are attached before the first ChangeDir, so any events it raises
			// already reach them.
			m_Browser = new FileBrowserControl(m_tvFolders, m_lvFiles, FileBrowserControl.Root.MyComputer, string.Empty);
			m_Browser.StatusChanged += new EventHandler(m_Browser_StatusChanged);
			m_Browser.DirectoryChanged += new EventHandler(m_Browser_DirectoryChanged);
			m_Browser.ContextMenuClicked += new FileBrowserControl.ContextMenuHandler(m_Browser_ContextMenuClicked);
			try
			{
				// GetFullPath resolves a relative argument against the process's current directory
				// and throws on a malformed path.
				m_Browser.ChangeDir(Path.GetFullPath(strFolder));
			}
			catch (Exception ex)
			{
				m_lblStatus.Text = strFolder + ": " + ex.Message;
			}
		}

		private void m_Browser_StatusChanged(object sender, EventArgs e)
		{
			FileBrowserControl.CStatus Status = m_Browser.Status;
			// An error wins over the counts, and a nonzero drive count is shown alone; only
			// otherwise come folders, files and the byte size, which N0 groups with thousands
			// separators.
			if (Status.Error)
				m_lblStatus.Text = m_Browser.CurrDir + " cannot be read";
			else if (Status.Drives > 0)
				m_lblStatus.Text = Status.Drives + " drive(s)";
			else
				m_lblStatus.Text = string.Format("{0} folder(s), {1} file(s), {2:N0} bytes", Status.Folders, Status.Files, Status.Size);
		}

		// The drive row: used space in percent, drawn as a progress cell
		private void m_Browser_DirectoryChanged(object sender, EventArgs e)
		{
			// Cleared first, so a current path that is no existing directory leaves the row empty
			// instead of showing the previous drive.
			m_lvDrive.Items.Clear();
			if (!Directory.Exists(m_Browser.CurrDir))
				return;
			DriveInfo Drive = new DriveInfo(Path.GetPathRoot(m_Browser.CurrDir));
			long lUsed = Drive.TotalSize - Drive.TotalFreeSpace;
			// The product is a double, so it cannot overflow a long, and Max avoids dividing by a
			// zero size; for example 200 GB total and 50 GB free give 150 GB used and 75 percent.
			int iPercent = (int)Math.Round(100.0 * lUsed / Math.Max(Drive.TotalSize, 1));
			m_lvDrive.Items.Add(new ListViewItem(new string[] { Drive.Name, iPercent.ToString() }));
		}

		private void m_lvDrive_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// Only the Used column gets the progress bar, labelled with the stored number and a
			// percent sign; the Drive column is drawn by default.
			if (e.ColumnIndex == 1)
				new ListViewSubItemProgressBar(e, Color.FromArgb(0, 163, 211), e.SubItem.Text + " %");
			else
				e.DrawDefault = true;
		}

		// Open and expand are done by the control itself; cut, copy and paste are left to the host
		// and not part of this example.
		private void m_Browser_ContextMenuClicked(object sender, FileBrowserControl.ContextMenuEventArgs e)
		{
			try
			{
				if (e.Action == FileBrowserControl.ContextMenuActions.Rename)
					Rename(GetTarget(e.OverList));
				else if (e.Action == FileBrowserControl.ContextMenuActions.Delete)
					Delete(GetTarget(e.OverList));
				else if (e.Action == FileBrowserControl.ContextMenuActions.NewFolder)
					Directory.CreateDirectory(GetNewFolderName());
				else
					return;
				// Reached only when one of the three actions finished without throwing.
				m_Browser.UpdateView();
			}
			catch (Exception ex)
			{
				m_lblStatus.Text = ex.Message;
			}
		}

		// The first selected list item, or the tree's node when the menu was opened over the tree
		private string GetTarget(bool bOverList)
		{
			// With nothing selected the index or the cast throws, and the caller shows that
			// message.
			if (bOverList)
				return ((ListViewFileItem)m_lvFiles.SelectedItems[0]).FullName;
			return ((TreeFileNode)m_tvFolders.SelectedNode).FullName;
		}

		private void Rename(string strPath)
		{
			string strOldName = Path.GetFileName(strPath);
			string strNewName = new Inputbox("Rename", "New name of " + strOldName + ":", strOldName).Inputtext;
			// An empty answer or the unchanged name leaves the entry as it is.
			if (strNewName.Length == 0 || strNewName == strOldName)
				return;
			// The new name is joined to the old parent folder, so the entry only ever changes its
			// name and never its folder.
			string strNewPath = Path.Combine(Path.GetDirectoryName(strPath), strNewName);
			if (Directory.Exists(strPath))
				Directory.Move(strPath, strNewPath);
			else
				File.Move(strPath, strNewPath);
		}

		private void Delete(string strPath)
		{
			if (MessageBox.Show(this, "Delete " + strPath + "?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// The true argument deletes the folder together with everything inside it.
			if (Directory.Exists(strPath))
				Directory.Delete(strPath, true);
			else
				File.Delete(strPath);
		}

		// "New Folder", or "New Folder (2)", ... when that exists
		private string GetNewFolderName()
		{
			string strPath = Path.Combine(m_Browser.CurrDir, "New Folder");
			// A file of that name also blocks CreateDirectory, so files are checked too; with New
			// Folder and New Folder (2) taken, the loop tries (2), then (3), and returns New
			// Folder (3).
			for (int i = 2; Directory.Exists(strPath) || File.Exists(strPath); ++i)
				strPath = Path.Combine(m_Browser.CurrDir, "New Folder (" + i + ")");
			return strPath;
		}

		/// <summary>
		/// WinForms docks the controls that were added last first, so the status strip and then the
		/// drive list claim the bottom before the split container fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			m_splitBrowser = new SplitContainer();
			m_tvFolders = new de.Bravavex.MELTEFEN.Controls.TreeView();
			m_lvFiles = new de.Bravavex.MELTEFEN.Controls.ListView();
			m_lvDrive = new System.Windows.Forms.ListView();
			m_stsStatus = new StatusStrip();
			m_lblStatus = new ToolStripStatusLabel();
			this.SuspendLayout();

			m_tvFolders.Dock = DockStyle.Fill;
			m_lvFiles.Dock = DockStyle.Fill;
			m_splitBrowser.Dock = DockStyle.Fill;
			m_splitBrowser.Panel1.Controls.Add(m_tvFolders);
			m_splitBrowser.Panel2.Controls.Add(m_lvFiles);

			m_lvDrive.Dock = DockStyle.Bottom;
			m_lvDrive.Height = 48;
			m_lvDrive.View = View.Details;
			m_lvDrive.OwnerDraw = true;
			m_lvDrive.Columns.Add("Drive", 120);
			m_lvDrive.Columns.Add("Used", 240);
			m_lvDrive.DrawColumnHeader += delegate(object sender, DrawListViewColumnHeaderEventArgs e) { e.DrawDefault = true; };
			m_lvDrive.DrawSubItem += new DrawListViewSubItemEventHandler(m_lvDrive_DrawSubItem);

			m_stsStatus.Items.Add(m_lblStatus);

			this.ClientSize = new Size(760, 480);
			this.Controls.Add(m_splitBrowser);
			this.Controls.Add(m_lvDrive);
			this.Controls.Add(m_stsStatus);
			this.Text = "FileBrowserControl example";
			this.ResumeLayout(false);
			this.PerformLayout();
			m_splitBrowser.FixedPanel = FixedPanel.Panel1;
			m_splitBrowser.SplitterDistance = 240;
		}
	}
}
