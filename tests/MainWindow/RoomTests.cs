/*
 * Exercises the configuration diagram and its room diagrams through real mouse drags, double
 * clicks and right clicks driven by the Window base class, with modal answers queued before each
 * step. Rooms are dropped from the configuration palette and named by the answer. Modules and
 * input or output ports are dropped onto the active room diagram. Checks compare three views of
 * the same state, which must agree: the roomShapes dictionary, the structure in Config.Config and
 * the diagram's elements. Several tests save and reload the configuration to prove that what was
 * drawn also reached the server.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace LorbeDex.Tests.MainWindow
{
    /// <summary>The configuration and room diagrams' commands and the rules they rest on.</summary>
    public class RoomTests : Window
    {
        /// <summary>
        /// Brings the configuration's tab to the front and pumps messages for 200 ms. The Same
        /// check proves the form has switched _activeDiagram, which Link, Named and DropOnRoom all
        /// work on.
        /// </summary>
        void ShowConfiguration()
        {
            Config.dockContent.Activate();
            Pump(200);
            Assert.Same(Config.Diagram, Active);
        }

        [Fact]
        public void RoomNameClashesPaletteCountsAndExclusionGroups()
        {
            // Each test starts from a fresh configuration named through the dialog's name box.
            NewConfiguration("Studio");
            DropRoom("Room1", new Point(300, 200));
            ShowConfiguration();
            // A room name in use, or the configuration's own name, is refused.
            DropRoom("Room1", new Point(500, 200));
            DropRoom("Studio", new Point(500, 400));
            Assert.Equal(new[] { "Room1" }, Config.roomShapes.Keys);
            Assert.Single(Config.Config.rooms);
            Assert.Single(Config.Diagram.Elements.OfType<RoomShape>());
            Assert.Equal(new[] { Message("AlreadyUsed"), Message("AlreadyUsed") }, Modals.Boxes);

            // The stand-in's library offers two copies of Clock, which excludes Equalizer: a numbered name while more
            // than one copy is left, one copy less each time, the excluded module gone with the first.
            ClientRoom room = Config.Rooms.Values.Single();
            // The room diagram has to be active, because DropOnRoom drags onto Active.
            room.DockContent.Activate();
            Pump(200);
            Assert.Equal(2, Form.AvailableLVShapes["Clock"]);
            string suggested = null;
            // Records the name the module dialog suggests, then accepts it unchanged, so the
            // naming rule can be checked on each drop.
            Action<Form> accept = f =>
            {
                suggested = Get<Control>(f, "_nameTextBox").Text;
                ((IButtonControl)f.AcceptButton).PerformClick();
            };
            // First of the two copies: it is suggested as Clock_0 and the count falls from 2 to 1.
            // Equalizer falls to 0 and leaves the palette, while Clock's item stays.
            DropOnRoom(Form.getListViewShapes["Clock"], new Point(100, 100), accept);
            Assert.Equal("Clock_0", suggested);
            Assert.Equal(1, Form.AvailableLVShapes["Clock"]);
            Assert.Equal(0, Form.AvailableLVShapes["Equalizer"]);
            Assert.DoesNotContain(Form.getListViewShapes["Equalizer"], Form.RoomPalette.Items.Cast<ListViewItem>());
            Assert.Contains(Form.getListViewShapes["Clock"], Form.RoomPalette.Items.Cast<ListViewItem>());
            DropOnRoom(Form.getListViewShapes["Clock"], new Point(300, 100), accept);
            // The last copy keeps the plain name.
            Assert.Equal("Clock", suggested);
            // Once the count reaches 0, the Clock item leaves the palette.
            Assert.DoesNotContain(Form.getListViewShapes["Clock"], Form.RoomPalette.Items.Cast<ListViewItem>());

            // A module name in use is refused and the module stays on the palette.
            DropOnRoom(Form.getListViewShapes["AVServer"], new Point(100, 300), Accept("_nameTextBox", "Clock_0"));
            // The AVServer drop typed the name Clock_0, which is taken, so only the two clocks
            // exist and AVServer's count is still 1.
            Assert.Equal(new[] { "Clock", "Clock_0" }, room.roomClientModules.Keys.OrderBy(k => k));
            Assert.Equal(1, Form.AvailableLVShapes["AVServer"]);
            // Two AlreadyUsed boxes from the rooms plus one from the module clash make three.
            Assert.Equal(3, Modals.Boxes.Count);

            // A new configuration offers every copy again.
            Modals.Box = DialogResult.No;
            // Modals.Box is set to No before the new configuration is created. Afterwards both
            // Clock copies are offered again.
            NewConfiguration("Next");
            Assert.Equal(2, Form.AvailableLVShapes["Clock"]);
        }

        [Fact]
        public void ConfigurationRenamedRoomOpensOnDoubleClickAndIsRenamedDuplicatedAndImported()
        {
            // Stores another configuration, "other", whose room holds a Clock, for the import step
            // below.
            Store("other", "Other", true, "Clock");
            NewConfiguration("Old");
            // The id is kept to show that renaming changes the header's name but not the
            // configuration id the form uses.
            string id = Config.Config.header.id;
            Modals.Then(Fill("_okButton", "nameTxtBox", "Studio"));
            Call(Form, "renameConfig");
            Assert.Equal(new[] { "Studio", id }, new[] { Config.Config.header.name, Form.ConfigID });
            // The tab title carries the new name followed by its kind in parentheses.
            Assert.Equal("Studio (Configuration)", Config.dockContent.Text);
            RoomShape room = DropRoom("Room1", new Point(300, 200));
            // The output port named screen is added so the duplicate below can be checked for it.
            DropOnRoom(PaletteItem(EngineNode.Output), new Point(300, 300), f => Fill("_okButton", "_nameTextBox", "screen")(f));
            ShowConfiguration();
            // A double click at a point 20 px inside the room shape's corner opens that room's
            // diagram.
            DoubleClick(Config.Diagram, new Point(room.X + 20, room.Y + 20));
            Assert.Same(room.ClientRoom.Diagram, Active);

            ShowConfiguration();
            Modals.Then(Fill("_okButton", "nameTxtBox", "Stage", "_descTextBox", "big"));
            // Renaming a room changes the roomShapes key, the room entry in the configuration and
            // the room's description, and retitles its open tab.
            Call(Form, "renameRoom", room);
            Assert.Equal(new[] { "Stage" }, Config.roomShapes.Keys);
            Assert.Equal("Stage", Config.Config.rooms.Single().name);
            Assert.Equal("big", room.ClientRoom.Room.header.description);
            Assert.Contains("Stage (Room)", Form.MainDockPanel.Documents.Select(d => d.DockHandler.TabText));
            // The name kept, the description still changes.
            Modals.Then(Fill("_okButton", "_descTextBox", "bigger"));
            Call(Form, "renameRoom", room);
            Assert.Equal("bigger", room.ClientRoom.Room.header.description);

            Modals.Then(Fill("_okButton", "nameTxtBox", "Stage copy"));
            // Duplicating starts a drag with no pressed button. Place runs it through BeginInvoke
            // and clicks at (600, 200) to drop the copy, which must carry the original's screen
            // output.
            Place(() => Call(Form, "duplicateRoom", room), Config.Diagram, new Point(600, 200));
            Assert.Equal(new[] { "Stage", "Stage copy" }, Config.roomShapes.Keys.OrderBy(k => k));
            Assert.Equal("screen", Config.roomShapes["Stage copy"].ClientRoom.Room.outputs.Single().name);

            ShowConfiguration();
            // The import answer selects the row of the stored configuration other in the configs
            // grid and imports it. The name form that follows names the new room Imported.
            Modals.Then(f =>
            {
                DataGridView configs = Get<DataGridView>(f, "_configsGridView");
                configs.CurrentCell = configs.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "other").Cells[1];
                Call(f, "import");
            }).Then(Fill("_okButton", "nameTxtBox", "Imported"));
            // The imported room brings the stored room's clock module and opens docked as a
            // document. The configuration id held by InitManager stays the form's own.
            Place(() => Call(Form, "importRoom", 300, 400), Config.Diagram, new Point(300, 400));
            ClientRoom imported = Config.Rooms.Values.Single(r => r.Room.header.name == "Imported");
            Assert.Equal(new[] { "clock" }, imported.roomClientModules.Keys);
            Assert.Equal(DockState.Document, imported.DockContent.DockState);
            Assert.Equal(Form.ConfigID, Form.InitManager.ConfigId);

            // Saving and then loading the same id proves that all three rooms, and the later
            // description, reached the server.
            Assert.True((bool)Call(Form, "saveConfiguration", false));
            Call(Form, "loadConfiguration", Form.ConfigID, "admin");
            Assert.Equal(new[] { "Imported", "Stage", "Stage copy" }, Config.roomShapes.Keys.OrderBy(k => k));
            Assert.Equal("bigger", Config.Rooms.Values.Single(r => r.Room.header.name == "Stage").Room.header.description);
        }
    
        [Fact]
        public void RoomsLinkThroughTheirPorts()
        {
            NewConfiguration("Studio");
            RoomShape a = DropRoom("A", new Point(100, 100));
            DropOnRoom(PaletteItem(EngineNode.Output), new Point(300, 300), f => Fill("_okButton", "_nameTextBox", "out")(f));
            ShowConfiguration();
            RoomShape b = DropRoom("B", new Point(500, 300));
            DropOnRoom(PaletteItem(EngineNode.Input), new Point(100, 300), f => Fill("_okButton", "_nameTextBox", "in")(f));
            ShowConfiguration();
            // Each room has a single port, so it shows one connectable point. Dragging from A's
            // point to B's with the Connect tool adds exactly one layout link.
            Link(a.GetAllConnectablePoints().Single(), b.GetAllConnectablePoints().Single());
            Structure.Link link = Config.Config.layout.Single();
            // Link ends are written as the room name, a dot and the port id.
            Assert.Equal("A." + a.ClientRoom.Room.outputs[0].id, link.source);
            Assert.Equal("B." + b.ClientRoom.Room.inputs[0].id, link.target);

            Assert.True((bool)Call(Form, "saveConfiguration", false));
            Call(Form, "loadConfiguration", Form.ConfigID, "admin");
            Assert.Equal(new[] { link.source, link.target }, new[] { Config.Config.layout.Single().source, Config.Config.layout.Single().target });
            // After reloading, the link ends are unchanged and the link is drawn again as one
            // diagram link.
            Assert.Single(Config.Diagram.Elements.OfType<global::Aurora.Diagramming.Elements.Link>());
        }
    
        [Fact]
        public void DeletingARoomOutputKeepsLinksBackIntoTheSameRoomOnTheirPorts()
        {
            NewConfiguration("Studio");
            RoomShape a = DropRoom("A", new Point(200, 150));
            // y rises by 60 before each drop, placing the ports at 160, 220, 280, 340 and 400.
            // Inputs go on the left at x 100 and outputs on the right at x 500.
            int y = 100;
            foreach (string io in new[] { "o1", "o2", "i1", "i2", "o3" })
                DropOnRoom(PaletteItem(io[0] == 'i' ? EngineNode.Input : EngineNode.Output), new Point(io[0] == 'i' ? 100 : 500, y += 60),
                    f => Fill("_okButton", "_nameTextBox", io)(f));
            ShowConfiguration();
            // One link's destination lies on a higher point than its origin, the other's on a lower one.
            Modals.Then(Pick("o2")).Then(Pick("i2")).Then(Pick("o3"));
            Link(a.GetAllConnectablePoints()[1], a.GetAllConnectablePoints()[3]);
            Link(a.GetAllConnectablePoints()[4], a.GetAllConnectablePoints()[2]);
            a.ClientRoom.DockContent.Activate();
            Pump(200);
            // Selecting and deleting o1 removes one of the room's ports, yet each remaining link
            // must still name the same two ports by index.
            Active.Select(Named<IOShape>("o1"));
            Call(Form, "deleteSelectedItems");
            Assert.Equal(new[] { "o2>i2", "o3>i1" }, Config.Diagram.Elements.OfType<global::Aurora.Diagramming.Elements.Link>()
                .Select(l => a.ModulePorts[l.OriginPointIndex].Name + ">" + a.ModulePorts[l.DestinationPointIndex].Name).OrderBy(n => n));
        }

        /// <summary>
        /// Answers a port dialog by selecting the offered ModulePort whose name is port, then
        /// accepting.
        /// </summary>
        static Action<Form> Pick(string port) => f =>
        {
            ListBox offered = ((global::LorbeDex.UI.PortConnection)f).PortsListBox;
            offered.SelectedItem = offered.Items.Cast<ModulePort>().Single(p => p.Name == port);
            ((IButtonControl)f.AcceptButton).PerformClick();
        };

        [Fact]
        public void LinkAsksForThePortWhenSeveralFit()
        {
            NewConfiguration("Studio");
            ClientRoom room = DropRoom("Room1", new Point(300, 200)).ClientRoom;
            DropOnRoom(Form.getListViewShapes["VideoMixer"], new Point(400, 150), Accept("_nameTextBox", "mixer"));
            DropOnRoom(PaletteItem(EngineNode.Input), new Point(120, 300), f => Fill("_okButton", "_nameTextBox", "camera")(f));
            string[] offered = null;
            bool shown = false;
            // Records the offered port ids and whether both the list and the accept button fit
            // inside the dialog's client area, then picks the second port.
            Modals.Then(f =>
            {
                ListBox ports = ((global::LorbeDex.UI.PortConnection)f).PortsListBox;
                offered = ports.Items.Cast<ModulePort>().Select(p => p.Id).ToArray();
                shown = f.ClientRectangle.Contains(ports.Bounds) && f.ClientRectangle.Contains(((Control)f.AcceptButton).Bounds);
                ports.SelectedIndex = 1;
                ((IButtonControl)f.AcceptButton).PerformClick();
            });
            Link(Named<IOShape>("camera").GetAllConnectablePoints()[0], Named<ModuleShape>("mixer").GetAllConnectablePoints()[0]);
            // Both of the mixer's video inputs are offered. The second one, once chosen, becomes
            // the link's target as mixer.vin2.
            Assert.Equal(new[] { "vin1", "vin2" }, offered);
            Assert.Equal("mixer.vin2", room.Room.layout.Single().target);
            Assert.True(shown);
        }

        [Fact]
        public void RoomsDroppedWithTabSwitchesBetweenAreAllSaved()
        {
            NewConfiguration("Studio");
            string[] names = { "A", "B", "C", "D" };
            for (int i = 0; i < names.Length; i++)
            {
                // The pointer leaves the new room and comes back at once: it enters the room before the room is named.
                Point p = new Point(80 + 200 * i, 80 + 60 * i), away = Config.Diagram.PointToScreen(p - new Size(20, 0));
                // The extra xdotool commands run straight after the release. The pointer goes 20
                // px left of the drop point, waits, then moves to 40 px right of and 30 px below
                // that point, back over the new room while its name form is up.
                DropRoom(names[i], p, string.Format("mousemove {0} {1} sleep 0.02 mousemove {2} {3}", away.X, away.Y, away.X + 60, away.Y + 30));
                // Each round returns to the configuration tab before the next drop.
                ShowConfiguration();
            }
            // Reloading must list all four rooms, which proves that none was lost when the pointer
            // re-entered a room before it was named.
            Assert.True((bool)Call(Form, "saveConfiguration", false));
            Call(Form, "loadConfiguration", Form.ConfigID, "admin");
            Assert.Equal(names, Config.Config.rooms.Select(r => r.name).OrderBy(n => n));
        }

        [Fact]
        public void RightClickDeleteDeletesOnlyTheShapeClicked()
        {
            NewConfiguration("Studio");
            DropRoom("A", new Point(100, 100));
            ShowConfiguration();
            DropRoom("B", new Point(400, 300));
            ShowConfiguration();
            // A right-click on A and its menu's Connect, then one on B and its Delete.
            RightClick(Config.Diagram, new Point(150, 150), 0);
            RightClick(Config.Diagram, new Point(450, 350), 3);
            // Only B is gone; A survived its own menu.
            Assert.Equal(new[] { "A" }, Config.roomShapes.Keys);
        }
    }
}
