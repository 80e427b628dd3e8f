/*
 * Handles the main window's menu and toolbar commands. These cover a drawing layer that shows
 * every port name of each client shape, language switching, exit and logout, launching an external
 * manager tool, the session keep-alive timer, hidden shortcut items, monitor connections and room
 * duplication. Port labels depend on two dictionaries: _shapesPortsRectangles caches label
 * rectangles per shape, computed by setModulePortsRectangles, and _shapesPortsIndexesToShow picks
 * which port indexes paintAllModuleNamesLayer draws. ClearShowedPorts resets both and removes the
 * layer. Exit and logout follow one pattern: ask to save when _modified is set, stop external
 * apps, log out, and show each entry of a LabMUStudioException's Data as its own message box.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using LorbeDex.Shapes;
using LorbeDex.UI;
using System.Threading;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using System.Collections;
using LorbeDex.Services;
using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;
using LorbeDex.Structure;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Globalization;
using System.Net;
using Aurora;

namespace LorbeDex
{
    /// <summary>
    /// Class that manages all the MainForm.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows all the module names in the diagram.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showAllPortNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection is emptied before either branch runs. Turning the display off leaves
            // no selected ports, and turning it on rebuilds the selection from scratch.
            _shapesPortsIndexesToShow.Clear();
            if (showAllPortNamesToolStripMenuItem.Checked)
            {
                // Removing the paint handler as a layer stops the labels from being drawn. The
                // check mark is kept in step with whether the layer is attached.
                _activeDiagram.RemoveLayer(paintAllModuleNamesLayer);
                showAllPortNamesToolStripMenuItem.Checked = false;
            }
            else
            {
                // Only ClientShape elements get labels; every other diagram element is skipped.
                foreach (AElement e1 in _activeDiagram.Elements)
                {
                    if (e1 is ClientShape)
                    {
                        ClientShape s = (ClientShape)e1;
                        if (!_shapesPortsIndexesToShow.ContainsKey(s))
                        {
                            // Rectangles are computed lazily and then cached. A shape already in
                            // the cache reuses its stored rectangles until ClearShowedPorts drops
                            // the cache or setModulePortsRectangles recomputes it.
                            if (!_shapesPortsRectangles.ContainsKey(s))
                            {
                                setModulePortsRectangles(s);
                            }

                            // Selects every port index from 0 to Length-1. For example, a shape
                            // with 3 cached rectangles gets the list [0, 1, 2].
                            List<int> l = new List<int>();
                            for (int i = 0; i < _shapesPortsRectangles[s].Length; i++)
                            {
                                l.Add(i);
                            }

                            _shapesPortsIndexesToShow.Add(s, l);
                        }
                    }
                }

                // The layer is attached only after the dictionary is filled, so the first repaint
                // already sees every selected port.
                _activeDiagram.AddLayer(paintAllModuleNamesLayer);
                showAllPortNamesToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Clears the showedPorts structure.
        /// </summary>
        private void ClearShowedPorts()
        {
            // Fresh dictionaries replace both caches, so label positions are measured again the
            // next time the layer is switched on.
            showAllPortNamesToolStripMenuItem.Checked = false;
            _shapesPortsIndexesToShow = new Dictionary<ClientShape, List<int>>();
            _shapesPortsRectangles = new Dictionary<ClientShape, Rectangle[]>();
            // Detaching the layer together with the reset keeps the paint handler from running
            // against the emptied selection.
            _activeDiagram.RemoveLayer(paintAllModuleNamesLayer);
        }

        /// <summary>
        /// Paint a layer containing all the module port name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paintAllModuleNamesLayer(object sender, PaintEventArgs e)
        {
            // Near alignment on both axes puts the top-left of the text at the given point, which
            // matches how the rectangle origins are computed in setModulePortsRectangles.
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            foreach (KeyValuePair<ClientShape, List<int>> pair in _shapesPortsIndexesToShow)
            {
                foreach (int p in pair.Value)
                {
                    // Rectangles are stored relative to the shape, so adding the current Location
                    // keeps labels attached after the shape moves. Index p is used both in
                    // ModulePorts and in the rectangle array, so the two must be in the same
                    // order.
                    e.Graphics.DrawString(pair.Key.ModulePorts[p].Name,
                                    _modulePortFont, Brushes.Blue, pair.Key.Location.X + _shapesPortsRectangles[pair.Key][p].X, pair.Key.Location.Y + _shapesPortsRectangles[pair.Key][p].Y, format);
                }
                // After its port labels, each shape's TooltipText is drawn at the shape's top-left
                // corner in a second colour.
                e.Graphics.DrawString(pair.Key.TooltipText,
                                _modulePortFont, Brushes.IndianRed, pair.Key.Location.X, pair.Key.Location.Y, format);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the mainForm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The culture is saved before ExitLorbeDex runs, and that method saves it again. Any
            // exception here is swallowed, so an error never blocks the close.
            try
            {
                SaveCultureInfo();
                // ExitLorbeDex returns false only when the user picks Cancel on the save prompt.
                // On success it ends the process itself, so the else branch runs only after one of
                // its catches returned true.
                if (!ExitLorbeDex())
                    e.Cancel = true;
                else
                {
                    e.Cancel = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the FormClosed event of the mainForm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Exit menu item click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The return value is ignored. Choosing Cancel on the save prompt simply leaves the
            // window open.
            this.ExitLorbeDex();
        }

        /// <summary>
        /// Handles the click on the exit button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _exitToolStripButton_Click(object sender, EventArgs e)
        {
            this.ExitLorbeDex();
        }

        /// <summary>
        /// Sets english as the user language.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty culture name gives the invariant culture, so resource lookups use the
            // neutral default resources, which serve as English here.
            _culture = new CultureInfo("");
            if (_culture != null)
                Thread.CurrentThread.CurrentUICulture = _culture;
            // The labels are rebuilt in the new language, and the choice is written to settings
            // right away rather than only at exit.
            InitializeLanguageLabels();
            SaveCultureInfo();
        }

        /// <summary>
        /// Sets spanish as the user language.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spanishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The neutral "es" culture selects the Spanish resources; the labels are then rebuilt
            // and saved as for English.
            _culture = new CultureInfo("es");
            if (_culture != null)
                Thread.CurrentThread.CurrentUICulture = _culture;
            InitializeLanguageLabels();
            SaveCultureInfo();
        }

        /// <summary>
        /// Handles the logout event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.logout();
        }

        /// <summary>
        /// Handles the click on the logout button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _logoutToolStripButton_Click(object sender, EventArgs e)
        {
            this.logout();
        }

        /// <summary>
        /// Shows the about box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // The about box gets the current server object and is shown modally, blocking until it
            // closes.
            AboutBox aboutBox = new AboutBox(_server);
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Method that sends the message to close the sesion and exits the application.
        /// </summary>
        internal bool ExitLorbeDex()
        {
            try
            {
                // The prompt appears only when there are unsaved changes. Yes saves first, No
                // exits without saving, and Cancel aborts the exit and returns false.
                if (_modified)
                {
                    DialogResult res = MessageBox.Show(LorbeDex.Properties.Messages.SaveBeforeExit, LorbeDex.Properties.Labels.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.None);
                    if (res == DialogResult.Yes)
                    {
                        // If saveConfiguration throws, the catch blocks below report it and the
                        // method returns true without ending the process.
                        saveConfiguration(false);
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                // Shutdown runs in this order: external apps are killed, the keep-alive worker and
                // timer are stopped, and then the server is logged out, but only when its status
                // is LOGGEDIN.
                _externalAppManager.KillExternalApps();
                killKeepAlive();
                if (_server.ServerStatus.LoginStatus.Equals(LabMUStudio_Common.Utils.Status.LOGGEDIN))
                    _server.Logout();

                SaveCultureInfo();
                // Ends the process immediately. The return below is reached only through one of
                // the catch blocks.
                Environment.Exit(0);
            }
            catch (LabMUStudioException ser_ex)
            {
                // Each Data entry's value is cast to string and shown in its own error box.
                foreach (DictionaryEntry dic in ser_ex.Data)
                {
                    MessageBox.Show((string)dic.Value, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns true even after an error, which lets MainForm_FormClosing go on and close
            // the window.
            return true;
        }

        /// <summary>
        /// Method that sends the message to logout, close the port and reload the login form.
        /// </summary>
        private void logout()
        {
            try
            {
                // Uses the same save prompt as ExitLorbeDex, except that a failed save here only
                // shows a warning and the logout still goes ahead.
                if (_modified)
                {
                    DialogResult res = MessageBox.Show(LorbeDex.Properties.Messages.SaveBeforeLogout, LorbeDex.Properties.Labels.Warning, MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Yes)
                    {
                        try
                        {
                            this.saveConfiguration(false);
                        }
                        catch
                        {
                            MessageBox.Show(LorbeDex.Properties.Messages.ConfigSaveError, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (res == DialogResult.Cancel)
                        return;
                }

                // Runs in order: server logout, killing external apps, disposing this form, then
                // setting reLogin. An exception at any step skips the steps after it, so reLogin
                // stays unset.
                _server.Logout();
                _externalAppManager.KillExternalApps();
                this.Dispose();
                reLogin = true;
            }
            catch (LabMUStudioException ser_ex)
            {
                foreach (DictionaryEntry dic in ser_ex.Data)
                {
                    MessageBox.Show((string)dic.Value, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method saves the selected language.
        /// </summary>
        private bool SaveCultureInfo()
        {
            try
            {
                // The culture name is stored in user settings and persisted. Any failure,
                // including a null _culture, is shown as a warning and the method returns false
                // instead of throwing.
                Properties.Settings.Default.UsedCulture = _culture.ToString();
                Properties.Settings.Default.Save();
                return true;
            }
            catch (Exception e)
            {
                // The exception message is joined directly to the resource text, with no
                // separator.
                MessageBox.Show(e.Message + LorbeDex.Properties.Messages.UnableToSaveConfig, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// This method saves the parameters of the active configuration on the server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _saveCurrentConfigParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string id = "";
            string version = "";
            bool preferrable = false;
            // Asks the server which configuration is currently active, filling the three out
            // values.
            _server.LorbeDexService.getActiveConfigurationInfo(_server.SessionID, out id, out version, out preferrable);
            // An empty id means no configuration instance is running on the server, which is
            // reported with NoServerInstance.
            if (!id.Equals(""))
            {
                // Asks the server to save the parameters of that configuration id. Any result
                // other than ServiceResult.OK is reported as an error; OK shows a success message.
                ServiceResult r = _server.LorbeDexService.saveParameters(_server.SessionID, id);
                if (r != ServiceResult.OK)
                {
                    MessageBox.Show(LorbeDex.Properties.Messages.SaveParametersError, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else MessageBox.Show(LorbeDex.Properties.Messages.SaveParametersSuccess, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else MessageBox.Show(LorbeDex.Properties.Messages.NoServerInstance, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #region AVManager logoManager

        /// <summary>
        /// This method executes AVManager application for current server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aVManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The executable is found relative to the folder of the running assembly, not the
                // working directory.
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), AVMANAGER_PATH);

                string url = _server.ServerURL.Substring(0, _server.ServerURL.LastIndexOf(":") + 1);
                url += DEFAULT_AVMANAGER_PORT;

                // The command line carries the current user's id and password, the derived URL and
                // context 0. The logo manager handler launches the same executable and differs
                // only by passing context 1.
                string arguments = " --username " + _user.UserID + " --password " + _user.Password + " --server " + url + " --context 0";

                // Any failure, such as a missing executable or a null ServerURL, is caught and
                // shown as ErrorAVManager.
                Process.Start(path, arguments);
            }
            catch
            {
                MessageBox.Show(LorbeDex.Properties.Messages.ErrorAVManager, LorbeDex.Properties.Labels.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This method executes logoManager application for current server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void logoManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Resolves the same executable path and builds the server URL the same way as
                // aVManagerToolStripMenuItem_Click.
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), AVMANAGER_PATH);

                string url = _server.ServerURL.Substring(0, _server.ServerURL.LastIndexOf(":") + 1);
                url += DEFAULT_AVMANAGER_PORT;

                // Context 1 is the only argument that differs from the AVManager launch.
                string arguments = " --username " + _user.UserID + " --password " + _user.Password + " --server " + url + " --context 1";

                Process.Start(path, arguments);
            }
            catch
            {
                // Any failure in building the command or starting the process is reported as
                // ErrorLogoManager.
                MessageBox.Show(LorbeDex.Properties.Messages.ErrorLogoManager, LorbeDex.Properties.Labels.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Save and Create Configuration
        /// <summary>
        /// Handles the KeyUp event of the MainForm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+F4 is marked as suppressed; every other key passes through untouched.
            if ((e.Control && e.KeyCode == Keys.F4))
                e.SuppressKeyPress = true;
        }
        #endregion
        /// <summary>
        /// Gets the server.
        /// </summary>
        public Server Server
        {
            get { return _server; }
        }

        /// <summary>
        /// Exposes the form's _initManager to other code.
        /// </summary>
        public InitManager InitManager
        {
            get { return _initManager; }
        }

        /// <summary>
        /// Gets the dock panel.
        /// </summary>
        public DockPanel MainDockPanel
        {
            get { return _mainDockPanel; }
        }

        /// <summary>
        /// Stays null until the hidden Ctrl+Alt+F12 item first runs, and is replaced by a new
        /// Profiler each time that item runs.
        /// </summary>
        public Profiler Profiler
        {
            get { return _profiler; }
        }

        /// <summary>
        /// Gets the list of port types.
        /// </summary>
        public Dictionary<string, PortType> PortTypeList
        {
            get { return _portTypeList; }
        }

        /// <summary>
        /// Gets the list of ports for managing rooms.
        /// </summary>
        public Dictionary<string, PortType> PortTypeRooms
        {
            get { return _portTypeRooms; }
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        public User user
        {
            get { return _user; }
        }

        /// <summary>
        /// Gets or sets the Configuration's ID currently loaded.
        /// </summary>
        public String ConfigID
        {
            // The setter stores any value, including null, without validation.
            get { return _configID; }
            set { _configID = value; }
        }

        /// <summary>
        /// Gets the available listview shapes
        /// </summary>
        public Dictionary<string, int> AvailableLVShapes
        {
            get { return _availableLVShapes; }
        }

        /// <summary>
        /// Gets the module group dictionary.
        /// </summary>
        public Dictionary<string, int> ModuleGroupDictionary
        {
            get { return _moduleGroupDictionary; }
        }

        /// <summary>
        /// Gets the listviewshapes used in the config palette.
        /// </summary>
        public Dictionary<string, ListViewShape> getListViewShapes
        {
            get { return _listViewShapes; }
        }

        /// <summary>
        /// Gets the rooms palette.
        /// </summary>
        public ListView RoomPalette
        {
            get { return _roomPalette; }
        }

        /// <summary>
        /// ExitLorbeDex and logout read this flag to decide whether to offer saving, and
        /// createDupRoom sets it after building a room.
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        public ClientRoom CurrentClientRoom
        {
            get { return _currentClientRoom; }
        }

        public Dictionary<int, ShapePanel> ShapePanelsCreated
        {
            get { return _shapePanelsCreated; }
        }

        public ExternalAppManager AppManager
        {
            get { return _externalAppManager; }
        }

        /// <summary>
        /// Flipped by the hidden Ctrl+Alt+F9 item and passed to the CreateConfig dialog in
        /// createDupRoom.
        /// </summary>
        public bool ShowEasterEgg
        {
            get { return _showEasterEgg; }
        }

        /// <summary>
        /// Flipped by the hidden Ctrl+Alt+F5 item.
        /// </summary>
        public bool ShowEasterEggPuzzle
        {
            get { return _showEasterEggPuzzle; }
        }

        public ArrayList UnloadedModules
        {
            get { return _unloadedModules; }
        }

        /// <summary>
        /// Adds the hidden menu items that toggle the DEMO options and open the profiler.
        /// </summary>
        private void addHiddenMenuItems()
        {
            // Each item is added to the main menu hidden and given only a Ctrl+Alt shortcut. The
            // first two items' Click handlers just invert a boolean flag.
            ToolStripMenuItem iconItem = new ToolStripMenuItem();
            iconItem.ShortcutKeys = Keys.F9 | Keys.Control | Keys.Alt;
            iconItem.Click += (s, a) =>
            {
                if (_showEasterEgg)
                    _showEasterEgg = false;
                else
                    _showEasterEgg = true;
            };
            iconItem.Visible = false;
            mainMenuStrip.Items.Add(iconItem);

            ToolStripMenuItem puzzleItem = new ToolStripMenuItem();
            puzzleItem.ShortcutKeys = Keys.F5 | Keys.Control | Keys.Alt;
            puzzleItem.Click += (s, a) =>
            {
                if (_showEasterEggPuzzle)
                    _showEasterEggPuzzle = false;
                else
                    _showEasterEggPuzzle = true;
            };
            puzzleItem.Visible = false;
            mainMenuStrip.Items.Add(puzzleItem);

            ToolStripMenuItem profilerItem = new ToolStripMenuItem();
            profilerItem.ShortcutKeys = Keys.F12 | Keys.Control | Keys.Alt;
            profilerItem.Click += (s, a) =>
            {
                // A new Profiler for the current server is created on every activation and
                // replaces the reference held in _profiler.
                _profiler = new Profiler(_server);
                _profiler.Show();
            };
            profilerItem.Visible = false;
            mainMenuStrip.Items.Add(profilerItem);
        }

        /// <summary>
        /// Method to send the message to keep alive the connection every tics.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _background_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker only starts the keep-alive timer and then returns; the session pings
            // happen in keepAliveTimer_Tick.
            this.keepAliveTimer.Start();
        }

        /// <summary>
        /// Method that keeps sending and reciving informationto keep server sesion alive.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keepAliveTimer_Tick(object sender, EventArgs e)
        {
            // Ticks that arrive before _server is set do nothing.
            if (_server != null)
            {
                try
                {
                    int status = _server.LorbeDexService.sessionKeepAlive(_server.SessionID);
                    // A status of -1 from sessionKeepAlive means the session is invalid. The timer
                    // is stopped, the user is warned, the culture is saved, external apps are
                    // killed and the process ends.
                    if (status == -1)
                    {
                        this.killKeepAlive();
                        MessageBox.Show(LorbeDex.Properties.Messages.InvalidSession, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SaveCultureInfo();
                        _externalAppManager.KillExternalApps();
                        Environment.Exit(0);
                        Close();
                    }
                }
                catch (WebException)
                {
                    // A WebException from the ping is handled like an invalid session, except that
                    // the message box uses an information icon.
                    this.killKeepAlive();
                    MessageBox.Show(LorbeDex.Properties.Messages.InvalidSession, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SaveCultureInfo();
                    _externalAppManager.KillExternalApps();
                    Environment.Exit(0);
                    Close();
                }
            }
        }

        /// <summary>
        /// Kills the timers.
        /// </summary>
        public void killKeepAlive()
        {
            // Requests cancellation of the background worker and stops the timer. ExitLorbeDex and
            // both invalid-session paths in keepAliveTimer_Tick call this.
            _background_worker.CancelAsync();
            this.keepAliveTimer.Stop();
        }

        #region MISC

        /// <summary>
        /// Sets the Module Ports Rectangles.
        /// </summary>
        /// <param name="shape"></param>
        private void setModulePortsRectangles(ClientShape shape)
        {
            try
            {
                // Any cached entry is removed first, so the Add at the end cannot fail on a
                // duplicate key.
                if (_shapesPortsRectangles.ContainsKey(shape))
                {
                    _shapesPortsRectangles.Remove(shape);
                }

                // The diagram's Graphics is used only to measure port names in _modulePortFont.
                Graphics g = _activeDiagram.CreateGraphics();
                // Rectangle i belongs to connectable point i and to port i. The loop therefore
                // reads ModulePorts by the same index for as many entries as there are points.
                List<Point> punts = shape.GetAllConnectablePoints();
                Rectangle[] rectangles = new Rectangle[punts.Count];

                for (int i = 0; i < punts.Count; i++)
                {
                    SizeF size = g.MeasureString(shape.ModulePorts[i].Name, _modulePortFont);
                    // Subtracting the shape's location makes the point shape-relative;
                    // paintAllModuleNamesLayer adds the current location back when drawing.
                    Point p = punts[i] - new Size(shape.Location);

                    // An input label sits to the left of its point: shifted left by its width plus
                    // 8 and up by half its height plus 5. For example, a 40x12 label at (100,50)
                    // gets origin (52,39).
                    if (shape.ModulePorts[i].AmIinput)
                    {
                        p.X = p.X - (8 + (int)(size.Width));
                        p.Y = p.Y - (5 + (int)(size.Height / 2));
                    }
                    else
                        if (shape.ModulePorts[i].AmIinput == false)
                        {
                            // An output label starts 8 pixels to the right of its point, with the
                            // same vertical offset as an input label.
                            p.X += 8;
                            p.Y -= (5 + (int)(size.Height / 2));
                        }

                    Rectangle r = new Rectangle(p.X, p.Y, (int)size.Width, (int)size.Height);

                    rectangles[i] = r;
                }

                _shapesPortsRectangles.Add(shape, rectangles);
            }
            catch
            {
                // Any failure while measuring shows a layout error and starts a new configuration,
                // and no rectangles are stored for this shape.
                MessageBox.Show(LorbeDex.Properties.Messages.ConfigLayoutError, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                createNewConfiguration();
            }
        }

        #endregion

        #region Port and module methods

        /// <summary>
        /// Filling in the access list.
        /// </summary>
        /// <param name="moduleShape"></param>
        private void openAccessList(ModuleShape moduleShape)
        {
            // The dialog receives the server, the current configuration and room, the module, and
            // this form, and is shown modally.
            AccessList accessListDialog = new AccessList(_server, _currentClientConfig, _currentClientRoom, moduleShape, this);
            accessListDialog.ShowDialog();
        }

        /// <summary>
        /// Connects a module to the Audio monitor.
        /// </summary>
        /// <param name="moduleShape"></param>
        private void connectAudioMon(ModuleShape moduleShape)
        {

            // A module without input ports is ignored, and no dialog is shown.
            if (moduleShape.InputPorts.Count > 0)
            {
                ChoosePortToConnect choosePort = new ChoosePortToConnect(moduleShape.InputPorts);
                if (choosePort.ShowDialog() == DialogResult.OK)
                {
                    // The value has the form "ModuleName.PortName". For example, module "mix" and
                    // port "in1" give "mix.in1".
                    string auxConnectionInfo = moduleShape.Name + "." + choosePort.SelectedPort;

                    LorbeDex.Services.Parameter[] p = new LorbeDex.Services.Parameter[1] { new LorbeDex.Services.Parameter() };
                    p[0].id = "solvolix.monitorAudioInput";
                    p[0].value = auxConnectionInfo;

                    // Sends one parameter change to object 0 on the server, within the current
                    // session.
                    _server.LorbeDexService.alterObjectParameters(_server.SessionID, 0, p);
                }
            }
        }

        /// <summary>
        /// Connects a module to the Graphic monitor.
        /// </summary>
        /// <param name="moduleShape"></param>
        private void connectGLOutput(ModuleShape moduleShape)
        {
            if (moduleShape.InputPorts.Count > 0)
            {
                ChoosePortToConnect choosePort = new ChoosePortToConnect(moduleShape.InputPorts);
                if (choosePort.ShowDialog() == DialogResult.OK)
                {
                    string auxConnectionInfo = moduleShape.Name + "." + choosePort.SelectedPort;

                    LorbeDex.Services.Parameter[] p = new LorbeDex.Services.Parameter[1] { new LorbeDex.Services.Parameter() };
                    // Same flow as connectAudioMon, but it sets the video monitor input parameter
                    // instead.
                    p[0].id = "solvolix.monitorVideoInput";
                    p[0].value = auxConnectionInfo;

                    _server.LorbeDexService.alterObjectParameters(_server.SessionID, 0, p);
                }
            }
        }

        #endregion

        #region Duplicate methods
        /// <summary>
        /// Duplicates the subRoom, moving the mouse until is fixed the position.
        /// </summary>
        /// <param name="roomShape2dup">RoomShape to duplicate</param>
        private void duplicateRoom(RoomShape roomShape2dup)
        {
            // createDupRoom returns null when the room dialog is cancelled, the name or id
            // clashes, or the drop lands on the current room's own diagram. Only a non-null result
            // triggers printUnloadedModules.
            RoomShape rs = createDupRoom(roomShape2dup);
            if (rs != null)
            {
                printUnloadedModules();
            }
        }
        #endregion

        /// <summary>
        /// Creates the duplicated room.
        /// </summary>
        /// <param name="roomShape2dup">RoomShape to duplicate</param>
        /// <returns>RoomShape created</returns>
        private RoomShape createDupRoom(RoomShape roomShape2dup)
        {
            // The new shape is sized to its image and then dragged from the config palette.
            // DoDragDrop blocks until the user drops or cancels.
            RoomShape newRoomShape = new RoomShape(_currentClientConfig.Diagram, this._mainDockPanel);
            newRoomShape.Size = new Size(newRoomShape.Image.Size.Width, newRoomShape.Image.Size.Height);

            // If the drag ends with DragDropEffects.None, everything below is skipped and the
            // unplaced, non-null shape is returned.
            DragDropEffects dde1 = _configPalette.DoDragDrop(newRoomShape, DragDropEffects.All);

            if (dde1 != DragDropEffects.None)
            {
                // Clamps the shape inside the diagram's right and bottom edges. For example, with
                // a diagram width of 800 and a shape width of 64, X = 780 becomes 736.
                if ((newRoomShape.X + newRoomShape.Width) > _activeDiagram.Width)
                    newRoomShape.X = _activeDiagram.Width - newRoomShape.Width;

                if ((newRoomShape.Y + newRoomShape.Height) > _activeDiagram.Height)
                    newRoomShape.Y = _activeDiagram.Height - newRoomShape.Height;

                // A drop while the current room's own diagram is the active one is undone, and
                // null is returned.
                if (_currentClientRoom != null)
                {
                    if (_currentClientRoom.Diagram.Equals(_activeDiagram))
                    {
                        _currentClientRoom.Diagram.RemoveElement(newRoomShape);
                        _currentClientRoom.Diagram.Refresh();
                        return null;
                    }
                }
                // The dialog is prefilled with the source room's name and description; the hidden
                // flag _showEasterEgg is passed along too.
                CreateConfig dialog = new CreateConfig(ConfigurationFileType.ROOM, roomShape2dup.ClientRoom.Room.header.name, roomShape2dup.ClientRoom.Room.header.description, this._showEasterEgg);
                DialogResult res = dialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // check is not already loaded
                    if (_currentClientConfig.roomShapes.ContainsKey(dialog.Header.name) || _currentClientConfig.Rooms.ContainsKey(dialog.Header.id)
                                                                                       || _currentClientConfig.Config.header.name.Equals(dialog.Header.name) || _currentClientConfig.Config.header.id.Equals(dialog.Header.id)
                                                                                       || _currentClientConfig.Config.header.id.Equals(dialog.Header.name) || _currentClientConfig.Config.header.name.Equals(dialog.Header.id))
                    {
                        // The check above rejects any name or id already used by a room of this
                        // configuration. It also rejects one equal to the configuration's own name
                        // or id, compared in either field, and removes the dropped shape.
                        MessageBox.Show(LorbeDex.Properties.Messages.AlreadyUsed, LorbeDex.Properties.Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _currentClientConfig.Diagram.RemoveElement(newRoomShape);
                        _currentClientConfig.Diagram.Refresh();
                        newRoomShape = null;
                    }
                    else
                    {
                        // The port label caches are reset because the diagram layout is about to
                        // change.
                        ClearShowedPorts();
                        Room newRoom = new Room();
                        newRoom.header = dialog.Header;

                        Alias alRoom = new Alias();
                        alRoom.id = newRoom.header.id;
                        alRoom.name = newRoom.header.name;

                        newRoomShape.Name = newRoom.header.name;
                        newRoomShape.ShowName = true;
                        newRoomShape.TooltipText = "room";
                        newRoomShape.Tooltip = new System.Windows.Forms.ToolTip();

                        // Arrays have a fixed size, so the rooms list grows by copying. Length c
                        // becomes c+1, with the new alias stored at index c.
                        int c = _currentClientConfig.Config.rooms.Length;
                        Alias[] newRooms = new Alias[c + 1];
                        Array.Copy(_currentClientConfig.Config.rooms, newRooms, c);
                        _currentClientConfig.Config.rooms = newRooms;
                        _currentClientConfig.Config.rooms[c] = alRoom;

                        // Each duplicated room gets its own document tab, which the user can
                        // neither close nor redock.
                        _roomOrConfigDockContent = new DockContent();
                        _roomOrConfigDockContent.ShowHint = DockState.Document;
                        _roomOrConfigDockContent.BackColor = Color.Red;
                        _roomOrConfigDockContent.CloseButtonVisible = false;
                        _roomOrConfigDockContent.DockAreas = DockAreas.Document;
                        _roomOrConfigDockContent.AllowEndUserDocking = false;

                        _roomOrConfigDockContent.Text = string.Format(Properties.Resources.DockContentTextFormat, newRoom.header.name, newRoom.header.type);
                        // populateNewRoom builds the new room's diagrams from the source room. It
                        // runs before the port loops, which read newRoom.inputs and
                        // newRoom.outputs.
                        Dictionary<String, LorbeDex.Structure.DiagramInfo> newRoomDiag = populateNewRoom(newRoom, roomShape2dup);

                        _currentClientRoom = new ClientRoom(0, newRoom, this, _roomOrConfigDockContent, true, true, newRoomDiag, false, "", "");
                        // The tab text is the key; Dictionary.Add throws if a tab with the same
                        // text is already registered.
                        _diagramsList.Add(_roomOrConfigDockContent.Text, _currentClientRoom);
                        newRoomShape.ClientRoom = _currentClientRoom;

                        _messageStatusLabel.Text = string.Format(LorbeDex.Properties.Messages.CreateNewConfig, LorbeDex.Properties.Labels.Room, "\"" + newRoom.header.name + "\"");
                        _roomOrConfigDockContent.Show(this._mainDockPanel);
                        
                        // add input ports
                        if (newRoom.inputs != null)
                        {
                            // Each room input becomes an input port on the room shape and is
                            // listed as a possible input in _portTypeRooms. A mirrored port, with
                            // the input flag false and position 0, is listed as a possible output
                            // in _portTypeList. An unknown port type throws KeyNotFoundException.
                            foreach (Input input in newRoom.inputs)
                            {
                                newRoomShape.AddNewInputPoint();
                                ModulePort mp = new ModulePort(input.id, input.type, input.name, input.pos, true, _portTypeRooms[input.type].PossibleInputs, _portTypeRooms[input.type].PossibleOutputs);
                                _portTypeRooms[input.type].PossibleInputs.Add(mp);
                                newRoomShape.AddNewModulePort(mp);
                                // add input port to config
                                ModulePort mpConf = new ModulePort(input.id, input.type, input.name, 0, false, _portTypeList[input.type].PossibleInputs, _portTypeList[input.type].PossibleOutputs);
                                _portTypeList[input.type].PossibleOutputs.Add(mpConf);
                            }
                        }

                        // add output ports
                        if (newRoom.outputs != null)
                        {
                            // Each room output is mirrored the other way: an output port on the
                            // room shape, and a port with the input flag true listed as a possible
                            // input in _portTypeList.
                            foreach (Output output in newRoom.outputs)
                            {
                                newRoomShape.AddNewOutputPoint();
                                ModulePort mp = new ModulePort(output.id, output.type, output.name, output.pos, false, _portTypeRooms[output.type].PossibleInputs, _portTypeRooms[output.type].PossibleOutputs);
                                _portTypeRooms[output.type].PossibleOutputs.Add(mp);
                                newRoomShape.AddNewModulePort(mp);
                                // add output port to config
                                ModulePort mpConf = new ModulePort(output.id, output.type, output.name, 0, true, _portTypeList[output.type].PossibleInputs, _portTypeList[output.type].PossibleOutputs);
                                _portTypeList[output.type].PossibleInputs.Add(mpConf);
                            }
                        }
                        // The room is registered by id in Rooms and by name in roomShapes, the
                        // same keys the duplicate check above tests.
                        _currentClientConfig.Rooms.Add(_currentClientRoom.Room.header.id, _currentClientRoom);
                        _currentClientConfig.roomShapes.Add(newRoomShape.Name, newRoomShape);
                        // _dupAction is true only while constructLayout runs; if that call throws,
                        // the flag stays true.
                        _dupAction = true;
                        newRoomShape.ClientRoom.constructLayout();
                        _dupAction = false;
                        // Marks the configuration as unsaved, so exit and logout will offer to
                        // save it.
                        _modified = true;
                    }
                }
                else
                {
                    // The dialog was cancelled, so the dropped shape is removed from the diagram
                    // and null is returned.
                    _currentClientConfig.Diagram.RemoveElement(newRoomShape);
                    _currentClientConfig.Diagram.Refresh();
                    newRoomShape = null;
                }
            }
            // Either the fully built room shape, the unplaced shape after a cancelled drag, or
            // null after any rejection.
            return newRoomShape;
        }

    }  // class MainForm
}  // namespace LorbeDex
