#region Imports

using System;
using System.Drawing;
using System.Windows.Forms;

using Aurora.Utils;
using Aurora.Diagramming.Events;

#endregion

namespace Aurora.Diagramming.Elements {
    /// <summary>
    /// Default element of a diagram.
    /// </summary>
    public class Shape : AElement, IConnectable {

        private bool _show_name;
        private string _name;
        private Font _font;

        private bool _show_tooltip;
        private string _tooltip_text;
        private ToolTip _tooltip;

        private Bitmap _image;
        private Bitmap _thumbnail;

        private object _tag;

        /// <summary>
        /// These lists are not serialized, so a deserialized shape has null link lists until
        /// something rebuilds them.
        /// </summary>
        [NonSerialized]
        private System.Collections.Generic.List<Link> _input_links;
        [NonSerialized]
        private System.Collections.Generic.List<Link> _output_links;

        private SizeF _name_size;

        private bool _can_connect;

        /// <summary>
        /// Create a shape and add it to the diagram.
        /// </summary>
        /// <param name="diagram">The Diagram owning this shape.</param>
        public Shape(Diagram diagram) : base(diagram) {
            // Every default comes from the owning diagram's settings, so the base constructor must
            // have set _diagram before this runs.
            _show_name = _diagram.Settings.ShapeShowName;
            _name = _diagram.Settings.ShapeName;
            _show_tooltip = _diagram.Settings.ShapeShowTooltip;
            _tooltip_text = _diagram.Settings.ShapeTooltipText;
            _tooltip = new ToolTip();
            _font = _diagram.Settings.ShapeFont;
            _image = _diagram.Settings.ShapeImage;
            _tag = null;

            _input_links = new System.Collections.Generic.List<Link>();
            _output_links = new System.Collections.Generic.List<Link>();

            _can_connect = true;

            // Runs after _image is assigned because the thumbnail is built from it; setNameSize
            // needs _name and _font in the same way.
            resetThumbnail();
            setNameSize();
        }

        /// <summary>
        /// Initialize a shape with a given name.
        /// </summary>
        public Shape(Diagram diagram, String name) : this(diagram) {
            this.Name = name;
        }

