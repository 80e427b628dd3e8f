using System;
using System.Drawing;

using Aurora.Diagramming.Elements;
using Aurora.Utils;
using Aurora.Diagramming.Events;

namespace Aurora.Diagramming.Actions
{
    /// <summary>
    /// Represents an action that resizes an element
    /// </summary>
    public class Resize : IAction
    {
        private AElement _element;
        private Direction _direction;
        private Diagram _diagram;

        // Used when the action is optimized
        private SimpleRectangle _resize_area;
        private bool _optimized;

        /// <summary>
        /// Called when the action has invalidated an area of the Diagram
        /// </summary>
        public event InvalidateDiagramEventHandler Invalidated;
        protected void onInvalidated(Region invalidated_region)
        {
            if (Invalidated != null)
                Invalidated(this, new InvalidateDiagramEventArgs(invalidated_region));
        }

        /// <summary>
        ///  Called when the action has started, ie the user has 
        ///  clicked on a resize border and holds the left mouse button
        /// </summary>
        public event EventHandler Started;
        protected void onStarted()
        {
            if (Started != null)
                Started(this, null);
        }

        /// <summary>
        ///  Called when the action has finished, ie the user has stopped
        ///  holding the left mouse button
        /// </summary>
        public event EventHandler Finished;
        protected void onFinished()
        {
            if (Finished != null)
                Finished(this, null);
        }


        public Resize(Diagram diagram, bool optimized)
        {
            _diagram = diagram;
            _optimized = optimized;
            _element = null;
        }


        /// <summary>
        /// A null element leaves the action idle and raises no Started event.
        /// </summary>
        public void Start(Point mouse, AElement element)
        {
            _element = element;
            if (_element != null)
            {
                // The direction is fixed for the whole drag from where the mouse was pressed.
                _direction = _element.GetResizeDirection(mouse);
                _resize_area = new SimpleRectangle(_diagram, _element.Location, _element.Size);
                _resize_area.FillBrush = null;
                _resize_area.BorderPen = new Pen(Color.Black, 1f);
                _resize_area.BorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                onStarted();
            }
        }


        public bool IsPerforming
        {
            get { return _element != null; }
        }


        /// <summary>
        /// Needs a prior Start with a non-null element. WEST is handled before EAST and NORTH
        /// before SOUTH, so an opposing pair resolves to the later edge.
        /// </summary>
        public void Perform(Point mouse)
        {
            Point new_location = _optimized ? _resize_area.Location : _element.Location;
            Size new_size = _optimized ? _resize_area.Size : _element.Size;
            // The old preview area is included so the stale outline gets repainted after the move.
            Region invalidate_region = new Region();
            invalidate_region.MakeEmpty();

            if (_optimized)
                invalidate_region.Union(_resize_area.DrawingRectangle);

            if ((_direction & Direction.WEST) != 0x0)
            {
                // Dragging the left edge past the right one pins the box: with x 100, width 50 and
                // mouse at 170, width becomes 0 and X stays at 150.
                new_size.Width += new_location.X - mouse.X;
                new_location.X = mouse.X;
                if (new_size.Width < 0)
                {
                    new_location.X += new_size.Width;
                    new_size.Width = 0;
                }
            }
            if ((_direction & Direction.EAST) != 0x0)
            {
                new_size.Width = mouse.X - new_location.X;
                if (new_size.Width < 0)
                    new_size.Width = 0;
            }
            if ((_direction & Direction.NORTH) != 0x0)
            {
                new_size.Height += new_location.Y - mouse.Y;
                new_location.Y = mouse.Y;
                if (new_size.Height < 0)
                {
                    new_location.Y += new_size.Height;
                    new_size.Height = 0;
                }
            }
            if ((_direction & Direction.SOUTH) != 0x0)
            {
                new_size.Height = mouse.Y - new_location.Y;
                if (new_size.Height < 0)
                    new_size.Height = 0;
            }

            if (_optimized)
            {
                _resize_area.Location = new_location;
                _resize_area.Size = new_size;
                invalidate_region.Union(_resize_area.DrawingRectangle);
                onInvalidated(invalidate_region);
            }
            else
            {
                // Location is set before Size, so shapes that rebuild geometry on each setter end
                // with the final size.
                _element.Location = new_location;
                _element.Size = new_size;
            }
        }


        /// <summary>
        /// Finished is raised before _element is cleared, so handlers can still read Element.
        /// </summary>
        public void Stop()
        {
            if (_optimized)
            {
                _element.Location = _resize_area.Location;
                _element.Size = _resize_area.Size;
            }
            onFinished();
            _element = null;
        }


        /// <summary>
        ///  Gets or Sets whether the user uses an optimized method to resize an element.
        ///  The resize operation cannot be modified is it's performing.
        /// </summary>
        public bool Optimized
        {
            get { return _optimized; }
            set {
                // Changes during a drag are ignored, because Perform and Stop must agree on which
                // rectangle holds the result.
                if (!IsPerforming)
                    _optimized = value;
            }
        }


        public AElement Element
        {
            get { return _element; }
        }


        /// <summary>
        /// Only meaningful after Start, since the preview area is created there.
        /// </summary>
        public Rectangle DrawingRectangle
        {
            get
            {
                return _resize_area.DrawingRectangle;
            }
        }


        /// <summary>
        ///  Draws the optimized resize rectangle
        /// </summary>
        public void Draw(Graphics g)
        {
            _resize_area.Draw(g);
        }
    }
}
