/*
 * Shows and edits the users, roles and per-role command permissions that the rights server's
 * persistator holds. The constructor registers the panel as a rights-controlled command, and only
 * when that command is granted does it fill the user/role tree and the permission grid. Selecting
 * a user node shows a checkable role list, and selecting a role node loads that role's permissions
 * into the grid; edits go straight into the persistator's objects. Every change enables the save
 * button, which acts as the dirty flag read on close. The shared flag _bIgnorePermissionChanges
 * keeps row events raised while rows are refilled from being written into _currentRole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;
using XRayOfficeCore.GUI;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// Verwaltet die Benutzer- und Rechte Dateien von XRayOffice.
    /// </summary>
    internal class frmAccessManagement : XRayOfficeCore.GUI.Panel
    {
        /// <summary>
        /// Initialisiert eine neue Instance der <see cref="frmAccessManagement"/> Klasse.
        /// </summary>
        public frmAccessManagement()
        {
            // The icon is set before registration because it is passed to AddRightsCommandControl
            // below along with the panel.
            this.Icon = System.Drawing.Icon.FromHandle(Icons.Common.userGroup.GetHicon());
            this.TransparencyKey = System.Drawing.Color.Magenta;
            InitializeComponent();
            SetImages();

            // The panel is tied to the user-management privilege. If the current user is not
            // granted it, the panel stays disabled and neither the tree nor the permission grid is
            // filled.
            Guid id = RessourceManager.getInstance().RightsServer.UserManagementPrivilegeGuid;
            IRightsServer server = RessourceManager.getInstance().RightsServer;
            // Registers this assembly's GuidResources so the server can resolve names for ids from
            // this module. RightsNodeSorter later reads such names through GetResourceStringName.
            server.AddResource("XRayOfficeCore.AccessManagement.GuidResources", GetType().Assembly);
            IRightsCommand command = server.AddRightsCommandControl(id, this, Icon);
            server.SetPermissionToCommand(command);
            // Both fillers run only here. A panel without the grant therefore keeps
            // _dictPermissionNodes null and the tree empty.
            if (command.IsGranted)
            {
                Enabled = true;
                InitUserAndRoles();
                InitRoleFunctionReferences();
                // Keeps the selected user or role highlighted while focus is on the role list or
                // the grid, so the right-hand side stays tied to a visible node.
                this.tvwUserRoles.HideSelection = false;
            }
            else
                Enabled = false;
            tvwRights4Role.BackgroundColor = System.Drawing.Color.White;
            // Starts clean: the fill steps above run no change handlers, so nothing is pending
            // until the user edits.
            tsbtnSave.Enabled = false;
        }

        #region Klasse UserRootNode
        /// <summary>
        /// Dient als Wurzelknoten für die Benutzer.
        /// </summary>
        internal class UserRootNode : TreeNode
        {
            /// <summary>
            /// Root nodes carry no Tag. Selecting one falls into the last branch of
            /// OntvwUserRoles_AfterSelect, which hides both detail panels.
            /// </summary>
            public UserRootNode(string strName)
            {
                this.Text = strName;
            }
        }
        #endregion
        #region Klasse RoleRootNode
        /// <summary>
        /// Dient als Wurzelknoten für die Rollen.
        /// </summary>
        internal class RoleRootNode : TreeNode
        {
            public RoleRootNode(string strName)
            {
                this.Text = strName;
            }
        }
        #endregion
        #region Klasse UserNode
        /// <summary>
        /// Repräsentiert einen Benutzer in einem Knoten
        /// </summary>
        internal class UserNode : TreeNode
        {
            /// <summary>
            /// The person in Tag is what the properties, delete and role-check handlers read back
            /// and cast to IPerson. The "user" key must match the image added in SetImages.
            /// </summary>
            public UserNode(IPerson person)
            {
                this.Tag = person;
                this.Text = person.Name;
                this.SelectedImageKey = "user";
                this.ImageKey = "user";
            }
        }
        #endregion
        #region Klasse RoleNode
        /// <summary>
        /// Repräsentiert eine Rolle in einem Knoten
        /// </summary>
        internal class RoleNode : TreeNode
        {
            /// <summary>
            /// The role in Tag becomes _currentRole on selection and is what DeleteRole receives.
            /// The "role" key must match SetImages.
            /// </summary>
            public RoleNode(IRole role)
            {
                this.Tag = role;
                this.Text = role.Name;
                this.SelectedImageKey = "role";
                this.ImageKey = "role";
            }
        }
        #endregion

        /// <summary>
        /// Maps a command id to its grid row. Filled by InitRoleFunctionReferences and read by
        /// ShowRolePermissions to match a role's command entries to rows.
        /// </summary>
        Dictionary<Guid, RightsNode> _dictPermissionNodes;
        /// <summary>
        /// The role whose permissions the grid currently shows. RightsNode_PermissionsChanged adds
        /// or removes entries on it.
        /// </summary>
        IRole _currentRole;
        UserRootNode _userRoot;
        RoleRootNode _roleRoot;
        IRightsPersistator _persistator;
        /// <summary>
        /// While true, RightsNode_PermissionsChanged returns at once, so rows being reset or filled
        /// by code do not change _currentRole or enable save.
        /// </summary>
        bool _bIgnorePermissionChanges;
        private IRightsPersistator Persistator
        {
            get
            {
                // Fetched lazily on first use by casting the rights server to IPersistator. Every
                // later access reuses the same instance.
                if (_persistator == null)
                {
                    IPersistator persistator = (IPersistator)RessourceManager.getInstance().RightsServer;
                    _persistator = persistator.Persistator;
                }
                return _persistator;
            }
        }

        private void FrmAccessManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An enabled save button means unsaved edits. Yes saves, No closes without saving, and
            // Cancel keeps the panel open by cancelling the close.
            if (tsbtnSave.Enabled)
            {
                DialogResult result = MessageBox.Show(Messages.msgSaveQuestion, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.Yes)
                    Persistator.Save();
            }
        }

        #region Initialisierungen
        /// <summary>
        /// Installiert Symbole
        /// </summary>
        private void SetImages()
        {
            // These keys are the ones UserNode, RoleNode and the root nodes use as ImageKey and
            // SelectedImageKey.
            this.imgListMain.Images.Add("user", Icons.Common.user);
            this.imgListMain.Images.Add("role", Icons.Common.userGroup);
            this.imgListMain.Images.Add("folder", Icons.Common.FolderClosed);
            this.tsbtnDelete.Image = Icons.Common.Delete;
            this.tsbtnSave.Image = Icons.Common.Save;
            this.mnu_addRole.Image = Icons.Common.userGroup;
            this.mnu_addUser.Image = Icons.Common.user;
            this.mnuDelete.Image = Icons.Common.Delete;
            this.mnuDeleteAll.Image = Icons.Common.Delete;
            this.mnuProperties.Image = Icons.Common.Properties;
            this.mnu_addRole.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnu_addUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tvwUserRoles.ImageList = this.imgListMain;
            // Magenta pixels in the icons are drawn transparent, matching the form's
            // TransparencyKey.
            this.tvwUserRoles.ImageList.TransparentColor = System.Drawing.Color.Magenta;
        }
        /// <summary>
        /// Liest vorhandene Rollen und Funktionen aus 
        /// </summary>
        private void InitRoleFunctionReferences()
        {
            try
            {
                // Ids of the commands that get a row. A parent id outside this list can never be
                // placed, which the last branch of the loop handles.
                List<Guid> ids = new List<Guid>();
                _bIgnorePermissionChanges = true;
                _dictPermissionNodes = new Dictionary<Guid, RightsNode>();
                List<RightsNode> rights = new List<RightsNode>();
                RightsNode node;
                foreach (ICommand command in Persistator.Commands.Values)
                {
                    // Only active commands that are not reserved for the super user get a row.
                    if (command.IsActive && !command.SuperUserOnly)
                    {
                        node = new RightsNode(command);
                        // Each row reports user edits through this handler. Those reports are
                        // dropped until ShowRolePermissions clears the ignore flag.
                        node.PermissionsChanged += new EventHandler(RightsNode_PermissionsChanged);
                        rights.Add(node);
                        ids.Add(command.Id);
                    }
                }
                // Sorts descending. Because the loop below walks from the end, rows are attached
                // in ascending order of parent name, then own name.
                rights.Sort(new RightsNodeSorter());
                // Repeats passes until every row has been placed. A child whose parent is not yet
                // in the dictionary stays in the list for a later pass.
                while (rights.Count > 0)
                    for (int i = rights.Count - 1; i >= 0; i--)
                    {
                        node = rights[i];
                        // A row with no parent becomes a top-level grid row and is registered so
                        // its children can attach to it.
                        if (node.ParentId == RessourceManager.getInstance().RightsServer.NullGuid)
                        {

                            _dictPermissionNodes.Add(node.Id, node);
                            tvwRights4Role.Nodes.Add(node);
                            rights.Remove(node);
                        }
                        else if (_dictPermissionNodes.ContainsKey(node.ParentId))
                        {
                            // The parent was placed in this or an earlier pass, so the child
                            // becomes one of its sub-rows.
                            RightsNode parent = _dictPermissionNodes[node.ParentId];
                            parent.Nodes.Add(node);
                            _dictPermissionNodes.Add(node.Id, node);
                            rights.Remove(node);
                        }
                        else if (!ids.Contains(node.ParentId))
                        {
                            // The parent is not among the shown commands, so the row is
                            // re-parented to the null id and becomes a top-level row on the next
                            // pass.
                            node.ParentId = RessourceManager.getInstance().RightsServer.NullGuid;
                        }
                    }
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
            finally
            {
                _bIgnorePermissionChanges = true;
            }
        }
        internal class RightsNodeSorter : IComparer<RightsNode>
        {
            #region IComparer<RightsNode> Member

            /// <summary>
            /// Compares rows by the resource name of their parent id, then by their own name,
            /// negated to give descending order. Example: parent names "A" and "B" give Compare =
            /// -1, times -1 = 1, so the "B" row sorts before the "A" row.
            /// </summary>
            public int Compare(RightsNode x, RightsNode y)
            {
                IRightsServer server = RessourceManager.getInstance().RightsServer;
                string xName = server.GetResourceStringName(x.ParentId);
                string yName = server.GetResourceStringName(y.ParentId);
                if (xName == yName)
                    return string.Compare(x.Name, y.Name) * -1;
                return string.Compare(xName, yName) * -1;
            }

            #endregion
        }
        /// <summary>
        /// Liest Benutzer und Rollen aus dem Dateisystem und baut die Verzweigung auf.
        /// </summary>
        private void InitUserAndRoles()
        {
            try
            {
                // Rebuilds from scratch, so callers can rerun this after any add or delete to
                // resync the tree and the role list.
                this.tvwUserRoles.Nodes.Clear();
                this.lvwRoles.Items.Clear();

                _userRoot = new UserRootNode(Messages.lblUser);
                _userRoot.SelectedImageKey = "folder";
                _userRoot.ImageKey = "folder";
                this.tvwUserRoles.Nodes.Add(_userRoot);
                _roleRoot = new RoleRootNode(Messages.lblRole);
                _roleRoot.SelectedImageKey = "folder";
                _roleRoot.ImageKey = "folder";
                this.tvwUserRoles.Nodes.Add(_roleRoot);
                ArrayList rolesAndUsers = new ArrayList();
                // Users are sorted by Name before being added. Super users are left out of the
                // tree.
                foreach (IPerson person in Persistator.Persons.Values)
                    rolesAndUsers.Add(person);
                rolesAndUsers.Sort(new de.Bravavex.MELTEFEN.Controls.Comparer.StringCompare(true, "Name"));
                UserNode uNode;
                foreach (IPerson person in rolesAndUsers)
                {
                    if (!person.IsSuperUser)
                    {
                        uNode = new UserNode(person);
                        _userRoot.Nodes.Add(uNode);
                    }
                }
                rolesAndUsers.Clear();
                foreach (IRole role in Persistator.Roles.Values)
                    rolesAndUsers.Add(role);
                rolesAndUsers.Sort(new de.Bravavex.MELTEFEN.Controls.Comparer.StringCompare(true, "Name"));
                RoleNode rNode;
                foreach (IRole role in rolesAndUsers)
                {
                    // The admin and super-user roles are never shown as tree nodes, so they cannot
                    // be selected, edited or deleted here.
                    if (role.Id != Persistator.AdminRoleGuid && role.Id != Persistator.SuperUserGuid)
                    {
                        rNode = new RoleNode(role);
                        _roleRoot.Nodes.Add(rNode);
                    }
                }
                IPerson currentUser = (IPerson)RessourceManager.getInstance().RightsServer.CurrentUser;
                lvwRoles.CheckBoxes = true;
                bool add;
                ListViewItem item;
                // rolesAndUsers still holds the sorted roles here. This loop builds the checkable
                // role list shown for a selected user.
                foreach (IRole role in rolesAndUsers)
                {
                    add = true;
                    // Example: the super-user role is never offered. The admin role is offered
                    // when the current user is a super user, and otherwise only when the current
                    // user is an admin.
                    if (role.Id == Persistator.SuperUserGuid)
                        add = false;
                    else if (role.Id == Persistator.AdminRoleGuid && currentUser.IsSuperUser)
                        add = true;
                    else if (role.Id == Persistator.AdminRoleGuid && !currentUser.IsAdmin)
                        add = false;
                    if (add)
                    {
                        item = new ListViewItem(role.Name);
                        item.Tag = role;
                        lvwRoles.Items.Add(item);
                    }
                }
                // The tree is sorted as a whole after both roots are filled.
                this.tvwUserRoles.Sort();
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }
        #endregion
        #region Benutzer/Rollen
        /// <summary>
        /// Fügt einen neuen Benutzer hinzu.
        /// </summary>
        private void AddUser()
        {
            try
            {
                // A new user starts with a fresh Guid and an empty name, which frmUserEdit fills
                // in. Cancelling the dialog adds no node.
                Person user = new Person(System.Guid.NewGuid(), string.Empty);
                frmUserEdit frm = new frmUserEdit(user);
                frm.Text = Messages.txtAddUser;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    TreeNode node = new UserNode(user);
                    _userRoot.Nodes.Add(node);
                    // Sorting can move nodes, so the new node is selected after the sort. The
                    // selection triggers AfterSelect and shows its roles.
                    this.tvwUserRoles.Sort();
                    this.tvwUserRoles.SelectedNode = node;
                    tsbtnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }
        /// <summary>
        /// Fügt eine neue Rolle hinzu.
        /// </summary>
        private void AddRole()
        {
            Inputbox msgBox = new Inputbox(Messages.msgNewRoleTitle, Messages.msgNewRoleText, string.Empty);
            // The role is added only on OK and only if no role with that name exists. A duplicate
            // name is ignored without a message.
            if (msgBox.DialogResult == DialogResult.OK && !Persistator.RoleExist(msgBox.Inputtext))
            {
                Guid id = System.Guid.NewGuid();
                Persistator.Roles.Add(id, new Role(id, msgBox.Inputtext));
                // The tree is rebuilt, which replaces all node objects. The new role's node is
                // then found again by its text and selected.
                InitUserAndRoles();
                foreach (TreeNode node in _roleRoot.Nodes)
                    if (node.Text == msgBox.Inputtext)
                        this.tvwUserRoles.SelectedNode = node;
                tsbtnSave.Enabled = true;
            }
        }
        #endregion
        #region Füllen
        /// <summary>
        /// Zeigt die Rechte der übergebenen Rolle an.
        /// </summary>
        /// <param name="role"></param>
        private void ShowRolePermissions(IRole role)
        {
            // The flag stays set until the end, so every row change below counts as loading, not
            // as an edit.
            _bIgnorePermissionChanges = true;
            foreach (RightsNode node in _dictPermissionNodes.Values)
            {
                // Each row is first cleared with DoInit set, so rows of commands the role lacks do
                // not keep values from the previously shown role.
                node.DoInit = true;
                node.CommandForRole = null;
                node.DoInit = false;
            }
            if (role != null)
            {
                // The role's command entries are attached to the matching rows. Entries whose id
                // has no row are skipped.
                foreach (ICommand4Role command4Role in role.Commands.Values)
                {
                    if (_dictPermissionNodes.ContainsKey(command4Role.Id))
                    {
                        RightsNode node = _dictPermissionNodes[command4Role.Id];
                        node.CommandForRole = command4Role;
                    }
                }
            }
            foreach (RightsNode node in _dictPermissionNodes.Values)
            {
                node.DoInit = true;
                if (node.CommandForRole == null)
                {
                    // A row the role has no entry for gets a new entry set to NotAllowed. This
                    // entry is not added to the role; RightsNode_PermissionsChanged adds it only
                    // once its permission changes.
                    node.CommandForRole = new Command4Role(node.Command);
                    node.CommandForRole.Permission = CommandPermission.NotAllowed;
                }
                node.Update();
                node.DoInit = false;
            }
            // Only admins and super users can edit the grid. Others see the permissions read-only.
            if (((IPerson)RessourceManager.getInstance().RightsServer.CurrentUser).IsAdmin || ((IPerson)RessourceManager.getInstance().RightsServer.CurrentUser).IsSuperUser)
                tvwRights4Role.Enabled = true;
            else
                tvwRights4Role.Enabled = false;
            _bIgnorePermissionChanges = false;
        }

        private void ShowUserRoles(IPerson person)
        {
            // Users cannot change their own role membership, and the admin person's roles are
            // locked as well.
            if (person.Equals(RessourceManager.getInstance().RightsServer.CurrentUser))
                lvwRoles.Enabled = false;
            else
                lvwRoles.Enabled = true;
            if (person.Id == Persistator.AdminPersonGuid)
                lvwRoles.Enabled = false;
            // Only checks boxes. OntvwUserRoles_AfterSelect unchecks every item before calling
            // this. Because the list is not focused, these programmatic checks do not reach
            // OnlvwRoles_ItemChecked's edit branch.
            foreach (IRole role in person.Roles)
                foreach (ListViewItem item in lvwRoles.Items)
                {
                    if (role.Equals(item.Tag))
                        item.Checked = true;
                }
        }
        #endregion
        #region Löschen
        /// <summary>
        /// Löscht den übergebenen Benutzer aus einem Arry.
        /// </summary>
        /// <param name="person">Benutzer der gelöscht werden soll.</param>
        private void DeleteUser(IPerson person)
        {
            // Nothing happens if the person is not in the persistator.
            if (Persistator.Persons.ContainsValue(person))
                Persistator.Persons.Remove(person.Id);
        }
        /// <summary>
        /// Löscht die übergebene Rolle aus einem Arry.
        /// </summary>
        /// <param name="role">Die Rolle welche gelöscht werden soll.</param>
        private void DeleteRole(IRole role)
        {
            // The role is removed from every person first, so no user keeps a reference to a role
            // that is no longer in Roles.
            foreach (IPerson person in Persistator.Persons.Values)
                if (person.Roles.Contains(role))
                    person.Roles.Remove(role);
            Persistator.Roles.Remove(role.Id);
        }

        /// <summary>
        /// On any failure, both bulk-delete commands are disabled instead of an error being logged.
        /// </summary>
        private void OnMnuDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                ClearPersistator();
                tsbtnSave.Enabled = true;
            }
            catch
            {
                tsbtnDelete.Enabled = false;
                mnuDeleteAll.Enabled = false;
            }
        }

        private void OnTsBtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ClearPersistator();
                tsbtnSave.Enabled = true;
            }
            catch
            {
                tsbtnDelete.Enabled = false;
                mnuDeleteAll.Enabled = false;
            }
        }
        /// <summary>
        /// The default button is No, so pressing Enter keeps the data.
        /// </summary>
        private void ClearPersistator()
        {
            string message = Messages.msgDeleteAccessFile;
            DialogResult result = MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                ((AbstractPersistator)Persistator).ClearPersistator();
                // The old rows are cleared before refilling. Otherwise InitRoleFunctionReferences
                // would add a second set of rows to the grid.
                _dictPermissionNodes.Clear();
                tvwRights4Role.Rows.Clear();
                InitUserAndRoles();
                InitRoleFunctionReferences();
            }
        }

        #endregion
        #region Weitere Benutzerroutinen
        private void OnmnuProperties_Click(object sender, EventArgs e)
        {
            try
            {
                // Only user nodes have a properties dialog. Other selections do nothing.
                if (tvwUserRoles.SelectedNode is UserNode)
                {
                    TreeNode node = tvwUserRoles.SelectedNode;
                    IPerson user = (IPerson)node.Tag;

                    frmUserEdit frm = new frmUserEdit(user);
                    frm.Text = Messages.txtEditUser;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog may have renamed the user, so the text is updated and the
                        // tree re-sorted. The same node is then selected again.
                        this.tvwUserRoles.SelectedNode.Text = user.Name;
                        this.tvwUserRoles.Sort();
                        this.tvwUserRoles.SelectedNode = node;
                        tsbtnSave.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }

        private void Onmnu_addRole_Click(object sender, EventArgs e)
        {
            this.AddRole();
        }

        private void Onmnu_addUser_Click(object sender, EventArgs e)
        {
            this.AddUser();
        }

        private void OntvwUserRoles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Clears all role checks first, so a user's checks never mix with the previous
                // selection's.
                foreach (ListViewItem item in lvwRoles.Items)
                    item.Checked = false;
                if (e.Node is UserNode)
                {
                    ShowUserRoles((IPerson)e.Node.Tag);
                    pnlRoles.Dock = DockStyle.Fill;
                    pnlRoles.BringToFront();
                    pnlRoles.Visible = true;
                    pnlRoles.Enabled = true;
                }
                else if (e.Node is RoleNode)
                {
                    this._currentRole = (IRole)e.Node.Tag;
                    ShowRolePermissions(_currentRole);
                    pnlRights4Role.Dock = DockStyle.Fill;
                    pnlRights4Role.BringToFront();
                    pnlRights4Role.Visible = true;
                    pnlRights4Role.Enabled = true;
                }
                else
                {
                    pnlRights4Role.Visible = false;
                    pnlRoles.Visible = false;
                }
                // Users can be deleted from any user node. Roles can be deleted only by an admin.
                if (e.Node is UserNode || (e.Node is RoleNode && ((IPerson)RessourceManager.getInstance().RightsServer.CurrentUser).IsAdmin))
                    mnuDelete.Enabled = true;
                else
                    mnuDelete.Enabled = false;
                if ((e.Node is UserNode))
                    mnuProperties.Enabled = true;
                else
                    mnuProperties.Enabled = false;
                // Adding roles and deleting all data are disabled for non-admins. No branch here
                // enables them again.
                if (!((IPerson)RessourceManager.getInstance().RightsServer.CurrentUser).IsAdmin)
                {
                    mnu_addRole.Enabled = false;
                    mnuDeleteAll.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }
        private void OnlvwRoles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Reacts only while the list has focus and a user node is selected. This separates
                // clicks by the user from checks set by code.
                if (lvwRoles.Focused && this.tvwUserRoles.SelectedNode != null && this.tvwUserRoles.SelectedNode.Tag is IPerson)
                {
                    IPerson user = (IPerson)this.tvwUserRoles.SelectedNode.Tag;
                    IRole role = (IRole)e.Item.Tag;
                    // The check state is applied directly to the person through AddRole or
                    // RemoveRole.
                    if (e.Item.Checked)
                        user.AddRole(role);
                    else
                        user.RemoveRole(role);
                    tsbtnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }

        private void OnmnuDelete_Click(object sender, EventArgs e)
        {
            // The message stays empty unless a user or role node is selected. An empty message
            // skips the dialog, so root nodes cannot be deleted.
            string msg = string.Empty;
            if (this.tvwUserRoles.SelectedNode is UserNode)
                msg = string.Format(Messages.msgDeleteUser, this.tvwUserRoles.SelectedNode.Text);
            else if (this.tvwUserRoles.SelectedNode is RoleNode)
                msg = string.Format(Messages.msgDeleteRole, this.tvwUserRoles.SelectedNode.Text);
            if (!string.IsNullOrEmpty(msg))
            {
                DialogResult result = MessageBox.Show(msg, this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (this.tvwUserRoles.SelectedNode is UserNode)
                    {
                        DeleteUser((IPerson)this.tvwUserRoles.SelectedNode.Tag);
                        // The rebuild replaces every node. The matching root is then selected and
                        // expanded so the tree keeps a valid selection.
                        InitUserAndRoles();
                        this.tvwUserRoles.SelectedNode = _userRoot;
                        _userRoot.Expand();
                    }
                    else if (this.tvwUserRoles.SelectedNode is RoleNode)
                    {
                        DeleteRole((IRole)this.tvwUserRoles.SelectedNode.Tag);
                        InitUserAndRoles();
                        this.tvwUserRoles.SelectedNode = _roleRoot;
                        _roleRoot.Expand();
                    }
                    tsbtnSave.Enabled = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// Writes all pending changes through the persistator and clears the dirty state that the
        /// close prompt checks.
        /// </summary>
        private void OntsBtnSave_Click(object sender, EventArgs e)
        {
            Persistator.Save();
            tsbtnSave.Enabled = false;
        }

        private void RightsNode_PermissionsChanged(object sender, EventArgs e)
        {
            // Ignores changes raised while rows are being filled by code.
            if (_bIgnorePermissionChanges)
                return;
            try
            {
                RightsNode node = (RightsNode)sender;
                // Keeps _currentRole holding only entries that grant something. An entry already
                // on the role is removed by id once set to NotAllowed. An entry not yet on the
                // role is added once its permission is anything else.
                if (_currentRole.Commands.ContainsValue(node.CommandForRole))
                {
                    if (node.CommandForRole.Permission == CommandPermission.NotAllowed)
                        _currentRole.Commands.Remove(node.Id);
                }
                else if (node.CommandForRole.Permission != CommandPermission.NotAllowed)
                    _currentRole.AddCommand(node.CommandForRole);
                tsbtnSave.Enabled = true;
            }
            catch (Exception ex)
            {
                XRayOfficeCore.Logger.getInstance().Write(ex, XRayOfficeCore.LogType.LOG_EXCEPTION | XRayOfficeCore.LogType.LOG_MESSAGE);
            }
        }

        private void frmAccessManagement_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape closes the panel from any child
            // control. Closing still goes through the save prompt.
            if (e.KeyData == Keys.Escape)
                this.Close();
        }

        #region Vom Windows Form-Designer generierter Code
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.SplitContainer spcMain;
        private de.Bravavex.MELTEFEN.Controls.TreeView tvwUserRoles;
        private de.Bravavex.MELTEFEN.Controls.Panel pnlRights4Role;
        /// <summary>
        /// A tree-shaped grid whose rows are the RightsNode objects, with grant, deny and hide
        /// check columns beside read-only name and description columns.
        /// </summary>
        private de.Bravavex.MELTEFEN.Controls.TreeGridView tvwRights4Role;
        private de.Bravavex.MELTEFEN.Controls.Panel pnlRoles;
        /// <summary>
        /// Lists the roles that can be assigned to the selected user. Each item's Tag holds its
        /// IRole.
        /// </summary>
        private de.Bravavex.MELTEFEN.Controls.ListView lvwRoles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip ctmUserRoles;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnu_addUser;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnu_addRole;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuProperties;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ImageList imgListMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem mnuDeleteAll;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton tsbtnDelete;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton tsbtnSave;
        private de.Bravavex.MELTEFEN.Controls.TreeGridColumn colPermission;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGrant;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDeny;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHide;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu and image list.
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
        /// Builds the controls and wires their events. Captions and layout come from the form's
        /// resources. The constructor calls this before SetImages, because SetImages sets images on
        /// the controls created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessManagement));
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.tvwUserRoles = new de.Bravavex.MELTEFEN.Controls.TreeView();
            this.ctmUserRoles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_addUser = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnu_addRole = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuProperties = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.mnuDelete = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteAll = new de.Bravavex.MELTEFEN.Controls.ToolStripMenuItem();
            this.pnlRights4Role = new de.Bravavex.MELTEFEN.Controls.Panel();
            this.tvwRights4Role = new de.Bravavex.MELTEFEN.Controls.TreeGridView();
            this.colPermission = new de.Bravavex.MELTEFEN.Controls.TreeGridColumn();
            this.colGrant = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDeny = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colHide = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlRoles = new de.Bravavex.MELTEFEN.Controls.Panel();
            this.lvwRoles = new de.Bravavex.MELTEFEN.Controls.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbtnSave = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.tsbtnDelete = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
            this.imgListMain = new System.Windows.Forms.ImageList(this.components);
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.ctmUserRoles.SuspendLayout();
            this.pnlRights4Role.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvwRights4Role)).BeginInit();
            this.pnlRoles.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            resources.ApplyResources(this.spcMain, "spcMain");
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.tvwUserRoles);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.pnlRights4Role);
            this.spcMain.Panel2.Controls.Add(this.pnlRoles);
            // 
            // tvwUserRoles
            // 
            this.tvwUserRoles.ContextMenuStrip = this.ctmUserRoles;
            resources.ApplyResources(this.tvwUserRoles, "tvwUserRoles");
            this.tvwUserRoles.Name = "tvwUserRoles";
            this.tvwUserRoles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OntvwUserRoles_AfterSelect);
            // 
            // ctmUserRoles
            // 
            this.ctmUserRoles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_addUser,
            this.mnu_addRole,
            this.mnuProperties,
            this.mnuDelete,
            this.toolStripSeparator1,
            this.mnuDeleteAll});
            this.ctmUserRoles.Name = "ctmUserRoles";
            resources.ApplyResources(this.ctmUserRoles, "ctmUserRoles");
            // 
            // mnu_addUser
            // 
            this.mnu_addUser.Name = "mnu_addUser";
            resources.ApplyResources(this.mnu_addUser, "mnu_addUser");
            this.mnu_addUser.Click += new System.EventHandler(this.Onmnu_addUser_Click);
            // 
            // mnu_addRole
            // 
            this.mnu_addRole.Name = "mnu_addRole";
            resources.ApplyResources(this.mnu_addRole, "mnu_addRole");
            this.mnu_addRole.Click += new System.EventHandler(this.Onmnu_addRole_Click);
            // 
            // mnuProperties
            // 
            this.mnuProperties.Name = "mnuProperties";
            resources.ApplyResources(this.mnuProperties, "mnuProperties");
            this.mnuProperties.Click += new System.EventHandler(this.OnmnuProperties_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Click += new System.EventHandler(this.OnmnuDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Name = "mnuDeleteAll";
            resources.ApplyResources(this.mnuDeleteAll, "mnuDeleteAll");
            this.mnuDeleteAll.Click += new System.EventHandler(this.OnMnuDeleteAll_Click);
            // 
            // pnlRights4Role
            // 
            this.pnlRights4Role.Controls.Add(this.tvwRights4Role);
            resources.ApplyResources(this.pnlRights4Role, "pnlRights4Role");
            this.pnlRights4Role.Name = "pnlRights4Role";
            // 
            // tvwRights4Role
            // 
            this.tvwRights4Role.AllowUserToAddRows = false;
            this.tvwRights4Role.AllowUserToDeleteRows = false;
            this.tvwRights4Role.AllowUserToResizeRows = false;
            this.tvwRights4Role.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tvwRights4Role.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPermission,
            this.colGrant,
            this.colDeny,
            this.colHide,
            this.colDescription});
            resources.ApplyResources(this.tvwRights4Role, "tvwRights4Role");
            this.tvwRights4Role.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.tvwRights4Role.ImageList = null;
            this.tvwRights4Role.MultiSelect = false;
            this.tvwRights4Role.Name = "tvwRights4Role";
            this.tvwRights4Role.RowHeadersVisible = false;
            // 
            // colPermission
            // 
            this.colPermission.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colPermission.DefaultNodeImage = null;
            resources.ApplyResources(this.colPermission, "colPermission");
            this.colPermission.Name = "colPermission";
            this.colPermission.ReadOnly = true;
            this.colPermission.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colGrant
            // 
            this.colGrant.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.colGrant, "colGrant");
            this.colGrant.Name = "colGrant";
            // 
            // colDeny
            // 
            this.colDeny.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.colDeny, "colDeny");
            this.colDeny.Name = "colDeny";
            // 
            // colHide
            // 
            this.colHide.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.colHide, "colHide");
            this.colHide.Name = "colHide";
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlRoles
            // 
            this.pnlRoles.Controls.Add(this.lvwRoles);
            resources.ApplyResources(this.pnlRoles, "pnlRoles");
            this.pnlRoles.Name = "pnlRoles";
            // 
            // lvwRoles
            // 
            this.lvwRoles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvwRoles, "lvwRoles");
            this.lvwRoles.Name = "lvwRoles";
            this.lvwRoles.UseCompatibleStateImageBehavior = false;
            this.lvwRoles.View = System.Windows.Forms.View.Details;
            this.lvwRoles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnlvwRoles_ItemChecked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.tsbtnDelete});
            resources.ApplyResources(this.tsMain, "tsMain");
            this.tsMain.Name = "tsMain";
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSave, "tsbtnSave");
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Click += new System.EventHandler(this.OntsBtnSave_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnDelete, "tsbtnDelete");
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Text = null;
            this.tsbtnDelete.Click += new System.EventHandler(this.OnTsBtnDelete_Click);
            // 
            // imgListMain
            // 
            this.imgListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imgListMain, "imgListMain");
            this.imgListMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmAccessManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spcMain);
            this.Controls.Add(this.tsMain);
            this.KeyPreview = true;
            this.Name = "frmAccessManagement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAccessManagement_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAccessManagement_KeyDown);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.ctmUserRoles.ResumeLayout(false);
            this.pnlRights4Role.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvwRights4Role)).EndInit();
            this.pnlRoles.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
