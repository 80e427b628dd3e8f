/*
 * Forces an ellipse element to stay square by correcting any unequal size in the size setter
 * before it reaches the base class; the constructors only forward to Ellipse.
 */
using System.Drawing;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents an Element representing a circle
    /// </summary>
    public class Circle : Ellipse
    {
        public Circle(Diagram diagram, Point location, Size size) 
            : base(diagram, location, size)
        {
        }

        public Circle(Diagram diagram, int x, int y, int width, int height)
            : base(diagram, x, y, width, height)
        {
        }

        public Circle(Diagram diagram)
            : base(diagram)
        {
        }


        public override Size Size {
            get {
                return base.Size;
            }
            set {
                // A changed width wins: from 40x40, setting 60x40 gives 60x60, 40x70 gives 70x70,
                // and 50x80 gives 50x50.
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
