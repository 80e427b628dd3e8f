using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Xunit;

namespace LorbeDex.Tests.MainWindow
{
    /// <summary>
    /// The dialogs' stand-in and answers (Dialogs.Studio) with an engineer's main window shown at the screen's corner.
    /// Drags go through the X server as the user's mouse does (xdotool), so the palettes' and diagrams' own drag and
    /// drop code runs.
    /// </summary>
    public abstract class Window : Dialogs.Studio, IDisposable
    {
        MainForm form;

        protected MainForm Form
        {
            get
            {
                if (form == null)
                {
                    form = new MainForm(CultureInfo.InvariantCulture, Admin, new User(UserRoleType.ENGINEER, "admin", UserProfile.ADMIN, "admin"),
                        new InitManager(Lms, Admin.SessionID, null));
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = Point.Empty;
                    form.Show();
                    Pump(300);
                }
                return form;
            }
        }

        public new void Dispose()
        {
            if (form != null)
            {
                form.killKeepAlive();
                form.Dispose();
            }
            base.Dispose();
        }

        protected static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Rests the pointer at a in from, presses the left button, moves to b in to and releases it there, then runs
        /// then's xdotool commands at once.
        /// </summary>
        protected static void Drag(Control from, Point a, Control to, Point b, string then = "")
        {
            Point s = from.PointToScreen(a), d = to.PointToScreen(b);
            Mouse(string.Format(
                "mousemove {8} {1} sleep 0.3 mousemove {0} {1} sleep 0.5 mousedown 1 sleep 0.2 mousemove {2} {3} sleep 0.2 mousemove {4} {5} sleep 0.2 mousemove {6} {7} sleep 0.3 mouseup 1 {9}",
                s.X, s.Y, s.X + 12, s.Y + 12, (s.X + d.X) / 2, (s.Y + d.Y) / 2, d.X, d.Y, s.X - 2, then));
        }

        /// <summary>
        /// Right-clicks p in c and clicks the item-th item (from 0) of the context menu that opens there: keys pressed
        /// in the tests do not reach Mono's menus.
        /// </summary>
        protected static void RightClick(Control c, Point p, int item)
        {
            Point s = c.PointToScreen(p);
            Mouse(string.Format("mousemove {0} {1} sleep 0.2 mousemove {2} {3} sleep 0.2 click 3 sleep 0.5 mousemove {4} {5} sleep 0.2 click 1",
                s.X - 2, s.Y, s.X, s.Y, s.X + 40, s.Y + 12 + 22 * item));
        }

        /// <summary>Runs xdotool's commands on the test's display while the messages are pumped.</summary>
        protected static void Mouse(string commands)
        {
            using (Process x = Process.Start(new ProcessStartInfo("xdotool", commands) { UseShellExecute = false }))
            {
                while (!x.HasExited)
                    Pump(20);
            }
            Pump(400);
        }

        /// <summary>Double-clicks p in c.</summary>
        protected static void DoubleClick(Control c, Point p)
        {
            Point s = c.PointToScreen(p);
            Mouse(string.Format("mousemove {0} {1} sleep 0.2 mousemove {2} {3} sleep 0.2 click --repeat 2 --delay 80 1", s.X - 2, s.Y, s.X, s.Y));
        }

        /// <summary>
        /// Runs a command that drags a new shape without a pressed button (duplicate, import) and places it at p in
        /// c with a click.
        /// </summary>
        protected void Place(Action command, Control c, Point p)
        {
            Form.BeginInvoke(command);
            Point s = c.PointToScreen(p);
            Mouse(string.Format("sleep 0.3 mousemove {0} {1} sleep 0.2 mousemove {2} {3} sleep 0.2 click 1", s.X - 10, s.Y - 10, s.X, s.Y));
        }

        protected Diagram Active => Get<Diagram>(Form, "_activeDiagram");

        protected ClientConfig Config => Get<ClientConfig>(Form, "_currentClientConfig");

        /// <summary>New configuration through its menu item, answered with the name.</summary>
        protected void NewConfiguration(string name)
        {
            Modals.Then(Fill("_okButton", "nameTxtBox", name));
            Get<ToolStripMenuItem>(Form, "createNewConfigurationToolStripMenuItem").PerformClick();
            Pump(200);
        }

        /// <summary>Drags the palette's room onto the configuration diagram at p, naming it.</summary>
        protected RoomShape DropRoom(string name, Point p, string then = "")
        {
            ListView palette = Get<ListView>(Form, "_configPalette");
            Modals.Then(Fill("_okButton", "nameTxtBox", name));
            Drag(palette, Center(palette.Items[0].Bounds), Config.Diagram, p, then);
            return Config.roomShapes.TryGetValue(name, out RoomShape room) ? room : null;
        }

        /// <summary>Drags a room palette item (module id, or "Input"/"Output") onto the active room diagram.</summary>
        protected void DropOnRoom(ListViewItem item, Point p, Action<Form> answer)
        {
            item.EnsureVisible();
            Pump(100);
            Modals.Then(answer);
            Drag(Form.RoomPalette, Center(item.Bounds), Active, p);
        }

        protected ListViewItem PaletteItem(EngineNode tag) =>
            Form.RoomPalette.Items.Cast<ListViewItem>().First(i => !(i is ListViewShape) && i.Tag is EngineNode && (EngineNode)i.Tag == tag);

        /// <summary>
        /// Draws a link with the Connect tool from an output port's point to an input port's point, pressing just
        /// inside the shapes (their right edge is not within them).
        /// </summary>
        protected void Link(Point output, Point input)
        {
            Get<ToolStripButton>(Form, "_connectToolStripButton").PerformClick();
            Drag(Active, output - new Size(3, 0), Active, input + new Size(3, 0));
            Get<ToolStripButton>(Form, "_selectToolStripButton").PerformClick();
        }

        /// <summary>An answer that types into a box and presses the form's accept button.</summary>
        protected static Action<Form> Accept(string box, string text) => f =>
        {
            Get<Control>(f, box).Text = text;
            ((IButtonControl)f.AcceptButton).PerformClick();
        };

        protected static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        protected T Named<T>(string name) where T : AElement =>
            Active.Elements.OfType<T>().Single(s => ((Shape)(object)s).Name == name);
    }
}
