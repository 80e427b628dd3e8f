/*
 * Drives the main window's configuration commands as a user would, through menu clicks, palette
 * drops, mouse links and reflection calls on private methods, with modal dialogs answered by
 * actions queued on Modals. Build is the shared setup: it creates and names a configuration, drops
 * a room, an AVServer module and a video input, links them and saves, leaving the window
 * unmodified. The tests then reload, delete, rename, apply and save as. They check the room's
 * structure, the layout entries, the palette counts and the server's state, which is read back
 * through Info and Running.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aurora.Diagramming.Elements;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Xunit;
using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex.Tests.MainWindow
{
    /// <summary>
    /// The configuration commands of the main window: new, rooms, modules, inputs and links drawn with the mouse,
    /// save, open again, apply.
    /// </summary>
    public class ConfigurationTests : Window
    {
        /// <summary>A new configuration with one room holding an AV server fed by a video input, saved.</summary>
        ClientRoom Build()
        {
            // An empty name is refused and the dialog stays open.
            Modals.Then(f =>
            {
                // The first fill sends an empty name, which raises one message box and leaves the
                // dialog open; the second fill, in the same queued answer, then names the
                // configuration Studio.
                Fill("_okButton", "nameTxtBox", "")(f);
                Fill("_okButton", "nameTxtBox", "Studio")(f);
            });
            Get<ToolStripMenuItem>(Form, "createNewConfigurationToolStripMenuItem").PerformClick();
            Pump(200);
            // The single recorded box is the refusal of the empty name.
            Assert.Single(Modals.Boxes);
            Assert.Equal("Studio", Config.Config.header.name);

            RoomShape shape = DropRoom("Room1", new Point(300, 200));
            Assert.NotNull(shape);
            // The dropped room must get a real drawn size, not a point.
            Assert.True(shape.Width > 20 && shape.Height > 20);
            ClientRoom room = Config.Rooms.Values.Single();
            // Dropping the room makes its diagram the active one.
            Assert.Same(room.Diagram, Active);

            // The drop consumes one queued answer, which names the module player.
            DropOnRoom(Form.getListViewShapes["AVServer"], new Point(400, 150), Accept("_nameTextBox", "player"));
            Assert.Equal(new[] { "player" }, room.roomClientModules.Keys);
            // AVServer's available count drops to 0 and its item leaves the room palette; deleting
            // the room later brings the count back to 1.
            Assert.Equal(0, Form.AvailableLVShapes["AVServer"]);
            Assert.DoesNotContain(Form.getListViewShapes["AVServer"], Form.RoomPalette.Items.Cast<ListViewItem>());

            // The input palette item opens a name dialog, answered with camera.
            DropOnRoom(PaletteItem(EngineNode.Input), new Point(120, 300), f => Fill("_okButton", "_nameTextBox", "camera")(f));
            Assert.Equal("camera", room.Room.inputs.Single().name);

            ClientShape input = Named<IOShape>("camera"), player = Named<ModuleShape>("player");
            // Linking the input's first connect point to the player's first connect point yields
            // one diagram link and one layout entry from the input id to a player port.
            Link(input.GetAllConnectablePoints()[0], player.GetAllConnectablePoints()[0]);
            Assert.Single(Active.Elements.OfType<Link>());
            Structure.Link layout = room.Room.layout.Single();
            Assert.Equal(room.Room.inputs[0].id, layout.source);
            // Layout targets start with the module name and a dot, so renaming a module must
            // rewrite them, as the rename test checks.
            Assert.StartsWith("player.", layout.target);

            // saveConfiguration is private; true means the save went through, and the save clears
            // Modified.
            Assert.True((bool)Call(Form, "saveConfiguration", false));
            Assert.False(Form.Modified);
            return room;
        }

        [Fact]
        public void SavedConfigurationLoadsBackTheSame()
        {
            ClientRoom room = Build();
            // The room XML, the shape positions and the room shape's location are taken before the
            // reload, so the loaded copy can be compared with them.
            string id = Config.Config.header.id, roomXml = Room.setXML(room.Room);
            var places = room.Diagram.Elements.OfType<ClientShape>().ToDictionary(s => s.Name, s => s.Location);
            Point roomAt = Config.roomShapes["Room1"].Location;

            // Reloading builds new ClientRoom objects, hence NotSame, yet the XML, the positions,
            // the single link and the palette count must all match.
            Call(Form, "loadConfiguration", id, "admin");
            ClientRoom loaded = Config.Rooms.Values.Single();
            Assert.NotSame(room, loaded);
            Assert.Equal(roomXml, Room.setXML(loaded.Room));
            Assert.Equal(places, loaded.Diagram.Elements.OfType<ClientShape>().ToDictionary(s => s.Name, s => s.Location));
            Assert.Single(loaded.Diagram.Elements.OfType<Link>());
            Assert.Equal(roomAt, Config.roomShapes["Room1"].Location);
            Assert.Equal(0, Form.AvailableLVShapes["AVServer"]);
        }
    
        [Fact]
        public void DeletingALinkAnInputAndARoomWithItsModuleUpdatesTheLayoutAndPalette()
        {
            ClientRoom room = Build();
            // Only the link is selected, so the delete removes it alone and empties the layout.
            Active.DeselectAll();
            Active.Select(Active.Elements.OfType<Link>().Single());
            Call(Form, "deleteSelectedItems");
            Assert.Empty(room.Room.layout);
            Assert.Empty(Active.Elements.OfType<Link>());

            Active.Select(Named<IOShape>("camera"));
            Call(Form, "deleteSelectedItems");
            Assert.Empty(room.Room.inputs);
            // Removing the input also removes the matching port on the room's shape in the
            // configuration diagram.
            Assert.Empty(Config.roomShapes["Room1"].ModulePorts);

            // The room goes with the module still in it, which goes back to the palette.
            Config.dockContent.Activate();
            Pump(200);
            Assert.Same(Config.Diagram, Active);
            Active.Select(Config.roomShapes["Room1"]);
            Call(Form, "deleteSelectedItems");
            Assert.Empty(Config.Config.rooms);
            Assert.Empty(Config.Rooms);
            // The room's document closes, leaving a single document in the dock panel.
            Assert.Single(Form.MainDockPanel.Documents);
            Assert.True(Form.Modified);
            // The module still in the room is removed with it, and AVServer returns to the palette
            // with a count of 1.
            Assert.Empty(room.Room.modules);
            Assert.Equal(1, Form.AvailableLVShapes["AVServer"]);
            Assert.Contains(Form.getListViewShapes["AVServer"], Form.RoomPalette.Items.Cast<ListViewItem>());
        }

        [Fact]
        public void ALinkOfASavedRoomIsDeletedFromItsContextMenu()
        {
            Build();
            // Reloading makes the room and its link come from the server instead of the in-memory
            // build.
            Call(Form, "loadConfiguration", Config.Config.header.id, "admin");
            ClientRoom room = Config.Rooms.Values.Single();
            room.DockContent.Activate();
            Pump(200);
            // On the link's first stretch, right of the input's port; Delete is the menu's second item.
            RightClick(Active, Named<IOShape>("camera").GetAllConnectablePoints()[0] + new Size(20, 0), 1);
            // Deleting through the context menu must clear both the diagram link and the layout
            // entry, and mark the window modified.
            Assert.Empty(Active.Elements.OfType<Link>());
            Assert.Empty(room.Room.layout);
            Assert.True(Form.Modified);
        }

        [Fact]
        public void RenamingAModuleAndAnInputFollowsInTheLayout()
        {
            ClientRoom room = Build();
            // The queued answer renames the module to deck when renameModule opens its dialog.
            Modals.Then(Accept("_nameTextBox", "deck"));
            Call(Form, "renameModule", Named<ModuleShape>("player"));
            Assert.Equal(new[] { "deck" }, room.roomClientModules.Keys);
            Assert.Equal("deck", room.Room.modules.Single().name);
            // The layout target follows the new module name.
            Assert.StartsWith("deck.", room.Room.layout.Single().target);

            IOShape input = Named<IOShape>("camera");
            Modals.Then(f => Fill("_okButton", "_nameTextBox", "cam")(f));
            Call(Form, "renameIOShape", input);
            // The shape, its port and the stored input all take the new name, and the layout
            // source must still equal the input's id.
            Assert.Equal(new[] { "cam", "cam", "cam" }, new[] { input.Name, input.ModulePorts[0].Name, room.Room.inputs.Single().name });
            Assert.Equal(room.Room.inputs[0].id, room.Room.layout.Single().source);
        }

        [Fact]
        public void OpenApplySaveAsOpenActiveAndSaveParameters()
        {
            Store("c1", "One", true, "AVServer");
            // Opened from the configuration management dialog.
            Modals.Then(f =>
            {
                // The management dialog's grid is searched by id in column 0, and c1 is selected
                // before openSelectedConfig opens it.
                DataGridView grid = Get<DataGridView>(f, "_configsGridView");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "c1").Cells[1];
                Call(f, "openSelectedConfig");
            });
            Get<ToolStripButton>(Form, "_configManagementToolStripButton").PerformClick();
            Assert.Equal("c1", Form.ConfigID);
            // From here on, message boxes are answered with OK; the apply's confirmation is the
            // last box recorded.
            Modals.Box = DialogResult.OK;
            Get<ToolStripButton>(Form, "_activateToolStripButton").PerformClick();
            Assert.Equal(Message("ConfigApplied"), Modals.Boxes.Last());
            // Running reads the id the server reports as active.
            Assert.Equal("c1", Running());

            // Saved as a new id and name, the copy is applied: the running one is stopped first.
            Modals.Then(Fill("_okButton", "nameTxtBox", "Two"));
            // Save as takes the name from the queued answer; the window switches to a new id,
            // while c1 keeps its name on the server.
            Get<ToolStripMenuItem>(Form, "saveConfigurationAsToolStripMenuItem").PerformClick();
            string copy = Form.ConfigID;
            Assert.NotEqual("c1", copy);
            Assert.Equal("Two", Info(copy).name);
            Assert.Equal("One", Info("c1").name);
            // The copy keeps the room name it had in c1.
            Assert.Equal(new[] { "Room One" }, Config.roomShapes.Keys);
            // Applying the copy while c1 runs raises a question, answered by clicking its yes
            // button.
            Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
            Get<ToolStripMenuItem>(Form, "applyConfigurationToolStripMenuItem").PerformClick();
            Assert.Equal(copy, Running());

            // Saving parameters while the copy runs must mark it on the server as having saved
            // parameters.
            Get<ToolStripMenuItem>(Form, "_saveCurrentConfigParametersToolStripMenuItem").PerformClick();
            Assert.Equal(Message("SaveParametersSuccess"), Modals.Boxes.Last());
            Assert.True(Info(copy).hasSavedParams);

            // With c1 loaded, open active switches back to the copy because that is the running
            // configuration.
            Call(Form, "loadConfiguration", "c1", "admin");
            Get<ToolStripButton>(Form, "_openActiveConfigToolStripButton").PerformClick();
            Assert.Equal(copy, Form.ConfigID);
            Assert.Equal("Two", Config.Config.header.name);
        }

        [Fact]
        public void AfterTheStopQuestionTheWindowTakesCommands()
        {
            Store("c1", "One", true, "AVServer");
            Store("c2", "Two", true, "Clock");
            // c1 is applied directly on the server, so applying c2 from the window finds a running
            // configuration and asks first.
            Assert.Equal(ServiceResult.OK, Lms.applyConfiguration(Admin.SessionID, "c1"));
            Call(Form, "loadConfiguration", "c2", "admin");
            Modals.Then(f => Get<Button>(f, "_yesButton").PerformClick());
            Get<ToolStripMenuItem>(Form, "applyConfigurationToolStripMenuItem").PerformClick();
            Assert.Equal("c2", Running());

            // File > New with the pointer: a window left disabled takes no click.
            ToolStripMenuItem item = Get<ToolStripMenuItem>(Form, "createNewConfigurationToolStripMenuItem");
            Modals.Then(Fill("_okButton", "nameTxtBox", "Three"));
            // The parent menu item is clicked first to open the menu, then the New item; each gets
            // a move to two pixels left of its centre, a pause, a move onto the centre, a pause
            // and a left click.
            foreach (ToolStripItem i in new[] { item.OwnerItem, item })
            {
                Point p = i.Owner.PointToScreen(Center(i.Bounds));
                Mouse(string.Format("mousemove {0} {1} sleep 0.2 mousemove {2} {1} sleep 0.2 click 1", p.X - 2, p.Y, p.X));
            }
            // The new name arrives only if the clicks reached a window enabled again after the
            // question.
            Assert.Equal("Three", Config.Config.header.name);
        }

        string Running()
        {
            // Only the active id is used; the owner and visibility outputs are discarded.
            Lms.getActiveConfigurationInfo(Admin.SessionID, out string id, out string owner, out bool isPublic);
            return id;
        }
    }
}
