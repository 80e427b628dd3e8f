/*
 * Builds and saves the client-side view of one configuration: a diagram of room shapes joined by
 * port links, hosted in a docking pane. The constructor runs four steps in a fixed order. It
 * fetches saved shape geometry from the server, builds a ClientRoom for each known room, makes a
 * RoomShape for each room from that geometry and the room's ports, then draws the configuration's
 * links between those shapes. Rooms are keyed by alias id, while shapes and saved geometry are
 * keyed by room header name, which is also the name SaveDiagramInformation writes back. Server
 * calls use MainForm's session, and network failures are rethrown as LabMUStudioException with
 * SERVER_ERROR.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Aurora.Diagramming;
using LorbeDex.AuroraLinking;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LabMUStudio_Common.Utils;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.Structure
{
    /// <summary>
    /// Derives from AObjectStructure, which supplies the MainForm property used throughout for
    /// server access, the room list and the port-type tables.
    /// </summary>
    public class ClientConfig : AObjectStructure, IDisposable 
    {
        #region private/protected attributes
        /// <summary>
        /// Text form of the server's selected instance at construction time, exposed as ConfigId.
        /// </summary>
        private string _configId;
        private Config _config;
        private DockContent _dockContent;
        private Diagram _diagram;
        /// <summary>
        /// ClientRoom per alias id. It holds every room of the config found in the room list, with
        /// or without permission.
        /// </summary>
        private Dictionary<string, ClientRoom> _myRooms;
        /// <summary>
        /// RoomShape per room header name. ConstructConfigLayout uses these keys to find link ends.
        /// </summary>
        private Dictionary<string, RoomShape> _myRoomShapes;
        /// <summary>
        /// Saved position and size per room header name, filled by LoadDiagramInformation before
        /// any shape is built.
        /// </summary>
        private Dictionary<string, DiagramInfo> _myDiagramInfo;
        private string _userOwner;
        #endregion

        /// <summary>
        /// Constructor for ClientConfig objects.
        /// </summary>
        /// <param name="config">The Config object serialized received.</param>
        /// <param name="owner">The MainForm object.</param>
        /// <param name="dockContent">The DockContent created.</param>
        /// <param name="userOwner">The username of the Config owner.</param>
        public ClientConfig(Config config, MainForm owner, DockContent dockContent, string userOwner) 
        {
            // MainForm must be set first, because the next lines and every construction step read
            // the server and init data through it.
            this.MainForm = owner;
            _myRooms = new Dictionary<string, ClientRoom>();
            _myRoomShapes = new Dictionary<string, RoomShape>();
            _myDiagramInfo = new Dictionary<string, DiagramInfo>();
            this._config = config;
            // Taken once here, so later changes of the selected instance do not change ConfigId.
            this._configId = this.MainForm.Server.SelectedInstance.ToString();
            this._userOwner = userOwner;
            this._dockContent = dockContent;

            if (_diagram == null)
                _diagram = new Diagram();
            _diagram.WheelZoomKey = Keys.None;
            _diagram.Size = new System.Drawing.Size(MainForm.DIAGRAM_WIDTH, MainForm.DIAGRAM_HEIGHT);
            // The print title uses the same format string as the room pane captions, filled with
            // the config's name and type.
            _diagram.PrintTitle = String.Format(Properties.Resources.DockContentTextFormat, _config.header.name, _config.header.type);
            _diagram.Action = Aurora.Diagramming.Actions.ActionType.Select;

            // Order matters: ConstructRoomShapes reads both the saved geometry and _myRooms, and
            // ConstructConfigLayout needs _myRoomShapes. If one step throws, the later steps are
            // skipped, but the diagram is still added to the pane.
            try
            {
                LoadDiagramInformation();
                ConstructClientRooms();
                ConstructRoomShapes();
                ConstructConfigLayout();
            } 
            catch (LabMUStudioException e)
            {
                // e.Data is a non-generic dictionary, so each item is a DictionaryEntry, and its
                // Value is assumed to be a message string to show.
                foreach (var info in e.Data)
                {
                    MessageBox.Show((String)((System.Collections.DictionaryEntry)info).Value);
                }
            }

            _dockContent.Controls.Add(_diagram);
        }

        #region IDisposable  implementation

        /// <summary>
        /// Release resources in diagram used by unmanaged components (Aurora.DLL).
        /// </summary>
        /// <param name="disposing">True to release the diagram.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the diagram is released; the docking pane and the rooms are left to their
            // owners.
            if (disposing)
            {
                _diagram.Dispose();
            }
        }

        public void Dispose() // IDisposable
        {
            Dispose(true);
            // Dispose(true) has already released the diagram, so the runtime is told not to run a
            // finalizer for this object.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region configuration managment
        /// <summary>
        /// Creates a ClientRoom with its DockContent for each Room of the Config.
        /// Rooms with permission are added to the main form; the user is warned about the others.
        /// </summary>
        private void ConstructClientRooms()
        {
            try
            {
                // Collects the rooms the user has no permission for, so one warning can list them
                // all after the loop.
                Dictionary<string, Alias> rooms = new Dictionary<string, Alias>();
                Services.lms mylms = MainForm.Server.LorbeDexService;
                Dictionary<string, Room> roomList = MainForm.InitManager.RoomList;

                if (_config.rooms != null)
                {
                    foreach (Alias aliasRoom in _config.rooms)
                    {
                        // Aliases whose id is not in the init manager's room list are skipped
                        // without notice; ConstructRoomShapes makes the same check, so both steps
                        // cover the same rooms.
                        if (roomList.ContainsKey(aliasRoom.id))
                        {
                            // Each room gets its own document pane that the user can neither close
                            // nor move out of the document area.
                            DockContent content = new DockContent();
                            content.Text = String.Format(Properties.Resources.DockContentTextFormat, aliasRoom.name, roomList[aliasRoom.id].header.type);
                            content.ShowHint = DockState.Document;
                            content.BackColor = MainForm.BACK_COLOR;
                            content.CloseButtonVisible = false;
                            content.AllowEndUserDocking = false;
                            content.DockAreas = DockAreas.Document;

                            // Administrators get the room's object id from the server by room
                            // name; everyone else passes 0.
                            long objectId = 0;
                            if (MainForm.user.UserType.Equals(UserRoleType.MD_ADMIN))
                            {
                                objectId = mylms.getObjectID(MainForm.Server.SessionID, 0, ObjectType.ROOMTYPE, aliasRoom.name);
                            }
                             ClientRoom myRoom = new ClientRoom(objectId, roomList[aliasRoom.id], MainForm, content, false, MainForm.InitManager.RoomPermissions[aliasRoom.id], null, false, "", "");
                            myRoom.constructLayout();
                            // Added whether or not the user has permission, so shapes and
                            // serialization cover every known room. A repeated alias id makes Add
                            // throw, and that error is not the WebException caught below.
                            _myRooms.Add(aliasRoom.id, myRoom);

                            // Only permitted rooms get their pane docked in the main form; the
                            // others are built but kept out of view.
                            if (MainForm.InitManager.RoomPermissions[aliasRoom.id])
                            { //room with permission
                                MainForm.AddDockContent(content, myRoom);
                            }
                            else
                            {
                                rooms.Add(aliasRoom.id, aliasRoom);
                            }
                        }
                    }

                    if (rooms.Count > 0)
                    {
                        String messageRooms = "";
                        foreach (KeyValuePair<string, Alias> kv in rooms)
                        {
                            // Each name is followed by ", ", so two denied rooms A and B give the
                            // text "A, B, " after the warning message.
                            messageRooms += kv.Value.name + ", ";
                        }
                        MessageBox.Show(Properties.Messages.AccessDeniedRooms + messageRooms, Properties.Labels.Warning);
                    }
                }
            } catch (System.Net.WebException )
            {
                // Maps network failures to the exception type the constructor catches and shows.
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            }
        }
        #endregion

        #region Diagram
        /// <summary>
        /// Creates the RoomShape Objects and adds it to the diagram.
        /// </summary>
        private void ConstructRoomShapes()
        {
            // With no rooms there is nothing to draw, and ConstructConfigLayout will have no
            // shapes to join.
            if (this.Config.rooms == null)
                return;
            foreach (Alias aliasRoom in this.Config.rooms)
            {
                if (MainForm.InitManager.RoomList.ContainsKey(aliasRoom.id))
                {
                    // Relies on ConstructClientRooms having run first with the same room-list
                    // check; otherwise this lookup throws.
                    ClientRoom room = _myRooms[aliasRoom.id];
                    RoomShape roomShape = new RoomShape(Diagram, room);
                    roomShape.Name = room.Room.header.name;
                    roomShape.ShowName = true;
                    roomShape.TooltipText = "room";
                    // Geometry saved under the shape's name replaces the shape's default position
                    // and size. Shapes without a saved entry keep their defaults.
                    if (_myDiagramInfo != null && _myDiagramInfo.ContainsKey(roomShape.Name))
                    {
                        DiagramInfo diagramInfo = _myDiagramInfo[roomShape.Name];
                        roomShape.X = diagramInfo.X;
                        roomShape.Y = diagramInfo.Y;
                        System.Drawing.Size modifiedSize = roomShape.Size;
                        modifiedSize.Height = diagramInfo.Height;
                        modifiedSize.Width = diagramInfo.Width;
                        roomShape.Size = modifiedSize;
                    }
                    

                    //create module ports. input and output must be separated to avoid errors in client.
                    if (room.Room.inputs != null)
                    {
                        // Each input adds an input point and a ModulePort flagged true. The port
                        // is listed as a possible input for its type among room ports, and as a
                        // possible output in the general port-type list. A type missing from
                        // either table makes the lookup throw.
                        foreach (Input input in room.Room.inputs)
                        {
                            roomShape.AddNewInputPoint();
                            ModulePort p = new ModulePort(input.id, input.type, input.name, 0, true, 
                                MainForm.PortTypeRooms[input.type].PossibleInputs, MainForm.PortTypeRooms[input.type].PossibleOutputs);
                            //adding configuration module port to room port types list
                            MainForm.PortTypeRooms[input.type].PossibleInputs.Add(p);
                            MainForm.PortTypeList[input.type].PossibleOutputs.Add(p);
                            roomShape.AddNewModulePort(p);
                        }
                    }
                    if (room.Room.outputs != null)
                    {
                        // Mirrors the input loop: the port is flagged false, listed as a possible
                        // output among room ports and as a possible input in the general list.
                        foreach (Output output in room.Room.outputs)
                        {
                            roomShape.AddNewOutputPoint();
                            ModulePort p = new ModulePort(output.id, output.type, output.name, 0, false, 
                                MainForm.PortTypeRooms[output.type].PossibleInputs, MainForm.PortTypeRooms[output.type].PossibleOutputs);
                            //adding configuration module port to room port types list
                            MainForm.PortTypeRooms[output.type].PossibleOutputs.Add(p);
                            MainForm.PortTypeList[output.type].PossibleInputs.Add(p);
                            roomShape.AddNewModulePort(p);
                        }
                    }

                    _diagram.AddElement(roomShape);
                    // Keyed by header name, so two rooms with the same name make Add throw.
                    _myRoomShapes.Add(roomShape.Name, roomShape);
                }
            }
        }
        /// <summary>
        /// Creates links between RoomShape objects from the Config layout.
        /// </summary>
        private void ConstructConfigLayout()
        {
            string id1 = "";
            string id2 = "";
            try
            {
                // Each link end has the form "shape.port", split at the first dot: "Lab1.in3"
                // gives shape "Lab1" and port id "in3". An end without a dot, an unknown shape
                // name or a null layout throws. The catch below then shows one message, and the
                // remaining links are not drawn.
                foreach (Link l in this.Config.layout)
                {
                    id1 = l.source;
                    id2 = l.target;
                    string[] parts1 = id1.Split('.');
                    id1 = parts1[0];
                    string port1 = parts1[1];
                    string[] parts2 = id2.Split('.');
                    id2 = parts2[0];
                    string port2 = parts2[1];
                    //establish link
                    FixedLink link = new FixedLink(this._diagram);
                    RoomShape roomShape1 = _myRoomShapes[id1];
                    RoomShape roomShape2 = _myRoomShapes[id2];
                    // Every port whose id matches is tagged and marked connected, so with
                    // duplicate ids the last match becomes the link's origin.
                    foreach (ModulePort port in roomShape1.ModulePorts)
                    {
                        string compare = port.Id;
                        if (compare.Equals(port1))
                        {
                            link.OriginTag = port;
                            port.IsConnected = true;
                        }
                    }
                    foreach (ModulePort port in roomShape2.ModulePorts)
                    {
                        string compare = port.Id;
                        if (compare.Equals(port2))
                        {
                            link.DestinationTag = port;
                            port.IsConnected = true;
                        }
                    }
                    link.Connect(roomShape1, roomShape2);
                    // Colouring reads OriginTag, so it must come after the origin port is
                    // assigned.
                    changeColorByType(link);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Messages.ConfigLayoutError);
            }
            
        }

        /// <summary>
        /// Changes the color of a link depend on the port type
        /// </summary>
        /// <param name="auroraLink">Link to change the color.</param>
        private void changeColorByType(Aurora.Diagramming.Elements.Link auroraLink)
        {
            // The colour comes from the origin port's type, for example "hdmi" gives blue. Types
            // not listed here keep the link's default colour.
            ModulePort origin = (ModulePort)auroraLink.OriginTag;
            //type color change
            if (origin.Type.Equals("video"))
            {
                auroraLink.Color = System.Drawing.Color.DarkCyan;
            }
            else if (origin.Type.Equals("audio"))
            {
                auroraLink.Color = System.Drawing.Color.DarkRed;
            }
            else if (origin.Type.Equals("hdmi"))
            {
                auroraLink.Color = System.Drawing.Color.Blue;
            }
            else if (origin.Type.Equals("analogVideo"))
            {
                auroraLink.Color = System.Drawing.Color.Orange;
            }
            else if (origin.Type.Equals("analogAudio"))
            {
                auroraLink.Color = System.Drawing.Color.Tomato;
            }
        }
        #endregion

        #region properties
        public String ConfigId
        {
            get { return _configId; }
        }
        public Config Config 
        {
            get { return _config; }
        }
        public Aurora.Diagramming.Diagram Diagram
        {
            get { return _diagram; }
        }
        public Dictionary<string, ClientRoom> Rooms
        {
            get { return _myRooms; }
        }
        /// <summary>
        /// Replacing the pane does not move the diagram, which was added to the pane given to the
        /// constructor.
        /// </summary>
        public DockContent dockContent 
        {
            get { return _dockContent; }
            set { _dockContent = value; }
        }
        /// <summary>
        /// Keyed by room header name, unlike Rooms, which is keyed by alias id.
        /// </summary>
        public Dictionary<string, RoomShape> roomShapes 
        {
            get { return _myRoomShapes; }
        }
        public string userOwner
        {
            get { return _userOwner; }
        }
        #endregion
        #region user/administrator methods

        /// <summary>
        /// Serializes all Rooms in the Config and updates them with the server.
        /// </summary>
        public void SerializeRoomsInServer()
        { 
            try
            {
                // Each room is sent as a ROOM file under the main form's config id and the room's
                // header id. The room's own layout is saved only after its upload succeeds.
                foreach (KeyValuePair<string, ClientRoom> clientRoom in _myRooms)
                {
                    string xml = Room.setXML(clientRoom.Value.Room);
                    ServiceResult sResult = this.MainForm.Server.LorbeDexService.setConfiguration(this.MainForm.Server.SessionID, ConfigurationFileType.ROOM,
                        this.MainForm.ConfigID, clientRoom.Value.Room.header.id, xml);
                    // A failed upload stops the loop, so rooms already sent stay updated on the
                    // server and later rooms are not sent. This exception is not a WebException,
                    // so it reaches the caller directly.
                    if (sResult != ServiceResult.OK)
                    {
                        throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
                    }
                    clientRoom.Value.SaveDiagramInformation();
                }

            }
            catch (System.Net.WebException)
            {
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            }

        }

        /// <summary>
        /// Loads the layout of the shapes information from the server
        /// </summary>
        internal void LoadDiagramInformation()
        {
            try
            {
                // With no config id selected, nothing is fetched and every shape keeps its default
                // geometry.
                if (!this.MainForm.ConfigID.Equals(""))
                {
                    // Reads the CLIENT file stored under the same identifier
                    // SaveDiagramInformation writes to.
                    String result = this.MainForm.Server.LorbeDexService.getConfiguration(this.MainForm.Server.SessionID, ConfigurationFileType.CLIENT,
                        this.MainForm.ConfigID, Properties.Labels.configFileIdentificator);
                    byte[] byteArray;
                    byteArray = byteArray = Encoding.UTF8.GetBytes(result);
                    using (Stream stream = new MemoryStream(byteArray))
                    {
                        string roomShapeName;
                        int positionX = 0;
                        int positionY = 0;
                        int height = 0;
                        int width = 0;
                        DiagramInfo diagramInfo = null;

                        XmlDocument configXML = new XmlDocument();
                        // With no resolver, the loaded document cannot pull in external resources
                        // such as DTDs or entities.
                        configXML.XmlResolver = null;
                        configXML.Load(stream);
                        // Tag searches cover all descendants, matching the
                        // ConfigObjects/RoomShapes/RoomShape/Pos and Size nesting that
                        // SaveDiagramInformation produces.
                        XmlNodeList nodeList = configXML.GetElementsByTagName("RoomShape");
                        foreach (XmlElement element in nodeList)
                        {
                            roomShapeName = element.GetAttribute("Name");

                            XmlNodeList positionNode = element.GetElementsByTagName("Pos");
                            foreach (XmlElement posNode in positionNode)
                            {
                                XmlNodeList pX = posNode.GetElementsByTagName("X");
                                // Convert.ToInt16 accepts only -32768 to 32767, so a larger stored
                                // coordinate throws and ends loading through the general catch.
                                positionX = Convert.ToInt16(pX[0].InnerText);
                                XmlNodeList pY = posNode.GetElementsByTagName("Y");
                                positionY = Convert.ToInt16(pY[0].InnerText);
                            }

                            XmlNodeList sizesNode = element.GetElementsByTagName("Size");
                            foreach (XmlElement sNode in sizesNode)
                            {
                                XmlNodeList h = sNode.GetElementsByTagName("Height");
                                height = Convert.ToInt16(h[0].InnerText);
                                XmlNodeList w = sNode.GetElementsByTagName("Width");
                                width = Convert.ToInt16(w[0].InnerText);
                            }
                            diagramInfo = new DiagramInfo(positionX, positionY, height, width);
                            // A repeated shape name makes Add throw. Entries already added are
                            // kept, and the rest are dropped silently by the general catch.
                            _myDiagramInfo.Add(roomShapeName, diagramInfo);
                        }
                    }

                }
            
            } catch (System.Net.WebException){
                // Network errors still reach the constructor as SERVER_ERROR, while parse and
                // format errors are ignored and leave only partial geometry.
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            } catch (Exception){
                //exception en la carga de datos de la configuracion.
            }
            
        }
        /// <summary>
        /// Writes the X, Y, height and width of every RoomShape in the diagram as XML and stores it
        /// on the server under the config id. Returns true only when the server answers OK;
        /// otherwise it shows an error and returns false.
        /// </summary>
        internal bool SaveDiagramInformation()
        {
            //Serializes all the configuration objects info in a xml
            XmlDocument xmlDoc = new XmlDocument();
            // The declaration is appended before the root element so it comes first in the
            // serialized text.
            XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlNode root = xmlDoc.AppendChild(xmlDeclaration);
            XmlElement rootConfig = xmlDoc.CreateElement("ConfigObjects");
            xmlDoc.AppendChild(rootConfig);
            XmlElement rootShape = xmlDoc.CreateElement("RoomShapes");
            //iterate on diagram elements inserting shapes information in xml
            foreach (Aurora.Diagramming.Elements.AElement auElement in this._diagram.Elements)
            {
                // Only room shapes are stored; links and other elements are rebuilt from the
                // config layout on load.
                if (auElement is RoomShape)
                {
                    RoomShape roomShape = (RoomShape)auElement;

                    //config shape element
                    XmlElement node = xmlDoc.CreateElement("RoomShape");
                    // The name attribute is the key LoadDiagramInformation uses to match saved
                    // geometry to a shape.
                    node.SetAttribute("Name", roomShape.Name);

                    //info
                    XmlElement infoNode = xmlDoc.CreateElement("Pos");
                    XmlElement xNode = xmlDoc.CreateElement("X");
                    XmlElement yNode = xmlDoc.CreateElement("Y");
                    XmlText x = xmlDoc.CreateTextNode(auElement.X.ToString());
                    XmlText y = xmlDoc.CreateTextNode(auElement.Y.ToString());

                    //size node
                    XmlElement sizeNode = xmlDoc.CreateElement("Size");
                    XmlElement heightNode = xmlDoc.CreateElement("Height");
                    XmlElement widthNode = xmlDoc.CreateElement("Width");
                    XmlText height = xmlDoc.CreateTextNode(auElement.Size.Height.ToString());
                    XmlText width = xmlDoc.CreateTextNode(auElement.Size.Width.ToString());

                    infoNode.AppendChild(xNode);
                    infoNode.AppendChild(yNode);
                    xNode.AppendChild(x);
                    yNode.AppendChild(y);

                    sizeNode.AppendChild(heightNode);
                    sizeNode.AppendChild(widthNode);
                    heightNode.AppendChild(height);
                    widthNode.AppendChild(width);
                    node.AppendChild(infoNode);
                    node.AppendChild(sizeNode);
                    rootShape.AppendChild(node);
                }
            }
            
            //append the rootShape element to xml file element
            rootConfig.AppendChild(rootShape);
            // The document is written to a string in memory and sent as the CLIENT file under the
            // identifier LoadDiagramInformation reads.
            using (StringWriter writer = new StringWriter())
            {
                XmlTextWriter xw = new XmlTextWriter(writer);
                xmlDoc.WriteTo(xw);
                String result = writer.ToString();
                //set configuration in the server
                ServiceResult sResult = this.MainForm.Server.LorbeDexService.setConfiguration(this.MainForm.Server.SessionID, ConfigurationFileType.CLIENT, this.MainForm.ConfigID, Properties.Labels.configFileIdentificator, result);
                if (sResult != ServiceResult.OK)
                {
                    MessageBox.Show(Properties.Messages.DiagramSaveError);
                    return false;
                }
                else return true;
            }
        }

        #endregion

    }
}
