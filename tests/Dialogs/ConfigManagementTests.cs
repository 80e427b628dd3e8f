using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.UI;
using Xunit;

namespace LorbeDex.Tests.Dialogs
{
    /// <summary>The configuration management dialog's jobs against the lms stand-in.</summary>
    public class ConfigManagementTests : Studio
    {
        ConfigManagement Open()
        {
            var dialog = new ConfigManagement(UserRoleType.ADMIN, Admin, Main);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        /// <summary>Selects the row of the configuration, as a click on it does.</summary>
        static void Select(ConfigManagement dialog, string id)
        {
            DataGridView grid = Get<DataGridView>(dialog, "_configsGridView");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == id);
            grid.CurrentCell = row.Cells[1];
            Set(dialog, "_configTableSelectedIndex", row.Index);
            Set(dialog, "_currentRow", row);
            Set(dialog, "_selectedId", id);
            Call(dialog, "changeOptionsDinamically");
        }

        static object[] Row(ConfigManagement dialog, string id) =>
            Get<DataTable>(dialog, "_configsDataTable").Rows.Cast<DataRow>().Single(r => (string)r[0] == id).ItemArray;

        [Fact]
        public void ListsConfigurationsWithDateOwnerAccessStateAndSavedParameters()
        {
            Store("c1", "Studio", true, "AVServer");
            Store("c2", "Private", false);
            using (ConfigManagement dialog = Open())
            {
                object[] row = Row(dialog, "c2");
                Assert.Equal(new object[] { "c2", "Private", Label("Private"), "admin", 1, false, "Private studio" },
                    new[] { row[0], row[1], row[2], row[3], row[4], row[7], row[8] });
                Assert.True(Math.Abs((DateTime.Now - (DateTime)row[5]).TotalMinutes) < 5, row[5].ToString());
                Assert.Equal(2, Get<DataGridView>(dialog, "_configsGridView").Rows.Count);
            }
        }

        [Fact]
        public void AppliesSavesAndClearsParametersAndStopsTheActiveConfiguration()
        {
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
                Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
                Call(dialog, "activateStopSelectedConfig");
                Assert.False(Info("c1").active);
                Assert.Null(Get<string>(dialog, "_activeConfig"));

                Select(dialog, "c1");
                Call(dialog, "clearSelectedConfigParameters");
                Assert.False(Info("c1").hasSavedParams);
                Assert.Equal(new[] { "ConfigApplied", "SaveParametersSuccess", "ConfigStopped", "ClearParametersSuccess" }.Select(Message), Modals.Boxes);
            }
        }
    }
}
