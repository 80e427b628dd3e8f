using System;
using System.Linq;
using System.Drawing;

namespace Aurora.Utils
{
    /// <summary>
    /// Auxiliar class used to create an "algebrize" rectangles.
    /// </summary>
    public static class Rectangles
    {
        /// <summary>
        /// Gets an orientated Rectangle representation of the informed Rectangle.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <returns>
        /// Returns the orientated rectangle, with no negative values assigned to width or height properties.
        /// </returns>
        public static Rectangle GetOrientatedRectangle(Rectangle rectangle)
        {
            // Rectangle is a struct passed by value, so the changes below affect only the returned
            // copy.
            if (rectangle.Width < 0)
            {
                rectangle.Width = Math.Abs(rectangle.Width);
                // X moves left by the absolute width, so the rectangle keeps covering the same
                // area. Example: X = 10, Width = -4 becomes X = 6, Width = 4.
                rectangle.X -= rectangle.Width;
            }

            if (rectangle.Height < 0)
            {
                rectangle.Height = Math.Abs(rectangle.Height);
                rectangle.Y -= rectangle.Height;
            }

            return rectangle;
        }

        /// <summary>
        /// Creates a new Rectangle that represents the union between two Rectangles.
        /// </summary>
        /// <param name="rect1">The first Rectangle</param>
        /// <param name="rect2">The second Rectangle</param>
        /// <returns>
        /// Returns the union representaiton Rectangle for the two informed Rectangles.
        /// </returns>
        public static Rectangle Union(Rectangle rect1, Rectangle rect2)
        {
            Point origin = new Point(Math.Min(rect1.Left, rect2.Left), Math.Min(rect1.Top, rect2.Top));

            // The result is the smallest box covering both inputs. Example: (0,0,2,2) and
            // (5,5,1,1) give (0,0,6,6). An empty input still pulls the origin toward (0,0).
            return new Rectangle(origin, new Size(Math.Max(rect1.Right, rect2.Right) - origin.X, Math.Max(rect1.Bottom, rect2.Bottom) - origin.Y));
        }

        /// <summary>
        /// Creates a new RectangleF that represents the union between two RectangleF.
        /// </summary>
        /// <param name="rect1">The first RectangleF</param>
        /// <param name="rect2">The second RectangleF</param>
        /// <returns>
        /// Returns the union representaiton RectangleF for the two informed RectangleFs.
        /// </returns>
        public static RectangleF Union(RectangleF rect1, RectangleF rect2)
        {
            // An empty rectangle is treated as "no area" and the other one is returned unchanged,
            // so a running union can start from Empty.
            if (rect1 == Rectangle.Empty)
            {
                return rect2;
            }
            else if (rect2 == Rectangle.Empty)
            {
                return rect1;
            }

            PointF origin = new PointF(Math.Min(rect1.Left, rect2.Left), Math.Min(rect1.Top, rect2.Top));

            return new RectangleF(origin, new SizeF(Math.Max(rect1.Right, rect2.Right) - origin.X, Math.Max(rect1.Bottom, rect2.Bottom) - origin.Y));
        }
    }
}
