extern alias lmsstub;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Stubs.Soap;
using Xunit;
using LmsServer = lmsstub::Stubs.Lms.LmsServer;

namespace LorbeDex.Tests.Services
{
    /// <summary>
    /// The server jobs through the program's lms client and Server against the lms stand-in.
    /// </summary>
    public class ServerTests : IDisposable
    {
        readonly LmsServer standIn;
        readonly string url;
        readonly Server admin;

        public ServerTests()
        {
            // Start hands back the URL that every Server in this class is pointed at.
            standIn = LmsStandIn.Start(out url);
            admin = Login("admin", "admin");
        }

        public void Dispose()
        {
            admin.Dispose();
            standIn.Dispose();
        }

        Server Login(string user, string password)
        {
            var server = new Server { UserID = user, Password = password, ServerURL = url };
            // Fails the test at once if the login is refused, so callers always get a logged-in
            // server.
            Assert.Equal(LoginResultType.OK, server.identifyUser());
            return server;
        }

        lms Lms => admin.LabMUStudioService;

        /// <summary>Stores configuration c1 with room r1 holding an AV server module named player.</summary>
        void StoreStudio()
        {
            // The configuration only lists the room by alias; the room's own contents are stored
            // as a separate file.
            var config = new Config
            {
                header = new Header { id = "c1", name = "Studio", isPublic = true },
                rooms = new[] { new Alias { id = "r1", name = "Room one" } },
                modules = new Alias[0], sections = new Alias[0], layout = new Structure.Link[0],
            };
            var room = new Room
            {
                header = new Header { id = "r1", name = "Room one", description = "first room" },
                modules = new[] { new Alias { id = "AVServer", name = "player" } },
                sections = new Alias[0], inputs = new Input[0], outputs = new Output[0], layout = new Structure.Link[0],
            };
            // The configuration file is stored under the name "config", and the room file under
            // the room's id.
            Assert.Equal(ServiceResult.OK, Lms.setConfiguration(admin.SessionID, ConfigurationFileType.CONFIGURATION, "c1", "config", Config.setXML(config)));
            Assert.Equal(ServiceResult.OK, Lms.setConfiguration(admin.SessionID, ConfigurationFileType.ROOM, "c1", "r1", Room.setXML(room)));
        }

        long EnterAndFindPlayer(Server server)
        {
            // Selects the active configuration's instance before entering it; EnterInstance
            // returns 0 on success.
            server.SelectedInstance = server.activeConfigKey();
            Assert.Equal(0, server.EnterInstance());
            // Parent id 0 looks up the room at top level. The module is then looked up inside that
            // room by its display name.
            long room = server.LabMUStudioService.getObjectID(server.SessionID, 0, ObjectType.ROOMTYPE, "Room one");
            return server.LabMUStudioService.getObjectID(server.SessionID, room, ObjectType.MODULETYPE, "player");
        }

        [Fact]
        public void LoginKeepsTheSessionAndRefusesAWrongPassword()
        {
            Assert.True(admin.SessionID > 0);
            Assert.Equal(UserProfile.ADMIN, admin.GetUserProfile);
            Assert.Equal(Status.LOGGED_IN, admin.ServerStatus.LoginStatus);

            using (var wrong = new Server { UserID = "admin", Password = "nope", ServerURL = url })
            {
                Assert.Equal(LoginResultType.INCORRECT_USER_PWD, wrong.identifyUser());
                Assert.Equal(Status.LOGGED_OUT, wrong.ServerStatus.LoginStatus);
            }

            admin.Logout();
            Assert.Equal(Status.LOGGED_OUT, admin.ServerStatus.LoginStatus);
            // Once logged out, the old session id is refused, and keep-alive answers -1.
            Assert.Equal(-1, Lms.sessionKeepAlive(admin.SessionID));
        }

        [Fact]
        public void ConfigurationReadsBackAsStored()
        {
            // Before anything is stored, the missing client file reads as an empty string.
            Assert.Equal("", Lms.getConfiguration(admin.SessionID, ConfigurationFileType.CLIENT, "c1", "config"));
            StoreStudio();

            string xml = Lms.getConfiguration(admin.SessionID, ConfigurationFileType.ROOM, "c1", "r1");
            // getXML reads from a stream, so the returned text is wrapped as UTF-8 bytes.
            Room room = Room.getXML(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
            Assert.Equal("first room", room.header.description);
            Assert.Equal("player", room.modules.Single().name);

            // A module description is read with an empty configuration id and the module's type
            // id.
            string module = Lms.getConfiguration(admin.SessionID, ConfigurationFileType.MODULE, "", "AVServer");
            Assert.Contains(Module.getXMLPrueba(module).@params, p => p.id == "framePos");
        }

        [Fact]
        public void AppliedConfigurationIsEnteredWithItsModuleDefaults()
        {
            StoreStudio();
            // With nothing applied there is no active configuration key, and entering fails with
            // -1.
            Assert.Equal(0, admin.activeConfigKey());
            Assert.Equal(-1, admin.EnterInstance());

            // The configuration is checked against the module list and then applied before it can
            // be entered.
            Assert.Equal(ServiceResult.OK, Lms.checkConfigWithModuleList(admin.SessionID, "c1"));
            Assert.Equal(ServiceResult.OK, Lms.applyConfiguration(admin.SessionID, "c1"));
            long player = EnterAndFindPlayer(admin);

            Parameter[] values;
            Assert.Equal(0, Lms.queryObjectParameters(admin.SessionID, player, new[] { new Parameter { id = "status" }, new Parameter { id = "loop" } }, out values));
            // A fresh module reports its default values, in the order they were asked for.
            Assert.Equal(new[] { "status=STOP", "loop=0" }, values.Select(p => p.id + "=" + p.value));
            Assert.True(Lms.listConfigurations(admin.SessionID).Single().active);
        }

        /// <summary>
        /// Keeps the last parameter list pushed to it, so the test can see what arrived.
        /// </summary>
        sealed class Probe : ShapePanel
        {
            public Parameter[] Received;
            public override void refreshParams(Parameter[] parameterList) => Received = parameterList;
        }

        [Fact]
        public void AlteredParameterIsPushedToTheOtherSubscribedSession()
        {
            StoreStudio();
            Lms.applyConfiguration(admin.SessionID, "c1");
            long player = EnterAndFindPlayer(admin);
            using (Server other = Login("admin", "admin"))
            using (var probe = new Probe())
            {
                // Reading Handle creates the panel's window. Messages for it are then pumped by
                // the DoEvents loop below.
                IntPtr handle = probe.Handle;
                EnterAndFindPlayer(other);
                // The second session subscribes while the first makes the change, so the update
                // can only arrive by notification.
                other.subscribe(player, probe);

                // The notification connection opens in the background; changes before it is up reach nobody.
                for (int i = 0; i < 50 && probe.Received == null; i++)
                {
                    // Each try sets the status again and then pumps messages for up to 10 × 20 ms
                    // = 200 ms. Fifty tries allow about ten seconds in all.
                    Assert.Equal(0, Lms.alterObjectParameters(admin.SessionID, player, new[] { new Parameter { id = "status", value = "PLAY" } }));
                    for (int k = 0; k < 10 && probe.Received == null; k++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }

                Assert.Equal("status=PLAY", probe.Received.Select(p => p.id + "=" + p.value).Single());
                other.unSubscribe(player);
                other.Logout();
            }
        }
    }
}
