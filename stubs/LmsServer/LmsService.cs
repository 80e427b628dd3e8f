// Stand-in for the lms server, which drives the studio hardware and is not rebuilt: the operations of the lms SOAP
// client (003 Services/lms.cs) with real state in memory. Users (one seeded user admin/admin), sessions, configurations
// kept as the XML files the client writes, one running instance built from a configuration (rooms and modules as
// objects with ids, parameters with the defaults of the module files), subscriptions, and the TCP push of parameter
// changes to the other subscribed sessions. The module library (configuration id "") is the modules/*.xml files;
// modules/library.txt says how many copies of each it offers and their exclusion groups.
// hasHDLicense is a licence check and always answers false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using LorbeDex.Services;

namespace Stubs.Lms
{
    public class LmsService
    {
        const string Protocol = "bd6b1afb6e67ab0dafc3eac0bcb9a269";

        sealed class Account { public string Name, Password; public UserProfile Profile; }

        sealed class Session
        {
            public string User;
            public long Instance;
            public readonly HashSet<long> Subscriptions = new HashSet<long>();
            public Socket Socket;
        }

        sealed class Configuration
        {
            public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
            public string Author;
            public long Date;
            public Dictionary<string, string> SavedValues;
        }

        sealed class LiveObject
        {
            public long Parent;
            public ObjectType Type;
            public string Name, Path;
            public readonly List<Parameter> Params = new List<Parameter>();
        }

        readonly object gate = new object();
        readonly Dictionary<string, Account> users = new Dictionary<string, Account>
        {
            ["admin"] = new Account { Name = "Administrator", Password = "admin", Profile = UserProfile.ADMIN },
        };
        readonly Dictionary<long, Session> sessions = new Dictionary<long, Session>();
        readonly Dictionary<string, Configuration> configs = new Dictionary<string, Configuration>();
        readonly Dictionary<long, LiveObject> objects = new Dictionary<long, LiveObject>();
        readonly string[][] offered;
        long lastSession, lastObject, instance;
        string activeConfig;

