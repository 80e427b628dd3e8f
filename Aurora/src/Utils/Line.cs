using System;
using System.Linq;
using System.Drawing;

namespace Aurora.Utils
{
    /// <summary>
    /// Represents a line determined by two Points.
    /// </summary>
    public class Line
    {
        /// <summary>
        /// Internal origin coordinates.
        /// </summary>
        private Point _origin;

        /// <summary>
        /// Internal destination coordinates.
        /// </summary>
        private Point _destination;

        /// <summary>
        /// Indicates the slope of the line formula.
        /// </summary>
        private Double _m;

        /// <summary>
        /// Indicates the Y intercept of the line formula.
        /// </summary>
        private Double _b;

        /// <summary>
        /// Internal variable to check wheter the line is vertical or not.
        /// </summary>
        private bool _is_vertical;

        /// <summary>
        /// Instantiate a new Line based on two points.
        /// </summary>
        /// <param name="origin">The line origin.</param>
        /// <param name="destination">The line destination (end).</param>
        public Line(Point origin, Point destination)
        {
            _origin = origin;
            _destination = destination;

            // The slope, intercept and vertical flag are cached here, so every change to an
            // endpoint must recompute them through getFormula.
            getFormula(_origin, _destination, out _is_vertical, out _m, out _b);
        }

        /// <summary>
        /// Gets or sets the line origin.
        /// </summary>
        public Point Origin
        {
            get { return _origin; }
            set
            {
                _origin = value;

                getFormula(_origin, _destination, out _is_vertical, out _m, out _b);
            }
        }

        /// <summary>
        /// Gets or sets the line destination (end).
        /// </summary>
        public Point Destination
        {
            get { return _destination; }
            set
            {
                _destination = value;

                getFormula(_origin, _destination, out _is_vertical, out _m, out _b);
            }
        }

        /// <summary>
        /// Gets the line length, based on its origin and destination.
        /// </summary>
        public double Length
        {
            get 
            { 
                return Distances.EuclidianDistance(_origin, _destination); 
            }
        }

        /// <summary>
        /// Gets the line formula slope (M).
        /// </summary>
        public double M
        {
            get
            {
                return _m;
            }
        }

        /// <summary>
        /// Gets the line formula Y intercept (B).
        /// </summary>
        public double B
        {
            get
            {
                return _b;
            }
        }

        /// <summary>
        /// Gets whether the instantiated line is vertical.
        /// </summary>
        public bool IsVertical
        {
            get
            {
                return _is_vertical;
            }
        }

        /// <summary>
        /// Gets whether the instantiated linea is horizontal
        /// </summary>
        public bool IsHorizontal
        {
            get
            {
                // A vertical line stores -1 as its slope, so it never reports itself as
                // horizontal.
                return _m == 0;
            }
        }

        /// <summary>
        /// Checks white ther the instantiate line contains the informed point.
        /// </summary>
        /// <param name="point">The point to check.</param>
        /// <returns>
        /// True if it correctly contains the informed point, false otherwise.
        /// </returns>
        public bool Contains(Point point)
        {
            // This is an exact floating-point comparison against y = m*x + b, followed by a
            // bounding-box check on both endpoints. For a vertical line the X coordinate is
            // compared instead of the equation.
            return (_is_vertical ? point.X == _origin.X : point.Y == _m * point.X + _b) &&
                    point.X >= Math.Min(_origin.X, _destination.X) &&
                    point.X <= Math.Max(_origin.X, _destination.X) &&
                    point.Y >= Math.Min(_origin.Y, _destination.Y) &&
                    point.Y <= Math.Max(_origin.Y, _destination.Y);
        }

        /// <summary>
        /// If the current instantiated line intersect with the <paramref name="line"/> variable,
        /// the intersection point is added in the <paramref name="intersection"/> variable.
        /// </summary>
        /// <param name="line">The line to check the intersection with.</param>
        /// <param name="intersection">
        /// If intersection occurs, the intersection point is created here.
        /// </param>
        /// <returns>
        /// True if the current instantiated line, intersects with the <paramref name="line"/> variable, false otherwise.
        /// </returns>
        public bool TryGetIntersection(Line line, out PointF intersection)
        {
            // Lines with equal slopes, parallel or collinear, are never reported as intersecting
            // here. Overlap is left to Contains in IntersectsWith.
            if (_is_vertical != line._is_vertical)
            {
                Line v = _is_vertical ? this : line;
                Line o = _is_vertical ? line : this;
                float vx = v._origin.X;
                float vy = (float) (o._m * vx + o._b);

                if (vx > Math.Min(o._origin.X, o._destination.X) && vx < Math.Max(o._origin.X, o._destination.X) &&
                    vy > Math.Min(v._origin.Y, v._destination.Y) && vy < Math.Max(v._origin.Y, v._destination.Y))
                {
                    intersection = new PointF(vx, vy);

                    return true;
                }
            }
            else if (_m != line._m)
            {
                // The intersection X is where both line equations give the same Y. Example: y = x
                // and y = -x + 4 meet at x = (0 - 4) / (-1 - 1) = 2.
                float x = (float) ((_b - line._b) / (line._m - _m));

                // The bounds are strict, so a crossing exactly at a segment's X extent is
                // rejected. Only X is tested against the segments, not Y.
                if (x > Math.Min(_origin.X, _destination.X) && x < Math.Max(_origin.X, _destination.X) &&
                    x > Math.Min(line._origin.X, line._destination.X) && x < Math.Max(line._origin.X, line._destination.X))
                {
                    intersection = new PointF(x, (float) (_m * x + _b));

                    return true;
                }
            }

            // On failure the out value is NaN, never a real point, so callers must check the
            // return value.
            intersection = new PointF(float.NaN, float.NaN);

            return false;
        }

