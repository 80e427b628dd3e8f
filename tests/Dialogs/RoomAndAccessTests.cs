/*
 * Drives the room import dialog and the access list dialog against the lms server that Studio
 * starts, then checks the access lists stored in the loaded configuration. Store writes
 * configurations to that server. OpenStudio adds an operator and an engineer and loads
 * configuration c1 into Main, so every access test starts from the same state. Grant ticks the
 * access and operate cells of the dialog's user grid and invokes its apply handler. Users flattens
 * an Access array into the string the assertions compare.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using LorbeDex.UI;
using LorbeDex.UI.Configs___Users;
using Xunit;

namespace LorbeDex.Tests.Dialogs
{
    /// <summary>The room import and access list dialogs' jobs against the lms stand-in.</summary>
    public class RoomAndAccessTests : Studio
    {
        [Fact]
        public void RoomImportListsConfigurationsThenTheirRooms()
        {
            // c1 gets a room holding one AVServer module and c2 a room with no modules; both are
            // public, and the dialog is expected to list both.
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Second", true);
            using (var dialog = new RoomManagement(UserRoleType.ADMIN, Admin, Main))
            {
                dialog.Show();
                Application.DoEvents();
                DataGridView configs = Get<DataGridView>(dialog, "_configsGridView");
                Assert.Equal(2, configs.Rows.Count);
                // Setting CurrentCell on c2's row selects it, which fills the rooms grid with c2's
                // room; the row is found by its id in column 0 because row order is not asserted.
                configs.CurrentCell = configs.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "c2").Cells[1];
                // Store names a room with the id plus r, "Room " plus the configuration name, and
                // the description "the room", so c2 gives c2r, Room Second, the room.
                Assert.Equal(new object[] { "c2r", "Room Second", "the room" }, Get<DataGridView>(dialog, "_roomsGridView").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                // import is reached by reflection; afterwards the dialog must report OK and expose
                // the chosen configuration and room ids.
                Call(dialog, "import");
                Assert.Equal(new[] { "OK", "c2", "c2r" }, new[] { dialog.DialogResult.ToString(), dialog.ConfigId, dialog.RoomId });
            }
        }

        ClientConfig OpenStudio()
        {
            Store("c1", "Studio", true, "AVServer");
            // The returned user arrays are discarded; only the users' existence on the server
            // matters for the grids.
            Lms.addUser(Admin.SessionID, "ana", "Ana", "pw", UserProfile.OPERATOR, out UserInfo[] _);
            Lms.addUser(Admin.SessionID, "bo", "Bo", "pw", UserProfile.ENGINEER, out UserInfo[] _);
            // loadConfiguration fills Main's _currentClientConfig, whose Rooms are keyed by room
            // id, hence the c1r lookups in the tests.
            Call(Main, "loadConfiguration", "c1", "admin");
            return Get<ClientConfig>(Main, "_currentClientConfig");
        }

        /// <summary>Ticks access and operate per user id in the dialog's grid, then accepts it.</summary>
        static void Grant(AccessList dialog, params (string user, bool access, bool operate)[] grants)
        {
            foreach (DataGridViewRow row in Get<DataGridView>(dialog, "_usersGridView").Rows)
            {
                // Single throws when a row's user id in column 1 has no grant or more than one, so
                // every call must name each listed user exactly once.
                var grant = grants.Single(g => g.user == (string)row.Cells[1].Value);
                row.Cells[3].Value = grant.access;
                // Where a row shows a text cell instead of a check box, as in the room-level
                // dialog below, the operate flag given for that user is not written.
                if (row.Cells[4] is DataGridViewCheckBoxCell)
                    row.Cells[4].Value = grant.operate;
            }
            // The handler is invoked directly with a null sender, so the dialog never has to be
            // shown.
            Call(dialog, "_applyButton_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Each user with the operation flag is followed by a plus and names are joined by spaces;
        /// for example, two users where only the first may operate give "ana+ bo", and an empty
        /// list gives an empty string.
        /// </summary>
        static string Users(Access[] list) => string.Join(" ", list.Select(a => a.username + (a.operation ? "+" : "")));

        [Fact]
        public void AccessGivenToAConfigurationPassesDownToItsRoomsAndModules()
        {
            ClientConfig config = OpenStudio();
            ClientRoom room = config.Rooms["c1r"];
            // With a null room and a null module, the dialog works at configuration level, and the
            // grant must reach the configuration, its room alias and the room's module.
            Grant(new AccessList(Admin, config, null, null, Main), ("ana", true, true), ("bo", true, false));
            Assert.Equal("ana+ bo", Users(config.Config.accessList));
            Assert.Equal("ana+ bo", Users(config.Config.rooms[0].accessList));
            Assert.Equal("ana+ bo", Users(room.Room.modules[0].accessList));
            Assert.True(Main.Modified);

            var roomAccess = new AccessList(Admin, config, room, null, Main);
            // At room level, the second row's operate cell is text because the configuration level
            // gave that user no operate right.
            Assert.IsType<DataGridViewTextBoxCell>(Get<DataGridView>(roomAccess, "_usersGridView").Rows[1].Cells[4]);
            // Withdrawing the operate right and the second user's access at room level must trim
            // both the room list and its module's list.
            Grant(roomAccess, ("ana", true, false), ("bo", false, false));
            Assert.Equal("ana", Users(config.Config.rooms[0].accessList));
            Assert.Equal("ana", Users(room.Room.modules[0].accessList));

            // The module-level dialog receives the room's single ModuleShape.
            var moduleAccess = new AccessList(Admin, config, room, room.Diagram.Elements.OfType<ModuleShape>().Single(), Main);
            Grant(moduleAccess, ("ana", false, false));
            Assert.Equal("", Users(room.Room.modules[0].accessList));
        }

        [Fact]
        public void RoomsAndModulesKeepOnlyConfigurationUsersWithTheConfigurationsOperateRight()
        {
            ClientConfig config = OpenStudio();
            ClientRoom room = config.Rooms["c1r"];
            // The room list starts with an entry lacking the operate right and an unknown user
            // holding it; after the configuration grant, both lists must equal the configuration
            // list, dropping unknown users and taking the configuration's operate rights.
            config.Config.rooms[0].accessList = new[] { new Access { username = "ana" }, new Access { username = "zed", operation = true } };
            room.Room.modules[0].accessList = new[] { new Access { username = "zed" } };
            Grant(new AccessList(Admin, config, null, null, Main), ("ana", true, true), ("bo", true, false));
            Assert.Equal("ana+ bo", Users(config.Config.rooms[0].accessList));
            Assert.Equal("ana+ bo", Users(room.Room.modules[0].accessList));
        }

        [Fact]
        public void ModulesOfARoomWithoutAListTakeTheConfigurationUsersAsTheirOwn()
        {
            ClientConfig config = OpenStudio();
            ClientRoom room = config.Rooms["c1r"];
            // Only the module is given a list here, holding an unknown user; the configuration
            // grant must still replace it with the configuration users.
            room.Room.modules[0].accessList = new[] { new Access { username = "zed" } };
            Grant(new AccessList(Admin, config, null, null, Main), ("ana", true, true), ("bo", true, false));
            Assert.Equal("ana+ bo", Users(room.Room.modules[0].accessList));
            // A room-level grant without operate rewrites the module list, but the configuration's
            // own list must keep its operate right.
            Grant(new AccessList(Admin, config, room, null, Main), ("ana", true, false), ("bo", true, false));
            Assert.Equal("ana bo", Users(room.Room.modules[0].accessList));
            Assert.Equal("ana+ bo", Users(config.Config.accessList));
        }

        [Fact]
        public void AnAccessListWhoseUsersFailedToLoadSavesNothing()
        {
            ClientConfig config = OpenStudio();
            config.Config.accessList = new[] { new Access { username = "ana", operation = true } };
            // Session id -1 is expected to make the dialog's user load fail, and applying must
            // then keep the list set just above.
            using (var expired = new Server { ServerURL = Url, SessionID = -1 })
                Call(new AccessList(expired, config, null, null, Main), "_applyButton_Click", null, EventArgs.Empty);
            Assert.Equal("ana+", Users(config.Config.accessList));
        }

        [Fact]
        public void AnOperatorIsDeniedARoomWithoutAnAccessList()
        {
            ClientConfig config = OpenStudio();
            Grant(new AccessList(Admin, config, null, null, Main), ("ana", true, true), ("bo", false, false));
            // The room alias loses its list after the grant, and the save stores the room without
            // a list.
            config.Config.rooms[0].accessList = null;
            Assert.True((bool)Call(Main, "saveConfiguration", false));
            // The operator logs in with a separate session and main window, so room permissions
            // are computed for that user.
            using (Server ana = Login("ana", "pw"))
            using (var form = new MainForm(CultureInfo.CurrentUICulture, ana, new User(UserRoleType.OPERATOR, "ana", UserProfile.OPERATOR, "pw"),
                new InitManager(ana.LabMUStudioService, ana.SessionID, null)))
            {
                Call(form, "loadConfiguration", "c1", "admin");
                // RoomPermissions is keyed by room id; false means the room without a list is
                // closed to the operator even though the configuration grants the operate right.
                Assert.False(Get<InitManager>(form, "_initManager").RoomPermissions["c1r"]);
            }
        }
    }
}
