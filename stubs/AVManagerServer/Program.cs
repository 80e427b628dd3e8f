// Stand-in for the AV manager server: serves the avmgr SOAP client on 127.0.0.1 (see AVManagerService).
using System;
using System.IO;
using System.Threading;
using AVManagerClient.Services;
using Stubs.Soap;

namespace Stubs.AVManager
{
    static class Program
    {
        /// <summary>Usage: AVManagerServer.exe PORT [FOLDER]; FOLDER defaults to avmanager-standin in the temp folder.</summary>
        static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: AVManagerServer.exe PORT [FOLDER]");
                return 2;
            }
            string folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "avmanager-standin");
            using (var host = new SoapHost(typeof(avmgr), new AVManagerService(folder), "http://127.0.0.1:" + port + "/"))
            {
                host.Start();
                Console.WriteLine("AV manager stand-in on http://127.0.0.1:" + port + "/, files in " + folder + " (user admin/admin)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
