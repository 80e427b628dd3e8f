/*
 * Hosts the AV manager service on a free loopback port, keeps its files in a per-instance
 * temporary folder and points the SOAP client at the same URL. One session then runs from a
 * refused login through to logout. xUnit creates a new instance for each test, so Dispose closes
 * the client and the host and deletes the folder every time.
 */
using System;
using System.IO;
using System.Threading;
using AVManagerClient.Services;
using Stubs.AVManager;
using Stubs.Soap;
using Xunit;

namespace LorbeDex.Tests.Avmgr
{
    /// <summary>The avmgr client's jobs against the AV manager stand-in, on a free loopback port.</summary>
    public sealed class AvmgrTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "avmgr-test-" + Guid.NewGuid().ToString("N"));
        readonly SoapHost host;
        readonly avmgr client;

        public AvmgrTests()
        {
            int port = SoapHost.FreePort();
            host = new SoapHost(typeof(avmgr), new AVManagerService(folder), "http://127.0.0.1:" + port + "/");
            host.Start();
            client = new avmgr { Url = "http://127.0.0.1:" + port + "/" };
        }

        public void Dispose()
        {
            client.Dispose();
            host.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Logs_in_uploads_lists_compresses_and_logs_out_and_refuses_a_wrong_password()
        {
            client.identifyUser("admin", "wrong", out LoginResultType result, out UserProfile _);
            Assert.Equal(LoginResultType.INCORRECT_USER_PWD, result);
            // The returned number is the session id that every later call passes.
            long session = client.identifyUser("admin", "admin", out result, out UserProfile _);
            Assert.Equal(LoginResultType.LOGIN_OK, result);
            Assert.Equal(Result.SUCCESS, client.uploadFile(session, "clip.raw", 100000, out long _));
            Assert.Equal(Result.SUCCESS, client.listUncompressedFiles(session, out UncompressedFileInfo[] files));
            Assert.Equal(("clip.raw", 100000L), (Assert.Single(files).name, files[0].size));
            Assert.Equal(Result.SUCCESS, client.compressFile(session, "clip.raw", "clip.ts", CompressType.H264));
            CompressedFileInfo[] done = null;
            // Polls up to 100 times, 50 ms apart (about five seconds), until the compressed list
            // has an entry. done?.Length > 0 is false while done is still null.
            for (int i = 0; i < 100 && !(done?.Length > 0); i++, Thread.Sleep(50))
                client.listCompressedFiles(session, out done);
            Assert.Equal(("clip.ts", CompressType.H264), (Assert.Single(done).name, done[0].type));
            Assert.Equal(Result.SUCCESS, client.sessionEnd(session));
            // Once sessionEnd has run, the same id is refused.
            Assert.Equal(Result.INVALID_SESSION, client.sessionKeepAlive(session));
        }
    }
}
