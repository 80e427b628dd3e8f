/*
 * Lets the user pick a room by listing configurations from the server in the left grid and,
 * whenever a configuration row is entered, that configuration's rooms in the right grid. Each load
 * turns the service's array into a DataTable whose first column is a hidden id, binds it, restores
 * the earlier sort and sets fill weights by column index. Row-enter handlers keep the chosen
 * configuration and room ids in fields. Import, reached by the button, the Enter key through
 * AcceptButton or a double-click, copies the selected room's id, sets DialogResult.OK and closes.
 * A WebException during either load closes the form and is rethrown as LabMUStudioException.
 */
namespace LorbeDex.UI.Configs___Users
{
    using LorbeDex.Properties;
    using LorbeDex.Services;
    using LorbeDex.Structure;
    using LabMUStudio_Common.Utils;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// ConfigId and RoomId carry the dialog's result, and RoomId is refreshed by import just before
    /// DialogResult.OK is set.
    /// </summary>
    public class RoomManagement : Form
    {
        private UserRoleType _userRole;
        private Server _server;
        /// <summary>
        /// Supplies the current user, whose UserType decides which configurations are listed.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Rebuilt on each load and bound as the grid's DataSource.
        /// </summary>
        private DataTable _configsDataTable;
        /// <summary>
        /// LoadConfigurations re-selects this row only while it is below the current row count.
        /// </summary>
        private int _configTableSelectedIndex;
        /// <summary>
        /// Comes from the hidden first column of the entered configuration row, and LoadRooms
        /// passes it to listRooms, so it must be set before rooms are loaded.
        /// </summary>
        private string _selectedConfigId;
        private DataTable _roomsDataTable;
        private int _roomTableSelectedIndex;
        private string _selectedRoomId;

        /// <summary>
        /// InitializeComponent must run first because the label and load steps write to the
        /// controls it creates.
        /// </summary>
        public RoomManagement(UserRoleType userRole, Server server, MainForm mainForm)
        {
            this._userRole = userRole;
            this._server = server;
            this._mainForm = mainForm;            
            this._configTableSelectedIndex = 0;
            this._roomTableSelectedIndex = 0;

            InitializeComponent();
            InitializeLanguageLabels();
            LoadConfigurations();

            // Column 3 is the Date column, so configurations start newest first.
            if (_configsGridView.Rows.Count > 0)
            {
                _configsGridView.Rows[this._configTableSelectedIndex].Selected = true;
                _configsGridView.Sort(this._configsGridView.Columns[3], ListSortDirection.Descending);
            }

            // Rooms exist here only if entering a configuration row has already run LoadRooms,
            // since that handler is its only caller; column 1 is Name.
            if (_roomsGridView.Rows.Count > 0)
            {
                _roomsGridView.Rows[this._roomTableSelectedIndex].Selected = true;
                _roomsGridView.Sort(this._roomsGridView.Columns[1], ListSortDirection.Descending);
            }
        }

        private void InitializeLanguageLabels()
        {
            this.Text = Labels.ImportRoom;
            this._closeButton.Text = Labels.Close;
            this._importButton.Text = Labels.Import;
            this._groupBoxConfigs.Text = Labels.Configs;
            this._groupBoxRooms.Text = Labels.Rooms;
        }

        public string ConfigId
        {
            get { return this._selectedConfigId; }
        }

        public string RoomId
        {
            get { return this._selectedRoomId; }
        }

