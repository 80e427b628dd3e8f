/*
 * Base for diagram shapes that own an array of module ports and decide which port a link end
 * attaches to. When a link connects, ChoosePortToConnect either reuses the port already stored in
 * the link's tag for this end, or gathers candidate ports from the other shape and keeps this
 * shape's free ports that both sides accept. One match is taken automatically and several are
 * offered in a dialog. The chosen port goes into the link's tag, its index in the ports array
 * becomes the link's point index, and its IsConnected flag is set. The port dictionaries and panel
 * fields are plain storage for derived shapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Runtime.Serialization;

using LorbeDex.Structure;

using Aurora;
using Aurora.Diagramming;

using Aurora.Utils;
using Aurora.Diagramming.Elements;
using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex.Shapes
{
    /// <summary>
    /// GetObjectData at the end is virtual with an empty body, and RoomShape, which implements
    /// ISerializable, inherits it unchanged.
    /// </summary>
    [Serializable]
    public abstract class ClientShape: Shape
    {
        #region fields
        /// <summary>
        /// RoomShape sizes itself to 150 by 120 from these two constants.
        /// </summary>
        protected const Int32 _MIN_WIDTH = 150;
        protected const Int32 _MIN_HEIGHT = 120;

        /// <summary>
        /// A link's OriginPointIndex or DestinationPointIndex is a position in this array, so
        /// stored indices refer to this order. ChoosePortToConnect iterates it directly, so it must
        /// not be null; RoomShape starts it as an empty array.
        /// </summary>
        private ModulePort[] _ports;
        private ShapePanel _panel;

        private Object _panel_information;

        /// <summary>
        /// Maps a port id to a point; RoomShape rebuilds these from its room's inputs and outputs
        /// and draws one marker per entry.
        /// </summary>
        private Dictionary<String, Point> _input_ports;
        private Dictionary<String, Point> _output_ports;
        #endregion

        #region constructors
        /// <summary>
        /// Original constructor
        /// </summary>
        /// <param name="diagram"></param>
        protected ClientShape(Diagram diagram)
            : base(diagram)
        {
            // Shapes keep a fixed size; RoomShape sets it from the minimum constants.
            this.CanResize = false;
        }
        #endregion

        /// <summary>
        /// Called with this shape as the origin or end of the link and the shape at the other end
        /// as endpoint; returns true once a port of this shape is assigned to that end, false
        /// otherwise.
        /// </summary>
        public override bool ChoosePortToConnect(Link link, IConnectable endpoint, LinkEndpointType this_endpoint_type)
        {
            try
            {
                // A null link throws here, and the catch below rethrows the same exception type.
                if (link != null)
                {
                    // Only links between two ClientShapes are handled, and only after the base
                    // class accepts the connection; anything else returns false without touching
                    // any port.
                    if (endpoint != null && endpoint is ClientShape &&
                    base.ChoosePortToConnect(link, endpoint, this_endpoint_type))
                    {
                        // candidatePorts holds candidate ports on the other shape and matchingPorts
                        // holds matching ports on this shape.
                        List<ModulePort> matchingPorts = new List<ModulePort>();
                        List<ModulePort> candidatePorts = new List<ModulePort>();

                        switch (this_endpoint_type)
                        {
                            case LinkEndpointType.Origin:

                                // The origin already names a port, so only its index is located by
                                // Id. If no port of this shape has that Id, control falls to the
                                // break with no matches and the method returns false.
                                if (link.OriginTag != null && link.OriginTag is ModulePort)
                                {
                                    for (int i = 0; i < _ports.Length; i++)
                                    {
                                        if (_ports[i].Id == ((ModulePort)link.OriginTag).Id)
                                        {
                                            link.OriginPointIndex = i;
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise candidates come from the other end: its tagged
                                    // port if still free, else every free input port of the other
                                    // shape. A tagged port that is already connected leaves the
                                    // list empty, so nothing can match.
                                    if (link.DestinationTag != null && link.DestinationTag is ModulePort)
                                    {
                                        ModulePort port = (ModulePort)link.DestinationTag;

                                        if (!port.IsConnected)
                                        {
                                            candidatePorts.Add((ModulePort)link.DestinationTag);
                                        }
                                    }
                                    else
                                    {
                                        foreach (ModulePort mp in ((ClientShape)endpoint).ModulePorts)
                                        {
                                            if (mp.IsInPort && !mp.IsConnected)
                                            {
                                                candidatePorts.Add(mp);
                                            }
                                        }
                                    }
                                    // Keep each free port of this shape that accepts a candidate
                                    // as OUTPUT while the candidate accepts it as INPUT; the break
                                    // stops one port being added twice when it fits several
                                    // candidates.
                                    foreach (ModulePort mp_this in _ports)
                                    {
                                        foreach (ModulePort mp_other in candidatePorts)
                                        {
                                            if (mp_this.CanConnectWith(mp_other, ModulePort.ConnectionType.OUTPUT) &&
                                                mp_other.CanConnectWith(mp_this, ModulePort.ConnectionType.INPUT) && !mp_this.IsConnected)
                                            {
                                                matchingPorts.Add(mp_this);
                                                break;
                                            }
                                        }
                                    }

                                    // Exactly one match connects without asking: tag the link with
                                    // it, record its index and mark it used. Zero matches end in
                                    // false, and more than one goes to the dialog below.
                                    if (matchingPorts.Count == 1)
                                    {
                                        for (int i = 0; i < _ports.Length; i++)
                                        {
                                            if (_ports[i].Id == matchingPorts[0].Id)
                                            {
                                                link.OriginPointIndex = i;
                                                link.OriginTag = _ports[i];
                                                _ports[i].IsConnected = true;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                break;

                            // Mirror of the origin case with this shape as destination; here the
                            // other side's tagged port and its output ports are taken whether or
                            // not they are already connected.
                            case LinkEndpointType.End:

                                if (link.DestinationTag != null && link.DestinationTag is ModulePort)
                                {
                                    for (int i = 0; i < _ports.Length; i++)
                                    {
                                        if (_ports[i].Id == ((ModulePort)link.DestinationTag).Id)
                                        {
                                            link.DestinationPointIndex = i;
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (link.OriginTag != null && link.OriginTag is ModulePort)
                                    {
                                        candidatePorts.Add((ModulePort)link.OriginTag);
                                    }
                                    else
                                    {
                                        foreach (ModulePort mp in ((ClientShape)endpoint).ModulePorts)
                                        {
                                            if (mp.IsOutPort)
                                            {
                                                candidatePorts.Add(mp);
                                            }
                                        }
                                    }

                                    foreach (ModulePort mp_this in _ports)
                                    {
                                        foreach (ModulePort mp_other in candidatePorts)
                                        {
                                            // Roles swap: this port must accept the candidate as
                                            // INPUT and the candidate must accept this port as
                                            // OUTPUT.
                                            if (mp_this.CanConnectWith(mp_other, ModulePort.ConnectionType.INPUT) &&
                                                mp_other.CanConnectWith(mp_this, ModulePort.ConnectionType.OUTPUT) && !mp_this.IsConnected)
                                            {
                                                matchingPorts.Add(mp_this);
                                                break;
                                            }
                                        }
                                    }

                                    if (matchingPorts.Count == 1)
                                    {
                                        for (int i = 0; i < _ports.Length; i++)
                                        {
                                            if (_ports[i].Id == matchingPorts[0].Id)
                                            {
                                                link.DestinationPointIndex = i;
                                                link.DestinationTag = _ports[i];
                                                _ports[i].IsConnected = true;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                break;
                        }

                        // Several matches: the user picks one from a dialog named after the other
                        // shape.
                        if (matchingPorts.Count > 1)
                        {
                            ClientShape destination = (ClientShape)endpoint;

                            String name = destination.Name;
                            String label = String.Format(LorbeDex.Properties.Messages.ChoosePortToConnect, name);
                            
                            using (LorbeDex.UI.PortConnection dialog = new LorbeDex.UI.PortConnection(name))
                            {
                                int added_items = 0;
                                foreach (ModulePort mp in matchingPorts)
                                {
                                    // Matches were already limited to unconnected ports, so this
                                    // check repeats that filter; added_items counts the entries
                                    // the list shows.
                                    if (!mp.IsConnected)
                                    {
                                        dialog.PortsListBox.Items.Add(mp);
                                        added_items++;
                                    }
                                }

                               if (added_items > 0)
                                {
                                    int itemHeight = dialog.PortsListBox.ItemHeight;

                                    // Up to four entries keep the designer list height; beyond
                                    // that the list gets one row plus a pixel per entry, e.g. 6
                                    // ports with 13-pixel rows give 6 * 14 = 84.
                                    if (added_items > 4)
                                    {
                                        dialog.PortsListBox.Height = added_items * (itemHeight + 1);
                                    }

                                    // The dialog grows 10 pixels per entry after the first, e.g. 6
                                    // ports add 50, and the first port is preselected so OK always
                                    // has a selection.
                                    dialog.Height += (added_items - 1) * 10;
                                    dialog.PortsListBox.SelectedIndex = 0;

                                    DialogResult drs = dialog.ShowDialog();
                                    if (drs == DialogResult.OK)
                                    {
                                        int selectedPortIndex = -1;

                                        // The chosen port's position is found by Id; the loop does
                                        // not stop early, so with repeated Ids the last one wins,
                                        // and -1 remains if none matches.
                                        for (int i = 0; i < _ports.Length; i++)
                                        {
                                            if (_ports[i].Id == ((ModulePort)dialog.PortsListBox.SelectedItem).Id)
                                            {
                                                selectedPortIndex = i;
                                            }
                                        }

                                        switch (this_endpoint_type)
                                        {
                                            case LinkEndpointType.Origin:

                                                link.OriginTag = dialog.PortsListBox.SelectedItem;
                                                link.OriginPointIndex = selectedPortIndex;

                                                ModulePort mp = (ModulePort)dialog.PortsListBox.SelectedItem;
                                                mp.IsConnected = true;
                                                return true;

                                            case LinkEndpointType.End:

                                                link.DestinationTag = dialog.PortsListBox.SelectedItem;
                                                link.DestinationPointIndex = selectedPortIndex;

                                                ModulePort mp1 = (ModulePort)dialog.PortsListBox.SelectedItem;
                                                mp1.IsConnected = true;
                                                return true;
                                        }
                                    }
                                    else
                                    {
                                        // On cancel the port held by the link's origin tag is
                                        // marked free again, and the method falls through to
                                        // return false.
                                        if (link.OriginTag != null)
                                        {
                                            ModulePort mp = (ModulePort)link.OriginTag;
                                            mp.IsConnected = false;
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    throw new ArgumentNullException("link");
                }
            }
            catch
            {
                // Every exception from the body, including failed casts and errors raised while
                // showing the dialog, surfaces as ArgumentNullException for link.
                throw new ArgumentNullException("link");
            }
        }

        #region properties
        public Dictionary<String, Point> InputPorts
        {
            get
            {
                return _input_ports;
            }
            set
            {
                _input_ports = value;
            }
        }

        public Dictionary<String, Point> OutputPorts
        {
            get
            {
                return _output_ports;
            }
            set
            {
                _output_ports = value;
            }
        }

        public Object PanelInfo
        {
            get
            {
                return _panel_information;
            }
            set
            {
                _panel_information = value;
            }
        }

        /// <summary>
        /// The setter replaces the array outright; RoomShape adds and removes ports by building a
        /// new array and assigning it here.
        /// </summary>
        public ModulePort[] ModulePorts
        {
            get
            {
                return _ports;
            }
            set
            {
                _ports = value;
            }
        }

        public ShapePanel CurrentPanel
        {
            get
            {
                return _panel;
            }
            set
            {
                _panel = value;
            }
        }
        #endregion

        /// <summary>
        /// Nothing is written to info, so serializing a shape through this method stores no shape
        /// state.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            
        }
    }
}
