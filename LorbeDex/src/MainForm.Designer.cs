namespace LorbeDex {
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using WeifenLuo.WinFormsUI.Docking;
    
    
    /// <summary>
    ///Clase de formulario que recibe el panel y los controles de menú.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form {
        
        private const int KEEP_ALIVE_TIME = 30000;
        private const int MAX_INPUTS_AND_OUTPUTS = 10;
        private const int MAX_ROOMS = 10;
        private const string AVMANAGER_PATH = "AVManagerClient.exe";
        private const string DEFAULT_AVMANAGER_PORT = "9090";
        private const int SHAPE_LOCATION_OFFSET = 50;
        private const int ROOM_SHAPE_WIDTH = 92;
        private const int ROOM_SHAPE_HEIGHT = 73;
        public const int DIAGRAM_WIDTH = 1920;
        public const int DIAGRAM_HEIGHT = 1200;
        
        private System.ComponentModel.IContainer components;
        private DockPanel _mainDockPanel;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker _background_worker;
        private System.Windows.Forms.Timer keepAliveTimer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel _messageStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem showAllPortNamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createNewConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationAsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip _mainToolsToolStrip;
        private System.Windows.Forms.ToolStripButton _newToolStripButton;
        private System.Windows.Forms.ToolStripButton _saveToolStripButton;
        private System.Windows.Forms.ToolStripButton _activateToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton _configManagementToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.ToolStripButton _switchStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel _selectedModeStripStatusLabel;
        private System.Windows.Forms.ToolStripButton _exitToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem userManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton _userManagementStripButton;
        private System.Windows.Forms.ToolStripMenuItem _changeUserPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aVManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _saveCurrentConfigParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _printAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton _selectToolStripButton;
        private System.Windows.Forms.ToolStripButton _connectToolStripButton;
        private System.Windows.Forms.ToolStripButton _openActiveConfigToolStripButton;
        
        private CultureInfo _culture;
        private LorbeDex.Services.Server _server;
        private LorbeDex.Structure.User _user;
        private LorbeDex.Structure.InitManager _initManager;
        private bool _firstLoad;
        private Dictionary<string, LorbeDex.Shapes.PortType> _portTypeList;
        private Dictionary<string, LorbeDex.Shapes.PortType> _portTypeRooms;
        public static bool reLogin;
        private LorbeDex.Structure.ExternalAppManager _externalAppManager;
        private bool _showEasterEgg;
        private bool _showEasterEggPuzzle;
        private bool _dupAction;
        private ArrayList _unloadedModules;
        private LorbeDex.UI.Profiler _profiler;
        private bool _saved;
        private bool _modified;
        private string _configID;
        private Dictionary<string, LorbeDex.Structure.AObjectStructure> _diagramsList;
        private LorbeDex.Structure.ClientConfig _currentClientConfig;
        private LorbeDex.Structure.ClientRoom _currentClientRoom;
        private DockContent _roomOrConfigDockContent;
        private static Aurora.Diagramming.Diagram _activeDiagram;
        private string _configDiagramKey;
        private System.Drawing.Font _modulePortFont;
        private Dictionary<LorbeDex.Shapes.ClientShape, List<int>> _shapesPortsIndexesToShow;
        private Dictionary<LorbeDex.Shapes.ClientShape, System.Drawing.Rectangle[]> _shapesPortsRectangles;
        private Dictionary<int, LorbeDex.Shapes.ShapePanel> _shapePanelsCreated;
        private DockContent _leftMenuPaletteContainer;
        private LorbeDex.UI.ListViewExtended _configPalette;
        private LorbeDex.UI.ListViewExtended _roomPalette;
        private Dictionary<string, LorbeDex.Shapes.ListViewShape> _listViewShapes;
        private Dictionary<string, int> _availableLVShapes;
        private Dictionary<string, int> _originalAvailableLVShapes;
        private Dictionary<string, int> _moduleGroupDictionary;
        
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
