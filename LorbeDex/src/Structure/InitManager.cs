/*
 * Loads a configuration and its rooms and modules from the lms service, applies the current user's
 * access rights, and builds the docked panel that shows a loaded configuration. initialize resets
 * every dictionary, reads the HD license flag and then calls deserialize. deserialize fetches each
 * XML file as a string, parses it, and stores the result by id in the config, room, module and
 * room-permission dictionaries. constructConfig later reads a configuration from those
 * dictionaries, so it must follow a successful initialize for the same id. All of this goes
 * through the MainForm assigned via Owner, which must be set before initialize is called.
 */
using System;
using System.Collections.Generic;
using LorbeDex.Properties;
using LorbeDex.Services;

namespace LorbeDex.Structure
{
    public class InitManager       
    {
        internal const string SERIALIZE_ELEMENTS = "Diagram.Elements";
        internal const string SERIALIZE_LINKS = "SerializableModulesLink";
        internal const string SERIALIZE_WALLPAPER = "Diagram.Wallpaper";
        internal const string SERIALIZE_SIZE = "Diagram.Size";

        private Dictionary<string, LorbeDex.Structure.Config> _configListDict;
        private Dictionary<string, LorbeDex.Structure.Room> _roomListDict;
        private Dictionary<string, LorbeDex.Structure.Section> _sectionListDict;
        private Dictionary<string, LorbeDex.Structure.Module> _moduleListDict;
        private Dictionary<string, bool> _roomPermissionsDict;

        private lms _lms;
        private long _sessionID;
        private string _configID;

        private MainForm _mainForm;

        #region Constructor & Initialization

        /// <summary>
        /// The owner argument is only reassigned as a local parameter, so _mainForm stays null
        /// here. It must be set through Owner before initialize runs, since initialize reads
        /// _mainForm on its first lines.
        /// </summary>
        public InitManager(lms labmuStudioService, long session, object owner)                  
        {
            this._lms = labmuStudioService;
            this._sessionID = session;
            owner = null;
            _configID = "";
            
        }

        /// <summary>
        /// Creates fresh dictionaries on every call, so data from an earlier configuration is
        /// dropped rather than merged. Returns the result of deserialize. A LabMUStudioException,
        /// including the server error that deserialize raises for a WebException, becomes one
        /// message box per entry in its Data and a false result. Other exceptions are not caught
        /// here.
        /// </summary>
        public bool initialize(string configID, bool engineerMode)  
        {
            this._configID = configID;
            // deserialize stores the result under _configID but passes _mainForm.ConfigID to the
            // service, which is why both are assigned here.
            _mainForm.ConfigID = configID;

            _configListDict = new Dictionary<string, LorbeDex.Structure.Config>();
            _roomListDict = new Dictionary<string, Room>();
            _sectionListDict = new Dictionary<string, Section>();
            _moduleListDict = new Dictionary<string, Module>();
            _roomPermissionsDict = new Dictionary<string, bool>();

            _mainForm.Server.HDLicense = this._lms.hasHDLicense();



            try
            {                
                bool res = this.deserialize(engineerMode);

                if (res)
                {
                    return true;
                }

                return false;

            }
            catch (LabMUStudioException e)
            {
                foreach (System.Collections.DictionaryEntry de in e.Data)
                {
                    System.Windows.Forms.MessageBox.Show((string)de.Value);
                }
                return false;

            }
           
        }
        #endregion

        #region Properties

        public lms LabMUStudioService
        {
            get { return this._lms; }
        }

        public MainForm Owner
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        public long SessionID
        {
            get { return this._sessionID; }
            set { this._sessionID = value; }
        }

        public string ConfigId
        {
            get { return this._configID; }
            set { this._configID = value; }
        }

        public Dictionary<string, LorbeDex.Structure.Config> ConfigList
        {
            get { return this._configListDict; }
        }

        public Dictionary<string, LorbeDex.Structure.Room> RoomList
        {
            get { return this._roomListDict; }
        }

