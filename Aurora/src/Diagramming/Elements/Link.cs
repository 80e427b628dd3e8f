/*
 * Draws a connector between two connectable diagram elements and keeps its route current,
 * rebuilding it whenever an endpoint moves or resizes, a point index changes, or the diagram swaps
 * a router. The constructor takes defaults from the diagram settings and subscribes to diagram
 * events. Connect registers the link with both ends, adds it to the diagram and computes the first
 * route. Each change to _points or the arc radius recomputes the rounded segments and arcs through
 * Routes.GetRoundedRoute, and drawing, hit testing, bounds and the redraw region all read those
 * arrays. While a selected endpoint is being dragged, the optimized router is used and the line is
 * drawn straight.
 */
using Aurora.Diagramming;
using Aurora.Diagramming.Events;
using Aurora.Diagramming.Routing;
using Aurora.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Aurora.Diagramming.Elements
{
    public class Link : AElement
    {
        /// <summary>
        /// Route polyline from the active router: the first entry is the origin end and the last is
        /// the destination end. It starts empty, and nothing is drawn until it holds at least two
        /// points.
        /// </summary>
        protected Point[] _points;
        /// <summary>
        /// Read two entries at a time: entries i and i+1 form one straight segment, so a trailing
        /// odd entry is never used.
        /// </summary>
        private Point[] _rounded_points;
        /// <summary>
        /// Each entry holds an arc's bounding rectangle with its start angle and sweep angle, in
        /// the order Graphics.DrawArc takes them.
        /// </summary>
        private List<KeyValuePair<RectangleF, KeyValuePair<float, float>>> _rounded_arcs;
        /// <summary>
        /// Zero turns off rounded drawing in draw, which then strokes _points directly.
        /// </summary>
        private uint _arc_radius;
        private Pen _pen;
        private Brush _selection_brush;
        private LinkEndpointStyle _origin_style;
        private LinkEndpointStyle _destination_style;
        private IConnectable _origin;
        /// <summary>
        /// -1 until set; passed to both routers as the chosen point on the origin element.
        /// </summary>
        private int _origin_point_index;
        private IConnectable _destination;
        private int _destination_point_index;
        private object _origin_tag;
        private object _destination_tag;

        /// <summary>
        /// Used while an endpoint is dragged or unset, so interim routes stay cheap; _router
        /// supplies the route otherwise.
        /// </summary>
        private IRouter _optimized_router;
        private IRouter _router;

        public Link(Diagram diagram)
            : base(diagram)
        {
            _points = new Point[0];

            // The pen must exist before LinesWidth is assigned, because that setter writes
            // _pen.Width.
            Pen = new Pen(_diagram.Settings.LinkColor);
            SelectionBrush = _diagram.Settings.LinkSelectionBrush;
            LinesWidth = _diagram.Settings.LinkLinesWidth;
            // The ArcRadius setter rounds _points, which is why the empty array is assigned above
            // first.
            ArcRadius = _diagram.Settings.LinkArcRadius;
            OriginStyle = _diagram.Settings.LinkOriginStyle;
            DestinationStyle = _diagram.Settings.LinkDestinationStyle;

            _origin = null;
            _origin_point_index = -1;
            _destination = null;
            _destination_point_index = -1;

            _optimized_router = _diagram.OptimizedRouter;
            _router = _diagram.Router;

            // Only a move action present at construction gets this handler; one assigned later is
            // not hooked by this link.
            if (_diagram.MoveAction != null)
            {
                _diagram.MoveAction.Finished += new EventHandler(_move_action_Finished);
            }

            _diagram.OptimizedRouterChanged += new EventHandler(_diagram_OptimizedRouterChanged);
            _diagram.RouterChanged += new EventHandler(_diagram_RouterChanged);
        }

        /// <summary>
        /// Routes between two free points with the optimized router and ignores _origin and
        /// _destination, so neither endpoint is notified.
        /// </summary>
        public void CreateRoute(Point origin, Point destination)
        {
            _points = _optimized_router.GetRoute(origin, destination).ToArray();
            Routes.GetRoundedRoute(_points, _arc_radius, out _rounded_points, out _rounded_arcs);
            onInvalidated();
        }

        public void recreateRoute()
        {
            // With either endpoint unset this does nothing, and the previous points, possibly
            // empty, stay in place.
            if (_origin != null && _destination != null)
            {
                if (shouldOptimize())
                {
                    _points = _optimized_router.GetRoute(_origin, _origin_point_index, _destination, _destination_point_index).ToArray();
                }
                else
                {
                    _points = _router.GetRoute(_origin, _origin_point_index, _destination, _destination_point_index).ToArray();
                }
                Routes.GetRoundedRoute(_points, _arc_radius, out _rounded_points, out _rounded_arcs);
                onInvalidated();
            }
        }

        /// <summary>
        /// Short-circuit order matters: the destination's ChoosePortToConnect runs only if the
        /// origin accepted first. A rejection leaves all link state unchanged and returns false.
        /// </summary>
        public bool Connect(IConnectable origin, IConnectable destination)
        {
            if (origin != null && destination != null &&
                origin.CanConnect && destination.CanConnect &&
                origin != null &&
                destination != null &&
                origin.ChoosePortToConnect(this, destination, LinkEndpointType.ORIGIN) &&
                destination.ChoosePortToConnect(this, origin, LinkEndpointType.DESTINATION))
            {
                _origin = origin;
                _destination = destination;

                // Move and resize subscriptions keep the route following the endpoints; each calls
                // recreateRoute.
                if (_origin is IMovable)
                {
                    ((IMovable)_origin).Moved += new ElementMovedHandler(_element_Moved);
                }
                if (_destination is IMovable)
                {
                    ((IMovable)_destination).Moved += new ElementMovedHandler(_element_Moved);
                }
                if (_origin is IResizable)
                {
                    ((IResizable)_origin).Resized += new ElementResizedHandler(_element_Resized);
                }
                if (_destination is IResizable)
                {
                    ((IResizable)_destination).Resized += new ElementResizedHandler(_element_Resized);
                }

                _origin.Connect(this, LinkEndpointType.ORIGIN);
                _destination.Connect(this, LinkEndpointType.DESTINATION);

                // The link joins the diagram before routing, so it stays registered even when the
                // route comes back empty and this returns false.
                _diagram.AddElement(this);
                recreateRoute();

                return _points.Length > 0;
            }

            return false;
        }

        /// <summary>
        /// Assigning directly neither subscribes to the element's events, notifies the element nor
        /// reroutes; Connect does all three.
        /// </summary>
        public IConnectable Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        /// <summary>
        /// Setting the index reroutes at once, which does nothing while either endpoint is unset.
        /// </summary>
        public int OriginPointIndex
        {
            get { return _origin_point_index; }
            set
            {
                _origin_point_index = value;
                recreateRoute();
            }
        }

        public LinkEndpointStyle OriginStyle
        {
            get { return _origin_style; }
            set
            {
                _origin_style = value;
                onInvalidated();
            }
        }

        public object OriginTag
        {
            get { return _origin_tag; }
            set { _origin_tag = value; }
        }

        public IConnectable Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        public int DestinationPointIndex
        {
            get { return _destination_point_index; }
            set
            {
                _destination_point_index = value;
                recreateRoute();
            }
        }

        public LinkEndpointStyle DestinationStyle
        {
            get { return _destination_style; }
            set
            {
                _destination_style = value;
                onInvalidated();
            }
        }

        public object DestinationTag
        {
            get { return _destination_tag; }
            set { _destination_tag = value; }
        }

        /// <summary>
        /// Only the pen changes: there is no reroute or invalidation, though marker sizes, arrows
        /// and hit rectangles are all derived from the pen width.
        /// </summary>
        public float LinesWidth
        {
            get { return _pen.Width; }
            set { _pen.Width = value; }
        }

        public uint ArcRadius
        {
            get { return _arc_radius; }
            set
            {
                _arc_radius = value;
                Routes.GetRoundedRoute(_points, _arc_radius, out _rounded_points, out _rounded_arcs);
                onInvalidated();
            }
        }

        /// <summary>
        /// The getter reads _pen without a check; the setter builds a new pen when none exists yet.
        /// </summary>
        public Color Color
        {
            get { return _pen.Color; }
            set
            {
                if (_pen != null)
                {
                    _pen.Color = value;
                }
                else
                {
                    _pen = new Pen(value);
                }
            }
        }

        /// <summary>
        /// Replacing the pen also replaces the line width and colour, since both are read from it.
        /// </summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        public Brush SelectionBrush
        {
            get { return _selection_brush; }
            set { _selection_brush = value; }
        }

        /// <summary>
        /// Detaches the link from both endpoints before the base removal runs.
        /// </summary>
        protected override void onRemoved()
        {
            _origin.Disconnect(this);
            _destination.Disconnect(this);

            base.onRemoved();
        }

        /// <summary>
        /// Tests only the padded segment and marker rectangles, so a point inside the overall
        /// bounds but between segments is a miss.
        /// </summary>
        public override bool Contains(Point point)
        {
            foreach(Rectangle rect in getDrawingRectangles())
            {
                if(rect.Contains(point))
                {
                   return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as any padded piece overlaps the rectangle; lasso selection does not need
        /// the whole link inside.
        /// </summary>
        public override bool Intersected(Rectangle rectangle)
        {
            foreach (Rectangle rect in getDrawingRectangles())
            {
                if (rectangle.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts from the first route point and widens over every padded piece. For example,
        /// points (0,0) and (10,0) with pen width 2, no markers and unchanged rounded points give
        /// half_width 1, one piece (-1,-1,12,2), and a result of (-1,-1,12,2).
        /// </summary>
        public override Rectangle DrawingRectangle
        {
            get
            {
                if (_points == null || _points.Length <= 1) return Rectangle.Empty;

                int xMin = _points[0].X;
                int yMin = _points[0].Y;
                int xMax = _points[0].X;
                int yMax = _points[0].Y;
                foreach (Rectangle rect in getDrawingRectangles())
                {
                    if (rect.Left < xMin) xMin = rect.Left;
                    if (rect.Top < yMin) yMin = rect.Top;
                    if (rect.Right > xMax) xMax = rect.Right;
                    if (rect.Bottom > yMax) yMax = rect.Bottom;
                }
                return new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
            }
        }

        protected override void draw(Graphics g)
        {
            // At least two points are needed: an arrow's direction comes from the neighbouring
            // point.
            if (_points.Length > 1)
            {
                switch (_origin_style)
                {
                    case LinkEndpointStyle.SQUARE: RectangleF origin = (RectangleF)getRectangle(_points[0]); g.DrawRectangle(_pen, origin.X, origin.Y, origin.Width, origin.Height); break;
                    case LinkEndpointStyle.CIRCLE: RectangleF c_origin = (RectangleF)getRectangle(_points[0]); g.DrawEllipse(_pen, c_origin.X, c_origin.Y, c_origin.Width, c_origin.Height); break;
                    // Points the origin arrow from the second route point toward the first.
                    case LinkEndpointStyle.ARROW: g.FillPolygon(new SolidBrush(_pen.Color), getArrow(_points[0], Directions.GetDirection(_points[1], _points[0]))); break;
                }

                // Straight polyline when rounding is off or the optimized route is in use; this
                // also covers an unset endpoint.
                if (_arc_radius == 0 || shouldOptimize())
                {
                    g.DrawLines(_pen, _points);
                }
                else
                {
                    // Steps by two because _rounded_points holds pairs of segment endpoints and
                    // the gaps between pairs are filled by the arcs below.
                    for (int i = 0; i < _rounded_points.Length - 1; i += 2)
                    {
                        g.DrawLine(_pen, _rounded_points[i], _rounded_points[i + 1]);
                        // A selected link shows a dot of radius BorderWidth at the middle of each
                        // straight segment.
                        if (Selected && i < _rounded_points.Length - 1)
                        {
                            g.FillEllipse(_selection_brush,
                               (_rounded_points[i].X + _rounded_points[i + 1].X) / 2 - BorderWidth,
                               (_rounded_points[i].Y + _rounded_points[i + 1].Y) / 2 - BorderWidth,
                                2 * BorderWidth,
                                2 * BorderWidth);
                        }
                    }

                    foreach (var arc in _rounded_arcs)
                    {
                        g.DrawArc(_pen, arc.Key, arc.Value.Key, arc.Value.Value);
                    }
                }

                switch (_destination_style)
                {
                    case LinkEndpointStyle.SQUARE: RectangleF destination = (RectangleF)getRectangle(_points[_points.Length - 1]); g.DrawRectangle(_pen, destination.X, destination.Y, destination.Width, destination.Height); break;
                    case LinkEndpointStyle.CIRCLE: RectangleF c_destination = (RectangleF)getRectangle(_points[_points.Length - 1]); g.DrawEllipse(_pen, c_destination.X, c_destination.Y, c_destination.Width, c_destination.Height); break;
                    // Points the destination arrow along the last segment, from the second-to-last
                    // point to the last.
                    case LinkEndpointStyle.ARROW: g.FillPolygon(new SolidBrush(_pen.Color), getArrow(_points[_points.Length - 1], Directions.GetDirection(_points[_points.Length - 2], _points[_points.Length - 1]))); break;
                }
            }
        }

        /// <summary>
        /// Unions the same padded pieces used for hit testing, giving a redraw area that skips
        /// empty space between segments.
        /// </summary>
        public Region GetDrawingRegion()
        {
            Region drawing = new Region(Rectangle.Empty);

            foreach (Rectangle rect in getDrawingRectangles())
            {
                drawing.Union(rect);
            }

            return drawing;
        }

        private List<Rectangle> getDrawingRectangles()
        {
            List<Rectangle> result = new List<Rectangle>();

            // Rounded up so odd or fractional widths still cover the stroke, e.g. width 3 gives
            // 1.5, which becomes 2.
            int half_width = (int)Math.Ceiling(_pen.Width / 2.0f);

            if (_points.Length > 1)
            {
                switch (_origin_style)
                {
                    case LinkEndpointStyle.CIRCLE:
                    case LinkEndpointStyle.SQUARE:
                        {
                            // Grows the marker box by half the pen on every side so its outline
                            // stroke is included.
                            Rectangle origin = getRectangle(_points[0]);
                            origin.Location -= new Size(half_width, half_width);
                            origin.Size += new Size(2 * half_width, 2 * half_width);
                            result.Add(origin);
                            break;
                        }
                    case LinkEndpointStyle.ARROW:
                        {
                            // Square of side 12*half_width centred on the tip. The arrow reaches 3
                            // pen widths back and 2 sideways, and 6*half_width is at least 3 pen
                            // widths, so the box covers it. For example, pen width 2 gives a 12 by
                            // 12 box.
                            result.Add(new Rectangle(_points[0].X - half_width * 6, _points[0].Y - half_width * 6, half_width * 12, half_width * 12));
                            break;
                        }
                }

                // A single segment is normalised so its width and height are never negative,
                // whichever end lies left or above.
                if (_rounded_points.Length == 2)
                {
                    int x;
                    int width;

                    if (_rounded_points[0].X < _rounded_points[1].X)
                    {
                        x = _rounded_points[0].X;
                        width = _rounded_points[1].X - _rounded_points[0].X;
                    }
                    else
                    {
                        x = _rounded_points[1].X;
                        width = _rounded_points[0].X - _rounded_points[1].X;
                    }

                    int y;
                    int height;

                    if (_rounded_points[0].Y < _rounded_points[1].Y)
                    {
                        y = _rounded_points[0].Y;
                        height = _rounded_points[1].Y - _rounded_points[0].Y;
                    }
                    else
                    {
                        y = _rounded_points[1].Y;
                        height = _rounded_points[0].Y - _rounded_points[1].Y;
                    }

                    result.Add(new Rectangle(
                        x: x - half_width,
                        y: y - half_width,
                        width: width + half_width * 2,
                        height: height + half_width * 2));
                }
                else
                {
                    // One padded box per pair; an empty _rounded_points array adds no line pieces,
                    // only the markers.
                    for (int i = 0; i < _rounded_points.Length - 1; i += 2)
                    {
                        int minX = Math.Min(_rounded_points[i].X, _rounded_points[i + 1].X);
                        int maxX = Math.Max(_rounded_points[i].X, _rounded_points[i + 1].X);
                        int minY = Math.Min(_rounded_points[i].Y, _rounded_points[i + 1].Y);
                        int maxY = Math.Max(_rounded_points[i].Y, _rounded_points[i + 1].Y);

                        result.Add(new Rectangle(
                                x: minX - half_width,
                                y: minY - half_width,
                                width: maxX - minX + 2 * half_width,
                                height: maxY - minY + 2 * half_width));
                    }
                }

                switch (_destination_style)
                {
                    case LinkEndpointStyle.CIRCLE:
                    case LinkEndpointStyle.SQUARE:
                        {
                            Rectangle destination = getRectangle(_points[_points.Length - 1]);
                            destination.Location -= new Size(half_width, half_width);
                            destination.Size += new Size(2 * half_width, 2 * half_width);
                            result.Add(destination);
                            break;
                        }
                    case LinkEndpointStyle.ARROW:
                        {
                            result.Add(new Rectangle(_points[_points.Length - 1].X - half_width * 6, _points[_points.Length - 1].Y - half_width * 6, half_width * 12, half_width * 12));
                            break;
                        }
                }
            }

            return result;
        }

        private Boolean shouldOptimize()
        {
            // && binds tighter than ||, so an unset endpoint alone selects the optimized router.
            // Otherwise it takes a move action that is performing and a selected endpoint.
            return _origin == null || _destination == null || _diagram.MoveAction != null && _diagram.MoveAction.IsPerforming && (_diagram.SelectedElements.Contains((AElement)_origin) || _diagram.SelectedElements.Contains((AElement)_destination));
        }

        private void _element_Moved(object sender, ElementMovedArgs e)
        {
            recreateRoute();
        }

        private void _element_Resized(object sender, ElementResizedArgs e)
        {
            recreateRoute();
        }

        /// <summary>
        /// After a drag ends, a link touching a selected element is rerouted, replacing its interim
        /// route once the move is no longer performing.
        /// </summary>
        private void _move_action_Finished(object sender, EventArgs e)
        {
            if ((_origin is AElement && _diagram.SelectedElements.Contains((AElement)_origin)) || (_destination is AElement && _diagram.SelectedElements.Contains((AElement)_destination)))
            {
                recreateRoute();
            }
        }

        private void _diagram_OptimizedRouterChanged(object sender, EventArgs e)
        {
            _optimized_router = _diagram.OptimizedRouter;

            // The optimized router matters only while it is in use; otherwise the route stays as
            // it is.
            if (shouldOptimize())
            {
                // The old bounds are taken before clearing so that area is repainted. If an
                // endpoint is unset, recreateRoute does nothing and the link is left with no
                // points.
                Rectangle previous = DrawingRectangle;
                _points = new Point[0];
                onInvalidated(previous);
                recreateRoute();
            }
        }

        private void _diagram_RouterChanged(object sender, EventArgs e)
        {
            _router = _diagram.Router;

            // Mirrors the optimized-router handler: only a link currently using the full router is
            // rerouted.
            if (!shouldOptimize())
            {
                Rectangle previous = DrawingRectangle;
                _points = new Point[0];
                onInvalidated(previous);
                recreateRoute();
            }
        }

        /// <summary>
        /// Builds the endpoint marker box, about twice the pen width on each side. For example,
        /// centre (10,10) with width 2 gives (8,8,4,4); width 1.5 gives an offset of 2 but a side
        /// of 3, so the box is not exactly centred.
        /// </summary>
        private Rectangle getRectangle(Point centre)
        {
            int half_width = (int)Math.Ceiling(_pen.Width);
            int width = (int)Math.Ceiling(_pen.Width * 2);

            return new Rectangle(
                centre.X - half_width,
                centre.Y - half_width,
                width,
                width);
        }

        /// <summary>
        /// Builds a five-point polygon: a flat tip one pen width across, two barbs 3 widths back
        /// and 2 widths to the sides, and a notch 2 widths behind the tip. For NORTH with the head
        /// at (0,0) and width 2, the points are (1,0), (-1,0), (-4,6), (0,4), (4,6). Any other
        /// direction value gives an empty array.
        /// </summary>
        private PointF[] getArrow(PointF head, Direction direction)
        {
            List<PointF> points = new List<PointF>();

            switch (direction)
            {
                case Direction.NORTH:
                    points.Add(new PointF(head.X + _pen.Width / 2.0f, head.Y));
                    points.Add(new PointF(head.X - _pen.Width / 2.0f, head.Y));
                    points.Add(new PointF(head.X - _pen.Width * 2.0f, head.Y + _pen.Width * 3));
                    points.Add(new PointF(head.X, head.Y + _pen.Width * 2));
                    points.Add(new PointF(head.X + _pen.Width * 2.0f, head.Y + _pen.Width * 3));

                    break;

                case Direction.EAST:
                    points.Add(new PointF(head.X, head.Y + _pen.Width / 2.0f));
                    points.Add(new PointF(head.X, head.Y - _pen.Width / 2.0f));
                    points.Add(new PointF(head.X - _pen.Width * 3, head.Y - _pen.Width * 2));
                    points.Add(new PointF(head.X - _pen.Width * 2, head.Y));
                    points.Add(new PointF(head.X - _pen.Width * 3, head.Y + _pen.Width * 2));

                    break;

                case Direction.SOUTH:
                    points.Add(new PointF(head.X + _pen.Width / 2.0f, head.Y));
                    points.Add(new PointF(head.X - _pen.Width / 2.0f, head.Y));
                    points.Add(new PointF(head.X - _pen.Width * 2, head.Y - _pen.Width * 3));
                    points.Add(new PointF(head.X, head.Y - _pen.Width * 2));
                    points.Add(new PointF(head.X + _pen.Width * 2, head.Y - _pen.Width * 3));

                    break;

                case Direction.WEST:
                    points.Add(new PointF(head.X, head.Y + _pen.Width / 2.0f));
                    points.Add(new PointF(head.X, head.Y - _pen.Width / 2.0f));
                    points.Add(new PointF(head.X + _pen.Width * 3, head.Y - _pen.Width * 2));
                    points.Add(new PointF(head.X + _pen.Width * 2, head.Y));
                    points.Add(new PointF(head.X + _pen.Width * 3, head.Y + _pen.Width * 2));

                    break;
            }

            return points.ToArray();
        }
    }
}
