/*
 * Draws an element as an ellipse filling its bounding box; the constructors route explicit
 * coordinates, or the diagram's default location and size, to one base constructor.
 */
using System.Drawing;


namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents an Element representing an elippse
    /// </summary>
    public class Ellipse : AElement
    {
        public Ellipse(Diagram diagram, Point location, Size size)
            : base(diagram, location, size)
        {
        }


        public Ellipse(Diagram diagram, int x, int y, int width, int height)
            : this(diagram, new Point(x, y), new Size(width, height))
        {
        }


        public Ellipse(Diagram diagram)
            : this(diagram, diagram.Settings.Location, diagram.Settings.Size)
        {
        }


        protected override void draw(Graphics g)
        {
            // Without a fill brush the shape itself is invisible, because no ellipse outline is
            // drawn.
            if(FillBrush != null)
                g.FillEllipse(FillBrush, Location.X, Location.Y, Size.Width, Size.Height);

            if (Selected)
                g.DrawRectangle(SelectionBorderPen, new Rectangle(Location, Size));
        }
    }
}
