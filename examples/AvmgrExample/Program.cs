// Example: the avmgr SOAP client against an AV manager server (the stand-in in stubs/AVManagerServer will do).
// Usage: AvmgrExample.exe [URL [USER PASSWORD]]; defaults http://127.0.0.1:9090/ admin admin.
using System;
using System.Linq;
using System.Threading;
using AVManagerClient.Services;

static class Program
{
    /// <summary>
    /// Returns 1 when the login fails. Otherwise it walks through upload, compression, listings and
    /// logout, and returns 0. The results of the other calls are printed but not checked.
    /// </summary>
    static int Main(string[] args)
    {
        var client = new avmgr { Url = args.Length > 0 ? args[0] : "http://127.0.0.1:9090/" };
        // The user and password are read only when both are given. A single argument is just the
        // URL, and the defaults apply.
        long session = client.identifyUser(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin",
            out LoginResultType login, out UserProfile profile);
        Console.WriteLine("login: " + login + ", profile " + profile + ", session " + session);
        if (login != LoginResultType.LOGIN_OK)
            return 1;

        // The ticks make the name differ on each run, so the upload is not refused because the
        // file already exists.
        string name = "example-" + DateTime.UtcNow.Ticks + ".raw";
        // Announces a 1 << 20 = 1,048,576-byte file. The handle is only printed, and no content is
        // sent here.
        Console.WriteLine("upload " + name + ": " + client.uploadFile(session, name, 1 << 20, out long handle) + ", handle " + handle);
        client.listUncompressedFiles(session, out UncompressedFileInfo[] files);
        foreach (UncompressedFileInfo f in files)
            Console.WriteLine("  uncompressed " + f.name + " " + f.size + " bytes");

        Console.WriteLine("compress: " + client.compressFile(session, name, name + ".ts", CompressType.H264));
        CompressedFileInfo[] compressed;
        // Polls while the compressing list is non-empty, at most 50 times with 100 ms between
        // polls, about five seconds in all. The loop also stops as soon as the list call fails.
        for (int i = 0; i < 50 && client.listCompressingFiles(session, out CompressingFileInfo[] busy) == Result.SUCCESS && busy.Length > 0; i++)
            Thread.Sleep(100);
        // Lists whatever is compressed by then, even if the wait above ran out.
        client.listCompressedFiles(session, out compressed);
        foreach (CompressedFileInfo f in compressed)
            Console.WriteLine("  compressed " + f.name + " " + f.type + " " + f.size + " bytes");

        client.listLogoFiles(session, out LogoFileInfo[] logos);
        Console.WriteLine("logos: " + string.Join(", ", logos.Select(l => l.name + " (" + l.owner + ", " + l.resolution + ")")));
        client.getHistory(session, out HistoryEntry[] history);
        foreach (HistoryEntry h in history)
            Console.WriteLine("  " + h.date.ToString("u") + " " + h.user + " " + h.action + " " + h.file);
        // The three out values are total bytes, free bytes and free seconds.
        client.getFreeSize(session, out long total, out long avail, out long seconds);
        Console.WriteLine("free: " + avail + " of " + total + " bytes, " + seconds + " s");
        Console.WriteLine("logout: " + client.sessionEnd(session));
        return 0;
    }
}
