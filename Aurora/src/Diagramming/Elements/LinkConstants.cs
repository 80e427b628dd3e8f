using System.Linq;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents the direction of a link endpoint.
    /// </summary>
    public enum LinkDirection : int
    {
        /// <summary>
        /// Represents that the endpoint does not have a link direction.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Represents that the link direction is from the "from" state point to the "to" state point.
        /// </summary>
        NORMAL = 1,

        /// <summary>
        /// Represents that the link direction goes both ways between the "from" and the "to" state points.
        /// </summary>
        BOTH = 2
    }

    /// <summary>
    /// Represents the endpoint style of a link endpoint.
    /// </summary>
    public enum LinkEndpointStyle : int
    {
        /// <summary>
        /// Represents that the endpoint does not have any style.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Represents that the endpoint has arrow style.
        /// </summary>
        ARROW = 1,

        /// <summary>
        /// Represents that the endpoint has circle style.
        /// </summary>
        CIRCLE = 2,

        /// <summary>
        /// Represents that the endpoint has square style.
        /// </summary>
        SQUARE = 3
    }

    /// <summary>
    /// Reprsents what is a link endopint type.
    /// </summary>
    public enum LinkEndpointType : int
    {
        /// <summary>
        /// Represents a link origin.
        /// </summary>
        ORIGIN = 0,

        /// <summary>
        /// Represents a link destination.
        /// </summary>
        DESTINATION = 1,

        /// <summary>
        /// Represents a link origin and a link destination.
        /// </summary>
        BOTH = 2,

        // Names used by other callers for the same endpoints.
        Origin = ORIGIN,
        End = DESTINATION
    }


}
