/*
 * Represents one command as a row of the rights tree grid and keeps its Grant, Deny and Hide
 * checkboxes in step with the Permission of the ICommand4Role assigned to CommandForRole.
 * SetValues hooks the node to the grid's CellValueChanged and CellMouseUp events, so every node
 * receives every row's events and each handler first compares the event's row with its own
 * RowIndex. A checkbox change flows through ResetOtherColumns into the matching property, unchecks
 * the other two boxes when it became checked, may offer to copy the value to all descendants, and
 * raises PermissionsChanged. A static flag shared by all nodes stops that offer from repeating
 * while the copy runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using de.Bravavex.MELTEFEN.Controls;

using XRayOfficeCore.GUI;
using XRayOfficeCore.AccessManagement;
using System.Drawing;
using DataGridView = System.Windows.Forms.DataGridView;

namespace XRayOfficeCore.AccessManagement
{
    class RightsNode : TreeGridNode
    {
        /// <summary>
        /// MouseHelp, prevents any update handling to occour, during 
        /// the automatic child setting proccess
        /// </summary>
        private static bool s_bManyUpdate = false;

        /// <summary>
        /// Represents the column creating the update event
        /// </summary>
        private static object s_initiator = null;

        private Guid _id;
        private Guid _parentId;
        private ICommand _command;
        /// <summary>
        /// When true, ShowDoYouWantMsgBox returns at once, so cell changes made while DoInit is set
        /// never ask about or change child nodes.
        /// </summary>
        private bool _doInit = false;

        /// <summary>
        /// Copies Id, ParentId, command and image from the command; CommandForRole stays null until
        /// assigned, and the Grant, Deny and Hide getters dereference it, so it must be set before
        /// they or the cell handlers run.
        /// </summary>
        public RightsNode(ICommand command)
        {
            this.Id = command.Id;
            this.ParentId = command.ParentId;
            this.Command = command;
            this.Image = command.Image;
        }

        #region VARIABLES
        ICommand4Role _commandforrole;
        #endregion

        /// <summary>
        /// Indicates whether the child nodes are currently being updated
        /// </summary>
        private bool ManyUpdate
        {
            get
            {
                return s_bManyUpdate;
            }
            set
            {
                // Only a call with true while no node holds the flag makes this node the
                // initiator; after that only the initiator can clear it, and calls from any other
                // node leave both statics unchanged.
                if (value == true && s_initiator == null)
                {
                    s_initiator = this;
                    s_bManyUpdate = true;
                }
                else if (s_initiator != null)
                {
                    if (s_initiator.Equals(this))
                    {
                        s_initiator = null;
                        s_bManyUpdate = false;
                    }
                }
            }
        }
        public ICommand Command
        {
            get
            {
                return _command;
            }
            private set
            {
                _command = value;
            }
        }
        internal ICommand4Role CommandForRole
        {
            get { return _commandforrole; }
            set { _commandforrole = value; }
        }

        #region GRANT_DENY_HIDE

        #region HIDE
        public bool Hide
        {
            
            get
            {
                bool bRet = false;
                if (this.CommandForRole.Permission == CommandPermission.Hidden)
                {
                    bRet = true;
                }

                return bRet;
            }
            set
            {
                if (value == true)
                {
                    this.CommandForRole.Permission = CommandPermission.Hidden;
                }
                else
                {
                    // Unchecking Hide falls back to NotAllowed only when the permission is neither
                    // Allowed nor Denied, so clearing this box never removes a grant or deny
                    // already in place.
                    if (this.CommandForRole.Permission != CommandPermission.Allowed &&
                        this.CommandForRole.Permission != CommandPermission.Denied)
                    {
                        this.CommandForRole.Permission = CommandPermission.NotAllowed;
                    }
                }

                if (Cells != null)
                {
                    Cells[(int)Column.Hide].Value = value;
                    if (value == true)
                    {
                        if (this.Deny == true)
                        {
                            this.Deny = false;
                        }

                        if (this.Grant == true)
                        {
                            this.Grant = false;
                        }
                    }
                }
            }
        }

        private void ShowDoYouWantMsgBox(bool bValue, string strGrantDenyHide)
        {
            // Skipped while any node holds the shared update flag, which is the case for every
            // descendant changed by SetNodeValue, so only the node that started the copy asks, and
            // never during DoInit.
            if (this.ManyUpdate == false && this.DoInit == false)
            {
                try
                {
                    // Claimed before the dialog so that descendants changed below cannot open a
                    // prompt of their own.
                    this.ManyUpdate = true;
                    // A node without children has nothing to copy to, so no dialog is shown.
                    if (Nodes.Count > 0)
                    {
                        string strMsg = Messages.msgSetSubCategories;
                        string strTitle = Messages.msgSetSubCategoriesTitle;

                        MessageBoxButtons messageButtons = MessageBoxButtons.YesNo;
                        MessageBoxIcon imgMessageIcon = MessageBoxIcon.Question;
                        // No is the default button, so pressing Enter leaves the children
                        // unchanged.
                        MessageBoxDefaultButton btnDefault = MessageBoxDefaultButton.Button2;

                        DialogResult dlgResult = MessageBox.Show(
                            strMsg, strTitle,
                            messageButtons,
                            imgMessageIcon,
                            btnDefault);

                        if (dlgResult == DialogResult.Yes)
                        {
                            SetNodeValue(bValue, strGrantDenyHide);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed; the finally block still releases the flag
                    // so later changes can prompt again.
                    Logger.getInstance().Write(ex, LogType.FATAL);
                }
                finally
                {
                    this.ManyUpdate = false;
                }
            }
        }
        #endregion

        #region DENY
        public bool Deny
        {
            get
            {
                bool bRet = false;
                if (this.CommandForRole.Permission == CommandPermission.Denied)
                {
                    bRet = true;
                }

                return bRet;
            }
            set
            {
                if (value == true)
                {
                    this.CommandForRole.Permission = CommandPermission.Denied;
                }
                else
                {
                    // As with Hide, unchecking Deny resets to NotAllowed only when neither Allowed
                    // nor Hidden is set.
                    if (this.CommandForRole.Permission != CommandPermission.Allowed &&
                        this.CommandForRole.Permission != CommandPermission.Hidden)
                    {
                        this.CommandForRole.Permission = CommandPermission.NotAllowed;
                    }
                }

                if (Cells != null)
                {
                    Cells[(int)Column.Deny].Value = value;
                    if (value == true)
                    {         
                        if (this.Hide == true)
                        {
                            this.Hide = false;
                        }

                        if (this.Grant == true)
                        {
                            this.Grant = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region GRANT
        public bool Grant
        {
            get
            {
                bool bRet = false;
                if (this.CommandForRole.Permission == CommandPermission.Allowed)
                {
                    bRet = true;
                }

                return bRet;
            }
            set
            {
                if (value == true)
                {
                    this.CommandForRole.Permission = CommandPermission.Allowed;
                }
                else
                {
                    // Unchecking Grant resets to NotAllowed only when neither Denied nor Hidden is
                    // set, so it never clears a deny or hide.
                    if (this.CommandForRole.Permission != CommandPermission.Denied &&
                        this.CommandForRole.Permission != CommandPermission.Hidden)
                    {
                        this.CommandForRole.Permission = CommandPermission.NotAllowed;
                    }
                }

                if (Cells != null)
                {
                    Cells[(int)Column.Grant].Value = value;
                    if (value == true)
                    {
                        if (this.Hide == true)
                        {
                            this.Hide = false;
                        }

                        if (this.Deny == true)
                        {
                            this.Deny = false;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Walks all descendants depth first, setting each child before descending into it; for a
        /// node with two children that each have one child, a Yes on grant sets Grant on four
        /// nodes.
        /// </summary>
        private void SetNodeValue(bool bValue, string strGrantDenyHide)
        {
            foreach (RightsNode node in Nodes)
            {
                // Any key other than grant, deny or hide changes no node but still recurses
                // through the whole subtree.
                switch (strGrantDenyHide)
                {
                    case "grant":
                        node.Grant = bValue;
                        break;
                    case "deny":
                        node.Deny = bValue;
                        break;
                    case "hide":
                        node.Hide = bValue;
                        break;
                    default:
                        break;
                }

                node.SetNodeValue(bValue, strGrantDenyHide);
            }
        }
        #endregion

        public string Description 
        {
            // Looked up by Id through the RightsServer on each read; no text is stored on the
            // node.
            get { return RessourceManager.getInstance().RightsServer.GetResourceStringDescription(this.Id); }
        }

        public string Name
        {
            get
            {
                string name = RessourceManager.getInstance().RightsServer.GetResourceStringName(this.Id);
                // An empty name is logged as an error but still returned, so Update writes it into
                // the Command cell.
                if (name == string.Empty)
                {
                    Logger.getInstance().Write(
                        string.Format("The access right with the ID {0} does not exist in any loaded resource. Either add the correct resource to the RightsServer, or add an entry for this GUID to any loadable resource.", Id),
                        LogType.ERROR);
                }
                return name;
            }
        }

        #region Get/Set

        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
        public Guid Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        public bool DoInit
        {
            get { return _doInit; }
            set { _doInit = value; }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Subscribes to grid-wide events, so each node receives the events of every row and its
        /// handlers filter by RowIndex; nothing is hooked when Cells is null.
        /// </summary>
        public override void SetValues()
        {
            if (Cells != null)
            {
                ((DataGridView)(this.TreeGridView)).CellValueChanged += new DataGridViewCellEventHandler(TreeGridView_CellValueChanged);
                ((DataGridView)(this.TreeGridView)).CellMouseUp += new DataGridViewCellMouseEventHandler(TreeGridView_CellMouseUp);
            }
        }
        internal void Update()
        {
            // Without a role entry the row is left untouched, since the Grant, Deny and Hide
            // getters would dereference a null CommandForRole.
            if (this.CommandForRole != null)
            {
                Cells[(int)Column.Command].Value = this.Name;
                Cells[(int)Column.Grant].Value = this.Grant;
                Cells[(int)Column.Deny].Value = this.Deny;
                Cells[(int)Column.Hide].Value = this.Hide;
                Cells[(int)Column.Description].Value = this.Description;
            }
        }

        /// <summary>
        /// This methods sets the value for all checkboxes in one column if the row 
        /// is clicked. If one button is check the other the doesn't change, cause 
        /// a 'TreeGridView_CellValueChanged' event is not thrown, therefore the
        /// permissions are stored always correctly ( must have )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == this.RowIndex)
            {
                if (e.ColumnIndex == Convert.ToInt32(Column.Grant) ||
                    e.ColumnIndex == Convert.ToInt32(Column.Deny) ||
                    e.ColumnIndex == Convert.ToInt32(Column.Hide))
                {
                    DataGridViewCheckBoxCell cell =
                        ((DataGridViewCheckBoxCell)(this.Cells[e.ColumnIndex]));

                    // Both the content bounds and e.X, e.Y are relative to the cell, so only a
                    // left click on the checkbox itself toggles it, not one elsewhere in the cell.
                    if (cell.GetContentBounds(e.RowIndex).Contains(e.X, e.Y) && e.Button == MouseButtons.Left)
                    {
                        // Writing the negated value commits it at once; the cast requires the cell
                        // to already hold a bool.
                        this.Cells[e.ColumnIndex].Value = !(bool)this.Cells[e.ColumnIndex].Value;
                    }
                }
            }
        }

        private EventHandler _permissionsChanged;
        public event EventHandler PermissionsChanged
        {
            // Synchronized locks the node while handlers are added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _permissionsChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _permissionsChanged -= value; }
        }

        private void TreeGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;

            // ResetOtherColumns ignores other rows, but the event below is raised for every cell
            // change in the grid, so listeners hear from each node on any change.
            this.ResetOtherColumns(rowIndex, columnIndex);

            if (_permissionsChanged != null)
            {
                _permissionsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pushes the changed checkbox into its property and, when it became checked, unchecks the
        /// other two boxes. Example: checking Deny on a granted node sets the permission to Denied,
        /// writes false into the Grant and Hide cells, then offers to set Deny on every descendant;
        /// unchecking Deny changes Denied to NotAllowed, leaves the other cells alone and offers to
        /// clear Deny below.
        /// </summary>
        private void ResetOtherColumns(int nRowIndex, int nColumnIndex)
        {
            if (nRowIndex == this.RowIndex)
            {
                if (nColumnIndex == Convert.ToInt32(Column.Grant))
                {
                    this.Grant = (bool)this.Cells[(int)Column.Grant].Value;
                    if (this.Grant)
                    {
                        Cells[(int)Column.Deny].Value = false;
                        Cells[(int)Column.Hide].Value = false;
                    }

                    ShowDoYouWantMsgBox(this.Grant, "grant");
                }
                else if (nColumnIndex == Convert.ToInt32(Column.Deny))
                {
                    this.Deny = (bool)this.Cells[(int)Column.Deny].Value;
                    if (this.Deny)
                    {
                        Cells[(int)Column.Grant].Value = false;
                        Cells[(int)Column.Hide].Value = false;
                    }

                    ShowDoYouWantMsgBox(this.Deny, "deny");
                }
                else if (nColumnIndex == Convert.ToInt32(Column.Hide))
                {
                    this.Hide = (bool)this.Cells[(int)Column.Hide].Value;
                    if (this.Hide)
                    {
                        Cells[(int)Column.Grant].Value = false;
                        Cells[(int)Column.Deny].Value = false;
                    }

                    ShowDoYouWantMsgBox(this.Hide, "hide");
                }
            }
        }
        #endregion
    }
}
