using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.Integration;

using WeifenLuo.WinFormsUI.Docking;
using Aurora.Diagramming.Elements;
using LorbeDex.Services;
using LorbeDex.UI;
using LorbeDex.UI.Configs___Users;
using LorbeDex.Shapes;
using LorbeDex.Properties;
using LorbeDex.Structure;
using LabMUStudio_Common.Utils;
using log4net;
using Link = LorbeDex.Structure.Link;
using Module = LorbeDex.Structure.Module;


namespace LorbeDex {
	public partial class MainForm : Form {

		public static Color BACK_COLOR = Color.FromArgb(118, 118, 118);


		#region Importing in Configuration Classes/Methods
		/// <summary>
		/// Builds a copy of the room behind roomShape2Dup and returns each copied module and I/O
		/// name with its position and size on the source diagram, so the caller can place the
		/// blocks in the same spots.
		/// </summary>
		private Dictionary<String, DiagramInfo> populateNewRoom(Room newRoom, RoomShape roomShape2Dup) {

			//////Populate the newRoom with all the Room information of the roomShape2Dup
			Room room2Dup = roomShape2Dup.ClientRoom.Room;
			int i = 0, j = 0;
			//copies availabled shapes.
			Dictionary<String, DiagramInfo> availableRoomShapes = new Dictionary<String, DiagramInfo>();

			//clone the availableLVShapes -> This will avoid shapes dups
			Dictionary<String, int> availableLVShapesClone = new Dictionary<String, int>();
			Dictionary<String, String> ioEquivalences = new Dictionary<String, String>();
			foreach (KeyValuePair<string, int> pair in _availableLVShapes) {
				availableLVShapesClone.Add(pair.Key, pair.Value);
			}

			#region Modules
			if (roomShape2Dup.ClientRoom.Room.modules != null) {
				i = 0;
				//soma quantos sao os módulos realmente adicionados.
				int countAdded = 0;
				foreach (Alias module in room2Dup.modules) {
					// The indexer throws KeyNotFoundException if a module id has no palette entry.
					// Example: the palette allows 2 of "M1" and the room holds 3, so countAdded is
					// 2.
					if (availableLVShapesClone[module.id] > 0) {
						//discount use.
						availableLVShapesClone[module.id]--;
						countAdded++;
					}
				}
				//determina a quantidade de módulos que realmente serão importados, 
				//para evitar que blocos ou linhas do layout de outras salas furem o limitador da paleta.
				newRoom.modules = new Alias[countAdded];
				i = 0;
				j = 0;
				foreach (Alias module in room2Dup.modules) {
					//Verifica se o módulo se encontra na paleta, validando não ultrapassar a quantidade limite inserida=====================
					if (_availableLVShapes[module.id] + availableLVShapesClone[module.id] > 0) {
						//discount use.
						availableLVShapesClone[module.id]--;

						Alias m = new Alias();
						m.id = module.id;
						m.name = module.name;
						m.accessList = new Access[0];
						newRoom.modules[i] = m;
						int moduleShapeIdx = 0;
						// Takes the first ModuleShape whose Name equals the module name. A module
						// with no matching shape still gets its slot but no DiagramInfo entry.
						for (bool found = false; !found && moduleShapeIdx < roomShape2Dup.ClientRoom.Diagram.Elements.Count; moduleShapeIdx++) {
							ModuleShape moduleShape = roomShape2Dup.ClientRoom.Diagram.Elements[moduleShapeIdx] as ModuleShape;
							if (moduleShape != null && moduleShape.Name.Equals(module.name)) {
								//Atualiza a lista de configurações do initManager

								//append the module on the database (imported before). 
								//The import configuration should call for global module insertion.
								/*PASSING IT AS MODULE BECAUSE IT IS NOT INSERTED in the DATABASE. 
								 * WHY? BECAUSE WHEN WE IMPORT, WE SHOULD NOT INSERT BACK ON THE DB*/
								if (_initManager.ModuleList == null) {
									_initManager.ModuleList = new Dictionary<string, Module>();
								}
								// The import source's Module object is registered only when the id
								// is not known yet, so a module already loaded keeps its existing
								// entry.
								if (!_initManager.ModuleList.ContainsKey(module.id)) {
									_initManager.ModuleList.Add(module.id, moduleShape.ClientModule.Module);
								}

								DiagramInfo di = new DiagramInfo(moduleShape.X, moduleShape.Y, moduleShape.Height, moduleShape.Width);
								// Dictionary.Add throws ArgumentException if the name is already a
								// key. That happens when two copied elements share a name, for
								// example a module and an input.
								availableRoomShapes.Add(module.name, di);
								found = true;
							}
						}
						i++;//Utilizado para controlar a posição que o módulo será inserido na coleção de módulos do roomShape correspondentes ao do ID de entrada deste loop foreach.
					} else if (!_unloadedModules.Contains(module.name)) {
						_unloadedModules.Add(module.name);
					}
					j++;//Utilizado para controlar o loop do foreach em todos os módulos da sala de entrada, que vai desde não inseridos até os que foram inseridos.
				}
			}
			#endregion

			#region Input
			if (roomShape2Dup.ClientRoom.Room.inputs != null) {
				i = roomShape2Dup.ClientRoom.Room.inputs.Length;
				newRoom.inputs = new Input[i];
				j = 0;
				i = 0;
				foreach (Input input in room2Dup.inputs) {
					Input inp = new Input();
					//Gerei novo ID para a entrada.
					inp.id = CommonFunctions.GenerateId();;
					ioEquivalences.Add(input.id, inp.id);
					inp.name = input.name;
					inp.pos = input.pos;
					inp.type = input.type;
					newRoom.inputs[i] = inp;
					int ioIdx = 0;
					for (bool found = false; !found && ioIdx < roomShape2Dup.ClientRoom.Diagram.Elements.Count; ioIdx++) {
						IOShape io = roomShape2Dup.ClientRoom.Diagram.Elements[ioIdx] as IOShape;
						if (io != null && io.Name.Equals(input.name)) {
							DiagramInfo di = new DiagramInfo(io.X, io.Y, io.Height, io.Width);
							// An input with no IOShape of the same name is still copied but gets
							// no layout entry.
							availableRoomShapes.Add(input.name, di);
							found = true;
						}
					}
					i++;//Utilizado para controlar a posição que a entrada será inserida na coleção de entradas do roomShape correspondentes ao do ID de entrada deste loop foreach.
					j++;//Utilizado para controlar o loop do foreach em todos as entradas da sala de entrada, que vai desde não inseridos até os que foram inseridos.
				}
			}
			#endregion


			#region Output
			if (roomShape2Dup.ClientRoom.Room.outputs != null) {
				i = roomShape2Dup.ClientRoom.Room.outputs.Length;
				newRoom.outputs = new Output[i];
				i = 0;
				j = 0;
				foreach (Output output in room2Dup.outputs) {
					Output outp = new Output();
					//Gerei novo ID para a saida.
					outp.id = CommonFunctions.GenerateId();
					ioEquivalences.Add(output.id, outp.id);
					outp.name = output.name;
					outp.pos = output.pos;
					outp.type = output.type;
					newRoom.outputs[i] = outp;
					int ioIdx = 0;
					for (bool found = false; !found && ioIdx < roomShape2Dup.ClientRoom.Diagram.Elements.Count; ioIdx++) {
						IOShape io = roomShape2Dup.ClientRoom.Diagram.Elements[ioIdx] as IOShape;
						if (io != null && io.Name.Equals(output.name)) {
							DiagramInfo di = new DiagramInfo(io.X, io.Y, io.Height, io.Width);
							availableRoomShapes.Add(output.name, di);
							found = true;
						}
					}
					i++;//Utilizado para controlar a posição que a saida será inserida na coleção de saidas do roomShape correspondentes ao do ID de saida deste loop foreach.
					j++;//Utilizado para controlar o loop do foreach em todos as saidas da sala de entrada, que vai desde não inseridos até os que foram inseridos.
				}
			}
			#endregion


			#region Layout
			if (roomShape2Dup.ClientRoom.Room.layout != null) {
				//soma quantos sao os módulos realmente adicionados.
				int countAdded = 0;
				foreach (Link layout in room2Dup.layout) {
					// A link is kept only if both of its ends pass the check. The same test runs
					// again in the copy pass, so the counts match the array slots.
					if (checklayoutModuleAdded(newRoom, layout.source, ioEquivalences)
					    && checklayoutModuleAdded(newRoom, layout.target, ioEquivalences)) {
						countAdded++;
					}
				}
				//determina a quantidade de layout que realmente serão importados, 
				//para evitar que blocos ou linhas do layout de outras salas furem o limitador da paleta.
				newRoom.layout = new Link[countAdded];
				i = 0;
				j = 0;

				foreach (Link layout in room2Dup.layout) {
					if (checklayoutModuleAdded(newRoom, layout.source, ioEquivalences)
					    && checklayoutModuleAdded(newRoom, layout.target, ioEquivalences)) {

						Link l = new Link();
						// Ends that are known I/O ids are swapped for the new ids. Socket ends
						// such as "ModA.p1" keep their text, because module names are not renamed.
						l.source = ioEquivalences.ContainsKey(layout.source) ?
							ioEquivalences[layout.source] : layout.source;
						l.target = ioEquivalences.ContainsKey(layout.target) ?
							ioEquivalences[layout.target] : layout.target;
						newRoom.layout[i] = l;
						i++;// layout[i]
					}
					j++;//room2Dup.layout[j]
				}
			}
			return availableRoomShapes;
			#endregion
		}


