using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Aurora.Utils;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents a Diagram element that can be connect to another one.
    /// </summary>
    public interface IConnectable : IElement
    {
        /// <summary>
        /// Gets whether an element is able to connect ot other elements or not.
        /// </summary>
        bool CanConnect { get; set; }

        /// <summary>
        /// Gets whether the element can automatically connect to any point, or only to its default connectable points.
        /// In default, all IConnectable objects allows automativally connectable points, however it can be disabled in their instances.
        /// </summary>
        bool AutomaticConnectablePoint { get; }

        /// <summary>
        /// Gets the IConnectable center.
        /// </summary>
        Point Centre { get; }

        /// <summary>
        /// Choose which is the closest port to connect a link from an element.
        /// </summary>
        /// <param name="link">
        /// The link to connect to the element.
        /// </param>
        /// <param name="endpoint">
        /// The endpoint on <paramref name="link"/> to connect to.
        /// </param>
        /// <param name="this_endpoint_type">
        /// The direction of the endpoint that will connect to the element.
        /// </param>
        /// <returns>
        /// True if ok, false otherwise.
        /// </returns>
        bool ChoosePortToConnect(Link link, IConnectable endpoint, LinkEndpointType this_endpoint_type);

        /// <summary>
        /// Handle an element connection.
        /// </summary>
        /// <param name="link">
        /// The link that is connecting to the current element.
        /// </param>
        /// <param name="this_endpoint_type">
        /// The endpoint type of the link that is colliding the element.
        /// </param>
        void Connect(Link link, LinkEndpointType this_endpoint_type);

        /// <summary>
        /// Handle an element disconnection.
        /// </summary>
        /// <param name="link">
        /// The link that was connecting to the current element.
        /// </param>
        void Disconnect(Link link);

        /// <summary>
        /// Gets a conenctable point of the element. If there is no conenctable points then it will be chosen the closest point
        /// that relies in the shape edge.
        /// </summary>
        /// <param name="destination">
        /// Any destination in the diagram.
        /// </param>
        /// <param name="direction">
        /// The direction of the selected connectable point.
        /// </param>
        /// <returns>
        /// The connectable point, or the closest point to the shape.
        /// </returns>
        Point GetConnectablePoint(Point destination, out Direction direction);

        /// <summary>
        /// Gets a conenctable point of the element. If there is no conenctable points then it will be chosen the closest point
        /// that relies in the shape edge.
        /// </summary>
        /// <param name="destination">
        /// Any destination in the diagram.
        /// </param>
        /// <returns>
        /// The connectable point, or the closest point to the shape.
        /// </returns>
        Point GetConnectablePoint(Point destination);

        /// <summary>
        /// Gets all connectable points from the element.
        /// </summary>
        /// <returns>
        /// The list of all connectable points created in the object.
        /// </returns>
        List<Point> GetAllConnectablePoints();

        /// <summary>
        /// Event fired when there is a connection.
        /// </summary>
        event Events.ElementsConnectionEventHandler Connected;

        /// <summary>
        /// Event fired when there is a disconnection.
        /// </summary>
        event Events.ElementsConnectionEventHandler Disconnected;
    }
}
