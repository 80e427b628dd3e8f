using System;
using System.Drawing;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// A plain rectangle: filled with FillBrush (when set) and outlined with BorderPen. The
    /// actions use it as the preview of a resize and as the selection area.
    /// </summary>
    public class SimpleRectangle : AElement
    {
        public SimpleRectangle(Diagram diagram)
            : base(diagram)
        {
        }

        public SimpleRectangle(Diagram diagram, Point location, Size size)
            : base(diagram, location, size)
        {
        }

        /// <summary>
        /// The outline is drawn on the right and bottom edges too, so the bounds grow by the pen.
        /// </summary>
        public override Rectangle DrawingRectangle
        {
            get
            {
                Rectangle result = base.DrawingRectangle;
                if (BorderPen != null)
                {
                    int pad = (int)Math.Ceiling(BorderPen.Width / 2f);
                    result.Inflate(pad, pad);
                }
                return result;
            }
        }

        protected override void draw(Graphics g)
        {
            if (FillBrush != null)
                g.FillRectangle(FillBrush, new Rectangle(Location, Size));
            if (BorderPen != null)
                g.DrawRectangle(BorderPen, new Rectangle(Location, Size));
            if (Selected)
                g.DrawRectangle(SelectionBorderPen, new Rectangle(Location, Size));
        }
    }
}
