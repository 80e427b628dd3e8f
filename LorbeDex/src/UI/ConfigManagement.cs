/*
 * Manages the configurations held on a server from a dialog window. It fetches them through
 * _server.LabMUStudioService and shows them in a bound grid. The user can open, copy, delete,
 * activate or stop, export or import the selected configuration, and save or clear its parameters.
 * Each action reads the selected row through _currentRow, calls one service method with
 * _server.SessionID, and on success reloads the whole list with LoadConfigurations. Grid events
 * keep _currentRow, _configTableSelectedIndex and _selectedId in step, and
 * changeOptionsDinamically sets the toolbar buttons from them and from _activeConfig. Service
 * failures are raised as LabMUStudioException, and each handler shows every entry of its Data as
 * an error box.
 */
namespace LorbeDex.UI
{
    using LorbeDex.Properties;
    using LorbeDex.Services;
    using LorbeDex.Structure;
    using LorbeDex.UI.Configs___Users;
    using LabMUStudio_Common.Utils;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class ConfigManagement : Form
    {
        private System.Windows.Forms.Button _closeButton;
        private System.Windows.Forms.DataGridView _configsGridView;
        private System.Windows.Forms.GroupBox _groupBoxConfigs;
        private System.Windows.Forms.ToolStripButton _activateStopToolStripButton;
        private System.Windows.Forms.ToolStripButton _clearParamsToolStripButton;
        private System.Windows.Forms.ToolStripButton _copyToolStripButton;
        /// <summary>
        /// Row that every action reads its configuration id and other cells from. It is null until
        /// a row has been selected, and each action checks for that before doing anything, except
        /// saveSelectedConfigParameters.
        /// </summary>
        private System.Windows.Forms.DataGridViewRow _currentRow;
        private System.Windows.Forms.ToolStripButton _deleteToolStripButton;
        private System.Windows.Forms.ToolStripButton _exportToolStripButton;
        private System.Windows.Forms.ToolStripButton _importToolStripButton;
        private System.Windows.Forms.ToolStripButton _openToolStripButton;
        private System.Windows.Forms.ToolStripButton _saveParamsToolStripButton;
        /// <summary>
        /// Owning window, used for the ShowEasterEgg flag, the Modified flag, saving the current
        /// configuration and loading the chosen one.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Gives access to the service, the session id sent with every call, the user id and the
        /// user profile.
        /// </summary>
        private LorbeDex.Services.Server _server;
        private System.Windows.Forms.ToolStrip _configsToolStrip;
        /// <summary>
        /// Id of the configuration the server reports as active, or null when none is known.
        /// createDataTableFromConfigs only ever sets it, so the stop paths clear it themselves
        /// before reloading.
        /// </summary>
        private string _activeConfig;
        /// <summary>
        /// Table built from the last server listing and bound as the grid's DataSource. Its column
        /// order (0 id, 1 name, 2 access, 3 author, 4 rooms, 5 date, 6 active image, 7 saved flag,
        /// 8 description) is what every Cells[n] lookup in this class relies on.
        /// </summary>
        private DataTable _configsDataTable;
        /// <summary>
        /// Grid index of the selected row. It is only valid while it is below Rows.Count, and the
        /// methods that use it check this first.
        /// </summary>
        private int _configTableSelectedIndex;
        private IContainer components;
        /// <summary>
        /// Id of the selected configuration, kept so that the same row can be found again after a
        /// reload or a sort moves it. An empty string means that no row is remembered and row 0 is
        /// used.
        /// </summary>
        private string _selectedId;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Role passed in by the caller. STUDENT gets the restricted toolbar and is skipped by
        /// changeOptionsDinamically.
        /// </summary>
        private LabMUStudio_Common.Utils.UserRoleType _userRole;

        /// <summary>
        /// Builds the controls, loads the list from the server and selects the first row. A load
        /// failure is not thrown to the caller: the LabMUStudioException raised by
        /// LoadConfigurations is caught here and its messages are shown.
        /// </summary>
        public ConfigManagement(LabMUStudio_Common.Utils.UserRoleType userRole, LorbeDex.Services.Server server, MainForm mainForm)
        {
            this._userRole = userRole;
            this._server = server;
            this._currentRow = null;
            this._mainForm = mainForm;
            this._activeConfig = null;
            _configTableSelectedIndex = 0;
            _selectedId = "";

            InitializeComponent();
            // Runs after InitializeComponent so that the localized texts replace the designer's
            // fixed English ones.
            InitializeLanguageLabels();
            // These three handlers are attached here, while RowEnter, Sorted and KeyUp are
            // attached in InitializeComponent. The CellEnter handler is empty.
            this._configsGridView.CellEnter += new DataGridViewCellEventHandler(this._configsGridView_CellEnter);
            this._configsGridView.DoubleClick += new System.EventHandler(this._configsGridView_DoubleClick);
            this._configsGridView.Click += new System.EventHandler(this._configsGridView_Click);

            try
            {
                // This comes first because the role view, the row selection and the sort below all
                // work on the rows it binds.
                this.LoadConfigurations();

                // Done after the load, which may already have run changeOptionsDinamically. That
                // method leaves STUDENT's buttons alone, so the buttons disabled here stay
                // disabled.
                if (userRole == UserRoleType.STUDENT)
                    this.BuildEngineerView();

                if (this._configsGridView.Rows.Count > 0)
                {
                    // Marks row 0, the current row set by the load, as selected before the sort,
                    // so the selection is carried into the Sorted handler.
                    _configsGridView.Rows[_configTableSelectedIndex].Selected = true;
                    _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
                    // Orders the list by date, newest first. Sort raises Sorted, and
                    // _configsGridView_Sorted then reselects the row whose id is in _selectedId.
                    _configsGridView.Sort(_configsGridView.Columns[5], ListSortDirection.Descending);
                }
                // Turned off whatever the load decided, so Save parameters is off when the dialog
                // opens.
                this._saveParamsToolStripButton.Enabled = false;

                // Images from CommonFunctions replace the designer resource images on every button
                // except Copy.
                this._openToolStripButton.Image = CommonFunctions.OtherImages("openFolder");
                this._deleteToolStripButton.Image = CommonFunctions.OtherImages("delete");
                this._activateStopToolStripButton.Image = CommonFunctions.OtherImages("activateConfig");
                this._importToolStripButton.Image = CommonFunctions.OtherImages("importConfig");
                this._exportToolStripButton.Image = CommonFunctions.OtherImages("exportConfig");
                this._saveParamsToolStripButton.Image = CommonFunctions.OtherImages("saveParams");
                this._clearParamsToolStripButton.Image = CommonFunctions.OtherImages("clearSavedParams");
            }
            catch (LabMUStudioException e)
            {
                // A LabMUStudioException keeps its texts in Data, and each entry is shown in its
                // own box.
                foreach (System.Collections.DictionaryEntry de in e.Data)
                    MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initializes the language of labels depending on the applied culture info
        /// </summary>
        private void InitializeLanguageLabels()
        {
            // Only texts are set here. The Stop/Activate text of _activateStopToolStripButton is
            // switched later by changeOptionsDinamically.
            this.Text = Labels.ConfigManagement;
            this._closeButton.Text = Labels.Close;
            this._groupBoxConfigs.Text = Labels.Configs;
            this._openToolStripButton.Text = Labels.Open;
            this._copyToolStripButton.Text = Labels.Copy;
            this._activateStopToolStripButton.Text = Labels.Activate;
            this._deleteToolStripButton.Text = Labels.Delete;
            this._exportToolStripButton.Text = Labels.Export;
            this._importToolStripButton.Text = Labels.Import;
            this._saveParamsToolStripButton.Text = Labels.SaveParameters;
            this._clearParamsToolStripButton.Text = Labels.ClearSavedParameters;
        }

        #region METHODS
        #region LOGIC METHODS
        #region LOADING METHODS

        /// <summary>
        /// Clears the _configsDataTable and fills it with all the available
        /// configurations. Finally binds it to the _configsGridView (in UI) using 
        /// appropriate mappings.
        /// </summary>
        private void LoadConfigurations()
        {
            try
            {
                // Sort column and direction are read before the DataSource is reset, since
                // rebinding a new table drops the grid's sort.
                DataGridViewColumn sortColumn = _configsGridView.SortedColumn;
                int ColumnIndex = 5;
                if (sortColumn != null)
                    ColumnIndex = sortColumn.Index;
                SortOrder order = _configsGridView.SortOrder;

                // clear the existing data
                _configsGridView.DataSource = null;
                _configsGridView.Refresh();
                _configsGridView.Rows.Clear();

                // grab the new list of configurations
                ConfigurationInfo[] configs;
                // A WebException from this call is turned into CONFIGS_LOAD_ERROR by the catch at
                // the end.
                configs = _server.LabMUStudioService.listConfigurations(_server.SessionID);

                // Also sets _activeConfig when the listing marks a configuration active.
                _configsDataTable = createDataTableFromConfigs(configs);

                // Binding and sorting raise RowEnter, which overwrites _selectedId, so the id is kept
                // here and put back before the selection is restored below.
                string selectedId = _selectedId;
                _configsGridView.DataSource = _configsDataTable;

                ListSortDirection dir;
                // Sorts again only if the user had sorted before. Otherwise rows keep the
                // service's order until a caller sorts, as the constructor does with the date
                // column.
                if (sortColumn != null)
                {
                    DataGridViewColumn column = _configsGridView.Columns[ColumnIndex];
                    // Any order other than Ascending, including None, is applied as Descending.
                    if (order == SortOrder.Ascending)
                        dir = ListSortDirection.Ascending;
                    else
                        dir = ListSortDirection.Descending;
                    _configsGridView.Sort(column, dir);

                }
                else
                {
                    dir = ListSortDirection.Ascending;
                }

                // Column 0 holds the configuration id. It is hidden when the main window's
                // ShowEasterEgg flag is set, but its cells are still read by every action.
                if (_mainForm.ShowEasterEgg)
                    _configsGridView.Columns[0].Visible = false;
                else
                    _configsGridView.Columns[0].Visible = true;

                // With AutoSizeColumnsMode.Fill the width is shared in proportion to these
                // weights, and columns 0 and 1 keep the default weight of 100. With all columns
                // shown the total is 100+100+60+70+50+110+60+75+250 = 875, so the description
                // column gets 250/875, about 29 percent of the width.
                _configsGridView.Columns[2].FillWeight = 60;
                _configsGridView.Columns[3].FillWeight = 70;
                _configsGridView.Columns[4].FillWeight = 50;
                _configsGridView.Columns[5].FillWeight = 110;
                _configsGridView.Columns[6].FillWeight = 60;
                _configsGridView.Columns[7].FillWeight = 75;
                _configsGridView.Columns[8].FillWeight = 250;

                // This runs with the index of the row binding and sorting entered. Moving the current
                // cell below runs it again through RowEnter for the restored row.
                this.changeOptionsDinamically();
                // Puts back the id saved before binding, so the search below looks for the row
                // selected before the reload and not the one binding happened to enter.
                _selectedId = selectedId;

                // On an empty list nothing is selected, and _currentRow keeps its last value.
                if ((_configsGridView.Rows.Count > 0) && (_configTableSelectedIndex < _configsGridView.Rows.Count))
                {
                    if (_selectedId != "")
                    {
                        foreach (DataGridViewRow row in _configsGridView.Rows)
                        {
                            // Reset on every pass, so when no row has the saved id the loop ends
                            // with index 0 and the first row is selected. For example, after the
                            // selected configuration is gone from the server, row 0 becomes
                            // current.
                            _configTableSelectedIndex = 0;
                            // Compares the id cell with Equals, so the match is exact and
                            // case-sensitive.
                            if (row.Cells[0].Value.Equals(_selectedId))
                            {
                                _configTableSelectedIndex = row.Index;
                                break;
                            }
                        }
                    }
                    else
                        _configTableSelectedIndex = 0;
                    // Cell 1 (the name) is used because cell 0 may be hidden, and a hidden cell
                    // cannot be made current. Changing CurrentCell raises RowEnter, which updates
                    // _selectedId and the buttons for this row.
                    _configsGridView.CurrentCell = _configsGridView.Rows[_configTableSelectedIndex].Cells[1];
                    _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
                }
            }
            catch (WebException err)
            {
                // When the server cannot be reached, the window is closed and CONFIGS_LOAD_ERROR is raised.
                // The constructor shows the messages it carries.
                this.Close();
                // Only WebException is turned into CONFIGS_LOAD_ERROR. Other exceptions from the
                // service or the grid leave this method unchanged.
                throw new LabMUStudioException(LabMUStudioException.CONFIGS_LOAD_ERROR);
            }
        }

        /// <summary>
        /// Create a DataTable to be binded to the actual DataGridView. After
        /// creating it, populates the Table with available configurations.
        /// </summary>
        /// <param name="configs">ConfigurationInfo[]</param>
        /// <returns>Loaded DataTable</returns>
        private DataTable createDataTableFromConfigs(ConfigurationInfo[] configs)
        {
            // Column types decide how the grid sorts and displays them: rooms sort numerically,
            // the date sorts chronologically, the active flag is shown as an image and the saved
            // flag as a check box.
            DataTable table = new DataTable();

            table.Columns.Add(Labels.ConfigID, typeof(string));
            table.Columns.Add(Labels.ConfigName, typeof(string));
            // The access column holds the localized Public or Private text, not a bool, and
            // openSelectedConfig compares that text against Labels.Public.
            table.Columns.Add(Labels.Access, typeof(string));
            table.Columns.Add(Labels.Author, typeof(string));
            table.Columns.Add(Labels.Rooms, typeof(int));
            table.Columns.Add(Labels.Date, typeof(DateTime));
            table.Columns.Add(Labels.Active, typeof(Image));
            table.Columns.Add(Labels.SavedParameters, typeof(bool));
            table.Columns.Add(Labels.Description, typeof(string));

            int rowNum;
            DateTime configDateTime;
            foreach (ConfigurationInfo config in configs)
            {
                // Adds an empty row and fills it by index, so a null array throws in the foreach
                // and an empty array gives a table with columns and no rows.
                table.Rows.Add();
                rowNum = table.Rows.Count - 1;

                // The service sends the date as a UNIX time, which is turned into a DateTime here
                // so that column 5 sorts by time.
                configDateTime = CommonFunctions.UNIXtoDateTime(config.date);
                table.Rows[rowNum][0] = config.id;
                table.Rows[rowNum][1] = config.name;
                if (config.isPublic)
                    table.Rows[rowNum][2] = Labels.Public;
                else
                    table.Rows[rowNum][2] = Labels.Private;
                table.Rows[rowNum][3] = config.author;
                table.Rows[rowNum][4] = config.numberOfRooms;
                table.Rows[rowNum][5] = configDateTime;
                if (config.active)
                {
                    table.Rows[rowNum][6] = CommonFunctions.OtherImages("activateConfig");
                    // If more than one configuration is marked active, the last one in the listing
                    // is kept.
                    _activeConfig = config.id;
                }
                else
                    table.Rows[rowNum][6] = CommonFunctions.OtherImages("blankIcon");
                table.Rows[rowNum][7] = config.hasSavedParams;
                table.Rows[rowNum][8] = config.description;
            }

            return table;
        }

        #endregion LOADING METHODS

        #region VIEW METHODS

        /// <summary>
        /// Configures the existing UI for the restricted user role
        /// </summary>
        private void BuildEngineerView()
        {
            // These three buttons stay off for the restricted role. The other actions stay
            // available and check access in their own code or on the server.
            _activateStopToolStripButton.Enabled = false;
            _saveParamsToolStripButton.Enabled = false;
            _clearParamsToolStripButton.Enabled = false;
        }

        /// <summary>
        /// Changes individual options of the UI depending on the current inernal
        /// state.
        /// </summary>
        private void changeOptionsDinamically()
        {
            // The guard makes this a no-op on an empty list or a stale index, and it is also
            // skipped for STUDENT. Example: _activeConfig is "A" and the selected row's id is "A"
            // with column 7 true; the button then reads Stop, Save parameters is on, Delete is off
            // and Clear is on.
            if ((_configsGridView.Rows.Count > 0) && (_configTableSelectedIndex < _configsGridView.Rows.Count))
            {
                // Re-reads the row from the index, so callers only need to update
                // _configTableSelectedIndex before calling.
                _currentRow = _configsGridView.Rows[_configTableSelectedIndex];

                if (_userRole != UserRoleType.STUDENT)
                {
                    string selectedConfigID = _currentRow.Cells[0].Value.ToString();

                    if (_activeConfig != null)
                    {
                        // When the selected row is the running configuration, the same button
                        // stops it, its parameters can be saved and it cannot be deleted. Any
                        // other row gets Activate, no save and Delete enabled.
                        if (_activeConfig.Equals(selectedConfigID))
                        {
                            this._activateStopToolStripButton.Text = Labels.Stop;
                            this._activateStopToolStripButton.Image = CommonFunctions.OtherImages("stopInstance");
                            this._saveParamsToolStripButton.Enabled = true;
                            this._deleteToolStripButton.Enabled = false;
                        }
                        else
                        {
                            this._saveParamsToolStripButton.Enabled = false;
                            this._activateStopToolStripButton.Text = Labels.Activate;
                            this._activateStopToolStripButton.Image = CommonFunctions.OtherImages("activateConfig");
                            this._deleteToolStripButton.Enabled = true;
                        }

                        // Clear saved parameters follows the saved flag of the selected row in
                        // every case, since there is nothing to clear otherwise.
                        bool saveStatus = (bool)_currentRow.Cells[7].Value;
                        if (saveStatus)
                            this._clearParamsToolStripButton.Enabled = true;
                        else
                            this._clearParamsToolStripButton.Enabled = false;
                    }
                    else
                    {
                        // With no active configuration every row can be deleted or activated, and
                        // nothing can be saved.
                        this._deleteToolStripButton.Enabled = true;
                        this._activateStopToolStripButton.Text = Labels.Activate;
                        this._activateStopToolStripButton.Image = CommonFunctions.OtherImages("activateConfig");
                        this._saveParamsToolStripButton.Enabled = false;
                        bool saveStatus = (bool)_currentRow.Cells[7].Value;
                        if (saveStatus)
                            this._clearParamsToolStripButton.Enabled = true;
                        else
                            this._clearParamsToolStripButton.Enabled = false;
                    }
                }
            }
        }
        #endregion VIEW METHODS

        #region CONTROLLER METHODS

        /// <summary>
        /// Deletion procedure of a configuration.
        /// </summary>
        private void deleteSelectedConfig()
        {
            if (_currentRow != null)
            {
                try
                {
                    // The id is read before the checks because both the active test and the
                    // service call use it.
                    string selectedConfigID = _currentRow.Cells[0].Value.ToString();
                    //prevent deletion of an active config
                    if ((_activeConfig != null) && (_activeConfig.Equals(selectedConfigID)))
                    {
                        // Deleting the running configuration is refused in the dialog. The Delete
                        // button is also disabled for it by changeOptionsDinamically, but the
                        // Delete key reaches this method directly.
                        MessageBox.Show(Messages.ActiveConfigError,
                        Labels.LabMUStudio,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                        return;
                    }

                    // Configurate message box to be shown
                    DialogResult result = MessageBox.Show(Messages.DeleteConfigConfirmationQuestion, Labels.Warning, MessageBoxButtons.YesNo);
                    // Only an explicit No cancels. The box offers only Yes and No, so any other
                    // result goes on with the deletion.
                    if (result == DialogResult.No)
                        return;

                    ServiceResult deleteResult = _server.LabMUStudioService.deleteConfiguration(
                        _server.SessionID,
                        selectedConfigID);

                    if (deleteResult == ServiceResult.OK)
                    {
                        MessageBox.Show(Messages.ConfigDeleted,
                        Labels.LabMUStudio,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                        // The deleted row was not the active one, since that case returned above.
                        _activeConfig = null;
                        // Chooses which row to select after the reload. A first or last position
                        // resets the index to 0, and the row after it is then used.
                        if ((_configTableSelectedIndex <= 0) || (_configTableSelectedIndex >= _configsGridView.Rows.Count - 1))
                        {
                            _configTableSelectedIndex = 0;
                        }

                        _currentRow = _configsGridView.Rows[_configTableSelectedIndex];

                        if (_configsGridView.Rows.Count > 1)
                        {

                            // Stores the id of the row after the deleted one as the row to select
                            // after the reload. Example: with 5 rows and index 2, the id in row 3
                            // is kept; with index 4 (the last), the index becomes 0 and row 1's id
                            // is kept. With a single row nothing is stored, and the reload falls
                            // back to row 0.
                            _selectedId = _configsGridView.Rows[_configTableSelectedIndex + 1].Cells[0].Value.ToString();
                        }

                        // The reload drops the deleted row and, through _selectedId, selects the
                        // row that followed it.
                        this.LoadConfigurations();
                    }
                    else
                        throw new LabMUStudioException(LabMUStudioException.DELETE_CONFIG_ERROR);
                }
                catch (LabMUStudioException e)
                {
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the selected configuration.
        /// </summary>
        private void openSelectedConfig()
        {
            if (_currentRow != null)
            {
                try
                {
                    bool saved = true;
                    // Opening replaces the main window's configuration, so unsaved changes are
                    // offered for saving first. Yes saves, No discards them, and Cancel aborts the
                    // open.
                    if (_mainForm.Modified)
                    {
                        DialogResult result = MessageBox.Show(
                            Messages.CurrentConfigChangeOnOpen,
                            Labels.LabMUStudio, MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                            saved = this._mainForm.saveConfiguration(false);
                        else if (result == DialogResult.Cancel)
                            return;
                    }
                    if (saved)
                    {

                        string configId = _currentRow.Cells[0].Value.ToString();
                        string owner = (string)_currentRow.Cells[3].Value;
                        // Access is worked out from the displayed text, so this only matches when
                        // the Public label used to build the table is the same as now.
                        bool isPublic = (((string)_currentRow.Cells[2].Value) == Labels.Public);


                        // Public configurations and the ADMIN profile can open anything. Otherwise
                        // only the author, as stored in column 3, may open a private one.
                        if ((isPublic) || (_server.GetUserProfile == UserProfile.ADMIN))
                        {
                            // The window is closed only after loadConfiguration returns. If
                            // loading throws, the dialog stays open and an error box is shown.
                            _mainForm.loadConfiguration(configId, owner);
                            this.Close();
                        }
                        else
                            if (owner == _server.UserID)
                            {
                                _mainForm.loadConfiguration(configId, owner);
                                this.Close();
                            }
                            else
                                MessageBox.Show(Messages.AccessDeniedConfig,
                                    Labels.LabMUStudio,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    }
                }
                catch (LabMUStudioException e)
                {
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception e)
                {
                    // Any other failure while opening is reported as a load error; the exception
                    // itself is not shown.
                    MessageBox.Show(Messages.ConfigLoadError,
                        Labels.LabMUStudio,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Copies the selected configuration.
        /// </summary>
        private void copySelectedConfig()
        {
            if (_currentRow != null)
            {
                try
                {
                    // The source id is read before the dialog so that the copy uses the row
                    // selected when Copy was pressed.
                    string configID = _currentRow.Cells[0].Value.ToString();

                    // The same creation dialog collects the new id and name for copies and
                    // imports, with the fields that do not apply turned off by
                    // disableCopyImportConfigurationFields.
                    CreateConfig f = new CreateConfig(ConfigurationFileType.CONFIGURATION, this._mainForm.ShowEasterEgg);
                    f.Text = Labels.CopyConfiguration;
                    f.disableCopyImportConfigurationFields();
                    // Closing the dialog with anything but OK leaves the server untouched.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        ServiceResult newConfig = _server.LabMUStudioService.copyConfiguration(
                            _server.SessionID,
                            configID,
                            f.Header.id,
                            f.Header.name);

                        if (newConfig != ServiceResult.OK)
                            throw new LabMUStudioException(LabMUStudioException.COPY_CONFIG_ERROR);

                        // Reloads before the success box so that the new copy is already listed
                        // when the message appears.
                        this.LoadConfigurations();

                        MessageBox.Show(Messages.CopyConfigSuccess,
                           Labels.LabMUStudio,
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Information);
                    }
                }
                catch (LabMUStudioException e)
                {
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// This method will activate the selected configuraiton or deactivate it.
        /// </summary>
        private void activateStopSelectedConfig()
        {
            if (_currentRow != null)
            {
                try
                {
                    // Three cases follow. If the selected configuration is running, it is stopped
                    // and the method returns. If another configuration is running, that one is
                    // stopped first and the selected one is then checked and applied. If none is
                    // running, the selected one is checked and applied directly.
                    string selectedConfigID = _currentRow.Cells[0].Value.ToString();

                    //If the config is active ask for stop the server.
                    if ((_activeConfig != null) && (_activeConfig.Equals(selectedConfigID)))
                    {
                        bool saveStatus = false;
                        // The dialog asks whether to stop and whether to save the running state.
                        // Only a Yes result goes on, carrying its SaveStatus into
                        // stopServerInstance.
                        StopActiveConfig saveStatusForm = new StopActiveConfig(saveStatus, false);
                        saveStatusForm.ShowDialog();

                        if (saveStatusForm.Result == DialogResult.Yes)
                            saveStatus = saveStatusForm.SaveStatus;
                        else
                            return;

                        //Create a window to show the process is working
                        StatusSplash splash = new StatusSplash();
                        // Shown without blocking, because the stop call holds the UI thread. Every
                        // path below disposes it before a message box appears.
                        splash.Show();

                        try
                        {
                            //Stop the server
                            ServiceResult result = _server.LabMUStudioService.stopServerInstance(
                                            _server.SessionID,
                                            saveStatus);
                            if (result == ServiceResult.OK)
                            {
                                _activeConfig = null;
                                this.LoadConfigurations();
                                splash.Dispose();
                                MessageBox.Show(Messages.ConfigStopped, Labels.LabMUStudio,
                                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                splash.Dispose();
                                MessageBox.Show(Messages.ConfigStopError, Labels.LabMUStudio,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            splash.Dispose();
                            _activeConfig = null;
                            this.LoadConfigurations();
                            throw new LabMUStudioException(LabMUStudioException.TIMEOUT);
                        }
                        // Stopping is the whole action for the running configuration, so nothing
                        // is applied afterwards.
                        return;
                    }
                    else //If another configuration is already activated, deactivate it
                        if (_activeConfig != null)
                        {
                            bool saveStatus = false;
                            // The second argument is true here, unlike the case above where the
                            // selected configuration itself is being stopped.
                            StopActiveConfig saveStatusForm = new StopActiveConfig(saveStatus, true);
                            saveStatusForm.ShowDialog();

                            if (saveStatusForm.Result == DialogResult.Yes)
                                saveStatus = saveStatusForm.SaveStatus;
                            else
                                return;

                            // The running config is stopped before the selected one is checked and
                            // applied. If the stop fails, STOP_CONFIG_ERROR ends the action before anything
                            // is applied.
                            ServiceResult result = _server.LabMUStudioService.stopServerInstance(
                                            _server.SessionID,
                                            saveStatus);

                            if (result != ServiceResult.OK)
                                throw new LabMUStudioException(LabMUStudioException.STOP_CONFIG_ERROR);
                            // The list shows the stopped config as such, whatever happens to the
                            // selected one next.
                            _activeConfig = null;
                            this.LoadConfigurations();
                        }

                    // The server checks the configuration against its module list before applying.
                    // OK goes on to apply, MODULESEXCEEDED gives a warning with nothing applied,
                    // and any other result is an apply error.
                    ServiceResult buildResult = _server.LabMUStudioService.checkConfigWithModuleList(
                        _server.SessionID,
                        selectedConfigID);

                    if (buildResult == ServiceResult.OK)
                    {
                        ServiceResult applyResult = _server.LabMUStudioService.applyConfiguration(
                            _server.SessionID,
                            selectedConfigID);

                        if (applyResult == ServiceResult.OK)
                        {
                            // The reload marks the newly applied configuration as active and makes
                            // changeOptionsDinamically switch the button to Stop for it.
                            this.LoadConfigurations();
                            MessageBox.Show(Messages.ConfigApplied, Labels.LabMUStudio,
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                            throw new LabMUStudioException(LabMUStudioException.APPLY_CONFIG_ERROR);
                    }
                    else
                        if (buildResult == ServiceResult.MODULESEXCEEDED)
                        {
                            MessageBox.Show(Messages.ModulesExceeded, Labels.LabMUStudio,
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                            throw new LabMUStudioException(LabMUStudioException.APPLY_CONFIG_ERROR);
                }
                catch (LabMUStudioException e)
                {
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// This method will call the server to save the parameter of the selected configuration.
        /// </summary>
        private void saveSelectedConfigParameters()
        {
            try
            {
                // _currentRow is used here without the null check the other actions have.
                string selectedConfigID = _currentRow.Cells[0].Value.ToString();
                // Parameters are saved only for the running configuration. For any other row
                // nothing happens and no message is shown. The toolbar button is enabled only in
                // that same case.
                if ((_activeConfig != null) && (_activeConfig.Equals(selectedConfigID)))
                {
                    ServiceResult applyResult = _server.LabMUStudioService.saveParameters(
                        _server.SessionID,
                        selectedConfigID);
                    if (applyResult != ServiceResult.OK)
                        throw new LabMUStudioException(LabMUStudioException.SAVE_PARAMETERS_ERROR);

                    // Reloaded so that column 7 and the Clear button reflect the newly saved
                    // parameters.
                    this.LoadConfigurations();

                    MessageBox.Show(Messages.SaveParametersSuccess, Labels.LabMUStudio,
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (LabMUStudioException e)
            {
                foreach (System.Collections.DictionaryEntry de in e.Data)
                    MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will call the server to clear the parameters of the selected config.
        /// </summary>
        private void clearSelectedConfigParameters()
        {
            if (_currentRow != null)
            {
                try
                {
                    // Column 7 comes from hasSavedParams in the last listing, so the check uses
                    // what the server reported at the last load.
                    bool saveStatus = (bool)_currentRow.Cells[7].Value;
                    if (saveStatus)
                    {
                        string selectedConfigID = _currentRow.Cells[0].Value.ToString();

                        ServiceResult applyResult = _server.LabMUStudioService.clearSavedParameters(
                            _server.SessionID,
                            selectedConfigID);
                        if (applyResult != ServiceResult.OK)
                            throw new LabMUStudioException(LabMUStudioException.CLEAR_PARAMETERS_ERROR);
                        // The reload clears column 7 for this row, which disables Clear when it
                        // becomes current again.
                        this.LoadConfigurations();

                        MessageBox.Show(Messages.ClearParametersSuccess,
                                    Labels.LabMUStudio,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        MessageBox.Show(Messages.ClearParametersHasntParameters,
                                    Labels.LabMUStudio,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (LabMUStudioException e)
                {
                    foreach (System.Collections.DictionaryEntry de in e.Data)
                        MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// This method will call the server to save the selected configuration in the user path.
        /// </summary>
        private void exportConfiguration()
        {
            try
            {
                // CreatePrompt is off, since FileMode.Create below makes the file. An existing
                // file is overwritten, and the dialog's own overwrite prompt is left at its
                // default.
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.AddExtension = true;
                fileDialog.CheckPathExists = true;
                fileDialog.CreatePrompt = false;
                fileDialog.DefaultExt = Labels.LabMUStudioDocFileExt;
                fileDialog.Filter = Labels.LabMUStudioDocFileFilter;
                // Expands the UserProfile environment variable to start in the user's home folder.
                fileDialog.InitialDirectory = System.Environment.ExpandEnvironmentVariables("%UserProfile%");

                // With no row selected, as in an empty list, there is nothing to export.
                if (_currentRow != null && fileDialog.ShowDialog() == DialogResult.OK)
                {

                    try
                    {
                        byte[] content;
                        // The service returns an int code, compared with ServiceResult.OK cast to
                        // int, and gives the file bytes through the out parameter.
                        int result = _server.LabMUStudioService.exportConfig(
                                    _server.SessionID,
                                   (string)_currentRow.Cells[0].Value,
                                    out content);

                        if (result == (int)ServiceResult.OK)
                        {
                            // The bytes are written as they are, with no change. A failure opening
                            // or writing the file is not a LabMUStudioException and is not caught
                            // here.
                            FileStream f = new FileStream(
                                fileDialog.FileName,
                                FileMode.Create,
                                FileAccess.Write);
                            f.Write(content, 0, content.Length);
                            f.Close();

                            MessageBox.Show(Messages.ExportSuccess,
                                Labels.LabMUStudio,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                        else
                            MessageBox.Show(Messages.ExportError,
                                    Labels.LabMUStudio,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    }
                    catch (WebException webEx)
                    {
                        // Only a WebException from the export becomes EXPORT_ERROR, which the
                        // outer catch shows.
                        throw new LabMUStudioException(LabMUStudioException.EXPORT_ERROR);
                    }
                }
            }
            catch (LabMUStudioException e)
            {
                foreach (System.Collections.DictionaryEntry de in e.Data)
                    MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will call the server to load a new configuration placed in a user path.
        /// </summary>
        private void importConfiguration()
        {
            try
            {
                // show dialog
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = Labels.LabMUStudioDocFileExt;
                dialog.Multiselect = false;
                dialog.InitialDirectory = System.Environment.ExpandEnvironmentVariables("%UserProfile%");
                dialog.Filter = Labels.LabMUStudioDocFileFilter;
                // RestoreDirectory puts the process's working directory back after the dialog
                // closes.
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A substring test on the file name: the dot and extension must appear
                    // somewhere in it, otherwise the file is rejected before it is read.
                    if (dialog.SafeFileName.Contains("." + Labels.LabMUStudioDocFileExt))
                    {
                        // load the file to bytes
                        FileStream f = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read);
                        // The whole file is read into memory before the dialog, so the same bytes
                        // are sent however many names are tried.
                        byte[] content = new byte[f.Length];
                        f.Read(content, 0, content.Length);
                        f.Close();

                        bool processLoop = true;
                        // Repeats the name dialog until the user cancels or gives a name not
                        // already in the list. A taken name shows AlreadyUsed and asks again.
                        while (processLoop)
                        {
                            CreateConfig cf = new CreateConfig(ConfigurationFileType.CONFIGURATION, this._mainForm.ShowEasterEgg);
                            cf.Text = Labels.ImportConfiguration;
                            cf.disableCopyImportConfigurationFields();
                            if (cf.ShowDialog() == DialogResult.OK)
                            {
                                if (_configsGridView.Rows.Count > 0)
                                {
                                    // processLoop ends true only when some row's name, column 1,
                                    // equals the new name exactly. Each non-matching row sets it
                                    // false. Example: for rows "A" and "B" and new name "B", the
                                    // loop sets false and then true and breaks, so the name is
                                    // refused.
                                    foreach (DataGridViewRow row in _configsGridView.Rows)
                                    {
                                        if (row.Cells[1].Value.ToString() == cf.Header.name)
                                        {
                                            processLoop = true;
                                            break;
                                        }
                                        else
                                            processLoop = false;
                                    }
                                }
                                else
                                    processLoop = false;

                                // After a successful or failed import the loop ends, since
                                // processLoop is false. The user is not asked again after a server
                                // error.
                                if (processLoop == false)
                                {
                                    int result = _server.LabMUStudioService.importConfig(
                                                    _server.SessionID,
                                                    content,
                                                    cf.Header.id,
                                                    cf.Header.name);


                                    if (result == (int)ServiceResult.OK)
                                    {
                                        // Reloaded before the message so the imported
                                        // configuration already shows in the list.
                                        this.LoadConfigurations();
                                        MessageBox.Show(Messages.ImportSuccess,
                                                Labels.LabMUStudio,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                                    }
                                    else
                                        MessageBox.Show(Messages.ImportError,
                                                    Labels.LabMUStudio,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    cf = null;
                                    MessageBox.Show(Messages.AlreadyUsed,
                                                Labels.LabMUStudio,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                }
                            }
                            else processLoop = false;
                        }
                    }
                    else
                        MessageBox.Show(Messages.IncorrectImportedFile,
                                               Labels.LabMUStudio,
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Warning);


                }
            }
            catch (LabMUStudioException e)
            {
                // A file error while reading is not a LabMUStudioException and is not caught here.
                foreach (System.Collections.DictionaryEntry de in e.Data)
                    MessageBox.Show((string)de.Value, Labels.LabMUStudio,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion CONTROLLER METHODS
        #endregion LOGIC METHODS
        #endregion METHODS

        #region EVENTS
        /// <summary>
        /// The event handlers below each pass one toolbar, button or key event to the matching
        /// action method and hold no logic of their own.
        /// </summary>
        private void _buttonOpen_Click(object sender, System.EventArgs e)
        {
            this.openSelectedConfig();
        }

        private void _copyButton_Click(object sender, EventArgs e)
        {
            this.copySelectedConfig();
        }

        private void _activateStopButton_Click(object sender, System.EventArgs e)
        {
            this.activateStopSelectedConfig();
        }

        private void _buttonDelete_Click(object sender, System.EventArgs e)
        {
            this.deleteSelectedConfig();
        }

        private void _configsGridView_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete goes through the same confirmation and active-configuration check as the
            // toolbar button.
            if (e.KeyCode == Keys.Delete)
            {
                this.deleteSelectedConfig();
            }

        }

        private void _buttonImport_Click(object sender, System.EventArgs e)
        {
            this.importConfiguration();
        }

        private void _buttonExport_Click(object sender, System.EventArgs e)
        {
            this.exportConfiguration();
        }

        #region PARAMETERS_EVENTS
        private void _saveParametersButton_Click(object sender, System.EventArgs e)
        {
            this.saveSelectedConfigParameters();
        }

        private void _clearParametersButton_Click(object sender, System.EventArgs e)
        {
            this.clearSelectedConfigParameters();
        }
        #endregion PARAMETERS_EVENTS

        private void _closeButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Attached in the constructor but does nothing. Selection tracking is handled by RowEnter.
        /// </summary>
        private void _configsGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void _configsGridView_DoubleClick(object sender, System.EventArgs e)
        {
            // The arguments are cast to MouseEventArgs to get the pointer position, which is then
            // used to skip double-clicks on the column headers.
            DataGridView.HitTestInfo selected = this._configsGridView.HitTest(((MouseEventArgs)e).X,
                ((MouseEventArgs)e).Y);
            // Double-clicking a header only sorts, so just double-clicks on a row with a selection
            // open it.
            if (selected.Type != DataGridViewHitTestType.ColumnHeader && _configsGridView.SelectedRows.Count > 0)
            {
                // MultiSelect is off and selection is by full row, so SelectedRows[0] is the
                // single selected row. An empty list has none, and nothing is opened.
                _configTableSelectedIndex = _configsGridView.SelectedRows[0].Index;
                _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
                openSelectedConfig();
            }
        }

        private void _configsGridView_Click(object sender, System.EventArgs e)
        {
            if (_configsGridView.CurrentRow != null)
            {
                // Focuses the grid, then takes the selected row rather than the clicked cell. With
                // FullRowSelect and no MultiSelect this is the one selected row.
                _configsGridView.Select();
                _configTableSelectedIndex = _configsGridView.SelectedRows[0].Index;
                _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
                // Stored so that reloads and sorts can find this configuration again by id.
                _selectedId = _currentRow.Cells[0].Value.ToString();
                changeOptionsDinamically();
            }
        }

        private void _openToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.openSelectedConfig();
        }

        private void _deleteToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.deleteSelectedConfig();
        }

        private void _copyToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.copySelectedConfig();
        }

        private void _activateStopToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.activateStopSelectedConfig();
        }

        private void _importToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.importConfiguration();
        }

        private void _exportToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.exportConfiguration();
        }

        private void _saveParamsToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.saveSelectedConfigParameters();
        }

        private void _clearParamsToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.clearSelectedConfigParameters();
        }

        /// <summary>
        /// Runs whenever a row becomes current, including during binding, sorting and CurrentCell
        /// changes in LoadConfigurations. e.RowIndex is the row being entered, which may not yet be
        /// CurrentRow.
        /// </summary>
        private void _configsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_configsGridView.CurrentRow != null)
            {
                _configsGridView.Select();
                // The index comes from the event because CurrentRow can still be the previous row
                // while RowEnter runs.
                _configTableSelectedIndex = e.RowIndex;
                _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
                // This overwrites _selectedId. That is why LoadConfigurations keeps a copy across
                // binding and puts it back.
                _selectedId = _currentRow.Cells[0].Value.ToString();
                // Keeps the toolbar in step with keyboard and programmatic moves as well as
                // clicks.
                changeOptionsDinamically();


            }
        }

        /// <summary>
        /// Empty handler with no link to the grid in the code shown.
        /// </summary>
        private void _configsGridView_MouseClick(object sender, MouseEventArgs e)
        {
        }



        /// <summary>
        /// Sorting moves rows, so the index and _currentRow may now point at a different
        /// configuration. This finds the row whose id is _selectedId and selects it again.
        /// </summary>
        private void _configsGridView_Sorted(object sender, EventArgs e)
        {
            if (_configsGridView.Rows.Count > 0)
            {
                if (_selectedId != "")
                {
                    foreach (DataGridViewRow row in _configsGridView.Rows)
                    {
                        // As in LoadConfigurations, this reset means a missing id falls back to
                        // row 0.
                        _configTableSelectedIndex = 0;
                        if (row.Cells[0].Value.Equals(_selectedId))
                        {
                            _configTableSelectedIndex = row.Index;
                            break;
                        }
                    }
                }
                else
                    _configTableSelectedIndex = 0;
                // Only the selection and _currentRow are updated here. The toolbar state is not
                // recalculated.
                _configsGridView.Rows[_configTableSelectedIndex].Selected = true;
                _currentRow = _configsGridView.Rows[_configTableSelectedIndex];
            }
        }


        #endregion EVENTS

        #region DECLARATION
        #region DISPOSE

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is set and disposal is explicit. The child
            // controls are disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion DISPOSE

        #region WINFORM_GENERATED_CODE

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager Res = new System.ComponentModel.ComponentResourceManager(typeof(ConfigManagement));
            _groupBoxConfigs = new System.Windows.Forms.GroupBox();
            _configsGridView = new System.Windows.Forms.DataGridView();
            _closeButton = new System.Windows.Forms.Button();
            _configsToolStrip = new System.Windows.Forms.ToolStrip();
            _openToolStripButton = new System.Windows.Forms.ToolStripButton();
            _deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            _copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            _activateStopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            _importToolStripButton = new System.Windows.Forms.ToolStripButton();
            _exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            _saveParamsToolStripButton = new System.Windows.Forms.ToolStripButton();
            _clearParamsToolStripButton = new System.Windows.Forms.ToolStripButton();
            _groupBoxConfigs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_configsGridView)).BeginInit();
            _configsToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxConfigs
            // 
            _groupBoxConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _groupBoxConfigs.Controls.Add(_configsGridView);
            _groupBoxConfigs.Location = new System.Drawing.Point(2, 33);
            _groupBoxConfigs.Name = "_groupBoxConfigs";
            _groupBoxConfigs.Size = new System.Drawing.Size(727, 420);
            _groupBoxConfigs.TabIndex = 0;
            _groupBoxConfigs.TabStop = false;
            _groupBoxConfigs.Text = "Configurations";
            // 
            // _configsGridView
            // 
            _configsGridView.AllowUserToAddRows = false;
            _configsGridView.AllowUserToDeleteRows = false;
            _configsGridView.AllowUserToResizeRows = false;
            _configsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            _configsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            _configsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            _configsGridView.DefaultCellStyle = dataGridViewCellStyle2;
            _configsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            _configsGridView.Location = new System.Drawing.Point(3, 16);
            _configsGridView.MultiSelect = false;
            _configsGridView.Name = "_configsGridView";
            _configsGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            _configsGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            _configsGridView.RowHeadersVisible = false;
            _configsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            _configsGridView.Size = new System.Drawing.Size(721, 401);
            _configsGridView.TabIndex = 0;
            _configsGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(_configsGridView_RowEnter);
            _configsGridView.Sorted += new System.EventHandler(_configsGridView_Sorted);
            _configsGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(_configsGridView_KeyUp);
            // 
            // _closeButton
            // 
            _closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            _closeButton.Location = new System.Drawing.Point(630, 459);
            _closeButton.Name = "_closeButton";
            _closeButton.Size = new System.Drawing.Size(99, 25);
            _closeButton.TabIndex = 6;
            _closeButton.Text = "Close";
            _closeButton.UseVisualStyleBackColor = true;
            _closeButton.Click += new System.EventHandler(_closeButton_Click);
            // 
            // _configsToolStrip
            // 
            _configsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            _openToolStripButton,
            _deleteToolStripButton,
            _copyToolStripButton,
            this.toolStripSeparator2,
            _activateStopToolStripButton,
            this.toolStripSeparator3,
            _importToolStripButton,
            _exportToolStripButton,
            this.toolStripSeparator,
            _saveParamsToolStripButton,
            _clearParamsToolStripButton});
            _configsToolStrip.Location = new System.Drawing.Point(0, 0);
            _configsToolStrip.Name = "_configsToolStrip";
            _configsToolStrip.Size = new System.Drawing.Size(737, 25);
            _configsToolStrip.TabIndex = 7;
            _configsToolStrip.Text = "toolStrip1";
            // 
            // _openToolStripButton
            // 
            _openToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_openToolStripButton.Image")));
            _openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _openToolStripButton.Name = "_openToolStripButton";
            _openToolStripButton.Size = new System.Drawing.Size(56, 22);
            _openToolStripButton.Text = "&Open";
            _openToolStripButton.Click += new System.EventHandler(_openToolStripButton_Click);
            // 
            // _deleteToolStripButton
            // 
            _deleteToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_deleteToolStripButton.Image")));
            _deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _deleteToolStripButton.Name = "_deleteToolStripButton";
            _deleteToolStripButton.Size = new System.Drawing.Size(60, 22);
            _deleteToolStripButton.Text = "&Delete";
            _deleteToolStripButton.Click += new System.EventHandler(_deleteToolStripButton_Click);
            // 
            // _copyToolStripButton
            // 
            _copyToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_copyToolStripButton.Image")));
            _copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _copyToolStripButton.Name = "_copyToolStripButton";
            _copyToolStripButton.Size = new System.Drawing.Size(55, 22);
            _copyToolStripButton.Text = "&Copy";
            _copyToolStripButton.Click += new System.EventHandler(this._copyToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // _activateStopToolStripButton
            // 
            _activateStopToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_activateStopToolStripButton.Image")));
            _activateStopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _activateStopToolStripButton.Name = "_activateStopToolStripButton";
            _activateStopToolStripButton.Size = new System.Drawing.Size(70, 22);
            _activateStopToolStripButton.Text = "&Activate";
            _activateStopToolStripButton.Click += new System.EventHandler(this._activateStopToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // _importToolStripButton
            // 
            _importToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_importToolStripButton.Image")));
            _importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _importToolStripButton.Name = "_importToolStripButton";
            _importToolStripButton.Size = new System.Drawing.Size(63, 22);
            _importToolStripButton.Text = "&Import";
            _importToolStripButton.Click += new System.EventHandler(_importToolStripButton_Click);
            // 
            // _exportToolStripButton
            // 
            _exportToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_exportToolStripButton.Image")));
            _exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _exportToolStripButton.Name = "_exportToolStripButton";
            _exportToolStripButton.Size = new System.Drawing.Size(60, 22);
            _exportToolStripButton.Text = "&Export";
            _exportToolStripButton.Click += new System.EventHandler(this._exportToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // _saveParamsToolStripButton
            // 
            _saveParamsToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_saveParamsToolStripButton.Image")));
            _saveParamsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _saveParamsToolStripButton.Name = "_saveParamsToolStripButton";
            _saveParamsToolStripButton.Size = new System.Drawing.Size(113, 22);
            _saveParamsToolStripButton.Text = "&Save parameters";
            _saveParamsToolStripButton.Click += new System.EventHandler(this._saveParamsToolStripButton_Click);
            // 
            // _clearParamsToolStripButton
            // 
            _clearParamsToolStripButton.Image = ((System.Drawing.Image)(Res.GetObject("_clearParamsToolStripButton.Image")));
            _clearParamsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _clearParamsToolStripButton.Name = "_clearParamsToolStripButton";
            _clearParamsToolStripButton.Size = new System.Drawing.Size(149, 22);
            _clearParamsToolStripButton.Text = "C&lear saved parameters";
            _clearParamsToolStripButton.Click += new System.EventHandler(this._clearParamsToolStripButton_Click);
            // 
            // ConfigManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 493);
            this.Controls.Add(_configsToolStrip);
            this.Controls.Add(_closeButton);
            this.Controls.Add(_groupBoxConfigs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(Res.GetObject("$this.Icon")));
            this.Name = "ConfigManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Config Management";
            _groupBoxConfigs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_configsGridView)).EndInit();
            _configsToolStrip.ResumeLayout(false);
            _configsToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion WINFORM_GENERATED_CODE

        #endregion DECLARATION
    }
}