        public LmsService()
        {
            var library = new Configuration();
            Assembly assembly = typeof(LmsService).Assembly;
            foreach (string name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xml")))
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                {
                    string xml = reader.ReadToEnd();
                    library.Files[Key(ConfigurationFileType.MODULE, Header(Parse(xml), "id"))] = xml;
                }
            configs[""] = library;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream("Stubs.Lms.modules.library.txt")))
                offered = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => !l.StartsWith("#")).Select(l => l.Split(' ')).ToArray();
            objects[0] = new LiveObject { Name = "server" };
        }

        static string Key(ConfigurationFileType type, string fileName) => type + "/" + fileName;

        static XmlElement Parse(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        static string Header(XmlElement root, string field) => root["header"]?[field]?.InnerText ?? "";

        static IEnumerable<XmlElement> Items(XmlElement root, string list) =>
            root[list]?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>();

        static string Field(XmlElement item, string field) => item[field]?.InnerText ?? "";

        static long Now() => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

        Session Find(long session) => sessions.TryGetValue(session, out Session s) ? s : null;

        bool IsAdmin(long session) => Find(session) is Session s && users.TryGetValue(s.User, out Account a) && a.Profile == UserProfile.ADMIN;

        XmlElement ConfigFile(string configId) =>
            configs.TryGetValue(configId ?? "", out Configuration c) && configId != ""
                ? c.Files.Where(f => f.Key.StartsWith(ConfigurationFileType.CONFIGURATION + "/")).Select(f => Parse(f.Value)).FirstOrDefault()
                : null;

        string File(string configId, ConfigurationFileType type, string fileName) =>
            configs.TryGetValue(configId ?? "", out Configuration c) && c.Files.TryGetValue(Key(type, fileName), out string xml) ? xml : null;

        /// <summary>The module file of the configuration, else the library's.</summary>
        string ModuleFile(string configId, string moduleId) =>
            File(configId, ConfigurationFileType.MODULE, moduleId) ?? File("", ConfigurationFileType.MODULE, moduleId);

        // ---- version, licence, sessions ----

        public string getVersion(out string protocol, out string client)
        {
            protocol = Protocol;
            client = "";
            return "lms stand-in";
        }

        public bool hasHDLicense() => false;

        public long identifyUser(string username, string password, out LoginResultType result, out UserProfile profile)
        {
            profile = UserProfile.OPERATOR;
            if (username == null || !users.TryGetValue(username, out Account account) || account.Password != password)
            {
                result = LoginResultType.INCORRECT_USER_PWD;
                return 0;
            }
            result = LoginResultType.OK;
            profile = account.Profile;
            lock (gate)
                sessions[++lastSession] = new Session { User = username };
            return lastSession;
        }

        public int sessionEnd(long session)
        {
            lock (gate)
            {
                Session s = Find(session);
                if (s == null)
                    return -1;
                s.Socket?.Close();
                sessions.Remove(session);
                return 0;
            }
        }

        public int sessionKeepAlive(long session) => Find(session) == null ? -1 : 0;

        public long[] listServerInstances(long server) => instance == 0 ? new long[0] : new[] { instance };

        public long queryServerInstance(long instance, out string configID)
        {
            bool running = instance != 0 && instance == this.instance;
            configID = running ? activeConfig : "";
            return running ? instance : -1;
        }

        public int enterInstance(long session, long instance)
        {
            Session s = Find(session);
            if (s == null || instance == 0 || instance != this.instance)
                return -1;
            s.Instance = instance;
            return 0;
        }

        public int leaveInstance(long session)
        {
            Session s = Find(session);
            if (s == null)
                return -1;
            s.Instance = 0;
            return 0;
        }

        /// <summary>Called by the notification listener with the session id a client sent first.</summary>
        public void Attach(long session, Socket socket)
        {
            lock (gate)
            {
                Session s = Find(session);
                if (s == null)
                {
                    socket.Close();
                    return;
                }
                s.Socket?.Close();
                s.Socket = socket;
            }
        }

        public void CloseSockets()
        {
            lock (gate)
                foreach (Session s in sessions.Values)
                    s.Socket?.Close();
        }

        // ---- configurations ----

        public ConfigurationInfo[] listConfigurations(long session)
        {
            Session s = Find(session);
            if (s == null)
                return new ConfigurationInfo[0];
            var list = new List<ConfigurationInfo>();
            foreach (KeyValuePair<string, Configuration> c in configs.Where(c => c.Key != ""))
            {
                XmlElement root = ConfigFile(c.Key);
                if (root == null)
                    continue;
                bool isPublic = Header(root, "isPublic") == "true";
                if (!isPublic && c.Value.Author != s.User && !IsAdmin(session))
                    continue;
                list.Add(new ConfigurationInfo
                {
                    id = c.Key,
                    name = Header(root, "name"),
                    author = c.Value.Author,
                    description = Header(root, "description"),
                    isPublic = isPublic,
                    active = c.Key == activeConfig,
                    hasSavedParams = c.Value.SavedValues != null,
                    numberOfRooms = Items(root, "rooms").Count(),
                    date = c.Value.Date,
                });
            }
            return list.ToArray();
        }

        public RoomInfo[] listRooms(long session, string configId)
        {
            XmlElement root = ConfigFile(configId);
            if (Find(session) == null || root == null)
                return new RoomInfo[0];
            return Items(root, "rooms").Select(alias =>
            {
                string room = File(configId, ConfigurationFileType.ROOM, Field(alias, "id"));
                return new RoomInfo
                {
                    id = Field(alias, "id"),
                    name = Field(alias, "name"),
                    description = room == null ? "" : Header(Parse(room), "description"),
                };
            }).ToArray();
        }

        public string getConfiguration(long session, ConfigurationFileType type, string configId, string fileName)
        {
            if (Find(session) == null)
                return "";
            return (type == ConfigurationFileType.MODULE ? ModuleFile(configId, fileName) : File(configId, type, fileName)) ?? "";
        }

        public ServiceResult setConfiguration(long session, ConfigurationFileType type, string configId, string fileName, string data)
        {
            Session s = Find(session);
            if (s == null || string.IsNullOrEmpty(configId) || string.IsNullOrEmpty(fileName) || data == null)
                return ServiceResult.FAIL;
            try
            {
                Parse(data);
            }
            catch (XmlException)
            {
                return ServiceResult.FAIL;
            }
            if (!configs.TryGetValue(configId, out Configuration c))
                configs[configId] = c = new Configuration { Author = s.User };
            c.Files[Key(type, fileName)] = data;
            c.Date = Now();
            return ServiceResult.OK;
        }

        public ServiceResult deleteConfiguration(long session, string configName)
        {
            if (Find(session) == null || string.IsNullOrEmpty(configName) || configName == activeConfig || !configs.Remove(configName))
                return ServiceResult.FAIL;
            return ServiceResult.OK;
        }

        public ServiceResult copyConfiguration(long session, string configId, string newConfigId, string newConfigName)
        {
            Session s = Find(session);
            if (s == null || ConfigFile(configId) == null || string.IsNullOrEmpty(newConfigId) || configs.ContainsKey(newConfigId))
                return ServiceResult.FAIL;
            Store(s, newConfigId, newConfigName, configs[configId].Files);
            return ServiceResult.OK;
        }

        /// <summary>Stores a copy of the files as a new configuration, its header renamed.</summary>
        void Store(Session s, string configId, string configName, IEnumerable<KeyValuePair<string, string>> files)
        {
            var c = new Configuration { Author = s.User, Date = Now() };
            foreach (KeyValuePair<string, string> f in files)
            {
                string xml = f.Value;
                if (f.Key.StartsWith(ConfigurationFileType.CONFIGURATION + "/"))
                {
                    XmlElement root = Parse(xml);
                    if (root["header"]?["id"] != null)
                        root["header"]["id"].InnerText = configId;
                    if (root["header"]?["name"] != null)
                        root["header"]["name"].InnerText = configName;
                    xml = root.OwnerDocument.OuterXml;
                }
                c.Files[f.Key] = xml;
            }
            configs[configId] = c;
        }

        /// <summary>The archive is an XML document holding every file of the configuration.</summary>
        public int exportConfig(long session, string configFolderId, out byte[] binaryObject)
        {
            binaryObject = new byte[0];
            if (Find(session) == null || ConfigFile(configFolderId) == null)
                return (int)ServiceResult.FAIL;
            var buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("export");
                foreach (KeyValuePair<string, string> f in configs[configFolderId].Files)
                {
                    w.WriteStartElement("file");
                    w.WriteAttributeString("key", f.Key);
                    w.WriteString(f.Value);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            binaryObject = buffer.ToArray();
            return (int)ServiceResult.OK;
        }

        public int importConfig(long session, byte[] configTar, string newConfigId, string newConfigName)
        {
            Session s = Find(session);
            if (s == null || configTar == null || string.IsNullOrEmpty(newConfigId) || configs.ContainsKey(newConfigId))
                return (int)ServiceResult.FAIL;
            var files = new Dictionary<string, string>();
            try
            {
                XmlElement root = Parse(Encoding.UTF8.GetString(configTar));
                foreach (XmlElement f in root.ChildNodes.OfType<XmlElement>())
                {
                    Parse(f.InnerText);
                    files[f.GetAttribute("key")] = f.InnerText;
                }
            }
            catch (XmlException)
            {
                return (int)ServiceResult.FAIL;
            }
            if (!files.Keys.Any(k => k.StartsWith(ConfigurationFileType.CONFIGURATION + "/")))
                return (int)ServiceResult.FAIL;
            Store(s, newConfigId, newConfigName, files);
            return (int)ServiceResult.OK;
        }

        // ---- the running instance ----

        /// <summary>The configuration's rooms, each with its module aliases; null when a room file is missing.</summary>
        List<KeyValuePair<XmlElement, List<XmlElement>>> Rooms(string configId)
        {
            var rooms = new List<KeyValuePair<XmlElement, List<XmlElement>>>();
            foreach (XmlElement alias in Items(ConfigFile(configId), "rooms"))
            {
                string room = File(configId, ConfigurationFileType.ROOM, Field(alias, "id"));
                if (room == null)
                    return null;
                rooms.Add(new KeyValuePair<XmlElement, List<XmlElement>>(alias, Items(Parse(room), "modules").ToList()));
            }
            return rooms;
        }

        public ServiceResult checkConfigWithModuleList(long session, string configId)
        {
            if (Find(session) == null || ConfigFile(configId) == null)
                return ServiceResult.FAIL;
            var rooms = Rooms(configId);
            if (rooms == null)
                return ServiceResult.FAIL;
            IEnumerable<XmlElement> modules = rooms.SelectMany(r => r.Value).Concat(Items(ConfigFile(configId), "modules"));
            return modules.All(m => ModuleFile(configId, Field(m, "id")) != null) ? ServiceResult.OK : ServiceResult.MODULESEXCEEDED;
        }

        public ServiceResult applyConfiguration(long session, string configName)
        {
            if (instance != 0 || checkConfigWithModuleList(session, configName) != ServiceResult.OK)
                return ServiceResult.FAIL;
            Dictionary<string, string> saved = configs[configName].SavedValues;
            foreach (var room in Rooms(configName))
            {
                long roomId = Add(0, ObjectType.ROOMTYPE, Field(room.Key, "name"), Field(room.Key, "name"));
                foreach (XmlElement module in room.Value)
                    AddModule(configName, roomId, module, saved);
            }
            foreach (XmlElement module in Items(ConfigFile(configName), "modules"))
                AddModule(configName, 0, module, saved);
            instance = ++lastObject;
            activeConfig = configName;
            return ServiceResult.OK;
        }

        long Add(long parent, ObjectType type, string name, string path)
        {
            objects[++lastObject] = new LiveObject { Parent = parent, Type = type, Name = name, Path = path };
            return lastObject;
        }

        void AddModule(string configId, long roomId, XmlElement alias, Dictionary<string, string> saved)
        {
            string path = (roomId == 0 ? "" : objects[roomId].Path) + "/" + Field(alias, "name");
            LiveObject module = objects[Add(roomId, ObjectType.MODULETYPE, Field(alias, "name"), path)];
            foreach (XmlElement param in Items(Parse(ModuleFile(configId, Field(alias, "id"))), "params"))
            {
                string id = Field(param, "id");
                string value = null;
                if (saved == null || !saved.TryGetValue(path + "/" + id, out value))
                    value = Field(param, "defaultValue");
                module.Params.Add(new Parameter { id = id, type = Field(param, "type"), value = value });
            }
        }

        public ServiceResult stopServerInstance(long session, bool saveParams)
        {
            if (Find(session) == null || instance == 0)
                return ServiceResult.FAIL;
            if (saveParams)
                saveParameters(session, activeConfig);
            foreach (long id in objects.Keys.Where(id => id != 0).ToList())
                objects.Remove(id);
            foreach (Session s in sessions.Values)
            {
                s.Instance = 0;
                s.Subscriptions.Clear();
            }
            instance = 0;
            activeConfig = null;
            return ServiceResult.OK;
        }

        public ServiceResult saveParameters(long session, string configId)
        {
            if (Find(session) == null || instance == 0 || configId != activeConfig)
                return ServiceResult.FAIL;
            configs[configId].SavedValues = objects.Values.Where(o => o.Path != null)
                .SelectMany(o => o.Params.Select(p => new KeyValuePair<string, string>(o.Path + "/" + p.id, p.value)))
                .ToDictionary(p => p.Key, p => p.Value);
            return ServiceResult.OK;
        }

        public ServiceResult clearSavedParameters(long session, string configId)
        {
            if (Find(session) == null || ConfigFile(configId) == null)
                return ServiceResult.FAIL;
            configs[configId].SavedValues = null;
            return ServiceResult.OK;
        }

        public ServiceResult getActiveConfigurationInfo(long session, out string configId, out string owner, out bool isPublic)
        {
            configId = "";
            owner = "";
            isPublic = false;
            if (Find(session) == null || instance == 0)
                return ServiceResult.FAIL;
            configId = activeConfig;
            owner = configs[activeConfig].Author;
            isPublic = Header(ConfigFile(activeConfig), "isPublic") == "true";
            return ServiceResult.OK;
        }

        // ---- objects and parameters ----

        public long getObjectID(long session, long parent, ObjectType type, string name)
        {
            if (Find(session) == null)
                return 0;
            return objects.Where(o => o.Key != 0 && o.Value.Parent == parent && o.Value.Type == type && o.Value.Name == name)
                .Select(o => o.Key).FirstOrDefault();
        }

        /// <summary>The modules the library offers, by name once per copy, with their exclusion groups.</summary>
        public long[] listObjectsInfo(long session, out string[] nameList, out long[] exclusionGroupList)
        {
            nameList = offered.Select(o => o[0]).ToArray();
            exclusionGroupList = offered.Select(o => long.Parse(o[1])).ToArray();
            return Enumerable.Range(1, nameList.Length).Select(i => (long)i).ToArray();
        }

        /// <summary>The folder whose files are the AV files the modules play (none while unset).</summary>
        public string MediaFolder { get; set; }

        public AVFileData[] listAVFiles(long session) =>
            Find(session) == null || !Directory.Exists(MediaFolder ?? "") ? new AVFileData[0]
                : new DirectoryInfo(MediaFolder).GetFiles().OrderBy(f => f.Name).Select(f => new AVFileData { name = f.Name, size = f.Length }).ToArray();

        public int queryObjectParameters(long session, long @object, Parameter[] paramsRequest, out Parameter[] list)
        {
            list = paramsRequest ?? new Parameter[0];
            if (Find(session) == null || !objects.TryGetValue(@object, out LiveObject o))
                return -1;
            list = list.Select(r => o.Params.FirstOrDefault(p => p.id == r.id) is Parameter p
                ? new Parameter { id = p.id, type = p.type, value = p.value }
                : new Parameter { id = r.id, type = r.type, value = "" }).ToArray();
            return 0;
        }

        /// <summary>Stores the values and pushes them to the other sessions subscribed to the object. A module takes
        /// only the parameters of its module file; the server object (0) takes any.</summary>
        public int alterObjectParameters(long session, long @object, Parameter[] paramsChange)
        {
            if (Find(session) == null || !objects.TryGetValue(@object, out LiveObject o) || paramsChange == null)
                return -1;
            if (@object != 0 && paramsChange.Any(c => !o.Params.Any(p => p.id == c.id)))
                return -1;
            var message = new StringBuilder("<C><o>" + @object + "</o>");
            foreach (Parameter change in paramsChange)
            {
                Parameter p = o.Params.FirstOrDefault(x => x.id == change.id);
                if (p == null)
                    o.Params.Add(p = new Parameter { id = change.id, type = change.type });
                p.value = change.value ?? "";
                message.Append("<p><s>" + session + "</s><i>" + SecurityElement.Escape(p.id) + "</i><v>" + SecurityElement.Escape(p.value) + "</v></p>");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(message.Append("</C>").ToString());
            lock (gate)
                foreach (Session s in sessions.Where(s => s.Key != session && s.Value.Socket != null && s.Value.Subscriptions.Contains(@object)).Select(s => s.Value))
                    try
                    {
                        s.Socket.Send(bytes);
                    }
                    catch (Exception)
                    {
                        s.Socket.Close();
                        s.Socket = null;
                    }
            return 0;
        }

        public ServiceResult subscribeObjectChanges(long session, long @object)
        {
            Session s = Find(session);
            if (s == null || !objects.ContainsKey(@object))
                return ServiceResult.FAIL;
            s.Subscriptions.Add(@object);
            return ServiceResult.OK;
        }

        public ServiceResult unSubscribeObjectChanges(long session, long @object)
        {
            Session s = Find(session);
            if (s == null || !s.Subscriptions.Remove(@object))
                return ServiceResult.FAIL;
            return ServiceResult.OK;
        }

        // ---- users ----

        UserInfo[] Users() =>
            users.OrderBy(u => u.Key).Select(u => new UserInfo { userId = u.Key, userName = u.Value.Name, profile = u.Value.Profile }).ToArray();

        public ServiceResult listUsers(long session, out UserInfo[] list)
        {
            list = Users();
            return Find(session) == null ? ServiceResult.FAIL : ServiceResult.OK;
        }

        public ServiceResult addUser(long session, string userId, string userName, string password, UserProfile profile, out UserInfo[] list)
        {
            bool ok = IsAdmin(session) && !string.IsNullOrWhiteSpace(userId) && !users.ContainsKey(userId) && !string.IsNullOrEmpty(password);
            if (ok)
                users[userId] = new Account { Name = userName ?? "", Password = password, Profile = profile };
            list = Users();
            return ok ? ServiceResult.OK : ServiceResult.FAIL;
        }

        public ServiceResult updateUser(long session, string userId, string userName, UserProfile profile, out UserInfo[] list)
        {
            bool ok = IsAdmin(session) && userId != null && users.ContainsKey(userId);
            if (ok)
            {
                users[userId].Name = userName ?? "";
                users[userId].Profile = profile;
            }
            list = Users();
            return ok ? ServiceResult.OK : ServiceResult.FAIL;
        }

        /// <summary>An administrator deletes another user.</summary>
        public ServiceResult deleteUser(long session, string userId, out UserInfo[] list)
        {
            bool ok = IsAdmin(session) && userId != null && userId != Find(session).User && users.Remove(userId);
            list = Users();
            return ok ? ServiceResult.OK : ServiceResult.FAIL;
        }

        /// <summary>Users change their own password giving the old one; administrators set another user's password
        /// without it (the client's user management sends a filler in its place).</summary>
        public ServiceResult changeUserPassword(long session, string userId, string oldPassword, string newPassword, out UserInfo[] list)
        {
            Session s = Find(session);
            bool ok = s != null && (s.User == userId || IsAdmin(session)) && userId != null && users.TryGetValue(userId, out Account a)
                && (a.Password == oldPassword || s.User != userId) && !string.IsNullOrEmpty(newPassword);
            if (ok)
                users[userId].Password = newPassword;
            list = Users();
            return ok ? ServiceResult.OK : ServiceResult.FAIL;
        }
    }
}
