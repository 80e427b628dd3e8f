/*
 * Drives the user management dialog and the create/edit and password forms it opens against the
 * lms server of the Studio base class, and checks the results through the server's own user list
 * as well as the grid. Each test opens a dialog and passes the answer for the next modal form to
 * Modals.Then. It then invokes one of the dialog's private handlers with Call, so the form is
 * filled and accepted from inside that call. The boxes shown are compared in order with
 * Modals.Boxes. Failures are provoked by pointing Lms.Url at loopback port 1 and putting the URL
 * back in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Structure;
using LorbeDex.UI;
using LorbeDex.UI.Configs___Users;
using Xunit;

namespace LorbeDex.Tests.Dialogs
{
    /// <summary>The user management, user and password dialogs' jobs against the lms stand-in.</summary>
    public class UserDialogsTests : Studio
    {
        /// <summary>
        /// Opens the management dialog as an administrator on the Admin session. DoEvents lets the
        /// shown form handle its pending messages before a test touches its grid or handlers.
        /// </summary>
        UserManagement Open()
        {
            var dialog = new UserManagement(Admin, new User(UserRoleType.ADMIN, "admin", UserProfile.ADMIN, "admin"));
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        /// <summary>
        /// Lists the server's users as id:name:profile strings, in the order listUsers returns
        /// them. It gives null when the call does not return OK, so the asserts below compare
        /// against the server rather than the grid.
        /// </summary>
        string[] Users() =>
            Lms.listUsers(Admin.SessionID, out UserInfo[] list) == ServiceResult.OK ? list.Select(u => u.userId + ":" + u.userName + ":" + u.profile).ToArray() : null;

        /// <summary>
        /// Builds an answer for the create/edit form that picks the profile by combo index before
        /// typing id, name and password and pressing _applyButton. In the tests below, index 1
        /// comes back from the server as ENGINEER and index 3 as ADMIN.
        /// </summary>
        static Action<Form> NewUser(string id, string name, string password, int profile) => f =>
        {
            Get<ComboBox>(f, "_profileComboBox").SelectedIndex = profile;
            Fill("_applyButton", "_userIdTextBox", id, "_userNameTextBox", name, "_passwordTextBox", password)(f);
        };

        [Fact]
        public void AddsEditsAndDeletesUsersWithTheirProfiles()
        {
            using (UserManagement dialog = Open())
            {
                // No row selected, as after a Ctrl+click on the selected one.
                Get<DataGridView>(dialog, "_userGridView").ClearSelection();
                // Profile index 1 is stored as ENGINEER. The grid then shows two rows, matching
                // the two users on the server.
                Modals.Then(NewUser("ana", "Ana", "pw", 1));
                Call(dialog, "CreateNewUser");
                Assert.Equal(new[] { "admin:Administrator:ADMIN", "ana:Ana:ENGINEER" }, Users());
                Assert.Equal(2, Get<DataGridView>(dialog, "_userGridView").Rows.Count);

                // Captures the profile the edit form preselects, then switches it to index 3 and
                // renames the user. The id is not retyped, so the edit still targets ana.
                string shown = null;
                Modals.Then(f =>
                {
                    shown = Get<ComboBox>(f, "_profileComboBox").Text;
                    Get<ComboBox>(f, "_profileComboBox").SelectedIndex = 3;
                    Fill("_applyButton", "_userNameTextBox", "Ana B")(f);
                });
                // The third argument is the profile label as the list shows it. The edit form must
                // preselect that same label, and the server must record the new name with ADMIN.
                Call(dialog, "EditUser", "ana", "Ana", Label("Engineer"));
                Assert.Equal(Label("Engineer"), shown);
                Assert.Equal("ana:Ana B:ADMIN", Users()[1]);

                // The confirmation box is answered so that the delete goes ahead, as the shortened
                // list shows.
                Call(dialog, "DeleteUser", "ana");
                Assert.Equal(new[] { "admin:Administrator:ADMIN" }, Users());
                // The edit adds no box of its own. Only the create success, the delete question
                // and the delete success appear, in that order.
                Assert.Equal(new[] { "UserCreateSuccess", "DeleteUserConfirmationQuestion", "DeleteUserSuccess" }.Select(Message), Modals.Boxes);
            }
        }

        [Fact]
        public void EmptyFieldsAreRefusedByTheDialogAndADuplicateByTheServer()
        {
            using (UserManagement dialog = Open())
            {
                // The first answer leaves the id empty and applies, which the form refuses with
                // EmptyFieldsNotAllowed. It then cancels, so nothing reaches the server.
                Modals.Then(f =>
                {
                    NewUser("", "Nobody", "pw", 0)(f);
                    Get<Button>(f, "_cancelButton").PerformClick();
                });
                Call(dialog, "CreateNewUser");
                // A second user with the id admin does reach the server, which refuses it as a
                // duplicate and shows UserCreateError. The list keeps its single administrator.
                Modals.Then(NewUser("admin", "Again", "pw", 0));
                Call(dialog, "CreateNewUser");
                Assert.Equal(new[] { "admin:Administrator:ADMIN" }, Users());
                Assert.Equal(new[] { "EmptyFieldsNotAllowed", "UserCreateError" }.Select(Message), Modals.Boxes);
                // After the failed create, the management dialog has closed itself.
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void AnUnreachableServerIsReportedWhenANewUserIsSaved()
        {
            using (UserManagement dialog = Open())
            {
                string url = Lms.Url;
                // Loopback port 1 is used as an address with no service, so the add call fails.
                // The finally restores the URL so later calls in the fixture reach the server
                // again.
                Lms.Url = "http://127.0.0.1:1/";
                Modals.Then(NewUser("ana", "Ana", "pw", 1));
                try { Call(dialog, "CreateNewUser"); }
                finally { Lms.Url = url; }
                Assert.True(dialog.IsDisposed);
            }
            // Checked after the using block, once the dialog has disposed itself following the
            // error box.
            Assert.Equal(new[] { "UserCreateError" }.Select(Message), Modals.Boxes);
        }

        [Fact]
        public void AListThatCannotLoadIsReportedAndTheDialogsDoNotOpen()
        {
            MainForm main = Main;
            string url = Lms.Url;
            Lms.Url = "http://127.0.0.1:1/";
            try
            {
                // Both menu handlers load their list from the server before any dialog opens. With
                // the URL broken, each shows its load error instead and opens no dialog, so no
                // answer is queued.
                Call(main, "userManagementToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(main, "configManagementToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            finally { Lms.Url = url; }
            Assert.Equal(new[] { "LoadUsersError", "ConfigsLoadError" }.Select(Message), Modals.Boxes);
        }

        [Fact]
        public void UsersChangeTheirOwnPasswordGivingTheOldOne()
        {
            // One answer presses accept three times on the same form: first with a wrong old
            // password, then with a mismatched retype, then with valid values. The form stays
            // usable after each refusal, as the three boxes in order show.
            Modals.Then(f =>
            {
                Fill("_acceptButton", "_oldPasswordTextBox", "wrong", "_newPasswordTextBox", "new", "_retypePasswordTextBox", "new")(f);
                Fill("_acceptButton", "_oldPasswordTextBox", "admin", "_newPasswordTextBox", "new", "_retypePasswordTextBox", "other")(f);
                Fill("_acceptButton", "_oldPasswordTextBox", "admin", "_newPasswordTextBox", "new", "_retypePasswordTextBox", "new")(f);
            });
            Call(Main, "_changeUserPasswordToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "PasswordChangeError", "RetypePasswordError", "PasswordChangeSuccess" }.Select(Message), Modals.Boxes);
            // Logging in with the new password proves that the server stored it.
            Login("admin", "new").Dispose();
        }

        [Fact]
        public void AnAdministratorSetsAUsersPasswordFromUserManagement()
        {
            // Seeds an operator directly through the service so that the administrator has another
            // account to change.
            Lms.addUser(Admin.SessionID, "ana", "Ana", "old", UserProfile.OPERATOR, out UserInfo[] _);
            using (UserManagement dialog = Open())
            {
                // When an administrator sets a user's password, the form is answered with only the
                // new password and its retype; no old password is filled.
                Modals.Then(Fill("_acceptButton", "_newPasswordTextBox", "new", "_retypePasswordTextBox", "new"));
                Call(dialog, "ChangeUserPassword", "ana");
            }
            Assert.Equal(new[] { "PasswordChangeSuccess" }.Select(Message), Modals.Boxes);
            Login("ana", "new").Dispose();
        }

        [Fact]
        public void ProfileLabelsShownInTheListSelectTheSameProfileWhenEdited()
        {
            using (UserManagement dialog = Open())
                foreach (UserProfile profile in Enum.GetValues(typeof(UserProfile)))
                {
                    // Builds an edit form from the label the management dialog shows for each
                    // profile and applies it. The label must map back to the same profile, for
                    // every value of UserProfile.
                    var edit = new CreateEditUser("u", "U", dialog.getUserRoleLabel(profile));
                    Call(edit, "_applyButton_Click", null, EventArgs.Empty);
                    Assert.Equal(profile, edit.UserProfile);
                }
            // A label that matches no profile falls back to OPERATOR.
            Assert.Equal(UserRoleType.OPERATOR, new CreateEditUser().getUserProfileFromLabel("unknown"));
        }

        [Fact]
        public void TheServerRefusesToDeleteTheAdministratorsOwnAccount()
        {
            using (UserManagement dialog = Open())
                Call(dialog, "DeleteUser", "admin");
            Assert.Equal(new[] { "admin:Administrator:ADMIN" }, Users());
            Assert.Equal(new[] { "DeleteUserConfirmationQuestion", "DeleteUserError" }.Select(Message), Modals.Boxes);
        }
    }
}