        /// <summary>
        /// Checks whether the current instantiated line intersects with the <paramref name="line"/> variable or
        /// contains one of the <paramref name="line"/> variable ends.
        /// 
        /// Distincly from <see cref="TryGetIntersection"/>, it considers line contains as intersection.
        /// </summary>
        /// <param name="line">The line to check the intersection with.</param>
        /// <returns>
        /// True if the current instantiated line, intersects with the <paramref name="line"/> variable or the current instantieated line
        /// contains the <paramref name="line"/> variable ends, false otherwise.
        /// </returns>
        public bool IntersectsWith(Line line)
        {
            PointF intersection;

            return TryGetIntersection(line, out intersection) || Contains(line.Origin) || Contains(line.Destination);
        }

        /// <summary>
        /// Checks whether the line intersects with the <paramref name="rectangle"/> variable.
        /// </summary>
        /// <param name="rectangle">The rectangle the check for intersection.</param>
        /// <returns>
        /// True if the current instantiated line intersects with the <paramref name="rectangle"/> variable, false otherwise.
        /// </returns>
        public bool IntersectsWith(Rectangle rectangle)
        {
            // A segment with either endpoint inside the rectangle counts as intersecting.
            // Otherwise all four edges are tested for crossings.
            return  rectangle.Contains(_origin) ||
                    rectangle.Contains(_destination) ||
                    IntersectsWith(new Line(rectangle.Location, new Point(rectangle.Right, rectangle.Top))) ||
                    IntersectsWith(new Line(rectangle.Location, new Point(rectangle.Left, rectangle.Bottom))) ||
                    IntersectsWith(new Line(new Point(rectangle.Right, rectangle.Top), new Point(rectangle.Right, rectangle.Bottom))) ||
                    IntersectsWith(new Line(new Point(rectangle.Left, rectangle.Bottom), new Point(rectangle.Right, rectangle.Bottom)));
        }

        /// <summary>
        /// Check for intersection with the rectangle, but do not check for the rectangle borders.
        /// </summary>
        /// <param name="rectangle">The rectangle the check for intersection.</param>
        /// <returns>
        /// True if the current instantiated line intersects with the <paramref name="rectangle"/> variable, false otherwise.
        /// </returns>
        public bool IntersectsNoBorderWith(Rectangle rectangle)
        {
            // Same as IntersectsWith(Rectangle) without the endpoint containment tests, so a
            // segment lying fully inside returns false unless it touches the top or left edge.
            return  IntersectsWith(new Line(rectangle.Location, new Point(rectangle.Right, rectangle.Top))) ||
                    IntersectsWith(new Line(rectangle.Location, new Point(rectangle.Left, rectangle.Bottom)));
        }

        /// <summary>
        /// Gets the line formula (for the current instantiated line) with the informed origin and destination points.
        /// </summary>
        /// <param name="origin">The line origin.</param>
        /// <param name="destination">The line destination (end).</param>
        /// <param name="_is_vertical">Internal field to check wheter the line is vertical or not.</param>
        /// <param name="m">Indicates the slope of the line formula.</param>
        /// <param name="b">Indicates the Y intercept of the line formula.</param>
        private static void getFormula(Point origin, Point destination, out bool _is_vertical, out double m, out double b)
        {
            // Equal X coordinates would divide by zero when computing the slope, so vertical lines
            // take the fixed -1 values instead.
            _is_vertical = destination.X == origin.X;

            if (_is_vertical)
            {
                m = -1;
                b = -1;
            }
            else
            {
                m = ((double)(destination.Y - origin.Y)) / (destination.X - origin.X);
                // Example: (0,1) to (2,5) gives m = 4 / 2 = 2 and b = 1 - 0 = 1.
                b = origin.Y - m * origin.X;
            }
        }
    }
}
