/*
 * Builds orthogonal polyline routes, either between two raw points or between two connectable
 * elements. Each route starts at the origin and ends at the destination; when the two ends differ
 * in both X and Y, it adds one corner (an L shape) or, for elements whose end directions are
 * similar, two corners on a shared midline (a Z shape).
 */
#region Imports

using System.Collections.Generic;

using System.Drawing;

using Aurora.Diagramming.Elements;
using Aurora.Utils;

#endregion

namespace Aurora.Diagramming.Routing {
    /// <summary>
    /// Route links like that:
    /// O is origin
    /// D is destination
    /// 
    /// OOOO------------
    ///     |  |******D|
    ///    *|**|********|
    ///     |**|**|******|
    ///     |**|*|OOOO
    ///     |**|*|
    ///     |  |*|
    ///      --D|
    ///   
    /// </summary>
    public class Basic : IRouter {

        /// <summary>
        /// If the ends share an X or a Y, the route is just the two points. Otherwise one corner is
        /// added; for example, (0,0) to (10,3) classified EAST gives (0,0), (10,0), (10,3).
        /// </summary>
        public List<Point> GetRoute(Point origin, Point destination) {
            var result = new List<Point>();
            result.Add(origin);
            if (origin.X != destination.X && origin.Y != destination.Y) {
                Direction dest_dir = Directions.GetDirection(origin, destination);
                switch (dest_dir) {
                    case Direction.WEST:
                    case Direction.EAST:
                        result.Add(new Point(destination.X, origin.Y));
                        break;
                    case Direction.SOUTH:
                    case Direction.NORTH:
                        result.Add(new Point(origin.X, destination.Y));
                        break;
                }
            }
            result.Add(destination);
            return result;
        }

        /// <summary>
        /// A negative index lets the element choose the border point that faces the other element's
        /// centre. A non-negative index picks an entry from GetAllConnectablePoints and derives the
        /// direction from that point.
        /// </summary>
        public List<Point> GetRoute(IConnectable origin, int origin_point_index, IConnectable destination, int destination_point_index) {
            Direction orig_dir, dest_dir;
            Point orig_point;
            if (origin_point_index >= 0) {
                orig_point = origin.GetAllConnectablePoints()[origin_point_index];
                orig_dir = Directions.GetDirection(orig_point, destination.Centre);
            } else
                orig_point = origin.GetConnectablePoint(destination.Centre, out orig_dir);
            Point dest_point;
            if (destination_point_index >= 0) {
                dest_point = destination.GetAllConnectablePoints()[destination_point_index];
                dest_dir = Directions.GetDirection(orig_point, dest_point);
            } else
                dest_point = destination.GetConnectablePoint(origin.Centre, out dest_dir);
            var result = new List<Point>();
            result.Add(orig_point);
            if (orig_point.X != dest_point.X && orig_point.Y != dest_point.Y) {
                // Similar directions yield a Z route through the midline. For example, origin
                // (0,0) EAST to destination (10,6) adds (5,0) and (5,6). Integer division
                // truncates odd sums.
                if (Directions.AreSimilar(orig_dir, dest_dir)) {
                    switch (orig_dir) {
                        case Direction.WEST:
                        case Direction.EAST:
                            result.Add(new Point((orig_point.X + dest_point.X) / 2, orig_point.Y));
                            result.Add(new Point((orig_point.X + dest_point.X) / 2, dest_point.Y));
                            break;
                        case Direction.SOUTH:
                        case Direction.NORTH:
                            result.Add(new Point(orig_point.X, (orig_point.Y + dest_point.Y) / 2));
                            result.Add(new Point(dest_point.X, (orig_point.Y + dest_point.Y) / 2));
                            break;
                    }
                } else
                    switch (Directions.GetDirection(result[0], dest_point)) {
                        case Direction.WEST:
                        case Direction.EAST:
                            result.Add(new Point(dest_point.X, orig_point.Y));
                            break;
                        case Direction.SOUTH:
                        case Direction.NORTH:
                            result.Add(new Point(orig_point.X, dest_point.Y));
                            break;
                    }
            }
            result.Add(dest_point);
            return result;
        }

        /// <summary>
        /// Always true, since every input produces a route.
        /// </summary>
        public bool EnsureFindPath {
            get { return true; }
        }

    }
 }
