/*
 * Handles what the user does to elements on the open diagrams: renaming modules, rooms, the
 * configuration and IO nodes, context menus on click, and port-name overlays on hover. Each rename
 * keeps several things in step: the shape's name, the dictionaries keyed by that name, the room or
 * configuration arrays, and the "name.port" link strings in their layout. Hover handlers fill two
 * shared dictionaries, _shapesPortsIndexesToShow and _shapesPortsRectangles. The two paint-layer
 * methods read them, and mouse leave clears them. Repaint areas are worked out from both
 * dictionaries by getModulesPortsRectangle.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Serialization;
using Aurora.Diagramming;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Events;
using Aurora.Utils;
using LorbeDex.AuroraLinking;
using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using LorbeDex.UI;
using LabMUStudio_Common.Utils;
using WeifenLuo.WinFormsUI.Docking;
#endregion

namespace LorbeDex
{
    /// <summary>
    /// Main form, here we do all the draw and events works
    /// </summary>
    public partial class MainForm : Form
    {
        private void renameModule(ModuleShape moduleShape)
        {
            // The old name is read from the shape at this location on the active diagram. It is
            // the key that is removed from roomClientModules and matched in the modules and layout
            // arrays further down.
            string oldName = ((ModuleShape)_activeDiagram.GetElementAt(moduleShape.Location)).Name;

            // The dialog opens pre-filled with the current name at the shape's position, so
            // confirming without edits offers the old name again.
            AddModuleName win = new AddModuleName();
            win.ModuleName = oldName;
            win.Location = moduleShape.Location;

            DialogResult result = win.ShowDialog();
            DialogResult resultMsg = DialogResult.OK;
            // OK, Retry and Yes all count as a confirmed name. The loop ends when a name is
            // accepted (result becomes None) or the user cancels. Keeping the old name fails the
            // check below, because the old name is still a key, so the warning is shown.
            while (result == DialogResult.OK || result == DialogResult.Retry || result == DialogResult.Yes)
            {
                // A new name is rejected if another module in the room uses it, or if
                // checkIOPortName reports it as an IO port name.
                if ((_currentClientRoom.roomClientModules.ContainsKey(win.ModuleName)) || (checkIOPortName(win.ModuleName)))
                {
                    // Retry reopens the same dialog instance, so the rejected name is still in it
                    // for editing.
                    resultMsg = MessageBox.Show(Messages.AlreadyUsed, Labels.Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                    if (resultMsg == DialogResult.Retry)
                        result = win.ShowDialog();
                    else
                        result = DialogResult.Cancel;
                }
                else
                {
                    ClearShowedPorts();

                    ((ModuleShape)_activeDiagram.GetElementAt(moduleShape.Location)).Name = win.ModuleName;

                    // We add a new ID for the module
                    Alias alias = new Alias();
                    alias.id = moduleShape.ClientModule.Module.header.id;
                    alias.name = win.ModuleName;

                    // The module is re-keyed by removing the old entry before adding the new one.
                    // The new name was checked above to be absent, so Add does not meet a
                    // duplicate key.
                    _currentClientRoom.roomClientModules.Remove(oldName);
                    _currentClientRoom.roomClientModules.Add(win.ModuleName, moduleShape.ClientModule);

                    // Only the first module entry whose name equals the old name is renamed; the
                    // break stops the search there.
                    for (int i = 0; i < _currentClientRoom.Room.modules.Length; i++)
                    {
                        if (_currentClientRoom.Room.modules[i].name.Equals(oldName))
                        {
                            _currentClientRoom.Room.modules[i].name = win.ModuleName;
                            break;
                        }
                    }

                    result = DialogResult.None; // We set this to leave the loop
                    _activeDiagram.Dirty = true;
                    _modified = true;
                }
            }

            // Edit the names of the modules into the room layout
            if (result != DialogResult.Cancel)
            {
                // Layout endpoints are "module.port" strings. For example, with oldName "Mixer"
                // renamed to "Mix2", a source of "Mixer.out1" becomes "Mix2.out1", and endpoints
                // of other modules are left alone.
                for (int i = 0; i < _currentClientRoom.Room.layout.Length; i++)
                {
                    LorbeDex.Structure.Link o = _currentClientRoom.Room.layout[i];

                    if (o.source.Split('.')[0].Equals(oldName))
                        _currentClientRoom.Room.layout[i].source = win.ModuleName + '.' + o.source.Split('.')[1];

                    if (o.target.Split('.')[0].Equals(oldName))
                        _currentClientRoom.Room.layout[i].target = win.ModuleName + '.' + o.target.Split('.')[1];
                }
            }
        }

        private void renameRoom(RoomShape roomShape)
        {
            // As in renameModule, the old name comes from the shape found at this location. It is
            // used to re-key roomShapes and to match the config rooms and layout entries.
            string oldName = ((RoomShape)_activeDiagram.GetElementAt(roomShape.Location)).Name;

            // The dialog is seeded with the room's current header, so name, id and description
            // start out as they are now.
            CreateConfig win = new CreateConfig(ConfigurationFileType.ROOM, roomShape.ClientRoom.Room.header, _showEasterEgg);
            win.Location = roomShape.Location;

            DialogResult result = win.ShowDialog();
            DialogResult resultMsg = DialogResult.OK;
            while (result == DialogResult.OK || result == DialogResult.Retry || result == DialogResult.Yes)
            {
                // roomShapes is keyed by room name, so a hit means the chosen name is already
                // taken by some room shape.
                if (_currentClientConfig.roomShapes.ContainsKey(win.Header.name))
                {
                    // The diagram is flagged as changed before either of the two cases below runs.
                    _activeDiagram.Dirty = true;
                    _modified = true;

                    // The same id under that name means this very room kept its name. Only the
                    // description is copied, and result becomes Cancel, so the router layout below
                    // is not touched.
                    if (_currentClientConfig.roomShapes[win.Header.name].ClientRoom.Room.header.id == win.Header.id)
                    {
                        roomShape.ClientRoom.Room.header.description = win.Header.description;
                        result = DialogResult.Cancel;
                    }
                    else
                    {
                        resultMsg = MessageBox.Show(Messages.AlreadyUsed, Labels.Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                        if (resultMsg == DialogResult.Retry)
                        {
                            // Retry builds a fresh dialog from the room's header, so the rejected
                            // name is not carried into the new dialog.
                            win = new CreateConfig(ConfigurationFileType.ROOM, roomShape.ClientRoom.Room.header, _showEasterEgg);
                            win.Location = roomShape.Location;

                            result = win.ShowDialog();
                        }
                        else
                            result = DialogResult.Cancel;
                    }
                }
                else
                {
                    ClearShowedPorts();

                    ((RoomShape)_activeDiagram.GetElementAt(roomShape.Location)).Name = win.Header.name;

                    // We add a new ID for the room
                    Alias alias = new Alias();
                    alias.id = roomShape.ClientRoom.Room.header.id;

                    roomShape.Name = win.Header.name;
                    roomShape.ClientRoom.Room.header.name = win.Header.name;
                    roomShape.ClientRoom.Room.header.description = win.Header.description;
                    alias.name = win.Header.name;

                    _diagramsList.Remove(roomShape.ClientRoom.DockContent.Text);
                    roomShape.ClientRoom.DockContent.Text = String.Format(Resources.DockContentTextFormat, win.Header.name, roomShape.ClientRoom.Room.header.type);
                    // roomShapes is keyed by name and Rooms by header id. The id stays the same,
                    // so the Rooms entry is removed and re-added under the same key.
                    _currentClientConfig.roomShapes.Remove(oldName);
                    _currentClientConfig.roomShapes.Add(win.Header.name, roomShape);
                    _currentClientConfig.Rooms.Remove(alias.id);
                    _currentClientConfig.Rooms.Add(alias.id, roomShape.ClientRoom);
                    _diagramsList.Add(roomShape.ClientRoom.DockContent.Text, roomShape.ClientRoom);
                    // Only the first config room entry with the old name is renamed.
                    for (int i = 0; i < _currentClientConfig.Config.rooms.Length; i++)
                    {
                        if (_currentClientConfig.Config.rooms[i].name.Equals(oldName))
                        {
                            _currentClientConfig.Config.rooms[i].name = win.Header.name;
                            break;
                        }
                    }
                    result = DialogResult.None; // We set this to leave the loop

                    _activeDiagram.Dirty = true;
                    _modified = true;
                }
            }

            // Edit the names of the rooms into the router layout
            if (result != DialogResult.Cancel)
            {
                // Router layout endpoints are "room.port" strings. An endpoint whose part before
                // the dot equals the old room name is rebuilt with the new name and the same port
                // part.
                for (int i = 0; i < _currentClientConfig.Config.layout.Length; i++)
                {
                    LorbeDex.Structure.Link o = _currentClientConfig.Config.layout[i];

                    if (o.source.Split('.')[0].Equals(oldName))
                        _currentClientConfig.Config.layout[i].source = win.Header.name + '.' + o.source.Split('.')[1];

                    if (o.target.Split('.')[0].Equals(oldName))
                        _currentClientConfig.Config.layout[i].target = win.Header.name + '.' + o.target.Split('.')[1];
                }
            }
        }

        private void renameConfig()
        {
            // The old name is kept to find the configuration's entry in _diagramsList, whose key
            // is the name followed by Labels.ConfigsFullName.
            string oldName = _currentClientConfig.Config.header.name;

            CreateConfig win = new CreateConfig(ConfigurationFileType.CONFIGURATION, _currentClientConfig.Config.header, _showEasterEgg);

            DialogResult result = win.ShowDialog();

            // Only OK applies the edit; any other dialog result leaves the header and keys
            // unchanged.
            if (result == DialogResult.OK)
            {
                // The whole header is replaced, and _configID is synced so it follows any id
                // edited in the dialog.
                _currentClientConfig.Config.header = win.Header;
                _configID = _currentClientConfig.Config.header.id;

                // The diagram list key and the dock text are only rebuilt when the name actually
                // changed.
                if (oldName != _currentClientConfig.Config.header.name)
                {
                    // We just editing name, not the id
                    ClientConfig temp = (ClientConfig)_diagramsList[oldName + Labels.ConfigsFullName];
                    DockContent dock = temp.dockContent;
                    dock.Text = win.Header.name + Labels.ConfigsFullName;

                    _diagramsList.Remove(oldName + Labels.ConfigsFullName);
                    _diagramsList.Add(win.Header.name + Labels.ConfigsFullName, _currentClientConfig);

                    // _configDiagramKey must follow the rename, because later lookups such as the
                    // one in renameIOShape fetch the configuration diagram through it.
                    _configDiagramKey = win.Header.name + Labels.ConfigsFullName;
                }

                _activeDiagram.Dirty = true;
                _modified = true;
            }
        }

        private void renameIOShape(IOShape ioShape)
        {
            // The node's id is what matches it in the port type lists, the room arrays and the
            // room shape's ports; the name being changed is not used for matching.
            string ioID = ioShape.ID;

            // The dialog gets the node's type and true as its second argument, and is pre-filled
            // with the current name.
            AddIO addIO = new AddIO(ioShape.Type, true);
            addIO.IOName = ioShape.Name;
            DialogResult result = addIO.ShowDialog();

            // The configuration diagram is fetched so the room shape standing for the current room
            // can be found and its port renamed as well.
            ClientConfig clientConfig = (ClientConfig)_diagramsList[_configDiagramKey];
            Diagram configDiagram = clientConfig.Diagram;
            // The current room's name is compared below against each room shape's name on the
            // configuration diagram.
            string rooName = _currentClientRoom.Room.header.name;

            if (result == DialogResult.OK)
            {
                // A name already used by an IO port or by a module in this room is refused, and
                // the method returns without changing anything.
                if (checkIOPortName(addIO.IOName) || _currentClientRoom.roomClientModules.ContainsKey(addIO.IOName))
                {
                    MessageBox.Show(Messages.AlreadyUsed, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ClearShowedPorts();

                switch (ioShape.Type)
                {
                    // An OUTPUT node is renamed in three places. It is a possible output in
                    // _portTypeList, an entry of the room's inputs array, and a possible input of
                    // the matching room shape in _portTypeRooms. Each lookup uses the IO type
                    // chosen in the dialog.
                    case EngineNode.OUTPUT:
                        for (int i = 0; i < _portTypeList[addIO.IOType].PossibleOutputs.Count; i++)
                            if (_portTypeList[addIO.IOType].PossibleOutputs[i].Id.Equals(ioID))
                            {
                                _portTypeList[addIO.IOType].PossibleOutputs[i].Name = addIO.IOName;
                                // Setting the index to Count ends the loop after the first id
                                // match.
                                i = _portTypeList[addIO.IOType].PossibleOutputs.Count;
                            }
                        // The node's name is shown on its first module port, so that port is
                        // renamed as well.
                        ioShape.ModulePorts[0].Name = addIO.IOName;
                        for (int i = 0; i < _currentClientRoom.Room.inputs.Length; i++)
                            if (_currentClientRoom.Room.inputs[i].id.Equals(ioID))
                            {
                                _currentClientRoom.Room.inputs[i].name = addIO.IOName;
                                i = _currentClientRoom.Room.inputs.Length;
                            }

                        // Only the room shape whose name equals the current room's name gets its
                        // port list and drawn port updated.
                        foreach (Aurora.Diagramming.Elements.AElement element in configDiagram.Elements)
                            if (element is RoomShape)
                            {
                                RoomShape t = (RoomShape)element;
                                string roomName = t.Name;

                                if (roomName.Equals(rooName))
                                {
                                    for (int i = 0; i < _portTypeRooms[addIO.IOType].PossibleInputs.Count; i++)
                                        if (_portTypeRooms[addIO.IOType].PossibleInputs[i].Id.Equals(ioID))
                                        {
                                            _portTypeRooms[addIO.IOType].PossibleInputs[i].Name = addIO.IOName;
                                            i = _portTypeRooms[addIO.IOType].PossibleInputs.Count;
                                        }
                                    // EditModulePort renames the room shape's port found by the
                                    // node's id.
                                    t.EditModulePort(ioID, addIO.IOName);
                                }
                            }

                        break;

                    // An INPUT node mirrors the OUTPUT case. It is a possible input in
                    // _portTypeList, an entry of the room's outputs array, and a possible output
                    // of the room shape in _portTypeRooms.
                    case EngineNode.INPUT:
                        for (int i = 0; i < _portTypeList[addIO.IOType].PossibleInputs.Count; i++)
                            if (_portTypeList[addIO.IOType].PossibleInputs[i].Id.Equals(ioID))
                            {
                                _portTypeList[addIO.IOType].PossibleInputs[i].Name = addIO.IOName;
                                i = _portTypeList[addIO.IOType].PossibleInputs.Count;
                            }
                        ioShape.ModulePorts[0].Name = addIO.IOName;
                        for (int i = 0; i < _currentClientRoom.Room.outputs.Length; i++)
                            if (_currentClientRoom.Room.outputs[i].id.Equals(ioID))
                            {
                                _currentClientRoom.Room.outputs[i].name = addIO.IOName;
                                i = _currentClientRoom.Room.outputs.Length;
                            }

                        foreach (Aurora.Diagramming.Elements.AElement element in configDiagram.Elements)
                            if (element is RoomShape)
                            {
                                RoomShape t = (RoomShape)element;
                                string roomName = t.Name;

                                if (roomName.Equals(rooName))
                                {
                                    for (int i = 0; i < _portTypeRooms[addIO.IOType].PossibleOutputs.Count; i++)
                                        if (_portTypeRooms[addIO.IOType].PossibleOutputs[i].Id.Equals(ioID))
                                        {
                                            _portTypeRooms[addIO.IOType].PossibleOutputs[i].Name = addIO.IOName;
                                            i = _portTypeRooms[addIO.IOType].PossibleOutputs.Count;
                                        }
                                    t.EditModulePort(ioID, addIO.IOName);
                                }
                            }

                        break;
                }

                // The shape's own name is set last, after every port and list entry has been
                // updated.
                ioShape.Name = addIO.IOName;

                _modified = true;
            }
            else if (result == DialogResult.Cancel)
                _activeDiagram.Refresh();
        }

        private void Diagram_ElementClick(object sender, ElementMouseEventArgs e)
        {
            // Right-click by a user who may edit opens the editing menu. Read-only users fall
            // through to the module-only menu further down.
            if (e.MouseArgs.Button == MouseButtons.Right && _user.UserType != UserRoleType.ReadOnly)
            {
                // Right-clicking an element already in the selection keeps the whole selection, so
                // Delete acts on all of it; otherwise the selection becomes just this element.
                if (!_activeDiagram.SelectedElements.Contains(e.Element))
                    _activeDiagram.DeselectAll();
                _activeDiagram.Select(e.Element);

                ContextMenuStrip menu = new ContextMenuStrip();

                // The first item switches to the other mode. The toolbar buttons are enabled so
                // that only the button for the mode not in use can be pressed.
                if (_activeDiagram.Action == ActionType.Connection)
                {
                    menu.Items.Add(Labels.Select, Resources.arrow, (s, a) =>
                        {
                            (sender as Diagram).Action = ActionType.Selection;
                            _connectToolStripButton.Enabled = true;
                            _selectToolStripButton.Enabled = false;
                        });
                }
                else
                {
                    menu.Items.Add(Labels.Connect, Resources.connect, (s, a) =>
                        {
                            (sender as Diagram).Action = ActionType.Connection;
                            _connectToolStripButton.Enabled = false;
                            _selectToolStripButton.Enabled = true;
                        });
                }

                if (!(e.Element is FixedLink)) // If it is a Fixed Link, we don't let the user rename it
                {
                    menu.Items.Add(Labels.Rename, null, (s, a) =>
                        {
                            if (e.Element is ModuleShape)
                                renameModule((ModuleShape)e.Element);
                            else if (e.Element is RoomShape)
                                renameRoom((RoomShape)e.Element);
                            else if (e.Element is IOShape)
                                renameIOShape((IOShape)e.Element);
                        });

                    // Duplicating is offered only for room shapes.
                    if (e.Element is RoomShape)
                        menu.Items.Add(Labels.DuplicateRoom, null, (s, a) =>
                        {
                            if (e.Element is RoomShape)
                                duplicateRoom((RoomShape)e.Element);
                        });
                }

                // The click point is converted from diagram coordinates to screen and then to form
                // client coordinates, so the menu opens under the pointer.
                menu.Show(this, this.PointToClient((sender as Diagram).PointToScreen(e.MouseArgs.Location)));

                menu.Items.Add(Labels.Delete, CommonFunctions.OtherImages("delete"), (s, a) =>
                    {
                        // A FixedLink can't be selected, so the one clicked is deleted by itself.
                        if (e.Element is FixedLink)
                        {
                            deleteLink((FixedLink)e.Element);
                            _modified = true;
                        }
                        else
                            deleteSelectedItems();
                    });

                // The access list item appears only while a room is open and the clicked element
                // is a module.
                if (_currentClientRoom != null && e.Element is ModuleShape)
                    menu.Items.Add(Labels.AccessListCaption, Resources.accessList, (s, a) =>
                    {
                        openAccessList((ModuleShape)e.Element);
                    });
            }
            else if (e.MouseArgs.Button == MouseButtons.Middle)
            {
                // Middle-click shows the element-relative click location as a tooltip for 2000 ms.
                ToolTip t = new ToolTip();
                t.Show(e.MouseArgs.Location.ToString(), this, this.PointToClient((sender as Diagram).PointToScreen(e.MouseArgs.Location)), 2000);
            }
            else if (e.MouseArgs.Button == MouseButtons.Right && e.Element is ModuleShape)
            {
                // This branch is reached only by read-only users, since the first branch takes
                // every other right-click. It offers viewing actions for a module.
                ModuleShape m = (ModuleShape)e.Element;

                if (!_activeDiagram.SelectedElements.Contains(e.Element))
                    _activeDiagram.DeselectAll();
                _activeDiagram.Select(e.Element);
                ContextMenuStrip aux = new ContextMenuStrip();

                // The AV editor settings item appears only when the module header id contains
                // "AVEditor".
                if (m.ClientModule.Module.header.id.Contains("AVEditor"))
                    aux.Items.Add(Labels.AVEditorSettings, Resources.Display150x120, (s, a) => AVEditorSettings());
                // The GL and audio output items are only added while _showEasterEgg is set.
                if (_showEasterEgg)
                {
                    aux.Items.Add(Labels.ConnectGLOutput, Resources.Display150x120, (s, a) => connectGLOutput((ModuleShape)e.Element));
                    aux.Items.Add(Labels.ConnectAudioOutput, Resources.Display150x120, (s, a) => connectAudioMon((ModuleShape)e.Element));
                }

                // Open is always offered in this read-only menu.
                aux.Items.Add(Labels.Open, null, (s, a) => ((ModuleShape)e.Element).OpenModule());

                aux.Show(this, this.PointToClient((sender as Diagram).PointToScreen(e.MouseArgs.Location)));
            }
            else
                if (_activeDiagram.Dirty && _user.UserType != UserRoleType.ReadOnly)
                    _modified = true;
        }

        private void AVEditorSettings()
        {
            // Opens the settings dialog modally; its result is not used here.
            LorbeDex.UI.Modules.AVEditorSettings win = new LorbeDex.UI.Modules.AVEditorSettings();
            win.ShowDialog();
        }

        /// <summary>
        /// The menu item and the toolbar button both print only the active diagram, while _printAll
        /// prints every diagram.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintCurrentDiagram();
        }

        private void _printAll_Click(object sender, EventArgs e)
        {
            PrintAllDiagrams();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            PrintCurrentDiagram();
        }

        private void Diagram_ElementAdded(object sender, ElementEventArgs e)
        {
            // Only link elements start a connection; other added elements are ignored here.
            if (e.Element is Aurora.Diagramming.Elements.Link)
            {
                createConnection(e);
            }
        }

        /// <summary>
        /// Draws the name of each port listed for each hovered shape. The text goes at the shape's
        /// location plus the port's rectangle offset. For example, a shape at (100,50) with a port
        /// rectangle at (0,12) gets its label at (100,62). Every listed shape must already have
        /// rectangles. Mouse enter's final Invalidate goes through getModulesPortsRectangle, which
        /// fills them in first.
        /// </summary>
        private void paintPortNamesLayer(object sender, PaintEventArgs e)
        {
            var frm = new StringFormat(StringFormat.GenericDefault);
            frm.LineAlignment = StringAlignment.Near;
            frm.Alignment = StringAlignment.Near;

            foreach (var pair in _shapesPortsIndexesToShow)
                foreach (var index in pair.Value)
                    e.Graphics.DrawString(pair.Key.ModulePorts[index].Name, _modulePortFont, Brushes.Blue,
                                          pair.Key.Location.X + _shapesPortsRectangles[pair.Key][index].X,
                                          pair.Key.Location.Y + _shapesPortsRectangles[pair.Key][index].Y, frm);
        }

        private void paintModuleNameLayer(object sender, PaintEventArgs e)
        {
            // Shapes with shown ports also get their tooltip text drawn at their top-left corner
            // in a second colour.
            var frm = new StringFormat(StringFormat.GenericDefault);
            frm.LineAlignment = StringAlignment.Near;
            frm.Alignment = StringAlignment.Near;

            foreach (var pair in _shapesPortsIndexesToShow)
                e.Graphics.DrawString(pair.Key.TooltipText, _modulePortFont, Brushes.IndianRed, pair.Key.Location.X, pair.Key.Location.Y, frm);
        }

        private void Diagram_ElementMouseEnter(object sender, ElementMouseEventArgs e)
        {
            // Hover overlays are only managed here while "show all port names" is unchecked.
            if (!showAllPortNamesToolStripMenuItem.Checked)
            {
                if (e.Element is ClientShape)
                {
                    var client_shape = (ClientShape)e.Element;
                    if (!_shapesPortsIndexesToShow.ContainsKey(client_shape))
                    {
                        // Port rectangles are computed once per shape and cached until mouse leave
                        // clears them.
                        if (!_shapesPortsRectangles.ContainsKey(client_shape))
                            setModulePortsRectangles(client_shape);

                        // Hovering a shape lists every one of its ports; a shape with three port
                        // rectangles gets indexes 0, 1 and 2.
                        var d = new List<int>();
                        for (int i = 0; i < _shapesPortsRectangles[client_shape].Length; i++)
                            d.Add(i);

                        _shapesPortsIndexesToShow.Add(client_shape, d);
                    }

                    // Shown below the pointer: under Mono a tooltip under the pointer takes the press that
                    // starts a move or a link.
                    Point tip = this.PointToClient((sender as Diagram).PointToScreen(e.MouseArgs.Location)) + new Size(0, SystemInformation.CursorSize.Height);
                    // A room shape still being named has no room yet, so it gets no tooltip.
                    if (e.Element is RoomShape && ((RoomShape)client_shape).ClientRoom != null)
                        client_shape.Tooltip.Show(((RoomShape)client_shape).ClientRoom.Room.header.description, this, tip, 2000);
                    else if (e.Element is ModuleShape)
                        client_shape.Tooltip.Show(((ModuleShape)client_shape).ClientModule.Module.header.description, this, tip, 2000);
                    else if (e.Element is IOShape)
                        client_shape.Tooltip.Show(((IOShape)client_shape).TooltipText, this, tip, 2000);
                }
                else if (e.Element is Aurora.Diagramming.Elements.Link)
                {
                    // Hovering a link lists only the port index it uses at each end. A shape that
                    // already has an entry is left as it is, so a full list from an earlier shape
                    // hover is not narrowed.
                    var link = (Aurora.Diagramming.Elements.Link)e.Element;

                    var client_shape = link.Origin as ClientShape;
                    if ((client_shape != null) && (!_shapesPortsIndexesToShow.ContainsKey(client_shape)))
                        _shapesPortsIndexesToShow.Add(client_shape, new List<int>(new[] { link.OriginPointIndex }));

                    client_shape = link.Destination as ClientShape;
                    if ((client_shape != null) && (!_shapesPortsIndexesToShow.ContainsKey(client_shape)))
                        _shapesPortsIndexesToShow.Add(client_shape, new List<int>(new[] { link.DestinationPointIndex }));
                }

                // The repaint area is the element's drawing rectangle joined with every listed
                // port label rectangle, so all new labels get drawn.
                _activeDiagram.Invalidate(getModulesPortsRectangle(e.Element.DrawingRectangle));
            }
        }

        private void Diagram_ElementMouseLeave(object sender, ElementEventArgs e)
        {
            if (!showAllPortNamesToolStripMenuItem.Checked)
            {
                // The repaint area is taken before the dictionaries are cleared. Afterwards it
                // would cover only the element itself, and labels drawn elsewhere would stay on
                // screen.
                var rc = getModulesPortsRectangle(e.Element.DrawingRectangle);

                // New empty dictionaries drop every overlay at once, and force port rectangles to
                // be recomputed on the next hover.
                _shapesPortsIndexesToShow = new Dictionary<ClientShape, List<int>>();
                _shapesPortsRectangles = new Dictionary<ClientShape, Rectangle[]>();

                _activeDiagram.Invalidate(rc);
            }
        }

        /// <summary>
        /// Grows the given rectangle to include every listed port rectangle, placed in diagram
        /// coordinates by adding the shape's location. Missing rectangles are computed on the way.
        /// For example, a shape at (10,10) with port rectangle (0,20,30,8) adds (10,30,30,8) to the
        /// union.
        /// </summary>
        Rectangle getModulesPortsRectangle(Rectangle rectangle)
        {
            foreach (var pair in _shapesPortsIndexesToShow)
                foreach (var indx in pair.Value)
                {
                    if (!_shapesPortsRectangles.ContainsKey(pair.Key))
                        setModulePortsRectangles(pair.Key);

                    var r = new Rectangle(pair.Key.Location + new Size(_shapesPortsRectangles[pair.Key][indx].Location),
                                                    _shapesPortsRectangles[pair.Key][indx].Size);
                    rectangle = Aurora.Utils.Rectangles.Union(rectangle, r);
                }

            return rectangle;
        }
    }
}
