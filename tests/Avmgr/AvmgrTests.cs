using System;
using System.IO;
using System.Linq;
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

        long Login()
        {
            long session = client.identifyUser("admin", "admin", out LoginResultType result, out UserProfile _);
            Assert.Equal(LoginResultType.LOGIN_OK, result);
            return session;
        }

        static T[] WaitFor<T>(Func<T[]> list, Func<T, bool> match)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(50))
            {
                T[] items = list();
                if (items.Any(match))
                    return items;
            }
            throw new TimeoutException();
        }

        [Fact]
        public void Login_gives_a_session_until_it_ends()
        {
            long session = client.identifyUser("admin", "admin", out LoginResultType result, out UserProfile profile);
            Assert.Equal(LoginResultType.LOGIN_OK, result);
            Assert.Equal(UserProfile.ADMIN, profile);
            Assert.Equal(Result.SUCCESS, client.sessionKeepAlive(session));
            Assert.Equal(Result.SUCCESS, client.sessionEnd(session));
            Assert.Equal(Result.INVALID_SESSION, client.sessionKeepAlive(session));
        }

        [Fact]
        public void Wrong_password_gets_no_session()
        {
            long session = client.identifyUser("admin", "wrong", out LoginResultType result, out UserProfile _);
            Assert.Equal(LoginResultType.INCORRECT_USER_PWD, result);
            Assert.Equal(Result.INVALID_SESSION, client.listUncompressedFiles(session, out UncompressedFileInfo[] _));
            Assert.Equal(Result.INVALID_SESSION, client.uploadFile(session, "a.raw", 10, out long _));
        }

        [Fact]
        public void Uploaded_file_is_listed_and_downloadable()
        {
            long session = Login();
            Assert.Equal(Result.SUCCESS, client.uploadFile(session, "clip.raw", 4096, out long handle));
            Assert.NotEqual(0, handle);
            Assert.Equal(Result.ALREADY_EXISTS, client.uploadFile(session, "clip.raw", 1, out handle));
            Assert.Equal(Result.ERROR, client.uploadFile(session, "../clip.raw", 1, out handle));
            Assert.Equal(Result.SUCCESS, client.listUncompressedFiles(session, out UncompressedFileInfo[] files));
            Assert.Equal(4096, Assert.Single(files, f => f.name == "clip.raw").size);
            Assert.Equal(Result.SUCCESS, client.downloadFile(session, "clip.raw", out long download, out ulong size));
            Assert.Equal(4096UL, size);
            Assert.Equal(Result.NOT_FOUND, client.downloadFile(session, "none.raw", out download, out size));
        }

        [Fact]
        public void Compressed_file_is_listed_with_its_type_then_uncompressed_and_removed()
        {
            long session = Login();
            client.uploadFile(session, "clip.raw", 100000, out long _);
            Assert.Equal(Result.SUCCESS, client.compressFile(session, "clip.raw", "clip.ts", CompressType.H264));
            Assert.Equal(Result.NOT_FOUND, client.compressFile(session, "none.raw", "none.ts", CompressType.MPEG2));
            CompressedFileInfo[] files = WaitFor(() => { client.listCompressedFiles(session, out CompressedFileInfo[] f); return f; }, f => f.name == "clip.ts");
            CompressedFileInfo ts = files.Single(f => f.name == "clip.ts");
            Assert.Equal(CompressType.H264, ts.type);
            Assert.Equal(100000, ts.size);
            Assert.Equal(Result.ALREADY_EXISTS, client.compressFile(session, "clip.raw", "clip.ts", CompressType.MPEG2));

            Assert.Equal(Result.SUCCESS, client.unCompressFile(session, "clip.ts", "back.raw"));
            WaitFor(() => { client.listUncompressedFiles(session, out UncompressedFileInfo[] f); return f; }, f => f.name == "back.raw" && f.size == 100000);
            Assert.Equal(Result.SUCCESS, client.removeCompressedFile(session, "clip.ts"));
            Assert.Equal(Result.NOT_FOUND, client.removeCompressedFile(session, "clip.ts"));
            client.listCompressedFiles(session, out files);
            Assert.Empty(files);
            Assert.Equal(Result.NOT_FOUND, client.cancelCompressing(session, "clip.ts"));
        }

        [Fact]
        public void Compressing_file_is_listed_until_cancelled()
        {
            long session = Login();
            client.uploadFile(session, "long.raw", 2000000000, out long _);
            Assert.Equal(Result.SUCCESS, client.compressFile(session, "long.raw", "long.ts", CompressType.MPEG2));
            Assert.Equal(Result.SUCCESS, client.listCompressingFiles(session, out CompressingFileInfo[] busy));
            Assert.Equal(("long.ts", "long.raw"), (busy[0].name, busy[0].source));
            Assert.Equal(Result.SUCCESS, client.cancelCompressing(session, "long.ts"));
            for (int i = 0; i < 100 && busy.Length > 0; i++, Thread.Sleep(50))
                client.listCompressingFiles(session, out busy);
            Assert.Empty(busy);
            client.listCompressedFiles(session, out CompressedFileInfo[] files);
            Assert.Empty(files);
        }

        [Fact]
        public void Logo_is_added_listed_described_and_removed()
        {
            long session = Login();
            byte[] image = { 1, 2, 3, 4 };
            Assert.Equal(Result.SUCCESS, client.addLogo(session, "station", "admin", image, 10, 20, 30, 40, 50, 60, R.HD1080));
            Assert.Equal(Result.ALREADY_EXISTS, client.addLogo(session, "station", "admin", image, 0, 0, 0, 0, 0, 0, R.PAL));
            Assert.Equal(Result.SUCCESS, client.listLogoFiles(session, out LogoFileInfo[] logos));
            LogoFileInfo logo = Assert.Single(logos);
            Assert.Equal(("station", "admin", R.HD1080), (logo.name, logo.owner, logo.resolution));
            Assert.Equal(Result.SUCCESS, client.getLogoInfo(session, "station", out LogoThumbNailFileInfo info));
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 60 }, new[] { info.x, info.y, info.xText, info.yText, info.widthText, info.heightText });
            Assert.Equal(image, info.thumbNail);
            Assert.Equal(Result.SUCCESS, client.removeLogo(session, "station"));
            client.listLogoFiles(session, out logos);
            Assert.Empty(logos);
            Assert.Equal(Result.NOT_FOUND, client.getLogoInfo(session, "station", out info));
        }

        [Fact]
        public void History_records_who_did_what()
        {
            long session = Login();
            client.uploadFile(session, "clip.raw", 10, out long _);
            client.removeUnCompressedFile(session, "clip.raw");
            Assert.Equal(Result.SUCCESS, client.getHistory(session, out HistoryEntry[] history));
            Assert.Equal(new[] { "login", "upload", "remove uncompressed" }, history.Select(h => h.action));
            Assert.All(history, h => Assert.Equal("admin", h.user));
            Assert.Equal("clip.raw", history[1].file);
        }

        [Fact]
        public void Free_size_comes_from_the_disk()
        {
            long session = Login();
            Assert.Equal(Result.SUCCESS, client.getFreeSize(session, out long total, out long avail, out long seconds));
            Assert.InRange(avail, 1, total);
            Assert.Equal(avail / AVManagerService.BytesPerSecond, seconds);
            Assert.Equal(Result.NO_SPACE, client.uploadFile(session, "huge.raw", (ulong)total + 1, out long _));
        }
    }
}
