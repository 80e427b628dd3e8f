// Stand-in for the AV manager server: the operations of the avmgr SOAP client (002) with real state. Users and sessions
// live in memory (one seeded user admin/admin), files on disk under a folder of its own: uncompressed/, compressed/<type>/,
// logos/ and work/ (copies in progress). Compressing and uncompressing are plain copies run in the background, so they
// show in the compressing lists and can be cancelled. File contents travel outside SOAP, under the handle that
// uploadFile/downloadFile hand out; uploadFile reserves the file at its announced size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using AVManagerClient.Services;

namespace Stubs.AVManager
{
    public class AVManagerService
    {
        /// <summary>Bytes one second of recording takes (50 Mbit/s), to turn free bytes into free seconds.</summary>
        public const long BytesPerSecond = 50000000 / 8;

        sealed class Job
        {
            public string Source, Target, User;
            public CompressType Type;
            public volatile int Progress;
            public volatile bool Cancelled;
        }

        readonly object gate = new object();
        readonly string root, uncompressed, compressed, logos, work;
        readonly Dictionary<string, KeyValuePair<string, UserProfile>> users = new Dictionary<string, KeyValuePair<string, UserProfile>>
        {
            ["admin"] = new KeyValuePair<string, UserProfile>("admin", UserProfile.ADMIN),
        };
        readonly Dictionary<long, string> sessions = new Dictionary<long, string>();
        readonly List<Job> compressing = new List<Job>(), unCompressing = new List<Job>();
        readonly List<HistoryEntry> history = new List<HistoryEntry>();
        readonly XmlSerializer logoFormat = new XmlSerializer(typeof(LogoThumbNailFileInfo));
        long lastSession, lastHandle;

        public AVManagerService(string folder)
        {
            root = Path.GetFullPath(folder);
            uncompressed = Directory.CreateDirectory(Path.Combine(root, "uncompressed")).FullName;
            compressed = Directory.CreateDirectory(Path.Combine(root, "compressed")).FullName;
            logos = Directory.CreateDirectory(Path.Combine(root, "logos")).FullName;
            work = Directory.CreateDirectory(Path.Combine(root, "work")).FullName;
        }

        /// <summary>The licence check: this stand-in holds no HD licence.</summary>
        public bool hasHDLicense() => false;

        public long identifyUser(string username, string password, out LoginResultType result, out UserProfile profile)
        {
            if (username == null || !users.TryGetValue(username, out var user) || user.Key != password)
            {
                result = LoginResultType.INCORRECT_USER_PWD;
                profile = UserProfile.OPERATOR;
                return 0;
            }
            result = LoginResultType.LOGIN_OK;
            profile = user.Value;
            long id;
            lock (gate)
                sessions[id = ++lastSession] = username;
            Log(id, "login", null);
            return id;
        }

        public Result sessionEnd(long session)
        {
            Result r = Check(session);
            if (r == Result.SUCCESS)
            {
                Log(session, "logout", null);
                lock (gate)
                    sessions.Remove(session);
            }
            return r;
        }

        public Result sessionKeepAlive(long session) => Check(session);

        public Result listCompressedFiles(long session, out CompressedFileInfo[] files)
        {
            files = (from CompressType t in Enum.GetValues(typeof(CompressType))
                     let dir = Path.Combine(compressed, t.ToString())
                     where Directory.Exists(dir)
                     from f in new DirectoryInfo(dir).GetFiles()
                     select new CompressedFileInfo { name = f.Name, size = f.Length, type = t, date = f.LastWriteTimeUtc }).ToArray();
            return Check(session);
        }

        public Result listUncompressedFiles(long session, out UncompressedFileInfo[] files)
        {
            files = new DirectoryInfo(uncompressed).GetFiles()
                .Select(f => new UncompressedFileInfo { name = f.Name, size = f.Length, date = f.LastWriteTimeUtc }).ToArray();
            return Check(session);
        }

        /// <summary>A compressed file, or else an uncompressed one, of that name.</summary>
        public Result downloadFile(long sessionid, string filename, out long hndlr, out ulong size)
        {
            hndlr = 0;
            size = 0;
            Result r = Check(sessionid);
            if (r != Result.SUCCESS)
                return r;
            string path = Valid(filename) ? Compressed(filename) ?? Existing(Path.Combine(uncompressed, filename)) : null;
            if (path == null)
                return Result.NOT_FOUND;
            hndlr = Interlocked.Increment(ref lastHandle);
            size = (ulong)new FileInfo(path).Length;
            Log(sessionid, "download", filename);
            return Result.SUCCESS;
        }

