extern alias lmsstub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.UI;
using LorbeDex.UI.Configs___Users;
using Stubs.Soap;
using Xunit;
using LmsServer = lmsstub::Stubs.Lms.LmsServer;

namespace LorbeDex.Tests.Start
{
    /// <summary>
    /// The start of the program against the lms stand-in: Program's login loop, the role choice
    /// and the main window.
    /// </summary>
    public class StartTests : IDisposable
    {
        readonly LmsServer standIn;
        readonly string url;

        public StartTests()
        {
            standIn = LmsStandIn.Start(out url);
        }

        public void Dispose()
        {
            standIn.Dispose();
        }

        /// <summary>
        /// Runs Program.startLabMUStudio with the arguments on a UI thread. A timer on that thread
        /// answers the dialogs: the role dialog with the engineer role, the main window with a
        /// logout, a login dialog with Cancel (which ends the program), anything else with Close.
        /// Returns the names of the forms seen, in order.
        /// </summary>
        List<string> RunProgram(params string[] args)
        {
            // Filled by the timer on the program thread, and read here only after Join returns.
            var seen = new List<string>();
            // Holds whatever startLabMUStudio throws. An exception left unhandled on this thread
            // would end the process instead of failing the test.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The forms are copied to a list first because answering them can close forms
                    // and change OpenForms during the loop. A form that stays open is logged again
                    // on each tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.TopLevel).ToList())
                    {
                        seen.Add(form.GetType().Name);
                        if (form is chooseRoleForm)
                        {
                            ComboBox roles = form.Controls.OfType<ComboBox>().Single();
                            // Picks the engineer entry, then closes the modal role dialog with OK.
                            roles.SelectedItem = roles.Items.Cast<UserRoleComboObject>().Single(r => r.UserRole == UserRoleType.ENGINEER);
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (form is MainForm)
                        {
                            // The logout item is a private field, so it is read by reflection and
                            // then clicked.
                            var logout = (ToolStripMenuItem)typeof(MainForm).GetField("logoutToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                            logout.PerformClick();
                        }
                        else if (form is LoginForm)
                            form.DialogResult = DialogResult.Cancel;
                        else
                            form.Close();
                    }
                };
                timer.Start();
                try
                {
                    // Program is looked up by name in MainForm's assembly, and its start method
                    // gets the argument array as its single parameter.
                    Type program = typeof(MainForm).Assembly.GetType("LorbeDex.Program");
                    program.GetMethod("startLabMUStudio").Invoke(null, new object[] { args });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
            });
            // Windows Forms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The thread ends only when the program returns. After 90 seconds the test fails and
            // lists the forms seen so far.
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the program did not end: " + string.Join(", ", seen));
            Assert.Null(failure);
            // Repeated ticks log the same form many times, and Distinct keeps each name once.
            return seen.Distinct().ToList();
        }

        [Fact]
        public void SilentLoginReachesTheMainWindowAndWrongPasswordDoesNot()
        {
            List<string> seen = RunProgram("--username", "admin", "--password", "admin", "--server", url);
            // Silent login, role dialog, main window; the logout then asks for a new login.
            Assert.Equal(new[] { "chooseRoleForm", "MainForm", "LoginForm" }, seen);

            seen = RunProgram("--username", "admin", "--password", "wrong", "--server", url);
            // The refused silent login falls back to the login dialog.
            Assert.Equal(new[] { "LoginForm" }, seen);
        }

        Server Login(string user, string password)
        {
            var server = new Server { UserID = user, Password = password, ServerURL = url };
            // The form's result is read straight after construction; Abort marks a refused login,
            // as Refusal below relies on.
            Assert.NotEqual(DialogResult.Abort, new LoginForm(server, true).DialogResult);
            return server;
        }

        [Fact]
        public void LoginRefusalsStayOnTheForm()
        {
            string Refusal(Server server)
            {
                var form = new LoginForm(server, true);
                Assert.Equal(DialogResult.Abort, form.DialogResult);
                // The refusal text is the one label drawn in red.
                return form.Controls.OfType<Label>().Single(l => l.ForeColor == System.Drawing.Color.Red).Text;
            }
            using (var wrong = new Server { UserID = "admin", Password = "nope", ServerURL = url })
            using (var unknown = new Server { UserID = "nobody", Password = "admin", ServerURL = url })
            using (var unreachable = new Server { UserID = "admin", Password = "admin", ServerURL = "http://127.0.0.1:" + SoapHost.FreePort() + "/" })
            {
                // A wrong password and an unknown user are expected to get the same text, while an
                // unreachable server gets a different one.
                string refused = Refusal(wrong);
                Assert.NotEmpty(refused);
                Assert.Equal(refused, Refusal(unknown));
                Assert.NotEqual(refused, Refusal(unreachable));
                // A failed connection leaves the login status at logged out.
                Assert.Equal(Status.LOGGED_OUT, unreachable.ServerStatus.LoginStatus);
            }
        }

