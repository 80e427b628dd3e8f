/*
 * Handles the editing actions on the diagrams of a main form. Diagrams are either rooms or
 * configurations, and the shared fields _currentClientRoom and _currentClientConfig decide which
 * one's link layout a method edits: a null room means the configuration. Switching tabs rebinds
 * the diagram events and the palette. Deleting an IO port, a module or a link keeps three things
 * in step: the structure's arrays, which are rebuilt at a new size rather than resized, the
 * diagram elements, and the port indices of links on room shapes in the configuration. Printing
 * falls back to PNG files when no printer is installed, driving the PrintDocument's protected page
 * methods through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

using Aurora.Diagramming;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Events;

using WeifenLuo.WinFormsUI.Docking;

using LorbeDex.Properties;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using LorbeDex.UI;

using LabMUStudio_Common.Utils;

using System.Web.Services.Description;
using System.Net.NetworkInformation;
using WPFControls;

using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex
{
	public partial class MainForm : Form
	{
		#region Event handlers

		/// <summary>
		/// Runs when the docked tab changes, and acts only for document tabs. The handlers come off
		/// the old diagram first and go back on at the end, so only one diagram raises them and
		/// none is subscribed twice. If the tab text is not a key of _diagramsList, _activeDiagram
		/// stays the same and the handlers are simply re-added to it.
		/// </summary>
		private void _mainDockPanel_ActiveContentChanged(object sender, EventArgs e)
		{
			if (activeDocument != null)
			{
                if (activeDocument.DockHandler.ShowHint == DockState.Document)
                {
                    _activeDiagram.ElementMouseEnter -= Diagram_ElementMouseEnter;
                    _activeDiagram.ElementMouseLeave -= Diagram_ElementMouseLeave;
                    _activeDiagram.ElementAdded -= Diagram_ElementAdded;
                    _activeDiagram.DiagramClick -= Diagram_DiagramClick;
                    _activeDiagram.KeyUp -= _activeDiagram_KeyUp;
                    _activeDiagram.ElementClick -= Diagram_ElementClick;
                    _activeDiagram.RemoveLayer(paintPortNamesLayer);
                    _activeDiagram.RemoveLayer(paintModuleNameLayer);
                    _activeDiagram.DragDrop -= _activeDiagram_DragDrop;
                    // Tab text is the key into _diagramsList; a ClientConfig value selects the
                    // configuration branch, and any other value is cast to ClientRoom.
                    if (_diagramsList.ContainsKey(activeDocument.DockHandler.TabText))
                    {
                        if (_diagramsList[activeDocument.DockHandler.TabText] is ClientConfig)
                        {
                            //Configuration
                            _activeDiagram = ((ClientConfig)_diagramsList[activeDocument.DockHandler.TabText]).Diagram;
                            _currentClientConfig = (ClientConfig)_diagramsList[activeDocument.DockHandler.TabText];
                            // Clearing the room makes createConnection, deleteLink and
                            // checkExistingLinks work on the configuration layout while this tab
                            // is active.
                            _currentClientRoom = null;
                            //Changing palette
                            if (user.UserType != UserRoleType.student)
                            {
                                _leftMenuPaletteContainer.Controls.Remove(_roomPalette);
                                _leftMenuPaletteContainer.Controls.Add(_configPalette);
                                _configPalette.GroupImageList = createImageGroupList();
                                _configPalette.SetGroupState(ListViewGroupState.Collapsible);
                            }
                        }
                        else
                        {
                            //Room
                            _activeDiagram = ((ClientRoom)_diagramsList[activeDocument.DockHandler.TabText]).Diagram;
                            _currentClientRoom = (ClientRoom)_diagramsList[activeDocument.DockHandler.TabText];
                            //Changing palette
                            if (user.UserType != UserRoleType.student)
                            {
                                // The room palette is swapped in only when it is missing, so
                                // switching between two rooms leaves the palette and its group
                                // state alone.
                                if (!_leftMenuPaletteContainer.Contains(_roomPalette))
                                {
                                    _leftMenuPaletteContainer.Controls.Remove(_configPalette);
                                    _leftMenuPaletteContainer.Controls.Add(_roomPalette);
                                    _roomPalette.GroupImageList = createImageGroupList();
                                    _roomPalette.SetGroupState(ListViewGroupState.Collapsible | ListViewGroupState.ShowHeader);
                                }
                            }
                        }
                    }

                    // The toolbar button for the mode already in force is disabled, so only the
                    // other mode can be chosen.
                    if (_activeDiagram.Action == ActionType.Connect)
                    {
                        _connectToolStripButton.Enabled = false;
                        _selectToolStripButton.Enabled = true;
                    }
                    else
                    {
                        _connectToolStripButton.Enabled = true;
                        _selectToolStripButton.Enabled = false;
                    }
                    ClearShowedPorts();
                    // The all-port-names overlay belongs to the diagram being left, so it is
                    // unchecked and its layer removed rather than carried over.
                    if (showAllPortNamesToolStripMenuItem.Checked)
                    {
                        showAllPortNamesToolStripMenuItem.Checked = false;
                        _activeDiagram.RemoveLayer(paintAllModuleNamesLayer);
                    }
                    optimizeLinks();

                    _activeDiagram.ElementMouseEnter += Diagram_ElementMouseEnter;
                    _activeDiagram.ElementMouseLeave += Diagram_ElementMouseLeave;
                    _activeDiagram.ElementAdded += Diagram_ElementAdded;
                    _activeDiagram.KeyUp += _activeDiagram_KeyUp;
                    _activeDiagram.DiagramClick += Diagram_DiagramClick;
                    _activeDiagram.ElementClick += Diagram_ElementClick;
                    _activeDiagram.AddLayer(paintPortNamesLayer);
                    _activeDiagram.AddLayer(paintModuleNameLayer);
                }
            }
		}

		private void _activeDiagram_DragDrop(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// Delete removes the current selection through deleteSelectedItems, but only for
		/// non-student users and only when the diagram that raised the key has at least one
		/// element.
		/// </summary>
		private void _activeDiagram_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _user.UserType != UserRoleType.student)
			{
				if (((Diagram)sender).Elements.Count > 0)
				{
					deleteSelectedItems();
				}
			}
		}

		/// <summary>
		/// Right click, for non-students only, builds a fresh context menu each time. It offers the
		/// mode opposite to the current one, and on the configuration diagram it also offers rename
		/// and import. A middle click instead shows the click location in diagram coordinates as a
		/// tooltip for 2000 ms.
		/// </summary>
		private void Diagram_DiagramClick(object sender, MouseEventArgs e)
		{
			if (e.Button.Equals(MouseButtons.Right) && _user.UserType != UserRoleType.student)
			{
				ContextMenuStrip coordContextMenu = new ContextMenuStrip();

				if (_activeDiagram.Action == ActionType.Connect)
				{
					// Choosing Select sets the mode on the diagram that was clicked and flips the
					// two toolbar buttons to match, as the tab switch does.
					coordContextMenu.Items.Add(Labels.Select, Resources.arrow, (s, a) =>
					{
						((Diagram)sender).Action = ActionType.Select;
						_connectToolStripButton.Enabled = true;
						_selectToolStripButton.Enabled = false;
					});
				}
				else
				{
					coordContextMenu.Items.Add(Labels.Connect, Resources.connect, (s, a) =>
					{
						((Diagram)sender).Action = ActionType.Connect;
						_connectToolStripButton.Enabled = false;
						_selectToolStripButton.Enabled = true;
					});
				}
				// Rename and import are offered only when the clicked diagram is the current
				// configuration's diagram; room diagrams get just the mode item.
				if (((Diagram)sender).Equals(_currentClientConfig.Diagram))
				{ // Configuration Diagram
					coordContextMenu.Items.Add(Labels.RenameConfig, null, (s, a) =>
					{
						renameConfig();
                    });
                    coordContextMenu.Items.Add(Labels.ImportRoom, null, (s, a) =>
                    {
                        // The room is imported at the click position in the diagram's own
                        // coordinates, captured by the lambda from e.
                        importRoom(e.X, e.Y);
                    });
                }
				// The click point is converted from diagram client coordinates to screen
				// coordinates and then to this form's coordinates, so the menu opens under the
				// cursor.
				coordContextMenu.Show(this, PointToClient(((Diagram)sender).PointToScreen(e.Location)));

                coordContextMenu.Items.Add(Labels.AccessListCaption, Resources.accessList, (s, a) => {
                    openAccessList(null);
                });                
            }
            else if (e.Button == MouseButtons.Middle)
            {
                ToolTip tip = new ToolTip();
                tip.Show(e.Location.ToString(), this, this.PointToClient(((Diagram)sender).PointToScreen(e.Location)), 2000);
            }
		}
        #endregion

        #region Diagram Actions and other utilities

        /// <summary>
        /// Erases and IO depending of its type
        /// </summary>
        /// <param name="ioShape">The ShapeIO to be erased</param>
        private void deleteIOShape(IOShape ioShape)
        {
            // Removing a room's input or output touches two diagrams: the room diagram, which
            // holds the IOShape, and the configuration diagram, where the room appears as a
            // RoomShape with one point per port.
            string ioID = ioShape.ID;
            ClientConfig config = (ClientConfig)_diagramsList[_configDiagramKey];
            Diagram diagramConfig = config.Diagram;
            string roomName = _currentClientRoom.Room.header.name;
            // deletedPorts stays 0 until the loop reaches the RoomShape whose name matches
            // roomName; link point indices above it are shifted down by one.
            int deletedPorts = 0;

            if (ioShape.Type == EngineNode.In)
            {
                //Input
                //Change list
                Input[] currentInputs = _currentClientRoom.Room.inputs;
                Input[] changeInputList;
                // The new array is one shorter than the old one, so the copy loop below assumes
                // exactly one entry has ioID; an empty array gives an empty copy.
                if (_currentClientRoom.Room.inputs.Length > 0)
                {
                    changeInputList = new Input[_currentClientRoom.Room.inputs.Length - 1];
                }
                else
                {
                    changeInputList = new Input[0];
                }
                int count = 0;
                // Entries whose id differs from ioID are packed in order, so for ids a, b, c with
                // b deleted the result is a, c.
                for (int i = 0; i < currentInputs.Length; i++)
                {
                    if (!ioID.Equals(currentInputs[i].id))
                    {
                        changeInputList[count] = currentInputs[i];
                        count++;
                    }
                }
                _currentClientRoom.Room.inputs = changeInputList;
                currentInputs = null;
                //Delete links

                foreach (AElement element in diagramConfig.Elements)
                {
                    if (element is RoomShape)
                    {
                        RoomShape roomShape = (RoomShape)element;
                        string name = roomShape.Name;
                        if (name.Equals(roomName))
                        {
                            roomShape.RemoveInputPoint();
                            deletedPorts = roomShape.RemoveModulePort(ioID);
                        }
                    }
                    else if (element is Link)
                    {
                        Link linkElement = (Link)element;
                        // A configuration link whose destination port is the deleted input is
                        // removed outright; other links that touch the room only have their point
                        // indices adjusted.
                        if (ioID == ((ModulePort)linkElement.DestinationTag).Id)
                        {
                            //In room, only output can be connected or in projector module (enter in a module is not modeled).
                            ClientRoom actualClientRoom = _currentClientRoom;
                            // deleteLink picks the configuration layout when _currentClientRoom is
                            // null, so the room is cleared for the call and restored afterwards.
                            _currentClientRoom = null;
                            deleteLink(linkElement);
                            _currentClientRoom = actualClientRoom;
                        }
                        else if (roomName == ((RoomShape)linkElement.Origin).Name)
                        {
                            // A link back into this room has both ends here. Each index set
                            // reroutes the link, so the end on the higher point moves first, while
                            // the other end's old point is still on the room.
                            bool backIn = roomName == ((RoomShape)linkElement.Destination).Name && linkElement.DestinationPointIndex > deletedPorts;
                            // Worked case with deletedPorts 2: origin 3 and destination 5 give
                            // destination 4 first, then origin 2; origin 5 and destination 3 give
                            // origin 4 first, then destination 2.
                            if (backIn && linkElement.DestinationPointIndex > linkElement.OriginPointIndex)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                                backIn = false;
                            }
                            if (linkElement.OriginPointIndex > deletedPorts)
                            {
                                linkElement.OriginPointIndex = linkElement.OriginPointIndex - 1;
                            }
                            if (backIn)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                            }
                        }
                        else if (roomName == ((RoomShape)linkElement.Destination).Name)
                        {
                            // Links that only enter the room move their destination point down
                            // when it lies above the removed one, for example 4 to 3 when
                            // deletedPorts is 2.
                            if (linkElement.DestinationPointIndex > deletedPorts)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                            }
                        }
                    }
                }
            }
            else if (ioShape.Type == EngineNode.Out)
            {
                //Output
                Output[] currentOutputs = _currentClientRoom.Room.outputs;
                Output[] changeOutputList;
                if (_currentClientRoom.Room.outputs.Length > 0)
                {
                    changeOutputList = new Output[_currentClientRoom.Room.outputs.Length - 1];
                }
                else
                {
                    changeOutputList = new Output[0];
                }
                int count = 0;
                for (int i = 0; i < currentOutputs.Length; i++)
                {
                    if (!ioID.Equals(currentOutputs[i].id))
                    {
                        changeOutputList[count] = currentOutputs[i];
                        count++;
                    }
                }
                _currentClientRoom.Room.outputs = changeOutputList;
                currentOutputs = null;
                //Delete links

                foreach (AElement element in diagramConfig.Elements)
                {
                    if (element is RoomShape)
                    {
                        RoomShape roomShape = (RoomShape)element;
                        string name = roomShape.Name;
                        if (name.Equals(roomName))
                        {
                            roomShape.RemoveOutputPoint();
                            deletedPorts = roomShape.RemoveModulePort(ioID);
                        }
                    }
                    else if (element is Link)
                    {
                        Link linkElement = (Link)element;
                        // For an output, the configuration links to remove are those that start at
                        // the deleted port, mirroring the input case, which looks at link
                        // destinations.
                        if (ioID == ((ModulePort)linkElement.OriginTag).Id)
                        {
                            //Outside room, only projector output can receive input (enter a module is not modeled).
                            ClientRoom actualClientRoom = _currentClientRoom;
                            _currentClientRoom = null;
                            deleteLink(linkElement);
                            _currentClientRoom = actualClientRoom;
                        }
                        else if (roomName == ((RoomShape)linkElement.Origin).Name)
                        {
                            // As for inputs, the end of a link back into this room on the higher
                            // point moves first.
                            bool backIn = roomName == ((RoomShape)linkElement.Destination).Name && linkElement.DestinationPointIndex > deletedPorts;
                            if (backIn && linkElement.DestinationPointIndex > linkElement.OriginPointIndex)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                                backIn = false;
                            }
                            if (linkElement.OriginPointIndex > deletedPorts)
                            {
                                linkElement.OriginPointIndex = linkElement.OriginPointIndex - 1;
                            }
                            if (backIn)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                            }
                        }
                        else if (roomName == ((RoomShape)linkElement.Destination).Name)
                        {
                            if (linkElement.DestinationPointIndex > deletedPorts)
                            {
                                linkElement.DestinationPointIndex = linkElement.DestinationPointIndex - 1;
                            }
                        }
                    }
                }
            }
            else
            {
                // Only In and Out are handled; any other node type stops here before the room
                // diagram or its layout is touched.
                throw new Exception(Messages.ErrorIOShape);
            }

            // This runs with the room still current, so links in the room's own layout that use
            // the IO id are removed from the layout and from the room diagram.
            checkExistingLinks(ioID);

            //Common operations
            bool deleted = _currentClientRoom.Diagram.RemoveElement(ioShape);
            if (!deleted)
            {
                throw new Exception(Messages.DeleteElementError);
            }
            // _modified records unsaved changes once the element is gone from the diagram.
            _modified = true;
        }

        /// <summary>
        /// Erases the configuration links that start at the given port
        /// </summary>
        private void checkConfigLinks(string ioID)
        {
            // Each configuration link whose origin port id equals ioID is deleted.
            // _currentClientRoom is cleared around the call so that deleteLink edits the
            // configuration layout and diagram.
            ClientConfig config = (ClientConfig)_diagramsList[_configDiagramKey];
            Diagram diagramConfig = config.Diagram;
            foreach (AElement element in diagramConfig.Elements)
            {
                if (element is Link)
                {
                    Link linkElement = (Link)element;
                    if (ioID == ((ModulePort)linkElement.OriginTag).Id)
                    {
                        ClientRoom actualClientRoom = _currentClientRoom;
                        _currentClientRoom = null;
                        deleteLink(linkElement);
                        _currentClientRoom = actualClientRoom;
                    }
                }
            }
        }

        /// <summary>
        /// Erases a ModuleShape from the diagram
        /// </summary>
        /// <param name="module">The module</param>
        private void deleteModule(ModuleShape module)
        {
            // The module's name is the key for its links in the layout and for its entry in
            // roomClientModules. Any failure in the steps below, including the exceptions thrown
            // inside, is rethrown as DeleteElementError.
            string moduleName = module.Name;
            try
            {
                //Delete links in layout
                checkExistingLinks(moduleName);

                //Delete module in Room
                Alias[] currentModulesInArray = _currentClientRoom.Room.modules;
                // As with IO ports, the alias array is rebuilt one shorter, keeping every alias
                // whose name differs from the module's.
                Alias[] changeArray = new Alias[currentModulesInArray.Length - 1];
                int count = 0;
                for (int i = 0; i < currentModulesInArray.Length; i++)
                {
                    if (!currentModulesInArray[i].name.Equals(moduleName))
                    {
                        changeArray[count] = currentModulesInArray[i];
                        count++;
                    }
                }
                _currentClientRoom.Room.modules = changeArray;
                _currentClientRoom.roomClientModules.Remove(moduleName);
                //Common operation
                
                bool deleted = _currentClientRoom.Diagram.RemoveElement(module);
                if (!deleted)
                {
                    throw new Exception(Messages.DeleteElementError);
                }

                currentModulesInArray = null;

                string moduleID = module.ClientModule.Module.header.id;
                //Header item to avoid change modules in the first group
                int headerItem = 2;
                //Position to insert
                int addCount = 0;
                //Aumentar el item que faltó en la paleta
                if (_availableLVShapes[module.ClientModule.Module.header.id] == 0)
                {
                    //Control addCount
                    foreach (var lvShape in _availableLVShapes)
                    {
                        if (lvShape.Value > 0)
                        {
                            //Previous module position found
                            if (_listViewShapes[lvShape.Key]._order >= _listViewShapes[moduleID]._order)
                            {
                                break;
                            }
                            addCount++;
                        }
                    }

                    //Insert the ListViewShape in his position
                    _roomPalette.Items.Insert(headerItem + addCount, _listViewShapes[moduleID]);
                    _roomPalette.Items[headerItem + addCount].Group = _roomPalette.Groups[CommonFunctions.ModuleGroupId(moduleID)];
                    // After the insert, the item is moved into its module group and that group is
                    // re-sorted so the group shows it in place.
                    SortGroupItemsByIndex(_roomPalette.Groups[CommonFunctions.ModuleGroupId(moduleID)]);
                }

                //Update the number of available ListViewShapes
                _availableLVShapes[module.ClientModule.Module.header.id]++;

                //Insert the others ListViewShapes in "no available group"
                if (_moduleGroupDictionary.ContainsKey(moduleID))
                {
                    int moduleGroupValue = _moduleGroupDictionary[moduleID];
                    foreach (KeyValuePair<string, int> moduleGroupDic in _moduleGroupDictionary)
                    {
                        if (moduleGroupDic.Value == moduleGroupValue && moduleGroupDic.Key != moduleID)
                        {
                            if (_availableLVShapes[moduleGroupDic.Key] == 0)
                            {
                                _availableLVShapes[moduleGroupDic.Key]++;

                                // A sibling ordered after the deleted module is placed one slot
                                // further on; addCount keeps growing, so each later sibling lands
                                // after the ones already inserted.
                                if (_listViewShapes[moduleID]._order < _listViewShapes[moduleGroupDic.Key]._order)
                                {
                                    addCount++;
                                }

                                //Insert the ListViewShape in his position
                                _roomPalette.Items.Insert(headerItem + addCount, _listViewShapes[moduleGroupDic.Key]);
                                _roomPalette.Items[headerItem + addCount].Group = _roomPalette.Groups[CommonFunctions.ModuleGroupId(moduleGroupDic.Key)];
                                SortGroupItemsByIndex(_roomPalette.Groups[CommonFunctions.ModuleGroupId(moduleGroupDic.Key)]);
                            }
                        }
                    }
                }

                _modified = true;
            }
            catch
            {
                throw new Exception(Messages.DeleteElementError);
            }
        }

        /// <summary>
        /// Creates a new connection in the layout of room
        /// or cconfiguration
        /// </summary>
        /// <param name="e">The element to be created</param>
        private void createConnection(ElementEventArgs e)
        {
            // Nothing is recorded while _dupAction is set; otherwise the new diagram link is
            // mirrored as a Structure.Link in the active layout.
            if (!_dupAction)
            {
                Structure.Link newLink = new Structure.Link();

                string originPortId = ((ModulePort)((Link)e.Element).OriginTag).Id;
                string destinationPortId = ((ModulePort)((Link)e.Element).DestinationTag).Id;

                // The shape at the centre of the link's origin is looked up to get the
                // ClientShape; for an origin at (100, 40) sized 60 by 20, the point is (130, 50).
                Point origin = ((Link)e.Element).Origin.Location;
                origin.X += ((Link)e.Element).Origin.Size.Width / 2;
                origin.Y += ((Link)e.Element).Origin.Size.Height / 2;
                ClientShape clientsource = (ClientShape)_activeDiagram.GetElementAt(origin);

                // IO shapes are referenced by the bare port id, and other shapes by name and port,
                // so a module named cam1 with port out gives cam1.out. checkExistingLinks and
                // deleteLink split on this dot.
                if (clientsource is IOShape)
                {
                    newLink.source = originPortId;
                }
                else
                {
                    newLink.source = clientsource.Name + "." + originPortId;
                }

                Point destination = ((Link)e.Element).Destination.Location;
                destination.X += ((Link)e.Element).Destination.Size.Width / 2;
                destination.Y += ((Link)e.Element).Destination.Size.Height / 2;
                ClientShape clienttarget = (ClientShape)_activeDiagram.GetElementAt(destination);

                if (clienttarget is IOShape)
                {
                    newLink.target = destinationPortId;
                }
                else
                {
                    newLink.target = clienttarget.Name + "." + destinationPortId;
                }

                // The layout is grown by copying into an array one longer: a null layout gives a
                // one-element array with the link at 0, and a layout of 3 gives 4 with the link at
                // index 3.
                if (_currentClientRoom != null)
                {
                    int index = 0;
                    Structure.Link[] currentLinkArray;
                    if (_currentClientRoom.Room.layout == null)
                    {
                        currentLinkArray = new Structure.Link[index + 1];
                    }
                    else
                    {
                        index = _currentClientRoom.Room.layout.Length;
                        currentLinkArray = new Structure.Link[index + 1];
                        Array.Copy(_currentClientRoom.Room.layout, currentLinkArray, index);
                    }
                    _currentClientRoom.Room.layout = currentLinkArray;
                    _currentClientRoom.Room.layout[index] = newLink;
                }
                else
                {
                    int index = 0;
                    Structure.Link[] currentLinkArray;
                    if (_currentClientConfig.Config.layout == null)
                    {
                        currentLinkArray = new Structure.Link[index + 1];
                    }
                    else
                    {
                        index = _currentClientConfig.Config.layout.Length;
                        currentLinkArray = new Structure.Link[index + 1];
                        Array.Copy(_currentClientConfig.Config.layout, currentLinkArray, index);
                    }
                    _currentClientConfig.Config.layout = currentLinkArray;
                    _currentClientConfig.Config.layout[index] = newLink;
                }
                Link llink = (Link)e.Element;
                // Only once the layout holds the link is it coloured by its origin port's type.
                changeColorByType(llink);
                _modified = true;
            }
        }

        /// <summary>
        /// This method checks all current links in the current 
        /// layout and deletes those associated with module.
        /// </summary>
        /// <param name="moduleName">The name of module</param>
        private void checkExistingLinks(string moduleName)
        {
            // The layout and diagram come from the room when one is current, otherwise from the
            // configuration; both are looked up by the tab text of their dock content.
            Structure.Link[] allLinksInRoom;
            Diagram activeDiagram = null;
            if (_currentClientRoom != null)
            {
                allLinksInRoom = _currentClientRoom.Room.layout;
                activeDiagram = ((ClientRoom)_diagramsList[_currentClientRoom.DockContent.Text]).Diagram;
            }
            else
            {
                allLinksInRoom = _currentClientConfig.Config.layout;
                activeDiagram = ((ClientConfig)_diagramsList[_currentClientConfig.dockContent.Text]).Diagram;
            }
            // With no layout there are no links to check, and the layout is left null.
            if (allLinksInRoom == null)
            {
                return;
            }
            Structure.Link[] changeLayoutLinks = new Structure.Link[allLinksInRoom.Length];
            int keptLinks = 0;
            for (int k = 0; k < allLinksInRoom.Length; k++)
            {
                // Only the part before the first dot is compared, so cam1.out matches the module
                // cam1, and a bare IO id matches when moduleName is that id.
                string[] sourceTarget = allLinksInRoom[k].source.Split('.');
                string source = sourceTarget[0];
                sourceTarget = allLinksInRoom[k].target.Split('.');
                string target = sourceTarget[0];
                if (!moduleName.Equals(source) && !moduleName.Equals(target))
                {
                    changeLayoutLinks[keptLinks] = allLinksInRoom[k];
                    keptLinks++;
                }
                else
                {
                    // Each removed layout entry needs its line in the diagram: the first Link
                    // whose origin and destination names equal the entry's two parts. The name
                    // comes from Name for modules and rooms, and from ID for IO shapes.
                    List<AElement> diagramList = activeDiagram.Elements;
                    diagramList = activeDiagram.Elements;
                    bool found = false;
                    int c = 0;
                    Link diagramElement = null;
                    while (!found && c < diagramList.Count)
                    {
                        if ((diagramList[c]) is Link)
                        {
                            diagramElement = (Link)diagramList[c];
                            String origin = "";
                            String target2 = "";
                            if (diagramElement.Origin is ModuleShape)
                            {
                                origin = ((ModuleShape)diagramElement.Origin).Name;
                            }
                            else if (diagramElement.Origin is IOShape)
                            {
                                origin = ((IOShape)diagramElement.Origin).ID;
                            }
                            else if (diagramElement.Origin is RoomShape)
                            {
                                origin = ((RoomShape)diagramElement.Origin).Name;
                            }
                            if (diagramElement.Destination is ModuleShape)
                            {
                                target2 = ((ModuleShape)diagramElement.Destination).Name;
                            }
                            else if (diagramElement.Destination is IOShape)
                            {
                                target2 = ((IOShape)diagramElement.Destination).ID;
                            }
                            else if (diagramElement.Destination is RoomShape)
                            {
                                target2 = ((RoomShape)diagramElement.Destination).Name;
                            }
                            if (origin == source && target == target2)
                            {
                                found = true;
                            }
                        }
                        c++;
                    }
                    // A layout entry without a matching diagram line stops the whole method with
                    // ModuleNotFound before the layout is replaced.
                    if (!found)
                    {
                        throw new Exception(Messages.ModuleNotFound);
                    }
                    deleteLink(diagramElement);
                }
            }
            // The kept links are copied into an array of exactly keptLinks entries. This final
            // assignment replaces whatever deleteLink wrote to the layout with the links kept from
            // the snapshot taken at the start.
            Structure.Link[] link = new Structure.Link[keptLinks];
            for (int i = 0; i < keptLinks; i++)
            {
                link[i] = changeLayoutLinks[i];
            }

            if (_currentClientRoom != null)
            {
                _currentClientRoom.Room.layout = link;
            }
            else
            {
                _currentClientConfig.Config.layout = link;
            }
        }

        /// <summary>
        /// Erases a line
        /// </summary>
        /// <param name="element">The element to be erased</param>
        private void deleteLink(Link element)
        {
            try
            {
                // The link's two ends give the shape names and port ids that identify its layout
                // entry.
                ClientShape auroraOrigin = (ClientShape)element.Origin;
                string shapeName = auroraOrigin.Name;
                string originTag = ((ModulePort)element.OriginTag).Id;

                ClientShape auroraDestination = (ClientShape)element.Destination;
                string shapeName2 = auroraDestination.Name;
                string destinationTag = ((LorbeDex.Shapes.ModulePort)element.DestinationTag).Id;

                Structure.Link[] linksList;

                // As elsewhere, a null _currentClientRoom means the configuration layout and
                // diagram are edited.
                if (_currentClientRoom != null)
                {
                    linksList = _currentClientRoom.Room.layout;
                }
                else
                {
                    linksList = _currentClientConfig.Config.layout;
                }

                Structure.Link[] changeList = new Structure.Link[linksList.Length - 1];
                int count = 0;
                string[] sourceTarget;
                string sourceModule;
                string sourceType;
                string targetModule;
                string targetType;
                for (int i = 0; i < linksList.Length; i++)
                {
                    sourceTarget = linksList[i].source.Split('.');
                    sourceModule = sourceTarget[0];
                    // An entry without a dot is an IO port id; its module part is taken as the
                    // link end's shape name, so such entries match on the port id alone.
                    if (sourceTarget.Length > 1)
                    {
                        sourceType = sourceTarget[1];
                    }
                    else
                    {
                        sourceType = sourceModule;
                        sourceModule = shapeName;
                    }
                    sourceTarget = linksList[i].target.Split('.');
                    targetModule = sourceTarget[0];
                    if (sourceTarget.Length > 1)
                    {
                        targetType = sourceTarget[1];
                    }
                    else
                    {
                        targetType = targetModule;
                        targetModule = shapeName2;
                    }
                    // An entry is dropped only when module and port match at both ends; for
                    // cam1.out to dsp.in, the link must run from cam1 port out to dsp port in.
                    if (!(shapeName2.Equals(targetModule) && destinationTag.Equals(targetType) && shapeName.Equals(sourceModule) && originTag.Equals(sourceType)))
                    {
                        // The count check keeps the kept entries within the array, which is one
                        // shorter than the old layout.
                        if (count < changeList.Length)
                        {
                            changeList[count] = linksList[i];
                            count++;
                        }
                    }
                }
                bool de = false;
                if (_currentClientRoom != null)
                {
                    _currentClientRoom.Room.layout = changeList;
                    // The line is removed from the room diagram looked up by the room's tab text,
                    // or from the configuration diagram, matching the layout that was edited.
                    de = ((ClientRoom)_diagramsList[_currentClientRoom.DockContent.Text]).Diagram.RemoveElement(element);
                }
                else
                {
                    _currentClientConfig.Config.layout = changeList;
                    de = _currentClientConfig.Diagram.RemoveElement(element);
                }

                if (!de)
                {
                    throw new Exception("Couldn't delete element");
                }
                linksList = null;

                ((ModulePort)element.OriginTag).IsConnected = false;
                ((ModulePort)element.DestinationTag).IsConnected = false;

                _modified = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prints the active diagram; when no valid printer exists, the same PrintDocument is
        /// rendered to PNG files instead.
        /// </summary>
        private void PrintCurrentDiagram()
        {
            try
            {
                _activeDiagram.Print();
            }
            catch (InvalidPrinterException)
            {
                printToFile(_activeDiagram.PrintDocument);
            }
        }

        /// <summary>
        /// Prints the document's pages to PNG files where the system has no printer (there the print dialog and
        /// the preview both throw): a landscape page each, the first in the chosen file, the next ones beside it
        /// numbered from 2.
        /// </summary>
        private static void printToFile(PrintDocument document)
        {
            // If the save dialog is cancelled, nothing is rendered and no print events are raised.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "PNG (*.png)|*.png";
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // Each page is 1169 by 827 pixels, wider than tall, with the margin box inset 100
            // pixels on every side (100 + 969 + 100 = 1169, 100 + 627 + 100 = 827).
            Rectangle page = new Rectangle(0, 0, 1169, 827), margins = new Rectangle(100, 100, 969, 627);
            // BeginPrint, then each PrintPage, then EndPrint are raised in the order a real print
            // job uses, so the document's handlers can set up and reset their page state.
            raisePrintEvent(document, "OnBeginPrint", new PrintEventArgs());
            bool more = true;
            // A page is rendered before HasMorePages is read, so at least one file is written, and
            // the loop ends after the page whose handler leaves HasMorePages false.
            for (int n = 1; more; n++)
            {
                using (Bitmap bitmap = new Bitmap(page.Width, page.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    // The page settings argument is null, so page handlers get only the graphics,
                    // the margin box and the page box.
                    PrintPageEventArgs args = new PrintPageEventArgs(g, margins, page, null);
                    raisePrintEvent(document, "OnPrintPage", args);
                    more = args.HasMorePages;
                    // Page 1 goes to the chosen file, and later pages drop its extension and add
                    // -n.png: for plan.png, the files are plan.png, plan-2.png and plan-3.png.
                    bitmap.Save(n == 1 ? dialog.FileName : System.IO.Path.ChangeExtension(dialog.FileName, null) + "-" + n + ".png", System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            raisePrintEvent(document, "OnEndPrint", new PrintEventArgs());
        }

        private static void raisePrintEvent(PrintDocument document, string method, EventArgs args)
        {
            // The named method is found among PrintDocument's non-public instance methods. Invoke
            // dispatches virtually, so a subclass's override of that method runs, and it raises
            // the matching event.
            typeof(PrintDocument).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(document, new object[] { args });
        }

        private void PrintAllDiagrams()
        {
            // One slot per entry in _diagramsList, filled in enumeration order; an entry that is
            // neither a configuration nor a room leaves its slot null.
            PrintDocument[] printDocuments = new PrintDocument[_diagramsList.Count];
            int count = 0;
            foreach (KeyValuePair<string, AObjectStructure> diagObj in _diagramsList)
            {
                if (diagObj.Value is ClientConfig)
                {
                    printDocuments[count] = ((ClientConfig)diagObj.Value).Diagram.PrintDocument;
                }
                if (diagObj.Value is ClientRoom)
                {
                    printDocuments[count] = ((ClientRoom)diagObj.Value).Diagram.PrintDocument;
                }
                count++;
            }
            // All the diagrams' print documents go into one MultiPrintDocument, so a single dialog
            // and print job covers every diagram.
            MultiPrintDocument allPrints = new MultiPrintDocument(printDocuments);
            PrintDialog printAllConfigurationsDialog = new PrintDialog
            {
                Document = allPrints,
            };

            try
            {
                if (printAllConfigurationsDialog.ShowDialog() == DialogResult.OK)
                {
                    allPrints.Print();
                }
            }
            catch (InvalidPrinterException)
            {
                // When the dialog or the printing fails for lack of a printer, the combined
                // document is rendered to PNG files instead.
                printToFile(allPrints);
            }
        }

        /// <summary>
        /// Changes the color of the link depending its connection type
        /// </summary>
        /// <param name="auroraLink">The link shape</param>
        void changeColorByType(Link auroraLink)
        {
            // The colour comes from the origin port's type alone, compared case-sensitively; any
            // other type leaves the link's colour as it was.
            ModulePort originModulePort = (ModulePort)auroraLink.OriginTag;
            if (originModulePort.Type.Equals("video"))
            {
                auroraLink.Color = Color.DarkCyan;
            }
            else if (originModulePort.Type.Equals("audio"))
            {
                auroraLink.Color = Color.DarkRed;
            }
            else if (originModulePort.Type.Equals("hdmi"))
            {
                auroraLink.Color = Color.Blue;
            }
            else if (originModulePort.Type.Equals("analogVideo"))
            {
                auroraLink.Color = Color.Orange;
            }
            else if (originModulePort.Type.Equals("analogAudio"))
            {
                auroraLink.Color = Color.Tomato;
            }
        }
        
        #endregion
    }
}