        public Result uploadFile(long sessionid, string filename, ulong filesize, out long hndlr)
        {
            hndlr = 0;
            Result r = Check(sessionid);
            if (r != Result.SUCCESS)
                return r;
            if (!Valid(filename))
                return Result.ERROR;
            string path = Path.Combine(uncompressed, filename);
            if (File.Exists(path))
                return Result.ALREADY_EXISTS;
            if (filesize > (ulong)Disk().AvailableFreeSpace)
                return Result.NO_SPACE;
            using (FileStream f = File.Create(path))
                f.SetLength((long)filesize);
            hndlr = Interlocked.Increment(ref lastHandle);
            Log(sessionid, "upload", filename);
            return Result.SUCCESS;
        }

        public Result compressFile(long sessionid, string uncompressedfilename, string compressedfilename, CompressType type) =>
            Start(sessionid, compressing, uncompressedfilename, compressedfilename, type,
                Valid(uncompressedfilename) ? Existing(Path.Combine(uncompressed, uncompressedfilename)) : null,
                Path.Combine(compressed, type.ToString(), compressedfilename ?? ""),
                Valid(compressedfilename) && Compressed(compressedfilename) == null, "compress");

        public Result unCompressFile(long sessionid, string compressedfilename, string uncompressedfilename) =>
            Start(sessionid, unCompressing, compressedfilename, uncompressedfilename, default(CompressType),
                Valid(compressedfilename) ? Compressed(compressedfilename) : null,
                Path.Combine(uncompressed, uncompressedfilename ?? ""),
                Valid(uncompressedfilename) && !File.Exists(Path.Combine(uncompressed, uncompressedfilename)), "uncompress");

        /// <summary>Cancels the job that makes fileName.</summary>
        public Result cancelCompressing(long sessionid, string fileName) => Cancel(sessionid, compressing, fileName, "cancel compress");

        public Result cancelUnCompressing(long sessionid, string fileName) => Cancel(sessionid, unCompressing, fileName, "cancel uncompress");

        public Result listCompressingFiles(long session, out CompressingFileInfo[] files)
        {
            lock (gate)
                files = compressing.Select(j => new CompressingFileInfo { name = j.Target, source = j.Source, type = j.Type, progress = j.Progress }).ToArray();
            return Check(session);
        }

        public Result listUnCompressingFiles(long session, out UnCompressingFileInfo[] files)
        {
            lock (gate)
                files = unCompressing.Select(j => new UnCompressingFileInfo { name = j.Target, source = j.Source, progress = j.Progress }).ToArray();
            return Check(session);
        }

        public Result removeCompressedFile(long session, string filename) =>
            Remove(session, Valid(filename) ? Compressed(filename) : null, "remove compressed", filename);

        public Result removeUnCompressedFile(long session, string filename) =>
            Remove(session, Valid(filename) ? Existing(Path.Combine(uncompressed, filename)) : null, "remove uncompressed", filename);

        public Result addLogo(long session, string name, string owner, byte[] logo, int x, int y, int xText, int yText, int widthText, int heightText, R resolution)
        {
            Result r = Check(session);
            if (r != Result.SUCCESS)
                return r;
            if (!Valid(name) || logo == null)
                return Result.ERROR;
            string path = Path.Combine(logos, name + ".logo");
            if (File.Exists(path))
                return Result.ALREADY_EXISTS;
            using (FileStream f = File.Create(path))
                logoFormat.Serialize(f, new LogoThumbNailFileInfo
                {
                    name = name, owner = owner, resolution = resolution, x = x, y = y,
                    xText = xText, yText = yText, widthText = widthText, heightText = heightText, thumbNail = logo,
                });
            Log(session, "add logo", name);
            return Result.SUCCESS;
        }

        public Result removeLogo(long session, string name) =>
            Remove(session, Valid(name) ? Existing(Path.Combine(logos, name + ".logo")) : null, "remove logo", name);

        public Result listLogoFiles(long session, out LogoFileInfo[] files)
        {
            files = Directory.GetFiles(logos, "*.logo").Select(ReadLogo)
                .Select(l => new LogoFileInfo { name = l.name, owner = l.owner, resolution = l.resolution }).ToArray();
            return Check(session);
        }

