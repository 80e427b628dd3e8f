/*
 * Models one connection point of a module and the links it holds to other ports. A port's role
 * comes from its type string: the static IN_PORTS and OUT_PORTS registries, filled through
 * AddInPortType and AddOutPortType and shared by every port, decide IsInPort and IsOutPort.
 * CanConnectWith checks a proposed link against those registries and against the PossibleInputs or
 * PossibleOutputs candidate lists, matching candidates by id and name. The Connect and Disconnect
 * methods change only this port's own lists, raising the cancellable Connecting or Disconnecting
 * event before the change and Connected or Disconnected after it.
 */
using System;
using System.Collections.Generic;

namespace LorbeDex.Shapes
{
    [Serializable]
    public class ModulePort
    {
        /// <summary>
        /// Which end of a link a port stands at: INPUT is fed by the other port, OUTPUT feeds it.
        /// </summary>
        public enum ConnectionType { INPUT, OUTPUT }

        /// <summary>
        /// Type strings that count as input ports; being static, the list is shared by all ports,
        /// and AddInPortType adds to it while skipping duplicates.
        /// </summary>
        internal static List<string> IN_PORTS = new List<string>();
        internal static List<string> OUT_PORTS = new List<string>();

        #region Events
        public event CancellableConnectionPortEventHandler Connecting;
        /// <summary>
        /// Raises Connecting and returns true when the link may go ahead. With no subscribers
        /// cancel stays false, so the result is true; any handler can veto the link by setting
        /// cancel to true through the ref argument.
        /// </summary>
        protected virtual bool onConnecting(ModulePort port, ConnectionType this_endpoint) 
        {
            bool cancel = false;

            if (this.Connecting != null) 
            {
                this.Connecting(this, port, this_endpoint, ref cancel);
            }
            return !cancel;
        }

        public event CancellableConnectionPortEventHandler Disconnecting;
        /// <summary>
        /// Same veto pattern as onConnecting, applied to removing a link.
        /// </summary>
        protected virtual bool onDisconnecting(ModulePort port, ConnectionType this_endpoint) 
        {
            bool cancel = false;

            if (this.Disconnecting != null) 
            {
                this.Disconnecting(this, port, this_endpoint, ref cancel);
            }
            return !cancel;
        }

        public event ConnectionPortEventHandler Connected;
        protected virtual void onConnected(ModulePort port, ConnectionType this_endpoint) 
        {
            if (this.Connected != null)
                this.Connected(this, port, this_endpoint);
        }

        public event ConnectionPortEventHandler Disconnected;
        protected virtual void onDisconnected(ModulePort port, ConnectionType this_endpoint) 
        {
            if (this.Disconnected != null)
                this.Disconnected(this, port, this_endpoint);
        }
        #endregion

        private IModule _owner;
        private string _id;
        private string _type;
        private string _name;
        private long _position;
        private bool _imInput;
        /// <summary>
        /// Read and written only through IsConnected; the Connect and Disconnect methods never
        /// change it.
        /// </summary>
        private bool _IsConnected;
        /// <summary>
        /// Ports this port feeds, filled by ConnectTo and exposed as Inputs; _outputs holds the
        /// ports that feed this port, filled by ConnectFrom and exposed as Outputs.
        /// </summary>
        private List<ModulePort> _inputs;
        private List<ModulePort> _outputs;
        /// <summary>
        /// Candidate lists read by CanConnectWith. The five-argument constructor leaves them null,
        /// so they must be set through PossibleInputs and PossibleOutputs before CanConnectWith is
        /// called, or the foreach in ContainsPort throws a NullReferenceException.
        /// </summary>
        private List<ModulePort> _possible_inputs;
        private List<ModulePort> _possible_outputs;

        public List<ModulePort> PossibleInputs
        {
            set { this._possible_inputs = value; }
            get { return this._possible_inputs; }
        }

        public List<ModulePort> PossibleOutputs
        {
            set { this._possible_outputs = value; }
            get { return this._possible_outputs; }
        }

        public ModulePort(string id, string type, string name, long position ,bool imInput, List<ModulePort> possible_inputs, List<ModulePort> possible_outputs)                           
        {
            this._id = id;
            this._type = type;
            this._name = name;
            this._position = position;
            this._imInput = imInput;
            this._IsConnected = false;
            this._possible_inputs = possible_inputs;
            this._possible_outputs = possible_outputs;
            this._inputs = new List<ModulePort>();
            this._outputs = new List<ModulePort>();
        }

        public ModulePort(string id, string type, string name, long position, bool imInput)                           
        {
            this._id = id;
            this._type = type;
            this._name = name;
            this._position = position;
            this._imInput = imInput;
            this._IsConnected = false;
            
            this._inputs = new List<ModulePort>();
            this._outputs = new List<ModulePort>();
        }

