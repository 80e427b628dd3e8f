/*
 * Tests module shapes on World's shared diagram: DiagramManager lookup and selection, links and
 * hub-mediated virtual links, Perform and PerformWrite with their lock requests, turning modules
 * off and on, serialization round trips, and a panel opened from the context menu. World.Server
 * records each server call as a string, so the tests check both the order of calls and their
 * content.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aurora.Diagramming.Elements;
using PELDALIA.Common.Macros;
using PELDALIA.Common.Modules;
using PELDALIA.Common.Server;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils;
using Xunit;

namespace LorbeDex.Tests.Peldalia
{
    /// <summary>
    /// This subclass reports having a panel, builds a plain ModulePanel for it, and exposes the
    /// protected _panel field so the test can check and close the opened panel.
    /// </summary>
    public class PanelShape : OperationModuleShape
    {
        public PanelShape(ModuleShapeInfo info) : base(info) { }
        public override bool HasPanel { get { return true; } }
        public override ModulePanel GetPanel() { return new ModulePanel(this); }
        public ModulePanel Panel { get { return _panel; } }
    }

    public class ModuleTests
    {
        [Fact]
        public void DiagramManagerFindsModulesAndSelectionPicksTheRecordedOne()
        {
            OperationModuleShape m = World.Module("Finder");
            // Instanciate returns null because the manager already exists; the module's info is
            // the last palette entry.
            Assert.Null(DiagramManager.Instanciate());
            Assert.Same(m, DiagramManager.FindModule(m.Id));
            Assert.Contains(m, DiagramManager.Modules);
            Assert.Same(World.Palette.Last(), DiagramManager.FindModuleInfo(m.Id));
            Assert.Null(DiagramManager.FindModule(-1));
            // Selecting a module on the diagram makes it the recorder's current module.
            World.Diagram.Select(m);
            Assert.Same(m, Recorder.CurrentModule);
        }

        [Fact]
        public void LinkedModulesKnowTheirInputsAndOutputsAndTheLinkLeavesTheOutPort()
        {
            OperationModuleShape a = World.Module("A"), b = World.Module("B");
            a.Location = new Point(10, 10);
            b.Location = new Point(200, 10);
            // The link leaves from a point on a's right edge (x + width) and arrives at a point on
            // b's left edge; with a at x 10 and b at x 200, those x values are 10 + a's width and
            // 200.
            Link link = new Link(World.Diagram);
            Assert.True(link.Connect(a, b));
            Assert.Equal(new IModule[] { b }, a.OutputModules);
            Assert.Equal(new IModule[] { a }, b.InputModules);
            Assert.Empty(a.InputModules);
            Assert.Equal(a.Location.X + a.Size.Width, a.GetAllConnectablePoints()[link.OriginPointIndex].X);
            Assert.Equal(b.Location.X, b.GetAllConnectablePoints()[link.DestinationPointIndex].X);
        }

        [Fact]
        public void ConfigModulesSeeEachOtherThroughAHub()
        {
            ConfigModuleShape src = World.Add(new ConfigModuleShape(World.Info("src")));
            ConfigModuleShape dst = World.Add(new ConfigModuleShape(World.Info("dst")));
            // Through the hub, dst sees src only as a virtual input, and neither module has direct
            // links.
            Hub hub = World.Add(new Hub(World.Info("hub")));
            Assert.True(new Link(World.Diagram).Connect(src, hub));
            Assert.True(new Link(World.Diagram).Connect(hub, dst));
            Assert.Equal(new IModule[] { src }, dst.VirtualInputs);
            Assert.Empty(dst.DirectInputs);
            Assert.Equal(new IModule[] { dst }, src.VirtualOutputs);
            Assert.Empty(src.DirectOutputs);
        }

        [Fact]
        public void PerformLocksFirstAndConvertsBetweenDriverAndServerTypes()
        {
            OperationModuleShape m = World.Module("P");
            // Perform first takes a READ lock and then performs, as the two recorded calls show.
            // The reply comes back as a type from the driver's own assembly.
            object reply = m.Perform(new TuneRequest(4));
            Assert.Equal("reply 8", reply.ToString());
            Assert.Same(m.Driver.GetType().Assembly, reply.GetType().Assembly);
            Assert.Equal(LockType.READ, m.Lock);
            Assert.Equal(new[] { "lock " + m.Id + " READ", "perform " + m.Id + " 4" }, World.Server.Calls);
        }

        [Fact]
        public void ModuleThatCannotPerformSendsNothingAndARefusedLockIsNotKept()
        {
            OperationModuleShape m = World.Module("Q");
            // While OFF, Perform returns null, and setting Lock to RW sends no call either, so the
            // call list stays empty.
            m.SetStatus(ModuleStatus.OFF, null, LockType.NONE, false, false);
            Assert.Null(m.Perform(new TuneRequest(1)));
            m.Lock = LockType.RW;
            Assert.Empty(World.Server.Calls);
            m.SetStatus(ModuleStatus.OK, null, LockType.NONE, false, false);
            // A refused RW lock makes PerformWrite return null, leaves Lock at NONE, and sends no
            // perform call. The finally block restores the success answer for the other tests.
            World.Server.LockAnswer = LockResult.LOCK_ALREADY_LOCKED;
            try
            {
                Assert.Null(m.PerformWrite(new TuneRequest(1)));
                Assert.Equal(LockType.NONE, m.Lock);
                Assert.Equal(new[] { "lock " + m.Id + " RW" }, World.Server.Calls);
            }
            finally
            {
                World.Server.LockAnswer = LockResult.SUCCESS;
            }
        }

        [Fact]
        public void TurnOffAndOnTakeAWriteLockAndSetTheStatus()
        {
            OperationModuleShape m = World.Module("T");
            var events = new List<string>();
            // The handlers record the event order: for each change the status event fires before
            // the can-perform event. TurnOff and TurnOn each take an RW lock before their call.
            m.StatusChanged += (s, e) => events.Add("status " + m.Status);
            m.CanPerformChanged += (s, e) => events.Add("can perform " + m.CanPerform);
            Assert.True(m.TurnOff());
            Assert.Equal(ModuleStatus.OFF, m.Status);
            Assert.False(m.CanPerform);
            Assert.True(m.TurnOn());
            Assert.Equal(ModuleStatus.UNKNOWN, m.Status);
            Assert.Equal(new[] { "status OFF", "can perform False", "status UNKNOWN", "can perform True" }, events);
            string id = " " + m.Id;
            Assert.Equal(new[] { "lock" + id + " RW", "off" + id, "lock" + id + " RW", "on" + id }, World.Server.Calls);
        }

        [Fact]
        public void SavedModuleComesBackFromThePaletteAndAsksForItsLockAgain()
        {
            OperationModuleShape m = World.Module("Saved");
            m.Location = new Point(30, 40);
            m.Lock = LockType.READ;
            MemoryStream stream = new MemoryStream();
            Serialization.Formatter.Serialize(stream, m);
            stream.Position = 0;
            // Clearing the calls after serializing means only deserialization's calls are counted.
            // The restored module keeps the same driver instance and asks the server for its READ
            // lock again.
            World.Server.Calls.Clear();
            OperationModuleShape back = (OperationModuleShape)Serialization.Formatter.Deserialize(stream);
            Assert.Equal(new object[] { m.Id, "Saved", new Point(30, 40), LockType.READ }, new object[] { back.Id, back.Name, back.Location, back.Lock });
            Assert.Same(m.Driver, back.Driver);
            Assert.Equal(new[] { "lock " + m.Id + " READ" }, World.Server.Calls);
        }

        [Fact]
        public void PanelOpensFromTheMenuWithTheModulesCaptionAndCanStayOnTop()
        {
            PanelShape m = World.Add(new PanelShape(World.Info("Panelled")));
            ContextMenuStrip menu = new ContextMenuStrip();
            // The first item of the filled context menu opens the panel; its caption joins "Tuner"
            // and the module's name.
            m.GetContextMenu(ref menu);
            Assert.Equal("Open Panelled panel", menu.Items[0].Text);
            menu.Items[0].PerformClick();
            ModulePanel panel = m.Panel;
            try
            {
                Assert.True(panel.Visible);
                Assert.Equal("Tuner - Panelled", panel.Text);
                // The panel's first control is a strip holding exactly one TopMostButton, and
                // checking it makes the panel TopMost.
                Control strip = panel.Controls[0];
                TopMostButton topmost = strip.Controls.OfType<TopMostButton>().Single();
                topmost.Checked = true;
                Assert.True(panel.TopMost);
            }
            finally
            {
                panel.Close();
            }
        }
    }
}
