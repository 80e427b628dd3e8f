extern alias lmsstub;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Stubs.Soap;
using Xunit;
using LmsServer = lmsstub::Stubs.Lms.LmsServer;

namespace LorbeDex.Tests.Panels
{
    /// <summary>
    /// The lms stand-in on a free loopback port with a configuration holding one module of each
    /// library kind in room "Studio", applied and opened in the program's main window as an
    /// administrator; a second session plays the other client.
    /// </summary>
    public sealed class PanelStudio : IDisposable
    {
        /// <summary>
        /// Each id becomes a room module whose name is the id in lower case. Module() lowercases
        /// its argument to match, so "VIDEO_SYNC" is found as "video_sync".
        /// </summary>
        public static readonly string[] Modules =
        {
            "AVServer", "AspectRatioConverter", "VIDEO_SYNC", "THREE_ONE", "HDMIIn0", "Stream", "VideoQualityAnalyzer", "VideoMixer",
            "Playout", "Clock", "Equalizer", "AudioSpectrumAnalyzer", "Embedder", "AVEditor", "MPEG2TSVideoOut", "IP_DELAY",
        };

        readonly LmsServer standIn;
        /// <summary>
        /// A Windows Forms timer ticks only while messages are pumped on the UI thread, so forms
        /// are closed during DoEvents, pumping loops or a modal dialog's own loop.
        /// </summary>
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

        /// <summary>The texts of the message boxes and dialogs shown, each closed as it opens.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>Answers a dialog in the user's place instead (true when it took the dialog).</summary>
        public Func<Form, bool> Answer;

        /// <summary>The folder whose files the stand-in lists as AV files.</summary>
        public string MediaFolder { set { standIn.Service.MediaFolder = value; } }
        public readonly Server Server, Other;
        public readonly MainForm Main;
        public readonly ClientRoom Studio;

        public PanelStudio()
        {
            standIn = LmsStandIn.Start(out string url);
            closer.Tick += (s, e) =>
            {
                // ToList copies the modal forms first, because closing one while enumerating
                // OpenForms would change the collection mid-loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (Answer != null && Answer(form))
                        continue;
                    // Message box forms keep their text in a non-public "msgbox_text" field; forms
                    // without that field contribute their caption.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                    form.Close();
                }
            };
            closer.Start();
            Server = Login(url);
            lms lms = Server.LabMUStudioService;
            // Empty arrays, not nulls, fill every list the configuration does not use.
            var config = new Config
            {
                header = new Header { id = "panels", name = "Panels", type = "configuration", isPublic = true },
                rooms = new[] { new Alias { id = "studio", name = "Studio" } },
                modules = new Alias[0], sections = new Alias[0], layout = new Structure.Link[0], accessList = new Access[0],
            };
            var room = new Structure.Room
            {
                header = new Header { id = "studio", name = "Studio", type = "room" },
                modules = Modules.Select(m => new Alias { id = m, name = m.ToLowerInvariant() }).ToArray(),
                sections = new Alias[0], inputs = new Input[0], outputs = new Output[0], layout = new Structure.Link[0],
            };
            // The configuration file is stored under "config" and the room under its id "studio"
            // before "panels" is applied; each call must return OK.
            Assert.Equal(ServiceResult.OK, lms.setConfiguration(Server.SessionID, ConfigurationFileType.CONFIGURATION, "panels", "config", Config.setXML(config)));
            Assert.Equal(ServiceResult.OK, lms.setConfiguration(Server.SessionID, ConfigurationFileType.ROOM, "panels", "studio", Structure.Room.setXML(room)));
            Assert.Equal(ServiceResult.OK, lms.applyConfiguration(Server.SessionID, "panels"));
            // Entering selects the active configuration key; EnterInstance must return 0.
            Enter(Server);
            Other = Login(url);
            Enter(Other);

            Main = new MainForm(new CultureInfo("en"), Server, new User(UserRoleType.Admin, "admin", UserProfile.ADMIN, "admin"),
                new InitManager(lms, Server.SessionID, null));
            Main.Show();
            Application.DoEvents();
            // Single() requires exactly one ClientRoom among the diagrams. It is then set as
            // _currentClientRoom, so the window's panel code acts on this room.
            var diagrams = (Dictionary<string, AObjectStructure>)typeof(MainForm).GetField("_diagramsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
            Studio = diagrams.Values.OfType<ClientRoom>().Single();
            typeof(MainForm).GetField("_currentClientRoom", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Main, Studio);
        }

        static Server Login(string url)
        {
            var server = new Server { UserID = "admin", Password = "admin", ServerURL = url };
            Assert.Equal(LoginResultType.OK, server.identifyUser());
            return server;
        }

        static void Enter(Server server)
        {
            server.SelectedInstance = server.activeConfigKey();
            Assert.Equal(0, server.EnterInstance());
        }

        public ClientModule Module(string id) => Studio.roomClientModules[id.ToLowerInvariant()];

        /// <summary>Opens the module's panel as a double click on its shape does.</summary>
        public ShapePanel Open(string id)
        {
            ModuleShape shape = Module(id).ModuleShape;
            // A left-button event with a click count of 2 stands in for a double click.
            shape.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Application.DoEvents();
            return shape.CurrentPanel;
        }

        /// <summary>The module's value as the server holds it.</summary>
        public string Value(string id, string param)
        {
            Parameter[] list;
            // The parameter is queried by the module's server id, and the first returned value is
            // taken.
            Assert.Equal(0, Server.LabMUStudioService.queryObjectParameters(Server.SessionID, Module(id).ModuleId, new[] { new Parameter { id = param } }, out list));
            return list[0].value;
        }

        /// <summary>Another session changes the module before a panel is open.</summary>
        public void Set(string id, string param, string value) =>
            Assert.Equal(0, Other.LabMUStudioService.alterObjectParameters(Other.SessionID, Module(id).ModuleId, new[] { new Parameter { id = param, value = value } }));

        /// <summary>Another session changes the module; pumps messages until the panel saw the push.</summary>
        public void Push(string id, string param, string value, Func<bool> shown)
        {
            Assert.Equal(0, Other.LabMUStudioService.alterObjectParameters(Other.SessionID, Module(id).ModuleId, new[] { new Parameter { id = param, value = value } }));
            // The loop waits up to 300 × 10 ms, about 3 s, then returns without failing; the
            // caller's own assertion decides.
            for (int i = 0; i < 300 && !shown(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            // DeclaredOnly plus walking up BaseType finds non-public methods declared on base
            // classes, using the most derived declaration by name.
            for (Type t = target.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(target, args);
            }
        }

        /// <summary>A text of the program's resources (Labels, Messages).</summary>
        public static string Text(string resources, string name) =>
            (string)typeof(MainForm).Assembly.GetType("LorbeDex.Properties." + resources).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);

        public static void Call(object target, string method, params object[] args) => Invoke(target, method, args);

        public static T Get<T>(object target, string field)
        {
            // The walk up the base types reaches private fields of base classes; if no type
            // declares the field, MissingFieldException is thrown.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public void Dispose()
        {
            closer.Dispose();
            Main.killKeepAlive();
            Main.Dispose();
            Other.Dispose();
            Server.Dispose();
            standIn.Dispose();
        }
    }
}
