/*
 * Shows the server's users in a grid and lets an admin create, edit or delete users, or change a
 * password, through the service held by a Server. The constructor requires a user, loads the list
 * with listUsers, and disables all four toolbar buttons for anyone who is not ADMIN. Create, edit
 * and delete each get the full updated user list back from the service, and RefreshUserList
 * rebuilds the grid from it, keeping the sort column, the sort direction and the selected
 * position. The RowEnter handler keeps _userGridViewIndex current, and the toolbar handlers use it
 * to pick the row whose cells they pass on. Any service failure becomes a LabMUStudioException:
 * its Data messages are shown one by one and then the whole form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;

using LorbeDex.Structure;
using LorbeDex.Services;
using LabMUStudio_Common;
using LabMUStudio_Common.Utils;
using LorbeDex.UI.Configs___Users;
using LorbeDex.Properties;


namespace LorbeDex.UI
{
    public class UserManagement : Form
    {
        //propriedades
        private Server _server;
        /// <summary>
        /// The DataTable bound as the grid's DataSource. Each load or refresh replaces it with a
        /// new table rather than editing rows in place.
        /// </summary>
        private DataTable _usersDataTable;
        /// <summary>
        /// Index of the grid row last entered, set by _userGridView_RowEnter, or -1 when the grid
        /// was empty at construction. The edit, password and delete handlers read cells from this
        /// row.
        /// </summary>
        private int _userGridViewIndex;
        private System.ComponentModel.IContainer components;
        private GroupBox _userGroupBox;
        private DataGridView _userGridView;
        private ToolStrip toolStrip1;
        private ToolStripButton _newToolStripButton;
        private ToolStripButton _editToolStripButton;
        private ToolStripButton _deleteToolStripButton;
        private Button _closeButton;
        private ToolStripButton _changePasswordToolStripButton;

        //construtor
        public UserManagement(Server server, User user)
        {
            // A null user throws ArgumentNullException before any control is created.
            if (user != null)
            {
                _server = server;
                // InitializeComponent must run first, because the label setup and LoadUsers both
                // use the controls it creates.
                InitializeComponent();
                InitalizeLanguageLabels();
                this.LoadUsers();
                // These three buttons get images from CommonFunctions in place of the designer
                // images. The New button keeps the image from the form resources.
                this._editToolStripButton.Image = CommonFunctions.OtherImages("editIcon");
                this._deleteToolStripButton.Image = CommonFunctions.OtherImages("delete");
                this._changePasswordToolStripButton.Image = CommonFunctions.OtherImages("password");

                // Only ADMIN keeps the buttons enabled. Every other role can view the list but
                // cannot change anything.
                if (user.UserType != UserRoleType.ADMIN)
                    this.BuildNonAdminView();
                // This runs after LoadUsers, so it overwrites any index RowEnter set during
                // binding: 0 when the grid has rows, otherwise -1.
                if (_userGridView.RowCount > 0)
                    this._userGridViewIndex = 0;
                else
                    this._userGridViewIndex = -1;
            }
            else
                throw new ArgumentNullException("user");
        }

        //métodos
        private void BuildNonAdminView()
        {
            this._newToolStripButton.Enabled = false;
            this._editToolStripButton.Enabled = false;
            this._deleteToolStripButton.Enabled = false;
            this._changePasswordToolStripButton.Enabled = false;
        }
        /// <summary>
        /// Fetches the list from the service and binds it to the grid. The sort state is read first
        /// because unbinding the grid discards it.
        /// </summary>
        private void LoadUsers()
        {
            try
            {
                DataGridViewColumn oldSortedColumn = this._userGridView.SortedColumn;
                // The index only counts when a sorted column exists. The default of 0 is never
                // used for sorting.
                int oldSortedColumnIndex = 0;
                if (oldSortedColumn != null)
                    oldSortedColumnIndex = oldSortedColumn.Index;
                ListSortDirection oldSortedColumnDirection;
                SortOrder oldSortOrder = this._userGridView.SortOrder;
                
                // The DataSource is cleared before Rows.Clear because WinForms does not allow
                // clearing the rows of a data-bound DataGridView.
                this._userGridView.DataSource = null;
                this._userGridView.Refresh();
                this._userGridView.Rows.Clear();

                //ATUALIZA A TABELA COM LISTA DE USUÁRIOS
                UserInfo[] userList;
                ServiceResult result;
                try
                {
                    // A WebException is turned into the same UserListLoadFail exception as a
                    // non-OK result, so network errors and service errors take the same path.
                    result = this._server.LabMUStudioService.listUsers(this._server.SessionID, out userList);
                }
                catch (System.Net.WebException)
                {
                    throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserListLoadFail);
                }
                
                if (result != ServiceResult.OK)
                {
                    throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserListLoadFail);
                }
                else
                {
                    _usersDataTable = createDataTableFromUsers(userList);

                    _userGridView.DataSource = _usersDataTable;
                    // The new table brings new column objects, so the old sort is found again by
                    // column index. This works because createDataTableFromUsers always builds the
                    // columns in the same order. For example, a grid sorted descending by name
                    // gives index 1, and Sort is then called on column 1 with Descending. Any
                    // order other than Ascending, including None, maps to Descending.
                    if (oldSortedColumn != null)
                    {
                        DataGridViewColumn newColumn = this._userGridView.Columns[oldSortedColumnIndex];
                        if (oldSortOrder == SortOrder.Ascending)
                        {
                            oldSortedColumnDirection = ListSortDirection.Ascending;
                        }
                        else
                        {
                            oldSortedColumnDirection = ListSortDirection.Descending;
                        }
                        _userGridView.Sort(newColumn, oldSortedColumnDirection);
                    }
                    else
                    {
                        oldSortedColumnDirection = ListSortDirection.Ascending;
                    }
                }
            }
            catch (LabMUStudioException ex)
            {
                // Each entry in the exception's Data is shown as its own message box, and then the
                // management form closes.
                foreach (DictionaryEntry message in ex.Data)
                {
                    MessageBox.Show((string)message.Value);
                }
                this.Close();
            }
        }
        /// <summary>
        /// Builds a three-column string table whose headers are the localized labels for ID, name
        /// and profile. The toolbar handlers read cells 0, 1 and 2 by position, so they depend on
        /// this column order. Column 2 holds the display label from getUserRoleLabel, not the enum
        /// value. Any exception raised here, including one from a null userList, is rethrown as
        /// UserListLoadFail.
        /// </summary>
        private DataTable createDataTableFromUsers(UserInfo[] userList)
        {
            try
            {
                DataTable newUsersDataTable = new DataTable();
                newUsersDataTable.Columns.Add(Labels.UserID, typeof(string));
                newUsersDataTable.Columns.Add(Labels.UserName, typeof(string));
                newUsersDataTable.Columns.Add(Labels.Profile, typeof(string));
                foreach (UserInfo user in userList)
                {
                    // An empty row is added first and then filled by column position through its
                    // index.
                    newUsersDataTable.Rows.Add();
                    int lastIndex = newUsersDataTable.Rows.Count - 1;
                    newUsersDataTable.Rows[lastIndex][0] = user.userId;
                    newUsersDataTable.Rows[lastIndex][1] = user.userName;
                    newUsersDataTable.Rows[lastIndex][2] = getUserRoleLabel(user.profile);
                }
                return newUsersDataTable;
            }
            catch
            {
                throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserListLoadFail);
            } 
        }
        private void InitalizeLanguageLabels()
        {
            this.Text = Labels.UserManagement;
            _userGroupBox.Text = Labels.Users;
            _closeButton.Text = Labels.Close;
            _newToolStripButton.Text = Labels.New;
            _newToolStripButton.ToolTipText = Labels.New;
            _editToolStripButton.ToolTipText = Labels.Edit;
            _editToolStripButton.Text = Labels.Edit;
            _changePasswordToolStripButton.ToolTipText = Labels.ChangePassword;
            _changePasswordToolStripButton.Text = Labels.ChangePassword;
            _deleteToolStripButton.ToolTipText = Labels.Delete;
            _deleteToolStripButton.Text = Labels.Delete;
        }
        /// <summary>
        /// Maps a profile to its localized label. Any value that is not listed falls back to the
        /// Operator label, the same as OPERATOR.
        /// </summary>
        public string getUserRoleLabel(UserProfile roleType)
        {
            switch (roleType)
            {
                case UserProfile.ADMIN:
                    return Labels.Admin;
                case UserProfile.APPENGINEER:
                    return Labels.ApplierEngineer;
                case UserProfile.ENGINEER:
                    return Labels.Engineer;
                case UserProfile.OPERATOR:
                    return Labels.Operator;
                default:
                    return Labels.Operator;
            }
        }
        /// <summary>
        /// Rebuilds the grid from a list already returned by a create, edit or delete call, so it
        /// makes no service call of its own. Otherwise it follows the same unbind, rebind and
        /// re-sort steps as LoadUsers, and then restores the selection.
        /// </summary>
        private void RefreshUserList(UserInfo[] userList)
        {
            try
            {
                // The position is taken before the grid is rebuilt, because clearing the rows
                // drops the selection. With no row selected, row 0 is selected afterwards.
                int selectedRowIndex = this._userGridView.SelectedRows.Count > 0 ? this._userGridView.SelectedRows[0].Index : 0;


                // The sort state is captured before DataSource is set to null, for the same reason
                // as in LoadUsers.
                DataGridViewColumn oldSortedColumn = this._userGridView.SortedColumn;
                int oldSortedColumnIndex = 0;
                if (oldSortedColumn != null)
                    oldSortedColumnIndex = oldSortedColumn.Index;
                ListSortDirection oldSortedColumnDirection;
                SortOrder oldSortOrder = this._userGridView.SortOrder;

                this._userGridView.DataSource = null;
                this._userGridView.Refresh();
                this._userGridView.Rows.Clear();

                _usersDataTable = createDataTableFromUsers(userList);

                _userGridView.DataSource = _usersDataTable;
                if (oldSortedColumn != null)
                {
                    DataGridViewColumn newColumn = this._userGridView.Columns[oldSortedColumnIndex];
                    if (oldSortOrder == SortOrder.Ascending)
                    {
                        oldSortedColumnDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        oldSortedColumnDirection = ListSortDirection.Descending;
                    }
                    _userGridView.Sort(newColumn, oldSortedColumnDirection);
                }
                else
                {
                    oldSortedColumnDirection = ListSortDirection.Ascending;
                }

                // The selection is restored by row position, not by user. If the list got shorter
                // it falls back to row 0. For example, with 5 rows and row 4 selected, a delete
                // leaves 4 rows, so 4 >= 4 and row 0 is selected.
                if (selectedRowIndex >= _userGridView.Rows.Count)
                    selectedRowIndex = 0;
                this._userGridView.Rows[selectedRowIndex].Selected = true;
            }
            catch (LabMUStudioException ex)
            {
                foreach (DictionaryEntry message in ex.Data)
                {
                    MessageBox.Show((string)message.Value);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Opens an empty CreateEditUser dialog. Only an OK result sends addUser with the entered
        /// ID, name, password and profile. Cancelling changes nothing. On success the grid is
        /// rebuilt from the returned list before the success message is shown.
        /// </summary>
        private void CreateNewUser()
        {
            try
            {
                CreateEditUser userForm = new CreateEditUser();
                userForm.ShowDialog();
                if (userForm.DialogResult == DialogResult.OK)
                {
                    UserInfo[] userList;
                    ServiceResult result;
                    try
                    {
                        result = this._server.LabMUStudioService.addUser(this._server.SessionID, userForm.UserID, userForm.UserName,
                            userForm.UserPassword, userForm.UserProfile, out userList);
                    }
                    catch (System.Net.WebException)
                    {
                        // Network and service failures both become UserSaveFail, which the outer
                        // catch shows before closing the form.
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserSaveFail);
                    }
                    if (result != ServiceResult.OK)
                    {
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserSaveFail);
                    }
                    else
                    {
                        RefreshUserList(userList);
                        MessageBox.Show(Messages.UserCreateSuccess);
                    }
                }
            }
            catch (LabMUStudioException ex)
            {
                foreach (DictionaryEntry message in ex.Data)
                {
                    MessageBox.Show((string)message.Value);
                }
                this.Close();
            }
        }
        /// <summary>
        /// Opens CreateEditUser prefilled with the selected row's values, where roleType is the
        /// label text shown in the grid. On OK it sends updateUser, which takes no password, and
        /// refreshes the grid from the returned list. No success message is shown.
        /// </summary>
        private void EditUser(string userID, string userName, string roleType)
        {
            try
            {
                CreateEditUser infoUser = new CreateEditUser(userID, userName, roleType);
                infoUser.ShowDialog();
                if (infoUser.DialogResult == DialogResult.OK)
                {
                    //AQUI VAI ENVIAR OS DADOS PARA O SERVIÇO
                    UserInfo[] userList;
                    ServiceResult result;
                    try
                    {
                        result = this._server.LabMUStudioService.updateUser(this._server.SessionID, infoUser.UserID, infoUser.UserName,
                        infoUser.UserProfile, out userList);
                    }
                    catch (System.Net.WebException)
                    {
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserEditFail);
                    }
                    if (result != ServiceResult.OK)
                    {
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserEditFail);
                    }
                    else
                        RefreshUserList(userList);
                }
            }
            catch (LabMUStudioException ex)
            {
                foreach (DictionaryEntry message in ex.Data)
                {
                    MessageBox.Show((string)message.Value);
                }
                this.Close();
            }
        }
        /// <summary>
        /// Hands the whole password change to the ChangePassword dialog, passing the server and
        /// user ID. The grid is not refreshed afterwards, since the shown columns do not include
        /// the password.
        /// </summary>
        private void ChangeUserPassword(string userID)
        {
            ChangePassword changePasswordForm = new ChangePassword(this._server, userID, true);
            changePasswordForm.ShowDialog();
        }
        /// <summary>
        /// Asks for Yes/No confirmation first, and a No answer does nothing. On Yes it sends
        /// deleteUser and refreshes the grid from the returned list, then shows the success
        /// message.
        /// </summary>
        private void DeleteUser(string userID)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show(Messages.DeleteUserConfirmationQuestion, Labels.Warning,
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    UserInfo[] userList;
                    ServiceResult result;
                    try
                    {
                        result = this._server.LabMUStudioService.deleteUser(this._server.SessionID, userID, out userList);
                    }
                    catch (System.Net.WebException)
                    {

                        // Network and service failures both become UserDeleteFail.
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserDeleteFail);
                    }
                    if (result != ServiceResult.OK)
                    {
                        throw new LabMUStudioException((int)LabMUStudioExceptionTypes.UserDeleteFail);
                    }
                    else
                    {
                        RefreshUserList(userList);
                        MessageBox.Show(Messages.DeleteUserSuccess);
                    }
                }
            }
            catch (LabMUStudioException ex)
            {
                foreach (DictionaryEntry message in ex.Data)
                {
                    MessageBox.Show((string)message.Value);
                }
                this.Close();
            }
        }
        
        

        //afters
        private void _newToolStripButton_Click(object sender, EventArgs e)
        {
            this.CreateNewUser();
        }
        private void _editToolStripButton_Click(object sender, EventArgs e)
        {
            // CurrentRow only guards that some row is active. The row whose cells are read is the
            // one at _userGridViewIndex, and cells 0, 1 and 2 follow the column order set in
            // createDataTableFromUsers.
            if (_userGridView.CurrentRow != null)
            {
                string userID = _userGridView.Rows[this._userGridViewIndex].Cells[0].Value.ToString();
                string userName = _userGridView.Rows[this._userGridViewIndex].Cells[1].Value.ToString();
                string roleType = this._userGridView.Rows[this._userGridViewIndex].Cells[2].Value.ToString();
                this.EditUser(userID, userName, roleType);
            }
        }
        private void _changePasswordToolStripButton_Click(object sender, EventArgs e)
        {
            // Only the user ID in cell 0 is needed for the password dialog.
            if (_userGridView.CurrentRow != null)
            {
                string userID = _userGridView.Rows[this._userGridViewIndex].Cells[0].Value.ToString();
                this.ChangeUserPassword(userID);
            }
        }
        private void _deleteToolStripButton_Click(object sender, EventArgs e)
        {
            if (_userGridView.CurrentRow != null)
            {
                // The ID is taken from the tracked row. DeleteUser then asks for confirmation
                // before anything is sent.
                string userID = _userGridView.Rows[this._userGridViewIndex].Cells[0].Value.ToString();
                this.DeleteUser(userID);
            }
        }
        private void _closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Keeps _userGridViewIndex in step with the row the user moves to, and the toolbar actions
        /// depend on that index.
        /// </summary>
        private void _userGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this._userGridView.CurrentRow != null)
            {
                // Gives the grid focus so the entered row shows as the active selection.
                this._userGridView.Select();
                // With FullRowSelect and MultiSelect off, the row entered is the one selected; the
                // selection itself may not be set yet while the rows are bound.
                this._userGridViewIndex = e.RowIndex;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when one was created, before the base Form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagement));
            this._userGroupBox = new System.Windows.Forms.GroupBox();
            this._userGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._editToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._changePasswordToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._closeButton = new System.Windows.Forms.Button();
            this._userGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._userGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _userGroupBox
            // 
            this._userGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._userGroupBox.Controls.Add(this._userGridView);
            this._userGroupBox.Location = new System.Drawing.Point(2, 31);
            this._userGroupBox.Name = "_userGroupBox";
            this._userGroupBox.Size = new System.Drawing.Size(516, 339);
            this._userGroupBox.TabIndex = 0;
            this._userGroupBox.TabStop = false;
            this._userGroupBox.Text = "Users";
            // 
            // _userGridView
            // 
            this._userGridView.AllowUserToAddRows = false;
            this._userGridView.AllowUserToDeleteRows = false;
            this._userGridView.AllowUserToResizeRows = false;
            this._userGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._userGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._userGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._userGridView.Location = new System.Drawing.Point(6, 19);
            this._userGridView.MultiSelect = false;
            this._userGridView.Name = "_userGridView";
            this._userGridView.ReadOnly = true;
            this._userGridView.RowHeadersVisible = false;
            this._userGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._userGridView.Size = new System.Drawing.Size(504, 310);
            this._userGridView.TabIndex = 0;
            this._userGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this._userGridView_RowEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._newToolStripButton,
            this._editToolStripButton,
            this._changePasswordToolStripButton,
            this._deleteToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(530, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _newToolStripButton
            // 
            this._newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_newToolStripButton.Image")));
            this._newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._newToolStripButton.Name = "_newToolStripButton";
            this._newToolStripButton.Size = new System.Drawing.Size(51, 22);
            this._newToolStripButton.Text = "&New";
            this._newToolStripButton.Click += new System.EventHandler(this._newToolStripButton_Click);
            // 
            // _editToolStripButton
            // 
            this._editToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_editToolStripButton.Image")));
            this._editToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._editToolStripButton.Name = "_editToolStripButton";
            this._editToolStripButton.Size = new System.Drawing.Size(114, 22);
            this._editToolStripButton.Text = "toolStripButton1";
            this._editToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._editToolStripButton.Click += new System.EventHandler(this._editToolStripButton_Click);
            // 
            // _changePasswordToolStripButton
            // 
            this._changePasswordToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_changePasswordToolStripButton.Image")));
            this._changePasswordToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._changePasswordToolStripButton.Name = "_changePasswordToolStripButton";
            this._changePasswordToolStripButton.Size = new System.Drawing.Size(114, 22);
            this._changePasswordToolStripButton.Text = "toolStripButton1";
            this._changePasswordToolStripButton.Click += new System.EventHandler(this._changePasswordToolStripButton_Click);
            // 
            // _deleteToolStripButton
            // 
            this._deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_deleteToolStripButton.Image")));
            this._deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._deleteToolStripButton.Name = "_deleteToolStripButton";
            this._deleteToolStripButton.Size = new System.Drawing.Size(114, 22);
            this._deleteToolStripButton.Text = "toolStripButton2";
            this._deleteToolStripButton.Click += new System.EventHandler(this._deleteToolStripButton_Click);
            // 
            // _closeButton
            // 
            this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._closeButton.Location = new System.Drawing.Point(443, 376);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.TabIndex = 2;
            this._closeButton.Text = "Close";
            this._closeButton.UseVisualStyleBackColor = true;
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // UserManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 410);
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._userGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserManagement";
            this._userGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._userGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
