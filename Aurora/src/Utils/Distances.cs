using System;
using System.Drawing;

namespace Aurora.Utils
{
    /// <summary>
    /// Represents several common operations with distances.
    /// </summary>
    public static class Distances
    {
        /// <summary>
        /// Represents the distance between two points A and B.
        /// </summary>
        /// <param name="p1">The A point.</param>
        /// <param name="p2">The B point.</param>
        /// <returns>
        /// Returns the square euclidian distance between A and B in int format.
        /// </returns>
        public static UInt32 SquareEuclidianDistance(Point p1, Point p2)
        {
            // The differences are squared in int arithmetic, so the sum can overflow for far-apart
            // points before the cast; identical points give 0. Example: (0,0) to (3,4) gives 9 +
            // 16 = 25.
            return ((UInt32) ((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)));
        }

        /// <summary>
        /// Represents the distance between two points A and B.
        /// </summary>
        /// <param name="p1">The A point.</param>
        /// <param name="p2">The B point.</param>
        /// <returns>
        /// Returns the euclidian distance between A and B in double format.
        /// </returns>
        public static double EuclidianDistance(Point p1, Point p2)
        {
            // Example: (0,0) to (3,4) gives the square root of 25, which is 5.0.
            return Math.Sqrt(SquareEuclidianDistance(p1, p2));
        }

        /// <summary>
        /// Represents the distance between two points A and B.
        /// </summary>
        /// <param name="p1">The A point.</param>
        /// <param name="p2">The B point.</param>
        /// <returns>
        /// Returns the manhattan distance between A and B in int format.
        /// </returns>
        public static UInt32 ManhattanDistance(Point p1, Point p2)
        {
            // Example: (0,0) to (3,4) gives 3 + 4 = 7.
            return (UInt32) (Math.Abs(p1.X - p2.X) + Math.Abs(p1.Y - p2.Y));
        }
    }
}
