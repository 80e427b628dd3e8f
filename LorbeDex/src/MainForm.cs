/*
 * Handles the main window's diagram editing: dragging palette entries onto a diagram, naming the
 * new element, and removing selected elements. A palette drag starts a blocking drag-and-drop,
 * which creates a room, module or room input/output shape. After the drop, the shape is clamped
 * inside the active diagram and a modal dialog asks for a name. The name is then checked against
 * the current room's or config's existing entries. An accepted name is written into the room or
 * config arrays and dictionaries and sets `_modified`. Deletion walks the same structures in
 * reverse: it shrinks the alias arrays, removes dictionary entries and detaches dock windows.
 */
namespace LorbeDex {
    using System;
    using System.Web;
    using System.Linq;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Resources;

    using log4net;

    using Aurora.Diagramming;
    using Aurora.Diagramming.Elements;

    using WeifenLuo.WinFormsUI.Docking;
    using Link = Aurora.Diagramming.Elements.Link;

    using LabMUStudio_Common.Utils;
    using LorbeDex.Properties;
    using LorbeDex.Shapes;
    using LorbeDex.Services;
    using LorbeDex.Structure;
    using LorbeDex.UI;

    /// <summary>
    /// Class MainForm - main SolvoLix Studio window
    /// </summary>
    public partial class MainForm : Form {
        /// <summary>
        /// Item drag event in configPalette
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args</param>
        private void _palette_ItemDrag(object sender, ItemDragEventArgs e) {
            // Only `ListViewItem` entries are handled; the Tag must hold an `EngineNode`, or the
            // cast throws.
            if (e.Item is ListViewItem) {
                if ((EngineNode)((ListViewItem)e.Item).Tag == EngineNode.Room) {
                    // A new room is started only while no room is current, so a room drag is
                    // ignored while one is selected.
                    if (_currentClientRoom == null) {
                        createRoomShape();
                    }
                }
            }
        }

        /// <summary>
        /// Item drag event in roomPalette
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args</param>
        private void _roomPalette_ItemDrag(object sender, ItemDragEventArgs e) {
            // Module entries take priority. A `ListViewShape` carrying a template `ModuleShape`
            // starts a module drag, but only inside a current room.
            if (e.Item is ListViewShape && ((ListViewShape)e.Item).ModuleShape != null && _currentClientRoom != null) {
                createModuleShape(e);
                return;
            }
            // Any other entry falls through to here and is treated as a room input or output. Its
            // Tag must therefore be an `EngineNode`. Input and Output entries do nothing while no
            // room is current.
            if ((EngineNode)((ListViewItem)e.Item).Tag == EngineNode.Input || (EngineNode)((ListViewItem)e.Item).Tag == EngineNode.Output) {
                if (_currentClientRoom != null) {
                    createRoomIOShape((EngineNode)((ListViewItem)e.Item).Tag);
                }
            } 
        }

        /// <summary>
        /// Sorts the group items by index.
        /// </summary>
        /// <param name="group">The group.</param>
        private static void SortGroupItemsByIndex(ListViewGroup group) {
            // The items are copied out first, because the group's collection is emptied below and
            // then refilled in sorted order.
            ListViewItem[] itemsArray = new ListViewItem[group.Items.Count];
            for (int i = 0; i < group.Items.Count; i++) {
                itemsArray[i] = group.Items[i];
            }

            // Ordering comes entirely from `ListViewItemIndexComparer`. Items that compare equal
            // may end up in any relative order, since `Array.Sort` is not stable.
            Array.Sort(itemsArray, new ListViewItemIndexComparer());

            // The group is drained by clearing each item's Group and removing the head. The inner
            // count check keeps `RemoveAt` from running on an empty collection.
            while (group.Items.Count > 0) {
                ListViewItem it = group.Items[0];
                it.Group = null;
                if (group.Items.Count > 0) {
                    group.Items.RemoveAt(0);
                }
            }

            // Re-adding in array order gives the group its sorted order.
            foreach (ListViewItem it in itemsArray) {
                group.Items.Add(it);
            }
        }

