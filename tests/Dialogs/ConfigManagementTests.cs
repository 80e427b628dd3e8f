using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Structure;
using LorbeDex.UI;
using Xunit;

namespace LorbeDex.Tests.Dialogs
{
    /// <summary>The configuration management dialog's jobs against the lms stand-in.</summary>
    public class ConfigManagementTests : Studio
    {
        /// <summary>
        /// Opened as an administrator, so every action the tests call is available.
        /// </summary>
        ConfigManagement Open()
        {
            var dialog = new ConfigManagement(UserRoleType.ADMIN, Admin, Main);
            dialog.Show();
            // Processes pending window messages once, so the dialog has finished handling them
            // before a test reads its fields.
            Application.DoEvents();
            return dialog;
        }

        /// <summary>Makes a cell of the configuration's row the grid's current one, as a click on it does.</summary>
        static void Select(ConfigManagement dialog, string id)
        {
            // Column 0 holds the configuration id. Single throws unless exactly one row has that
            // id, and the current cell is set in column 1 of that row.
            DataGridView grid = Get<DataGridView>(dialog, "_configsGridView");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == id).Cells[1];
        }

        /// <summary>
        /// Reads the dialog's backing table rather than the grid; item 0 of each row is the id.
        /// </summary>
        static object[] Row(ConfigManagement dialog, string id) =>
            Get<DataTable>(dialog, "_configsDataTable").Rows.Cast<DataRow>().Single(r => (string)r[0] == id).ItemArray;

