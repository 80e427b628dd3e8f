/*
 * Builds, links and saves the diagram of one room. The constructor first loads stored positions
 * and sizes, either from the room's own client configuration or, when importing, from another one.
 * It then creates module and input/output shapes and applies each one's stored layout by name.
 * constructLayout must run after that: it joins shapes through the 'module.port' or bare IO ids
 * found in the room layout, then adds the diagram to the dock content. SaveDiagramInformation
 * writes positions back under the key the plain load reads, and placing modules spends per-module
 * counters on the main form, removing palette entries that reach zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using LorbeDex.AuroraLinking;
using LorbeDex.Shapes;
using LorbeDex.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Aurora.Diagramming;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;

using System.Xml;

namespace LorbeDex.Structure
{
    /// <summary>
    /// Holds one room's diagram together with lookup tables for its shapes; disposing it disposes
    /// the diagram.
    /// </summary>
    public class ClientRoom : AObjectStructure, IDisposable
    {
        /// <summary>
        /// Passed as the room id when an administrator's module ids are fetched from the server in
        /// BuildModules.
        /// </summary>
        private long _roomId;
        /// <summary>
        /// Its modules, inputs, outputs and layout arrays are read while building; the modules and
        /// layout arrays are later replaced with only the entries that were kept.
        /// </summary>
        private Room _room;
        private DockContent _dockContent;
        /// <summary>
        /// Sized from the main form's diagram constants; it is added to the dock content only when
        /// access is granted or when constructLayout runs.
        /// </summary>
        private Diagram _diagram;
        /// <summary>
        /// Module wrappers keyed by alias name; a second alias with the same name makes
        /// Dictionary.Add throw in BuildModules. constructLayout resolves module link ends through
        /// it.
        /// </summary>
        private Dictionary<string, ClientModule> _myModules;
        /// <summary>
        /// Inputs and outputs share this one dictionary, so an input and an output with the same id
        /// make the second Add throw.
        /// </summary>
        private Dictionary<string, IOShape> _myIOShapes; // ID, Object
        /// <summary>
        /// Module and IO shapes share this key space, so a module and an IO shape with the same
        /// name receive the same stored position and size.
        /// </summary>
        private Dictionary<string, DiagramInfo> _myDiagramInfo; // Name, Object

        /// <summary>
        /// The flags choose where stored layout comes from: an existing room (justCreated false)
        /// reads its own saved client configuration, a new imported room reads importConfigId and
        /// importRoomId, and a new plain room reads nothing. A caller-supplied myDiagramInfo is
        /// used as is and the loads add into it, so a name already present throws inside the load,
        /// which then stops at that entry.
        /// </summary>
        public ClientRoom(
                    long roomId, 
                    Room room, 
                    MainForm mainForm, 
                    DockContent dockContent,
                    bool justCreated,
                    bool accessGranted,
                    Dictionary<string, DiagramInfo> myDiagramInfo, 
                    bool importRoom, 
                    string importConfigId,
                    string importRoomId)
        {
            _roomId = roomId;
            _room = room;
            this.MainForm = mainForm;
            _dockContent = dockContent;
            if (_diagram == null)
            {
                _diagram = new Diagram();
            }

            _diagram.WheelZoomKey = Keys.None;
            _diagram.Size = new Size(MainForm.DIAGRAM_WIDTH, MainForm.DIAGRAM_HEIGHT);
            _diagram.Action = ActionType.None;
            _diagram.PrintTitle = String.Format(Resources.DockContentTextFormat, _room.header.name, _room.header.type);
            
            // Create the client module list            
            _myModules = new Dictionary<string, ClientModule>(); // Name, ClientModule
            _myIOShapes = new Dictionary<string, IOShape>(); // ID, IOShape
            if (myDiagramInfo == null)
            {
                _myDiagramInfo = new Dictionary<string, DiagramInfo>(); // Name, DiagramInfo    
            }
            else
            {
                _myDiagramInfo = myDiagramInfo;
            }

            // Layout has to be loaded before BuildModules and BuildIOShapes, because they apply
            // stored positions only while creating each shape.
            if (!justCreated)
            {
                LoadDiagramInformation();
            }
            else if (importRoom)
            {
                LoadDiagramInformation(importConfigId, importRoomId);
            }

            // Both kinds of shape must exist before constructLayout can resolve links to them.
            BuildModules();
            BuildIOShapes();

            // Without access the diagram is still built but not shown here; constructLayout adds
            // it to the dock content regardless of this flag.
            if (accessGranted)
            {
                _dockContent.Controls.Add(_diagram);
            }

        }

        #region IDisposable Members

        /// <summary>
        /// Only the diagram is disposed; with disposing false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free any other managed objects here.
                _diagram.Dispose();
            }
        }

        /// <summary>
        /// completely disposes the object.
        /// 
        /// <remarks>
        /// <para>
        /// The Dispose method leaves the object in an unusable state. After calling
        /// this method, you must release all references to the object so
        /// the garbage collector can reclaim the memory that the object was
        /// occupying.
        /// </para>
        /// </remarks>
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        
        #region Property
     
        /// <summary>
        /// Changing the id later affects only later server lookups that use it, such as another
        /// BuildModules call.
        /// </summary>
        public long RoomId
        {
            get
            {
                return _roomId;
            }

            set
            {
                _roomId = value;
            }
        }

        public Room Room
        {
            get
            {
                return _room;
            }
        }

        /// <summary>
        /// Setting a new diagram does not move shapes already added to the old one; constructLayout
        /// and SaveDiagramInformation then work on the new one.
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                return _diagram;
            }
            set
            {
                _diagram = value;
            }
        }

        public DockContent DockContent
        {
            get
            {
                return _dockContent;
            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers that add or remove entries
        /// change what constructLayout can resolve.
        /// </summary>
        public Dictionary<string, ClientModule> roomClientModules
        {
            get
            {
                return _myModules;
            }
        }

        /// <summary>
        /// Returns the live dictionary of IO shapes keyed by input or output id.
        /// </summary>
        public Dictionary<string, IOShape> roomIOShapes
        {
            get
            {
                return _myIOShapes;
            }
        }

        #endregion

        #region AObjectStructure Members

        /// <summary>
        /// Places a shape for each room module whose palette counter on the main form is at least
        /// one and applies its stored layout. It then replaces _room.modules with only the placed
        /// aliases. Skipped names go into the main form's UnloadedModules list and are dropped from
        /// the room.
        /// </summary>
        internal void BuildModules()
        {
            Services.lms getServices = this.MainForm.Server.LorbeDexService;
            Dictionary<string, Module> moduleDic = this.MainForm.InitManager.ModuleList;
            
            if (_room.modules != null)
            {
                ArrayList remainingModules = new ArrayList();
                foreach (Alias myAlias in _room.modules)
                {
                    // Counter minus one not being negative means the counter is at least one: a
                    // counter of 1 passes, and 0 goes to the else branch.
                    if (this.MainForm.AvailableLVShapes[myAlias.id] - 1 >= 0)
                    {
                        //----------------------------------------------------------
                        // Adds Module to diagram
                        //----------------------------------------------------------
                        long moduleId = -1;
                        // Only administrators get a real object id from the server; everyone else
                        // builds the module with -1.
                        if (this.MainForm.user.UserType.Equals(LabMUStudio_Common.Utils.UserRoleType.Administrator))
                        {
                            moduleId = getServices.getObjectID(this.MainForm.Server.SessionID, _roomId, Services.ObjectType.MODULETYPE, myAlias.name);
                        }

                        // The alias id must be a key in the main form's module list; the new
                        // module is stored by alias name, which must be unique within the room.
                        ClientModule newModule = new ClientModule(moduleId, moduleDic[myAlias.id], myAlias.name, this.MainForm, Diagram);
                        _myModules.Add(myAlias.name, newModule);
                        Diagram.AddElement(newModule.ModuleShape);

                        //----------------------------------------------------------
                        // Removes shapes visibility from palette
                        //----------------------------------------------------------
                        if (this.MainForm.user.UserType != LabMUStudio_Common.Utils.UserRoleType.Administrator)
                        {
                            // Non-administrators use up one count per placed module;
                            // administrators never lower the counter, so their palette is not
                            // reduced here.
                            this.MainForm.AvailableLVShapes[myAlias.id]--;
                            // At zero the entry leaves the palette, and every other module in the
                            // same group loses one count and its palette entry too. Example: A and
                            // B share group 3 with counters 1 and 2; placing A gives A 0 and B 1,
                            // and both entries are removed.
                            if (this.MainForm.AvailableLVShapes[myAlias.id] == 0)
                            {
                                this.MainForm.RoomPalette.Items.Remove(this.MainForm.getListViewShapes[myAlias.id]);
                                if (this.MainForm.ModuleGroupDictionary.ContainsKey(myAlias.id))
                                {
                                    int myGroupID = this.MainForm.ModuleGroupDictionary[myAlias.id];
                                    foreach (KeyValuePair<string, int> pair in MainForm.ModuleGroupDictionary)
                                    {
                                        if (pair.Value == myGroupID && pair.Key != myAlias.id)
                                        {
                                            // Group members already at zero are left alone, so
                                            // this loop never pushes a counter below zero.
                                            if (this.MainForm.AvailableLVShapes[pair.Key] > 0)
                                            {
                                                this.MainForm.AvailableLVShapes[pair.Key]--;
                                                this.MainForm.RoomPalette.Items.Remove(this.MainForm.getListViewShapes[pair.Key]);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //----------------------------------------------------------
                        // Rebuilds the stored layout
                        //----------------------------------------------------------
                        if (_myDiagramInfo != null && _myDiagramInfo.Count > 0)
                        {
                            // Layout is matched by alias name; a module with no stored entry keeps
                            // the position and size ClientModule gave it.
                            if (_myDiagramInfo.ContainsKey(myAlias.name))
                            {
                                DiagramInfo myInfo = _myDiagramInfo[myAlias.name];
                                newModule.ModuleShape.X = myInfo.X;
                                newModule.ModuleShape.Y = myInfo.Y;

                                // Size is a value type, so it is copied, changed and assigned
                                // back; changing the copy alone would not resize the shape.
                                Size mySize = newModule.ModuleShape.Size;
                                mySize.Height = myInfo.Height;
                                mySize.Width = myInfo.Width;
                                newModule.ModuleShape.Size = mySize;
                            }
                        }
                        // Only placed aliases are collected, for the rewrite of _room.modules
                        // after the loop.
                        remainingModules.Add(myAlias);
                    }
                    else
                    {
                        // The name is recorded once even if several aliases with it are skipped.
                        if (!this.MainForm.UnloadedModules.Contains(myAlias.name))
                        {
                            this.MainForm.UnloadedModules.Add(myAlias.name);
                        }
                    }
                }
                // Links that name dropped modules are later skipped by constructLayout, because
                // those names are not in _myModules.
                _room.modules = (Alias[])remainingModules.ToArray(typeof(Alias));
            }
        }

        /// <summary>
        /// Builds the IO shapes on the diagram.
        /// </summary>
        private void BuildIOShapes()
        {
            // Inputs and outputs are built the same way; only the node kind and which list of
            // allowed types is copied to port 0 differ. Unlike modules, IO shapes are not limited
            // by palette counters, and the room's input and output arrays are left as they are.
            if (_room.inputs != null)
            {
                foreach (Input input in _room.inputs)
                {
                    //----------------------------------------------------------
                    // Adds Input to diagram
                    //----------------------------------------------------------
                    IOShape newIOShape = new IOShape(Diagram, LabMUStudio_Common.Utils.EngineNode.RoomInput, input);
                    // Port 0 gets the allowed connection types looked up by this shape's PortType
                    // in the main form's port type table.
                    newIOShape.ModulePorts[0].PossibleInputs = this.MainForm.PortTypeList[newIOShape.PortType].PossibleInputs;
                    newIOShape.ID = input.id;
                    newIOShape.Name = input.name;
                    Diagram.AddElement(newIOShape);
                    // Stored here by id, while the layout below is looked up by Name;
                    // constructLayout finds IO shapes by this id.
                    _myIOShapes.Add(input.id, newIOShape);

                    //----------------------------------------------------------
                    // Rebuilds the stored layout
                    //----------------------------------------------------------
                    if (_myDiagramInfo != null)
                    {
                        // An empty layout dictionary needs no separate check here; ContainsKey
                        // simply returns false.
                        if (_myDiagramInfo.ContainsKey(newIOShape.Name))
                        {
                            DiagramInfo myInfo = _myDiagramInfo[newIOShape.Name];
                            newIOShape.X = myInfo.X;
                            newIOShape.Y = myInfo.Y;

                            Size mySize = newIOShape.Size;
                            mySize.Height = myInfo.Height;
                            mySize.Width = myInfo.Width;
                            newIOShape.Size = mySize;
                        }
                    }
                    // Names are shown on IO shapes whether or not a stored layout matched.
                    newIOShape.ShowName = true;                    
                }
            }

            if (_room.outputs != null)
            {
                foreach (Output output in _room.outputs)
                {
                    //----------------------------------------------------------
                    // Adds Output to diagram
                    //----------------------------------------------------------
                    IOShape newIOShape = new IOShape(Diagram, LabMUStudio_Common.Utils.EngineNode.RoomOutput, output);
                    // Outputs copy PossibleOutputs where inputs copy PossibleInputs.
                    newIOShape.ModulePorts[0].PossibleOutputs = this.MainForm.PortTypeList[newIOShape.PortType].PossibleOutputs;
                    newIOShape.ID = output.id;
                    newIOShape.Name = output.name;
                    Diagram.AddElement(newIOShape);
                    // Same dictionary as the inputs, so output ids must differ from input ids.
                    _myIOShapes.Add(output.id, newIOShape);

                    //----------------------------------------------------------
                    // Rebuilds the stored layout
                    //----------------------------------------------------------
                    if (_myDiagramInfo != null)
                    {
                        if (_myDiagramInfo.ContainsKey(newIOShape.Name))
                        {
                            DiagramInfo myInfo = _myDiagramInfo[newIOShape.Name];
                            newIOShape.X = myInfo.X;
                            newIOShape.Y = myInfo.Y;

                            Size mySize = newIOShape.Size;
                            mySize.Height = myInfo.Height;
                            mySize.Width = myInfo.Width;
                            newIOShape.Size = mySize;
                        }
                    }
                    newIOShape.ShowName = true;
                }
            }
        }

        /// <summary>
        /// Turns each entry of the room layout into a link between shape ports and colours it by
        /// port type. The layout is then replaced with the entries kept, and the diagram is shown.
        /// Call it after construction, since it reads _myModules and _myIOShapes.
        /// </summary>
        public void constructLayout()
        {
            Link[] links = (this.Room.layout);
            if (links != null)
            {
                ArrayList remainingLinks = new ArrayList();
                for (int i = 0; i < links.Length; i++)
                {
                    FixedLink myLink = new FixedLink(_diagram);

                    bool isOriginAnIO = false;
                    bool isDestinationAnIO = false;

                    Link link = links[i];
                    string source = link.source;
                    string sourceId;
                    // A source of 'Mixer.out1' means port out1 of module Mixer; a source with no
                    // dot, such as 'in3', is the id of a room IO shape and is also the port id
                    // matched on it. Parts after a second dot are ignored.
                    string[] sources= source.Split('.');
                    if (sources.Length > 1)
                    {
                        source = sources[0];
                        sourceId = sources[1];
                    }
                    else
                    {
                        sourceId = sources[0];
                        isOriginAnIO = true;
                    }
                    string dest = link.target;
                    string targetId;
                    string[] targets = dest.Split('.');
                    if (targets.Length > 1)
                    {
                        dest = targets[0];
                        targetId = targets[1];
                    }
                    else
                    {
                        targetId = targets[0];
                        isDestinationAnIO = true;
                    }

                    try
                    {
                        ClientShape mymodule;

                        // An unknown module name skips the entry silently and leaves it out of the
                        // rewritten layout. An unknown IO id throws from the dictionary indexer
                        // and reaches the catch below.
                        if (!isOriginAnIO)
                        {
                            if (roomClientModules.ContainsKey(source))
                            {
                                ClientModule clientModule = roomClientModules[source];
                                mymodule = clientModule.ModuleShape;
                            }
                            else
                                continue;
                        }
                        else
                        {
                            mymodule = _myIOShapes[sourceId];
                        }

                        // Every port whose Id matches is tagged and marked connected; with several
                        // matches the last one becomes the origin.
                        foreach (ModulePort mport in mymodule.ModulePorts)
                        {
                            string shapeId = mport.Id;
                            if (shapeId.Equals(sourceId))
                            {
                                myLink.OriginTag = mport;
                                mport.IsConnected = true;
                            }
                        }
                     
                        ClientShape mymodule2;

                        {
                            // Same rules as the source: unknown module names drop the entry, and
                            // unknown IO ids throw.
                            if (!isDestinationAnIO)
                            {
                                if (roomClientModules.ContainsKey(dest))
                                {
                                    ClientModule clientModule = roomClientModules[dest];
                                   mymodule2 = clientModule.ModuleShape;
                                }
                                 else
                                     continue;
                            }
                            else
                            {
                                mymodule2 = _myIOShapes[targetId];
                            }

                            foreach (ModulePort mport2 in mymodule2.ModulePorts)
                            {
                                string shapeId2 = mport2.Id;
                                if (shapeId2.Equals(targetId))
                                {
                                    myLink.DestinationTag = mport2;
                                    mport2.IsConnected = true;
                                }
                            }

                            // Both tags are set by this point, and changeColorByType reads them
                            // right after connecting.
                            myLink.Connect(mymodule, mymodule2);

                            changeColorByType(myLink);   
                        }
                    }
                    catch
                    {
                        // A failure while resolving or connecting only shows a message; the entry
                        // is still kept in the layout below.
                        MessageBox.Show("Could not connect: " + source + " with " + dest + "\r\n");
                    }

                    // Reached for connected links and for entries that failed inside the try; only
                    // entries skipped by continue are dropped.
                    remainingLinks.Add(link);
                }

                // The room's layout now holds only the entries whose module names were known.
                _room.layout = (Link[])remainingLinks.ToArray(typeof(Link));
            }

            // Shows the diagram even when the room has no layout.
            _dockContent.Controls.Add(_diagram);
        }

        /// <summary>
        /// Colours a link by the type of its module-side port. When the origin port is a room input
        /// or output, the destination port's type is used instead. Example: a RoomInput linked to a
        /// module port of type audio gives DarkRed. Types outside the five listed leave the colour
        /// unchanged.
        /// </summary>
        void changeColorByType(Aurora.Diagramming.Elements.Link auroraLink)
        {            
            ModulePort temp = (ModulePort)auroraLink.OriginTag;
            if (temp.Type.Equals("RoomInput") || temp.Type.Equals("RoomOutput"))
            {
                temp = (ModulePort)auroraLink.DestinationTag;
            }

            if (temp.Type.Equals("video"))
            {
               auroraLink.Color = Color.DarkCyan;
            }
            else if (temp.Type.Equals("audio"))
            {
                auroraLink.Color = Color.DarkRed;
            }
            else if (temp.Type.Equals("hdmi"))
            {
                auroraLink.Color = Color.Blue;
            }
            else if (temp.Type.Equals("analogVideo"))
            {
                auroraLink.Color = Color.Orange;
            }
            else if (temp.Type.Equals("analogAudio"))
            {
                auroraLink.Color = Color.Tomato;
            }
        }

        /// <summary>
        /// Reads this room's saved client configuration from the server and adds a layout entry for
        /// each ModuleShape and IOShape element, keyed by its Name attribute. Any exception ends
        /// the load silently and keeps the entries added so far. Examples are a missing X child, a
        /// number outside the Int16 range of -32768 to 32767, or a name already present.
        /// </summary>
        private void LoadDiagramInformation()
        {
            try
            {
                string configFile = this.MainForm.Server.LorbeDexService.getConfiguration(this.MainForm.Server.SessionID,
                                            Services.ConfigurationFileType.CLIENT, 
                                            this.MainForm.ConfigID, 
                                            _room.header.id);
                // The text is turned into UTF-8 bytes so XmlDocument can load it from a stream.
                byte[] b = Encoding.UTF8.GetBytes(configFile);
                

                XmlDocument doc = new XmlDocument();
                // With no resolver, the document does not fetch external resources such as DTDs.
                doc.XmlResolver = null;
                using (Stream fstream = new MemoryStream(b))
                {
                    doc.Load(fstream);
                }

                String myID;


                // These are declared outside the loops, so an element without Pos or Size reuses
                // the previous element's values, or 0 for the first element.
                int X = 0;
                int Y = 0;

                int width = 0;
                int height = 0;

                DiagramInfo myDiagInfo = null;

                // GetElementsByTagName searches the whole document, so the ModuleShapes and
                // ioShapes wrappers written by SaveDiagramInformation make no difference here.
                XmlNodeList modDicElements = doc.GetElementsByTagName("ModuleShape");
                foreach (XmlElement element in modDicElements)
                {
                    myID = element.GetAttribute("Name");
                    XmlNodeList posList = element.GetElementsByTagName("Pos");
                    // If an element has several Pos children, the last one wins; only the first X
                    // and Y inside each are read.
                    foreach (XmlElement pos in posList)
                    {
                        XmlNodeList x = pos.GetElementsByTagName("X");
                        X = Convert.ToInt16(x[0].InnerText);
                        XmlNodeList y = pos.GetElementsByTagName("Y");                        
                        Y = Convert.ToInt16(y[0].InnerText);
                    }

                    XmlNodeList sizeList = element.GetElementsByTagName("Size");
                    foreach (XmlElement size in sizeList)
                    {
                        XmlNodeList height1 = size.GetElementsByTagName("Height");
                        height = Convert.ToInt16(height1[0].InnerText);
                        XmlNodeList width1 = size.GetElementsByTagName("Width");
                        width = Convert.ToInt16(width1[0].InnerText);
                    }
                    myDiagInfo = new DiagramInfo(X, Y, height, width);
                    _myDiagramInfo.Add(myID, myDiagInfo);
                }

                // IO shapes go into the same dictionary, so an IO name equal to a module name
                // throws and stops the load.
                XmlNodeList ioDicElements = doc.GetElementsByTagName("IOShape");
                foreach (XmlElement element in ioDicElements)
                {
                    myID = element.GetAttribute("Name");
                    XmlNodeList posList = element.GetElementsByTagName("Pos");
                    foreach (XmlElement pos in posList)
                    {
                        XmlNodeList x = pos.GetElementsByTagName("X");
                        X = Convert.ToInt16(x[0].InnerText);
                        XmlNodeList y = pos.GetElementsByTagName("Y");                       
                        Y = Convert.ToInt16(y[0].InnerText);
                    }

                    XmlNodeList sizeList = element.GetElementsByTagName("Size");
                    foreach (XmlElement size in sizeList)
                    {
                        XmlNodeList height1 = size.GetElementsByTagName("Height");
                        height = Convert.ToInt16(height1[0].InnerText);
                        XmlNodeList width1 = size.GetElementsByTagName("Width");
                        width = Convert.ToInt16(width1[0].InnerText);
                    }
                    myDiagInfo = new DiagramInfo(X, Y, height, width);
                    _myDiagramInfo.Add(myID, myDiagInfo);
                }
            }
            catch { }
        }

        /// <summary>
        /// Uses the same parsing as the parameterless overload, but reads the configuration named
        /// by configId and roomId. The constructor calls it when a new room is imported, so the new
        /// room takes that layout.
        /// </summary>
        private void LoadDiagramInformation(string configId, string roomId)
        {
            try
            {
                string configFile = this.MainForm.Server.LorbeDexService.getConfiguration(this.MainForm.Server.SessionID,
                                            Services.ConfigurationFileType.CLIENT,
                                            configId,
                                            roomId);
                byte[] b = Encoding.UTF8.GetBytes(configFile);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (Stream fstream = new MemoryStream(b))
                {
                    doc.Load(fstream);
                }

                String myID;

                int X = 0;
                int Y = 0;

                int width = 0;
                int height = 0;

                DiagramInfo myDiagInfo = null;

                XmlNodeList modDicElements = doc.GetElementsByTagName("ModuleShape");
                foreach (XmlElement element in modDicElements)
                {
                    myID = element.GetAttribute("Name");
                    XmlNodeList posList = element.GetElementsByTagName("Pos");
                    foreach (XmlElement pos in posList)
                    {
                        XmlNodeList x = pos.GetElementsByTagName("X");
                        X = Convert.ToInt16(x[0].InnerText);
                        XmlNodeList y = pos.GetElementsByTagName("Y");
                        Y = Convert.ToInt16(y[0].InnerText);
                    }

                    XmlNodeList sizeList = element.GetElementsByTagName("Size");
                    foreach (XmlElement size in sizeList)
                    {
                        XmlNodeList height1 = size.GetElementsByTagName("Height");
                        height = Convert.ToInt16(height1[0].InnerText);
                        XmlNodeList width1 = size.GetElementsByTagName("Width");
                        width = Convert.ToInt16(width1[0].InnerText);
                    }
                    myDiagInfo = new DiagramInfo(X, Y, height, width);
                    // Entries land in the same _myDiagramInfo that BuildModules and BuildIOShapes
                    // read next.
                    _myDiagramInfo.Add(myID, myDiagInfo);
                }

                XmlNodeList ioDicElements = doc.GetElementsByTagName("IOShape");
                foreach (XmlElement element in ioDicElements)
                {
                    myID = element.GetAttribute("Name");
                    XmlNodeList posList = element.GetElementsByTagName("Pos");
                    foreach (XmlElement pos in posList)
                    {
                        XmlNodeList x = pos.GetElementsByTagName("X");
                        X = Convert.ToInt16(x[0].InnerText);
                        XmlNodeList y = pos.GetElementsByTagName("Y");
                        Y = Convert.ToInt16(y[0].InnerText);
                    }

                    XmlNodeList sizeList = element.GetElementsByTagName("Size");
                    foreach (XmlElement size in sizeList)
                    {
                        XmlNodeList height1 = size.GetElementsByTagName("Height");
                        height = Convert.ToInt16(height1[0].InnerText);
                        XmlNodeList width1 = size.GetElementsByTagName("Width");
                        width = Convert.ToInt16(width1[0].InnerText);
                    }
                    myDiagInfo = new DiagramInfo(X, Y, height, width);
                    _myDiagramInfo.Add(myID, myDiagInfo);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the position and size of every module and IO shape on the diagram as XML. It
        /// stores the result on the server under this room's client configuration, which is the key
        /// the parameterless LoadDiagramInformation reads. Other diagram elements, such as links,
        /// are not saved.
        /// </summary>
        internal void SaveDiagramInformation()
        {
            // Generate the XML file
            XmlDocument doc = new XmlDocument();
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

            doc.AppendChild(declaration); 
            // RoomObjects holds ModuleShapes and ioShapes. Each entry has a Name attribute, a Pos
            // with X and Y and a Size with Height and Width, which is what the loaders look for.
            XmlElement rootNode = doc.CreateElement("RoomObjects");

            doc.AppendChild(rootNode);
            XmlElement modDic  = doc.CreateElement("ModuleShapes");
            XmlElement ioShape = doc.CreateElement("ioShapes");

            rootNode.AppendChild(modDic);
            rootNode.AppendChild(ioShape);

            foreach (AElement element in _diagram.Elements)
            {
                if (element is ModuleShape)
                {
                    ModuleShape module = (ModuleShape)element;

                    XmlElement infoModuleShape = doc.CreateElement("ModuleShape");
                    infoModuleShape.SetAttribute("Name", module.Name);

                    XmlElement pos = doc.CreateElement("Pos");
                    XmlElement size = doc.CreateElement("Size");

                    XmlElement nodeSizeX = doc.CreateElement("X");
                    XmlElement nodeSizeY = doc.CreateElement("Y");
                   
                    XmlElement nodeHeight= doc.CreateElement("Height"); 
                    XmlElement nodeWidth= doc.CreateElement("Width"); 
                  
                    // The loaders read these back with Convert.ToInt16, so they load again only as
                    // whole numbers between -32768 and 32767.
                    XmlText textSizeX = doc.CreateTextNode(element.X.ToString());
                    XmlText textSizeY = doc.CreateTextNode(element.Y.ToString());
                    
                    XmlText textHeight= doc.CreateTextNode(element.Size.Height.ToString());
                    XmlText textWidth= doc.CreateTextNode(element.Size.Width.ToString());

                    pos.AppendChild(nodeSizeX);
                    pos.AppendChild(nodeSizeY);

                    nodeSizeX.AppendChild(textSizeX);
                    nodeSizeY.AppendChild(textSizeY);

                    size.AppendChild(nodeHeight);
                    size.AppendChild(nodeWidth);

                    nodeHeight.AppendChild(textHeight);
                    nodeWidth.AppendChild(textWidth);

                    infoModuleShape.AppendChild(pos);
                    infoModuleShape.AppendChild(size);

                    modDic.AppendChild(infoModuleShape);
                }
                else if (element is IOShape)
                {
                    IOShape myio = (IOShape)element;

                    XmlElement infoIOShape = doc.CreateElement("IOShape");
                    // Name is the key the loaders and BuildIOShapes match on; IO layout is
                    // restored by name, not by id.
                    infoIOShape.SetAttribute("Name", myio.Name);

                    XmlElement pos = doc.CreateElement("Pos");
                    XmlElement size = doc.CreateElement("Size");

                    XmlElement nodeSizeX = doc.CreateElement("X");
                    XmlElement nodeSizeY = doc.CreateElement("Y");
                    XmlElement nodeHeight = doc.CreateElement("Height");
                    XmlElement nodeWidth = doc.CreateElement("Width");

                    XmlText textSizeX = doc.CreateTextNode(element.X.ToString());
                    XmlText textSizeY = doc.CreateTextNode(element.Y.ToString());
                    XmlText textHeight = doc.CreateTextNode(element.Size.Height.ToString());
                    XmlText textWidth = doc.CreateTextNode(element.Size.Width.ToString());


                    pos.AppendChild(nodeSizeX);
                    pos.AppendChild(nodeSizeY);

                    nodeSizeX.AppendChild(textSizeX);
                    nodeSizeY.AppendChild(textSizeY);

                    size.AppendChild(nodeHeight);
                    size.AppendChild(nodeWidth);

                    nodeHeight.AppendChild(textHeight);
                    nodeWidth.AppendChild(textWidth);

                    infoIOShape.AppendChild(pos);
                    infoIOShape.AppendChild(size);

                    ioShape.AppendChild(infoIOShape);
                }
            }

            // The whole document is serialised to one string and sent in a single setConfiguration
            // call.
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                {
                    doc.WriteTo(xmlTextWriter);
                    String file = stringWriter.ToString();
                    this.MainForm.Server.LorbeDexService.setConfiguration(this.MainForm.Server.SessionID,
                                                                   Services.ConfigurationFileType.CLIENT,
                                                                   this.MainForm.ConfigID,
                                                                   _room.header.id,
                                                                   file);
                }
            }

        }
        #endregion
    }
}
