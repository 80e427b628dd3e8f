namespace Aurora.Utils
{
    /// <summary>
    /// Represents the possible combinations of directions
    /// </summary>
    public enum Direction : int
    {
        /// <summary>
        /// No direction
        /// </summary>
        NONE = 0x0,

        /// <summary>
        /// North
        /// </summary>
        NORTH = 0x1,

        /// <summary>
        /// East
        /// </summary>
        EAST = 0x2,

        /// <summary>
        /// North + East
        /// </summary>
        NE = 0x3,

        /// <summary>
        /// South
        /// </summary>
        SOUTH = 0x4,

        /// <summary>
        /// North + South
        /// </summary>
        NS = 0x5,

        /// <summary>
        /// South + East
        /// </summary>
        SE = 0x6,

        /// <summary>
        /// West
        /// </summary>
        WEST = 0x8,

        /// <summary>
        /// North + West
        /// </summary>
        NW = 0x9,

        /// <summary>
        /// West + East
        /// </summary>
        WE = 0xA,

        /// <summary>
        /// South + West
        /// </summary>
        SW = 0xC,

        /// <summary>
        /// All direction combined
        /// </summary>
        ALL = 0xF
    }
}