        /// <summary>
        /// After deserialize grants the configuration, this holds one entry per listed room: true
        /// when the user may open it, false otherwise. Rooms are loaded into RoomList either way.
        /// </summary>
        public Dictionary<string, bool> RoomPermissions
        {
            get { return this._roomPermissionsDict; }
        }

        public Dictionary<string, LorbeDex.Structure.Section> SectionList
        {
            get { return this._sectionListDict; }
        }

        public Dictionary<string, LorbeDex.Structure.Module> ModuleList
        {
            get { return this._moduleListDict; }
            set { this._moduleListDict = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true both when loading succeeds and when there is nothing to load: an id already
        /// in the config dictionary, or an empty string from the service, skips all work. It
        /// returns false only when the user is refused the configuration. A WebException from any
        /// service call becomes a LabMUStudioException with SERVER_ERROR; parse errors and
        /// duplicate-key errors pass through unchanged.
        /// </summary>
        public bool deserialize(bool engineerMode)
        {
            // Cargar configuracion (.cfg) e incorporar a la vista
            try
            {
                if (!this._configListDict.ContainsKey(this._configID))
                {
                    string s = this._lms.getConfiguration(_mainForm.Server.SessionID, ConfigurationFileType.CONFIGURATION, _mainForm.ConfigID, Labels.configFileIdentificator);
                    if (s != "")
                    {
                        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(s);
                        System.IO.Stream stream = new System.IO.MemoryStream(byteArray);
                        Config conf = Config.getXML2(stream);

                        // Display granted configuration
                        bool showConfiguration = false;
                        bool engineer = false;
                        User user = _mainForm.user;

                        // An administrator, or engineer mode, sees the configuration and every
                        // room without any access-list check.
                        if (_mainForm.user.HighestUserProfile == UserProfile.ADMIN || engineerMode)
                        {
                            showConfiguration = true;
                            engineer = true;
                        }
                        else
                        {
                            // Otherwise the user needs an entry whose username equals their
                            // UserID, and the loop stops at the first match. A null list shows the
                            // PermissionsNotSet message and leaves showConfiguration false, so the
                            // method returns false.
                            if (conf.accessList != null)
                            {
                                Access[] configAccessList = conf.accessList;
                                int configAccessListSz = configAccessList.Length;
                                bool exitCondition = false;

                                for (int i = 0; i < configAccessListSz && !exitCondition; i++)
                                {
                                    if (configAccessList[i].username == user.UserID)
                                    {
                                        exitCondition = true;
                                        showConfiguration = true;
                                    }
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(Messages.PermissionsNotSet);
                            }
                        }


                        if (showConfiguration)
                        {
                            // Add throws ArgumentException on a repeated key. The ContainsKey
                            // check at the top, together with the reset in initialize, keeps this
                            // id absent at this point.
                            this._configListDict.Add(this._configID, conf);

                            // Each room gets exactly one permission entry: true on the first
                            // username match, false after a full scan with no match. A room id
                            // listed twice in conf.rooms makes the second Add throw
                            // ArgumentException, which this method does not catch.
                            foreach (Alias a in conf.rooms)
                            {
                                string roomId = a.id;
                                bool hasPermissions = false;

                                // Verificar si el usuario puede acceder a dicha sala y añadir permiso
                                if (!engineer)
                                {
                                    // A room without an accessList is treated as an empty list,
                                    // so access to that room is denied.
                                    Access[] roomAccesList = a.accessList;
                                    int roomAccessListSz = roomAccesList != null ? roomAccesList.Length : 0;
                                    bool exitCondition = false;

                                    for (int i = 0; i < roomAccessListSz && !exitCondition; i++)
                                    {
                                        if (roomAccesList[i].username == user.UserID)
                                        {
                                            exitCondition = true;
                                            hasPermissions = true;

                                            this._roomPermissionsDict.Add(a.id, true);

                                        }
                                    }

                                    if (!hasPermissions)
                                    {
                                        this._roomPermissionsDict.Add(a.id, hasPermissions);
                                    }
                                }
                                else
                                {
                                    hasPermissions = true;
                                    this._roomPermissionsDict.Add(a.id, true);
                                }


                                // The room file and its modules are fetched whatever the
                                // permission result, so RoomList also holds rooms the user cannot
                                // open. A room that is already loaded is not fetched again.
                                if (!this._roomListDict.ContainsKey(roomId))
                                {
                                    // Fichero de configuración de sala
                                    string sRoom = this._lms.getConfiguration(_mainForm.Server.SessionID, ConfigurationFileType.ROOM, _mainForm.ConfigID, roomId);
                                    // An empty reply skips the room: nothing is parsed or added,
                                    // and no error is raised.
                                    if (sRoom != "")
                                    {
                                        byte[] byteArray1 = System.Text.Encoding.UTF8.GetBytes(sRoom);
                                        System.IO.Stream stream1 = new System.IO.MemoryStream(byteArray1);
                                        Room room = Room.getXML(stream1);
                                        this._roomListDict.Add(roomId, room);

                                        foreach (Alias m in room.modules)
                                        {
                                            // Fichero de configuración de módulos de una sala
                                            string moduleId = m.id;
                                            if (!this._moduleListDict.ContainsKey(moduleId))
                                            {
                                                // Module files referenced by a room are requested
                                                // with an empty configuration id, while the
                                                // configuration's own modules below pass the current
                                                // ConfigID. Modules are stored by id across both
                                                // passes, so a module shared by two rooms, or by a
                                                // room and the configuration, is fetched once and
                                                // the first copy is kept.
                                                string sModule = this._lms.getConfiguration(_mainForm.Server.SessionID, ConfigurationFileType.MODULE, string.Empty, moduleId);
                                                if (sModule != "")
                                                {
                                                    byte[] byteArray2 = System.Text.Encoding.UTF8.GetBytes(sModule);
                                                    System.IO.Stream stream2 = new System.IO.MemoryStream(byteArray2);
                                                    Module module = Module.getXML2(stream2);
                                                    this._moduleListDict.Add(moduleId, module);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Guardamos módulos de configuración
                            foreach (Alias a in conf.modules)
                            {
                                string moduleId = a.id;
                                if (!this._moduleListDict.ContainsKey(moduleId))
                                {
                                    string sModule = this._lms.getConfiguration(_mainForm.Server.SessionID, ConfigurationFileType.MODULE, _mainForm.ConfigID, moduleId);
                                    if (sModule != "")
                                    {
                                        byte[] byteArray1 = System.Text.Encoding.UTF8.GetBytes(sModule);
                                        System.IO.Stream stream1 = new System.IO.MemoryStream(byteArray1);
                                        Module module = Module.getXML2(stream1);
                                        this._moduleListDict.Add(moduleId, module);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when the user has no grant. No entry has been added to any
                            // dictionary at this point, because every Add comes after the
                            // showConfiguration check.
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (System.Net.WebException)
            {
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            }
        }

        /// <summary>
        /// Looks the configuration up by the given key, so it throws KeyNotFoundException unless
        /// deserialize loaded that id. The dock content is returned through the out parameter as a
        /// fixed document tab: there is no close button, and AllowEndUserDocking set to false keeps
        /// the user from undocking it. Its title fills DockContentTextFormat with the header's name
        /// and type. The tab is shown on the main dock panel before the ClientConfig is built
        /// around it.
        /// </summary>
        public ClientConfig constructConfig(string config, out WeifenLuo.WinFormsUI.Docking.DockContent configDockContent, string originalOwner)
        {            
            Config cConfig = this._configListDict[config];
            configDockContent = new WeifenLuo.WinFormsUI.Docking.DockContent();
            configDockContent.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            configDockContent.BackColor = LorbeDex.MainForm.BACK_COLOR;
            configDockContent.CloseButtonVisible = false;
            configDockContent.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            configDockContent.AllowEndUserDocking = false;
            configDockContent.Text = String.Format(LorbeDex.Properties.Resources.DockContentTextFormat, cConfig.header.name, cConfig.header.type);
            configDockContent.Show(_mainForm.MainDockPanel);

            // Constructor para configDockContent (objeto que contiene al panel)
            ClientConfig configPanel = new ClientConfig(cConfig, _mainForm, configDockContent,originalOwner);
            
            return configPanel;
            

        }

               


        #endregion
    }

}
