/*
 * Tests of the rights server reached through the core's manager. They cover logging on and off,
 * directly and through the login dialog, changing a password, how the rights of several roles show
 * on menu items and controls, a store read back after saving, the user management console, a test
 * login panel and the wrapper generator. Dialog tests run on the splash screen's thread through
 * OnUiThread. There Drive answers each modal form with queued steps, matched by form type name,
 * and Get reaches the forms' private controls by reflection. A test that changes the store points
 * the shared server's PersistatorPath at a copy or at a freshly written file, and its finally
 * block points it back at the fixture's access file. NextStart builds a second RightsServer to
 * check what a fresh start reads from a store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Cyrpting;
using XRayOfficeCore;
using XRayOfficeCore.AccessManagement;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The rights server (015) as the core's settings file creates it (NetObject RightsServer on a
    /// copy of the sample store, user admin with password admin). Its dialogs are driven as a user
    /// would: the steps answer the modal forms in the order they open.
    /// </summary>
    [Collection("Core")]
    public class AccessTests
    {
        /// <summary>
        /// Command ids that the sample store knows. The tests register SampleGroup with SamplePanel
        /// as its parent, and the store test files a new function under UserManagement.
        /// </summary>
        private static readonly Guid UserManagement = new Guid("4BEB4A81-AC10-4a70-8C2B-08CEDCC58CF9");
        private static readonly Guid SamplePanel = new Guid("f5c0d1d3-9b91-420f-99b6-5e9953edd94d");
        private static readonly Guid SampleGroup = new Guid("e42b7e6d-a8de-4af2-a423-5828674e65ef");
        /// <summary>
        /// The sample store's administrator person and role. WriteStore reuses them so that admin,
        /// with password admin, also exists in a store the test writes itself.
        /// </summary>
        private const string AdminPerson = "dd856b9f-1b06-4eee-874d-73e7571ce005";
        private const string AdminRole = "79a94399-8868-4893-9ba6-958483f8fd51";
        /// <summary>
        /// Shared through the "Core" collection, so every test here sees the same manager and
        /// rights server.
        /// </summary>
        private readonly CoreFixture _core;

        public AccessTests(CoreFixture core)
        {
            _core = core;
        }

        /// <summary>
        /// Each access reads the manager's rights server anew; all tests here act on that one
        /// object unless they use NextStart.
        /// </summary>
        private IRightsServer Server
        {
            get { return _core.Manager.RightsServer; }
        }

        #region dialog driver
        /// <summary>
        /// One queued answer. FormType is compared with the form's GetType().Name, and Action runs
        /// inside that form's message loop.
        /// </summary>
        private class Step
        {
            public string FormType;
            public Action<Form> Action;
        }

        private static Step On(string strFormType, Action<Form> action)
        {
            return new Step { FormType = strFormType, Action = action };
        }

        /// <summary>
        /// Calls show, which opens a modal dialog, and runs each step on the next dialog of its type
        /// that comes to the top. A step runs in the dialog's message loop; the dialogs it opens
        /// are answered by the following steps.
        /// </summary>
        private static void Drive(Action show, params Step[] steps)
        {
            Queue<Step> queue = new Queue<Step>(steps);
            HashSet<Form> busy = new HashSet<Form>(), answered = new HashSet<Form>();
            Exception error = null;
            Stopwatch watch = Stopwatch.StartNew();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // OpenForms lists forms in the order they opened, so the last visible modal form
                // is the newest dialog. The InvokeRequired check keeps to forms of the timer's own
                // thread.
                Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !f.InvokeRequired);
                // After 30 seconds the first failure is recorded as a timeout naming the open
                // dialog, and that dialog is cancelled. Each later tick cancels the next one, so
                // show returns instead of hanging.
                if (watch.Elapsed.TotalSeconds > 30)
                {
                    error = error ?? new TimeoutException("dialog left open: " + (top == null ? "none" : top.GetType().Name));
                    if (top != null)
                        top.DialogResult = DialogResult.Cancel;
                    return;
                }
                // A tick waits while there is no dialog, while this form still runs a step, when
                // no step is left, or when the top form is not the next step's type. A mismatch is
                // never skipped, so an unexpected dialog ends in the timeout.
                if (top == null || busy.Contains(top) || queue.Count == 0 || queue.Peek().FormType != top.GetType().Name)
                    return;
                Step step = queue.Dequeue();
                // busy keeps a second tick from handing this form another step while the first is
                // queued or running. answered collects the forms to dispose at the end.
                busy.Add(top);
                answered.Add(top);
                // BeginInvoke lets the tick return, and the step then runs in the dialog's own
                // loop. If the step opens a further modal form, it blocks there while later ticks
                // answer that form.
                top.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        step.Action(top);
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept. Cancelling closes the dialog so that
                        // show can return.
                        error = error ?? ex;
                        top.DialogResult = DialogResult.Cancel;
                    }
                    // Freeing the form lets the same instance take a later step, as when a dialog
                    // shows again after its message box.
                    busy.Remove(top);
                }));
            };
            // The Windows Forms timer ticks on this thread, including while show blocks in a modal
            // loop.
            timer.Start();
            try
            {
                // show blocks until its dialog closes; every step has to be run during this call.
                show();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // Mono's finalizer of an undisposed dialog that owns a message box lays out the
                // owner, which fails when the domain unloads and the owner's fonts are gone.
                foreach (Form form in answered)
                    form.Dispose();
            }
            // A failed step or a timeout surfaces here, after the timer is gone and the forms are
            // disposed.
            if (error != null)
                throw new Exception("dialog step failed", error);
            // Any steps left over fail the test, and their form type names appear in the message.
            Assert.Empty(queue.Select(q => q.FormType));
        }

        /// <summary>
        /// Reads a private instance field by name. Only fields declared on the object's runtime
        /// type are searched, and a wrong name throws because GetField returns null.
        /// </summary>
        private static T Get<T>(object obj, string strField)
        {
            return (T)obj.GetType().GetField(strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Answers a message box with the given button and hands its text to the test.
        /// </summary>
        private static Step Message(List<string> messages, DialogResult answer)
        {
            // The message box form keeps its text in msgbox_text. The text is recorded before the
            // answer closes the box.
            return On("MessageBoxForm", f =>
            {
                messages.Add(Get<string>(f, "msgbox_text"));
                f.DialogResult = answer;
            });
        }

        /// <summary>
        /// Picks the user as a combo box item, types the password and clicks OK. Wrong credentials
        /// leave the dialog open, followed by a message box.
        /// </summary>
        private static Step LoginAs(string strUser, string strPassword)
        {
            return On("frmLogin", f =>
            {
                Get<ComboBox>(f, "cmbUsername").SelectedItem = strUser;
                Get<TextBox>(f, "txtPassword").Text = strPassword;
                Get<Button>(f, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// The driven dialogs run on the thread of the splash screen, the one UI thread that pumps
        /// while the tests run (two would take each other's X events); the shell's main form
        /// stands on it.
        /// </summary>
        private void OnUiThread(Action action)
        {
            // Invoke blocks the test thread until the action has run on the splash screen's
            // thread.
            Form splash = (Form)_core.Manager.SplashScreen;
            Exception error = null;
            splash.Invoke(new MethodInvoker(() =>
            {
                // Sets the manager's main form to the splash form, which lives on the thread the
                // dialogs run on.
                _core.Manager.XRayOfficeMainForm = splash;
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // The exception is caught and rethrown on the calling thread, wrapped, once
                    // Invoke returns.
                    error = ex;
                }
                finally
                {
                    // Runs even after a failure, so no user stays logged on for the next test.
                    Server.LogOff();
                }
            }));
            if (error != null)
                throw new Exception("on the UI thread", error);
        }
        #endregion

        #region store
        private static string Hash(string strPassword)
        {
            // Rows written by these tests hold a password as the decimal text of its string hash
            // code. The tests then log on with the plain password.
            return strPassword.GetHashCode().ToString();
        }

        /// <summary>
        /// Writes a store the way CsvPersistator reads it: rows of quoted values between block marks,
        /// encrypted with the persistator's key.
        /// </summary>
        private static void WriteStore(string strFile, string[][] functions, string[][] roles, string[][] rolesFunctions, string[][] persons, string[][] personRoles)
        {
            // Each block is a "#Name#" line, then one line per row with every value quoted and
            // joined by semicolons, then a "+Name+" line. For example, row {x, y} gives "x";"y".
            StringBuilder text = new StringBuilder();
            Action<string, string[][]> block = (strName, rows) =>
            {
                text.Append("#" + strName + "#\n");
                foreach (string[] row in rows)
                    text.Append("\"" + string.Join("\";\"", row) + "\"\n");
                text.Append("+" + strName + "+\n");
            };
            // Functions rows are an id and a parent id, and Roles rows are an id and a name.
            // RolesFunctions rows are role, function and right. Persons rows are id, name,
            // password hash and short name, and PersonRoles rows are person and role.
            block("Functions", functions);
            block("Roles", roles);
            block("RolesFunctions", rolesFunctions);
            block("Persons", persons);
            block("PersonRoles", personRoles);
            // The text is encrypted with the same passphrase and vector that the store test uses
            // to decrypt the sample copy.
            File.WriteAllText(strFile, new RijndaelEnhanced("PASSPHRASE_PLACEHOLDER", "IV_PLACEHOLDER16").Encrypt(text.ToString()));
        }

        /// <summary>
        /// A rights server as the next start creates it, reading the store that the program's
        /// server now names.
        /// </summary>
        private IRightsServer NextStart(string strFile)
        {
            // This changes the shared server's path. Every caller restores _core.AccessFile in a
            // finally block.
            Server.PersistatorPath = strFile;
            return new RightsServer();
        }

        private string CopyOfStore()
        {
            // A fresh file name in the fixture folder keeps tests from sharing or overwriting each
            // other's store.
            string strFile = Path.Combine(_core.Folder, Guid.NewGuid().ToString("N") + ".zrt");
            File.Copy(_core.AccessFile, strFile);
            return strFile;
        }
        #endregion

        [Fact]
        public void SampleStoreLetsTheAdministratorLogOnAndRefusesWrongPasswordAndUnknownUser()
        {
            // A refused logon leaves CurrentUser null. The name matches without regard to case,
            // since "ADMIN" logs on and CurrentUser keeps the stored spelling "admin".
            Assert.Equal(LogOnResults.WrongPassword, Server.LogOn("admin", "wrong"));
            Assert.Null(Server.CurrentUser);
            Assert.Equal(LogOnResults.UserUnknown, Server.LogOn("nobody", "admin"));
            Assert.Null(Server.CurrentUser);

            Assert.Equal(LogOnResults.OK, Server.LogOn("ADMIN", "admin"));
            Assert.Equal("admin", Server.CurrentUser.UserName);
            Assert.True(Server.IsAdmin);
            Assert.False(Server.IsSuperUser);
            // the super user's hash is the maker's: it is not listed, and no guess opens it
            Assert.DoesNotContain("SuperUser", Server.UserNames.Cast<string>());
            Assert.Equal(LogOnResults.WrongPassword, Server.LogOn("SuperUser", "admin"));

            // LogOff returns true here because someone was logged on, and it also clears the
            // manager's CurrentUser.
            Assert.True(Server.LogOff());
            Assert.Null(_core.Manager.CurrentUser);
        }

        [Fact]
        public void LoginDialogRefusesAWrongPasswordThenLogsOnAndCancelLeavesNobody()
        {
            // Messages are filled on the UI thread and checked only after OnUiThread has returned.
            List<string> messages = new List<string>();
            LogOnResults result = LogOnResults.UserCanceled;
            OnUiThread(() =>
            {
                // The steps: a wrong password, the error box answered OK, then the same login
                // dialog with its password box emptied, then the right password.
                Drive(() => result = Server.LogOn(),
                    LoginAs("admin", "wrong"),
                    Message(messages, DialogResult.OK),
                    On("frmLogin", f => Assert.Equal("", Get<TextBox>(f, "txtPassword").Text)),
                    LoginAs("admin", "admin"));
                Assert.Equal(LogOnResults.OK, result);
                Assert.Equal("admin", Server.CurrentUser.UserName);
                // A successful dialog logon stores the user name under xrayoffice/lastuser.
                Assert.Equal("admin", XRayOfficeCore.Configuration.SettingsManager.getInstance().GetValue("xrayoffice/lastuser", ""));

                Server.LogOff();
                // The Esc button ends the dialog with UserCanceled, and nobody is logged on.
                Drive(() => result = Server.LogOn(), On("frmLogin", f => Get<Button>(f, "btnEsc").PerformClick()));
                Assert.Equal(LogOnResults.UserCanceled, result);
                Assert.Null(Server.CurrentUser);
            });
            Assert.Equal(new[] { "The password is wrong." }, messages);
        }

        [Fact]
        public void ChangePasswordRefusesAWrongOldOneAndUnequalNewOnesThenSavesTheNew()
        {
            string strStore = CopyOfStore();
            List<string> messages = new List<string>();
            Server.PersistatorPath = strStore;
            try
            {
                OnUiThread(() =>
                {
                    Assert.Equal(LogOnResults.OK, Server.LogOn("admin", "admin"));
                    // A wrong old password, then equal new ones; after the message the new
                    // password box is empty. Then the right old one with unequal new ones. The
                    // third attempt fills only the new boxes, so the old box still holds admin
                    // from the second attempt.
                    Drive(Server.ChangePassword,
                        On("frmPwdChange", f =>
                        {
                            Get<TextBox>(f, "txtOldPwd").Text = "wrong";
                            Get<TextBox>(f, "txtNewPwd").Text = "secret";
                            Get<TextBox>(f, "txtNewPwdRepeat").Text = "secret";
                            Get<Button>(f, "btnOk").PerformClick();
                        }),
                        Message(messages, DialogResult.OK),
                        On("frmPwdChange", f =>
                        {
                            Assert.Equal("", Get<TextBox>(f, "txtNewPwd").Text);
                            Get<TextBox>(f, "txtOldPwd").Text = "admin";
                            Get<TextBox>(f, "txtNewPwd").Text = "secret";
                            Get<TextBox>(f, "txtNewPwdRepeat").Text = "secrets";
                            Get<Button>(f, "btnOk").PerformClick();
                        }),
                        Message(messages, DialogResult.OK),
                        On("frmPwdChange", f =>
                        {
                            Get<TextBox>(f, "txtNewPwd").Text = "secret";
                            Get<TextBox>(f, "txtNewPwdRepeat").Text = "secret";
                            Get<Button>(f, "btnOk").PerformClick();
                        }));
                    Server.LogOff();
                    // After the change the shared server refuses the old password right away.
                    Assert.Equal(LogOnResults.WrongPassword, Server.LogOn("admin", "admin"));
                    Assert.Equal(LogOnResults.OK, Server.LogOn("admin", "secret"));

                    // the store holds the new password at the next start
                    Assert.Equal(LogOnResults.OK, NextStart(strStore).LogOn("admin", "secret"));
                    Server.PersistatorPath = strStore;
                    // The password goes back to admin, because later tests log on to this shared
                    // server as admin with password admin.
                    Drive(Server.ChangePassword, On("frmPwdChange", f =>
                    {
                        Get<TextBox>(f, "txtOldPwd").Text = "secret";
                        Get<TextBox>(f, "txtNewPwd").Text = "admin";
                        Get<TextBox>(f, "txtNewPwdRepeat").Text = "admin";
                        Get<Button>(f, "btnOk").PerformClick();
                    }));
                });
            }
            finally
            {
                Server.PersistatorPath = _core.AccessFile;
            }
            // One message per refused attempt, in the order the attempts were made.
            Assert.Equal(new[] { "The old password is not correct.", "The two passwords are not the same." }, messages);
        }

        [Fact]
        public void RightsOfSeveralRolesGrantDenyAndHideMenuItems()
        {
            // a to d are stored functions. su is only registered as a command and marked
            // super-user-only. User "both" has roles r1 and r2, and user "two" has only r2.
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid(), d = Guid.NewGuid(), su = Guid.NewGuid();
            Guid r1 = Guid.NewGuid(), r2 = Guid.NewGuid(), u1 = Guid.NewGuid(), u2 = Guid.NewGuid();
            string strStore = Path.Combine(_core.Folder, "rules.zrt");
            WriteStore(strStore,
                new[] { a, b, c, d }.Select(g => new[] { g.ToString(), Guid.Empty.ToString() }).ToArray(),
                new[] { new[] { r1.ToString(), "Role one" }, new[] { r2.ToString(), "Role two" } },
                new[]
                {
                    new[] { r1.ToString(), a.ToString(), "Allowed" },
                    new[] { r1.ToString(), b.ToString(), "Denied" },
                    new[] { r1.ToString(), c.ToString(), "Hidden" },
                    new[] { r2.ToString(), b.ToString(), "Allowed" },
                    new[] { r2.ToString(), c.ToString(), "Allowed" },
                    new[] { r2.ToString(), d.ToString(), "Denied" },
                },
                new[] { new[] { u1.ToString(), "both", Hash("pw"), "B" }, new[] { u2.ToString(), "two", Hash("pw"), "T" }, new[] { AdminPerson, "admin", Hash("admin"), "" } },
                new[] { new[] { u1.ToString(), r1.ToString() }, new[] { u1.ToString(), r2.ToString() }, new[] { u2.ToString(), r2.ToString() }, new[] { AdminPerson, AdminRole } });
            try
            {
                IRightsServer server = NextStart(strStore);
                // menu items as the shell registers them: under one menu, enabled by the shell
                System.Windows.Forms.ToolStripMenuItem menu = new System.Windows.Forms.ToolStripMenuItem("Menu");
                Dictionary<Guid, de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem> items = new Dictionary<Guid, de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem>();
                foreach (Guid g in new[] { a, b, c, d, su })
                {
                    // Each item goes into the menu before it is registered. A hidden right takes
                    // the item out of the menu, and the state check looks for that.
                    items[g] = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem(g.ToString(), null);
                    menu.DropDownItems.Add(items[g]);
                    server.AddRightsCommandControl(g, items[g], (System.Drawing.Image)null);
                }
                server.GetCommand(su).SuperUserOnly = true;
                // One word per item in the order a, b, c, d, su: hidden when the item is gone from
                // the menu, otherwise on or off from Enabled.
                Func<string> state = () => string.Join(" ", new[] { a, b, c, d, su }.Select(g =>
                    !menu.DropDownItems.Contains(items[g]) ? "hidden" : items[g].Enabled ? "on" : "off"));

                // nobody: what a role hides is hidden, what a role denies is off, the rest too
                server.ForceUpdate();
                // With nobody logged on, c is hidden because r1 hides it, and su is hidden as
                // super-user-only. Everything else is off.
                Assert.Equal("off off hidden off hidden", state());
                // hidden beats allowed, denied beats allowed
                Assert.Equal(LogOnResults.OK, server.LogOn("both", "pw"));
                // For "both", a is on through r1. b is off because r1's denial wins over r2's
                // grant, and c is hidden because r1's hiding wins over r2's grant.
                Assert.Equal("on off hidden off hidden", state());
                // what no role names is not allowed
                Assert.Equal(LogOnResults.OK, server.LogOn("two", "pw"));
                // For "two", only r2 applies: a is off, b and c are on, d is off.
                Assert.Equal("off on on off hidden", state());
                // the administrator may everything but what is the super user's
                Assert.Equal(LogOnResults.OK, server.LogOn("admin", "admin"));
                Assert.Equal("on on on on hidden", state());
                Assert.True(server.LogOff());
                // After logging off, the items return to the state they had with nobody logged on.
                Assert.Equal("off off hidden off hidden", state());
            }
            finally
            {
                // NextStart had changed the shared server's path, so it is set back.
                Server.PersistatorPath = _core.AccessFile;
            }
        }

        [Fact]
        public void StoreWrittenByTheServerIsReadBackWithUsersRolesAndRights()
        {
            string strStore = CopyOfStore();
            Guid id = Guid.NewGuid(), role = Guid.NewGuid(), user = Guid.NewGuid();
            // The copy is decrypted, and one row is put before each block's end mark, keeping the
            // format that WriteStore writes.
            string strText = new RijndaelEnhanced("PASSPHRASE_PLACEHOLDER", "IV_PLACEHOLDER16").Decrypt(File.ReadAllText(strStore));
            strText = strText.Replace("+Functions+", "\"" + id + "\";\"" + UserManagement + "\"\n+Functions+")
                .Replace("+Roles+", "\"" + role + "\";\"Readers\"\n+Roles+")
                .Replace("+RolesFunctions+", "\"" + role + "\";\"" + id + "\";\"Hidden\"\n+RolesFunctions+")
                .Replace("+Persons+", "\"" + user + "\";\"reader\";\"" + Hash("r") + "\";\"R\"\n+Persons+")
                .Replace("+PersonRoles+", "\"" + user + "\";\"" + role + "\"\n+PersonRoles+");
            File.WriteAllText(strStore, new RijndaelEnhanced("PASSPHRASE_PLACEHOLDER", "IV_PLACEHOLDER16").Encrypt(strText));
            try
            {
                // The first server reads the edited store and writes it again with Save. The
                // second server reads what Save wrote.
                IRightsServer first = NextStart(strStore);
                Assert.Equal(LogOnResults.OK, first.LogOn("reader", "r"));
                first.Save();

                IRightsServer second = NextStart(strStore);
                // The saved store still holds the added user next to admin.
                Assert.Equal(new[] { "admin", "reader" }, second.UserNames.Cast<string>().OrderBy(n => n));
                Assert.Equal(LogOnResults.OK, second.LogOn("reader", "r"));
                // The command is registered under UserManagement with no control.
                // SetPermissionToCommand applies the reader's rights, and Readers hides it.
                IRightsCommand command = second.AddSimpleRightsCommand(id, UserManagement, null);
                second.SetPermissionToCommand(command);
                Assert.True(command.IsHidden);
                // R is the short name and differs from the password r only in case, yet it is
                // refused: passwords are compared with case, user names without.
                Assert.Equal(LogOnResults.WrongPassword, second.LogOn("reader", "R"));
            }
            finally
            {
                Server.PersistatorPath = _core.AccessFile;
            }
        }

        [Fact]
        public void UserManagementAddsUsersAndRolesGivesRightsDeletesAndSaves()
        {
            string strStore = CopyOfStore();
            List<string> messages = new List<string>();
            Server.PersistatorPath = strStore;
            try
            {
                OnUiThread(() =>
                {
                    Assert.Equal(LogOnResults.OK, Server.LogOn("admin", "admin"));
                    // The console step runs all its clicks itself. Each click that opens a dialog
                    // blocks until the following steps answer it, so the steps after it are listed
                    // in the order the dialogs open.
                    Drive(Server.OpenManagementConsole,
                        On("frmAccessManagement", f =>
                        {
                            TreeView tree = Get<TreeView>(f, "tvwUserRoles");
                            TreeNode users = Get<TreeNode>(f, "_userRoot");
                            Assert.Equal(new[] { "admin" }, users.Nodes.Cast<TreeNode>().Select(n => n.Text));
                            // the tool bar's Save and Delete all show their images on the bar's background
                            ToolStrip bar = Get<ToolStrip>(f, "tsMain");
                            // The bar is drawn into a bitmap. For each button, a pixel at its left
                            // edge is compared with one at its centre, both at half height; if
                            // they differ, something is drawn over the background.
                            using (Bitmap shot = new Bitmap(bar.Width, bar.Height))
                            {
                                bar.DrawToBitmap(shot, new Rectangle(Point.Empty, bar.Size));
                                foreach (string strButton in new[] { "tsbtnSave", "tsbtnDelete" })
                                {
                                    Rectangle bounds = Get<ToolStripItem>(f, strButton).Bounds;
                                    int y = bounds.Top + bounds.Height / 2;
                                    Assert.NotEqual(shot.GetPixel(bounds.Left + 1, y), shot.GetPixel(bounds.Left + bounds.Width / 2, y));
                                }
                            }
                            tree.SelectedNode = users;
                            // a name that is taken, then a new user; a role
                            Get<ToolStripItem>(f, "mnu_addUser").PerformClick();
                            Get<ToolStripItem>(f, "mnu_addUser").PerformClick();
                            Get<ToolStripItem>(f, "mnu_addUser").PerformClick();
                            Get<ToolStripItem>(f, "mnu_addRole").PerformClick();
                            // The tree lists users by name, so doomed comes before tester,
                            // although it was added after it.
                            Assert.Equal(new[] { "admin", "doomed", "tester" }, users.Nodes.Cast<TreeNode>().Select(n => n.Text));

                            // the role's rights: the sample panel granted, its group denied, the user management hidden
                            TreeNode role = Get<TreeNode>(f, "_roleRoot").Nodes.Cast<TreeNode>().Single(n => n.Text == "Operators");
                            tree.SelectedNode = role;
                            DataGridView grid = Get<DataGridView>(f, "tvwRights4Role");
                            // Rows are found by the display name from GetResourceStringName. The
                            // group's row directly follows its parent panel's row.
                            DataGridViewRow panel = grid.Rows.Cast<DataGridViewRow>().Single(r => Server.GetResourceStringName(SamplePanel).Equals(r.Cells[0].Value));
                            DataGridViewRow group = grid.Rows[panel.Index + 1];
                            Assert.Equal(Server.GetResourceStringName(SampleGroup), group.Cells[0].Value);
                            // Columns 1, 2 and 3 are the checkboxes for granting, denying and
                            // hiding, and a new role has none set.
                            Assert.Equal(new object[] { false, false, false }, new[] { 1, 2, 3 }.Select(i => panel.Cells[i].Value));
                            DataGridViewRow management = grid.Rows.Cast<DataGridViewRow>().Single(r => Server.GetResourceStringName(UserManagement).Equals(r.Cells[0].Value));
                            panel.Cells[1].Value = true;
                            group.Cells[2].Value = true;
                            management.Cells[3].Value = true;
                            // Each of the three rows ends with exactly its one box set, read row
                            // by row.
                            Assert.Equal(new object[] { true, false, false, false, true, false, false, false, true }, new[] { panel, group, management }.SelectMany(r => new[] { 1, 2, 3 }.Select(i => r.Cells[i].Value)));

                            // the user gets the role
                            tree.SelectedNode = users.Nodes.Cast<TreeNode>().Single(n => n.Text == "tester");
                            ListView roles = Get<ListView>(f, "lvwRoles");
                            roles.Focus();
                            roles.Items.Cast<ListViewItem>().Single(i => i.Text == "Operators").Checked = true;

                            // a user deleted
                            tree.SelectedNode = users.Nodes.Cast<TreeNode>().Single(n => n.Text == "doomed");
                            Get<ToolStripItem>(f, "mnuDelete").PerformClick();
                            Assert.Equal(new[] { "admin", "tester" }, Get<TreeNode>(f, "_userRoot").Nodes.Cast<TreeNode>().Select(n => n.Text));
                            // Save writes the copy at strStore. Closing the console lets
                            // OpenManagementConsole return.
                            Get<ToolStripItem>(f, "tsbtnSave").PerformClick();
                            f.Close();
                        }),
                        On("frmUserEdit", f =>
                        {
                            Get<TextBox>(f, "txtName").Text = "Admin";
                            Get<Button>(f, "btnOk").PerformClick();
                        }),
                        Message(messages, DialogResult.OK),
                        On("frmUserEdit", f => Get<Button>(f, "btnCancel").PerformClick()),
                        On("frmUserEdit", f =>
                        {
                            Get<TextBox>(f, "txtName").Text = "tester";
                            Get<TextBox>(f, "txtShortName").Text = "T";
                            Get<TextBox>(f, "txtPassword").Text = "test";
                            Get<TextBox>(f, "txtPasswordRepeat").Text = "test";
                            Get<Button>(f, "btnOk").PerformClick();
                        }),
                        On("frmUserEdit", f =>
                        {
                            Get<TextBox>(f, "txtName").Text = "doomed";
                            Get<Button>(f, "btnOk").PerformClick();
                        }),
                        On("Inputbox", f =>
                        {
                            Get<TextBox>(f, "m_txtInput").Text = "Operators";
                            Get<Button>(f, "m_btnOk").PerformClick();
                        }),
                        Message(messages, DialogResult.Yes),
                        Message(messages, DialogResult.Yes));

                    // log off, and log on as the new user through the dialog, which holds the other
                    // forms while it is open: a form's controls under the same rights follow them
                    Form window = new Form();
                    de.Bravavex.MELTEFEN.Controls.GroupBox outer = new de.Bravavex.MELTEFEN.Controls.GroupBox(), inner = new de.Bravavex.MELTEFEN.Controls.GroupBox();
                    outer.Controls.Add(inner);
                    window.Controls.Add(outer);
                    System.Windows.Forms.ToolStripMenuItem menu = new System.Windows.Forms.ToolStripMenuItem("Users");
                    de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem item = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem("User management", null);
                    menu.DropDownItems.Add(item);
                    window.Show();
                    // outer is registered for the panel, and inner for the group under it. The
                    // menu item is registered for the user management.
                    List<IRightsCommand> commands = new List<IRightsCommand>
                    {
                        Server.AddRightsCommandControl(SamplePanel, outer, (System.Drawing.Image)null),
                        Server.AddRightsCommandControl(SampleGroup, SamplePanel, inner, (System.Drawing.Image)null),
                        Server.AddRightsCommandControl(UserManagement, item, (System.Drawing.Image)null),
                    };
                    try
                    {
                        Server.LogOff();
                        Assert.False(outer.Enabled);
                        Drive(() => Server.LogOn(), LoginAs("tester", "test"));
                        // tester's role grants the panel, so outer is enabled. It denies the
                        // group, so inner is disabled, and it hides the user management, so the
                        // item is taken out of its menu.
                        Assert.Equal(new[] { true, false, false }, new[] { outer.Enabled, inner.Enabled, menu.DropDownItems.Contains(item) });
                    }
                    finally
                    {
                        // Unregistering the commands stops the shared server from updating these
                        // controls once the window is closed.
                        Server.RemoveCommands(commands);
                        window.Close();
                    }
                });
            }
            finally
            {
                Server.PersistatorPath = _core.AccessFile;
            }
            // messages[0] is the taken-name box. The last entry is the delete question, answered
            // Yes.
            Assert.Equal("A user with this name already exists.", messages[0]);
            Assert.Equal("Delete the user doomed?", messages.Last());

            // the next start reads the user, the role and its rights
            IRightsServer next = NextStart(strStore);
            try
            {
                Assert.Equal(new[] { "admin", "tester" }, next.UserNames.Cast<string>().OrderBy(n => n));
                Assert.Equal(LogOnResults.OK, next.LogOn("tester", "test"));
                // Commands are registered without controls, and ForceUpdate applies tester's
                // rights to them.
                IRightsCommand panel = next.AddSimpleRightsCommand(SamplePanel, Guid.Empty, null);
                IRightsCommand group = next.AddSimpleRightsCommand(SampleGroup, SamplePanel, null);
                IRightsCommand management = next.AddSimpleRightsCommand(UserManagement, Guid.Empty, null);
                next.ForceUpdate();
                // Each command is called granted, else hidden, else denied. This matches the boxes
                // set in the console.
                Assert.Equal(new[] { "granted", "denied", "hidden" }, new[] { panel, group, management }.Select(c => c.IsGranted ? "granted" : c.IsHidden ? "hidden" : "denied"));
            }
            finally
            {
                Server.PersistatorPath = _core.AccessFile;
            }
        }

        [Fact]
        public void TestLoginPanelLogsOnAndOff()
        {
            OnUiThread(() =>
            {
                // The panel is created by file name and type name from the user management
                // library.
                Form panel = (Form)XRayOfficeCore.CommonCache.CommonCache.CreateNetObject("XRayOfficeUserManagement.dll", "XRayOfficeCore.AccessManagement.frmTestLogin");
                panel.Show();
                Drive(Get<Button>(panel, "btnLogOn").PerformClick, LoginAs("admin", "admin"));
                // The panel's label shows the logged-on user after logon and its own text after
                // logoff.
                Assert.Equal("CurrentUser: admin", Get<Label>(panel, "label1").Text);
                Get<Button>(panel, "btnLogOut").PerformClick();
                Assert.Equal("kein User", Get<Label>(panel, "label1").Text);
                panel.Close();
            });
        }

        [Fact]
        public void WrapperGeneratorWritesACompilingWrapperAndItsResx()
        {
            // The three names are options handed to the generator. The wrapper's name is the class
            // name with the prefix Wr_.
            XRayOfficeCore.AccessManagement.Tools.WrapperGenerator generator = new XRayOfficeCore.AccessManagement.Tools.WrapperGenerator(
                typeof(PropTestClass), "XRayOfficeCore.AccessManagement", "XRayOfficeUserManagement", new List<string> { "chkAccessUid", "chkReadOnly", "chkBrowsable" });
            Assert.Equal("Wr_PropTestClass", generator.ObjName);

            // the resx: the main group, and a name and a description per property
            Dictionary<string, string> entries = new Dictionary<string, string>();
            // The generated resx is read back into a dictionary; duplicate keys would throw here.
            foreach (System.Collections.DictionaryEntry entry in new System.Resources.ResXResourceReader(new StringReader(generator.XmlResource.OuterXml)))
                entries.Add((string)entry.Key, (string)entry.Value);
            Assert.Equal("HauptGruppe", entries["MainGroup"]);
            Assert.Equal(new[] { "Alter", "Einkommen", "Flag", "Name" }, entries.Where(e => !e.Key.EndsWith("_d") && e.Key != "MainGroup").Select(e => e.Value).OrderBy(v => v));
            // Nine entries: MainGroup, plus a name and a "_d" description for each of
            // PropTestClass's four properties.
            Assert.Equal(9, entries.Count);

            // the class compiles against the library, and its captions come from that resx
            string strBin = Path.GetDirectoryName(typeof(PropTestClass).Assembly.Location);
            // The class is compiled in memory against System, the controls library in the test's
            // folder and the assembly holding PropTestClass. Only errors fail, and warnings are
            // ignored.
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", Path.Combine(strBin, "de.Bravavex.MELTEFEN.Controls.dll"), typeof(PropTestClass).Assembly.Location });
            parameters.GenerateInMemory = true;
            System.CodeDom.Compiler.CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, generator.ClassText);
            Assert.Empty(results.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
            Type wrapper = results.CompiledAssembly.GetType("XRayOfficeCore.AccessManagement.Wr_PropTestClass");
            PropTestClass obj = new PropTestClass { Alter = 42 };
            // The wrapper takes the wrapped object in its constructor, and its Alter property
            // reads through to it, here 42.
            object wrapped = Activator.CreateInstance(wrapper, obj);
            System.ComponentModel.PropertyDescriptor alter = System.ComponentModel.TypeDescriptor.GetProperties(wrapped)["Alter"];
            Assert.Equal(42, alter.GetValue(wrapped));
            // The property's AccessUid attribute holds a Guid. That Guid is the resx key of its
            // caption, and the same key with "_d" added holds its description.
            Guid access = ((de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute)alter.Attributes[typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute)]).Uid;
            Assert.Equal("Alter", entries[access.ToString()]);
            Assert.Equal("Description for Alter", entries[access + "_d"]);
        }
    }
}