        /// <summary>
        /// The button also has DialogResult.Cancel and is the form's CancelButton, so Escape ends
        /// the same way.
        /// </summary>
        private void _closeButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// If the rooms grid is empty, nothing happens and the dialog stays open.
        /// </summary>
        private void import()
        {
            if (this._roomsGridView.Rows.Count > 0)
            {
                this._roomTableSelectedIndex = this._roomsGridView.SelectedRows[0].Index;
                // Cell 0 is the hidden id column, not the visible name.
                this._selectedRoomId = this._roomsGridView.Rows[this._roomTableSelectedIndex].Cells[0].Value.ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void _importButton_Click(object sender, System.EventArgs e)
        {
            import();

        }

        /// <summary>
        /// Rebuilds the configurations grid from the server while keeping the user's sort column
        /// and direction across the reload.
        /// </summary>
        private void LoadConfigurations()
        {
            try
            {
                // Captured before the data source is dropped, because unbinding loses the grid's
                // sort state.
                DataGridViewColumn oldSortColumn = this._configsGridView.SortedColumn;
                int sortColumnIndex = 3;
                if (oldSortColumn != null) sortColumnIndex = oldSortColumn.Index;
                ListSortDirection sortMode;
                SortOrder sortOrder = this._configsGridView.SortOrder;

                // Reload _configsGridView
                this._configsGridView.DataSource = null;
                // The grid is unbound first because Rows.Clear fails on a data-bound DataGridView.
                this._configsGridView.Refresh();
                this._configsGridView.Rows.Clear();


                // Any network failure here is caught below as a WebException.
                ConfigurationInfo[] configs = _server.LabMUStudioService.listConfigurations(_server.SessionID);

                // Create Data Table
                this._configsDataTable = createDataTableFromConfigs(configs);

                // Fill _configsGridView with Data Table
                this._configsGridView.DataSource = this._configsDataTable;

                // Reorganize it
                if (oldSortColumn != null)
                {
                    // Maps the grid's SortOrder to the ListSortDirection that Sort expects.
                    if (sortOrder == SortOrder.Ascending)
                        sortMode = ListSortDirection.Ascending;
                    else
                        sortMode = ListSortDirection.Descending;
                    this._configsGridView.Sort(this._configsGridView.Columns[sortColumnIndex], sortMode);
                }

                // Resize columns
                this._configsGridView.Columns[0].FillWeight = 1F;
                // In Fill mode, widths follow these weights, so description (140) gets 1.4 times
                // the name's width (100) and author half of it.
                this._configsGridView.Columns[1].FillWeight = 100F;
                this._configsGridView.Columns[2].FillWeight = 50F;
                this._configsGridView.Columns[3].FillWeight = 90F;
                this._configsGridView.Columns[4].FillWeight = 140F;

                // Hide id
                this._configsGridView.Columns[0].Visible = false;

                // Select First Row
                if (this._configsGridView.Rows.Count > 0
                    && this._configTableSelectedIndex < _configsGridView.Rows.Count)
                    _configsGridView.Rows[this._configTableSelectedIndex].Selected = true;

            }
            catch (System.Net.WebException)
            {
                // A network failure closes the dialog and is rethrown as the application's own
                // exception with CONFIGS_LOAD_ERROR, so the caller must handle it.
                this.Close();
                throw new LabMUStudioException(LabMUStudioException.CONFIGS_LOAD_ERROR);
            }
        }

        private DataTable createDataTableFromConfigs(ConfigurationInfo[] configs)
        {
            DataTable upTable = new DataTable();
           
            upTable.Columns.Add(Labels.Id, typeof(string));
            upTable.Columns.Add(Labels.ConfigName, typeof(string));
            upTable.Columns.Add(Labels.Author, typeof(string));
            // Typed as DateTime so sorting on this column orders by time, not by text.
            upTable.Columns.Add(Labels.Date, typeof(System.DateTime));
            upTable.Columns.Add(Labels.Description, typeof(string));

            foreach (ConfigurationInfo cf in configs)
            {
                // Admins see every configuration; all other users see only those with isPublic
                // set.
                if (this._mainForm.user.UserType == UserRoleType.TYPE_ADMIN ||
                   (this._mainForm.user.UserType != UserRoleType.TYPE_ADMIN && cf.isPublic))
                {
                    // Appends an empty row, and i is its index for the cell writes below.
                    upTable.Rows.Add();
                    int i = upTable.Rows.Count - 1;
                    // The service sends dates as Unix timestamps.
                    System.DateTime date = CommonFunctions.UNIXtoDateTime(cf.date);
                    upTable.Rows[i][0] = cf.id;
                    upTable.Rows[i][1] = cf.name;
                    upTable.Rows[i][2] = cf.author;
                    upTable.Rows[i][3] = date;
                    upTable.Rows[i][4] = cf.description;
                }
            }
            return upTable;
        }

        /// <summary>
        /// Entering a configuration row records its id, reloads that configuration's rooms and then
        /// takes the room selection from the fresh list, so RoomId never points at a room of the
        /// previous configuration.
        /// </summary>
        private void _configsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this._configsGridView.CurrentRow != null)
            {
                this._configsGridView.Select();
                this._configTableSelectedIndex = e.RowIndex;
                this._selectedConfigId = this._configsGridView.Rows[this._configTableSelectedIndex].Cells[0].Value.ToString();
                LoadRooms();

                if (this._roomsGridView.Rows.Count > 0)
                {
                    // The first selected row of the new room list becomes the current room.
                    this._roomTableSelectedIndex = this._roomsGridView.SelectedRows[0].Index;
                    this._selectedRoomId = this._roomsGridView.Rows[this._roomTableSelectedIndex].Cells[0].Value.ToString();
                }
            }
        }

