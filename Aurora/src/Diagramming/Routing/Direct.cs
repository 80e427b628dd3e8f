/*
 * Routes a link as one straight segment, resolving element ends to connectable points before
 * building the two-point route.
 */
using System.Collections.Generic;

using System.Drawing;
using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Routing {
    /// <summary>
    /// A direct router draw a straight line between the origin and the destination.
    /// </summary>
    public class Direct : IRouter {
        public List<Point> GetRoute(Point origin, Point destination) {
            return new List<Point>(new Point[] {origin, destination});
        }

        public List<Point> GetRoute(IConnectable origin, int origin_point_index, IConnectable destination, int destination_point_index) {
            // A negative index picks the connectable point facing the other element's centre;
            // otherwise the indexed point is used.
            return GetRoute(origin_point_index < 0 ? origin.GetConnectablePoint(destination.Centre) : origin.GetAllConnectablePoints()[origin_point_index], destination_point_index < 0 ? destination.GetConnectablePoint(origin.Centre) : destination.GetAllConnectablePoints()[destination_point_index]);
        }

        /// <summary>
        /// Always true, so AStar accepts this router as its alternate.
        /// </summary>
        public bool EnsureFindPath { get { return true; } }
    }
}