        /// <summary>
        /// Neither constructor sets the owner; it stays null until assigned here.
        /// </summary>
        public IModule Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        public virtual string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public virtual string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public virtual string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public long Position
        {
            get { return this._position; }
            set { this._position = value; }
        }

        public bool AmIinput
        {
            get { return this._imInput; }
            set { this._imInput = value; }
        }

        public List<ModulePort> Inputs
        {
            // Returns a copy, so adding to or removing from the returned list leaves this port's
            // links unchanged; only the Connect and Disconnect methods change them.
            get { return new List<ModulePort>(this._inputs); }
        }

        public List<ModulePort> Outputs
        {
            get { return new List<ModulePort>(this._outputs); }
        }

        public bool IsInPort
        {
            // True when this port's type string was registered through AddInPortType; the match is
            // exact, case-sensitive string equality.
            get { return IN_PORTS.Contains(this._type); }
        }

        public bool IsOutPort
        {
            get { return OUT_PORTS.Contains(this._type); }
        }

        public bool IsConnected
        {
            get { return this._IsConnected; }
            set { this._IsConnected = value; }
        }

        /// <summary>
        /// Records a port that feeds this one, with this port as the INPUT end. A port already in
        /// the list is refused without raising any event; otherwise a veto from Connecting returns
        /// false with nothing changed. The other port is not touched, so recording the link on its
        /// side takes a separate call to its ConnectTo.
        /// </summary>
        public virtual bool ConnectFrom(ModulePort output)  
        {
            if (!_outputs.Contains(output) && this.onConnecting(output, ConnectionType.INPUT)) 
            {
                _outputs.Add(output);
                this.onConnected(output, ConnectionType.INPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of ConnectFrom with this port as the OUTPUT end: the other port goes into
        /// _inputs, the list exposed as Inputs.
        /// </summary>
        public virtual bool ConnectTo(ModulePort input) 
        {
            if (!_inputs.Contains(input) && this.onConnecting(input, ConnectionType.OUTPUT)) 
            {
                _inputs.Add(input);
                this.onConnected(input, ConnectionType.OUTPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a feeding port only when it is in the list and no Disconnecting handler cancels;
        /// Disconnected is raised after the removal.
        /// </summary>
        public virtual bool DisconnectFrom(ModulePort output) 
        {
            if (_outputs.Contains(output) && this.onDisconnecting(output, ConnectionType.INPUT)) 
            {
                _outputs.Remove(output);
                this.onDisconnected(output, ConnectionType.INPUT);
                return true;
            }
            return false;
        }

        public virtual bool DisconnectTo(ModulePort input) 
        {
            if (_inputs.Contains(input) && this.onDisconnecting(input, ConnectionType.OUTPUT)) 
            {
                _inputs.Remove(input);
                this.onDisconnected(input, ConnectionType.OUTPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// As the INPUT end a port accepts at most one feeder: any entry already in _outputs
        /// refuses the link. Its type must also be a registered in-port type, and the other port
        /// must appear in PossibleOutputs. As the OUTPUT end there is no limit on links; only the
        /// out-port type and PossibleInputs are checked. A value outside the two enum members falls
        /// through to true. Example: with no feeder, a registered type and PossibleOutputs holding
        /// a port with id "7" and name "L", any port with that id and name passes as INPUT, even a
        /// different object.
        /// </summary>
        public bool CanConnectWith(ModulePort port, ConnectionType this_endpoint) 
        {
            switch (this_endpoint) 
            {
                case ConnectionType.INPUT:
                    if (this._outputs.Count > 0) 
                    {
                        return false;
                    }
                    if (!IsInPort) 
                    {
                        return false;
                    }
                    return ContainsPort(this._possible_outputs, port);

                case ConnectionType.OUTPUT:
                    if (!IsOutPort) 
                    {
                        return false;
                    }
                    return ContainsPort(this._possible_inputs, port);
            }
            return true;
        }

        public override string ToString() 
        {
            return this._name;
        }

        /// <summary>
        /// Compares by id and name rather than by reference, so a separate object with equal values
        /// matches. A listed port with a null id throws when Equals is called on it.
        /// </summary>
        public bool ContainsPort(List<ModulePort> ports, ModulePort port)
        {
            foreach (ModulePort p in ports)
            {
                if (p._id.Equals(port._id) && p._name.Equals(port._name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the type is already registered, so repeated registration still leaves
        /// a single entry.
        /// </summary>
        public static bool AddInPortType(string type) 
        {
            if (!IN_PORTS.Contains(type)) 
            {
                IN_PORTS.Add(type);
                return true;
            }
            return false;
        }

        public static bool AddOutPortType(string type) 
        {
            if (!OUT_PORTS.Contains(type)) 
            {
                OUT_PORTS.Add(type);
                return true;
            }
            return false;
        }

    }
}