        private void LoadRooms()
        {
            try
            {
                DataGridViewColumn oldSortColumn = this._roomsGridView.SortedColumn;
                int sortColumnIndex = 0;
                if (oldSortColumn != null) sortColumnIndex = oldSortColumn.Index;
                ListSortDirection sortMode;
                SortOrder sortOrder = this._roomsGridView.SortOrder;

                // Reload _roomsGridView
                this._roomsGridView.DataSource = null;
                this._roomsGridView.Refresh();
                this._roomsGridView.Rows.Clear();


                // Rooms are fetched for the configuration recorded in _selectedConfigId.
                RoomInfo[] rooms = _server.LabMUStudioService.listRooms(_server.SessionID, this._selectedConfigId);

                // Create Data Table
                this._roomsDataTable = createDataTableFromRooms(rooms);

                // Fill _roomsGridView with Data Table
                this._roomsGridView.DataSource = this._roomsDataTable;

                // Reorganize it
                if (oldSortColumn != null)
                {
                    if (sortOrder == SortOrder.Ascending)
                        sortMode = ListSortDirection.Ascending;
                    else
                        sortMode = ListSortDirection.Descending;
                    this._roomsGridView.Sort(this._roomsGridView.Columns[sortColumnIndex], sortMode);
                }

                // Resize columns
                this._roomsGridView.Columns[0].FillWeight = 1F;
                // The description column gets twice the name's width.
                this._roomsGridView.Columns[1].FillWeight = 40F;
                this._roomsGridView.Columns[2].FillWeight = 80F;

                // Hide id
                this._roomsGridView.Columns[0].Visible = false;
            }
            catch (System.Net.WebException)
            {
                // A room-loading failure reports the same error code as a configuration failure.
                this.Close();
                throw new LabMUStudioException(LabMUStudioException.CONFIGS_LOAD_ERROR);
            }
        }

        private DataTable createDataTableFromRooms(RoomInfo[] rooms)
        {
            DataTable upTable = new DataTable();
           
            upTable.Columns.Add(Labels.Id, typeof(string));
            upTable.Columns.Add(Labels.Name, typeof(string));
            upTable.Columns.Add(Labels.Description, typeof(string));
            
            // Rooms are not filtered by role; every returned room is listed.
            foreach (RoomInfo rm in rooms)
            {
                upTable.Rows.Add();
                int i = upTable.Rows.Count - 1;
                upTable.Rows[i][0] = rm.id;
                upTable.Rows[i][1] = rm.name;
                upTable.Rows[i][2] = rm.description;
            }
            return upTable;
        }