        [Fact]
        public void ListsConfigurationsWithDateOwnerAccessStateAndSavedParameters()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Private", false);
            using (ConfigManagement dialog = Open())
            {
                // Items 5 and 6 are left out of the comparison; item 5 holds the date, which is
                // checked against the clock below.
                object[] row = Row(dialog, "c2");
                // Label("Private") is the access text shown for a configuration that is not
                // public, false means no saved parameters, and the description is the name plus "
                // studio", as Store writes it.
                Assert.Equal(new object[] { "c2", "Private", Label("Private"), "admin", 1, false, "Private studio" },
                    new[] { row[0], row[1], row[2], row[3], row[4], row[7], row[8] });
                Assert.True(Math.Abs((DateTime.Now - (DateTime)row[5]).TotalMinutes) < 5, row[5].ToString());
                Assert.Equal(2, Get<DataGridView>(dialog, "_configsGridView").Rows.Count);
            }
        }

        [Fact]
        public void AppliesSavesAndClearsParametersAndStopsWithoutSaving()
        {
            // Select comes before every call, so each action works on c1 whatever the one before
            // it left current.
            Store("c1", "Studio", true, "AVServer");
            using (ConfigManagement dialog = Open())
            {
                Select(dialog, "c1");
                Call(dialog, "activateStopSelectedConfig");
                Assert.True(Info("c1").active);
                Assert.Equal("c1", Get<string>(dialog, "_activeConfig"));

                Select(dialog, "c1");
                Call(dialog, "saveSelectedConfigParameters");
                Assert.True(Info("c1").hasSavedParams);

                Select(dialog, "c1");
                Call(dialog, "clearSelectedConfigParameters");
                Assert.False(Info("c1").hasSavedParams);

                Select(dialog, "c1");
                // The stop confirmation is answered with its save-parameters box cleared, so
                // stopping leaves nothing saved.
                Modals.Then(f =>
                {
                    Get<CheckBox>(f, "_saveActiveConfigParameters").Checked = false;
                    Get<Button>(f, "_yesButton").PerformClick();
                });
                Call(dialog, "activateStopSelectedConfig");
                Assert.False(Info("c1").active || Info("c1").hasSavedParams);
                Assert.Null(Get<string>(dialog, "_activeConfig"));
                // Every message box is answered with the default Yes, and the expected texts are
                // the localized messages in the order they were shown.
                Assert.Equal(new[] { "ConfigApplied", "SaveParametersSuccess", "ClearParametersSuccess", "ConfigStopped" }.Select(Message), Modals.Boxes);
            }
        }

        [Fact]
        public void ApplyingAnotherConfigurationStopsTheActiveOneFirstAndChecksTheModules()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Second", true, "Clock");
            // No module of that name exists, so applying c3 is refused with ModulesExceeded and c3
            // stays inactive.
            Store("c3", "Unknown", true, "NoSuchModule");
            // c4's room alias points at a room file that is never stored; only the configuration
            // file is written.
            var roomless = new Config
            {
                header = new Header { id = "c4", name = "Roomless", type = "Config", description = "", isPublic = true },
                rooms = new[] { new Alias { id = "gone", name = "Gone" } },
                modules = new Alias[0], sections = new Alias[0], layout = new Link[0], accessList = new Access[0],
            };
            Assert.Equal(ServiceResult.OK, Lms.setConfiguration(Admin.SessionID, ConfigurationFileType.CONFIGURATION, "c4", "config", Config.setXML(roomless)));
            using (ConfigManagement dialog = Open())
            {
                Select(dialog, "c3");
                Call(dialog, "activateStopSelectedConfig");
                Assert.False(Info("c3").active);
                Select(dialog, "c1");
                Call(dialog, "activateStopSelectedConfig");

                Select(dialog, "c2");
                // Yes to stopping the active c1 first; the save-parameters box keeps its default,
                // so c1's parameters are saved as it stops.
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                Call(dialog, "activateStopSelectedConfig");
                Assert.Equal(new[] { false, true }, new[] { Info("c1").active, Info("c2").active });
                Assert.True(Info("c1").hasSavedParams);

                // A check that fails for another reason, once c2 is stopped, says so and leaves no config marked active.
                Select(dialog, "c4");
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                // Applying c4 fails only after c2 has been stopped, so afterwards neither
                // configuration is active and the dialog holds no active id.
                Call(dialog, "activateStopSelectedConfig");
                Assert.False(Info("c2").active || Info("c4").active);
                Assert.Null(Get<string>(dialog, "_activeConfig"));
                Assert.Equal(new[] { "ModulesExceeded", "ConfigApplied", "ConfigApplied", "ApplyConfigError" }.Select(Message), Modals.Boxes);
            }
        }

        [Fact]
        public void StoppingKeepsTheStoppedConfigurationSelected()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Second", true, "Clock");
            // Applied on the server before the dialog opens, so the dialog must learn that c2 is
            // active while loading.
            Assert.Equal(ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c2"));
            using (ConfigManagement dialog = Open())
            {
                Select(dialog, "c2");
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                // The toolbar buttons are clicked instead of calling the handlers, and clearing
                // must still act on c2, which stays the only selected row after the stop.
                Get<ToolStripButton>(dialog, "_activateStopToolStripButton").PerformClick();
                Get<ToolStripButton>(dialog, "_clearParamsToolStripButton").PerformClick();
                Assert.False(Info("c2").hasSavedParams);
                Assert.Equal(new[] { "c2" }, Get<DataGridView>(dialog, "_configsGridView").SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(new[] { "ConfigStopped", "ClearParametersSuccess" }.Select(Message), Modals.Boxes);
            }
        }

        [Fact]
        public void CopiesExportsAndImportsUnderANewName()
        {
            Store("c1", "Studio", true, "AVServer");
            // A temporary file with the extension the dialog's file filter expects; it is deleted
            // in finally even if an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N") + "." + Label("LabMUStudioDocFileExt"));
            try
            {
                using (ConfigManagement dialog = Open())
                {
                    Select(dialog, "c1");
                    Modals.Then(Fill("_okButton", "nameTxtBox", "Copied"));
                    Call(dialog, "copySelectedConfig");

                    Select(dialog, "c1");
                    Modals.Then(f => Modals.File(f, file));
                    Call(dialog, "exportConfiguration");
                    Assert.True(new FileInfo(file).Length > 0);

                    // Import asks for a file, then for a name: "Studio" is already taken, which
                    // shows AlreadyUsed and asks again, and "Imported" is accepted.
                    Modals.Then(f => Modals.File(f, file)).Then(Fill("_okButton", "nameTxtBox", "Studio"))
                        .Then(Fill("_okButton", "nameTxtBox", "Imported"));
                    Call(dialog, "importConfiguration");
                    // Names are sorted before comparing, because the server's listing order is not
                    // asserted.
                    Assert.Equal(new[] { "Copied", "Imported", "Studio" }, Lms.listConfigurations(Admin.SessionID).Select(c => c.name).OrderBy(n => n));
                    Assert.Equal(3, Get<DataTable>(dialog, "_configsDataTable").Rows.Count);
                    Assert.Equal(new[] { "CopyConfigSuccess", "ExportSuccess", "AlreadyUsed", "ImportSuccess" }.Select(Message), Modals.Boxes);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnEmptyListExportsNothingAndIgnoresADoubleClickOnItsBlankArea()
        {
            string file = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N") + "." + Label("LabMUStudioDocFileExt"));
            using (ConfigManagement dialog = Open())
            {
                // The answer is queued, yet with no configurations no file may be written and no
                // box may appear.
                Modals.Then(f => Modals.File(f, file));
                Call(dialog, "exportConfiguration");
                // The double click lands on the grid's blank area with no sender; it must neither
                // fail nor close the dialog.
                Call(dialog, "_configsGridView_DoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 200, 150, 0));
                Assert.False(File.Exists(file));
                Assert.False(dialog.IsDisposed);
            }
            Assert.Empty(Modals.Boxes);
        }

        [Fact]
        public void DeletesAConfigurationButNotTheActiveOne()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Second", true);
            using (ConfigManagement dialog = Open())
            {
                Select(dialog, "c1");
                // c1 is applied first, so deleting it is refused with ActiveConfigError, while
                // deleting c2 is confirmed by the default Yes.
                Call(dialog, "activateStopSelectedConfig");
                Select(dialog, "c1");
                Call(dialog, "deleteSelectedConfig");
                Select(dialog, "c2");
                Call(dialog, "deleteSelectedConfig");
                Assert.Equal(new[] { "c1" }, Lms.listConfigurations(Admin.SessionID).Select(c => c.id));
                Assert.Equal(new[] { "ConfigApplied", "ActiveConfigError", "DeleteConfigConfirmationQuestion", "ConfigDeleted" }.Select(Message), Modals.Boxes);
            }
        }

        [Fact]
        public void OpensTheSelectedConfigurationInTheMainWindow()
        {
            Store("c1", "Studio", true, "AVServer");
            using (ConfigManagement dialog = Open())
            {
                Select(dialog, "c1");
                Call(dialog, "openSelectedConfig");
                // Opening closes and disposes the dialog, and the main window's field holds the
                // opened id.
                Assert.True(dialog.IsDisposed);
            }
            Assert.Equal("c1", Get<string>(Main, "_configID"));
            Assert.Empty(Modals.Boxes);
        }

        [Fact]
        public void RefusalsShowTheMessageOfTheirErrorCode()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Second", true);
            Assert.Equal(ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
            using (ConfigManagement dialog = Open())
            {
                // c2 is deleted on the server behind the dialog's back, so its row is stale and
                // copying it fails with CopyConfigError.
                Assert.Equal(ServiceResult.OK, Lms.deleteConfiguration(Admin.SessionID, "c2"));
                Select(dialog, "c2");
                Modals.Then(Fill("_okButton", "nameTxtBox", "Copied"));
                Call(dialog, "copySelectedConfig");

                // With the server instance stopped, stopping the active c1 before applying c2
                // fails with ConfigStopError, and deleting the stale c2 is confirmed but fails.
                Assert.Equal(ServiceResult.OK, Lms.stopServerInstance(Admin.SessionID, false));
                Select(dialog, "c2");
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                Call(dialog, "activateStopSelectedConfig");
                Call(dialog, "deleteSelectedConfig");

                Assert.Equal(ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
                // The list is reloaded so the dialog sees c1 active again before the second
                // failing stop.
                Call(dialog, "LoadConfigurations");
                Assert.Equal(ServiceResult.OK, Lms.stopServerInstance(Admin.SessionID, false));
                Select(dialog, "c1");
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                Call(dialog, "activateStopSelectedConfig");
                // A failed stop must not leave the status splash open.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is StatusSplash);
                Assert.Equal(new[] { "CopyConfigError", "ConfigStopError", "DeleteConfigConfirmationQuestion", "ConfigDeletedError", "ConfigStopError" }.Select(Message), Modals.Boxes);
            }
        }
    }
}
