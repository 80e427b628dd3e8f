using System.Linq;
using System.ComponentModel;

namespace Aurora.Diagramming.Routing
{
    /// <summary>
    /// The different router names available in Diagramming.
    /// </summary>
    public enum Routers : int
    {
        /// <summary>
        /// Represents the DirectRouter (Horizontal/Vertical routes from the origin).
        /// </summary>
        [Description("Direct")]
        DIRECT = 0,

        /// <summary>
        /// Represents the BasicRouter (Directed in origin, then routing between the first point).
        /// </summary>
        [Description("Basic")]
        BASIC = 1,

        /// <summary>
        /// Represents the A* Manhattan algorithm.
        /// </summary>
        [Description("A* Manhattan")]
        ASTAR = 2
    }
}
