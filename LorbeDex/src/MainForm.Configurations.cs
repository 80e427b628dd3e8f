/*
 * Builds the main window for a logged-in user and runs the configuration commands against the
 * server. The constructor sets the session state, then InitializeComponent creates and wires the
 * menus, tool bar, status bar and keep-alive timer, and createPalettes fills the left palette from
 * the module list the server returns. Each command that replaces the open configuration (new,
 * load, open active, mode switch) goes through closeConfiguration, then resetPalette, then builds
 * the new configuration and hands its dock to openConfigDiagram. The commands share
 * _currentClientConfig, _configID (mirrored into _initManager.ConfigId), _diagramsList keyed by
 * dock text, and _modified, which confirmDiscard and the mode switch check before anything is
 * thrown away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Aurora.Diagramming;
using Aurora.Diagramming.Actions;

using WeifenLuo.WinFormsUI.Docking;

using LabMUStudio_Common.Utils;
using LorbeDex.DockTheme;
using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using LorbeDex.UI;
using LorbeDex.UI.Configs___Users;

namespace LorbeDex
{
    /// <summary>
    /// Construction of the main window, its menus and palettes, and the configuration commands
    /// (new, open, save, apply) on the server.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the main window for a logged-in user; the InitManager is the one the login built
        /// for this session.
        /// </summary>
        public MainForm(CultureInfo culture, Server server, User user, InitManager initManager)
        {
            _culture = culture;
            _server = server;
            _user = user;
            _initManager = initManager;
            // The manager gets this form as its owner before any configuration is built through
            // it.
            _initManager.Owner = this;
            // An empty id means no configuration is open; loadConfiguration falls back to it on
            // failure and the mode switch checks it before reloading.
            _configID = "";
            // Lets MainForm_Load open the running configuration only on the first Load event, not
            // on later ones.
            _firstLoad = true;
            reLogin = false;
            // A placeholder until a diagram is shown, as the tab and palette handlers detach from
            // the previous diagram first.
            _activeDiagram = new Diagram();

            // Both maps hold one PortType per PortTypes member name, as separate instances, so the
            // configuration and the rooms keep apart objects for the same type.
            _portTypeList = new Dictionary<string, PortType>();
            _portTypeRooms = new Dictionary<string, PortType>();
            foreach (string type in Enum.GetNames(typeof(PortTypes)))
            {
                _portTypeList.Add(type, new PortType(type));
                _portTypeRooms.Add(type, new PortType(type));
            }
            _unloadedModules = new ArrayList();
            _diagramsList = new Dictionary<string, AObjectStructure>();
            _shapesPortsIndexesToShow = new Dictionary<ClientShape, List<int>>();
            _shapesPortsRectangles = new Dictionary<ClientShape, Rectangle[]>();
            _shapePanelsCreated = new Dictionary<int, ShapePanel>();
            _listViewShapes = new Dictionary<string, ListViewShape>();
            _availableLVShapes = new Dictionary<string, int>();
            _originalAvailableLVShapes = new Dictionary<string, int>();
            _moduleGroupDictionary = new Dictionary<string, int>();
            // One shared font for port labels, created once rather than per paint.
            _modulePortFont = new Font(FontFamily.GenericSansSerif, 7f);
            _externalAppManager = new ExternalAppManager();

            // The order matters: the next three calls use controls created here, and
            // InitializeLanguageLabels reads the palettes and groups that createPalettes builds,
            // so it must come after it.
            InitializeComponent();
            addHiddenMenuItems();
            createPalettes();
            InitializeLanguageLabels();
            // Started last, once every control exists; its interval and Tick handler are set in
            // InitializeComponent.
            keepAliveTimer.Start();
        }

        #region InitializeComponent

        /// <summary>
        /// Creates every control, lays out the menus, tool bar and status bar, and attaches all
        /// handlers; texts are left to InitializeLanguageLabels. The logout button is a local here,
        /// so it is found later by its Name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _mainDockPanel = new DockPanel();
            mainMenuStrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            languageToolStripMenuItem = new ToolStripMenuItem();
            englishToolStripMenuItem = new ToolStripMenuItem();
            spanishToolStripMenuItem = new ToolStripMenuItem();
            logoutToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            showAllPortNamesToolStripMenuItem = new ToolStripMenuItem();
            configManagementToolStripMenuItem = new ToolStripMenuItem();
            printToolStripMenuItem = new ToolStripMenuItem();
            _printAll = new ToolStripMenuItem();
            createNewConfigurationToolStripMenuItem = new ToolStripMenuItem();
            applyConfigurationToolStripMenuItem = new ToolStripMenuItem();
            saveConfigurationToolStripMenuItem = new ToolStripMenuItem();
            saveConfigurationAsToolStripMenuItem = new ToolStripMenuItem();
            userManagementToolStripMenuItem = new ToolStripMenuItem();
            _changeUserPasswordToolStripMenuItem = new ToolStripMenuItem();
            aVManagerToolStripMenuItem = new ToolStripMenuItem();
            logoManagerToolStripMenuItem = new ToolStripMenuItem();
            _saveCurrentConfigParametersToolStripMenuItem = new ToolStripMenuItem();
            _background_worker = new BackgroundWorker();
            keepAliveTimer = new System.Windows.Forms.Timer(components);
            statusStrip1 = new StatusStrip();
            _messageStatusLabel = new ToolStripStatusLabel();
            _selectedModeStripStatusLabel = new ToolStripStatusLabel();
            _mainToolsToolStrip = new ToolStrip();
            _newToolStripButton = new ToolStripButton();
            _saveToolStripButton = new ToolStripButton();
            _activateToolStripButton = new ToolStripButton();
            printToolStripButton = new ToolStripButton();
            helpToolStripButton = new ToolStripButton();
            _exitToolStripButton = new ToolStripButton();
            _configManagementToolStripButton = new ToolStripButton();
            _userManagementStripButton = new ToolStripButton();
            _switchStripButton = new ToolStripButton();
            _selectToolStripButton = new ToolStripButton();
            _connectToolStripButton = new ToolStripButton();
            _openActiveConfigToolStripButton = new ToolStripButton();
            toolStripSeparator = new ToolStripSeparator();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripSeparator3 = new ToolStripSeparator();
            ToolStripButton logoutToolStripButton = new ToolStripButton();

            SuspendLayout();

            // Dock panel: the theme has to be in place before any dock window shows.
            _mainDockPanel.Dock = DockStyle.Fill;
            _mainDockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            _mainDockPanel.Theme = new PlainDockTheme();
            // A tab switch shows the document it brings up. The panel's active content and document
            // follow the focus, which Mono does not track for the dock panel.
            _mainDockPanel.ContentAdded += (s, e) => ((Form)e.Content).VisibleChanged += documentVisibleChanged;

            // Menus: File, View, Tools.
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                createNewConfigurationToolStripMenuItem, saveConfigurationToolStripMenuItem, saveConfigurationAsToolStripMenuItem,
                applyConfigurationToolStripMenuItem, new ToolStripSeparator(), printToolStripMenuItem, _printAll,
                new ToolStripSeparator(), logoutToolStripMenuItem, exitToolStripMenuItem });
            languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { englishToolStripMenuItem, spanishToolStripMenuItem });
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { showAllPortNamesToolStripMenuItem, languageToolStripMenuItem });
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                configManagementToolStripMenuItem, userManagementToolStripMenuItem, _changeUserPasswordToolStripMenuItem,
                _saveCurrentConfigParametersToolStripMenuItem, new ToolStripSeparator(), aVManagerToolStripMenuItem, logoManagerToolStripMenuItem });
            mainMenuStrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, viewToolStripMenuItem, toolsToolStripMenuItem });

            createNewConfigurationToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            saveConfigurationToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            printToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            createNewConfigurationToolStripMenuItem.Click += createNewConfigurationToolStripMenuItem_Click;
            saveConfigurationToolStripMenuItem.Click += saveConfigurationToolStripMenuItem_Click;
            saveConfigurationAsToolStripMenuItem.Click += saveConfigurationAsToolStripMenuItem_Click;
            applyConfigurationToolStripMenuItem.Click += applyConfigurationToolStripMenuItem_Click;
            printToolStripMenuItem.Click += printToolStripMenuItem_Click;
            _printAll.Click += _printAll_Click;
            logoutToolStripMenuItem.Click += logoutToolStripMenuItem_Click;
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            showAllPortNamesToolStripMenuItem.Click += showAllPortNamesToolStripMenuItem_Click;
            englishToolStripMenuItem.Click += englishToolStripMenuItem_Click;
            spanishToolStripMenuItem.Click += spanishToolStripMenuItem_Click;
            configManagementToolStripMenuItem.Click += configManagementToolStripMenuItem_Click;
            userManagementToolStripMenuItem.Click += userManagementToolStripMenuItem_Click;
            _changeUserPasswordToolStripMenuItem.Click += _changeUserPasswordToolStripMenuItem_Click;
            _saveCurrentConfigParametersToolStripMenuItem.Click += _saveCurrentConfigParametersToolStripMenuItem_Click;
            aVManagerToolStripMenuItem.Click += aVManagerToolStripMenuItem_Click;
            logoManagerToolStripMenuItem.Click += logoManagerToolStripMenuItem_Click;

            // Tool bar.
            _activateToolStripButton.Image = CommonFunctions.MainFormIcons("applyIcon");
            _openActiveConfigToolStripButton.Image = CommonFunctions.MainFormIcons("stopIcon");
            _configManagementToolStripButton.Image = CommonFunctions.MainFormIcons("configManagementIcon");
            _userManagementStripButton.Image = CommonFunctions.MainFormIcons("userManagementIcon");
            _switchStripButton.Image = CommonFunctions.MainFormIcons("switchIcon");
            _selectToolStripButton.Image = Resources.arrow;
            _connectToolStripButton.Image = Resources.connect;
            helpToolStripButton.Image = CommonFunctions.OtherImages("about");
            logoutToolStripButton.Image = CommonFunctions.MainFormIcons("logout");
            _exitToolStripButton.Image = CommonFunctions.MainFormIcons("exit");
            _selectToolStripButton.Enabled = false;
            _mainToolsToolStrip.ImageScalingSize = new Size(24, 24);
            logoutToolStripButton.Name = "logoutToolStripButton";
            foreach (ToolStripButton button in new ToolStripButton[] { _newToolStripButton, _saveToolStripButton, printToolStripButton,
                _activateToolStripButton, _openActiveConfigToolStripButton, _configManagementToolStripButton, _selectToolStripButton,
                _connectToolStripButton, _userManagementStripButton, _switchStripButton, helpToolStripButton, logoutToolStripButton, _exitToolStripButton })
                button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _mainToolsToolStrip.Items.AddRange(new ToolStripItem[] {
                _newToolStripButton, _saveToolStripButton, printToolStripButton, toolStripSeparator,
                _activateToolStripButton, _openActiveConfigToolStripButton, _configManagementToolStripButton, toolStripSeparator1,
                _selectToolStripButton, _connectToolStripButton, toolStripSeparator2,
                _userManagementStripButton, _switchStripButton, toolStripSeparator3,
                helpToolStripButton, logoutToolStripButton, _exitToolStripButton });
            _newToolStripButton.Click += _newToolStripButton_Click;
            _saveToolStripButton.Click += _saveToolStripButton_Click;
            printToolStripButton.Click += printToolStripButton_Click;
            _activateToolStripButton.Click += _activateToolStripButton_Click;
            _openActiveConfigToolStripButton.Click += _openActiveConfigToolStripButton_Click;
            _configManagementToolStripButton.Click += _configManagementToolStripButton_Click;
            _selectToolStripButton.Click += _selectToolStripButton_Click;
            _connectToolStripButton.Click += _connectToolStripButton_Click;
            _userManagementStripButton.Click += _userManagementStripButton_Click;
            _switchStripButton.Click += _switchStripButton_Click;
            helpToolStripButton.Click += helpToolStripButton_Click;
            logoutToolStripButton.Click += _logoutToolStripButton_Click;
            _exitToolStripButton.Click += _exitToolStripButton_Click;

            // Status bar.
            _messageStatusLabel.Spring = true;
            _messageStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            statusStrip1.Items.AddRange(new ToolStripItem[] { _messageStatusLabel, _selectedModeStripStatusLabel });

            // Keep-alive: the timer ticks on the UI thread; the worker can be cancelled.
            keepAliveTimer.Interval = KEEP_ALIVE_TIME;
            keepAliveTimer.Tick += keepAliveTimer_Tick;
            _background_worker.WorkerSupportsCancellation = true;
            _background_worker.DoWork += _background_worker_DoWork;

            // Form.
            Controls.Add(_mainDockPanel);
            Controls.Add(_mainToolsToolStrip);
            Controls.Add(mainMenuStrip);
            Controls.Add(statusStrip1);
            MainMenuStrip = mainMenuStrip;
            ClientSize = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = Resources.labmuStudioIcon;
            KeyPreview = true;
            FormClosing += MainForm_FormClosing;
            FormClosed += MainForm_FormClosed;
            KeyUp += MainForm_KeyUp;
            Load += MainForm_Load;

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Raised for every document added to the dock panel; it forwards only a document that
        /// became visible and is on top of its pane, so hidden or background documents don't change
        /// the active diagram.
        /// </summary>
        private void documentVisibleChanged(object sender, EventArgs e)
        {
            if (((Form)sender).Visible && sender == activeDocument)
                _mainDockPanel_ActiveContentChanged(sender, e);
        }

        /// <summary>
        /// The document on top of the document pane.
        /// </summary>
        private IDockContent activeDocument
        {
            // Returns the first document, in Documents order, whose pane shows it as active
            // content; a document not yet docked has no pane and is skipped.
            get
            {
                foreach (IDockContent document in _mainDockPanel.Documents)
                {
                    if (document.DockHandler.Pane != null && document.DockHandler.Pane.ActiveContent == document)
                        return document;
                }
                // Null when no document is shown, for example right after closeConfiguration.
                return null;
            }
        }

        /// <summary>
        /// Sets the texts of the menus, buttons and title in the current UI culture.
        /// </summary>
        private void InitializeLanguageLabels()
        {
            // The title shows the logged-in user id next to the program name.
            Text = Labels.LorbeDex + " - " + _user.UserID;
            fileToolStripMenuItem.Text = Labels.File;
            viewToolStripMenuItem.Text = Labels.View;
            toolsToolStripMenuItem.Text = Labels.Tools;
            languageToolStripMenuItem.Text = Labels.Language;
            englishToolStripMenuItem.Text = Labels.English;
            spanishToolStripMenuItem.Text = Labels.Spanish;
            logoutToolStripMenuItem.Text = Labels.Logout;
            exitToolStripMenuItem.Text = Labels.Exit;
            showAllPortNamesToolStripMenuItem.Text = Labels.ShowAllPortNames;
            configManagementToolStripMenuItem.Text = Labels.ConfigManagement;
            printToolStripMenuItem.Text = Labels.Print;
            _printAll.Text = Labels.PrintAll;
            createNewConfigurationToolStripMenuItem.Text = Labels.New;
            applyConfigurationToolStripMenuItem.Text = Labels.Apply;
            saveConfigurationToolStripMenuItem.Text = Labels.Save;
            saveConfigurationAsToolStripMenuItem.Text = Labels.SaveAs;
            userManagementToolStripMenuItem.Text = Labels.UserManagement;
            _changeUserPasswordToolStripMenuItem.Text = Labels.ChangePassword;
            aVManagerToolStripMenuItem.Text = Labels.AVManager;
            logoManagerToolStripMenuItem.Text = Labels.LogoManager;
            _saveCurrentConfigParametersToolStripMenuItem.Text = Labels.SaveCurrentConfigParameters;

            _newToolStripButton.Text = Labels.New;
            _saveToolStripButton.Text = Labels.Save;
            printToolStripButton.Text = Labels.Print;
            _activateToolStripButton.Text = Labels.Apply;
            _openActiveConfigToolStripButton.Text = Labels.Active;
            _configManagementToolStripButton.Text = Labels.Configs;
            _userManagementStripButton.Text = Labels.Users;
            _selectToolStripButton.Text = Labels.Select;
            _connectToolStripButton.Text = Labels.Connect;
            helpToolStripButton.Text = Labels.About;
            // The logout button has no field; it was given this Name in InitializeComponent so it
            // can be found in the tool strip.
            _mainToolsToolStrip.Items["logoutToolStripButton"].Text = Labels.Logout;
            _exitToolStripButton.Text = Labels.Exit;
            _activateToolStripButton.ToolTipText = Labels.Apply;
            _openActiveConfigToolStripButton.ToolTipText = Labels.OpenActiveConfig;
            _configManagementToolStripButton.ToolTipText = Labels.ConfigManagement;
            _userManagementStripButton.ToolTipText = Labels.UserManagement;
            _switchStripButton.ToolTipText = Labels.SwitchMode;
            _selectToolStripButton.ToolTipText = Labels.Select;
            _connectToolStripButton.ToolTipText = Labels.Connect;
            helpToolStripButton.ToolTipText = Labels.About;
            _exitToolStripButton.ToolTipText = Labels.Exit;
            _leftMenuPaletteContainer.Text = Labels.Palette;
            // Item 0 is the single room item that createPalettes puts in the configuration
            // palette.
            _configPalette.Items[0].Text = Labels.Room;
            foreach (ListViewItem item in _roomPalette.Items)
            {
                // Module items are ListViewShape and keep the module name from the server; only
                // the two plain items are renamed, by their EngineNode tag: Input gets the input
                // label and any other tag the output label.
                if (!(item is ListViewShape))
                    item.Text = (EngineNode)item.Tag == EngineNode.Input ? Labels.Input : Labels.Output;
            }
            // The four groups are created with numeric names in createPalettes; their headers are
            // set here so they follow the language.
            _roomPalette.Groups[0].Header = Labels.IOTitle;
            _roomPalette.Groups[1].Header = Labels.PaletteIO;
            _roomPalette.Groups[2].Header = Labels.PaletteProcessing;
            _roomPalette.Groups[3].Header = Labels.PaletteEditing;
            // Refreshes the mode texts too, so a language change reaches the status bar.
            showMode();
        }

        /// <summary>
        /// Shows the role in the status bar: operating the running instance or engineering.
        /// The switch and user management are for the users with an administrator profile.
        /// </summary>
        private void showMode()
        {
            // Rights come from the highest profile, while the shown mode comes from UserType,
            // which the switch button changes at run time.
            bool admin = _user.HighestUserProfile == UserProfile.ADMIN;
            _userManagementStripButton.Enabled = admin;
            userManagementToolStripMenuItem.Enabled = admin;
            _switchStripButton.Enabled = admin;
            // A UserType of ADMIN means operating the running instance (see
            // _switchStripButton_Click), so it gets the operator image and the button offers the
            // engineer mode.
            _selectedModeStripStatusLabel.Image = CommonFunctions.OtherImages(_user.UserType == UserRoleType.ADMIN ? "Operator" : "Engineer");
            _selectedModeStripStatusLabel.Text = chooseRoleFormLabel(_user.UserType);
            _switchStripButton.Text = _user.UserType == UserRoleType.ADMIN ? Labels.Engineer : Labels.Operate;
        }

        /// <summary>
        /// Any role besides the three listed, OPERATOR included, is shown with the operator label.
        /// </summary>
        private static string chooseRoleFormLabel(UserRoleType role)
        {
            switch (role)
            {
                case UserRoleType.ADMIN: return Labels.Admin;
                case UserRoleType.APPLIER_ENGINEER: return Labels.ApplierEngineer;
                case UserRoleType.ENGINEER: return Labels.Engineer;
                default: return Labels.Operator;
            }
        }

        #endregion

        #region Palettes

        /// <summary>
        /// Builds the left palette: rooms for the configuration diagram, and for room diagrams the
        /// input and output items and one item per module the server offers, in module groups.
        /// </summary>
        private void createPalettes()
        {
            // The palette dock is pinned to the left: it can't be closed, floated or moved.
            _leftMenuPaletteContainer = new DockContent();
            _leftMenuPaletteContainer.ShowHint = DockState.DockLeft;
            _leftMenuPaletteContainer.DockAreas = DockAreas.DockLeft;
            _leftMenuPaletteContainer.CloseButtonVisible = false;
            _leftMenuPaletteContainer.AllowEndUserDocking = false;
            // One image list serves both palettes; keys are the EngineNode names for room, input
            // and output, and the module id for each module.
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            images.ImageSize = new Size(48, 38);

            // The list is attached before images are added; as it is shared by reference, later
            // additions still show in the palette.
            _configPalette = newPalette(images);
            images.Images.Add(EngineNode.Room.ToString(), CommonFunctions.ModulePaletteImage(EngineNode.Room));
            ListViewItem room = new ListViewItem(Labels.Room, EngineNode.Room.ToString());
            room.Tag = EngineNode.Room;
            _configPalette.Items.Add(room);
            _configPalette.ItemDrag += _palette_ItemDrag;

            _roomPalette = newPalette(images);
            // Group 0 holds input and output; module items go to the group given by
            // CommonFunctions.ModuleGroupId, which must lie in 0–3 or the Groups lookup in
            // resetPalette throws.
            for (int group = 0; group < 4; group++)
                _roomPalette.Groups.Add(new ListViewGroup(group.ToString()));
            images.Images.Add(EngineNode.Input.ToString(), CommonFunctions.OtherImages("littleVideoInput"));
            images.Images.Add(EngineNode.Output.ToString(), CommonFunctions.OtherImages("littleVideoOutput"));
            // Input and output are always the first two items; resetPalette relies on this to keep
            // them.
            ListViewItem input = new ListViewItem(Labels.Input, EngineNode.Input.ToString(), _roomPalette.Groups[0]);
            input.Tag = EngineNode.Input;
            ListViewItem output = new ListViewItem(Labels.Output, EngineNode.Output.ToString(), _roomPalette.Groups[0]);
            output.Tag = EngineNode.Output;
            _roomPalette.Items.Add(input);
            _roomPalette.Items.Add(output);
            _roomPalette.ItemDrag += _roomPalette_ItemDrag;

            // The server lists one entry per module it can run; a module listed twice may be placed
            // twice. Modules sharing an exclusion group (other than 0) exclude one another.
            string[] names;
            long[] exclusionGroups;
            // names and exclusionGroups come back as parallel arrays, one entry per module the
            // server can run.
            _server.LabMUStudioService.listObjectsInfo(_server.SessionID, out names, out exclusionGroups);
            for (int i = 0; i < names.Length; i++)
            {
                int count;
                // TryGetValue leaves count at 0 for a new name, so each listing adds one: names
                // ["A","B","A"] give A → 2 and B → 1.
                _originalAvailableLVShapes.TryGetValue(names[i], out count);
                _originalAvailableLVShapes[names[i]] = count + 1;
                // The group array may be null or shorter than names; a missing or 0 entry records
                // no group, and for a repeated name the last nonzero group wins.
                if (exclusionGroups != null && i < exclusionGroups.Length && exclusionGroups[i] != 0)
                    _moduleGroupDictionary[names[i]] = (int)exclusionGroups[i];
            }
            // Keys are unique names; within one module group they are ordered by the first index
            // in names, so ["B","A","B"] puts B before A.
            List<string> ids = new List<string>(_originalAvailableLVShapes.Keys);
            // Palette order: by module group, then as the server listed them.
            ids.Sort((a, b) => CommonFunctions.ModuleGroupId(a) != CommonFunctions.ModuleGroupId(b)
                ? CommonFunctions.ModuleGroupId(a).CompareTo(CommonFunctions.ModuleGroupId(b)) : Array.IndexOf(names, a).CompareTo(Array.IndexOf(names, b)));
            // Collects only the modules whose template loads, in sorted order; it replaces the
            // original counts, so a module with no configuration xml drops out of the palette.
            Dictionary<string, int> ordered = new Dictionary<string, int>();
            // A diagram that is never shown, holding the template modules that give palette items
            // their shapes.
            Diagram templates = new Diagram();
            foreach (string id in ids)
            {
                // Fetched with an empty third argument and the module id; a null or empty answer
                // skips the module.
                string xml = _server.LabMUStudioService.getConfiguration(_server.SessionID, ConfigurationFileType.MODULE, string.Empty, id);
                if (String.IsNullOrEmpty(xml))
                    continue;
                // The xml string is parsed from its UTF-8 bytes.
                Module module = Module.getXML2(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
                ClientModule template = new ClientModule(-1, module, id, this, templates);
                ListViewShape item = new ListViewShape();
                item.Text = module.header.name;
                item.ImageKey = id;
                item.ModuleShape = template.ModuleShape;
                // The tag carries the label name, while ImageKey and the _listViewShapes key keep
                // the server id.
                item.Tag = CommonFunctions.ModuleLabelName(id);
                // _order is the item's position in the sorted palette, counting only loaded
                // modules.
                item._order = ordered.Count;
                images.Images.Add(id, CommonFunctions.ModulePaletteImage(CommonFunctions.ModuleLabelName(id)));
                _listViewShapes.Add(id, item);
                ordered.Add(id, _originalAvailableLVShapes[id]);
            }
            _originalAvailableLVShapes = ordered;
            // Fills the room palette with every loaded module at its full count.
            resetPalette();

            // Operators never see the palette; others see it with the configuration palette first.
            if (_user.UserType != UserRoleType.OPERATOR)
            {
                _leftMenuPaletteContainer.Controls.Add(_configPalette);
                _leftMenuPaletteContainer.Show(_mainDockPanel);
            }
        }

        /// <summary>
        /// Single selection with large icons; the caller supplies the shared image list.
        /// </summary>
        private ListViewExtended newPalette(ImageList images)
        {
            ListViewExtended palette = new ListViewExtended();
            palette.Dock = DockStyle.Fill;
            palette.View = View.LargeIcon;
            palette.LargeImageList = images;
            palette.MultiSelect = false;
            palette.HideSelection = true;
            return palette;
        }

        /// <summary>
        /// Puts every module back in the room palette with its full count, before a configuration
        /// is built and takes its modules out again.
        /// </summary>
        private void resetPalette()
        {
            // A copy, so placing modules lowers these counts without touching the originals.
            _availableLVShapes = new Dictionary<string, int>(_originalAvailableLVShapes);
            // Keeps the first two items, input and output, and removes every module item.
            while (_roomPalette.Items.Count > 2)
                _roomPalette.Items.RemoveAt(_roomPalette.Items.Count - 1);
            foreach (KeyValuePair<string, int> pair in _availableLVShapes)
            {
                // A module with no count left is not listed; original counts start at one or more,
                // so right after a reset each loaded module appears.
                if (pair.Value > 0)
                {
                    _roomPalette.Items.Add(_listViewShapes[pair.Key]);
                    // The group is set again on each reset because the item was removed from the
                    // list.
                    _listViewShapes[pair.Key].Group = _roomPalette.Groups[CommonFunctions.ModuleGroupId(pair.Key)];
                }
            }
        }

        /// <summary>
        /// Images of the palette group headers, one per module group.
        /// </summary>
        private ImageList createImageGroupList()
        {
            // Four 16×16 header images in group order; groups 1 and 2 both use the Generic image.
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = new Size(16, 16);
            list.Images.Add(CommonFunctions.ModulePaletteImage(EngineNode.Room));
            list.Images.Add(CommonFunctions.ModulePaletteImage(EngineNode.Generic));
            list.Images.Add(CommonFunctions.ModulePaletteImage(EngineNode.Generic));
            list.Images.Add(CommonFunctions.ModulePaletteImage(EngineNode.AVEditor));
            return list;
        }

        #endregion

        #region Configurations

        /// <summary>
        /// Shows a room's dock and registers its diagram under the dock's text.
        /// </summary>
        internal void AddDockContent(DockContent content, ClientRoom room)
        {
            // The dock text is the key, so a dock with the same text replaces the earlier entry.
            _diagramsList[content.Text] = room;
            content.Show(_mainDockPanel);
        }

        /// <summary>
        /// Asks for the header of a new configuration and opens it, empty, in place of the current one.
        /// </summary>
        internal void createNewConfiguration()
        {
            // Nothing is closed until the dialog returns OK, so cancelling keeps the current
            // configuration.
            CreateConfig form = new CreateConfig(ConfigurationFileType.CONFIGURATION, _showEasterEgg);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            // The old configuration is closed and the palette refilled before the new one takes
            // modules out of it.
            closeConfiguration();
            resetPalette();
            Config config = new Config();
            config.header = form.Header;
            // Empty arrays rather than null, so code walking the lists finds nothing instead of
            // failing.
            config.rooms = new Alias[0];
            config.modules = new Alias[0];
            config.sections = new Alias[0];
            config.layout = new Structure.Link[0];
            config.accessList = new Access[0];

            DockContent dock = new DockContent();
            dock.ShowHint = DockState.Document;
            dock.BackColor = BACK_COLOR;
            dock.CloseButtonVisible = false;
            dock.DockAreas = DockAreas.Document;
            dock.AllowEndUserDocking = false;
            // The dock title, built from name and type, becomes the key of this diagram in
            // _diagramsList.
            dock.Text = String.Format(Resources.DockContentTextFormat, config.header.name, config.header.type);
            dock.Show(_mainDockPanel);
            // The configuration is not on the server yet: no layout to read.
            _configID = "";
            // Both ids are cleared while ClientConfig is built and set to the new header id only
            // after it returns.
            _initManager.ConfigId = "";
            _currentClientConfig = new ClientConfig(config, this, dock, _user.UserID);
            _configID = config.header.id;
            _initManager.ConfigId = _configID;
            openConfigDiagram(dock);
            // Set because the new configuration exists only locally until it is saved.
            _modified = true;
            _messageStatusLabel.Text = String.Format(Messages.CreateNewConfig, Labels.Config, "\"" + config.header.name + "\"");
        }

        /// <summary>
        /// Loads a configuration of the server with its rooms and modules, in place of the
        /// current one.
        /// </summary>
        internal void loadConfiguration(string configId, string owner)
        {
            // Operators are initialized without engineering rights; on failure the current
            // configuration stays open and _configID goes back to its id, or to empty when none is
            // open.
            if (!_initManager.initialize(configId, _user.UserType != UserRoleType.OPERATOR))
            {
                _configID = _currentClientConfig == null ? "" : _currentClientConfig.Config.header.id;
                return;
            }
            // Closing comes before _configID changes and before the palette reset, so nothing of
            // the old configuration is left registered.
            closeConfiguration();
            _configID = configId;
            resetPalette();
            DockContent dock;
            // The manager builds the configuration and returns the dock it shows in.
            _currentClientConfig = _initManager.constructConfig(configId, out dock, owner);
            openConfigDiagram(dock);
            _modified = false;
            _messageStatusLabel.Text = dock.Text;
        }

        /// <summary>
        /// Registers the configuration diagram and makes it the active one.
        /// </summary>
        private void openConfigDiagram(DockContent dock)
        {
            // Remembers which _diagramsList entry is the configuration, as the rooms live in the
            // same map.
            _configDiagramKey = dock.Text;
            _diagramsList[dock.Text] = _currentClientConfig;
            dock.Activate();
            // When activation didn't already switch the active diagram, the handler is called
            // directly so the configuration's diagram still becomes the active one.
            if (_activeDiagram != _currentClientConfig.Diagram)
                _mainDockPanel_ActiveContentChanged(_mainDockPanel, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the docks of the open configuration and its rooms.
        /// </summary>
        private void closeConfiguration()
        {
            // Iterates a copy because removing a dock from the panel changes Contents; the palette
            // dock stays.
            foreach (IDockContent content in new List<IDockContent>(_mainDockPanel.Contents))
            {
                if (content != _leftMenuPaletteContainer)
                    content.DockHandler.DockPanel = null;
            }
            // Only structures that implement IDisposable are disposed before the map is cleared.
            foreach (AObjectStructure structure in _diagramsList.Values)
            {
                if (structure is IDisposable)
                    ((IDisposable)structure).Dispose();
            }
            _diagramsList.Clear();
            _currentClientConfig = null;
            _currentClientRoom = null;
            // A fresh placeholder, as in the constructor, so handlers can detach from it safely.
            _activeDiagram = new Diagram();
        }

        /// <summary>
        /// Stores the configuration, its rooms and their layouts on the server. With saveAs a new
        /// id and name are asked first and the stored configuration is copied to them.
        /// </summary>
        internal bool saveConfiguration(bool saveAs)
        {
            // With nothing open there is nothing to save, so callers go on as after a save.
            if (_currentClientConfig == null)
                return true;
            try
            {
                Config config = _currentClientConfig.Config;
                if (saveAs)
                {
                    CreateConfig form = new CreateConfig(ConfigurationFileType.CONFIGURATION, _showEasterEgg);
                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                    // The stored configuration is copied under the new id first; the current state
                    // is then written over the copy below.
                    _server.LabMUStudioService.copyConfiguration(_server.SessionID, _configID, form.Header.id, form.Header.name);
                    DockContent dock = _currentClientConfig.dockContent;
                    // The old key is removed before the dock text changes, then the entry is added
                    // back under the new title.
                    _diagramsList.Remove(dock.Text);
                    config.header = form.Header;
                    dock.Text = String.Format(Resources.DockContentTextFormat, config.header.name, config.header.type);
                    _diagramsList.Add(dock.Text, _currentClientConfig);
                    _configDiagramKey = dock.Text;
                    _configID = config.header.id;
                    _initManager.ConfigId = _configID;
                }
                // Written under _configID, which is already the new id after a save-as.
                ServiceResult result = _server.LabMUStudioService.setConfiguration(_server.SessionID, ConfigurationFileType.CONFIGURATION,
                    _configID, Labels.configFileIdentificator, Config.setXML(config));
                if (result != ServiceResult.OK)
                {
                    MessageBox.Show(Messages.ConfigSaveError, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Rooms are stored after the configuration, then the layouts; a layout failure
                // returns false and leaves _modified set.
                _currentClientConfig.SerializeRoomsInServer();
                if (!_currentClientConfig.SaveDiagramInformation())
                    return false;
                _modified = false;
                _saved = true;
                _messageStatusLabel.Text = Messages.ConfigSaveSuccess;
                return true;
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Messages.CouldNotConnect, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (LabMUStudioException ex)
            {
                // Each entry of the exception's Data is shown as its own message box; values are
                // read as strings.
                foreach (DictionaryEntry de in ex.Data)
                    MessageBox.Show((string)de.Value, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Lets the user save unsaved work first; false when the user cancels.
        /// </summary>
        private bool confirmDiscard()
        {
            // With no unsaved changes there is nothing to ask.
            if (!_modified)
                return true;
            DialogResult result = MessageBox.Show(Messages.CurrentConfigChangeOnOpen, Labels.LorbeDex, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
            // Yes saves and goes on only if the save succeeds; No discards; Cancel returns false.
            if (result == DialogResult.Yes)
                return saveConfiguration(false);
            return result == DialogResult.No;
        }

        /// <summary>
        /// Runs the open configuration on the server, stopping the running one first.
        /// </summary>
        private void applyConfiguration()
        {
            // Unsaved changes are saved first, and a failed or cancelled save stops the apply.
            if (_currentClientConfig == null || (_modified && !saveConfiguration(false)))
                return;
            try
            {
                string activeId, owner;
                bool isPublic;
                // A running configuration must be stopped before another can be applied.
                _server.LabMUStudioService.getActiveConfigurationInfo(_server.SessionID, out activeId, out owner, out isPublic);
                if (!String.IsNullOrEmpty(activeId))
                {
                    // Only Yes in the stop dialog goes on; its SaveStatus choice is passed to the
                    // stop call.
                    StopActiveConfig stop = new StopActiveConfig(false, true);
                    stop.ShowDialog();
                    if (stop.Result != DialogResult.Yes)
                        return;
                    if (_server.LabMUStudioService.stopServerInstance(_server.SessionID, stop.SaveStatus) != ServiceResult.OK)
                        throw new LabMUStudioException(LabMUStudioException.STOP_CONFIG_ERROR);
                }
                // MODULESEXCEEDED only warns; any other non-OK result throws, and the apply call
                // runs only when the check was OK.
                ServiceResult check = _server.LabMUStudioService.checkConfigWithModuleList(_server.SessionID, _configID);
                if (check == ServiceResult.MODULESEXCEEDED)
                {
                    MessageBox.Show(Messages.ModulesExceeded, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (check != ServiceResult.OK || _server.LabMUStudioService.applyConfiguration(_server.SessionID, _configID) != ServiceResult.OK)
                    throw new LabMUStudioException(LabMUStudioException.APPLY_CONFIG_ERROR);
                MessageBox.Show(Messages.ConfigApplied, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (LabMUStudioException ex)
            {
                foreach (DictionaryEntry de in ex.Data)
                    MessageBox.Show((string)de.Value, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the configuration the server is running; false when none runs.
        /// </summary>
        private bool openActiveConfiguration()
        {
            string id, owner;
            bool isPublic;
            _server.LabMUStudioService.getActiveConfigurationInfo(_server.SessionID, out id, out owner, out isPublic);
            if (String.IsNullOrEmpty(id))
                return false;
            // True means a running configuration was found; whether it actually loads is decided
            // inside loadConfiguration.
            loadConfiguration(id, owner);
            return true;
        }

        #endregion

        #region Handlers

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The flag is cleared first, so a connection error doesn't repeat the attempt on a
            // later Load.
            if (_firstLoad)
            {
                _firstLoad = false;
                try
                {
                    // At start-up no message appears when nothing runs, unlike the tool bar
                    // button.
                    openActiveConfiguration();
                }
                catch (System.Net.WebException)
                {
                    MessageBox.Show(Messages.CouldNotConnect, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void createNewConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new configuration replaces the open one, so unsaved work is offered for saving
            // first.
            if (confirmDiscard())
                createNewConfiguration();
        }

        private void _newToolStripButton_Click(object sender, EventArgs e)
        {
            // The tool bar buttons forward to the matching menu handlers.
            createNewConfigurationToolStripMenuItem_Click(sender, e);
        }

        private void saveConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveConfiguration(false);
        }

        private void _saveToolStripButton_Click(object sender, EventArgs e)
        {
            saveConfiguration(false);
        }

        private void saveConfigurationAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveConfiguration(true);
        }

        private void applyConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            applyConfiguration();
        }

        private void _activateToolStripButton_Click(object sender, EventArgs e)
        {
            applyConfiguration();
        }

        private void configManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A list that fails to load closes the dialog before it has a handle, which disposes it.
            ConfigManagement configManagement = new ConfigManagement(_user.UserType, _server, this);
            // Showing a disposed form would throw, hence the check.
            if (!configManagement.IsDisposed)
                configManagement.ShowDialog();
        }

        private void _configManagementToolStripButton_Click(object sender, EventArgs e)
        {
            configManagementToolStripMenuItem_Click(sender, e);
        }

        private void _openActiveConfigToolStripButton_Click(object sender, EventArgs e)
        {
            // The message appears only when the user went on and the server runs no configuration.
            if (confirmDiscard() && !openActiveConfiguration())
                MessageBox.Show(Messages.NoActiveConfiguration, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void userManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As for configurations, a user list that fails to load leaves the dialog disposed.
            UserManagement userManagement = new UserManagement(_server, _user);
            if (!userManagement.IsDisposed)
                userManagement.ShowDialog();
        }

        private void _userManagementStripButton_Click(object sender, EventArgs e)
        {
            userManagementToolStripMenuItem_Click(sender, e);
        }

        private void _changeUserPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ChangePassword(_server, _user.UserID, false).ShowDialog();
        }

        private void _selectToolStripButton_Click(object sender, EventArgs e)
        {
            // The button for the current action is disabled and the other enabled, so the pair
            // always offers the action not in use.
            _activeDiagram.Action = ActionType.Select;
            _selectToolStripButton.Enabled = false;
            _connectToolStripButton.Enabled = true;
        }

        private void _connectToolStripButton_Click(object sender, EventArgs e)
        {
            _activeDiagram.Action = ActionType.Connect;
            _connectToolStripButton.Enabled = false;
            _selectToolStripButton.Enabled = true;
        }

        /// <summary>
        /// Switches an administrator between operating the running instance and engineering
        /// configurations, then opens the configuration again in the new mode.
        /// </summary>
        private void _switchStripButton_Click(object sender, EventArgs e)
        {
            // ADMIN means operating the running instance, so switching leaves the instance and
            // returns to engineering.
            if (_user.UserType == UserRoleType.ADMIN)
            {
                _server.LabMUStudioService.leaveInstance(_server.SessionID);
                _user.UserType = UserRoleType.APPLIER_ENGINEER;
            }
            else
            {
                // Unsaved work is asked about only when leaving engineering; a failed save cancels
                // the switch.
                if (_modified)
                {
                    DialogResult result = MessageBox.Show(Messages.SaveBeforeSwitchToOp, Labels.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel || (result == DialogResult.Yes && !saveConfiguration(false)))
                        return;
                }
                // The instance chosen is the one running the active configuration; -1 from
                // EnterInstance keeps the user in engineering mode.
                _server.SelectedInstance = _server.activeConfigKey();
                if (_server.EnterInstance() == -1)
                {
                    MessageBox.Show(Messages.NoServerInstance, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _user.UserType = UserRoleType.ADMIN;
            }
            // Mode texts and rights are refreshed before the configuration reopens in the new
            // mode.
            showMode();
            // Operating opens the running configuration; engineering reloads the one open, by id
            // and owner, when an id is set.
            if (_user.UserType == UserRoleType.ADMIN)
                openActiveConfiguration();
            else if (_currentClientConfig != null && _configID != "")
                loadConfiguration(_configID, _currentClientConfig.userOwner);
        }

        #endregion
    }
}
