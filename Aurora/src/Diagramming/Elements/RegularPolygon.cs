/*
 * Squares a polygon's bounding box through its size setter, so the equal-angle vertices then lie
 * on a circle; the constructors only forward to Polygon, which stores the corrected size and
 * rebuilds the vertices.
 */
using System.Drawing;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents an element representing a regular polygon
    /// </summary>
    public class RegularPolygon : Polygon
    {
        public RegularPolygon(Diagram diagram, Point location, Size size, int lines, double angle)
            : base(diagram, location, size, lines, angle)
        {
        }


        public RegularPolygon(Diagram diagram, int x, int y, int width, int height, int lines, double angle)
            : base(diagram, x, y, width, height, lines, angle)
        {
        }


        public RegularPolygon(Diagram diagram, int lines, double angle)
            : base(diagram, lines, angle)
        {
        }


        public RegularPolygon(Diagram diagram)
            : base(diagram)
        {
        }


        public override Size Size {
            get {
                return base.Size;
            }
            set {
                // A changed width wins: from 30x30, setting 45x30 gives 45x45, while 30x50 gives
                // 50x50.
                if (value.Width != value.Height) {
                    if (value.Width != Size.Width) // Width had been modified
                        value.Height = value.Width;
                    else
                        value.Width = value.Height;
                }
                base.Size = value;
            }
        }
    }
}