        /// <summary>
        /// Creation of module shape
        /// </summary>
        /// <param name="e">The drag event args</param>
        internal void createModuleShape(ItemDragEventArgs e) {
            // The new shape is built from the palette's template `ModuleShape`, and its size,
            // colour, tag, image, name and tooltip are copied across.
            ModuleShape ms = new ModuleShape(_activeDiagram, ((ListViewShape)e.Item).ModuleShape, _server, this);
            ms.PanelInfo = ((ListViewShape)e.Item).ModuleShape.PanelInfo;
            Size shapeSize = ms.Size;
            string id = ((ListViewShape)e.Item).ModuleShape.ClientModule.Module.header.id;
            // TSac and Scheduler modules get 90 extra pixels of height over the template. Every
            // other module keeps the template size.
            if (id.Equals(EngineNode.TSac.ToString()) || id.Equals(EngineNode.Scheduler.ToString())) {
                shapeSize = ((ListViewShape)e.Item).ModuleShape.Size;
                shapeSize.Height += 90;
                ms.Size = shapeSize;
            } else {
                ms.Size = ((ListViewShape)e.Item).ModuleShape.Size;
            }
            ms.BorderColor = ((ListViewShape)e.Item).ModuleShape.BorderColor;
            ms.Tag = ((ListViewShape)e.Item).ModuleShape.Tag;
            ms.Image = ((ListViewShape)e.Item).ModuleShape.Image;
            ms.Name = ((ListViewShape)e.Item).ModuleShape.Name;
            ms.TooltipText = ((ListViewShape)e.Item).ModuleShape.TooltipText;

            ms.ShowName = true;
            ms.CanConnect = true;
            // `DoDragDrop` blocks until the drop completes. `None` means the drag was abandoned,
            // and then nothing further happens.
            DragDropEffects dd = _roomPalette.DoDragDrop(ms, DragDropEffects.All);
            if (dd != DragDropEffects.None) {
                // Clamping keeps the shape inside the diagram. For example, with width 800, shape
                // width 100 and X 750, X becomes 700. The Y axis is handled the same way.
                if ((ms.X + ms.Width) > _activeDiagram.Width) {
                    ms.X = _activeDiagram.Width - ms.Width;
                }
                if ((ms.Y + ms.Height) > _activeDiagram.Height) {
                    ms.Y = _activeDiagram.Height - ms.Height;
                }

                AddModuleName addModuleNameForm = new AddModuleName();
                if (((ListViewShape)e.Item).ModuleShape != null) {
                    // A module dropped onto the config diagram rather than a room diagram is taken
                    // straight back off, and the method stops.
                    if (_currentClientConfig.Diagram.Equals(_activeDiagram)) {
                        _currentClientConfig.Diagram.RemoveElement(ms);
                        _currentClientConfig.Diagram.Refresh();
                        ms = null;
                        return;
                    }
                }
                // The proposed name is the palette text with spaces removed; for example, "Video
                // Mixer" becomes "VideoMixer".
                string moduleNameShort = ((ListViewShape)e.Item).Text;
                addModuleNameForm.ModuleName = moduleNameShort.Replace(" ", string.Empty);
                int i = 0;
                // A suffix is added only when the palette allows more than one copy of this
                // module. First, room keys containing the base name are counted. Then the count is
                // bumped past any key that is taken. With keys "VideoMixer_0" and "VideoMixer_1",
                // the count is 2, so "VideoMixer_2" is offered.
                if (_availableLVShapes[ms.ClientModule.Module.header.id] != 1) {
                    foreach (KeyValuePair<string, ClientModule> pair in _currentClientRoom.roomClientModules) {
                        if (pair.Key.Contains(addModuleNameForm.ModuleName)) {
                            i++;
                        }
                    }
                    for (; _currentClientRoom.roomClientModules.ContainsKey(addModuleNameForm.ModuleName + "_" + i.ToString()); i++) { }
                    addModuleNameForm.ModuleName = addModuleNameForm.ModuleName + "_" + i.ToString();
                }

                // The user may edit the proposed name. Cancel removes the dropped shape from the
                // room diagram.
                DialogResult mResult = addModuleNameForm.ShowDialog();
                if (mResult == DialogResult.OK) {
                    // A name clashing with another module in the room, or with any room input or
                    // output name, is rejected and the shape is removed.
                    if (_currentClientRoom.roomClientModules.ContainsKey(addModuleNameForm.ModuleName) || checkIOPortName(addModuleNameForm.ModuleName)) {
                        MessageBox.Show(Messages.AlreadyUsed, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _currentClientRoom.Diagram.RemoveElement(ms);
                        _currentClientRoom.Diagram.Refresh();
                        ms = null;
                        return;
                    } else {
                        ClearShowedPorts();
                        ms.Name = addModuleNameForm.ModuleName;
                        #region Add New Modules to the List
                        // The room's module list is a fixed array, so it is grown by one and the
                        // new alias is stored last. For example, three modules give a new array of
                        // four, with the alias at index 3.
                        Alias alias = new Alias();
                        alias.id = ms.ClientModule.Module.header.id;
                        alias.name = addModuleNameForm.ModuleName;
                        int lenghtOfRooms = 0;
                        Alias[] aliasArray;
                        // A room with no module array yet starts with an array of length one.
                        if (_currentClientRoom.Room.modules == null) {
                            aliasArray = new Alias[lenghtOfRooms + 1];
                        } else {
                            lenghtOfRooms = _currentClientRoom.Room.modules.Length;
                            aliasArray = new Alias[lenghtOfRooms + 1];
                            Array.Copy(_currentClientRoom.Room.modules, aliasArray, lenghtOfRooms);
                        }
                        _currentClientRoom.Room.modules = aliasArray;
                        _currentClientRoom.Room.modules[lenghtOfRooms] = alias;

                        ListViewShape thisListViewItem = (ListViewShape)e.Item;

                        // `_availableLVShapes` counts the copies still allowed per module id. When
                        // it reaches zero, the palette entry disappears.
                        _availableLVShapes[alias.id] = _availableLVShapes[alias.id]-1;
                        if (_availableLVShapes[alias.id] == 0) {
                            _roomPalette.Items.Remove(thisListViewItem);
                        }

                        // Modules sharing a group number are treated as alternatives. Placing one
                        // uses up one count from each other group member that still has copies
                        // left, and removes that member's palette entry.
                        if (_moduleGroupDictionary.ContainsKey(alias.id)) {
                            int itemGroup = _moduleGroupDictionary[alias.id];
                            foreach (KeyValuePair<string, int> pair in _moduleGroupDictionary) {
                                if (pair.Value == itemGroup && pair.Key != alias.id && _availableLVShapes[pair.Key] > 0) {
                                    _availableLVShapes[pair.Key] = _availableLVShapes[pair.Key]-1;
                                    _roomPalette.Items.Remove(_listViewShapes[pair.Key]);
                                }
                            }
                        }

                        // The module is keyed by its chosen name, which is what the duplicate
                        // checks above search.
                        _currentClientRoom.roomClientModules.Add(alias.name, ms.ClientModule);

                        _modified = true;
                        return;
                        #endregion
                    }
                } else {
                    _currentClientRoom.Diagram.RemoveElement(ms);
                    _currentClientRoom.Diagram.Refresh();
                    ms = null;
                }
            }
        }

        /// <summary>
        /// Creation of room shape
        /// </summary>
        internal void createRoomShape() {
            // A room shape is created on the config diagram at the size of its own image.
            RoomShape rs = new RoomShape(_currentClientConfig.Diagram, _mainDockPanel);
            rs.Size = new Size(rs.Image.Size.Width, rs.Image.Size.Height);
            DragDropEffects dd = _configPalette.DoDragDrop(rs, DragDropEffects.All);
            if (dd != DragDropEffects.None) {
                if ((rs.X + rs.Width) > _activeDiagram.Width) {
                    rs.X = _activeDiagram.Width - rs.Width;
                }
                if ((rs.Y + rs.Height) > _activeDiagram.Height) {
                    rs.Y = _activeDiagram.Height - rs.Height;
                }

                // A room dropped onto the diagram of the current room is removed again; rooms may
                // only be placed on the config diagram.
                if (_currentClientRoom != null) {
                    if (_currentClientRoom.Diagram.Equals(_activeDiagram)) {
                        _currentClientRoom.Diagram.RemoveElement(rs);
                        _currentClientRoom.Diagram.Refresh();
                        rs = null;
                        return;
                    }
                }
                // The dialog returns a header whose name and id are checked against existing room
                // shape names and room ids. They are also checked against the config's own name
                // and id, in both directions.
                CreateConfig form = new CreateConfig(ConfigurationFileType.ROOM, _showEasterEgg);
                DialogResult mResult = form.ShowDialog();
                if (mResult == DialogResult.OK) {
                    if (_currentClientConfig.roomShapes.ContainsKey(form.Header.name) || _currentClientConfig.Rooms.ContainsKey(form.Header.id) ||
                        _currentClientConfig.Config.header.name.Equals(form.Header.name) || _currentClientConfig.Config.header.id.Equals(form.Header.id) ||
                        _currentClientConfig.Config.header.id.Equals(form.Header.name) || _currentClientConfig.Config.header.name.Equals(form.Header.id)) {
                        MessageBox.Show(Messages.AlreadyUsed, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _currentClientConfig.Diagram.RemoveElement(rs);
                        _currentClientConfig.Diagram.Refresh();
                        rs = null;
                        return;
                    } else {
                        ClearShowedPorts();
                        Room r = new Room();
                        r.header = form.Header;
                        Alias alias = new Alias();
                        alias.id = r.header.id;
                        alias.name = r.header.name;

                        rs.Name = r.header.name;
                        rs.ShowName = true;
                        rs.TooltipText = "room";
                        rs.Tooltip = new ToolTip();

                        // The config's room alias array grows by one, with the new room's alias
                        // appended at the end.
                        int lenghtOfRooms = _currentClientConfig.Config.rooms.Length;
                        Alias[] aliasArray = new Alias[lenghtOfRooms + 1];
                        Array.Copy(_currentClientConfig.Config.rooms, aliasArray, lenghtOfRooms);
                        _currentClientConfig.Config.rooms = aliasArray;
                        _currentClientConfig.Config.rooms[lenghtOfRooms] = alias;

                        // Each room gets its own document tab. The tab is not closable or movable,
                        // and its text is built from the room name and type.
                        _roomOrConfigDockContent = new DockContent();
                        _roomOrConfigDockContent.ShowHint = DockState.Document;
                        _roomOrConfigDockContent.BackColor = Color.Red;
                        _roomOrConfigDockContent.CloseButtonVisible = false;
                        _roomOrConfigDockContent.DockAreas = DockAreas.Document;
                        _roomOrConfigDockContent.AllowEndUserDocking = false;
                        _roomOrConfigDockContent.Text = String.Format(Resources.DockContentTextFormat, r.header.name, r.header.type);
                        // The new `ClientRoom` becomes the current room. It is also registered in
                        // `_diagramsList` under the tab text.
                        _currentClientRoom = new ClientRoom(0, r, this, _roomOrConfigDockContent, true, true, null, false, "", "");
                        _diagramsList.Add(_roomOrConfigDockContent.Text, _currentClientRoom);
                        rs.ClientRoom = _currentClientRoom;

                        _messageStatusLabel.Text = string.Format(Messages.CreateNewConfig, Labels.Room, "\"" + r.header.name + "\"");
                        _roomOrConfigDockContent.Show(_mainDockPanel);

                        // Rooms are keyed by id in `Rooms` and by name in `roomShapes`. Deletion
                        // removes them from both.
                        _currentClientConfig.Rooms.Add(_currentClientRoom.Room.header.id, _currentClientRoom);
                        // The new room starts with empty layout and module arrays rather than
                        // null.
                        _currentClientRoom.Room.layout = new Structure.Link[0];
                        _currentClientRoom.Room.modules = new Alias[0];

                        _currentClientConfig.roomShapes.Add(rs.Name, rs);
                        _modified = true;

                        return;
                    }
                } else {
                    // Cancelling the name dialog removes the dropped room shape from the config
                    // diagram.
                    _currentClientConfig.Diagram.RemoveElement(rs);
                    _currentClientConfig.Diagram.Refresh();
                    rs = null;
                }
            }
        }

        /// <summary>
        /// Creation of room IO shape
        /// </summary>
        /// <param name="type">Type of shape: Input or Output</param>
        internal void createRoomIOShape(EngineNode type) {
            IOShape ms = new IOShape(_activeDiagram, type);
            DragDropEffects dd = _configPalette.DoDragDrop(ms, DragDropEffects.All);
            // These locals are set inside the switch. `nonEmptyPList` decides whether the old port
            // array is copied. `isInput` picks the image and tooltip.
            int lenghtOfRooms = 0;
            bool nonEmptyPList = false;
            bool isInput = true;
            if (dd != DragDropEffects.None) {
                if ((ms.X + ms.Width) > _activeDiagram.Width) {
                    ms.X = _activeDiagram.Width - ms.Width;
                }
                if ((ms.Y + ms.Height) > _activeDiagram.Height) {
                    ms.Y = _activeDiagram.Height - ms.Height;
                }
                if (ms != null) {
                    // Input and output shapes belong only to room diagrams, so one dropped on the
                    // config diagram is removed.
                    if (_currentClientConfig.Diagram.Equals(_activeDiagram)) {
                        _currentClientConfig.Diagram.RemoveElement(ms);
                        _currentClientConfig.Diagram.Refresh();
                        ms = null;
                        return;
                    }
                }
                AddIO addRoomIOName = new AddIO(type);
                string ioName = type.ToString();
                addRoomIOName.IOName = ioName.Replace(" ", string.Empty);
                // The suggested index starts at the current count of inputs or outputs. It is then
                // raised while a "video_" or "audio_" name with that index already exists. For
                // example, with two inputs and no clash, "Input_2" is offered.
                int counter = 0;

                if (type == EngineNode.Input) {
                    if (_currentClientRoom.Room.inputs != null) {
                        counter = _currentClientRoom.Room.inputs.Length;
                    }
                } else {
                    if (type == EngineNode.Output) {
                        if (_currentClientRoom.Room.outputs != null) {
                            counter = _currentClientRoom.Room.outputs.Length;
                        }
                    }
                }
                while (checkIOPortName("video_" + addRoomIOName.IOName + "_" + counter.ToString())) {
                    counter++;
                }
                for (; checkIOPortName("audio_" + addRoomIOName.IOName + "_" + counter.ToString()); counter++) { }
                addRoomIOName.IOName = ioName + "_" + counter.ToString();

                DialogResult mResult = addRoomIOName.ShowDialog();
                // The config diagram is looked up so the room's own shape there can get a matching
                // port.
                ClientConfig currentConfig = (ClientConfig)_diagramsList[_configDiagramKey];
                Diagram roomDiagram = currentConfig.Diagram;
                string roomName = _currentClientRoom.Room.header.name;
                if (mResult == DialogResult.OK) {
                    // The chosen name must not match any existing room input, output or module
                    // name.
                    if (checkIOPortName(addRoomIOName.IOName) || _currentClientRoom.roomClientModules.ContainsKey(addRoomIOName.IOName)) {
                        MessageBox.Show(Messages.AlreadyUsed, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _currentClientRoom.Diagram.RemoveElement(ms);
                        _currentClientRoom.Diagram.Refresh();
                        ms = null;
                        return;
                    } else {
                        ClearShowedPorts();
                        switch (type) {
                            case EngineNode.Input:
                                // An Input shape inside the room gets an output port (false flag)
                                // registered in `_portTypeList`. Its room shape on the config
                                // diagram gets a matching input port (true flag) in
                                // `_portTypeRooms`.
                                ModulePort[] mpOutput = new ModulePort[1];
                                mpOutput[0] = new ModulePort(addRoomIOName.IOId, addRoomIOName.IOType, addRoomIOName.IOName, 0, false, _portTypeList[addRoomIOName.IOType].PossibleInputs, _portTypeList[addRoomIOName.IOType].PossibleOutputs);
                                _portTypeList[addRoomIOName.IOType].PossibleOutputs.Add(mpOutput[0]);
                                ms.ModulePorts = mpOutput;
                                Input input = new Input();
                                input.id = addRoomIOName.IOId;
                                input.name = addRoomIOName.IOName;
                                input.type = addRoomIOName.IOType;
                                // The new input's `pos` equals its index in the grown array. For
                                // example, with two existing inputs it becomes `pos` 2.
                                if (_currentClientRoom.Room.inputs != null) {
                                    lenghtOfRooms = _currentClientRoom.Room.inputs.Length;
                                    nonEmptyPList = true;
                                } else {
                                    lenghtOfRooms = 0;
                                } 
                                input.pos = lenghtOfRooms;
                                Input[] inputArray = new Input[lenghtOfRooms + 1];
                                if (nonEmptyPList) {
                                    Array.Copy(_currentClientRoom.Room.inputs, inputArray, lenghtOfRooms);
                                }
                                _currentClientRoom.Room.inputs = inputArray;
                                _currentClientRoom.Room.inputs[lenghtOfRooms] = input;
                                // Only room shapes whose name equals the current room's name
                                // receive the new connection point and port.
                                foreach (AElement shape in roomDiagram.Elements) {
                                    if (shape is RoomShape) {
                                        RoomShape roomShape = (RoomShape)shape;
                                        string currentRoomShapeRoomName = roomShape.Name;
                                        if (currentRoomShapeRoomName.Equals(roomName)) {
                                            roomShape.AddNewInputPoint();
                                            ModulePort roomShapeMP = new ModulePort(addRoomIOName.IOId, addRoomIOName.IOType, addRoomIOName.IOName, 0, true, _portTypeRooms[addRoomIOName.IOType].PossibleInputs, _portTypeRooms[addRoomIOName.IOType].PossibleOutputs);
                                            _portTypeRooms[addRoomIOName.IOType].PossibleInputs.Add(roomShapeMP);
                                            roomShape.AddNewModulePort(roomShapeMP);
                                        }
                                    }
                                }
                                break;
                            case EngineNode.Output:
                                isInput = false;
                                // An Output mirrors the Input case. The inner shape gets an input
                                // port, and the room shape gets an output port.
                                ModulePort[] mpInput = new ModulePort[1];
                                mpInput[0] = new ModulePort(addRoomIOName.IOId, addRoomIOName.IOType, addRoomIOName.IOName, 0, true, _portTypeList[addRoomIOName.IOType].PossibleInputs, _portTypeList[addRoomIOName.IOType].PossibleOutputs);
                                _portTypeList[addRoomIOName.IOType].PossibleInputs.Add(mpInput[0]);
                                ms.ModulePorts = mpInput;
                                Output output = new Output();
                                output.id = addRoomIOName.IOId;
                                output.name = addRoomIOName.IOName;
                                output.type = addRoomIOName.IOType;
                                if (_currentClientRoom.Room.outputs != null) {
                                    lenghtOfRooms = _currentClientRoom.Room.outputs.Length;
                                    nonEmptyPList = true;
                                } else {
                                    lenghtOfRooms = 0;
                                } 
                                output.pos = lenghtOfRooms;
                                Output[] outputArray = new Output[lenghtOfRooms + 1];
                                if (nonEmptyPList) {
                                    Array.Copy(_currentClientRoom.Room.outputs, outputArray, lenghtOfRooms);
                                }
                                _currentClientRoom.Room.outputs = outputArray;
                                _currentClientRoom.Room.outputs[lenghtOfRooms] = output;
                                foreach (AElement shape in roomDiagram.Elements) {
                                    if (shape is RoomShape) {
                                        RoomShape roomShape = (RoomShape)shape;
                                        string currentRoomShapeRoomName = roomShape.Name;
                                        if (currentRoomShapeRoomName.Equals(roomName)) {
                                            roomShape.AddNewOutputPoint();
                                            ModulePort roomShapeMP =new ModulePort(addRoomIOName.IOId, addRoomIOName.IOType, addRoomIOName.IOName, 0, false, _portTypeRooms[addRoomIOName.IOType].PossibleInputs, _portTypeRooms[addRoomIOName.IOType].PossibleOutputs);
                                            _portTypeRooms[addRoomIOName.IOType].PossibleOutputs.Add(roomShapeMP);
                                            roomShape.AddNewModulePort(roomShapeMP);
                                        }
                                    }
                                }
                                break;
                        }
                        // The type "video" selects video images and labels; any other type is
                        // shown as audio.
                        if (addRoomIOName.IOType.Equals("video")) {
                            if (isInput) {
                                ms.Image = CommonFunctions.ModuleDiagramImage(EngineNode.VideoInput);
                                ms.TooltipText = Labels.VideoInput;
                            } else {
                                ms.Image = CommonFunctions.ModuleDiagramImage(EngineNode.VideoOutput);
                                ms.TooltipText = Labels.VideoOutput;
                            }
                        } else {
                            if (isInput) {
                                ms.Image = CommonFunctions.ModuleDiagramImage(EngineNode.AudioInput);
                                ms.TooltipText = Labels.AudioInput;
                            } else {
                                ms.Image = CommonFunctions.ModuleDiagramImage(EngineNode.AudioOutput);
                                ms.TooltipText = Labels.AudioOutput;
                            }
                        }
                        ms.ID = addRoomIOName.IOId;
                        ms.Name = addRoomIOName.IOName;
                        ms.ShowName = true;
                        _modified = true;
                        return;
                    }
                } else if (mResult == DialogResult.Cancel) {
                    _activeDiagram.RemoveElement(ms);
                    _activeDiagram.Refresh();
                    ms = null;
                }
            }
        }

        /// <summary>
        /// Checks the name of the IO port.
        /// </summary>
        /// <param name="ioName">Name of the IO.</param>
        /// <returns>Status of IO Name</returns>
        private bool checkIOPortName(string ioName) {
            // Returns true when the name matches any input or output of the current room. Null
            // arrays count as empty. `_currentClientRoom` must not be null here.
            if (_currentClientRoom.Room.inputs != null) {
                foreach (Input currentInput in _currentClientRoom.Room.inputs) {
                    if (currentInput.name == ioName) {
                        return true;
                    }
                }
            }
            if (_currentClientRoom.Room.outputs != null) {
                foreach (Output currentOutput in _currentClientRoom.Room.outputs) {
                    if (currentOutput.name == ioName) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Optimization of links route
        /// </summary>
        private void optimizeLinks() {
            try {
                // Each link on the active diagram has its route rebuilt. Any failure is replaced
                // with a new Exception carrying the delete-error message.
                foreach (AElement shape in _activeDiagram.Elements) {
                    if (shape is Link) {
                        Link link = (Link)shape;
                        link.recreateRoute();
                    }
                }
            } catch {
                throw new Exception(Messages.DeleteElementError);
            }
        }

        /// <summary>
        /// Deletion of selected item
        /// </summary>
        private void deleteSelectedItems() {
            try {
                ClearShowedPorts();
                // The all-port-names layer is taken down before deletion, and its menu check is
                // cleared to match.
                if (this.showAllPortNamesToolStripMenuItem.Checked) {
                    _activeDiagram.RemoveLayer(this.paintAllModuleNamesLayer);
                    this.showAllPortNamesToolStripMenuItem.Checked = false;
                }
                List<AElement> selectedElements = _activeDiagram.SelectedElements;
                // With nothing selected, the user is warned and nothing changes.
                if (selectedElements.Count == 0) {
                    MessageBox.Show(Messages.NoElementsSelected, Labels.LorbeDex, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else {
                    _modified = true;
                    List<ModuleShape> selectedModules = new List<ModuleShape>();
                    List<Link> selectedLinks = new List<Link>();
                    List<IOShape> selectedIOs = new List<IOShape>();
                    List<RoomShape> selectedRoomShapes = new List<RoomShape>();

                    // Selected elements are sorted by kind first. Links are then deleted, followed
                    // by modules, IO shapes and rooms, in that order.
                    foreach (AElement shape in selectedElements) {
                        if (shape is ModuleShape) {
                            selectedModules.Add((ModuleShape)shape);
                        } else if (shape is Link) {
                            selectedLinks.Add((Link)shape);
                        }
                        else if (shape is IOShape) {
                            selectedIOs.Add((IOShape)shape);
                        } else if (shape is RoomShape) {
                            selectedRoomShapes.Add((RoomShape)shape);
                        }
                    }

                    //Delete selected links
                    foreach (Link link in selectedLinks) {
                        deleteLink(link);
                    }
                    //Delete selected ModuleShapes
                    foreach (ModuleShape mS in selectedModules) {
                        deleteModule(mS);
                    }
                    //Delete selected IOShapes
                    foreach (IOShape ioS in selectedIOs) {
                        deleteIOShape(ioS);
                    }
                    //Delete RoomShapes
                    foreach (RoomShape rs in selectedRoomShapes) {
                        deleteRoomShape(rs);
                    }
                }
            } catch {
                throw new Exception(Messages.DeleteElementError);
            }
        }

        /// <summary>
        /// Deleting room shape and diagram
        /// </summary>
        /// <param name="roomShape">Instance of RoomShape</param>
        private void deleteRoomShape(RoomShape roomShape) {
            string roomId = roomShape.ClientRoom.Room.header.id;
            string roomName = roomShape.ClientRoom.Room.header.name;
            string roomContent = roomName + Labels.RoomsFullName;
            List<AElement> elements = roomShape.ClientRoom.Diagram.Elements;
            // The deleted room is made current while its modules and IO shapes are deleted, then
            // cleared. Afterwards no room is current.
            _currentClientRoom = roomShape.ClientRoom;
            foreach (AElement el in elements) {
                if (el is ModuleShape) {
                    deleteModule((ModuleShape)el);
                }
                else if (el is IOShape) {
                    deleteIOShape((IOShape)el);
                }
            }
            _currentClientRoom = null;
            // `checkExistingLinks` receives the room's name before the room is removed from the
            // lists.
            checkExistingLinks(roomShape.Name);
            // The room's diagram must be registered under its name plus `Labels.RoomsFullName`. If
            // no entry is found, an exception is thrown and nothing else is removed.
            if (!_diagramsList.Remove(roomContent)) {
                throw new Exception(Messages.DeleteRoomDiagramError);
            } else {
                // The loop runs backwards so earlier indexes stay valid if detaching a window
                // drops it from `Contents`.
                for (int i = _mainDockPanel.Contents.Count - 1; i >= 0; i--) {
                    DockContent currentDockContent = (DockContent)_mainDockPanel.Contents[i];
                    if (roomContent.Equals(currentDockContent.Text)) {
                        currentDockContent.Hide();
                        currentDockContent.DockPanel = null;
                    }
                }
                _mainDockPanel.Refresh();

                // A new array one shorter is filled with every alias whose name differs. For
                // example, rooms A, B and C with B deleted give A and C.
                Alias[] oldRooms = _currentClientConfig.Config.rooms;
                Alias[] newRooms = new Alias[_currentClientConfig.Config.rooms.Length - 1];
                int n = 0;
                for (int i = 0; i < oldRooms.Length; i++) {
                    if (!(oldRooms[i].name.Equals(roomName))) {
                        newRooms[n] = oldRooms[i];
                        n++;
                    }
                }
                _currentClientConfig.Config.rooms = newRooms;
                // The room is removed by id from `Rooms` and by name from `roomShapes`, matching
                // how `createRoomShape` added it.
                _currentClientConfig.Rooms.Remove(roomId);
                _currentClientConfig.roomShapes.Remove(roomName);

                // The room shape itself comes off the active diagram last. If that removal fails,
                // an exception is thrown.
                if (!_activeDiagram.RemoveElement(roomShape)) {
                    throw new Exception(Messages.DeleteElementError);
                }
                _modified = true;
            }
        }
    }
}
