/*
 * Gives every diagram element its shared state: a rectangle of location and size, visibility,
 * opacity, selection and the permissions to select, move and resize, plus fill and border styling.
 * Location, the visibility, opacity and selection setters and the appearance setters raise
 * Invalidated with the area to repaint, while Size raises Resized instead. Draw is the public
 * painter; it deals with visibility and opacity and leaves the shape to the subclass's draw. Input
 * from the Diagram comes through the public On* methods, which call protected virtual hooks that
 * raise the matching events.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Aurora.Utils;
using Aurora.Diagramming.Events;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Base of every element a Diagram holds: geometry, selection, appearance, drawing with
    /// opacity, and the events the Diagram and the links listen to. The constructors set the
    /// fields directly (subclasses override Location and Size) and never add the element to the
    /// diagram.
    /// </summary>
    [Serializable]
    public abstract class AElement : ISelectionnable, IMovable, IResizable
    {
        /// <summary>
        /// Width of the band along each edge that grabs a resize instead of a move.
        /// </summary>
        private const int RESIZE_MARGIN = 4;

        /// <summary>
        /// Not serialized, so it comes back null after deserialization; settingsOf covers a null
        /// diagram when constructing.
        /// </summary>
        [NonSerialized]
        protected internal Diagram _diagram;

        private Point _location;
        private Size _size;
        private bool _visible;
        private float _opacity;
        private bool _selected;
        private bool _can_be_selected;
        private bool _can_move;
        private bool _can_resize;
        /// <summary>
        /// Pens and brushes are GDI+ objects, which aren't serializable, so these come back null
        /// after deserialization while the plain width numbers survive.
        /// </summary>
        [NonSerialized]
        private Brush _fill_brush;
        [NonSerialized]
        private Pen _border_pen;
        private uint _border_width;
        [NonSerialized]
        private Pen _selection_border_pen;
        private uint _selection_border_width;

        /// <summary>
        /// Settings are fetched twice, once for location and once for size; with no diagram each
        /// call builds its own default Settings.
        /// </summary>
        protected AElement(Diagram diagram)
            : this(diagram, settingsOf(diagram).Location, settingsOf(diagram).Size)
        {
        }

        protected AElement(Diagram diagram, Point location, Size size)
        {
            // The element keeps the pen and brush objects it got here, so replacing a pen or brush
            // in the settings later does not reach existing elements.
            Settings settings = settingsOf(diagram);
            _diagram = diagram;
            _location = location;
            _size = size;
            // Selecting, moving and resizing start allowed, while Selected itself starts false.
            _visible = settings.Visible;
            _opacity = settings.Opacity;
            _can_be_selected = true;
            _can_move = true;
            _can_resize = true;
            _fill_brush = settings.ElementFillBrush;
            _border_pen = settings.ElementBorderPen;
            _border_width = settings.ElementBorderWidth;
            _selection_border_pen = settings.SelectionBorderPen;
            _selection_border_width = settings.SelectionBorderWidth;
        }

        /// <summary>
        /// A deserialized element may be built without a diagram; it then takes the defaults.
        /// </summary>
        private static Settings settingsOf(Diagram diagram)
        {
            return (diagram != null && diagram.Settings != null) ? diagram.Settings : new Settings();
        }

        public Diagram Diagram { get { return _diagram; } }

        #region Geometry

        /// <summary>
        /// Raises no Moved event; Shape raises it from its override.
        /// </summary>
        public virtual Point Location
        {
            get { return _location; }
            set
            {
                // Taken before the change so the repaint covers both the old and the new place:
                // moving an unselected 10×10 element from (0,0) to (20,0) invalidates (0,0,30,10).
                Rectangle old = DrawingRectangle;
                _location = value;
                onInvalidated(Rectangle.Union(old, DrawingRectangle));
            }
        }

        /// <summary>
        /// Raises Resized when the size changes, which re-routes the connected links.
        /// </summary>
        public virtual Size Size
        {
            get { return _size; }
            set
            {
                Size old = _size;
                // An equal size returns before anything is raised.
                if (old == value) return;
                _size = value;
                onResized(old, value);
            }
        }

        public int X
        {
            get { return Location.X; }
            // Goes through the virtual Location, so any override, and the events it raises, also
            // runs when X or Y is set.
            set { Location = new Point(value, Location.Y); }
        }

        public int Y
        {
            get { return Location.Y; }
            set { Location = new Point(Location.X, value); }
        }

        /// <summary>
        /// Width and Height are read-only; resizing goes through Size.
        /// </summary>
        public int Width { get { return Size.Width; } }

        public int Height { get { return Size.Height; } }

        /// <summary>
        /// The bounds, grown by half the selection border while selected.
        /// </summary>
        public virtual Rectangle DrawingRectangle
        {
            get
            {
                Rectangle result = new Rectangle(Location, Size);
                if (Selected)
                {
                    // Unsigned integer division: a selection border of 3 inflates by 1 on each
                    // side, so width and height each grow by 2.
                    int half = (int)(SelectionBorderWidth / 2);
                    result.Inflate(half, half);
                }
                return result;
            }
        }

        public virtual bool Contains(Point point)
        {
            return Visible && DrawingRectangle.Contains(point);
        }

        /// <summary>
        /// Unlike Contains, this tests only geometry and not Visible.
        /// </summary>
        public virtual bool Intersected(Rectangle rectangle)
        {
            return rectangle.IntersectsWith(DrawingRectangle);
        }

        /// <summary>
        /// The edges whose band holds the point, NONE inside the band-free centre, outside, or
        /// when the element can't be resized.
        /// </summary>
        public virtual Direction GetResizeDirection(Point point)
        {
            Direction direction = Direction.NONE;
            if (!CanResize) return direction;
            // The plain bounds, not DrawingRectangle, so the bands stay on the real edges even
            // while selection enlarges the drawn area.
            Rectangle bounds = new Rectangle(Location, Size);
            Rectangle outer = Rectangle.Inflate(bounds, RESIZE_MARGIN, RESIZE_MARGIN);
            // Each band reaches RESIZE_MARGIN inside and outside its edge, so points just outside
            // the bounds can still start a resize.
            if (!outer.Contains(point)) return direction;
            // West is tested before east and north before south, so on an element eight pixels
            // wide or less a point near both edges picks west or north. A corner sets two flags:
            // bounds (10,10,100,50) and point (12,58) give WEST|SOUTH.
            if (Math.Abs(point.X - bounds.Left) <= RESIZE_MARGIN) direction |= Direction.WEST;
            else if (Math.Abs(point.X - bounds.Right) <= RESIZE_MARGIN) direction |= Direction.EAST;
            if (Math.Abs(point.Y - bounds.Top) <= RESIZE_MARGIN) direction |= Direction.NORTH;
            else if (Math.Abs(point.Y - bounds.Bottom) <= RESIZE_MARGIN) direction |= Direction.SOUTH;
            return direction;
        }

        /// <summary>
        /// The resize cursor over an edge, the move cursor elsewhere, null when neither applies.
        /// </summary>
        public virtual Cursor GetCursor(Point point)
        {
            Direction direction = GetResizeDirection(point);
            // Only the centre of an element that can't move yields null; an edge still returns its
            // resize cursor when CanMove is false.
            if (direction == Direction.NONE && !CanMove) return null;
            return Directions.GetResizeCursor(direction);
        }

        #endregion

        #region State

        public virtual bool Visible
        {
            get { return _visible; }
            set
            {
                // DrawingRectangle doesn't depend on Visible, so one rectangle covers both the
                // show and the hide.
                if (_visible == value) return;
                _visible = value;
                onInvalidated();
            }
        }

        /// <summary>
        /// 1 draws opaque, 0 draws nothing.
        /// </summary>
        public virtual float Opacity
        {
            get { return _opacity; }
            set
            {
                // Stored as given, with no equality test, so every set invalidates; Draw treats
                // values at or below 0 as hidden and at or above 1 as opaque.
                _opacity = value;
                onInvalidated();
            }
        }

        /// <summary>
        /// An element that can't be selected refuses to become selected.
        /// </summary>
        public virtual bool Selected
        {
            get { return _selected; }
            set
            {
                // Only selecting is refused; deselecting works even when CanBeSelected is false.
                if (value && !CanBeSelected) return;
                if (_selected == value) return;
                // Taken first because selection inflates DrawingRectangle; the union also repaints
                // the strip the selection border leaves behind on deselect.
                Rectangle old = DrawingRectangle;
                _selected = value;
                onInvalidated(Rectangle.Union(old, DrawingRectangle));
                // Raised after the repaint request and only on an actual change.
                if (SelectedChanged != null) SelectedChanged(this, EventArgs.Empty);
            }
        }

        public virtual bool CanBeSelected
        {
            get { return _can_be_selected; }
            set { _can_be_selected = value; }
        }

        public virtual bool CanMove
        {
            get { return _can_move; }
            set { _can_move = value; }
        }

        public virtual bool CanResize
        {
            get { return _can_resize; }
            set { _can_resize = value; }
        }

        /// <summary>
        /// field: puts NonSerialized on the event's backing field, so subscribers are not
        /// serialized with the element.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler SelectedChanged;

        #endregion

        #region Appearance

        /// <summary>
        /// May be null: nothing is filled.
        /// </summary>
        public Brush FillBrush
        {
            get { return _fill_brush; }
            set { _fill_brush = value; onInvalidated(); }
        }

        public Pen BorderPen
        {
            get { return _border_pen; }
            set { _border_pen = value; onInvalidated(); }
        }

        public uint BorderWidth
        {
            get { return _border_width; }
            set { _border_width = value; onInvalidated(); }
        }

        /// <summary>
        /// The default border pen is shared by all elements, so a colour change gets a new pen.
        /// </summary>
        public Color BorderColor
        {
            get { return _border_pen != null ? _border_pen.Color : Color.Empty; }
            // The new pen keeps the old width, or 1 when there was none, and goes through
            // BorderPen so the change invalidates.
            set { BorderPen = new Pen(value, _border_pen != null ? _border_pen.Width : 1f); }
        }

        public Pen SelectionBorderPen
        {
            get { return _selection_border_pen; }
            set { _selection_border_pen = value; onInvalidated(); }
        }

        public uint SelectionBorderWidth
        {
            get { return _selection_border_width; }
            set { _selection_border_width = value; onInvalidated(); }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws the element; below full opacity it is drawn into a buffer that is blended in.
        /// </summary>
        public void Draw(Graphics g)
        {
            // Hidden or fully transparent elements draw nothing at all.
            if (!Visible || _opacity <= 0f) return;
            // At full opacity the subclass draws straight onto the target, with no buffer.
            if (_opacity >= 1f)
            {
                draw(g);
                return;
            }

            Rectangle bounds = DrawingRectangle;
            // One spare pixel on each side keeps strokes lying on the very edge of
            // DrawingRectangle inside the buffer.
            bounds.Inflate(1, 1);
            // The Bitmap constructor throws on a zero or negative size, so such an element draws
            // nothing.
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            using (Bitmap buffer = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics bg = Graphics.FromImage(buffer))
                {
                    bg.SmoothingMode = g.SmoothingMode;
                    // Maps diagram coordinates onto the buffer, so draw uses the same coordinates
                    // as when drawing directly and bounds.Location lands at the buffer's (0,0).
                    bg.TranslateTransform(-bounds.X, -bounds.Y);
                    draw(bg);
                }
                ColorMatrix matrix = new ColorMatrix();
                // ColorMatrix starts as the identity, so only alpha is scaled: opacity 0.5 halves
                // every pixel's alpha and keeps its colour.
                matrix.Matrix33 = _opacity;
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix);
                    // The buffer goes back onto the rectangle it was cut from, blending with what
                    // g already holds.
                    g.DrawImage(buffer, bounds, 0, 0, bounds.Width, bounds.Height, GraphicsUnit.Pixel, attributes);
                }
            }
        }

        /// <summary>
        /// Subclasses draw in diagram coordinates; below full opacity anything outside
        /// DrawingRectangle plus one pixel falls outside the buffer and is lost.
        /// </summary>
        protected abstract void draw(Graphics g);

        public void Invalidate()
        {
            onInvalidated();
        }

        #endregion

        #region Events

        [field: NonSerialized]
        public event ElementInvalidatedEventHandler Invalidated;
        /// <summary>
        /// Checks for subscribers first so DrawingRectangle isn't computed when nobody listens.
        /// </summary>
        protected void onInvalidated()
        {
            if (Invalidated != null) onInvalidated(DrawingRectangle);
        }
        protected void onInvalidated(Rectangle area)
        {
            // Each raise builds new args carrying the element and the area to repaint.
            if (Invalidated != null) Invalidated(this, new ElementInvalidatedEventArgs(this, area));
        }

        [field: NonSerialized]
        public event ElementMovedHandler Moved;
        /// <summary>
        /// Only subclasses can call this; the Location setter here doesn't.
        /// </summary>
        protected void onMoved(Point last, Point now)
        {
            if (Moved != null) Moved(this, new ElementMovedArgs(this, last, now));
        }

        [field: NonSerialized]
        public event ElementResizedHandler Resized;
        protected void onResized(Size last, Size now)
        {
            if (Resized != null) Resized(this, new ElementResizedArgs(this, last, now));
        }

        [field: NonSerialized]
        public event EventHandler DoubleClick;
        [field: NonSerialized]
        public event MouseEventHandler Click;
        [field: NonSerialized]
        public event MouseEventHandler MouseDown;
        [field: NonSerialized]
        public event MouseEventHandler MouseUp;
        [field: NonSerialized]
        public event MouseEventHandler MouseEnter;
        [field: NonSerialized]
        public event EventHandler MouseMove;
        [field: NonSerialized]
        public event EventHandler MouseLeave;
        [field: NonSerialized]
        public event KeyEventHandler KeyPressed;

        // Entry points the Diagram calls; each runs the overridable hook below.
        public void OnDoubleClick() { onDoubleClick(); }
        public void OnClick(MouseEventArgs e) { onClick(e); }
        public void OnMouseDown(MouseEventArgs e) { onMouseDown(e); }
        public void OnMouseUp(MouseEventArgs e) { onMouseUp(e); }
        public void OnMouseEnter(MouseEventArgs e) { onMouseEnter(e); }
        public void OnMouseMove(MouseEventArgs e) { onMouseMove(e); }
        public void OnMouseLeave() { onMouseLeave(); }
        public void OnKeyPressed(KeyEventArgs e) { onKeyPressed(e); }
        public void OnAdded() { onAdded(); }
        public void OnRemoved() { onRemoved(); }

        // Hooks: the base raises the matching event.
        protected virtual void onDoubleClick() { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); }
        /// <summary>
        /// An override that doesn't call the base hook suppresses the matching event.
        /// </summary>
        protected virtual void onClick(MouseEventArgs e) { if (Click != null) Click(this, e); }
        protected virtual void onMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        protected virtual void onMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        protected virtual void onMouseEnter(MouseEventArgs e) { if (MouseEnter != null) MouseEnter(this, e); }
        protected virtual void onMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        protected virtual void onMouseLeave() { if (MouseLeave != null) MouseLeave(this, EventArgs.Empty); }
        protected virtual void onKeyPressed(KeyEventArgs e) { if (KeyPressed != null) KeyPressed(this, e); }
        /// <summary>
        /// These two raise no event; they are empty hooks reached through OnAdded and OnRemoved.
        /// </summary>
        protected virtual void onAdded() { }
        protected virtual void onRemoved() { }

        #endregion
    }
}
