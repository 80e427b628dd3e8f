/*
 * Shows a grid of users with Access and Operate check boxes and writes the ticked rows back into
 * the access list of a configuration, one of its rooms, or one module, chosen by which of the room
 * and module arguments are null. The constructor fetches all users from the service, reads the
 * access lists of the edited level and its parent into dictionaries keyed by user name, and fills
 * the grid from the parent's users (all non-administrators for a configuration). The parent's
 * operation flag decides whether a row's Operate cell can be ticked. OK rebuilds the edited list
 * from the grid, and saving a configuration or room pushes the change down through
 * propagateToRooms and propagateToModules, which rewrite child lists in place. The permission
 * dictionaries are shared fields that the read, load, save and propagate methods replace and read,
 * so their call order matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorbeDex.Services;
using LorbeDex.Structure;
using LorbeDex.Shapes;
using LabMUStudio_Common.Utils;
using LorbeDex.Properties;
using System.Xml.Serialization;

namespace LorbeDex.UI
{
    public partial class AccessList : Form
    {
        #region Constants

        /// <summary>
        /// Configuration permissions edition.
        /// </summary>
        private const int CONFIG_PERMISSIONS = 0;

        /// <summary>
        /// Room permissions edition.
        /// </summary>
        private const int ROOM_PERMISSIONS = 1;

        /// <summary>
        /// Module permissions edition.
        /// </summary>
        private const int MODULE_PERMISSIONS = 2;

        #endregion

        #region Attributes

        /// <summary>
        /// Services connection.
        /// </summary>
        private Server _server;

        /// <summary>
        /// Client's configuration copy.
        /// </summary>
        private ClientConfig _clientConfig;

        /// <summary>
        /// Client's current room copy.
        /// </summary>
        private ClientRoom _clientRoom;

        /// <summary>
        /// Current module.
        /// </summary>
        private ModuleShape _moduleShape;

        /// <summary>
        /// Main Form.
        /// </summary>
        private MainForm _mainForm;

        /// <summary>
        /// All system's users.
        /// </summary>
        private Dictionary<string, UserInfo> _userInfo;

        /// <summary>
        /// Configuration's users permissions.
        /// </summary>
        private Dictionary<string, Access> _configPermissionsByUser;

        /// <summary>
        /// Room's users permissions.
        /// </summary>
        private Dictionary<string, Access> _roomPermissionsByUser;

        /// <summary>
        /// Module's users permissions.
        /// </summary>
        private Dictionary<string, Access> _modulePermissionsByUser;

        /// <summary>
        /// Type of permissions edition: config edition, room edition or module edition.
        /// </summary>
        private int _accessType;

        /// <summary>
        /// Current room alias.
        /// </summary>
        private Alias _roomAlias;

        /// <summary>
        /// Current module alias.
        /// </summary>
        private Alias _moduleAlias;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="server">The selected Server.</param>
        /// <param name="clientConfig">ClientConfig.</param>
        /// <param name="moduleShape">Current module.</param>
        /// <param name="mainForm">Main Form.</param>
        public AccessList(Server server, ClientConfig clientConfig, ClientRoom clientRoom, ModuleShape moduleShape, MainForm mainForm)
        {
            _server = server;
            _clientConfig = clientConfig;
            _clientRoom = clientRoom;
            _moduleShape = moduleShape;
            _mainForm = mainForm;
            // -1 is replaced only after the chosen level loads without a LabMUStudioException;
            // while it stays -1, savePermissions matches no case and OK writes nothing.
            _accessType = -1;

            InitializeComponent();
            initializeLanguageLabels();

            UserInfo[] userInfo;
            // listUsers fills userInfo through the out parameter; on any result other than SUCCESS
            // the grid stays empty, _userInfo stays null and _accessType stays -1.
            ServiceResult result = _server.LabMUStudioService.listUsers(_server.SessionID, out userInfo);

            if (result == ServiceResult.SUCCESS)
            {
                _userInfo = new Dictionary<string, UserInfo>();

                // Dictionary.Add throws ArgumentException if two returned users share a userId.
                foreach (UserInfo user in userInfo)
                {
                    _userInfo.Add(user.userId, user);
                }

                _usersGridView.RowHeadersVisible = false;

                // Both arguments null edits the configuration, a room without a module edits that
                // room, and any module edits that module; module mode reads _clientRoom too, so it
                // expects a room as well.
                if (_moduleShape == null && _clientRoom == null)
                {
                    //AccessList must be loaded for the configuration.
                    readConfigPermissions();
                    // This branch has no try block; readConfigPermissions throws no
                    // LabMUStudioException of its own.
                    loadAllUsers();
                    _accessType = CONFIG_PERMISSIONS;
                }
                else if (_clientRoom != null && _moduleShape == null)
                {
                    //AccessList must be loaded for the room.
                    try
                    {
                        // Configuration permissions are read first because loadConfigUsers
                        // iterates them to decide which users may be given room access;
                        // readRoomPermissions throws FIND_ROOM_ERROR when the room is not listed
                        // in the configuration.
                        readConfigPermissions();
                        readRoomPermissions();
                        loadConfigUsers();
                        _accessType = ROOM_PERMISSIONS;
                    }
                    catch (LabMUStudioException exception)
                    {
                        // Each Data entry holds one message text, so a code-built exception shows
                        // one message box; the reads run before any rows are added, so the grid
                        // stays empty.
                        foreach (System.Collections.DictionaryEntry pair in exception.Data)
                        {
                            MessageBox.Show((string)pair.Value);
                        }
                    }
                }
                else if (_moduleShape != null)
                {
                    //AccessList must be loaded for the module.
                    try
                    {
                        // Module mode mirrors room mode one level down: the room's list supplies
                        // the users shown and the module's list supplies which of them already
                        // have module access.
                        readRoomPermissions();
                        readModulePermissions();
                        loadRoomUsers();
                        _accessType = MODULE_PERMISSIONS;
                    }
                    catch (LabMUStudioException exception)
                    {
                        foreach (System.Collections.DictionaryEntry pair in exception.Data)
                        {
                            MessageBox.Show((string)pair.Value);
                        }
                    }
                }
            }
        }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// Initializes all labels of the actual language.
        /// </summary>
        private void initializeLanguageLabels()
        {
            // The headers are crossed with the field names: _userColumn shows the user name and
            // _userNameColumn the user ID, matching the value order of every row built below
            // (name, ID, profile, access, operate).
            this._userColumn.HeaderText = Labels.UserName;
            this._userListGroupBox.Text = Labels.Users;
            this._userNameColumn.HeaderText = Labels.UserID;
            this._profileColumn.HeaderText = Labels.Profile;
            this._accessColumn.HeaderText = Labels.Access;
            this._operateColumn.HeaderText = Labels.Operate;
            this._applyButton.Text = Labels.Ok;
            this._cancelButton.Text = Labels.Cancel;
            this.Text = Labels.AccessListCaption;
        }

        /// <summary>
        /// Loads all users.
        /// </summary>
        private void loadAllUsers()
        {
            string profile;

            foreach (KeyValuePair<string, UserInfo> pair in _userInfo)
            {
                profile = getUserRoleLabel(pair.Value.profile);

                // Administrators never get a row, so saveConfigPermissions can only write entries
                // for non-admin users.
                if (pair.Value.profile != UserProfile.ADMIN)
                {
                    string userName = pair.Value.userName;
                    string userID = pair.Value.userId;
                    bool permission = false;
                    bool operate = false;

                    // A user absent from the configuration's list starts with both boxes unticked;
                    // a listed user with operation true starts with both ticked.
                    if (_configPermissionsByUser.ContainsKey(userID))
                    {
                        permission = true;
                        operate = _configPermissionsByUser[userID].operation;
                    }

                    object[] row = new object[]{userName,
                                                userID,
                                                profile,
                                                permission,
                                                operate
                                               };

                    _usersGridView.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Loads users with configuration access permissions.
        /// </summary>
        private void loadConfigUsers()
        {
            // Only users already in the configuration's list appear, so room access can be granted
            // only to them; a name there that listUsers did not return makes the _userInfo indexer
            // throw KeyNotFoundException, which the constructor's catch does not handle.
            foreach (KeyValuePair<string, Access> pair in _configPermissionsByUser)
            {
                string userName = _userInfo[pair.Key].userName;
                string userID = _userInfo[pair.Key].userId;
                string profile = getUserRoleLabel(_userInfo[pair.Key].profile);

                // Column 3 here means room access: ticked when the user is in the room's list,
                // with Operate from the room entry; otherwise both boxes start unticked.
                if (_roomPermissionsByUser.ContainsKey(userID))
                {
                    
                    bool configPermission = true;
                    bool configOperate = _configPermissionsByUser[userID].operation;
                    bool roomOperate = _roomPermissionsByUser[userID].operation;

                    object[] row = new object[]{userName,
                                                userID,
                                                profile,
                                                configPermission,
                                                roomOperate
                                               };

                    _usersGridView.Rows.Add(row);

                    // When the configuration entry forbids operation, the Operate check box is
                    // swapped for an empty, read-only, grey text cell so it cannot be ticked;
                    // saveRoomPermissions detects that cell type and stores operation false.
                    if (configOperate == false)
                    {
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4] = new DataGridViewTextBoxCell();
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Value = "";
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].ReadOnly = true;
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Style.BackColor = Color.LightGray;
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Style.ForeColor = Color.DarkGray;
                    }
                }
                else
                {
                    bool configOperate = _configPermissionsByUser[userID].operation;

                    object[] row = new object[]{userName,
                                                userID,
                                                profile,
                                                false,
                                                false
                                               };

                    _usersGridView.Rows.Add(row);

                    // Same lock for users without room access yet, so a user whose configuration
                    // operation is false can gain room access but never room operation.
                    if (configOperate == false)
                    {
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4] = new DataGridViewTextBoxCell();
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Value = "";
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].ReadOnly = true;
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Style.BackColor = Color.LightGray;
                        _usersGridView.Rows[_usersGridView.Rows.Count-1].Cells[4].Style.ForeColor = Color.DarkGray;
                    }
                }
            }
        }

        /// <summary>
        /// Loads users with room access permissions.
        /// </summary>
        private void loadRoomUsers()
        {
            // Lists only users in the room's list; for example room {u1 operate true, u2 operate
            // false} with module {u1 operate false} gives u1 ticked with an editable unticked
            // Operate, and u2 unticked with a grey locked Operate cell.
            foreach (KeyValuePair<string, Access> pair in _roomPermissionsByUser)
            {
                string userName = _userInfo[pair.Key].userName;
                string userID = _userInfo[pair.Key].userId;
                string profile = getUserRoleLabel(_userInfo[pair.Key].profile);
                bool roomOperate = _roomPermissionsByUser[userID].operation;
                bool modulePermission = _modulePermissionsByUser.ContainsKey(userID);
                bool moduleOperate = _modulePermissionsByUser.ContainsKey(userID)? _modulePermissionsByUser[userID].operation : false;
                
                object[] row = new object[]{userName,
                                            userID,
                                            profile,
                                            modulePermission,
                                            moduleOperate
                                            };

                _usersGridView.Rows.Add(row);

                if (roomOperate == false)
                {
                    _usersGridView.Rows[_usersGridView.Rows.Count - 1].Cells[4] = new DataGridViewTextBoxCell();
                    _usersGridView.Rows[_usersGridView.Rows.Count - 1].Cells[4].Value = "";
                    _usersGridView.Rows[_usersGridView.Rows.Count - 1].Cells[4].ReadOnly = true;
                    _usersGridView.Rows[_usersGridView.Rows.Count - 1].Cells[4].Style.BackColor = Color.LightGray;
                    _usersGridView.Rows[_usersGridView.Rows.Count - 1].Cells[4].Style.ForeColor = Color.DarkGray;
                }
            }
        }

        /// <summary>
        /// Gets the profile tag contained in the local language.
        /// </summary>
        /// <param name="roleType">The user's profile.</param>
        /// <returns>The label.</returns>
        public string getUserRoleLabel(UserProfile roleType)
        {
            // Any profile outside the four named cases falls back to the Operator label instead of
            // failing.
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
        /// Reads configuration users with their access permissions.
        /// </summary>
        private void readConfigPermissions()
        {
            // A null list yields an empty dictionary, meaning nobody has access; a username listed
            // twice makes Dictionary.Add throw ArgumentException. Access is a class, so the
            // dictionary holds the same objects as the configuration's array.
            Access[] accessList = _clientConfig.Config.accessList;

            _configPermissionsByUser = new Dictionary<string, Access>();

            if (accessList != null)
            {
                foreach (Access access in accessList)
                {
                    string username = access.username;

                    _configPermissionsByUser.Add(username, access);
                }
            }
        }

        /// <summary>
        /// Reads room's users with their access permissions.
        /// </summary>
        private void readRoomPermissions()
        {
            //Obtain all defined Room aliases.
            Alias[] roomAliases = _clientConfig.Config.rooms;
            // Linear search for the first room alias whose name equals the room's header name;
            // exit stops the loop at the match. With no match FIND_ROOM_ERROR is thrown before
            // _roomAlias is set, leaving _roomPermissionsByUser empty.
            int i = 0;
            bool exit = false;

            _roomPermissionsByUser = new Dictionary<string, Access>();

            while (i < roomAliases.Length && !exit)
            {
                if (roomAliases[i].name.Equals(_clientRoom.Room.header.name))
                {
                    _roomAlias = roomAliases[i];
                    exit = true;
                }

                i++;
            }

            if (!exit)
            {
                throw new LabMUStudioException(LabMUStudioException.FIND_ROOM_ERROR);
            }

            // _roomAlias refers to the alias inside _clientConfig.Config.rooms, so
            // saveRoomPermissions writes straight into the configuration.
            Access[] accessList = _roomAlias.accessList;

            if (accessList != null)
            {
                foreach (Access access in accessList)
                {
                    string username = access.username;

                    _roomPermissionsByUser.Add(username, access);
                }
            }
        }

        /// <summary>
        /// Reads module's users with their access permissions.
        /// </summary>
        private void readModulePermissions()
        {
            //Obtain all defined Module aliases
            Alias[] moduleAliases = _clientRoom.Room.modules;
            // The module is matched by its shape's Name among the current room's aliases; a miss
            // also raises FIND_ROOM_ERROR, so the user sees the room-not-found text for a missing
            // module.
            int i = 0;
            bool exit = false;

            _modulePermissionsByUser = new Dictionary<string, Access>();

            while (i < moduleAliases.Length && !exit)
            {
                if (moduleAliases[i].name.Equals(_moduleShape.Name))
                {
                    _moduleAlias = moduleAliases[i];
                    exit = true;
                }

                i++;
            }

            if (!exit)
            {
                throw new LabMUStudioException(LabMUStudioException.FIND_ROOM_ERROR);
            }

            Access[] accessList = _moduleAlias.accessList;

            if (accessList != null)
            {
                foreach (Access access in accessList)
                {
                    string username = access.username;

                    _modulePermissionsByUser.Add(username, access);
                }
            }
        }

        /// <summary>
        /// Saves all users permissions.
        /// </summary>
        private void savePermissions()
        {
            // Dispatches on the mode fixed in the constructor; -1, left after a failed load,
            // matches no case.
            switch (_accessType)
            {
                case CONFIG_PERMISSIONS:
                    saveConfigPermissions();
                break;

                case ROOM_PERMISSIONS:
                    saveRoomPermissions();
                break;

                case MODULE_PERMISSIONS:
                    saveModulePermissions();
                break;
            }
        }

        /// <summary>
        /// Saves all users configuration access permissions.
        /// </summary>
        private void saveConfigPermissions()
        {
            // The array is sized to the row count as an upper bound and j counts ticked rows,
            // which are then copied into an exact-size array: 5 rows with 2 ticked gives j = 2 and
            // a two-entry list. A ticked Operate on an unticked row is dropped. Cells[4] is cast
            // straight to bool because configuration mode never locks that cell.
            Access[] accessList = new Access[_usersGridView.Rows.Count];
            int j = 0;

            // Rebuilt from the saved list because propagateToRooms reads it to decide which room
            // entries survive and which operation flag they take.
            _configPermissionsByUser = new Dictionary<string, Access>();

            foreach (DataGridViewRow row in _usersGridView.Rows)
            {
                string userID = (string)row.Cells[1].Value;
                bool permission = (bool)row.Cells[3].Value;
                bool operate = (bool)row.Cells[4].Value;

                Access newAccess = new Access();
                newAccess.operation = operate;
                newAccess.username = userID;

                if (permission)
                {
                    accessList[j] = newAccess;
                    j++;
                }
            }

            Access[] newAccessList = new Access[j];

            for (int i = 0; i < j; i++)
            {
                newAccessList[i] = accessList[i];
                _configPermissionsByUser.Add(newAccessList[i].username, newAccessList[i]);
            }

            _clientConfig.Config.accessList = newAccessList;
            // The configuration's list is stored first; propagateToRooms appends these same Access
            // instances to rooms that lack them.
            propagateToRooms(newAccessList);
        }

        /// <summary>
        /// Saves all users room access permissions.
        /// </summary>
        private void saveRoomPermissions()
        {
            Access[] accessList = new Access[_usersGridView.Rows.Count];
            int j = 0;

            // Rebuilt before propagateToModules, which keeps module entries only for users in this
            // dictionary and copies their room operation flag.
            _roomPermissionsByUser = new Dictionary<string, Access>();

            foreach (DataGridViewRow row in _usersGridView.Rows)
            {
                string userID = (string)row.Cells[1].Value;
                bool permission = (bool)row.Cells[3].Value;
                bool operate;
                // A text cell means loadConfigUsers locked Operate because the configuration
                // forbids it; its Value is an empty string that cannot be cast to bool, so
                // operation is forced to false.
                if (row.Cells[4] is DataGridViewTextBoxCell)
                {
                    operate = false;
                }
                else
                {
                    operate = (bool)row.Cells[4].Value;
                }

                Access newAccess = new Access();
                newAccess.operation = operate;
                newAccess.username = userID;

                if (permission)
                {
                    accessList[j] = newAccess;
                    j++;
                }
            }

            Access[] newAccessList = new Access[j];

            for (int i = 0; i < j; i++)
            {
                newAccessList[i] = accessList[i];
                _roomPermissionsByUser.Add(newAccessList[i].username, newAccessList[i]);
            }

            _roomAlias.accessList = newAccessList;
            // The ClientRoom is fetched from _clientConfig.Rooms by the alias id, and the room's
            // new list is passed down so each of its modules is trimmed to the room's users.
            propagateToModules(_clientConfig.Rooms[_roomAlias.id], newAccessList);
        }

        /// <summary>
        /// Saves all users module access permissions.
        /// </summary>
        private void saveModulePermissions()
        {
            // Same row filtering as the room save, writing into the module alias found by
            // readModulePermissions; modules are the lowest level, so nothing is propagated
            // further.
            Access[] accessList = new Access[_usersGridView.Rows.Count];
            int j = 0;

            _modulePermissionsByUser = new Dictionary<string, Access>();

            foreach (DataGridViewRow row in _usersGridView.Rows)
            {
                string userID = (string)row.Cells[1].Value;
                bool permission = (bool)row.Cells[3].Value;
                bool operate;
                if (row.Cells[4] is DataGridViewTextBoxCell)
                {
                    operate = false;
                }
                else
                {
                    operate = (bool)row.Cells[4].Value;
                }

                Access newAccess = new Access();
                newAccess.operation = operate;
                newAccess.username = userID;

                if (permission)
                {
                    accessList[j] = newAccess;
                    j++;
                }
            }

            Access[] newAccessList = new Access[j];

            for (int i = 0; i < j; i++)
            {
                newAccessList[i] = accessList[i];
                _modulePermissionsByUser.Add(newAccessList[i].username, newAccessList[i]);
            }

            _moduleAlias.accessList = newAccessList;
        }

        /// <summary>
        /// Reflects the configuration users changes to the rooms.
        /// </summary>
        /// <param name="newAccessList">New list.</param>
        private void propagateToRooms(Access[] newAccessList)
        {
            Access[] accessList;
            Access[] tempAccessList;
            int j;

            // Every room ends up listing exactly the configuration's users: a room without a list
            // gets a clone of the new list; otherwise entries for users still in the configuration
            // are kept with their operation overwritten by the configuration's value, entries for
            // removed users are dropped, and missing users are appended. For example config {a
            // true, b false} and room {a false, c true} give room {a true, b false}.
            foreach (Alias roomAlias in _clientConfig.Config.rooms)
            {
                if (roomAlias.accessList == null)
                {
                    roomAlias.accessList = ObjectCopier.Clone<Access[]>(newAccessList);
                    // Rebuilt for every room because propagateToModules, called at the end of each
                    // iteration, filters that room's modules against it.
                    _roomPermissionsByUser = new Dictionary<string, Access>();
                    foreach (Access roomAccess in roomAlias.accessList)
                    {
                        _roomPermissionsByUser.Add(roomAccess.username, roomAccess);
                    }
                }
                else
                {
                    _roomPermissionsByUser = new Dictionary<string, Access>();
                    accessList = roomAlias.accessList;
                    // newAccessList.Length is enough room: kept entries are configuration users,
                    // and the append step skips users already kept, so j never exceeds the
                    // configuration's user count.
                    tempAccessList = new Access[newAccessList.Length];
                    j = 0;

                    foreach (Access currentAccess in accessList)
                    {
                        if (_configPermissionsByUser.ContainsKey(currentAccess.username))
                        {
                            bool roomOperation = currentAccess.operation;
                            bool configOperation = _configPermissionsByUser[currentAccess.username].operation;
                            currentAccess.operation = configOperation;

                            tempAccessList[j] = currentAccess;
                            j++;
                            _roomPermissionsByUser.Add(currentAccess.username, currentAccess);
                        }
                    }

                    foreach (Access currentAccess in newAccessList)
                    {
                        if (!_roomPermissionsByUser.ContainsKey(currentAccess.username))
                        {
                            // Appended entries are the configuration's own Access instances, not
                            // clones, so the configuration and the room share those objects.
                            tempAccessList[j] = currentAccess;
                            j++;
                        }
                    }

                    Access[] finalAccessList = new Access[j];

                    for (int i = 0; i < j; i++)
                    {
                        finalAccessList[i] = tempAccessList[i];
                    }

                    roomAlias.accessList = finalAccessList;
                }

                // Modules receive the configuration's list rather than the room's final list;
                // since the room was just rebuilt to the same users, each module is trimmed to
                // them and gets clones of any it lacks.
                propagateToModules(_clientConfig.Rooms[roomAlias.id], newAccessList);
            }
        }

        /// <summary>
        /// Reflects the room users changes to the modules.
        /// </summary>
        /// <param name="originRoom">Room where the modifications came from.</param>
        /// <param name="newAccessList">New list.</param>
        private void propagateToModules(ClientRoom originRoom, Access[] newAccessList)
        {
            Access[] accessList;
            Access[] tempAccessList;
            int j;

            // Applies the same keep, overwrite and append rule one level down: module entries for
            // users in _roomPermissionsByUser stay, with operation copied from the room entry,
            // others are dropped, and users in newAccessList not yet present are appended as
            // clones. A module without a list gets a clone of the whole newAccessList, and that
            // branch does not rebuild _modulePermissionsByUser.
            foreach (Alias moduleAlias in originRoom.Room.modules)
            {
                if (moduleAlias.accessList == null)
                {
                    moduleAlias.accessList = ObjectCopier.Clone<Access[]>(newAccessList);
                }
                else
                {
                    // Reset for each module, since it records which users that module already
                    // holds for the append step below.
                    _modulePermissionsByUser = new Dictionary<string, Access>();
                    accessList = moduleAlias.accessList;
                    tempAccessList = new Access[newAccessList.Length];
                    j = 0;

                    foreach (Access currentAccess in accessList)
                    {
                        if (_roomPermissionsByUser.ContainsKey(currentAccess.username))
                        {
                            bool moduleOperation = currentAccess.operation;
                            bool roomOperation = _roomPermissionsByUser[currentAccess.username].operation;
                            currentAccess.operation = roomOperation;

                            tempAccessList[j] = currentAccess;
                            j++;
                            _modulePermissionsByUser.Add(currentAccess.username, currentAccess);
                        }
                    }

                    foreach (Access currentAccess in newAccessList)
                    {
                        if (!_modulePermissionsByUser.ContainsKey(currentAccess.username))
                        {
                            tempAccessList[j] = ObjectCopier.Clone<Access>(currentAccess);
                            j++;
                        }
                    }

                    Access[] finalAccessList = new Access[j];

                    for (int i = 0; i < j; i++)
                    {
                        finalAccessList[i] = tempAccessList[i];
                    }

                    moduleAlias.accessList = finalAccessList;
                }
            }
        }

        #endregion Auxiliary methods

        #region Form events

        /// <summary>
        /// Marks the main form modified after saving even when savePermissions wrote nothing, then
        /// closes.
        /// </summary>
        private void _applyButton_Click(object sender, EventArgs e)
        {
            savePermissions();
            _mainForm.Modified = true;
            this.Close();
        }

        /// <summary>
        /// Closing without saving leaves every access list as it was, because only the save and
        /// propagate methods write to the configuration objects.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Form events
    }
}