        public Result getLogoInfo(long session, string name, out LogoThumbNailFileInfo file)
        {
            file = null;
            Result r = Check(session);
            if (r != Result.SUCCESS)
                return r;
            string path = Valid(name) ? Existing(Path.Combine(logos, name + ".logo")) : null;
            if (path == null)
                return Result.NOT_FOUND;
            file = ReadLogo(path);
            return Result.SUCCESS;
        }

        public Result getHistory(long session, out HistoryEntry[] history)
        {
            lock (gate)
                history = this.history.ToArray();
            return Check(session);
        }

        public Result getFreeSize(long session, out long totalBytesSize, out long availBytesSize, out long availSecondsSize)
        {
            DriveInfo disk = Disk();
            totalBytesSize = disk.TotalSize;
            availBytesSize = disk.AvailableFreeSpace;
            availSecondsSize = availBytesSize / BytesPerSecond;
            return Check(session);
        }

        Result Check(long session)
        {
            lock (gate)
                return sessions.ContainsKey(session) ? Result.SUCCESS : Result.INVALID_SESSION;
        }

        void Log(long session, string action, string file)
        {
            lock (gate)
                history.Add(new HistoryEntry { date = DateTime.UtcNow, user = sessions[session], action = action, file = file });
        }

        /// <summary>A plain file name: no folder part.</summary>
        static bool Valid(string name) =>
            !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
            && name.IndexOfAny(new[] { '/', '\\', '*', '?' }) < 0;

        static string Existing(string path) => File.Exists(path) ? path : null;

        string Compressed(string name) =>
            Enum.GetNames(typeof(CompressType)).Select(t => Path.Combine(compressed, t, name)).FirstOrDefault(File.Exists);

        LogoThumbNailFileInfo ReadLogo(string path)
        {
            using (FileStream f = File.OpenRead(path))
                return (LogoThumbNailFileInfo)logoFormat.Deserialize(f);
        }

        /// <summary>The mounted disk that holds the folder.</summary>
        DriveInfo Disk() =>
            DriveInfo.GetDrives().Where(d => (root + Path.DirectorySeparatorChar).StartsWith(d.RootDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                .OrderByDescending(d => d.RootDirectory.FullName.Length).First();

        Result Remove(long session, string path, string action, string name)
        {
            Result r = Check(session);
            if (r != Result.SUCCESS)
                return r;
            if (path == null)
                return Result.NOT_FOUND;
            File.Delete(path);
            Log(session, action, name);
            return Result.SUCCESS;
        }

        Result Cancel(long session, List<Job> jobs, string name, string action)
        {
            Result r = Check(session);
            if (r != Result.SUCCESS)
                return r;
            lock (gate)
            {
                Job job = jobs.FirstOrDefault(j => j.Target == name);
                if (job == null)
                    return Result.NOT_FOUND;
                job.Cancelled = true;
            }
            Log(session, action, name);
            return Result.SUCCESS;
        }

        /// <summary>Starts copying from (null: not found) to the path to, unless targetFree is false.</summary>
        Result Start(long session, List<Job> jobs, string source, string target, CompressType type, string from, string to, bool targetFree, string action)
        {
            Result r = Check(session);
            if (r != Result.SUCCESS)
                return r;
            if (from == null)
                return Result.NOT_FOUND;
            if (new FileInfo(from).Length > Disk().AvailableFreeSpace)
                return Result.NO_SPACE;
            var job = new Job { Source = source, Target = target, Type = type };
            lock (gate)
            {
                if (!targetFree || jobs.Any(j => j.Target == target))
                    return Result.ALREADY_EXISTS;
                job.User = sessions[session];
                jobs.Add(job);
            }
            Log(session, action, target);
            new Thread(() => Copy(jobs, job, from, to)) { IsBackground = true }.Start();
            return Result.SUCCESS;
        }

        void Copy(List<Job> jobs, Job job, string from, string to)
        {
            string temp = Path.Combine(work, Guid.NewGuid().ToString("N"));
            try
            {
                using (FileStream source = File.OpenRead(from), copy = File.Create(temp))
                {
                    var buffer = new byte[1 << 16];
                    int n;
                    while (!job.Cancelled && (n = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        copy.Write(buffer, 0, n);
                        job.Progress = (int)(copy.Length * 100 / Math.Max(1, source.Length));
                    }
                }
                if (job.Cancelled)
                    File.Delete(temp);
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Move(temp, to);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("AV manager stand-in: " + job.Source + " -> " + job.Target + ": " + e.Message);
            }
            finally
            {
                lock (gate)
                    jobs.Remove(job);
            }
        }
    }
}
