/*
 * Draws an element as a polygon with vertices at equal angle steps on the ellipse inscribed in its
 * bounds. The Lines, Angle, Location and Size setters rebuild a cached vertex array, and drawing
 * fills that array.
 */
using System.Drawing;
using System;


namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represesents an element representing a polygon
    /// </summary>
    public class Polygon : AElement
    {
        private Point[] _points;
        private double _angle;


        public Polygon(Diagram diagram, Point location, Size size, int lines, double angle)
            : base(diagram, location, size)
        {
            // The angle is stored before Lines is set, because setting Lines builds the vertices
            // from the current angle.
            _angle = angle;
            Lines = lines; // Also set _points
        }


        public Polygon(Diagram diagram, int x, int y, int width, int height, int lines, double angle)
            : this(diagram, new Point(x, y), new Size(width, height), lines, angle)
        {
        }


        public Polygon(Diagram diagram, int lines, double angle)
            : this(diagram, diagram.Settings.Location, diagram.Settings.Size, lines, angle)
        {
        }

        public Polygon(Diagram diagram)
            : this(diagram, diagram.Settings.Location, diagram.Settings.Size, 3, 0.0)
        {
        }


        public virtual int Lines
        {
            get { 
                // The count lives only as the array length, which the other setters reuse; a
                // negative count makes the rebuild's allocation throw.
                return _points.Length; 
            }
            set {
                recreatePoints(value);
            }
        }


        public virtual double Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                recreatePoints(Lines);
            }
        }


        public override Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                // The base value is stored first, since the vertices are computed from Location
                // and Size.
                base.Location = value;
                recreatePoints(Lines);
                onInvalidated();
            }
        }


        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                recreatePoints(Lines);
                onInvalidated();
            }
        }


        protected override void draw(Graphics g)
        {
            if (FillBrush != null)
                g.FillPolygon(FillBrush, _points);

            if (Selected)
                g.DrawRectangle(SelectionBorderPen, new Rectangle(Location, Size));
        }


        private void recreatePoints(int lines)
        {
            _points = new Point[lines];
            // Integer division drops half a pixel on odd sizes.
            double a = Size.Width / 2;
            double b = Size.Height / 2;
            double start_x = Location.X + (int)a;
            double start_y = Location.Y + (int)b;
            double angle = _angle;

            for (int i = 0; i < lines; i++)
            {
                // Angles are radians. Angle 0 puts a vertex at the middle of the left edge, and y
                // is subtracted, so steps of 2π/lines run clockwise on screen: 4 lines from angle
                // 0 give roughly the left, top, right and bottom midpoints.
                _points[i] = new Point((int)(start_x - (a * Math.Cos(angle))), (int)(start_y - (b * Math.Sin(angle))));
                angle += ((360.0 * Math.PI) / 180) / lines;
            }

            onInvalidated();
        }
    }
}
