/*
 * Receives parameter-change notifications for remote objects over a TCP connection and passes them
 * to subscribed panels and to the profiler. The constructor resolves the host, creates an
 * unconnected socket and starts a background thread in readNotifications. That thread connects,
 * sends the session id as eight bytes and then parses XML batches from the stream. Each batch is
 * collected into _parameterList, handed on the UI thread to the panel registered under the batch's
 * object id through subscribe, and then cleared. Close sets a flag before closing the socket, so
 * the reader thread ends without showing a warning.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using LorbeDex.Shapes;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using LorbeDex.Properties;

namespace LorbeDex.Services
{
    /// <summary>
    /// Class for retrieve the module's parameter's changes notifications using TCP protocol.
    /// </summary>
    public class TCP
    {
        #region Private Variables
        private const int BUFFER_SIZE = 15000;
        private Socket _socket = null;
        private Thread _socketThread;
        private IPEndPoint _ipEndPoint;
        private MainForm _mainForm;
        private long _sessionId;
        /// <summary>
        /// Maps the object id read from an "o" element to the panel whose refreshParams receives
        /// that object's changes. It is filled by subscribe, emptied by unSubscribe and read by the
        /// reader thread.
        /// </summary>
        private Dictionary<long,ShapePanel> _subscriptorsList;
        /// <summary>
        /// Parameters gathered for the batch being parsed. It is reset to an empty array after
        /// every batch and after any failure, so parameters from different batches never mix.
        /// </summary>
        private Parameter[] _parameterList;
        /// <summary>
        /// Text of the last "v" that followed an "i" of "profiler". It is reset to empty after each
        /// batch.
        /// </summary>
        private string _profilerValue;
        private bool _subscribeProfiler;
        /// <summary>
        /// Volatile, so the reader thread sees the flag that Close sets from another thread.
        /// </summary>
        private volatile bool _closed;
        #endregion Private Variables

        #region Public Methods

        /// <summary>
        /// Build a TCP object, for recieve parameter noticfications.
        /// </summary>
        /// <param name="ip">Server's IP where is running.</param>
        /// <param name="port">Server's port where is running.</param>
        /// <param name="sessionId">User's session id.</param>
        public TCP(string ip, int port, long sessionId, MainForm mainForm)
        {

            // Any failure here, such as a host that does not resolve, is reported with a message
            // box and leaves the object without a running reader.
            try
            {
                _mainForm = mainForm;
                _sessionId = sessionId;
                _subscriptorsList = new Dictionary<long, ShapePanel>();
                _parameterList = new Parameter[0];
                _subscribeProfiler = false;
                _socket = createSocket(ip, port, out _ipEndPoint);
                
                // A background thread, so an open connection does not keep the process alive at
                // exit.
                _socketThread = new Thread(readNotifications);
                _socketThread.IsBackground = true;
                _socketThread.Start();

                //Wait until the thread is alive
                do
                {
                } while (!_socketThread.IsAlive);
            }
            catch
            {
                MessageBox.Show(Messages.ClosedPort, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Create a TCP Socket
        /// </summary>
        /// <param name="ip">Server's IP where LabMUStudio's running.</param>
        /// <param name="port">Server's port where LabMUStudio's running.</param>
        /// <param name="ipEnd">Socket's end ip direcction.</param>
        /// <returns>Full builded Socket.</returns>
        internal Socket createSocket(string ip,int port, out IPEndPoint ipEnd)
        {
            // The first resolved address is used. The socket is only created here;
            // readNotifications connects it later on the reader thread.
            IPAddress[] addresses = Dns.GetHostAddresses(ip); 
            ipEnd = new IPEndPoint(addresses[0], port); 
            Socket newSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.IP); 

            return newSocket;
        }

        public static bool SocketConnected(Socket s)
        {
            try
            {
                // Poll waits up to 1000 microseconds. A socket that reads as readable with no
                // bytes available means the peer has closed the connection, and that is the only
                // case that returns false.
                bool part1 = s.Poll(1000, SelectMode.SelectRead);
                bool part2 = (s.Available == 0);
                if (part1 & part2)
                    return false;
            }
            catch
            {
                // After an exception the warning is shown and the method still returns true, so
                // this check does not stop the caller's loop.
                MessageBox.Show(Messages.ClosedPort, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return true;
        } 
        /// <summary>
        /// Take each XML string that is sending by the socket and analize it for extact the object's parameter's changes.
        /// For detaill about the XML format look server's GenericTCPService
        /// </summary>
        internal void readNotifications()
        {
            try
            {
                byte[] arrayByte = new byte[10240];

                // Connecting on the reader thread keeps the constructor from blocking on the
                // connection.
                _socket.Connect(_ipEndPoint);
                // Only the first eight bytes of the buffer are filled and sent. They carry the
                // session id in the order long2ByteArray produces.
                arrayByte = long2ByteArray(_sessionId, arrayByte);
                _socket.Send(arrayByte, sizeof(long), SocketFlags.None);

                bool keepParameter = false;
                bool profilerValue = false;

                NetworkStream networkStream = new NetworkStream(_socket);

                XmlReaderSettings settings = new XmlReaderSettings();
                // Auto conformance lets the reader accept the stream as a run of fragments instead
                // of one rooted document.
                settings.ConformanceLevel = ConformanceLevel.Auto;
                settings.IgnoreWhitespace = true;
                System.Xml.XmlReader reader = System.Xml.XmlReader.Create(networkStream, settings);

                // Each pass parses and dispatches batches. The loop stops when Close sets the flag
                // or the peer closes the connection.
                while (!_closed && SocketConnected(_socket))
                {
                    try
                    {
                        // Keeps parsing batches without rechecking the connection while bytes are
                        // already waiting on the stream.
                        do
                        {
                            Parameter parameter = null;
                            bool readXML = true;
                            MethodInvoker methodInvoker = null;

                            long objectId = 0;

                            // One batch runs until the end tag of "C". Example: with this session
                            // 5, "<o>42</o><p><s>7</s><i>gain</i><v>3</v></p></C>" sets objectId
                            // to 42, keeps a parameter with id "gain" and value "3", and hands it
                            // to the panel subscribed under 42.
                            while (readXML && reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element && reader.Name == "o")
                                {
                                    // Moves onto the element's text node, whose value is the
                                    // object id. long.Parse throws on non-numeric text, and the
                                    // catch below then discards the batch.
                                    reader.Read();
                                    objectId = long.Parse(reader.Value);
                                }
                                else if (reader.NodeType == XmlNodeType.Element && reader.Name == "p")
                                {
                                    parameter = new Parameter();
                                }
                                else if (reader.NodeType == XmlNodeType.Element && reader.Name == "s")
                                {
                                    // Convert.ToInt32 throws when the session text is not an int,
                                    // which ends the batch in the catch below.
                                    reader.Read();
                                    Convert.ToInt32(reader.Value);
                                    // The session is compared with the text value. The parameter
                                    // is kept only when the session differs from this client's,
                                    // which sets keepParameter.
                                    if (reader.Value == _sessionId.ToString())
                                    {
                                        keepParameter = false;
                                    }
                                    else
                                    {
                                        keepParameter = true;
                                    }

                                }
                                else if (reader.NodeType == XmlNodeType.Element && reader.Name == "i")
                                {
                                    reader.Read();
                                    // An id of "profiler" is not a parameter. It marks the next
                                    // "v" as the profiler value instead of filling the current
                                    // parameter.
                                    if (reader.Value == "profiler")
                                    {
                                        profilerValue = true;
                                    }
                                    else
                                    {
                                        parameter.id = reader.Value;
                                    }
                                }
                                else if (reader.NodeType == XmlNodeType.Element && reader.Name == "v")
                                {
                                    reader.Read();
                                    if (profilerValue)
                                    {
                                        _profilerValue = reader.Value;
                                        profilerValue = false;
                                    }
                                    else
                                    {
                                        parameter.value = reader.Value;
                                    }

                                }
                                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "p")
                                {
                                    // Kept parameters are appended one slot at a time, in arrival
                                    // order. The flag is then cleared, so the next parameter needs
                                    // its own "s" to be kept.
                                    if (keepParameter)
                                    {
                                        int length = _parameterList.Length;
                                        Array.Resize(ref _parameterList, length + 1);
                                        _parameterList[_parameterList.Length - 1] = parameter;

                                        keepParameter = false;

                                    }

                                }
                                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "C")
                                {
                                    // Ends the inner read loop, so the collected batch is
                                    // dispatched before more of the stream is read.
                                    readXML = false;
                                }
                            }

                            // While subscribed, the profiler is refreshed after every batch, with
                            // an empty string when the batch carried no profiler value.
                            if (_subscribeProfiler)
                            {
                                _mainForm.Profiler.refreshParams(_profilerValue);
                            }

                            // The indexer throws for an object id with no subscriber, including
                            // the default 0 when no "o" arrived. The outer catch then discards the
                            // batch.
                            if (_subscriptorsList.Count > 0 && _subscriptorsList[objectId]!=null)
                            {
                                try
                                {

                                    // The refresh runs only when the panel belongs to another
                                    // thread and is not disposed. Invoke runs it on the panel's UI
                                    // thread.
                                    if (_subscriptorsList[objectId].InvokeRequired && !_subscriptorsList[objectId].IsDisposed)
                                    {
                                        if (methodInvoker == null)
                                        {
                                            methodInvoker = delegate()
                                            {
                                                _subscriptorsList[objectId].refreshParams(_parameterList);
                                            };
                                        }
                                        // Invoke blocks until refreshParams returns, and the
                                        // delegate reads the field when it runs. So the reset
                                        // below cannot empty the list before the panel has seen
                                        // it.
                                        _subscriptorsList[objectId].Invoke(methodInvoker);
                                    }
                                }
                                catch
                                {
                                    _parameterList = null;
                                    _parameterList = new Parameter[0];
                                }
                            }

                            _parameterList = null;
                            _parameterList = new Parameter[0];
                            _profilerValue = string.Empty;
                        } while (networkStream.DataAvailable);
                    }
                    catch
                    {
                        _parameterList = null;
                        _parameterList = new Parameter[0];
                    }
                }
            }
            catch
            {
                // Close closes the socket, which makes the blocked read throw. The flag tells that
                // case apart from a lost connection, which is reported.
                if (_closed)
                    return;
                if (_socket.Connected)
                {
                    // Disconnect(true) leaves the socket able to be reused.
                    _socket.Disconnect(true);
                }
                MessageBox.Show(Messages.ClosedPort, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// Subscribe an object for recieve the object's parameter changes.
        /// </summary>
        /// <param name="moduleId">Object's id</param>
        /// <param name="shapePanel">Shape panel where the subscription ocurrs.</param>
        public void subscribe(long moduleId,ShapePanel shapePanel)
        {
            // Dictionary.Add throws ArgumentException when the id already has a panel, so each id
            // maps to a single panel.
            _subscriptorsList.Add(moduleId,shapePanel);
        }

        public void subscribeProfiler()
        {
            // Takes effect when the reader thread finishes its next batch.
            _subscribeProfiler = true;
        }

        /// <summary>
        /// Unsubscribe an object for not recieve the object's parameters changes.
        /// </summary>
        /// <param name="moduleId">Object's id</param>
        public void unSubscribe(long moduleId)
        {
            // Removing an id that has no panel does nothing.
            _subscriptorsList.Remove(moduleId);
        }

        public void unsubscribeProfiler()
        {
            _subscribeProfiler=false;
        }

        /// <summary>
        /// Closes the connection; the reader thread then ends.
        /// </summary>
        public void Close()
        {
            // The flag is set before the socket closes, so the reader thread's catch sees it and
            // returns silently.
            _closed = true;
            if (_socket != null)
                _socket.Close();
        }

        #endregion Public Methods

        /// <summary>
        /// Convert a long type value in a byte array type.
        /// </summary>
        /// <param name="id">Numeric id value of user or object's session id.</param>
        /// <param name="arrayByte">Empty buffer where the conversion result is saved.</param>
        /// <returns>Buffer with the parameter id value.</returns>
        public static byte[] long2ByteArray(long id, byte[] arrayByte)
        {
            byte[] arrayByteAux;

            // BitConverter gives the host's byte order, and the copy below reverses it. Example on
            // a little-endian host: id 1 gives 01 00 00 00 00 00 00 00, which is stored as 00 00
            // 00 00 00 00 00 01.
            arrayByteAux = BitConverter.GetBytes(id);
            // The buffer must hold at least eight bytes. Bytes after the eighth are left as they
            // were.
            arrayByte[0] = arrayByteAux[7];
            arrayByte[1] = arrayByteAux[6];
            arrayByte[2] = arrayByteAux[5];
            arrayByte[3] = arrayByteAux[4];
            arrayByte[4] = arrayByteAux[3];
            arrayByte[5] = arrayByteAux[2];
            arrayByte[6] = arrayByteAux[1];
            arrayByte[7] = arrayByteAux[0];

            return arrayByte;
        }
    }
}
