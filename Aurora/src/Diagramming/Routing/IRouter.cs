using System.Collections.Generic;
using System.Drawing;
using Aurora.Diagramming.Elements;
using Aurora.Utils;

namespace Aurora.Diagramming.Routing
{
    /// <summary>
    /// Interface describing a Router object.
    /// </summary>
    public interface IRouter
    {
        /// <summary>
        /// Gets a route between two points.
        /// </summary>
        /// <param name="origin">The initial point.</param>
        /// <param name="destination">The end point.</param>
        /// <returns>The route.</returns>
        List<Point> GetRoute(Point origin, Point destination);

        /// <summary>
        /// Gets a route between two IConnectable objcets and two polint indexes in each IConnectable object.
        /// </summary>
        /// <param name="origin">Point start.</param>
        /// <param name="origin_point_index">The index of the origin connectable point.</param>
        /// <param name="destination">Point end.</param>
        /// <param name="destination_point_index">The index of the destination connectable point.</param>
        /// <returns>The route.</returns>
        List<Point> GetRoute(IConnectable origin, int origin_point_index, IConnectable destination, int destination_point_index);

        /// <summary>
        /// Informs whether the router ensure that the path breathes a path between different points.
        /// </summary>
        bool EnsureFindPath { get; }
    }
}
