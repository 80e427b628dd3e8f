/*
 * Exercises the diagram control through a test diagram that turns coordinates into mouse input;
 * each AddShape(x, y) call adds a 64 by 64 shape with its top-left corner at (x, y). The tests
 * cover refusals by flags and by cancelling event handlers, selection, moving, links and their
 * routers, hit-testing of lines and rectangles, zoomed hover and drop, and the layer stack. Each
 * test builds its own diagram, so no state passes between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aurora.Diagramming;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Routing;
using Aurora.Utils;
using Xunit;

namespace LorbeDex.Tests.Aurora
{
    public class DiagramRulesTests
    {
        [Fact]
        public void CancelledOrRefusedAddsLeaveTheDiagramUnchanged()
        {
            // a spans 20 to 84 on both axes and b spans 200 to 264 across and 20 to 84 down.
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(200, 20);

            // A shape that refuses connections makes Connect return false without adding a link.
            b.CanConnect = false;
            Assert.False(new Link(d).Connect(a, b));

            // The drag starts on a, but (150, 250) lies on neither shape, so no link is added and
            // only the two shapes remain.
            d.Action = ActionType.CONNECT;
            d.Drag(50, 50, 150, 250);
            Assert.Equal(2, d.Elements.Count);

            // The handler sets the ref flag, so AddElement reports false and the element count
            // stays at two.
            d.ElementAdding += (object s, global::Aurora.Diagramming.Events.ElementEventArgs e, ref bool cancel) => cancel = true;
            Assert.False(d.AddElement(new Shape(d)));
            Assert.Equal(2, d.Elements.Count);
        }

        [Fact]
        public void SelectionRules()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20);
            a.CanBeSelected = false;
            // (50, 50) lies inside a, but a refuses selection, so the click selects nothing.
            d.Click(50, 50);
            Assert.Empty(d.SelectedElements);

            a.CanBeSelected = true;
            // Cancelling in ElementSelecting blocks the selection even when a allows it, and a's
            // own Selected flag stays false too.
            d.ElementSelecting += (object s, global::Aurora.Diagramming.Events.ElementEventArgs e, ref bool cancel) => cancel = true;
            d.Click(50, 50);
            Assert.Empty(d.SelectedElements);
            Assert.False(a.Selected);
        }

        [Fact]
        public void NoneActionSelectsButNeitherMovesNorConnects()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20), b = d.AddShape(200, 20);
            // With no action set, a drag from inside a to inside b neither moves a nor links the
            // two shapes, yet a plain click still selects a.
            d.Action = ActionType.None;
            d.Drag(50, 50, 230, 50);
            Assert.Equal(new Point(20, 20), a.Location);
            Assert.Equal(2, d.Elements.Count);
            d.Click(50, 50);
            Assert.Equal(new AElement[] { a }, d.SelectedElements);
        }

        [Fact]
        public void MoveStaysInsideTheDiagramAndDimsAtOnce()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20);
            int invalidated = 0;
            // The shape must be dimmed and repainted on the press alone, before any mouse
            // movement.
            d.MoveAction.Invalidated += (s, e) => invalidated++;
            d.Down(50, 50);
            Assert.Equal(1, invalidated);
            Assert.Equal(0.5f, a.Opacity);
            // The grab point is 30 pixels inside a, so releasing at (-100, -100) would put a at
            // (-130, -130); the move is clamped to the diagram's origin.
            d.MoveTo(-100, -100);
            d.Up(-100, -100);
            Assert.Equal(Point.Empty, a.Location);
        }

        [Fact]
        public void BorderOfAFixedSizeShapeMovesIt()
        {
            var d = new TestDiagram();
            Shape a = d.AddShape(20, 20);
            a.CanResize = false;
            // x = 82 lies on a's right border, where a drag would normally resize; with resizing
            // off, the 40 pixel drag moves a from x = 20 to x = 60 and its size stays 64.
            d.Drag(82, 50, 122, 50);
            Assert.Equal(new Size(64, 64), a.Size);
            Assert.Equal(new Point(60, 20), a.Location);
        }

        [Fact]
        public void LinkHitAndBoundsCoverItsWholeRoute()
        {
            var d = new TestDiagram();
            d.RouterType = Routers.BASIC;
            // a's right midpoint is (84, 132) and b's left midpoint is (300, 232); the basic
            // router turns halfway between them, at x = (84 + 300) / 2 = 192.
            Shape a = d.AddShape(20, 100), b = d.AddShape(300, 200);
            var link = new TestLink(d) { DestinationStyle = LinkEndpointStyle.SQUARE };
            link.Connect(a, b);
            Point[] p = link.Points; // (84,132) (192,132) (192,232) (300,232)
            // One point on the first horizontal run and one on the last show that hit-testing
            // follows every segment, not only the first.
            Assert.True(link.Contains(new Point(140, 132)));
            Assert.True(link.Contains(new Point(250, 232)));
            // The end marker is stroked with the pen, half of which lies outside its box.
            Point end = p[p.Length - 1];
            // For example, a lines width of 2 gives a reach of 2 + 1 = 3 pixels beyond the last
            // point.
            int reach = (int)(link.LinesWidth + link.LinesWidth / 2);
            Assert.True(link.DrawingRectangle.Contains(new Point(end.X + reach - 1, end.Y + reach - 1)));
            using (Region region = link.GetDrawingRegion())
                Assert.True(region.IsVisible(140, 132) && !region.IsVisible(20, 280));
        }

        [Fact]
        public void BasicRouteBetweenFixedPortsTurnsOnce()
        {
            var d = new TestDiagram();
            d.RouterType = Routers.BASIC;
            Shape a = d.AddShape(20, 20), b = d.AddShape(130, 110);
            var link = new TestLink(d);
            link.Connect(a, b);
            // With a at (20, 20) its right port is (84, 52); with b at (130, 110) its top port is
            // (162, 110).
            link.OriginPointIndex = 3;      // right (84,52)
            link.DestinationPointIndex = 0; // top (162,110)
            // Out of the right side, then down into the top, not along b's top edge.
            Assert.Equal(new[] { new Point(84, 52), new Point(162, 52), new Point(162, 110) }, link.Points);
        }

        [Fact]
        public void LinesMeetVerticalSegmentsAndEveryRectangleEdge()
        {
            // A vertical line has no finite slope, so these checks cover that case in both
            // Contains and IntersectsWith.
            var vertical = new Line(new Point(50, 0), new Point(50, 100));
            Assert.True(vertical.Contains(new Point(50, 40)));
            Assert.True(vertical.IntersectsWith(new Line(new Point(0, 40), new Point(100, 40))));
            // In through the right edge and out through the bottom one.
            Assert.True(new Line(new Point(120, 30), new Point(30, 120)).IntersectsWith(new Rectangle(0, 0, 100, 100)));
        }

        [Fact]
        public void RoundedRoutesKeepEveryCorner()
        {
            // A repeated point ahead of a corner, then a straight run through a middle point.
            Routes.GetRoundedRoute(new[] { new Point(0, 0), new Point(0, 0), new Point(100, 0), new Point(100, 100) }, 10,
                out Point[] points, out var arcs);
            // The repeated point is dropped and the corner at (100, 0), with radius 10, is cut
            // back to (90, 0) and (100, 10), which one arc joins.
            Assert.Equal(new[] { new Point(0, 0), new Point(90, 0), new Point(100, 10), new Point(100, 100) }, points);
            Assert.Single(arcs);
            // (50, 0) lies on a straight run, so no arc is drawn there.
            Routes.GetRoundedRoute(new[] { new Point(0, 0), new Point(50, 0), new Point(100, 0) }, 10, out points, out arcs);
            Assert.Empty(arcs);
        }

        [Fact]
        public void AStarPreviewKeepsRoutingWhileDragging()
        {
            var d = new TestDiagram();
            // Only the optimized router is A*, so the preview route drawn while dragging comes
            // from it.
            d.OptimizedRouterType = Routers.ASTAR;
            Shape a = d.AddShape(20, 20);
            d.Action = ActionType.CONNECT;
            d.Down(50, 50);
            d.MoveTo(200, 200);
            d.MoveTo(210, 260);
            // After two moves the preview must still have a route to draw, so its drawing
            // rectangle must not be empty.
            Assert.NotEqual(Rectangle.Empty, d.ConnectAction.DrawingRectangle);
            d.Up(210, 260);
        }

        [Fact]
        public void AStarPointRoutesStartAfreshAndEndOnTheDestination()
        {
            var astar = new AStar(new TestDiagram());
            List<Point> first = astar.GetRoute(new Point(20, 20), new Point(200, 150));
            // Asking the same question twice must give the same route, so nothing from the first
            // search may carry over into the second.
            Assert.Equal(first, astar.GetRoute(new Point(20, 20), new Point(200, 150)));
            // The destination lies only 5 pixels from the start, yet the route must still end
            // exactly on it.
            Assert.Equal(new Point(25, 25), astar.GetRoute(new Point(20, 20), new Point(25, 25)).Last());
        }

        [Fact]
        public void HoverAtAZoomEntersMovesAndLeavesInDiagramUnits()
        {
            var d = new TestDiagram();
            d.Zoom = 2f;
            Shape a = d.AddShape(20, 20); // pixels 40 to 168
            var seen = new List<string>();
            d.ElementMouseEnter += (s, e) => seen.Add("enter");
            d.ElementMouseMove += (s, e) => seen.Add("move");
            d.ElementMouseLeave += (s, e) => seen.Add("leave");
            // At zoom 2 the mouse positions 100, 150 and 300 map to diagram units 50, 75 and 150;
            // the first two fall inside a (20 to 84) and the last falls outside it, which gives
            // enter, move, leave.
            d.MoveTo(100, 100);
            d.MoveTo(150, 150);
            d.MoveTo(300, 300);
            Assert.Equal(new[] { "enter", "move", "leave" }, seen);
        }

        [Fact]
        public void DropPlacesTheElementInDiagramUnits()
        {
            var d = new TestDiagram();
            d.Zoom = 2f;
            var s = new Shape(d);
            // The drop takes a screen point, which the diagram turns back into the client point
            // (100, 60) and then halves at zoom 2 to get (50, 30).
            Point screen = d.PointToScreen(new Point(100, 60));
            d.Drop(s, screen);
            Assert.Contains(s, d.Elements);
            Assert.Equal(new Point(50, 30), s.Location);
        }

        [Fact]
        public void BuiltInLayersStayWhileTheGridToggles()
        {
            var d = new TestDiagram(new Settings { GridShow = true });
            PaintEventHandler p = (s, e) => { };
            d.AddLayer(p);
            Assert.Equal(4, d.GetLayerIndex(p)); // above the grid and the three built-in layers
            // A grid step of 0 is not kept; reading it back gives 20.
            d.GridStep = 0;
            Assert.Equal(20u, d.GridStep);
            // Rendering with the grid on is done here only so that it happens before the grid is
            // toggled.
            d.Render().Dispose();
            d.ShowGrid = false;
            // Turning the grid off moves the added layer down by one, while the built-in layers
            // remain.
            Assert.Equal(3, d.GetLayerIndex(p));
            // Index 2 holds a built-in layer, which RemoveLayerAt refuses to remove.
            Assert.False(d.RemoveLayerAt(2));
            Assert.True(d.RemoveLayer(p));
            d.AddShape(20, 20);
            // (50, 50) lies inside the shape at (20, 20), and the render must show aqua there.
            using (Bitmap b = d.Render())
                Assert.Equal(Color.Aqua.ToArgb(), b.GetPixel(50, 50).ToArgb());
        }
    }
}
