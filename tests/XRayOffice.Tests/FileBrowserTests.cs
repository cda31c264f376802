/*
 * Drives the example file browser form against a temporary folder that each test builds fresh,
 * checking the tree, the file list, sorting, the context menu actions and the drive list's
 * progress cell. The constructor creates the folder and shows a new form, and Dispose removes
 * both, so tests share no files or forms. Controls are found by walking the control tree, and
 * protected handlers and private fields are reached through reflection. Modal dialogs are answered
 * by a timer that polls the open forms, so each answer must be scheduled before the click that
 * opens its dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;
using FileBrowserExample;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>Shown forms and their modal dialogs run alone, after the other tests.</summary>
    [CollectionDefinition("FileBrowser", DisableParallelization = true)]
    public class FileBrowserCollection
    {
    }

    /// <summary>
    /// 010's FileBrowserControl and ListViewSubItemProgressBar in the example form, on a temporary
    /// folder: sub/deep/, sub/inner.txt, a.dat (3000 bytes), b.txt (10 bytes), c.log (1 byte).
    /// Clicks are raised through the controls' own On... methods; dialogs are answered from a timer.
    /// </summary>
    [Collection("FileBrowser")]
    public class FileBrowserTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test a folder of its own, so no other test's files
        /// can appear in a listing.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "xrayoffice-files-" + Guid.NewGuid().ToString("N"));
        private readonly FileBrowserForm _form;
        private readonly de.Bravavex.MELTEFEN.Controls.TreeView _tree;
        private readonly de.Bravavex.MELTEFEN.Controls.ListView _list;

        public FileBrowserTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "sub", "deep"));
            File.WriteAllText(Path.Combine(_folder, "sub", "inner.txt"), "x");
            File.WriteAllBytes(Path.Combine(_folder, "a.dat"), new byte[3000]);
            File.WriteAllBytes(Path.Combine(_folder, "b.txt"), new byte[10]);
            File.WriteAllBytes(Path.Combine(_folder, "c.log"), new byte[1]);
            // The form is built only after the files exist, so its first listing sees them all;
            // Show creates the window handles that the drawing and event checks below need.
            _form = new FileBrowserForm(_folder);
            _form.Show();
            // Find matches exact types, so these return the custom tree and list, while a lookup
            // for the WinForms ListView type, as in the progress test, returns a different
            // control.
            _tree = Find<de.Bravavex.MELTEFEN.Controls.TreeView>(_form);
            _list = Find<de.Bravavex.MELTEFEN.Controls.ListView>(_form);
        }

        public void Dispose()
        {
            _form.Dispose();
            // Delete with true removes the folder recursively, including files and folders that
            // the tests renamed or created.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Depth-first search: each child is tested by exact type, so a subclass does not match,
        /// and then its own children are searched; the first match in Controls order wins, and null
        /// means nothing matched.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c.GetType() == typeof(T) ? (T)c : Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Raise(Control control, string strMethod, EventArgs e)
        {
            // The method is looked up by name and by the runtime type of e, so the args must be
            // exactly the type the On... overload declares; a wrong name leaves GetMethod with
            // null and ends in a NullReferenceException.
            control.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        private static object Field(object o, string strName)
        {
            // Reads a non-public instance field by name from the object's runtime type; a wrong
            // name ends in a NullReferenceException.
            return o.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private string[] Names()
        {
            // Item texts in display order, which is what the ordering assertions compare.
            return _list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private string Status()
        {
            return Find<StatusStrip>(_form).Items[0].Text;
        }

        private void Select(string strName)
        {
            // Every item is assigned, so any earlier selection is cleared; a name that matches
            // nothing, or null, leaves no item selected.
            foreach (ListViewItem item in _list.Items)
                item.Selected = item.Text == strName;
        }

        /// <summary>Right click on the list, then a click on the menu entry named strEntry.</summary>
        private void ClickMenu(string strEntry)
        {
            // The right mouse-up is raised first so the browser prepares its context menu, which
            // is then read from the browser's private field instead of being clicked on screen.
            Raise(_list, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ContextMenuStrip menu = (ContextMenuStrip)Field(Field(_form, "m_Browser"), "ContextMenu");
            // Single throws when no entry, or more than one entry, carries the text, so a renamed
            // entry fails here.
            ToolStripItem entry = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == strEntry);
            menu.Close();
            entry.PerformClick();
        }

        /// <summary>Lets answer handle the next modal dialog that opens over the form on its thread
        /// (the other tests' panels stay open).</summary>
        private void AnswerDialog(Action<Form> answer)
        {
            // This is the WinForms timer, so Tick runs on this thread while a modal dialog's
            // message loop is spinning; it polls every 50 ms until the dialog is visible.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The filter leaves out the form under test, hidden and non-modal forms, and forms
                // that belong to another thread.
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != _form && f.Modal && f.Visible && !f.InvokeRequired);
                if (dialog == null)
                    return;
                // The timer is disposed before answer runs, so each call handles exactly one
                // dialog.
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        private void AnswerInputbox(string strText)
        {
            AnswerDialog(dialog =>
            {
                Find<System.Windows.Forms.TextBox>(dialog).Text = strText;
                // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK
                // to the code that opened it.
                dialog.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void OpensOnTheFolderWithTheTreeWalkedFromTheRoot()
        {
            Assert.Equal(_folder, ((TreeFileNode)_tree.SelectedNode).FullName);
            // Folders are listed first, then files in name order.
            Assert.Equal(new[] { "sub", "a.dat", "b.txt", "c.log" }, Names());

            // The first child of the first top node is the root, and it is expanded because the
            // tree was opened from the root down to the folder.
            TreeFileNode root = (TreeFileNode)_tree.Nodes[0].Nodes[0];
            Assert.Equal("/", root.FullName);
            Assert.True(root.IsExpanded);
        }

        [Fact]
        public void AFolderThatDoesNotExistIsReported()
        {
            string strMissing = Path.Combine(_folder, "missing");
            using (FileBrowserForm form = new FileBrowserForm(strMissing))
            {
                // The form is never shown; the status text is the path, a colon, then the error,
                // and the tree still holds the root.
                Assert.StartsWith(strMissing + ": ", Find<StatusStrip>(form).Items[0].Text);
                Assert.Equal("/", ((TreeFileNode)Find<de.Bravavex.MELTEFEN.Controls.TreeView>(form).Nodes[0].Nodes[0]).FullName);
            }
        }

        [Fact]
        public void ExpandingAFolderInTheTreeListsItsSubfolders()
        {
            _tree.SelectedNode.Expand();
            // Only folders become tree nodes, so sub is the single child and Single fails if files
            // appear among them.
            TreeNode sub = _tree.SelectedNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("sub", sub.Text);
            sub.Expand();
            TreeFileNode deep = (TreeFileNode)sub.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(Path.Combine(_folder, "sub", "deep"), deep.FullName);

            // Selecting a tree node refills the list with that folder's contents.
            _tree.SelectedNode = sub;
            Assert.Equal(new[] { "deep", "inner.txt" }, Names());
        }

        [Fact]
        public void ListsFilesWithSizeAndType()
        {
            ListViewItem a = _list.Items.Cast<ListViewItem>().Single(i => i.Text == "a.dat");
            // a.dat's 3000 bytes are shown as 3 KB, and its type is shown as DAT File.
            Assert.Equal("3 KB", a.SubItems[1].Text);
            Assert.Equal("DAT File", a.SubItems[2].Text);
            ListViewItem sub = _list.Items[0];
            Assert.Equal(new[] { "sub", "", "Folder" }, new[] { sub.Text, sub.SubItems[1].Text, sub.SubItems[2].Text });
            // 3000 + 10 + 1 = 3011 bytes in total; N0 formats that number with the current
            // culture's group separator.
            Assert.Equal(string.Format("1 folder(s), 3 file(s), {0:N0} bytes", 3011), Status());
        }

        [Fact]
        public void AColumnClickSortsBySizeAndASecondReverses()
        {
            // Column 1 is size, and the first click sorts the files ascending, 1, 10, 3000 bytes;
            // in both directions the folder stays on top.
            Raise(_list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "sub", "c.log", "b.txt", "a.dat" }, Names());
            Raise(_list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "sub", "a.dat", "b.txt", "c.log" }, Names());
            // After sorting by size, the name column shows no sort image.
            Assert.Equal(-1, _list.Columns[0].ImageIndex);
        }

        [Fact]
        public void OpenInTheMenuGoesIntoTheFolder()
        {
            Select("sub");
            ClickMenu("Open");
            Assert.Equal(Path.Combine(_folder, "sub"), ((TreeFileNode)_tree.SelectedNode).FullName);
            Assert.Equal(new[] { "deep", "inner.txt" }, Names());
        }

        [Fact]
        public void RenameInTheMenuRenamesAndReportsAnExistingName()
        {
            // The answer is scheduled before the click, because ClickMenu blocks in the modal
            // input box until the timer fills it in.
            Select("b.txt");
            AnswerInputbox("renamed.txt");
            ClickMenu("Rename");
            Assert.True(File.Exists(Path.Combine(_folder, "renamed.txt")));
            // The list is reloaded in name order, so renamed.txt now comes after c.log.
            Assert.Equal(new[] { "sub", "a.dat", "c.log", "renamed.txt" }, Names());

            Select("c.log");
            // Renaming to a name that already exists leaves c.log as it was, still 1 byte long,
            // and only reports the clash in the status line.
            AnswerInputbox("a.dat");
            ClickMenu("Rename");
            Assert.True(File.Exists(Path.Combine(_folder, "c.log")));
            Assert.Equal(1, new FileInfo(Path.Combine(_folder, "c.log")).Length);
            Assert.Contains("exists", Status());
        }

        [Fact]
        public void DeleteInTheMenuDeletesAfterTheQuestion()
        {
            Select("c.log");
            // Yes answers the modal question that the Delete entry asks before it deletes.
            AnswerDialog(dialog => dialog.DialogResult = DialogResult.Yes);
            ClickMenu("Delete");
            Assert.False(File.Exists(Path.Combine(_folder, "c.log")));
            Assert.Equal(new[] { "sub", "a.dat", "b.txt" }, Names());
        }

        [Fact]
        public void NewFolderInTheMenuMakesNumberedFolders()
        {
            // With nothing selected, the menu acts on the current folder; the second click finds
            // New Folder taken and creates New Folder (2).
            Select(null);
            ClickMenu("New Folder");
            ClickMenu("New Folder");
            Assert.True(Directory.Exists(Path.Combine(_folder, "New Folder (2)")));
            Assert.Equal(new[] { "New Folder", "New Folder (2)", "sub", "a.dat", "b.txt", "c.log" }, Names());
        }

        [Fact]
        public void TheProgressCellFillsItsValue()
        {
            // The WinForms ListView found here is the form's drive list, not the custom file list;
            // its column 1 is drawn as a progress bar.
            System.Windows.Forms.ListView drive = Find<System.Windows.Forms.ListView>(_form);
            ListViewItem item = drive.Items[0];
            // 40 percent: a point at 30 % of the cell's width lies inside the bar, and one at 60 %
            // lies past it and keeps the bitmap's white.
            item.SubItems[1].Text = "40";
            Rectangle cell = item.SubItems[1].Bounds;
            using (Bitmap bmp = new Bitmap(cell.Right + 10, cell.Bottom + 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The cell is drawn into the test's own bitmap, so its pixels can be read back
                // without the screen.
                Raise(drive, "OnDrawSubItem", new DrawListViewSubItemEventArgs(g, cell, item, item.SubItems[1], 0, 1, drive.Columns[1], 0));
                Color inBar = bmp.GetPixel(cell.X + cell.Width * 30 / 100, cell.Y + cell.Height / 2);
                Color pastBar = bmp.GetPixel(cell.X + cell.Width * 60 / 100, cell.Y + cell.Height / 2);
                Assert.True(inBar.B > 150 && inBar.R < 80, inBar.ToString());
                Assert.Equal(Color.White.ToArgb(), pastBar.ToArgb());
            }

            // Drawn on the screen, the cell does not make the list paint it again and again
            int iDraws = 0;
            // The handler is attached after the direct draw, so only paints on the screen are
            // counted.
            drive.DrawSubItem += delegate { ++iDraws; };
            drive.Invalidate();
            AnswerDialog(dialog => dialog.Close());
            // An empty modal form runs a message loop in which the invalidated list can paint; the
            // timer closes it about 50 ms later.
            using (Form wait = new Form())
                wait.ShowDialog();
            // At least one paint shows the cell was drawn on screen, and more than 10 in that
            // short loop would mean the drawing keeps causing new paints.
            Assert.InRange(iDraws, 1, 10);

        }
    }
}
