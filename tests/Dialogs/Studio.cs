extern alias lmsstub;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Structure;
using Stubs.Soap;
using Xunit;
using LmsServer = lmsstub::Stubs.Lms.LmsServer;

namespace LorbeDex.Tests.Dialogs
{
    /// <summary>
    /// The lms stand-in on a free loopback port, an administrator's session on it, the main window the dialogs
    /// belong to, and the answers to the modal forms they open.
    /// </summary>
    public abstract class Studio : IDisposable
    {
        protected readonly LmsServer StandIn;
        protected readonly string Url;
        protected readonly Server Admin;
        protected readonly Modals Modals = new Modals();
        MainForm main;

        protected Studio()
        {
            StandIn = LmsStandIn.Start(out Url);
            Admin = Login("admin", "admin");
        }

        public void Dispose()
        {
            main?.Dispose();
            Modals.Dispose();
            Admin.Dispose();
            StandIn.Dispose();
        }

        protected Server Login(string user, string password)
        {
            var server = new Server { UserID = user, Password = password, ServerURL = Url };
            Assert.Equal(LoginResultType.OK, server.identifyUser());
            return server;
        }

        protected lms Lms => Admin.LabMUStudioService;

        protected MainForm Main => main ?? (main = new MainForm(CultureInfo.CurrentUICulture, Admin,
            new User(UserRoleType.ADMIN, "admin", UserProfile.ADMIN, "admin"), new InitManager(Lms, Admin.SessionID, null)));

        /// <summary>Stores configuration id with room id + "r" holding the given library modules.</summary>
        protected void Store(string id, string name, bool isPublic, params string[] modules)
        {
            var config = new Config
            {
                header = new Header { id = id, name = name, type = "Config", description = name + " studio", isPublic = isPublic },
                rooms = new[] { new Alias { id = id + "r", name = "Room " + name } },
                modules = new Alias[0], sections = new Alias[0], layout = new Link[0], accessList = new Access[0],
            };
            var room = new Room
            {
                header = new Header { id = id + "r", name = "Room " + name, type = "Room", description = "the room" },
                modules = modules.Select(m => new Alias { id = m, name = m.ToLower() }).ToArray(),
                sections = new Alias[0], inputs = new Input[0], outputs = new Output[0], layout = new Link[0],
            };
            Assert.Equal(ServiceResult.OK, Lms.setConfiguration(Admin.SessionID, ConfigurationFileType.CONFIGURATION, id, "config", Config.setXML(config)));
            Assert.Equal(ServiceResult.OK, Lms.setConfiguration(Admin.SessionID, ConfigurationFileType.ROOM, id, id + "r", Room.setXML(room)));
        }

        protected ConfigurationInfo Info(string id) => Lms.listConfigurations(Admin.SessionID).SingleOrDefault(c => c.id == id);

        protected static string Message(string name) =>
            new ResourceManager("LabMUStudio.Properties.Messages", typeof(MainForm).Assembly).GetString(name);

        protected static string Label(string name) =>
            new ResourceManager("LorbeDex.Properties.Labels", typeof(MainForm).Assembly).GetString(name);

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        protected static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, Any).Invoke(o, args);

        protected static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

        protected static void Set(object o, string field, object value) => o.GetType().GetField(field, Any).SetValue(o, value);

        /// <summary>An answer that types into the form's text boxes, then clicks its button.</summary>
        protected static Action<Form> Fill(string button, params string[] boxAndText) => f =>
        {
            for (int i = 0; i < boxAndText.Length; i += 2)
                Get<Control>(f, boxAndText[i]).Text = boxAndText[i + 1];
            Get<Button>(f, button).PerformClick();
        };
    }

    /// <summary>
    /// Answers the modal forms opened under a timer that ticks inside their modal loops: a message box is recorded
    /// in Boxes and answered with Box; any other form takes the next queued answer, a file dialog once it has
    /// read its folder. A form still open after ten seconds is cancelled.
    /// </summary>
    public sealed class Modals : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly Dictionary<Form, int> ticks = new Dictionary<Form, int>();
        public readonly List<string> Boxes = new List<string>();
        public DialogResult Box = DialogResult.Yes;

        public Modals()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        public Modals Then(Action<Form> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        /// <summary>Chooses path in an open or save file dialog.</summary>
        public static void File(Form dialog, string path)
        {
            object owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = path;
            ((IButtonControl)dialog.AcceptButton).PerformClick();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                int n = ticks[f] = ticks.TryGetValue(f, out int t) ? t + 1 : 1;
                if (n == 100)
                    f.DialogResult = DialogResult.Cancel;
                else if (f.GetType().Name == "MessageBoxForm" && n == 1)
                {
                    Boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.DialogResult = Box;
                }
                else if (n == (f.GetType().Name == "DialogForm" ? 15 : 1) && f.GetType().Name != "MessageBoxForm")
                {
                    // Posted, not run in the tick: the timer does not tick again before its handler returns, and an
                    // answer may open a box.
                    Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (g => g.DialogResult = DialogResult.Cancel);
                    f.BeginInvoke((Action)(() => answer(f)));
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