        /// <summary>
        /// Keeps RoomId in step with the room row the user moves to.
        /// </summary>
        private void _roomsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this._roomsGridView.CurrentRow != null)
            {
                this._roomsGridView.Select();
                this._roomTableSelectedIndex = e.RowIndex;
                this._selectedRoomId = this._roomsGridView.Rows[this._roomTableSelectedIndex].Cells[0].Value.ToString();
            }
        }

        /// <summary>
        /// A double-click on the rooms grid imports directly, like the Import button.
        /// </summary>
        private void _roomsGridView_DoubleClick(object sender, System.EventArgs e)
        {
            import();
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomManagement));
            this._groupBoxConfigs = new System.Windows.Forms.GroupBox();
            this._configsGridView = new System.Windows.Forms.DataGridView();
            this._closeButton = new System.Windows.Forms.Button();
            this._importButton = new System.Windows.Forms.Button();
            this._groupBoxRooms = new System.Windows.Forms.GroupBox();
            this._roomsGridView = new System.Windows.Forms.DataGridView();
            this._groupBoxConfigs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._configsGridView)).BeginInit();
            this._groupBoxRooms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._roomsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBoxConfigs
            // 
            this._groupBoxConfigs.Controls.Add(this._configsGridView);
            this._groupBoxConfigs.Location = new System.Drawing.Point(2, 2);
            this._groupBoxConfigs.Name = "_groupBoxConfigs";
            this._groupBoxConfigs.Size = new System.Drawing.Size(448, 428);
            this._groupBoxConfigs.TabIndex = 0;
            this._groupBoxConfigs.TabStop = false;
            this._groupBoxConfigs.Text = "Configurations";
            // 
            // _configsGridView
            // 
            this._configsGridView.AllowUserToAddRows = false;
            this._configsGridView.AllowUserToDeleteRows = false;
            this._configsGridView.AllowUserToResizeRows = false;
            this._configsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._configsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._configsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._configsGridView.Location = new System.Drawing.Point(3, 16);
            this._configsGridView.MultiSelect = false;
            this._configsGridView.Name = "_configsGridView";
            this._configsGridView.ReadOnly = true;
            this._configsGridView.RowHeadersVisible = false;
            this._configsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._configsGridView.Size = new System.Drawing.Size(442, 409);
            this._configsGridView.TabIndex = 0;
            this._configsGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this._configsGridView_RowEnter);
            // 
            // _closeButton
            // 
            this._closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._closeButton.Location = new System.Drawing.Point(702, 407);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.TabIndex = 1;
            this._closeButton.Text = "Close";
            this._closeButton.UseVisualStyleBackColor = true;
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // _importButton
            // 
            this._importButton.Location = new System.Drawing.Point(621, 406);
            this._importButton.Name = "_importButton";
            this._importButton.Size = new System.Drawing.Size(75, 23);
            this._importButton.TabIndex = 2;
            this._importButton.Text = "Import";
            this._importButton.UseVisualStyleBackColor = true;
            this._importButton.Click += new System.EventHandler(this._importButton_Click);
            // 
            // _groupBoxRooms
            // 
            this._groupBoxRooms.Controls.Add(this._roomsGridView);
            this._groupBoxRooms.Location = new System.Drawing.Point(453, 2);
            this._groupBoxRooms.Name = "_groupBoxRooms";
            this._groupBoxRooms.Size = new System.Drawing.Size(324, 399);
            this._groupBoxRooms.TabIndex = 3;
            this._groupBoxRooms.TabStop = false;
            this._groupBoxRooms.Text = "Rooms";
            // 
            // _roomsGridView
            // 
            this._roomsGridView.AllowUserToAddRows = false;
            this._roomsGridView.AllowUserToDeleteRows = false;
            this._roomsGridView.AllowUserToResizeRows = false;
            this._roomsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._roomsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._roomsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._roomsGridView.Location = new System.Drawing.Point(3, 16);
            this._roomsGridView.MultiSelect = false;
            this._roomsGridView.Name = "_roomsGridView";
            this._roomsGridView.ReadOnly = true;
            this._roomsGridView.RowHeadersVisible = false;
            this._roomsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._roomsGridView.Size = new System.Drawing.Size(318, 380);
            this._roomsGridView.TabIndex = 0;
            this._roomsGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this._roomsGridView_RowEnter);
            this._roomsGridView.DoubleClick += new System.EventHandler(this._roomsGridView_DoubleClick);
            // 
            // RoomManagement
            // 
            this.AcceptButton = this._importButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._closeButton;
            this.ClientSize = new System.Drawing.Size(780, 435);
            this.Controls.Add(this._groupBoxRooms);
            this.Controls.Add(this._importButton);
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this._groupBoxConfigs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(796, 473);
            this.MinimumSize = new System.Drawing.Size(796, 473);
            this.Name = "RoomManagement";
            this.Text = "RoomManagement";
            this._groupBoxConfigs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._configsGridView)).EndInit();
            this._groupBoxRooms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._roomsGridView)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both grids are created read-only and single-select, with full-row selection and
        /// fill-sized columns.
        /// </summary>
        private GroupBox _groupBoxConfigs;
        private DataGridView _configsGridView;
        private Button _closeButton;
        private Button _importButton;
        private GroupBox _groupBoxRooms;
        private DataGridView _roomsGridView;
    }
}
