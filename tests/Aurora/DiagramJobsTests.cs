/*
 * Drives Aurora diagrams through TestDiagram's simulated mouse, key and paint calls and checks
 * what each job leaves behind: add and remove events, z-order hit testing, click and area
 * selection, snapped moves, border resizes, connect mode, the three routers and custom paint
 * layers. Each test builds a fresh diagram and places shapes with AddShape. TestLink exposes a
 * link's computed points so routes can be compared exactly. Route and AssertAvoids hold the setup
 * and the checks that the routing cases share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aurora.Diagramming;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Routing;
using Xunit;

namespace LorbeDex.Tests.Aurora
{
    /// <summary>
    /// Subclassed only to read the protected point array a link keeps once routed, so tests can
    /// compare it before and after a move.
    /// </summary>
    public class TestLink : Link
    {
        public TestLink(Diagram diagram) : base(diagram) { }
        public Point[] Points { get { return _points; } }
    }

    public class DiagramJobsTests
    {
        [Fact]
        public void AddRemoveAndZOrder()
        {
            var d = new TestDiagram();
            var added = new List<AElement>();
            d.ElementAdded += (s, e) => added.Add(e.Element);
            Shape a = d.AddShape(20, 20), b = d.AddShape(60, 60);
            var link = new Link(d);
            Assert.True(link.Connect(a, b));
            // ElementAdded fires for the link as well as for both shapes, in the order they joined
            // the diagram.
            Assert.Equal(new AElement[] { a, b, link }, added);

            // (70,70) lies where the two shapes overlap, so the hit test returns a before the
            // reorder and b after SetZOrderFirst(b).
            Assert.Same(a, d.GetElementAt(new Point(70, 70)));
            Assert.True(d.SetZOrderFirst(b));
            Assert.Same(b, d.GetElementAt(new Point(70, 70)));

            // Removing a shape removes its links too.
            Assert.True(d.RemoveElement(a));
            Assert.Equal(new AElement[] { b }, d.Elements);
            Assert.Empty(b.Inputs);
            Assert.False(d.RemoveElement(a));
        }

        [Fact]
        public void ClickSelectsAndCtrlClickAdds()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(200, 20);
            d.Click(50, 50);
            Assert.Equal(new AElement[] { a }, d.SelectedElements);
            d.Click(230, 50);
            Assert.Equal(new AElement[] { b }, d.SelectedElements);
            Assert.False(a.Selected);

            // Hold sends a key down carrying only the modifier, so Control stays held for the next
            // click until Hold(Keys.None) replaces it.
            d.Hold(Keys.Control);
            d.Click(50, 50);
            Assert.Equal(2, d.SelectedElements.Count);
            Assert.True(a.Selected && b.Selected);

            d.Hold(Keys.None);
            d.Click(300, 250);
            Assert.Empty(d.SelectedElements);
        }

        [Fact]
        public void AreaSelectsTheElementsItTouches()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(200, 20);
            // The area from (5,5) to (100,100) covers a at (20,20) but not b at x 200, and the
            // action has ended by the time the mouse is up.
            d.Drag(5, 5, 100, 100);
            Assert.Equal(new AElement[] { a }, d.SelectedElements);
            Assert.False(d.SelectAreaAction.IsPerforming);
        }

        [Fact]
        public void DragMovesSelectionSnappedAndReroutesLinks()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(300, 20);
            var link = new TestLink(d);
            link.Connect(a, b);
            Point start = link.Points[0];

            // The drag moves 45 right and 30 down, which would put a at (65,50). The asserted
            // (60,40) shows the location is snapped, and opacity is 1 once the drag is over.
            d.Drag(50, 50, 95, 80);
            Assert.Equal(new Point(60, 40), a.Location);
            Assert.Equal(1f, a.Opacity);
            Assert.NotEqual(start, link.Points[0]);
            Assert.True(Rectangle.Inflate(new Rectangle(a.Location, a.Size), 1, 1).Contains(link.Points[0]));
        }

        [Fact]
        public void DragOnBorderResizes()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(300, 20);
            var link = new TestLink(d);
            link.Connect(a, b);
            Point start = link.Points[0];

            // x 82 sits just inside a's right edge, which the routes below place at 84. The
            // horizontal drag therefore resizes a instead of moving it: the location stays (20,20)
            // and the width becomes 102.
            d.Drag(82, 50, 122, 50);
            Assert.Equal(new Point(20, 20), a.Location);
            Assert.Equal(new Size(102, 64), a.Size);
            Assert.NotEqual(start, link.Points[0]);
        }

        [Fact]
        public void ConnectModeLinksTwoShapes()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(200, 20);
            d.Action = ActionType.CONNECT;
            d.Drag(50, 50, 230, 50);
            Link link = d.Elements.OfType<Link>().Single();
            Assert.Same(a, link.Origin);
            Assert.Same(b, link.Destination);
            Assert.Equal(new IConnectable[] { b }, a.Outputs);
            // (150,52) lies between the shapes at their middle height of 52, where the straight
            // link runs.
            Assert.True(link.Contains(new Point(150, 52)));
        }

        /// <summary>
        /// Places a at (20,100), the destination b at (300,y) and an obstacle at (160,100) between
        /// them, then connects a to b. The through flag lets the A* router cross obstacles.
        /// </summary>
        static TestLink Route(Routers router, out Shape obstacle, int y = 200, bool through = false)
        {
            var d = new TestDiagram();
            d.RouterType = router;
            if (through) ((AStar)d.Router).CanGoThroughObstacles = true;
            Shape a = d.AddShape(20, 100), b = d.AddShape(300, y);
            obstacle = d.AddShape(160, 100);
            var link = new TestLink(d);
            Assert.True(link.Connect(a, b));
            return link;
        }

        static bool Crosses(Point p, Point q, Rectangle r)
        {
            // The +1 gives a horizontal or vertical segment one pixel of thickness, since a
            // rectangle of zero width never intersects. For example, (84,132)-(192,132) becomes a
            // box 109 by 1.
            var seg = new Rectangle(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Abs(p.X - q.X) + 1, Math.Abs(p.Y - q.Y) + 1);
            return seg.IntersectsWith(r);
        }

        [Fact]
        public void RoutesDirectBasicAndAStar()
        {
            Shape obstacle;
            Assert.Equal(new[] { new Point(84, 132), new Point(300, 232) }, Route(Routers.DIRECT, out obstacle).Points);

            Point[] basic = Route(Routers.BASIC, out obstacle).Points;
            // BASIC bends at x 192, halfway between the start x 84 and the end x 300, and drops
            // from y 132 to y 232.
            Assert.Equal(new[] { new Point(84, 132), new Point(192, 132), new Point(192, 232), new Point(300, 232) }, basic);

            AssertAvoids(Route(Routers.ASTAR, out obstacle), obstacle);
            // Allowed through obstacles at a penalty, it still goes round when that is cheaper.
            AssertAvoids(Route(Routers.ASTAR, out obstacle, 100, true), obstacle);
        }

        /// <summary>
        /// Checks that the route ends on the destination's bounds, give or take a pixel, that every
        /// segment is horizontal or vertical, and that no segment touches the obstacle.
        /// </summary>
        static void AssertAvoids(TestLink link, Shape obstacle)
        {
            Point[] astar = link.Points;
            var end = (Shape)link.Destination;
            Assert.True(astar.Length >= 2);
            Assert.True(Rectangle.Inflate(new Rectangle(end.Location, end.Size), 1, 1).Contains(astar[astar.Length - 1]));
            for (int i = 1; i < astar.Length; i++)
            {
                Assert.True(astar[i].X == astar[i - 1].X || astar[i].Y == astar[i - 1].Y);
                Assert.False(Crosses(astar[i - 1], astar[i], new Rectangle(obstacle.Location, obstacle.Size)));
            }
        }

        [Fact]
        public void PaintsElementsAndCustomLayers()
        {
            var d = new TestDiagram();
            d.AddShape(20, 20);
            int first = 0, second = 0;
            PaintEventHandler p1 = (s, e) => first++, p2 = (s, e) => second++;
            d.AddLayer(p1);
            d.AddLayer(p2);
            // (50,50) is inside the shape, whose Aqua fill covers the white background. Each added
            // layer runs once per render.
            using (Bitmap b = d.Render())
                Assert.Equal(Color.Aqua.ToArgb(), b.GetPixel(50, 50).ToArgb());
            Assert.Equal(1, first);
            Assert.Equal(1, second);

            Assert.True(d.RemoveLayer(p1));
            Assert.True(d.RemoveLayer(p2));
            d.Render().Dispose();
            Assert.Equal(1, first);
            Assert.False(d.RemoveLayer(p1));
        }
    }
}
