/*
 * Stores a configuration that holds nineteen module ids, loads and saves it as "admin", applies it
 * with the Activate and mode buttons, and checks that the user ends up as ADMIN with one client
 * module in the single room for each id. It then opens three modules by double-clicking their
 * shapes: one opens an Intensity panel, one shows the "NoSettings" message without opening a
 * window, and one opens nothing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Shapes;
using LorbeDex.UI.Modules;
using Xunit;

namespace LorbeDex.Tests.MainWindow
{
    /// <summary>The modules of the library's panel kinds, in a configuration run as Administrator.</summary>
    public class ModuleLibraryTests : Window
    {
        [Fact]
        public void AddedModulesSaveApplyAndOpenAsAdministrator()
        {
            // The length of this array is also the expected count of the room's client modules.
            string[] added = { "VIDEO_SYNC_418", "FOUR_SD", "HD_SDI", "IP_DELAY", "MPEG2TSAudioOut", "UNICABLE2_COMMON_1400_314",
                "SDI_VIDEO_PATTERN_1080", "ALSAAudioOut", "AudioMixer", "AVMatrix2", "AVMatrix4", "AVMatrix8", "AVCapture",
                "CharGenerator", "GraphicsInserter", "AudioTone", "ALSAAudioIn", "Multiviewer", "VTG" };
            Store("c1", "One", true, added);
            Call(Form, "loadConfiguration", "c1", "admin");
            Assert.True((bool)Call(Form, "saveConfiguration", false));
            // This answers the message box raised by the Activate click with OK.
            Modals.Box = DialogResult.OK;
            Get<ToolStripButton>(Form, "_activateToolStripButton").PerformClick();
            Get<ToolStripButton>(Form, "_switchStripButton").PerformClick();
            Assert.Equal(UserRoleType.ADMIN, Form.user.UserType);
            Assert.Equal(added.Length, Config.Rooms.Values.Single().roomClientModules.Count);
            Config.Rooms.Values.Single().DockContent.Activate();
            Pump(200);

            // The shape is moved to (x, 500) and then double-clicked 60 pixels right of and below
            // that corner, which lands inside it. For example, x = 100 clicks at (160, 560). The
            // different x values keep the three shapes apart.
            ModuleShape Open(string name, int x)
            {
                ModuleShape shape = Named<ModuleShape>(name);
                shape.Location = new Point(x, 500);
                DoubleClick(Active, new Point(x + 60, 560));
                return shape;
            }
            Assert.IsType<Intensity>(Open("video_sync_418", 100).CurrentPanel);
            // Comparing form counts shows that the message was a box and that no settings window
            // stayed open.
            int forms = Application.OpenForms.Count;
            Open("alsaaudioout", 300);
            Assert.Equal(Message("NoSettings"), Modals.Boxes.Last());
            Assert.Equal(forms, Application.OpenForms.Count);
            int contents = Form.MainDockPanel.Contents.Count;
            Assert.Null(Open("audiomixer", 500).CurrentPanel);
            Assert.Equal(contents, Form.MainDockPanel.Contents.Count);
            Assert.False(Form.IsDisposed);
        }
    }
}
