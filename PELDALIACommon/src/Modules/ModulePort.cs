using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// Port of a module
    /// </summary>
    public class ModulePort
    {
        #region Event handlers
        private CancellableConnectionPortEventHandler _connecting;
        /// <summary>
        /// Raises when this module port is about to be connected with other
        /// </summary>
        public event CancellableConnectionPortEventHandler Connecting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _connecting += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _connecting -= value;
            }
        }
        protected virtual Boolean onConnecting(ModulePort port, ConnectionType this_endpoint)
        {
            Boolean f_cancel = false;
            if (_connecting != null) _connecting(this, port, this_endpoint, ref f_cancel);
            return !f_cancel;
        }
        private CancellableConnectionPortEventHandler _disconnecting;
        /// <summary>
        /// Raises when this module port is about to be disconnected from other
        /// </summary>
        public event CancellableConnectionPortEventHandler Disconnecting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _disconnecting += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _disconnecting -= value;
            }
        }
        protected virtual Boolean onDisconnecting(ModulePort port, ConnectionType this_endpoint)
        {
            Boolean f_cancel = false;
            if (_disconnecting != null) _disconnecting(this, port, this_endpoint, ref f_cancel);
            return !f_cancel;
        }
        
        private ConnectionPortEventHandler _connected;
        /// <summary>
        /// Raises after this module port has been connected with other
        /// </summary>
        public event ConnectionPortEventHandler Connected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _connected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _connected -= value;
            }
        }
        protected virtual void onConnected(ModulePort port, ConnectionType this_endpoint)
        {
            if (_connected != null) _connected(this, port, this_endpoint);
        }
        private ConnectionPortEventHandler _disconnected;
        /// <summary>
        /// Raises after this module port has been disconnected from other
        /// </summary>
        public event ConnectionPortEventHandler Disconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _disconnected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _disconnected -= value;
            }
        }
        protected virtual void onDisconnected(ModulePort port, ConnectionType this_endpoint)
        {
            if (_disconnected != null) _disconnected(this, port, this_endpoint);
        }
        #endregion

        internal static List<string> IN_PORTS = new List<string>();
        internal static List<string> OUT_PORTS = new List<string>();

        /// <summary>
        /// Module that owns this port
        /// </summary>
        private IModule _owner=null;
        /// <summary>
        /// port id
        /// </summary>
        private long _id;
        /// <summary>
        /// port type
        /// </summary>
        private string _type;
        /// <summary>
        /// port name
        /// </summary>
        private string _name;
        /// <summary>
        /// list of connected destination (input) ports
        /// </summary>
        private List<ModulePort> _inputs = new List<ModulePort>();
        /// <summary>
        /// list of connected source (output) ports
        /// </summary>
        private List<ModulePort> _outputs = new List<ModulePort>();
        /// <summary>
        /// lists of the ids of the ports that may be connected
        /// </summary>
        private List<long> _possible_inputs, _possible_outputs, _fixed_inputs, _fixed_outputs;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="id">port id</param>
        /// <param name="type">port type</param>
        /// <param name="name">port name</param>
        /// <param name="possible_inputs">list of protocols possibly supported as port input</param>
        /// <param name="possible_outputs">list of protocols possibly supported as port output</param>
        /// <param name="fixed_inputs">list of protocols fixed as port input</param>
        /// <param name="fixed_outputs">list of protocols fixed as port output</param>
        public ModulePort(long id, string type, string name, List<long> possible_inputs, List<long> possible_outputs, List<long> fixed_inputs, List<long> fixed_outputs)
        {
            _id = id;
            _type = type;
            _name = name;
            _possible_inputs = possible_inputs;
            _possible_outputs = possible_outputs;
            _fixed_inputs = fixed_inputs;
            _fixed_outputs = fixed_outputs;
        }

        #region Properties
        /// <summary>
        /// Module that owns this port
        /// </summary>
        public IModule Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// port id
        /// </summary>
        public virtual long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// port type
        /// </summary>
        public virtual string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// port name
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// list of connected destinations (the input ports this port feeds)
        /// </summary>
        public List<ModulePort> Inputs
        {
            get
            {
                return new List<ModulePort>(_inputs);
            }
        }

        /// <summary>
        /// list of connected sources (the output ports feeding this port)
        /// </summary>
        public List<ModulePort> Outputs
        {
            get
            {
                return new List<ModulePort>(_outputs);
            }
        }

        public bool IsInPort
        {
            get
            {
                return IN_PORTS.Contains(_type);
            }
        }

        public bool IsOutPort
        {
            get
            {
                return OUT_PORTS.Contains(_type);
            }
        }
        #endregion

        #region Connections managment
        /// <summary>
        /// Makes a connection from other port to our port
        /// </summary>
        /// <param name="output">port to add as source</param>
        /// <returns>true if connection was successfull</returns>
        public virtual bool ConnectFrom(ModulePort output)
        {
            // check if not already connected and if the connection is not cancelled
            if (!_outputs.Contains(output) && onConnecting(output, ConnectionType.INPUT))
            {
                // make connection and notify port connected
                _outputs.Add(output);
                onConnected(output, ConnectionType.INPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes a connection from our port to other port
        /// </summary>
        /// <param name="input">port to add as destination</param>
        /// <returns>true if connection was successfull</returns>
        public virtual bool ConnectTo(ModulePort input)
        {
            if (!_inputs.Contains(input) && onConnecting(input, ConnectionType.OUTPUT))
            {
                _inputs.Add(input);
                onConnected(input, ConnectionType.OUTPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the connection from other port to our port
        /// </summary>
        /// <param name="output">port to remove as source</param>
        /// <returns>true if disconection was successfull</returns>
        public virtual bool DisconnectFrom(ModulePort output)
        {
            if (_outputs.Contains(output) && onDisconnecting(output, ConnectionType.INPUT))
            {
                _outputs.Remove(output);
                onDisconnected(output, ConnectionType.INPUT);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the connection from our port to other port
        /// </summary>
        /// <param name="input">port to remove as destination</param>
        /// <returns>true if disconection was successfull</returns>
        public virtual bool DisconnectTo(ModulePort input)
        {
            if(_inputs.Contains(input) && onDisconnecting(input, ConnectionType.OUTPUT))
            {
                _inputs.Remove(input);
                onDisconnected(input, ConnectionType.OUTPUT);
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Checks if two ports can be connected
        /// </summary>
        /// <param name="port_id">port to comprobe</param>
        /// <param name="this_endpoint">endpoint a comprobe on our port</param>
        /// <returns>true if ports can be connected</returns>
        public bool CanConnectWith(long port_id, ConnectionType this_endpoint)
        {
            switch(this_endpoint)
            {
                case ConnectionType.INPUT:
                    if (_outputs.Count > 0) return false;
                    // if this port is not an input port, return not possible connnection
                    if (!IsInPort) return false;
                    // return true if the id of port to test is in the possible or in the fixed output lists
                    return _possible_outputs.Contains(port_id) || _fixed_outputs.Contains(port_id);
                case ConnectionType.OUTPUT:
                    if (!IsOutPort) return false;
                    return _possible_inputs.Contains(port_id) || _fixed_inputs.Contains(port_id);
            }
            return true;
        }

        /// <summary>
        /// converts the port to a string
        /// </summary>
        /// <returns>port name</returns>
        public override string ToString()
        {
            return _name;
        }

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
