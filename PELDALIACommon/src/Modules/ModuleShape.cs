using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;

using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using Aurora.Utils;

using PELDALIA.Common.Drivers;
using PELDALIA.Common.Macros;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils;
using Size = System.Drawing.Size;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// Module shape.
    /// Shape to display a module in the diagram.
    /// </summary>
    [Serializable]
    public class ModuleShape : Shape, IModule, ISerializable
    {
        /// <summary>
        /// Minimum width that the shape can have.
        /// </summary>
        private const int _MIN_WIDTH = 16;
        /// <summary>
        /// Minimum height that the shape can have.
        /// </summary>
        private const int _MIN_HEIGHT = 16;
        /// <summary>
        /// ID number.
        /// </summary>
        protected long _id;
        /// <summary>
        /// Type name.
        /// </summary>
        [NonSerialized]
        protected string _type;
        /// <summary>
        /// Ports.
        /// </summary>
        [NonSerialized]
        protected ModulePort[] _ports;
        /// <summary>
        /// Determines if the module can be turned on.
        /// </summary>
        [NonSerialized]
        protected bool _can_turn_on;
        /// <summary>
        /// Determines if the module can be turned off.
        /// </summary>
        [NonSerialized]
        protected bool _can_turn_off;
        /// <summary>
        /// Panel form.
        /// </summary>
        [NonSerialized]
        protected ModulePanel _panel;
        /// <summary>
        /// Panel information.
        /// </summary>
        protected object _panel_information;
        /// <summary>
        /// Notes.
        /// </summary>
        [NonSerialized]
        protected ToolStripDropDown _notes;

        /// <summary>
        /// Position of input ports.
        /// </summary>
        [NonSerialized]
        private Dictionary<int, PointF> _input_ports;
        /// <summary>
        /// Position of output ports.
        /// </summary>
        [NonSerialized]
        private Dictionary<int, PointF> _output_ports;
        /// <summary>
        /// Position of input-output ports.
        /// </summary>
        [NonSerialized]
        private Dictionary<int, PointF> _inout_ports;

        /// <summary>
        /// Driver.
        /// </summary>
        [NonSerialized]
        protected ADriver _driver;
        #region Event definitions

        /// <summary>
        /// Occurs when the panel has been created.
        /// </summary>
        public event EventHandler PanelCreated;
        /// <summary>
        /// Notifies the creation of the module panel.
        /// </summary>
        protected void onPanelCreated()
        {
            if (PanelCreated != null)
                PanelCreated(this, null);
        }

        /// <summary>
        /// Occurs before connecting the module to another.
        /// </summary>
        public event CancellableConnectionEventHandler Connecting;
        /// <summary>
        /// Notifies that the module is trying to connect.
        /// </summary>
        /// <param name="module">Module try to connect.</param>
        /// <param name="type">Connection type.</param>
        /// <returns>True if the module can connect, false otherwise.</returns>
        protected bool onConnecting(IModule module, ConnectionType type)
        {
            // A handler vetoes by setting cancel to true through the ref argument. With no
            // subscribers the operation is allowed.
            bool cancel = false;

            if (Connecting != null)
                Connecting(this, module, type, ref cancel);

            return !cancel;
        }
        /// <summary>
        /// Occurs before disconnecting the module from another.
        /// </summary>
        public event CancellableConnectionEventHandler Disconnecting;
        /// <summary>
        /// Notifies that the module is going to disconnect.
        /// </summary>
        /// <param name="module">Module try to disconnect from.</param>
        /// <param name="type">Connection type.</param>
        /// <returns>True if the module can disconnect, false otherwise.</returns>
        protected bool onDisconnecting(IModule module, ConnectionType type)
        {
            bool cancel = false;

            if (Disconnecting != null)
                Disconnecting(this, module, type, ref cancel);

            return !cancel;
        }

        /// <summary>
        /// Occurs after the module is connected to another.
        /// </summary>
        public event ConnectionEventHandler Connected;
        /// <summary>
        /// Notifies that the module has been connected.
        /// </summary>
        /// <param name="module">Module connected to.</param>
        /// <param name="type">Connection type.</param>
        protected void onConnected(IModule module, ConnectionType type)
        {
            if (Connected != null)
                Connected(this, module, type);
        }
        /// <summary>
        /// Occurs after the module is disconnected to another.
        /// </summary>
        public event ConnectionEventHandler Disconnected;
        /// <summary>
        /// Notifies that the module has been disconnected.
        /// </summary>
        /// <param name="module">Module disconnected from.</param>
        /// <param name="type">Connection type.</param>
        protected void onDisconnected(IModule module, ConnectionType type)
        {
            if (Disconnected != null)
                Disconnected(this, module, type);
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the ModuleShape class.
        /// </summary>
        /// <param name="driver">Driver to which the module belongs to.</param>
        /// <param name="id">Unique identifier.</param>
        /// <param name="type">Type name.</param>
        /// <param name="name">Module name.</param>
        /// <param name="notes">Module notes.</param>
        /// <param name="ports">Module ports.</param>
        /// <param name="can_turn_on">Determines if the module can be turned on.</param>
        /// <param name="can_turn_off">Determines if the module can be turned off.</param>
        /// <param name="icon">Module icon.</param>
        public ModuleShape(ADriver driver, long id, string type, string name, string notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off, Bitmap icon)
            : base(DiagramManager.Diagram, name)
        {
            _driver = driver;
            _id = id;
            _type = type;
            //Store just the input-output and input only ports.
            List<ModulePort> pts = new List<ModulePort>();
            // Only ports that are input, output or both are kept, so indexes into _ports can
            // differ from indexes into the array passed in. Every link point index and port
            // location key refers to a position in this filtered array.
            foreach (ModulePort port in ports)
                if (port.IsInPort || port.IsOutPort)
                    pts.Add(port);
            
            _ports = pts.ToArray();
            _can_turn_on = can_turn_on;
            _can_turn_off = can_turn_off;
            Image = icon;

            // The notes are created before init() so _notes exists whenever the context menu or
            // removal code reads it. init() must run after _ports is assigned because it lays the
            // ports out from that array.
            createNotes(notes);
            init();
        }
        /// <summary>
        /// Initializes a new instance of the ModuleShape class.
        /// </summary>
        /// <param name="driver">Driver to which the module belongs to.</param>
        /// <param name="id">Unique identifier.</param>
        /// <param name="type">Type name.</param>
        /// <param name="name">Module name.</param>
        /// <param name="notes">Module notes.</param>
        /// <param name="ports">Module ports.</param>
        /// <param name="can_turn_on">Determines if the module can be turned on.</param>
        /// <param name="can_turn_off">Determines if the module can be turned off.</param>
        public ModuleShape(ADriver driver, long id, string type, string name, string notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off)
            : this(driver, id, type, name, notes, ports, can_turn_on, can_turn_off, Properties.Resources.unknown)
        { }

        /// <summary>
        /// This constructor copies every value from a registered ModuleShapeInfo, the same source
        /// deserialization uses.
        /// </summary>
        public ModuleShape(ModuleShapeInfo info)
            : this(info.Driver, info.Id, info.Type, info.Name, info.Notes, info.Ports, info.CanTurnOn, info.CanTurnOff, info.Image)
        { }

        private void init()
        {
            //Initializes the information of the ports.
            if(_ports == null)
                _ports = new ModulePort[0];

            // Owner is set before the handlers are attached. The handlers forward an event only
            // when sender.Owner == this, so without this assignment every port event would be
            // dropped.
            for (int idx = 0; idx < _ports.Length; ++idx) {
                _ports[idx].Owner = this;
                _ports[idx].Connecting += new CancellableConnectionPortEventHandler(portConnecting);
                _ports[idx].Disconnecting += new CancellableConnectionPortEventHandler(portDisconnecting);
                _ports[idx].Connected += new ConnectionPortEventHandler(portConnected);
                _ports[idx].Disconnected += new ConnectionPortEventHandler(portDisconnected);
            }
            setPortsLocations();

            ShowName = true;
        }

        /// <summary>
        /// The notes appear as a drop-down holding a read-only, yellow 64 x 64 text box. AutoSize
        /// is turned off on the host so it keeps the control's size.
        /// </summary>
        private void createNotes(string notes)
        {
            //Creates the notes for the module.
            _notes = new ToolStripDropDown();
            //Internal control.
            RichTextBox txt = new RichTextBox();
            txt.ReadOnly = true;
            txt.BorderStyle = BorderStyle.None;
            txt.BackColor = Color.Yellow;
            txt.Text = notes;
            txt.Size = new Size(64, 64);
            txt.Margin = Padding.Empty;

            ToolStripControlHost tsch = new ToolStripControlHost(txt);
            tsch.Margin = Padding.Empty;
            tsch.AutoSize = false;

            _notes.Items.Add(tsch);
        }

        #region Connections

        private void portConnecting(ModulePort sender, ModulePort port, ConnectionType type, ref bool cancel)
        {
            // Events are forwarded only for ports this shape owns. The |= keeps a veto that an
            // earlier handler already set, so a later handler here can add a cancel but never
            // clear one.
            if(sender.Owner == this)
                cancel |= !onConnecting(port.Owner, type);
        }
        private void portDisconnecting(ModulePort sender, ModulePort port, ConnectionType type, ref bool cancel)
        {
            if(sender.Owner == this)
                cancel |= !onDisconnecting(port.Owner, type);
        }

        private void portConnected(ModulePort sender, ModulePort port, ConnectionType type)
        {
            if(sender.Owner == this)
                onConnected(port.Owner, type);
        }
        private void portDisconnected(ModulePort sender, ModulePort port, ConnectionType type)
        {
            if(sender.Owner == this)
                onDisconnected(port.Owner, type);
        }
        #endregion

        #region Events and other methods

        private void _panel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The panel's information is copied when the form closes. It then stays readable after
            // the form is disposed. Unlike the panel itself, _panel_information is not marked
            // NonSerialized.
            if (_panel != null)
            {
                _panel_information = _panel.Information;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the panel information.
        /// </summary>
        public object PanelInformation
        {
            get { return _panel_information; }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public long Id
        {
            get { return _id; }
        }
        /// <summary>
        /// Gets the type name.
        /// </summary>
        public string Type
        {
            get { return _type; }
        }
        /// <summary>
        /// Gets or sets the module notes.
        /// </summary>
        public string Notes
        {
            get
            {
                // The getter returns the text of the first hosted TextBoxBase, or null if there is
                // none. The setter writes to that same control only.
                foreach (ToolStripItem ti in _notes.Items)
                {
                    ToolStripControlHost tsch = ti as ToolStripControlHost;
                    if (tsch != null)
                    {
                        TextBoxBase txtbase = tsch.Control as TextBoxBase;
                        if (txtbase != null)
                        {
                            return txtbase.Text;
                        }
                    }
                }

                return null;
            }
            set
            {
                foreach (ToolStripItem ti in _notes.Items)
                {
                    ToolStripControlHost tsch = ti as ToolStripControlHost;
                    if (tsch != null)
                    {
                        TextBoxBase txtbase = tsch.Control as TextBoxBase;
                        if (txtbase != null)
                        {
                            txtbase.Text = value;
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the module ports.
        /// </summary>
        public ModulePort[] Ports
        {
            get { return _ports; }
        }
        /// <summary>
        /// Gets all the modules this module has as input.
        /// </summary>
        public List<IModule> InputModules
        {
            get
            {
                List<IModule> lst = new List<IModule>();

                // One entry is added per connection, so a module linked through several ports
                // appears several times.
                foreach (ModulePort port in _ports)
                    foreach (ModulePort connected_to in port.Outputs)
                        lst.Add(connected_to.Owner);

                return lst;
            }
        }
        /// <summary>
        /// Gets all the modules this module has as output.
        /// </summary>
        public List<IModule> OutputModules
        {
            get
            {
                List<IModule> lst = new List<IModule>();

                foreach (ModulePort port in _ports)
                    foreach (ModulePort connected_to in port.Inputs)
                        lst.Add(connected_to.Owner);

                return lst;
            }
        }
        /// <summary>
        /// Gets all the modules this module is connected to.
        /// </summary>
        public List<IModule> ConnectedModules
        {
            get
            {
                // InputModules builds a new list on every call, so appending the outputs to it
                // does not change any stored state.
                List<IModule> lst = InputModules;

                lst.AddRange(OutputModules);

                return lst;
            }
        }

        /// <summary>
        /// Gets the driver.
        /// </summary>
        public ADriver Driver
        {
            get { return _driver; }
        }
        #endregion

        #region Shape editor

        /// <summary>
        /// Render this element's image.
        /// </summary>
        protected override void draw(Graphics g)
        {
            base.draw(g);

            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            format.LineAlignment = StringAlignment.Center;

            format.Alignment = StringAlignment.Far;
            foreach (KeyValuePair<int, PointF> p in _input_ports)
            {
                // Port points are relative to the shape, so Location is added. The 8 x 8 box is
                // offset by 4 so the circle is centred on the point.
                g.DrawEllipse(Pens.Green, new RectangleF(Location.X + p.Value.X - 4, Location.Y + p.Value.Y - 4, 8, 8));
            }

            format.Alignment = StringAlignment.Near;
            foreach (KeyValuePair<int, PointF> p in _output_ports)
            {
                g.DrawEllipse(Pens.Red, new RectangleF(Location.X + p.Value.X - 4, Location.Y + p.Value.Y - 4, 8, 8));
            }

            format.Alignment = StringAlignment.Center;
            foreach (KeyValuePair<int, PointF> p in _inout_ports)
            {
                g.DrawEllipse(Pens.Orange, new RectangleF(Location.X + p.Value.X - 4, Location.Y + p.Value.Y - 4, 8, 8));
            }
        }
        #endregion

        #region AElement overrides

        /// <summary>
        /// Gets or sets the shape's size.
        /// </summary>
        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // The size is clamped to at least 16 x 16. The ports are laid out from the new
                // value before base.Size is assigned, because setPortsLocations(Size) would still
                // read the old size at that point.
                if (value.Width < _MIN_WIDTH)
                    value.Width = _MIN_WIDTH;
                if (value.Height < _MIN_HEIGHT)
                    value.Height = _MIN_HEIGHT;

                setPortsLocations(value);
                base.Size = value;
            }
        }
        /// <summary>
        /// Gets the rectangle area where the shape is in the diagram.
        /// </summary>
        public override Rectangle DrawingRectangle
        {
            get
            {
                // The area is grown by 4 on every side, the radius of the port circles drawn
                // centred on the edges, so the half of each circle outside the shape is also
                // repainted.
                return Rectangles.Union(base.DrawingRectangle,
                    new Rectangle(Location.X - 4, Location.Y - 4, Size.Width + 8, Size.Height + 8));
            }
        }

        /// <summary>
        /// Occurs when the shape is removed from the diagram.
        /// </summary>
        protected override void onRemoved()
        {
            // The notes and the panel are closed so they do not remain on screen after the shape
            // leaves the diagram.
            base.onRemoved();

            hideNotes();
            closePanel();
        }
        #endregion

        #region AConnectable overrides

        /// <summary>
        /// Gets the list of points this element can be connected.
        /// </summary>
        public override List<Point> GetAllConnectablePoints()
        {
            // Points are listed in the order of the _ports indexes, which the links store as
            // their point indexes.
            List<Point> lst = new List<Point>();
            PointF pt;
            for (int i = 0; i < _ports.Length; i++)
                if (_inout_ports.TryGetValue(i, out pt) || _input_ports.TryGetValue(i, out pt) || _output_ports.TryGetValue(i, out pt))
                    lst.Add(Location + new Size((int)pt.X, (int)pt.Y));

            return lst;
        }

        /// <summary>
        /// Chooses the port location to connect to.
        /// Using the link tags as port ids.
        /// </summary>
        /// <param name="link">Link.</param>
        /// <param name="endpoint">Other endpoint to connect to.</param>
        /// <param name="this_endpoint_type">The link endpoint type target of this endpoint.</param>
        /// <returns>True if a location was chosen, false otherwise.</returns>
        public override bool ChoosePortToConnect(Link link, IConnectable endpoint, LinkEndpointType this_endpoint_type)
        {
            //Try to connect with a module shape.
            if(endpoint != null && endpoint is ModuleShape && base.ChoosePortToConnect(link, endpoint, this_endpoint_type))
            {
                List<ModulePort> available_ports = new List<ModulePort>();
                List<ModulePort> src_ports = new List<ModulePort>();

                // When this shape is the origin, its port acts as an output. The candidates on the
                // other shape are its input ports, unless the link's destination tag already fixes
                // a single port.
                switch(this_endpoint_type)
                {
                    case LinkEndpointType.ORIGIN:
                        //Try with the link tags.
                        if(link.OriginTag != null && link.OriginTag is ModulePort)
                        {
                            // If the origin tag names a port that is not found here, nothing is
                            // assigned and the code falls through to break. With no candidates
                            // collected, the method returns false.
                            for(int i = 0; i < _ports.Length; i++)
                            {
                                if(_ports[i].Id == ((ModulePort)link.OriginTag).Id)
                                {
                                    link.OriginPointIndex = i;
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if(link.DestinationTag != null && link.DestinationTag is ModulePort)
                                src_ports.Add((ModulePort)link.DestinationTag);
                            else
                            {
                                foreach(ModulePort port in ((ModuleShape)endpoint).Ports)
                                    if(port.IsInPort)
                                        src_ports.Add(port);
                            }
                            //Search a suitable port to connect.
                            foreach(ModulePort cur_port in _ports)
                                foreach(ModulePort src_port in src_ports)
                                    if(cur_port.CanConnectWith(src_port.Id, ConnectionType.OUTPUT) && src_port.CanConnectWith(cur_port.Id, ConnectionType.INPUT))
                                    {
                                        available_ports.Add(cur_port);
                                        // The break adds each of this shape's ports at most once,
                                        // however many remote ports accept it.
                                        break;
                                    }

                            // A single match is applied without asking the user. Two or more
                            // matches go to the selection dialog below.
                            if(available_ports.Count == 1)
                            {
                                for(int i = 0; i < _ports.Length; i++)
                                {
                                    if(_ports[i].Id == available_ports[0].Id)
                                    {
                                        link.OriginPointIndex = i;
                                        link.OriginTag = _ports[i];
                                        return true;
                                    }
                                }
                            }
                        }
                        break;

                    // This case mirrors the origin case. Here this shape is the destination, so
                    // its port acts as an input, and the remote candidates are output ports.
                    case LinkEndpointType.DESTINATION:
                        //Try with the link tags.
                        if(link.DestinationTag != null && link.DestinationTag is ModulePort)
                        {
                            for(int i = 0; i < _ports.Length; i++)
                            {
                                if(_ports[i].Id == ((ModulePort)link.DestinationTag).Id)
                                {
                                    link.DestinationPointIndex = i;
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if(link.OriginTag != null && link.OriginTag is ModulePort)
                                src_ports.Add((ModulePort)link.OriginTag);
                            else
                            {
                                foreach(ModulePort port in ((ModuleShape)endpoint).Ports)
                                    if(port.IsOutPort)
                                        src_ports.Add(port);
                            }
                            //Search a suitable port to connect.
                            foreach(ModulePort cur_port in _ports)
                                foreach(ModulePort src_port in src_ports)
                                    if(cur_port.CanConnectWith(src_port.Id, ConnectionType.INPUT) & src_port.CanConnectWith(cur_port.Id, ConnectionType.OUTPUT))
                                    {
                                        available_ports.Add(cur_port);
                                        break;
                                    }

                            if(available_ports.Count == 1)
                            {
                                for(int i = 0; i < _ports.Length; i++)
                                {
                                    if(_ports[i].Id == available_ports[0].Id)
                                    {
                                        link.DestinationPointIndex = i;
                                        link.DestinationTag = _ports[i];
                                        return true;
                                    }
                                }
                            }
                        }
                        break;
                }

                //If there are more suitable results, show those to the user.
                if(available_ports.Count > 0)
                {
                    //Create the form and the controls.
                    Form frm = new Form();
                    // The dialog is built at run time and shows only the ports that passed the
                    // compatibility test. Choosing OK binds the link to the selected port.
                    frm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    frm.Text = Properties.LResources.Modules_ModuleShape_ConnectPortTitle;

                    Label lblText = new Label();
                    lblText.Text = string.Format(Properties.LResources.Modules_ModuleShape_ConnectPortMessage, Name);
                    lblText.Size = lblText.PreferredSize;
                    lblText.Location = new Point(2, 2);
                    frm.Controls.Add(lblText);

                    ComboBox cmbPort = new ComboBox();
                    cmbPort.Items.AddRange(available_ports.ToArray());
                    if(available_ports.Count > 0)
                        cmbPort.SelectedIndex = 0;
                    cmbPort.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbPort.Location = new Point(lblText.Left, lblText.Bottom + 2);
                    frm.Controls.Add(cmbPort);

                    Button btn = new Button();
                    btn.Text = Properties.LResources.General_OK;
                    btn.DialogResult = DialogResult.OK;
                    btn.Location = new Point(lblText.Left, cmbPort.Bottom + 2);
                    frm.Controls.Add(btn);
                    frm.Size = frm.PreferredSize;
                    //Show form to the user and get the result.
                    if(frm.ShowDialog() == DialogResult.OK && cmbPort.SelectedIndex >= 0)
                    {
                        // If the selected port's id is not found, idx stays -1 and is still
                        // written to the link.
                        int idx = -1;
                        //Get the port index from the id.
                        for(int i = 0; i < _ports.Length; i++)
                            if(_ports[i].Id == ((ModulePort)cmbPort.SelectedItem).Id)
                                idx = i;
                        //Set the port index and the link tag to use.
                        switch(this_endpoint_type)
                        {
                            case LinkEndpointType.ORIGIN:
                                // The tag is stored together with the index. Connect and
                                // Disconnect read the ports from the tags, not from the index.
                                link.OriginTag = cmbPort.SelectedItem;
                                link.OriginPointIndex = idx;
                                return true;

                            case LinkEndpointType.DESTINATION:
                                link.DestinationTag = cmbPort.SelectedItem;
                                link.DestinationPointIndex = idx;
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Connects with another endpoint through a link.
        /// </summary>
        /// <param name="link">Link.</param>
        /// <param name="this_endpoint_type">The link endpoint type target of this endpoint.</param>
        public override void Connect(Link link, LinkEndpointType this_endpoint_type)
        {
            // Port-level wiring happens only when both ends already carry a ModulePort tag. The
            // origin side calls ConnectTo and the destination side calls ConnectFrom. The base
            // connect always runs.
            ModulePort origin = link.OriginTag as ModulePort;
            ModulePort dest = link.DestinationTag as ModulePort;

            if (origin != null && dest != null)
            {
                switch (this_endpoint_type)
                {
                    case LinkEndpointType.ORIGIN:
                        origin.ConnectTo(dest);
                        break;
                    case LinkEndpointType.DESTINATION:
                        dest.ConnectFrom(origin);
                        break;
                }
            }
            base.Connect(link, this_endpoint_type);
        }
        /// <summary>
        /// Disconnects two endpoints given a link.
        /// </summary>
        /// <param name="link">Link to disconnect.</param>
        public override void Disconnect(Link link)
        {
            ModulePort origin = link.OriginTag as ModulePort;
            ModulePort dest = link.DestinationTag as ModulePort;

            if (origin != null && dest != null)
            {
                // These are separate checks rather than an else. A link whose two ends are both
                // this shape disconnects on both sides.
                if (link.Origin == this)
                {
                    origin.DisconnectTo(dest);
                }
                if (link.Destination == this)
                {
                    dest.DisconnectFrom(origin);
                }
            }
            base.Disconnect(link);
        }
        #endregion

        #region General

        /// <summary>
        /// Processes the mouse double click event.
        /// </summary>
        protected override void onDoubleClick()
        {
            showPanel();
        }
        /// <summary>
        /// Processes the mouse clicked event.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void onClick(MouseEventArgs e)
        {
            // The menu is built fresh on every right click, so subclasses that override
            // GetContextMenu can add items each time.
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                GetContextMenu(ref menu);

                if (menu != null)
                    menu.Show(_diagram, e.Location);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the module port by a given port id.
        /// </summary>
        /// <param name="port_id">Module port identifier.</param>
        /// <returns>The module port if found and null otherwise.</returns>
        public ModulePort FindPort(long port_id)
        {
            // This is a linear search that returns the first port with the id, or null if none
            // matches.
            for (int i = 0; i < _ports.Length; i++)
            {
                if (port_id == _ports[i].Id)
                    return _ports[i];
            }
            return null;
        }

        /// <summary>
        /// Gets the module panel.
        /// </summary>
        /// <returns>Module panel.</returns>
        public virtual ModulePanel GetPanel()
        {
            // The base shape has no panel. Subclasses override this together with HasPanel, and
            // showPanel requires HasPanel to be true.
            return null;
        }
        /// <summary>
        /// Determines if the module has a panel.
        /// </summary>
        public virtual bool HasPanel
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the context menu to display when the right button is pressed.
        /// </summary>
        /// <param name="menu">Contextual menu, shape menu options.</param>
        public virtual void GetContextMenu(ref ContextMenuStrip menu)
        {
            if (menu != null)
            {
                ToolStripMenuItem notes = null;
                //Private events.
                EventHandler toggle_notes = delegate(object sender, EventArgs e)
                {
                    // The on/off state of the notes is read from the item's image. The image is
                    // set exactly when the notes are shown.
                    if (notes.Image != null)
                    {
                        this.hideNotes();
                        notes.Image = null;
                    }
                    else
                    {
                        this.showNotes();
                        notes.Image = Properties.Resources.sticky;
                    }
                };
                EventHandler open_panel = delegate(object sender, EventArgs e)
                {
                    this.showPanel();
                };
                EventHandler delete = delegate(object sender, EventArgs e)
                {
                    _diagram.RemoveElement(this);
                };
                //Create menu items.
                if (this.HasPanel)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(string.Format(Properties.LResources.Modules_ModuleShape_OpenPanel, Name), Properties.Resources.panel, open_panel);
                    item.Name = Properties.LResources.Modules_ModuleShape_OpenPanel;
                    // The panel entry always goes first, followed by its own separator.
                    menu.Items.Insert(0, item);
                    menu.Items.Insert(1, new ToolStripSeparator());
                }
                // A separator is added only when the menu is not empty and does not already end
                // with one, so two separators never appear next to each other.
                if(menu.Items.Count > 0 && !(menu.Items[menu.Items.Count - 1] is ToolStripSeparator))
                {
                    menu.Items.Add(new ToolStripSeparator());
                }
                menu.Items.Add(Properties.LResources.General_Delete, Properties.Resources.delete, delete).Name = Properties.LResources.General_Delete;
                menu.Items.Add(new ToolStripSeparator());
                notes = new ToolStripMenuItem(Properties.LResources.Modules_ModuleShape_Notes);
                notes.Name = Properties.LResources.Modules_ModuleShape_Notes;
                // The initial image reflects whether the notes are currently visible, so the
                // toggle starts from the right state.
                notes.Image = _notes.Visible ? Properties.Resources.sticky : null;
                notes.Click += new EventHandler(toggle_notes);
                menu.Items.Add(notes);
                menu.Items.Add(Properties.LResources.General_Help, Properties.Resources.help, new EventHandler(delegate(object sender, EventArgs e)
                {
                })).Name = Properties.LResources.General_Help;
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Show the module panel.
        /// </summary>
        protected void showPanel()
        {
            // An action is recorded only when this shape is the recorder's current module. The
            // replay delegate looks up Recorder.CurrentModule when it runs, so the recorded action
            // targets whichever module is current at replay time, not this instance.
            if (Recorder.CurrentModule == this)
                Recorder.AddAction(this, string.Format(Properties.LResources.Macros_MacroAction_OpenPanel, Name),
                    new ThreadStart(delegate()
                    {
                        showPanel((ModuleShape)Recorder.CurrentModule);
                    }));

            showPanel(this);
        }
        /// <summary>
        /// Closes the module panel.
        /// </summary>
        protected void closePanel()
        {
            // closePanel(this) is evaluated first, so a close action is recorded only when a panel
            // was actually open and was closed.
            if (closePanel(this) && Recorder.CurrentModule == this)
                Recorder.AddAction(this, string.Format(Properties.LResources.Macros_MacroAction_ClosePanel, Name),
                    new ThreadStart(delegate()
                    {
                        closePanel((ModuleShape)Recorder.CurrentModule);
                    }));
        }
        private void setPortsLocations(Size size)
        {
            if(_ports != null)
            {
                List<int> input_ports = new List<int>();
                List<int> output_ports = new List<int>();
                List<int> inout_ports = new List<int>();
                //Get the index of all ports.
                for(int i = 0; i < _ports.Length; i++)
                {
                    if(_ports[i].IsInPort && _ports[i].IsOutPort)
                    {
                        inout_ports.Add(i);
                    }
                    else if(_ports[i].IsInPort)
                    {
                        input_ports.Add(i);
                    }
                    else if(_ports[i].IsOutPort)
                    {
                        output_ports.Add(i);
                    }
                }
                //Get the locations.
                _input_ports = getInputPortsLocations(size, input_ports);
                _output_ports = getOutputPortsLocations(size, output_ports);
                _inout_ports = getInOutPortsLocations(size, inout_ports);
            }
            //Notify editors a repaint is need it.
            base.onMoved(Location, this.Location);
        }
        /// <summary>
        /// Gets the input ports positions.
        /// </summary>
        /// <param name="size">Module size.</param>
        /// <param name="input_ports">Input only ports index.</param>
        /// <returns>Location of input ports.</returns>
        protected virtual Dictionary<int, PointF> getInputPortsLocations(Size size, List<int> input_ports)
        {
            Dictionary<int, PointF> dic = new Dictionary<int, PointF>();

            //No clever, but works
            double space = size.Height / (input_ports.Count + 1);
            //All in the left side.
            for(int i = 0; i < input_ports.Count; i++)
            {
                PointF pt = new PointF(0, (float)((i + 1) * space));
                dic.Add(input_ports[i], pt);
            }

            return dic;
        }
        /// <summary>
        /// Gets the output ports positions.
        /// </summary>
        /// <param name="size">Module size.</param>
        /// <param name="output_ports">Output only ports index.</param>
        /// <returns>Location of output ports.</returns>
        protected virtual Dictionary<int, PointF> getOutputPortsLocations(Size size, List<int> output_ports)
        {
            Dictionary<int, PointF> dic = new Dictionary<int, PointF>();

            //Same as in the input ports.
            double space = size.Height / (output_ports.Count + 1);
            for(int i = 0; i < output_ports.Count; i++)
            {
                // Output-only ports sit on the right edge, at x = width, and are spaced the same
                // way as the inputs on the left.
                PointF pt = new PointF(size.Width, (float)((i + 1) * space));
                dic.Add(output_ports[i], pt);
            }

            return dic;
        }
        /// <summary>
        /// Gets the input-output ports positions.
        /// </summary>
        /// <param name="size">Module size.</param>
        /// <param name="inout_ports">Input - output ports index.</param>
        /// <returns>Location of input - output ports.</returns>
        protected virtual Dictionary<int, PointF> getInOutPortsLocations(Size size, List<int> inout_ports)
        {
            Dictionary<int, PointF> dic = new Dictionary<int, PointF>();

            //An fair distribution between top and bottom.
            double space_top = size.Width / (Math.Ceiling((double)inout_ports.Count / 2) + 1);
            double space_bottom = size.Width / (Math.Floor((double)inout_ports.Count / 2) + 1);
            for(int i = 0; i < inout_ports.Count; i++)
            {
                // i / 2 is the position within that port's own row. This holds for both rows
                // because the rows alternate.
                PointF pt = i % 2 == 0 ? new PointF((float)((i / 2 + 1) * space_top), 0) : new PointF((float)((i / 2 + 1) * space_bottom), size.Height);
                dic.Add(inout_ports[i], pt);
            }

            return dic;
        }
        
        private void setPortsLocations()
        {
            setPortsLocations(Size);
        }

        private static void showPanel(ModuleShape module)
        {
            //Show the module panel.
            if (module.HasPanel)
            {
                //If there is no panel or is closed, create or re-create the panel.
                if (module._panel == null || module._panel.IsDisposed)
                {
                    module._panel = module.GetPanel();

                    // GetPanel() may return null. In that case no event is raised and nothing is
                    // shown.
                    if (module._panel != null)
                    {
                        module.onPanelCreated();

                        // The close handler is attached before Show so that the information is
                        // captured whenever this panel closes.
                        module._panel.FormClosed += new FormClosedEventHandler(module._panel_FormClosed);
                        module._panel.Show();
                    }
                }
                else
                {
                    module._panel.Focus();
                }
            }
        }
        private static bool closePanel(ModuleShape module)
        {
            if (module.HasPanel && module._panel != null && !module._panel.IsDisposed)
            {
                MiscForms.PerformThreadSafe(module._panel, delegate() { module._panel.Close(); });
                // This returns true once the close has been requested through PerformThreadSafe.
                return true;
            }
            return false;
        }

        private void showNotes()
        {
            //Display the notes.
            _notes.Show(_diagram, Location.X + Size.Width, Location.Y);
        }
        private void hideNotes()
        {
            //Hide the notes.
            _notes.Hide();
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the ModuleShape class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context</param>
        public ModuleShape(SerializationInfo info, StreamingContext context)
            : base(DiagramManager.Diagram)
        {
            //Get all the fields serialized.
            Serialization.SetObjectData(this, typeof(ModuleShape), info, context, deserializeFieldNotFound);

            //Set the parameters.
            try
            {
                // Location and Size are optional in the stored data. If either is missing, the
                // default is kept. Assigning Size here runs the layout while _ports is still null,
                // so only the repaint notification happens at this point.
                Location = (Point)info.GetValue(Properties.InternalResources.UI_ModuleShape_LocationSerializationID, typeof(Point));
            }
            catch { }   //Just in case doesn't exist.
            try
            {
                Size = (Size)info.GetValue(Properties.InternalResources.UI_ModuleShape_SizeSerializationID, typeof(Size));
            }
            catch { }   //Just in case doesn't exist.

            // The driver, type, notes, ports and flags are not saved. They come from the module
            // information registered under the same id. The ports are filtered here the same way
            // as in the main constructor.
            ModuleShapeInfo mod_info = DiagramManager.FindModuleInfo(_id);
            if (mod_info != null)
            {
                //Set the local fields.
                _driver = mod_info.Driver;
                _type = mod_info.Type;
                createNotes(mod_info.Notes);
                List<ModulePort> pts = new List<ModulePort>();
                foreach (ModulePort port in mod_info.Ports)
                    if (port.IsInPort || port.IsOutPort)
                        pts.Add(port);

                _ports = pts.ToArray();
                _can_turn_on = mod_info.CanTurnOn;
                _can_turn_off = mod_info.CanTurnOff;
                Name = mod_info.Name;
                Image = mod_info.Image;

                // init() lays the ports out again with the restored Size, now that _ports is set.
                init();
            }
            else
            {
                // When no module information matches the id, init() is not run and _ports and
                // _notes remain null.
                MessageBoxs.ShowError(Properties.LResources.Modules_ModuleShape_DeserializationErrorTitle, string.Format(Properties.LResources.Modules_ModuleShape_DeserializationErrorIdNotFound, _id));
            }
        }

        /// <summary>
        /// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //Serialize the module fields.
            Serialization.GetObjectData(this, typeof(ModuleShape), info, context);

            //Save the shape parameters.
            info.AddValue(Properties.InternalResources.UI_ModuleShape_LocationSerializationID, Location);
            // These keys must match the ones read in the deserialization constructor.
            info.AddValue(Properties.InternalResources.UI_ModuleShape_SizeSerializationID, Size);
        }

        /// <summary>
        /// Occurs when there was a field in the serialized object which the module didn't have at the
        /// serialization time.
        /// </summary>
        /// <param name="target">Target object being deserialized.</param>
        /// <param name="fieldInfo">Field information.</param>
        /// <param name="exception">Exception occurred.</param>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected virtual void deserializeFieldNotFound(object target, FieldInfo fieldInfo, Exception exception, SerializationInfo info, StreamingContext context)
        {
        }
        #endregion

        /// <summary>
        /// This is implemented explicitly so that IModule sees the shape's base Name.
        /// </summary>
        string IModule.Name
        {
            get { return base.Name; }
        }
    }
}
