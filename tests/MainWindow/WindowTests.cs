/*
 * Drives the main window's commands through menu items and buttons looked up by field name, with
 * queued dialog answers standing in for the user. The commands covered are printing one room or
 * every room to PNG files, switching to Spanish and back, the about box, the errors for absent
 * external programs, the profiler fed by a second session, toggling port names, switching role and
 * logging out, the Select and Connect tools, choosing monitor outputs, and a cancelled exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Xunit;

namespace LorbeDex.Tests.MainWindow
{
    /// <summary>The main window's own commands: print, language, about, external programs, profiler, logout.</summary>
    public class WindowTests : Window
    {
        [Fact]
        public void PrintAndPrintAllToFilesWithoutAPrinter()
        {
            Store("c1", "One", true, "AVServer");
            Call(Form, "loadConfiguration", "c1", "admin");
            // A fresh GUID-named folder keeps these files apart from other runs, and the finally
            // block deletes it with its contents.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                Action<Form> ok = f => f.DialogResult = DialogResult.OK;
                // Answers are used in queue order: the print dialog is first accepted with OK,
                // then the file dialog receives the path.
                Modals.Then(ok).Then(f => Dialogs.Modals.File(f, System.IO.Path.Combine(folder, "one.png")));
                Get<ToolStripMenuItem>(Form, "printToolStripMenuItem").PerformClick();
                Modals.Then(ok).Then(f => Dialogs.Modals.File(f, System.IO.Path.Combine(folder, "all.png")));
                Get<ToolStripMenuItem>(Form, "_printAll").PerformClick();
                // The ordinal sort makes the comparison independent of the order the directory
                // lists files in. Print All writes two files, the second with the "-2" suffix.
                Assert.Equal(new[] { "all-2.png", "all.png", "one.png" }, System.IO.Directory.GetFiles(folder).Select(System.IO.Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                using (var page = new Bitmap(System.IO.Path.Combine(folder, "one.png")))
                    Assert.Equal(new Size(1169, 827), page.Size);
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LanguageSwitchRedrawsTheLabelsAndSavesTheSetting()
        {
            ToolStripMenuItem file = Get<ToolStripMenuItem>(Form, "fileToolStripMenuItem");
            string english = file.Text;
            // The program's settings class is reached by reflection, and `saved` re-reads
            // Settings.Default.UsedCulture on each call.
            Type settings = typeof(MainForm).Assembly.GetType("LorbeDex.Properties.Settings");
            Func<string> saved = () => (string)settings.GetProperty("UsedCulture").GetValue(settings.GetProperty("Default").GetValue(null));
            try
            {
                Get<ToolStripMenuItem>(Form, "spanishToolStripMenuItem").PerformClick();
                // The expected text is read from the Labels resources for culture "es" rather than
                // written out here.
                Assert.Equal(new System.Resources.ResourceManager("LorbeDex.Properties.Labels", typeof(MainForm).Assembly)
                    .GetString("File", new System.Globalization.CultureInfo("es")), file.Text);
                Assert.NotEqual(english, file.Text);
                Assert.Equal("Sala", Get<ListView>(Form, "_configPalette").Items[0].Text);
                Assert.Equal("es", saved());
            }
            finally
            {
                // Switching back to English and resetting the thread's UI culture in finally keeps
                // later tests in the invariant culture even if an assertion above failed. English
                // is then saved as an empty culture setting.
                Get<ToolStripMenuItem>(Form, "englishToolStripMenuItem").PerformClick();
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
            }
            Assert.Equal(english, file.Text);
            Assert.Equal("", saved());
        }

        [Fact]
        public void AboutProfilerPortNamesAndAbsentExternalPrograms()
        {
            var seen = new List<string>();
            // Every dialog shown gets its type name recorded and is closed.
            Modals.Then(f =>
            {
                seen.Add(f.GetType().Name);
                f.Close();
            });
            Get<ToolStripButton>(Form, "helpToolStripButton").PerformClick();
            Assert.Equal(new[] { "AboutBox" }, seen);

            // AVManagerClient.exe is not beside the program: each command says so.
            Get<ToolStripMenuItem>(Form, "aVManagerToolStripMenuItem").PerformClick();
            Get<ToolStripMenuItem>(Form, "logoManagerToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { Message("ErrorAVManager"), Message("ErrorLogoManager") }, Modals.Boxes);

            // The profiler item is located by its Ctrl+Alt+F12 shortcut.
            ToolStripMenuItem profiler = Get<MenuStrip>(Form, "mainMenuStrip").Items.OfType<ToolStripMenuItem>()
                .Single(i => i.ShortcutKeys == (Keys.Control | Keys.Alt | Keys.F12));
            // The profiler shows the values the server pushes over TCP under the id "profiler".
            Store("c1", "One", true, "AVServer");
            // Configuration "c1" is applied on the server before the profiler is opened.
            Assert.Equal(global::LorbeDex.Services.ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
            profiler.PerformClick();
            Pump(500);
            Assert.True(Form.Profiler.Visible);
            // A second login alters object 0's "profiler" parameter, and the change is pushed to
            // the window's profiler.
            using (var other = Login("admin", "admin"))
                other.LabMUStudioService.alterObjectParameters(other.SessionID, 0, new[] { new global::LorbeDex.Services.Parameter { id = "profiler", value = "cpu 12%" } });
            RichTextBox shown = Get<RichTextBox>(Form.Profiler, "_richTextBox");
            // The loop polls for up to 50 × 100 ms, about 5 s, until the pushed text appears.
            for (int i = 0; i < 50 && shown.Text == ""; i++)
                Pump(100);
            Assert.Equal("cpu 12%", shown.Text);
            Form.Profiler.Close();

            Call(Form, "loadConfiguration", "c1", "admin");
            ToolStripMenuItem names = Get<ToolStripMenuItem>(Form, "showAllPortNamesToolStripMenuItem");
            // Clicking twice checks that the item toggles both on and off.
            names.PerformClick();
            Assert.True(names.Checked);
            names.PerformClick();
            Assert.False(names.Checked);
        }

        [Fact]
        public void SwitchToOperatorAndBackThenLogout()
        {
            Store("c1", "One", true, "AVServer");
            Assert.Equal(global::LorbeDex.Services.ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
            ToolStripButton mode = Get<ToolStripButton>(Form, "_switchStripButton");
            // The window starts as ENGINEER. The first press switches to ADMIN and keeps config id
            // "c1"; the second switches to APPLIER_ENGINEER.
            mode.PerformClick();
            Assert.Equal(UserRoleType.ADMIN, Form.user.UserType);
            Assert.Equal("c1", Form.ConfigID);
            mode.PerformClick();
            Assert.Equal(UserRoleType.APPLIER_ENGINEER, Form.user.UserType);

            // Logout sets the static reLogin flag, disposes the window and leaves the session
            // logged out.
            Get<ToolStripMenuItem>(Form, "logoutToolStripMenuItem").PerformClick();
            Assert.True(MainForm.reLogin);
            Assert.True(Form.IsDisposed);
            Assert.Equal(Status.LOGGED_OUT, Admin.ServerStatus.LoginStatus);
        }
    
        [Fact]
        public void SelectConnectMonitorOutputsAndExitCancelled()
        {
            Store("c1", "One", true, "AVServer");
            Assert.Equal(global::LorbeDex.Services.ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
            Call(Form, "loadConfiguration", "c1", "admin");
            Config.Rooms.Values.Single().DockContent.Activate();
            Pump(200);
            // Choosing Connect sets the diagram's action to CONNECT and enables Select, which sets
            // it back to SELECT.
            Get<ToolStripButton>(Form, "_connectToolStripButton").PerformClick();
            Assert.Equal(global::Aurora.Diagramming.Actions.ActionType.CONNECT, Active.Action);
            Assert.True(Get<ToolStripButton>(Form, "_selectToolStripButton").Enabled);
            Get<ToolStripButton>(Form, "_selectToolStripButton").PerformClick();
            Assert.Equal(global::Aurora.Diagramming.Actions.ActionType.SELECT, Active.Action);

            // The applied room holds the single AVServer module.
            ModuleShape player = Active.Elements.OfType<ModuleShape>().Single();
            string[] ports = player.InputPorts.Keys.ToArray();
            bool shown = false;
            // The first queued answer serves connectGLOutput's dialog: it picks the last input
            // port and records whether the list and the accept button lie inside the dialog's
            // client area. The second answer accepts the default for connectAudioMon, which the
            // assertion below expects to be the first port.
            Modals.Then(f =>
            {
                Get<ListBox>(f, "_portsListBox").SelectedIndex = ports.Length - 1;
                shown = f.ClientRectangle.Contains(Get<ListBox>(f, "_portsListBox").Bounds) && f.ClientRectangle.Contains(((Control)f.AcceptButton).Bounds);
                ((IButtonControl)f.AcceptButton).PerformClick();
            });
            Modals.Then(f => ((IButtonControl)f.AcceptButton).PerformClick());
            Call(Form, "connectGLOutput", player);
            Call(Form, "connectAudioMon", player);
            // Both monitor parameters of object 0 are read back from the server; each holds
            // "avserver." followed by the chosen port's name.
            Lms.queryObjectParameters(Admin.SessionID, 0, new[] { new global::LorbeDex.Services.Parameter { id = "solvolix.monitorVideoInput" },
                new global::LorbeDex.Services.Parameter { id = "solvolix.monitorAudioInput" } }, out global::LorbeDex.Services.Parameter[] values);
            Assert.Equal(new[] { "avserver." + ports.Last(), "avserver." + ports[0] }, values.Select(v => v.value));
            Assert.True(shown);

            // Exit with unsaved work asks first; Cancel keeps the program and the programs it started running.
            using (var started = System.Diagnostics.Process.Start("sleep", "30"))
            {
                // A real "sleep 30" process is registered in the window's process list. With
                // _modified set, Exit asks "SaveBeforeExit", the Cancel answer leaves the process
                // running, and the test kills it itself.
                Form.AppManager.ProcessList.Add(started.Id, started);
                Set(Form, "_modified", true);
                Modals.Box = DialogResult.Cancel;
                Get<ToolStripMenuItem>(Form, "exitToolStripMenuItem").PerformClick();
                Assert.Equal(Message("SaveBeforeExit"), Modals.Boxes.Last());
                Assert.False(started.HasExited);
                started.Kill();
            }
        }
    }
}
