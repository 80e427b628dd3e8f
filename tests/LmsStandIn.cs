extern alias lmsstub;
using System;
using Stubs.Soap;
using LmsServer = lmsstub::Stubs.Lms.LmsServer;

namespace LorbeDex.Tests
{
    /// <summary>Starts the lms stand-in on a free loopback port (another port when that one is taken meanwhile).</summary>
    static class LmsStandIn
    {
        public static LmsServer Start(out string url)
        {
            for (int tries = 0; ; tries++)
            {
                int port = SoapHost.FreePort();
                var standIn = new LmsServer(port);
                try
                {
                    standIn.Start();
                    url = "http://127.0.0.1:" + port + "/";
                    return standIn;
                }
                catch (Exception) when (tries < 5)
                {
                    standIn.Dispose();
                }
            }
        }
    }
}