		/// <summary>
		/// Says whether a link end is still valid in newRoom. An end containing a dot is treated as
		/// "module.port": it is valid when a module named before the first dot was copied. Any
		/// other end is valid when it is an old I/O id found in ioEquivalences, and newRoom holds
		/// at least one I/O whose new id is in that map.
		/// </summary>
		private bool checklayoutModuleAdded(Room newRoom, String layout, Dictionary<String, String> ioEquivalences) {
			if (layout.Contains(".")) {//socket
				String[] layoutSplitted = layout.Split('.');
				String moduleName = layoutSplitted[0];
				if (newRoom.modules != null) {
					foreach (Alias module in newRoom.modules) {
						// Null slots are skipped because an array slot may not have been filled.
						if (module != null && module.name.Equals(moduleName)) {
							return true;
						}
					}
				}
			} else {//Ligações entre modulos
				if (newRoom.inputs != null) {
					foreach (Input input in newRoom.inputs) {
						if (input != null && ioEquivalences.ContainsValue(input.id) && ioEquivalences.ContainsKey(layout)) {
							return true;
						}
					}
				}
				if (newRoom.outputs != null) {
					foreach (Output output in newRoom.outputs) {
						if (output != null && ioEquivalences.ContainsValue(output.id) && ioEquivalences.ContainsKey(layout)) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Metodo de importar uma sala a partir de outra de qualquer configuração
		/// </summary>
		private void importRoom(int mouseX, int mouseY) {

			try {
				// The list is cleared first so the warning lists only modules skipped by this
				// import.
				_unloadedModules.Clear();
				RoomManagement roomManagement = new RoomManagement(_user.UserType, _server, this);
				roomManagement.ShowDialog();
				if (roomManagement.DialogResult == DialogResult.OK) {
					String configId = ConfigID;
					String importConfigId = roomManagement.ConfigId;
					String importRoomId = roomManagement.RoomId;
					// The room XML is fetched from the chosen configuration. An empty reply ends
					// the import with nothing changed.
					String roomStringXml = _server.LabMUStudioService.getConfiguration(_server.SessionID, ConfigurationFileType.ROOM, importConfigId, importRoomId);
					if (!roomStringXml.Equals("")) {
						byte[] configBytes = Encoding.UTF8.GetBytes(roomStringXml);
						Stream stream = new MemoryStream(configBytes);
						Room room = Room.getXML(stream);

						// The imported configuration is loaded and made current while the room is
						// built, so its modules and ids resolve against that configuration. The
						// caller's ConfigID is restored afterwards.
						InitManager.initialize(importConfigId, true);
						ConfigID = importConfigId;
						InitManager.ConfigId = importConfigId;

						createImportRoom(room, importConfigId, importRoomId, mouseX, mouseY);

						// The warning is shown before ConfigID is switched back.
						printUnloadedModules();
						ConfigID = configId;
						InitManager.ConfigId = configId;
					}
				}
			} catch { }
		}

		/// <summary>
		/// Shows one warning that lists every module left out, one per line, and then clears the
		/// list.
		/// </summary>
		private void printUnloadedModules() {
			if (_unloadedModules.Count > 0) {
				String message = "";
				foreach (String module in _unloadedModules) {
					message += module + "\r\n";
				}
				message = string.Format(Messages.UnloadedModules, message);

				MessageBox.Show(message, Labels.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_unloadedModules.Clear();
			}
		}

		/// <summary>
		/// fills the information on rooms
		/// </summary>
		private void createImportRoom(Room room, String importConfigId, String importRoomId, int mouseX, int mouseY) {
			//somente para a mensagem de erro case o nome ou o id do bloco já estejam em uso.
			RoomShape roomShape = new RoomShape(_currentClientConfig.Diagram, _mainDockPanel);
			roomShape.Size = new Size(roomShape.Image.Size.Width, roomShape.Image.Size.Height);
			// Starts a drag of the new room shape from the palette. If the drop is cancelled
			// (None), nothing else happens.
			DragDropEffects dde = _configPalette.DoDragDrop(roomShape, DragDropEffects.All);
			try {
				if (dde != DragDropEffects.None) {
					//remove do pallete antigo
					roomShape.X = mouseX;
					roomShape.Y = mouseY;
					// When a room diagram is active, the shape is taken off that diagram and
					// dropped, so it is not added to the room view.
					if (_currentClientRoom != null && _currentClientRoom.Diagram.Equals(_activeDiagram)) {
						_currentClientRoom.Diagram.RemoveElement(roomShape);
						_currentClientRoom.Diagram.Refresh();
						return;
					}
					CreateConfig newConfig = new CreateConfig(ConfigurationFileType.ROOM, room.header.name, room.header.description, _showEasterEgg);
					DialogResult dr = newConfig.ShowDialog();
					if (dr == DialogResult.OK) {
						// The new name and id must clash with no existing room name, room id, or
						// the configuration's own header. Names and ids are also compared across
						// each other, so a name equal to an existing id is refused.
						if (_currentClientConfig.roomShapes.ContainsKey(newConfig.Header.name)
						           || _currentClientConfig.Rooms.ContainsKey(newConfig.Header.id)
						           || _currentClientConfig.Config.header.name.Equals(newConfig.Header.name)
						           || _currentClientConfig.Config.header.id.Equals(newConfig.Header.id)
						           || _currentClientConfig.Config.header.id.Equals(newConfig.Header.name)
						           || _currentClientConfig.Config.header.name.Equals(newConfig.Header.id)) {
							MessageBox.Show(Messages.AlreadyUsed, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							//undo actions
							_currentClientConfig.Diagram.RemoveElement(roomShape);
							_currentClientConfig.Diagram.Refresh();
							roomShape = null;
						} else {
							ClearShowedPorts();
							room.header = newConfig.Header;
							Alias auxC = new Alias();
							auxC.id = newConfig.Header.id;
							auxC.name = newConfig.Header.name;
							roomShape.Name = newConfig.Header.name;
							roomShape.ShowName = true;
							roomShape.TooltipText = "room";
							roomShape.Tooltip = new ToolTip();
							//adiciona a nova sala em config
							//Salvar no arquivo correspondente o novo layout com a sala de importação.
							int c = _currentClientConfig.Config.rooms.Length;
							Alias[] a1 = new Alias[c + 1];
							Array.Copy(_currentClientConfig.Config.rooms, a1, c);
							_currentClientConfig.Config.rooms = a1;
							_currentClientConfig.Config.rooms[c] = auxC;

							#region Cria e exibe o dock de config ProprertyGrid
							//Janela ConfiguraçãoRoom
							_roomOrConfigDockContent = new DockContent();
							_roomOrConfigDockContent.ShowHint = DockState.Document;
							_roomOrConfigDockContent.BackColor = Color.Red;
							_roomOrConfigDockContent.CloseButtonVisible = false;
							_roomOrConfigDockContent.DockAreas = DockAreas.Document;
							_roomOrConfigDockContent.AllowEndUserDocking = false;
							_roomOrConfigDockContent.Text = String.Format(Resources.DockContentTextFormat, room.header.name, room.header.type);
							#endregion
							// The room is rebuilt against the palette limits, which may leave out
							// modules and the links that touch them.
							Room populatedNewRoom = populateNewRoom(room);

							// The source configuration and room ids are passed along with the
							// rebuilt room, so the client room can refer back to where it came
							// from.
							_currentClientRoom = new ClientRoom(0x00, populatedNewRoom, this, _roomOrConfigDockContent, true, true, null, true, importConfigId, importRoomId);
							_diagramsList.Add(_roomOrConfigDockContent.Text, _currentClientRoom);
							roomShape.ClientRoom = _currentClientRoom;
							_messageStatusLabel.Text = String.Format(Messages.CreateNewConfig, Labels.Room, "\"" + populatedNewRoom.header.name + "\"");
							_roomOrConfigDockContent.Show(_mainDockPanel);

							//Utilizado a lista de módulos populada para criar a sala com os blocos adicionados previamente.
							#region Popular sala somente com os blocos de módulos
							if (populatedNewRoom.inputs != null) {
								// Each input becomes an input port on the room shape in
								// _portTypeRooms. A second port with the same id is added to the
								// PossibleOutputs of _portTypeList. From the configuration side, a
								// room input acts as a source.
								foreach (Input input in populatedNewRoom.inputs) {
									roomShape.AddNewInputPoint();
									// _portTypeRooms and _portTypeList must already hold an entry
									// for every port type used. Otherwise the indexer throws, and
									// the outer catch removes the shape.
									ModulePort mp = new ModulePort(input.id, input.type, input.name, input.pos, true, _portTypeRooms[input.type].PossibleInputs, _portTypeRooms[input.type].PossibleOutputs);
									_portTypeRooms[input.type].PossibleInputs.Add(mp);
									roomShape.AddNewModulePort(mp);
									ModulePort mpout = new ModulePort(input.id, input.type, input.name, 0, false, _portTypeList[input.type].PossibleInputs, _portTypeList[input.type].PossibleOutputs);
									_portTypeList[input.type].PossibleOutputs.Add(mpout);
								}
							}
							if (populatedNewRoom.outputs != null) {
								// Outputs mirror the inputs: a room output port, plus an entry in
								// the configuration-side PossibleInputs.
								foreach (Output output in populatedNewRoom.outputs) {
									roomShape.AddNewOutputPoint();
									ModulePort mp = new ModulePort(output.id, output.type, output.name, output.pos, false, _portTypeRooms[output.type].PossibleInputs, _portTypeRooms[output.type].PossibleOutputs);
									_portTypeRooms[output.type].PossibleOutputs.Add(mp);
									roomShape.AddNewModulePort(mp);
									ModulePort mpout = new ModulePort(output.id, output.type, output.name, 0, true, _portTypeList[output.type].PossibleInputs, _portTypeList[output.type].PossibleOutputs);
									_portTypeList[output.type].PossibleInputs.Add(mpout);
								}
							}

							// The room is registered under its header id and name only after all
							// ports exist.
							_currentClientConfig.Rooms.Add(_currentClientRoom.Room.header.id, _currentClientRoom);
							_currentClientConfig.roomShapes.Add(roomShape.Name, roomShape);
							#endregion

							// _dupAction is true only while constructLayout runs, and it is reset
							// right after.
							_dupAction = true;
							roomShape.ClientRoom.constructLayout();
							_dupAction = false;
							// Marks the configuration as changed so the import counts as an
							// unsaved edit.
							_modified = true;
						}
					} else {
						//Undo actions on palette
						//Child is disposed on .remove
						_currentClientConfig.Diagram.RemoveElement(roomShape);
						_currentClientConfig.Diagram.Refresh();
						roomShape = null;
					}
				}
			} catch (Exception) {
				// On any failure after the drop, the shape is taken off the configuration diagram.
				_currentClientConfig.Diagram.RemoveElement(roomShape);
				_currentClientConfig.Diagram.Refresh();
				roomShape = null;
			}
		}

		/// <summary>
		/// fills the information on rooms, copia o layout passado por parâmetro.
		/// </summary>
		private Room populateNewRoom(Room room2Import) {
			Room newRoom = new Room();
			// The header is shared, not copied, and the caller has already replaced it with the
			// new dialog header.
			newRoom.header = room2Import.header;

			int i = 0, j = 0;

			//clone the availableLVShapes -> This will avoid shapes dups
			Dictionary<String, int> availableLVShapesClone = new Dictionary<String, int>();
			foreach (KeyValuePair<string, int> pair in _availableLVShapes) {
				availableLVShapesClone.Add(pair.Key, pair.Value);
			}
			///////Mapear IDs antigos nos novos correspondentes.
			Dictionary<String, String> ioEquivalences = new Dictionary<String, String>();

			#region Modules
			if (room2Import.modules != null) {
				i = 0;
				//soma quantos sao os módulos realmente adicionados.
				int countAdded = 0;
				foreach (Alias module in room2Import.modules) {
					// This is a counting pass on the clone. Example: with a limit of 1 for "M2"
					// and two "M2" modules, countAdded goes up once and the array has one slot.
					if (availableLVShapesClone[module.id] > 0) {
						//discount use.
						availableLVShapesClone[module.id]--;
						countAdded++;
					}
				}
				//determina a quantidade de módulos que realmente serão importados, 
				//para evitar que blocos ou linhas do layout de outras salas furem o limitador da paleta.
				newRoom.modules = new Alias[countAdded];
				i = 0;
				j = 0;
				foreach (Alias module in room2Import.modules) {
					//Verifica se o módulo se encontra na paleta, validando não ultrapassar a quantidade limite inserida=====================
					if (_availableLVShapes[module.id] + availableLVShapesClone[module.id] > 0) {
						//discount use.
						availableLVShapesClone[module.id]--;

						Alias m = new Alias();
						m.id = module.id;
						m.name = module.name;
						m.accessList = new Access[0];
						newRoom.modules[i] = m;
						i++;//newRoom.modules[i]
					} else if (!_unloadedModules.Contains(module.name)) {
						_unloadedModules.Add(module.name);
					}
					j++;//room2Import.modules[j]
				}
			}
			#endregion

			#region Input
			if (room2Import.inputs != null) {
				i = room2Import.inputs.Length;
				newRoom.inputs = new Input[i];
				j = 0;
				i = 0;
				foreach (Input input in room2Import.inputs) {
					Input inp = new Input();
					inp.id = CommonFunctions.GenerateId();
					//armazena os IDs antigos e novos das entradas e saidas, pois como nao ha uma certeza do ID delas
					// serem diferentes dos dos modulos, deve-se diferenciá-los
					ioEquivalences.Add(input.id, inp.id);
					inp.name = input.name;
					inp.pos = input.pos;
					inp.type = input.type;
					newRoom.inputs[i] = inp;
					i++;//newRoom.inputs[i]
					j++;//room2Import.inputs[j]
				}
			}
			#endregion


			#region Output
			if (room2Import.outputs != null) {
				i = room2Import.outputs.Length;
				newRoom.outputs = new Output[i];
				i = 0;
				j = 0;
				foreach (Output output in room2Import.outputs) {
					Output outp = new Output();
					outp.id = CommonFunctions.GenerateId();
					//armazena os IDs antigos e novos das entradas e saidas, pois como nao ha uma certeza do ID delas
					// serem diferentes dos dos modulos, deve-se diferenciá-los
					ioEquivalences.Add(output.id, outp.id);
					outp.name = output.name;
					outp.pos = output.pos;
					outp.type = output.type;
					newRoom.outputs[i] = outp;
					i++;//newRoom.outputs[i]
					j++;//room2.outputs[j]
				}
			}
			#endregion


			#region Layout
			if (room2Import.layout != null) {
				//soma quantos sao os layout realmente adicionados.
				int countAdded = 0;
				// Links are filtered only after all I/O are mapped, since the check depends on
				// ioEquivalences being complete.
				foreach (Link layout in room2Import.layout) {
					if (checklayoutModuleAdded(newRoom, layout.source, ioEquivalences)
					    && checklayoutModuleAdded(newRoom, layout.target,ioEquivalences)) {
						countAdded++;
					}
				}
				//determina a quantidade de layout que realmente serão importados, 
				//para evitar que blocos ou linhas do layout de outras salas furem o limitador da paleta.
				newRoom.layout = new Link[countAdded];
				i = 0;
				j = 0;

				foreach (Link layout in room2Import.layout) {
					if (checklayoutModuleAdded(newRoom,layout.source, ioEquivalences)
					    && checklayoutModuleAdded(newRoom, layout.target, ioEquivalences)) {

						Link l = new Link();
						// Example: the link "in1" to "ModA.p1" becomes the new id of in1 to
						// "ModA.p1".
						l.source = ioEquivalences.ContainsKey(layout.source) ?
							ioEquivalences[layout.source] : layout.source;
						l.target = ioEquivalences.ContainsKey(layout.target) ?
							ioEquivalences[layout.target] : layout.target;
						newRoom.layout[i] = l;
						i++;//newRoom.layout[i]
					}
					j++;//room2.layout[j]
				}
			}
			#endregion
			return newRoom;
		}
		#endregion
	}
}