        static object Call(MainForm form, string method, params object[] args)
        {
            // Invokes a non-public instance method of the form by its name.
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void OpenedConfigurationTakesItsModulesOffThePaletteAndSavesBack()
        {
            using (Server server = Login("admin", "admin"))
            {
                lms service = server.LabMUStudioService;
                var config = new Structure.Config
                {
                    header = new Structure.Header { id = "c1", name = "Studio", type = "Configuration", isPublic = true },
                    rooms = new[] { new Structure.Alias { id = "r1", name = "Room one" } },
                    modules = new Structure.Alias[0], sections = new Structure.Alias[0], layout = new Structure.Link[0],
                };
                var room = new Structure.Room
                {
                    header = new Structure.Header { id = "r1", name = "Room one", type = "Room" },
                    modules = new[] { new Structure.Alias { id = "AVServer", name = "player" } },
                    sections = new Structure.Alias[0], inputs = new Structure.Input[0], outputs = new Structure.Output[0], layout = new Structure.Link[0],
                };
                // Both files are stored through the service before MainForm exists, so the form
                // opens a configuration it did not write.
                service.setConfiguration(server.SessionID, ConfigurationFileType.CONFIGURATION, "c1", "config", Structure.Config.setXML(config));
                service.setConfiguration(server.SessionID, ConfigurationFileType.ROOM, "c1", "r1", Structure.Room.setXML(room));

                var user = new Structure.User(UserRoleType.ENGINEER, "admin", UserProfile.ADMIN, "admin");
                var form = new MainForm(System.Globalization.CultureInfo.InvariantCulture, server, user, new Structure.InitManager(service, server.SessionID, null));
                try
                {
                    // Before loading, the palette offers at least one AVServer module.
                    Assert.True(form.AvailableLVShapes["AVServer"] > 0);
                    Call(form, "loadConfiguration", "c1", "admin");
                    // Each opened document's tab reads "name (type)". Sorting makes the check
                    // independent of the order the documents opened in.
                    Assert.Equal(new[] { "Room one (Room)", "Studio (Configuration)" }, form.MainDockPanel.Documents.Select(d => d.DockHandler.TabText).OrderBy(t => t).ToArray());
                    Assert.Equal(0, form.AvailableLVShapes["AVServer"]);
                    // With no AVServer left, its entry is gone from the room palette.
                    Assert.DoesNotContain(form.getListViewShapes["AVServer"], form.RoomPalette.Items.Cast<ListViewItem>());

                    // Saving writes the client layout into the CLIENT file and the room back into
                    // its ROOM file, then clears Modified.
                    Assert.True((bool)Call(form, "saveConfiguration", false));
                    Assert.False(form.Modified);
                    Assert.Contains("<RoomShape Name=\"Room one\">", service.getConfiguration(server.SessionID, ConfigurationFileType.CLIENT, "c1", "config"));
                    Assert.Contains("player", service.getConfiguration(server.SessionID, ConfigurationFileType.ROOM, "c1", "r1"));

                    // Opening it again gives the modules back to the palette before the rooms take theirs.
                    Call(form, "loadConfiguration", "c1", "admin");
                    // Reloading replaces the documents rather than adding to them, leaves no
                    // module unloaded, and keeps the palette count at zero.
                    Assert.Equal(2, form.MainDockPanel.Documents.Count());
                    Assert.Empty(form.UnloadedModules);
                    Assert.Equal(0, form.AvailableLVShapes["AVServer"]);
                }
                finally
                {
                    // Stops the keep-alive before the form is disposed, even when an assertion
                    // above fails.
                    form.killKeepAlive();
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void RolesGoUpToTheProfileAndOneRoleLeavesNoChoice()
        {
            using (Server admin = Login("admin", "admin"))
            {
                UserInfo[] users;
                // Adds one engineer and one operator user; the user list returned through users is
                // not used.
                admin.LabMUStudioService.addUser(admin.SessionID, "eng", "Engineer", "pw", UserProfile.ENGINEER, out users);
                admin.LabMUStudioService.addUser(admin.SessionID, "op", "Operator", "pw", UserProfile.OPERATOR, out users);

                var role = new chooseRoleForm(admin);
                // An admin gets all four roles from ADMIN down, with ADMIN preselected, so the
                // choice stays open.
                Assert.False(role.Auto);
                Assert.Equal(UserRoleType.ADMIN, role.SelectedRole);
                Assert.Equal(new[] { UserRoleType.ADMIN, UserRoleType.APPLIER_ENGINEER, UserRoleType.ENGINEER, UserRoleType.OPERATOR },
                    role.Controls.OfType<ComboBox>().Single().Items.Cast<UserRoleComboObject>().Select(r => r.UserRole).ToArray());
            }
            using (Server engineer = Login("eng", "pw"))
            {
                var role = new chooseRoleForm(engineer);
                Assert.False(role.Auto);
                Assert.Equal(new[] { UserRoleType.ENGINEER, UserRoleType.OPERATOR },
                    role.Controls.OfType<ComboBox>().Single().Items.Cast<UserRoleComboObject>().Select(r => r.UserRole).ToArray());
            }
            using (Server operatorUser = Login("op", "pw"))
            {
                var role = new chooseRoleForm(operatorUser);
                // With only one role available, the form picks it by itself.
                Assert.True(role.Auto);
                Assert.Equal(UserRoleType.OPERATOR, role.SelectedRole);
            }
        }
    }
}
