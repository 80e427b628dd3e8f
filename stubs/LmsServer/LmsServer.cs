// Stand-in for the lms server, which drives the studio hardware and is not rebuilt: serves the lms SOAP client on
// http://127.0.0.1:PORT/ and the TCP notifications of parameter changes on 127.0.0.1:PORT+1 (see LmsService).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LorbeDex.Services;
using Stubs.Soap;

namespace Stubs.Lms
{
    public sealed class LmsServer : IDisposable
    {
        readonly SoapHost host;
        readonly TcpListener notifications;

        public LmsService Service { get; } = new LmsService();

        /// <param name="port">the SOAP port; the notifications listen on the next one</param>
        public LmsServer(int port)
        {
            host = new SoapHost(typeof(lms), Service, "http://127.0.0.1:" + port + "/");
            notifications = new TcpListener(IPAddress.Loopback, port + 1);
        }

        public void Start()
        {
            host.Start();
            notifications.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>A client first sends its session id as 8 bytes, most significant first; then it only reads.</summary>
        void Accept()
        {
            while (true)
            {
                Socket socket;
                try { socket = notifications.AcceptSocket(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        var id = new byte[8];
                        for (int read = 0, n; read < 8; read += n)
                            if ((n = socket.Receive(id, read, 8 - read, SocketFlags.None)) == 0)
                                throw new SocketException();
                        long session = 0;
                        foreach (byte b in id)
                            session = (session << 8) | b;
                        Service.Attach(session, socket);
                    }
                    catch (Exception)
                    {
                        socket.Close();
                    }
                });
            }
        }

        public void Dispose()
        {
            host.Dispose();
            notifications.Stop();
            Service.CloseSockets();
        }

        /// <summary>Usage: LmsServer.exe [PORT [MEDIA_FOLDER]], 8080 by default; the folder's files are the AV files.</summary>
        static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: LmsServer.exe [PORT [MEDIA_FOLDER]]");
                return 2;
            }
            using (var server = new LmsServer(port))
            {
                server.Service.MediaFolder = args.Length > 1 ? args[1] : null;
                server.Start();
                Console.WriteLine("lms stand-in on http://127.0.0.1:" + port + "/, notifications on port " + (port + 1) + " (user admin/admin)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