        /// <summary>
        /// True if the name must be shown, false otherwise.
        /// </summary>
        public bool ShowName {
            get { return _show_name; }
            set {
                _show_name = value;
                onInvalidated();
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// Name of the shape.
        /// </summary>
        public String Name {
            get { return _name; }
            set {
                _name = value;
                setNameSize();
                onInvalidated();
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// Font of the name of the shape.
        /// </summary>
        public Font Font {
            get { return _font; }
            set {
                _font = value;
                setNameSize();
                onInvalidated();
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// True if tooltip must be shown, false otherwise.
        /// </summary>
        public bool ShowTooltip {
            get { return _show_tooltip; }
            set {
                _show_tooltip = value;
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// Text displayed when the mouse is over the shape.
        /// </summary>
        public String TooltipText {
            get { return _tooltip_text; }
            set {
                _tooltip_text = value;
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// ToolTip displayed when the mouse is over the shape.
        /// </summary>
        public ToolTip Tooltip {
            get { return _tooltip; }
            set {
                _tooltip = value;
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// Image of the shape.
        /// </summary>
        public Bitmap Image {
            get { return _image; }
            set {
                _image = value;
                resetThumbnail();
                onInvalidated();
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// Personnal object.
        /// </summary>
        public Object Tag {
            get { return _tag; }
            set {
                _tag = value;
                _diagram.Dirty = true;
            }
        }

        /// <summary>
        /// The origins of the links coming into the shape.
        /// </summary>
        public System.Collections.Generic.List<IConnectable> Inputs {
            get {
                var list = new System.Collections.Generic.List<IConnectable>();
                foreach (Link link in _input_links) list.Add(link.Origin);
                return list;
            }
        }

        /// <summary>
        /// The destinations of the links leaving the shape.
        /// </summary>
        public System.Collections.Generic.List<IConnectable> Outputs {
            get {
                var list = new System.Collections.Generic.List<IConnectable>();
                foreach (Link link in _output_links) list.Add(link.Destination);
                return list;
            }
        }

        /// <summary>
        /// All elements that are connected to the shape.
        /// </summary>
        public System.Collections.Generic.List<IConnectable> ConnectedElements {
            get {
                // Inputs returns a new list on each call, so adding Outputs to it leaves the link
                // lists unchanged. A shape linked in both directions appears twice.
                var list = Inputs;
                list.AddRange(Outputs);
                return list;
            }
        }

        /// <summary>
        /// Top-left corner of the shape.
        /// </summary>
        public override Point Location {
            get { return base.Location; }
            set {
                // The old location is read before the base setter runs so that onMoved gets both
                // the old and the new positions.
                Point old = Location;
                base.Location = value;
                onMoved(old, Location);
            }
        }

        public override Size Size {
            get { return base.Size; }
            set {
                // The thumbnail is rebuilt from the incoming value before base.Size changes, so it
                // must not read Size here.
                resetThumbnail(value);
                base.Size = value;
            }
        }

        /// <summary>
        /// The drawing rectangle. Should be call during dirty states to compute the rectangle.
        /// </summary>
        public override Rectangle DrawingRectangle {
            get {
                Rectangle result = new Rectangle(Location, Size);
                if (Selected) {
                    // The selection border straddles the edge, so half its width is added on each
                    // side; integer casts can drop a pixel on odd widths.
                    result.X -= (int)(SelectionBorderWidth / 2);
                    result.Y -= (int)(SelectionBorderWidth / 2);
                    result.Width += (int)(SelectionBorderWidth);
                    result.Height += (int)(SelectionBorderWidth);
                }
                // The name is drawn centred 2 pixels below the shape, so its measured size is
                // merged in to match the area draw paints.
                if (_show_name)
                    result = Rectangles.Union(result,
                        new Rectangle((int)(Location.X + (Size.Width - _name_size.Width) / 2)
                            , Location.Y + Size.Height + 2
                            , (int)(_name_size.Width), (int)(_name_size.Height)));
                return result;
            }
        }

        /// <summary>
        /// Draw the shape.
        /// </summary>
        protected override void draw(Graphics g) {
            // Shapes with a thumbnail draw the image instead of the fill; the border, name and
            // selection are painted over it.
            if (_thumbnail != null)
                g.DrawImageUnscaled(_thumbnail, Location);
            else if (FillBrush != null)
                g.FillRectangle(FillBrush, Location.X, Location.Y, Size.Width, Size.Height);
            if (BorderPen != null && BorderWidth > 0)
                g.DrawRectangle(BorderPen, new Rectangle(Location, Size));
            if (_show_name) {
                // GenericDefault returns a new StringFormat on each access, so setting Alignment
                // here does not affect other callers.
                StringFormat format = StringFormat.GenericDefault;
                format.Alignment = StringAlignment.Center;
                g.DrawString(Name, _font, System.Drawing.Brushes.Black,
                    Location.X + Size.Width / 2, Location.Y + Size.Height + 2, format);
            }
            if (Selected) g.DrawRectangle(SelectionBorderPen, new Rectangle(Location, Size));
        }

        protected override void onRemoved() {
            // Each loop stops early if RemoveElement returns false; otherwise it repeats until the
            // list is empty, which relies on removal disconnecting the link from this shape.
            while (_input_links.Count > 0 && _diagram.RemoveElement(_input_links[0])) 
                ;
            while (_output_links.Count > 0 && _diagram.RemoveElement(_output_links[0]))
                ;
            base.onRemoved();
            // Exceptions from hiding the tooltip are ignored so that removal is never interrupted.
            try {
                _tooltip.Hide(_diagram);
            } catch {
            }
        }
        
        protected override void onMouseEnter(MouseEventArgs e) {
            base.onMouseEnter(e);
            // The tooltip is shown one pixel down and right of the cursor.
            if (_show_tooltip)
                _tooltip.Show(_tooltip_text, _diagram, e.Location + new Size(1, 1));
        }

        protected override void onMouseLeave() {
            base.onMouseLeave();
            _tooltip.Hide(_diagram);
        }

        /// <summary>
        /// True if the element can connect another one.
        /// </summary>
        public virtual bool CanConnect {
            get { return _can_connect; }
            set { _can_connect = value; }
        }

        /// <summary>
        /// True if the element will found automatically a connectable point to links.
        /// </summary>
        public virtual bool AutomaticConnectablePoint {
            get { return true; }
        }

        /// <summary>
        /// The centre of the shape.
        /// </summary>
        public virtual Point Centre {
            get { return Location + new Size(Size.Width / 2, Size.Height / 2); }
        }

        /// <summary>
        /// Callback, when the shape needed to choose the port of connection.
        /// Return false if the connection is void to the point.
        /// </summary>
        /// <param name="endpoint">The endpoint not concerning this object.</param>
        /// <param name="this_endpoint_type">The endpoint type of this object.</param>
        public virtual bool ChoosePortToConnect(Link link, IConnectable endpoint, LinkEndpointType this_endpoint_type) { return true; }

        /// <summary>
        /// Callback, when the shape is connected to a link.
        /// </summary>
        public virtual void Connect(Link link, LinkEndpointType this_endpoint_type) {
            // Both checks run independently, so a link from this shape to itself is recorded in
            // both lists. Connecting the same link twice adds it twice.
            if (link.Destination == this) _input_links.Add(link);
            if (link.Origin == this) _output_links.Add(link);
            onConnected(link);
        }

        /// <summary>
        /// Callback, when the shape is disconnected from a link.
        /// </summary>
        public virtual void Disconnect(Link link) {
            if (link.Destination == this) _input_links.Remove(link);
            if (link.Origin == this) _output_links.Remove(link);
            onDisconnected(link);
        }

        /// <summary>
        /// Return a point on the border of the shape to connect with the arg. Automatically compute the good side.
        /// </summary>
        public virtual Point GetConnectablePoint(Point destination, out Direction direction) {
            Point result = this.Centre;
            Size offset = new System.Drawing.Size();
            // The side is picked from the direction between the centre and the target; for any
            // other direction value, the offset stays zero and the centre is returned.
            direction = Directions.GetDirection(result, destination);

            switch(direction) {
                case Direction.NORTH:
                    // Integer halving means odd sizes put the point half a pixel inside the shape.
                    offset = new Size(0, -Size.Height / 2);
                    break;
                case Direction.EAST:
                    offset = new Size(Size.Width / 2, 0);
                    break;
                case Direction.SOUTH:
                    offset = new Size(0, Size.Height / 2);
                    break;
                case Direction.WEST:
                    offset = new Size(-Size.Width / 2, 0);
                    break;
            }

            return result + offset;
        }

        public virtual Point GetConnectablePoint(Point destination) {
            Direction Dir;
            return GetConnectablePoint(destination, out Dir);
        }

        /// <summary>
        /// The order is top, bottom, left, right; callers index into this list by position, as
        /// Basic.GetRoute does.
        /// </summary>
        public virtual System.Collections.Generic.List<Point> GetAllConnectablePoints() {
            var centre = Centre;
            return new System.Collections.Generic.List<Point>() {
                    new Point(centre.X, centre.Y - Size.Height / 2),
                    new Point(centre.X, centre.Y + Size.Height / 2),
                    new Point(centre.X - Size.Width / 2, centre.Y),
                    new Point(centre.X + Size.Width / 2, centre.Y)
                };
        }

        /// <summary>
        /// A link is connected to this shape.
        /// </summary>
        public event ElementsConnectionEventHandler Connected;
        protected void onConnected(Link link) {
            if (Connected != null)
                Connected(this, new ElementsConnectionEventArgs(link));
        }

        /// <summary>
        /// A link is disconnected from this shape.
        /// </summary>
        public event ElementsConnectionEventHandler Disconnected;
        protected void onDisconnected(Link link) {
            if (Disconnected != null)
                Disconnected(this, new ElementsConnectionEventArgs(link));
        }

        /// <summary>
        /// Reset the thumbnail using the new size.
        /// </summary>
        private void resetThumbnail(Size size) {
            // GetThumbnailImage rescales the image to the exact size, so it is drawn unscaled in
            // draw. A zero width or height gives no thumbnail.
            Bitmap old = _thumbnail;
            if (_image == null || size.Width == 0 || size.Height == 0)
                _thumbnail = null;
            else
                using (System.Drawing.Image thumb = _image.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero))
                    _thumbnail = new Bitmap(thumb);
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Reset the thumbnail using the default size of the shape.
        /// </summary>
        private void resetThumbnail() {
            resetThumbnail(Size);
        }

        /// <summary>
        /// Set the name size.
        /// </summary>
        private void setNameSize() {
            // Creates a Graphics object from the diagram on every call and disposes it after use.
            using (Graphics g = _diagram.CreateGraphics())
                _name_size = g.MeasureString(Name, _font);
        }

    }
}
