using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Elements;
using Aurora.Utils;
using Aurora.Diagramming.Events;
using Aurora.Diagramming.Routing;

namespace Aurora.Diagramming
{
    [ToolboxItem(true)]
    [DisplayName("Aurora Diagram")]
    public class Diagram : UserControl
    {
        public delegate void InvalidateRectangle(Rectangle rectangle);
        public delegate void InvalidateRegion(Region region);

        private static Settings _default_settings;
        private float _zoom;
        private float _wheel_zoom_step;
        private Keys _wheel_zoom_key;
        private bool _multiselect;

        /// <summary>
        /// Hidden child that takes keyboard focus on click; its key events are forwarded to
        /// OnKeyDown/OnKeyUp, so _keys_pressed stays current.
        /// </summary>
        private Control _dummy_control = new Control();

        private List<AElement> _elements;
        private List<AElement> _selected_elements;

        private Keys _keys_pressed;
        private Point _mouse;

        private Bitmap _original_wallpaper;
        private Bitmap _wallpaper;

        protected bool _dirty;

        /// <summary>
        /// Gets or sets the value indicating if the draw using invalidate / paint is locked or not.
        /// <param>True if the draw using invalidate / paint is locked.</param>
        /// <param>False if it's not.</param> 
        /// </summary>
        private bool _draw_handled;

        /// <summary>
        /// Contains the painter of each layer.
        /// </summary>
        private List<PaintEventHandler> _layers;
        private List<uint> _main_layers_indexes;

        /// <summary>
        /// Gets or sets the action type to perform when the user clicks.
        /// </summary>
        private ActionType _action_type;

        /// <summary>
        /// Gets or sets the value indicating if the automatic move action is activated.
        /// <param>True if automatic move is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        private bool _use_move_action;

        /// <summary>
        /// Gets or sets the move action.
        /// </summary>
        private Move _move;

        /// <summary>
        /// Gets or sets the value indicating if the automatic resize action is activated.
        /// <param>True if automatic resize is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        private bool _use_resize_action;

        /// <summary>
        /// Gets or sets the resize action.
        /// </summary>
        private Resize _resize;

        /// <summary>
        /// Gets or sets the value indicating if the automatic select area action is activated.
        /// <param>True if automatic select area is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        private bool _use_selectarea_action;

        /// <summary>
        /// Gets or sets the select area action.
        /// </summary>
        private SelectArea _select_area;

        /// <summary>
        /// Gets or sets the value indicating if the automatic connect action is activated.
        /// <param>True if automatic connect is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        private bool _use_connect_action;

        /// <summary>
        /// Gets or sets the connect action
        /// </summary>
        private Connect _connect;

        /// <summary>
        /// Gets or sets the value indicating the communication router.
        /// </summary>
        private IRouter _router;

        /// <summary>
        /// Gets or sets the value indicating the communication router when drawing optimized.
        /// </summary>
        private IRouter _optimized_router;

        /// <summary>
        /// Gets or sets the cursor when performing connect action.
        /// </summary>
        private Cursor _connect_cursor;

        /// <summary>
        /// Gets or sets the value indicating if the grid is drawn.
        /// <param>True if the grid is shown.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        private bool _grid_show;

        /// <summary>
        /// Gets or sets the amount of pixels to draw the next grid line.
        /// </summary>
        private uint _grid_step;

        /// <summary>
        /// Gets or sets the pen used to draw the grid's lines.
        /// </summary>
        private Pen _grid_pen;

        /// <summary>
        /// Gets or sets the value indicating if the elements should snap to the grid.
        /// </summary>
        private bool _snap_to_grid;

        private bool _drawing_optimized;
        private SmoothingMode _smoothing_mode;
        private PixelOffsetMode _pixel_offset_mode;
        private CompositingQuality _composing_quality;
        private SmoothingMode _smoothing_mode_optimized;
        private PixelOffsetMode _pixel_offset_mode_optimized;
        private CompositingQuality _composing_quality_optimized;

        private PrintDocument _print_document;
        private Pen _print_margin_pen;
        private string _print_title;
        private Font _print_title_font;
        private bool _print_show_grid;
        private bool _print_show_watermark;

        #region Element Events

        [Category("Element")]
        public event ElementCancellableEventHandler ElementSelecting;
        protected bool onElementSelecting(AElement element)
        {
            bool cancel = false;
            if (this.ElementSelecting != null) { this.ElementSelecting(this, new ElementEventArgs(element), ref cancel); }
            return !cancel;
        }

        [Category("Element")]
        public event ElementEventHandler ElementSelected;
        protected void onElementSelected(AElement element)
        {
            if (this.ElementSelected != null) { this.ElementSelected(this, new ElementEventArgs(element)); }
        }

        [Category("Element")]
        public event ElementCancellableEventHandler ElementDeselecting;
        protected bool onElementDeselecting(AElement element)
        {
            bool cancel = false;
            if (this.ElementDeselecting != null) { this.ElementDeselecting(this, new ElementEventArgs(element), ref cancel); }
            return !cancel;
        }

        [Category("Element")]
        public event ElementEventHandler ElementDeselected;
        protected void onElementDeselected(AElement element)
        {
            if (this.ElementDeselected != null) { this.ElementDeselected(this, new ElementEventArgs(element)); }
        }

        [Category("Element")]
        public event ElementEventHandler ElementDoubleClick;
        protected void onElementDoubleClick(AElement element)
        {
            element.OnDoubleClick();
            if (this.ElementDoubleClick != null) { this.ElementDoubleClick(this, new ElementEventArgs(element)); }
        }

        [Category("Element")]
        public event ElementMouseEventHandler ElementClick;
        protected void onElementClick(AElement element, MouseEventArgs e)
        {
            element.OnClick(e);
            if (this.ElementClick != null) { this.ElementClick(this, new ElementMouseEventArgs(element, this.unapaptZoom(e))); }
        }

        [Category("Element")]
        public event ElementMouseEventHandler ElementMouseDown;
        protected void onElementMouseDown(AElement element, MouseEventArgs e)
        {
            element.OnMouseDown(e);
            if (this.ElementMouseDown != null) { this.ElementMouseDown(this, new ElementMouseEventArgs(element, this.unapaptZoom(e))); }
        }

        [Category("Element")]
        public event ElementMouseEventHandler ElementMouseUp;
        protected void onElementMouseUp(AElement element, MouseEventArgs e)
        {
            element.OnMouseUp(e);
            if (this.ElementMouseUp != null) { this.ElementMouseUp(this, new ElementMouseEventArgs(element, this.unapaptZoom(e))); }
        }

        [Category("Element")]
        public event ElementMouseEventHandler ElementMouseEnter;
        protected void onElementMouseEnter(AElement element, MouseEventArgs e)
        {
            element.OnMouseEnter(e);
            if (this.ElementMouseEnter != null) { this.ElementMouseEnter(this, new ElementMouseEventArgs(element, e)); }
        }

        [Category("Element")]
        public event ElementEventHandler ElementMouseMove;
        protected void onElementMouseMove(AElement element, MouseEventArgs e)
        {
            element.OnMouseMove(e);
            if (this.ElementMouseMove != null) { this.ElementMouseMove(this, new ElementMouseEventArgs(element, e)); }
        }

        [Category("Element")]
        public event ElementEventHandler ElementMouseLeave;
        protected void onElementMouseLeave(AElement element)
        {
            element.OnMouseLeave();
            if (this.ElementMouseLeave != null) { this.ElementMouseLeave(this, new ElementEventArgs(element)); }
        }

        [Category("Element")]
        public event ElementKeyEventHandler ElementKeyPressed;
        protected void onElementKeyPressed(AElement element, KeyEventArgs e)
        {
            element.OnKeyPressed(e);
            if (this.ElementKeyPressed != null) { this.ElementKeyPressed(this, new ElementKeyEventArgs(element, e)); }
        }

        [Category("Diagram")]
        public event ElementCancellableEventHandler ElementAdding;
        protected bool onElementAdding(AElement element)
        {
            bool cancel = false;
            if (this.ElementAdding != null) { this.ElementAdding(this, new ElementEventArgs(element), ref cancel); }
            return !cancel;
        }

        [Category("Diagram")]
        public event ElementEventHandler ElementAdded;
        protected void onElementAdded(AElement element)
        {
            element.OnAdded();
            if (this.ElementAdded != null) { this.ElementAdded(this, new ElementEventArgs(element)); }
        }

        [Category("Diagram")]
        public event ElementCancellableEventHandler ElementRemoving;
        protected bool onElementRemoving(AElement element)
        {
            bool cancel = false;
            if (this.ElementRemoving != null) { this.ElementRemoving(this, new ElementEventArgs(element), ref cancel); }
            return !cancel;
        }

        [Category("Diagram")]
        public event ElementEventHandler ElementRemoved;
        protected void onElementRemoved(AElement element)
        {
            element.OnRemoved();
            if (this.ElementRemoved != null) { this.ElementRemoved(this, new ElementEventArgs(element)); }
        }

        #endregion

        #region Diagram Events

        [Category("Diagram")]
        public event MouseEventHandler DiagramClick;
        protected void onDiagramClick(MouseEventArgs e)
        {
            if (this.DiagramClick != null) { this.DiagramClick(this, this.unapaptZoom(e)); }
        }

        [Category("Diagram")]
        public event EventHandler DiagramDoubleClick;
        protected void onDiagramDoubleClick()
        {
            if (this.DiagramDoubleClick != null) { this.DiagramDoubleClick(this, null); }
        }

        [Category("Diagram")]
        public event CancellableEventHandler<float> DiagramZoomChanging;
        protected bool onDiagramZoomChanging(float new_zoom)
        {
            CancellableEventArgs<float> e = new CancellableEventArgs<float>(new_zoom);
            if (this.DiagramZoomChanging != null) { this.DiagramZoomChanging(this, e); }
            return !e.Cancel;
        }

        [Category("Diagram")]
        public event EventHandler DiagramZoomChanged;
        protected void onDiagramZoomChanged()
        {
            if (this.DiagramZoomChanged != null) { this.DiagramZoomChanged(this, null); }
        }

        [Category("Behavior")]
        public event CancellableEventHandler<ActionType> ActionChanging;
        protected bool onActionChanging(ActionType new_action)
        {
            CancellableEventArgs<ActionType> e = new CancellableEventArgs<ActionType>(new_action);
            if (this.ActionChanging != null) { this.ActionChanging(this, e); }
            return !e.Cancel;
        }

        [Category("Behavior")]
        public event EventHandler ActionChanged;
        protected void onActionChanged()
        {
            if (this.ActionChanged != null) { this.ActionChanged(this, null); }
        }

        [Category("Behavior")]
        public event CancellableEventHandler<IRouter> RouterChanging;
        protected bool onRouterChanging(IRouter new_router)
        {
            CancellableEventArgs<IRouter> e = new CancellableEventArgs<IRouter>(new_router);
            if (this.RouterChanging != null) { this.RouterChanging(this, e); }
            return !e.Cancel;
        }

        [Category("Behavior")]
        public event EventHandler RouterChanged;
        protected void onRouterChanged()
        {
            if (this.RouterChanged != null) { this.RouterChanged(this, null); }
        }

        [Category("Behavior")]
        public event CancellableEventHandler<IRouter> OptimizedRouterChanging;
        protected bool onOptimizedRouterChanging(IRouter new_optimized_router)
        {
            CancellableEventArgs<IRouter> e = new CancellableEventArgs<IRouter>(new_optimized_router);
            if (this.OptimizedRouterChanging != null) { this.OptimizedRouterChanging(this, e); }
            return !e.Cancel;
        }

        [Category("Behavior")]
        public event EventHandler OptimizedRouterChanged;
        protected void onOptimizedRouterChanged()
        {
            if (this.OptimizedRouterChanged != null) { this.OptimizedRouterChanged(this, null); }
        }

        [Category("Diagram")]
        public event EventHandler WallpaperChanged;
        protected void onWallpaperChanged()
        {
            if (this.WallpaperChanged != null) { this.WallpaperChanged(this, null); }
        }

        [Category("Diagram")]
        public event EventHandler GridChanged;
        protected void onGridChanged()
        {
            if (this.GridChanged != null) { this.GridChanged(this, null); }
        }

        [Category("Diagram")]
        public event EventHandler SettingsChanged;
        protected void onSettingsChanged()
        {
            if (this.SettingsChanged != null) { this.SettingsChanged(this, null); }
        }

        #endregion

        public Diagram(Settings settings) : base()
        {
            // This field is static, so constructing any diagram, or setting Settings, replaces the
            // settings read by every instance.
            _default_settings = settings;
            this.ResetGeneralSettings();
            _action_type = this.Settings.ActionType;

            _use_move_action = true;
            _move = new Move(this);
            _move.Invalidated += new InvalidateDiagramEventHandler(regionInvalidated);

            _use_resize_action = true;
            _resize = new Resize(this, this.Settings.ResizeOptimized);
            _resize.Invalidated += new InvalidateDiagramEventHandler(regionInvalidated);

            _use_selectarea_action = true;
            _select_area = new SelectArea(this);
            _select_area.Invalidated += new InvalidateDiagramEventHandler(regionInvalidated);

            _use_connect_action = true;
            _connect = new Connect(this);
            _connect.Invalidated += new InvalidateDiagramEventHandler(regionInvalidated);
            // Falls back to a stock cursor when the animated cursor file can't be loaded.
            Cursor cur = SpecialCursors.GetAnimatedCursor(@"Resources/connect.ani");
            _connect_cursor = (cur != null) ? cur : Cursors.PanEast;

            // Both routers are set through the type setters, so the Changing/Changed events
            // already fire during construction.
            this.OptimizedRouterType = this.Settings.OptimizedRouterType;
            this.RouterType = this.Settings.RouterType;

            _elements = new List<AElement>();
            _selected_elements = new List<AElement>();

            _original_wallpaper = null;
            _wallpaper = null;

            _grid_step = this.Settings.GridStep;
            _grid_pen = new Pen(this.Settings.GridColor);
            _grid_pen.DashStyle = this.Settings.GridDashStyle;

            _snap_to_grid = this.Settings.SnapToGrid;
            _wheel_zoom_step = this.Settings.WheelZoomStep;
            _wheel_zoom_key = this.Settings.WheelZoomKey;
            _multiselect = this.Settings.Multiselect;

            _print_document = new PrintDocument();
            _print_document.DefaultPageSettings.Landscape = true;
            _print_document.PrintPage += new PrintPageEventHandler(print);
            _print_margin_pen = this.Settings.PrintMarginPen;
            _print_title = String.Empty;
            _print_title_font = new Font(this.Font.FontFamily, this.Font.Size * 2.0f, FontStyle.Bold);
            _print_show_grid = this.Settings.PrintShowGrid;
            _print_show_watermark = this.Settings.PrintShowWatermark;

            this.Dirty = false;
            _draw_handled = false;

            // Positions of the built-in layers: index 0 is where the grid layer goes when shown,
            // then the actions, connect and elements layers. InsertLayer and ShowGrid shift these,
            // and RemoveLayerAt refuses to remove any of them.
            _main_layers_indexes = new List<uint>(new uint[] { 0U, 0U, 1U, 2U });
            // The grid layer is not in this list at first; the ShowGrid setter inserts it at
            // _main_layers_indexes[0] so it is drawn below everything else.
            _layers = new List<PaintEventHandler>(new PaintEventHandler[] { paintActionsLayer, paintConnectLayer, paintElementsLayer });
            this.ShowGrid = this.Settings.GridShow;

            this.AllowDrop = true;

            _dummy_control.KeyDown += new KeyEventHandler(_dummy_control_KeyDown);
            _dummy_control.KeyUp += new KeyEventHandler(_dummy_control_KeyUp);
            this.Controls.Add(_dummy_control);
        }

        public Diagram()
            : this(new Settings())
        {
        }

        /// <summary>
        /// Sets all the settings that decide the appearance of the control.
        /// </summary>
        public void ResetGeneralSettings()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.AutoScroll = true;

            this.SetStyle(ControlStyles.UserPaint, true); // UserPaint needs to be true for the OnPaint method to work
            this.SetStyle(ControlStyles.ResizeRedraw, true); // Always make a complete repainting when the user control is resized
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); // Ignores the erase background message to reduce flicker
            this.SetStyle(ControlStyles.DoubleBuffer, true); // Sets the drawing on a buffer, then passes the buffer to the screen instead of directly to the screen
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); // Paints through an off-screen buffer to reduce flicker
            this.UpdateStyles();

            _zoom = this.Settings.Zoom;

            _drawing_optimized = false;
            _smoothing_mode = this.Settings.SmoothingMode;
            _pixel_offset_mode = this.Settings.PixelOffsetMode;
            _composing_quality = this.Settings.ComposingQuality;
            _smoothing_mode_optimized = this.Settings.SmoothingModeOptimized;
            _pixel_offset_mode_optimized = this.Settings.PixelOffsetModeOptimized;
            _composing_quality_optimized = this.Settings.ComposingQualityOptimized;

            this.onSettingsChanged();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the default settings used by all the diagrams when initialized.
        /// </summary>
        [Category("Aurora")]
        public Settings Settings
        {
            get { return _default_settings; }
            set
            {
                _default_settings = value;
                this.ResetGeneralSettings();
            }
        }

        /// <summary>
        /// Gets all the elements contained in the diagram.
        /// </summary>
        [Category("Aurora")]
        public List<AElement> Elements
        {
            get { return new List<AElement>(_elements); }
        }

        /// <summary>
        /// Gets all the selected elements.
        /// </summary>
        [Category("Aurora")]
        public List<AElement> SelectedElements
        {
            get { return new List<AElement>(_selected_elements); }
        }

        [Category("Aurora")]
        public Keys KeysPressed
        {
            get { return _keys_pressed; }
        }

        /// <summary>
        /// Gets or sets the action type to perform when the user clicks.
        /// </summary>
        [Category("Behavior"), TypeConverter(typeof(DescriptionEnumConverter))]
        public ActionType Action
        {
            get { return _action_type; }
            set
            {
                if (onActionChanging(value))
                {
                    _action_type = value;
                    onActionChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the elements should be drawn optimized when resized.
        /// <param>True if optimized drawing.</param>
        /// <param>False if direct drawing.</param> 
        /// </summary>
        [Category("Behavior")]
        public bool ResizeOptimized
        {
            get { return _resize.Optimized; }
            set { _resize.Optimized = value; }
        }

        /// <summary>
        /// Gets or sets whether the elements should snap to the grid.
        /// </summary>
        [Category("Behavior")]
        public bool SnapToGrid
        {
            get { return _snap_to_grid; }
            set { _snap_to_grid = value; }
        }

        /// <summary>
        /// Gets or sets the routing algorithm used.
        /// </summary>
        [Category("Behavior"), TypeConverter(typeof(DescriptionEnumConverter))]
        public Routers RouterType
        {
            // The router type is worked out from the current router instance. The setter changes
            // the router only when the type differs and Settings can supply one for it.
            get { return Settings.GetRouterType(this.Router); }
            set
            {
                if (this.RouterType != value)
                {
                    IRouter router = Settings.GetRouter(value, this);
                    if (router != null) { this.Router = router; }
                }
            }
        }

        /// <summary>
        /// Gets or sets the optimized routing algorithm used.
        /// </summary>
        [Category("Behavior"), TypeConverter(typeof(DescriptionEnumConverter))]
        public Routers OptimizedRouterType
        {
            get { return Settings.GetRouterType(this.OptimizedRouter); }
            set
            {
                if (this.OptimizedRouterType != value)
                {
                    IRouter router = Settings.GetRouter(value, this);
                    if (router != null) { this.OptimizedRouter = router; }
                }
            }
        }

        /// <summary>
        /// Gets or sets the added/substracted value to the zoom when using the mouse wheel.
        /// </summary>
        [Category("Behavior")]
        public float WheelZoomStep
        {
            get { return _wheel_zoom_step; }
            set { _wheel_zoom_step = value; }
        }

        /// <summary>
        /// Gets or sets the key which allows you to zoom with the mouse wheel.
        /// </summary>
        [Category("Behavior")]
        public Keys WheelZoomKey
        {
            get { return _wheel_zoom_key; }
            set { _wheel_zoom_key = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the user is allowed to click and select multiple elements by drawing a rectangular area.
        /// </summary>
        [Category("Behavior")]
        public bool Multiselect
        {
            get { return _multiselect; }
            set
            {
                if (_multiselect != value)
                {
                    _multiselect = value;
                    if (value) // if multiselect is changed to true
                    {
                        _select_area = new SelectArea(this);
                        _select_area.Invalidated += new InvalidateDiagramEventHandler(regionInvalidated);
                    }
                    else // if multiselect is changed to false
                    {
                        // Keeps the area rectangle before dropping the action so any selection
                        // drawing still on screen can be erased.
                        Rectangle rectangle = _select_area.DrawingRectangle;
                        _select_area = null;
                        this.invalidate(rectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating the zoom of the diagram.
        /// </summary>
        [Category("Appearance")]
        public float Zoom
        {
            get { return _zoom; }
            set
            {
                // Rejects zero or negative zoom, since the size computation divides by _zoom and
                // points are divided by it in apaptZoom.
                if (_zoom != value && value > 0 && onDiagramZoomChanging(value))
                {
                    // The size is first turned back into unzoomed units at the old zoom, then
                    // scaled by the new zoom. Example: width 800 at zoom 1, new zoom 2, gives 400
                    // units and a new width of 1600. The casts truncate.
                    float width_in_zoomunits = this.Size.Width / _zoom;
                    float height_in_zoomunits = this.Size.Height / _zoom;
                    _zoom = value;
                    // Changing Size raises OnResize, which rescales the wallpaper to the new size.
                    this.Size = new Size((int)(width_in_zoomunits * _zoom), (int)(height_in_zoomunits * _zoom));
                    this.invalidate();
                    onDiagramZoomChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the wallpaper image drawn below the diagram.
        /// </summary>
        [Category("Appearance")]
        public Bitmap Wallpaper
        {
            get { return _original_wallpaper; }
            set
            {
                // Also rebuilds when the same bitmap is set again after a resize. OnResize depends
                // on this self-assignment to rescale.
                if (_original_wallpaper != value || (_wallpaper != null && this.Size != _wallpaper.Size))
                {
                    _original_wallpaper = value;

                    if (_original_wallpaper == null) { _wallpaper = null; }
                    else
                    {
                        // The scaled copy always matches the control's pixel size, so paint can
                        // copy the clip rectangle from it one-to-one. Format24bppRgb has no alpha,
                        // so transparent areas of the source become opaque.
                        _wallpaper = new Bitmap(this.Width, this.Height, PixelFormat.Format24bppRgb);
                        _wallpaper.SetResolution(_original_wallpaper.HorizontalResolution, _original_wallpaper.VerticalResolution);

                        using (Graphics g = Graphics.FromImage(_wallpaper))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(_original_wallpaper,
                                        new Rectangle(0, 0, this.Width, this.Height),
                                        new Rectangle(0, 0, _original_wallpaper.Width, _original_wallpaper.Height),
                                        GraphicsUnit.Pixel);
                        }
                    }

                    this.invalidate();
                    this.onWallpaperChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the grid is drawn.
        /// <param>True if the grid is shown.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        [Category("Appearance")]
        public bool ShowGrid
        {
            get { return _grid_show; }
            set
            {
                if (_grid_show != value)
                {
                    _grid_show = value;

                    // Inserting or removing at the stored grid index keeps the grid under the
                    // action and element layers, even after custom layers have shifted the
                    // indexes.
                    if (_grid_show) { _layers.Insert((int)_main_layers_indexes[0], paintGridLayer); }
                    else { _layers.RemoveAt((int)_main_layers_indexes[0]); }
                    for (int i = 1; i < _main_layers_indexes.Count; i++)
                    {
                        if (_grid_show) { _main_layers_indexes[i]++; } else { _main_layers_indexes[i]--; }
                    }

                    this.invalidate();
                    this.onGridChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of pixels to draw the next grid line.
        /// </summary>
        [Category("Appearance")]
        public uint GridStep
        {
            get { return _grid_step; }
            set
            {
                // Zero is ignored, since the grid lines would never advance and snapping divides
                // by the step.
                if (_grid_step != value && value != 0)
                {
                    _grid_step = value;
                    this.invalidate();
                    this.onGridChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the grid's lines.
        /// </summary>
        [Category("Appearance")]
        public Color GridColor
        {
            get { return _grid_pen.Color; }
            set
            {
                if (_grid_pen.Color != value)
                {
                    _grid_pen.Color = value;
                    this.invalidate();
                    this.onGridChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the dash style of the grid's lines.
        /// </summary>
        [Category("Appearance")]
        public DashStyle GridDashStyle
        {
            get { return _grid_pen.DashStyle; }
            set
            {
                if (_grid_pen.DashStyle != value)
                {
                    _grid_pen.DashStyle = value;
                    this.invalidate();
                    this.onGridChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the diagram should be drawn direct or optimized.
        /// </summary>
        /// <param>True for an optimized diagram drawing.</param>
        /// <param>False for a direct diagram drawing.</param>
        public bool DrawingOptimized
        {
            get { return _drawing_optimized; }
            set
            {
                if (_drawing_optimized != value)
                {
                    _drawing_optimized = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the setting value of the figures' drawing quality.
        /// </summary>
        [Category("Appearance")]
        public SmoothingMode SmoothingMode
        {
            get { return _smoothing_mode; }
            set
            {
                if (_smoothing_mode != value)
                {
                    _smoothing_mode = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets how the diagram should be drawn.
        /// </summary>
        [Category("Appearance")]
        public PixelOffsetMode PixelOffsetMode
        {
            get { return _pixel_offset_mode; }
            set
            {
                if (_pixel_offset_mode != value)
                {
                    _pixel_offset_mode = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets how the layers which compose the diagram should be merged.
        /// </summary>
        [Category("Appearance")]
        public CompositingQuality ComposingQuality
        {
            get { return _composing_quality; }
            set
            {
                if (_composing_quality != value)
                {
                    _composing_quality = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the setting value of the figures' drawing quality when drawing optimized.
        /// </summary>
        [Category("Appearance")]
        public SmoothingMode SmoothingModeOptimized
        {
            get { return _smoothing_mode_optimized; }
            set
            {
                if (_smoothing_mode_optimized != value)
                {
                    _smoothing_mode_optimized = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets how the diagram should be drawn when drawing optimized.
        /// </summary>
        [Category("Appearance")]
        public PixelOffsetMode PixelOffsetModeOptimized
        {
            get { return _pixel_offset_mode_optimized; }
            set
            {
                if (_pixel_offset_mode_optimized != value)
                {
                    _pixel_offset_mode_optimized = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets how the layers which compose the diagram should be merged when drawing optimized.
        /// </summary>
        [Category("Appearance")]
        public CompositingQuality ComposingQualityOptimized
        {
            get { return _composing_quality_optimized; }
            set
            {
                if (_composing_quality_optimized != value)
                {
                    _composing_quality_optimized = value;
                    this.invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the PrintDocument used to print the diagram.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get { return _print_document; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the grid should be printed or not.
        /// <param>True if the grid is printed.</param>
        /// <param>False if otherwise.</param>
        /// </summary>
        [Category("Printing")]
        public bool PrintShowGrid
        {
            get { return _print_show_grid; }
            set { _print_show_grid = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the wallpaper should be printed or not.
        /// <param>True if watermark is printed.</param>
        /// <param>False if otherwise.</param>
        /// </summary>
        [Category("Printing")]
        public bool PrintShowWatermark
        {
            get { return _print_show_watermark; }
            set { _print_show_watermark = value; }
        }

        /// <summary>
        /// Gets or sets the pen used when printing the diagram for the margin.
        /// </summary>
        [Category("Printing")]
        public Pen PrintMarginPen
        {
            get { return _print_margin_pen; }
            set { _print_margin_pen = value; }
        }

        /// <summary>
        /// Gets or sets the printing document title.
        /// </summary>
        [Category("Printing")]
        public string PrintTitle
        {
            get { return _print_title; }
            set { _print_title = value; }
        }

        /// <summary>
        /// Gets or sets the printing document title font.
        /// </summary>
        [Category("Printing")]
        public Font PrintTitleFont
        {
            get { return _print_title_font; }
            set { _print_title_font = value; }
        }

        /// <summary>
        /// Gets or sets the routing algorithm used when drawing optimized.
        /// </summary>
        [Browsable(false)]
        public IRouter OptimizedRouter
        {
            get { return _optimized_router; }
            set
            {
                if (this.onOptimizedRouterChanging(value))
                {
                    _optimized_router = value;
                    this.onOptimizedRouterChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the routing algorithm used.
        /// </summary>
        [Browsable(false)]
        public IRouter Router
        {
            get { return _router; }
            set
            {
                if (this.onRouterChanging(value))
                {
                    _router = value;
                    this.onRouterChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the automatic move action is activated.
        /// <param>True if automatic move is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        public bool UseMoveAction
        {
            get { return _use_move_action; }
            set { _use_move_action = value; }
        }

        /// <summary>
        /// Gets the move action.
        /// </summary>
        [Browsable(false)]
        public Move MoveAction
        {
            // Returns null while the action is disabled, even though the action object itself
            // still exists.
            get { return (!this.UseMoveAction) ? null : _move; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the automatic resize action is activated.
        /// <param>True if automatic resize is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        public bool UseResizeAction
        {
            get { return _use_resize_action; }
            set { _use_resize_action = value; }
        }

        /// <summary>
        /// Gets the resize action.
        /// </summary>
        [Browsable(false)]
        public Resize ResizeAction
        {
            get { return (!this.UseResizeAction) ? null : _resize; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the automatic select area action is activated.
        /// <param>True if automatic select area is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        public bool UseSelectAreaAction
        {
            // Also false whenever multiselect is off, because turning multiselect off sets
            // _select_area to null.
            get { return _use_selectarea_action && _select_area != null; }
            set { _use_selectarea_action = value; }
        }

        /// <summary>
        /// Gets the select area action.
        /// </summary>
        [Browsable(false)]
        public SelectArea SelectAreaAction
        {
            get { return (!this.UseSelectAreaAction) ? null : _select_area; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the automatic connect action is activated.
        /// <param>True if automatic connect is activated.</param>
        /// <param>False if it's not.</param>
        /// </summary>
        public bool UseConnectAction
        {
            get { return _use_connect_action; }
            set { _use_connect_action = value; }
        }

        /// <summary>
        /// Gets the connect action.
        /// </summary>
        [Browsable(false)]
        public Connect ConnectAction
        {
            get { return (!this.UseConnectAction) ? null : _connect; }
        }

        /// <summary>
        /// Gets or sets the value indicating if the diagram has been updated.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Performs the OnPaint action, taking the scroll position into account.
        /// </summary>
        /// <param name="e">The PaintEventArgs needed to perform the OnPaint action.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            Point scroll = this.AutoScrollPosition;
            e.Graphics.TranslateTransform(scroll.X, scroll.Y);
            this.paint(e);
            base.OnPaint(e);
        }

        /// <summary>
        /// Performs the OnResize action and rescales the wallpaper.
        /// </summary>
        /// <param name="e">The EventArgs needed to perform the OnResize action.</param>
        protected override void OnResize(EventArgs e)
        {
            // Assigning the wallpaper to itself triggers the rescale branch in the setter, because
            // the cached copy's size no longer matches.
            this.Wallpaper = this.Wallpaper;
            base.OnResize(e);
        }

        /// <summary>
        /// Performs the OnKeyDown action.
        /// </summary>
        /// <param name="e">The KeyEventArgs needed to perform the OnKeyDown action.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the modifier part is kept. Ctrl+A, for example, stores just Control.
            // Multiselect and wheel zoom compare against this value.
            _keys_pressed = e.Modifiers;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Performs the OnKeyUp action.
        /// </summary>
        /// <param name="e">The KeyEventArgs needed to perform the OnKeyUp action.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Copy first: key handlers may select or deselect elements, which changes
            // _selected_elements during the loop.
            List<AElement> selected = new List<AElement>(_selected_elements);
            foreach (AElement element in selected)
            {
                this.onElementKeyPressed(element, e);
            }
            // Modifiers are cleared on any key-up, even if other modifiers are still held.
            _keys_pressed = Keys.None;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Performs the OnMouseClick action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseClick action.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            e = this.apaptZoom(e);

            // Moves focus to the hidden child so keyboard events keep reaching the diagram after a
            // click.
            this.NoFocus();

            AElement element_at = this.GetElementAt(e.Location);
            if (element_at != null) { this.onElementClick(element_at, e); }
            else { this.onDiagramClick(e); }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Performs the OnMouseDoubleClick action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseDoubleClick action.</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            e = this.apaptZoom(e);

            AElement element_at = this.GetElementAt(e.Location);
            // Double-click events are raised only in SELECT mode.
            if (_action_type == ActionType.SELECT)
            {
                if (element_at != null) { this.onElementDoubleClick(element_at); }
                else { this.onDiagramDoubleClick(); }
            }

            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Performs the OnMouseDown action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseDown action.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            e = this.apaptZoom(e);

            AElement element_at = this.GetElementAt(e.Location);
            if (element_at != null) { this.onElementMouseDown(element_at, e); }

            // Clicks == 2 is the second press of a double-click. Skipping it keeps a double-click
            // from starting a second move, resize or area selection.
            if (e.Button == MouseButtons.Left && e.Clicks != 2)
            {
                if (element_at != null)
                {
                    switch (_action_type)
                    {
                        case ActionType.CONNECT:
                            if (this.UseConnectAction && element_at is IConnectable)
                            {
                                _connect.Start((IConnectable)element_at);
                            }
                            break;

                        case ActionType.SELECT:
                            // (_keys_pressed | Control) != _keys_pressed is true when Control is
                            // not held. Without Control, or without multiselect, the clicked
                            // element replaces the selection. With Control held it is added.
                            if (!_selected_elements.Contains(element_at) &&
                                (!_multiselect || ((_keys_pressed | Keys.Control) != _keys_pressed)))
                            {
                                this.DeselectAll();
                                this.Select(element_at);
                            }

                            // NONE means the point is not on a resize handle, so the drag moves the
                            // element. Any other value starts a resize in that direction.
                            if (element_at.GetResizeDirection(e.Location) == Direction.NONE)
                            {
                                if (this.UseMoveAction && element_at.CanMove)
                                {
                                    // Moves every selected element, not just the one clicked; the
                                    // element has just been selected above if it wasn't already.
                                    _move.Start(e.Location, _selected_elements);
                                }
                            }
                            else
                            {
                                if (this.UseResizeAction && element_at.CanResize)
                                {
                                    _resize.Start(e.Location, element_at);
                                }
                            }
                            break;
                    }
                }
                else if (this.UseSelectAreaAction) { _select_area.Start(e.Location); }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            Point client = this.PointToClient(Control.MousePosition);
            _mouse = this.apaptZoom(new MouseEventArgs(MouseButtons.None, 0, client.X, client.Y, 0)).Location;
            AElement element_at = this.GetElementAt(_mouse);
            if (element_at != null)
            {
                element_at.OnMouseEnter(new MouseEventArgs(MouseButtons.None, 0, _mouse.X, _mouse.Y, 0));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // This uses Location, which is relative to the parent, together with a client-space
            // point. The leave is forwarded only when the cursor is outside that rectangle.
            if (!new Rectangle(this.Location, this.Size).Contains(this.PointToClient(Control.MousePosition)))
            {
                AElement element_at = this.GetElementAt(_mouse);
                if (element_at != null)
                {
                    element_at.OnMouseLeave();
                }
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Performs the OnMouseMove action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseMove action.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Read before _mouse is overwritten, so leave and enter can be told apart. _mouse
            // holds the zoom-adapted point, as GetElementAt gets everywhere.
            AElement last_element_at = this.GetElementAt(_mouse);

            e = this.apaptZoom(e);
            _mouse = e.Location;

            // The handlers below can raise many invalidations; holding the lock merges them into
            // one full repaint when it is released.
            bool lock_drawhandled = this.lockDrawHandled();

            // Only one action runs per move, checked in this order. An active drag suppresses
            // hover events and cursor changes.
            if (this.UseMoveAction && _move.IsPerforming)
            {
                _move.Perform(e.Location);
            }
            else if (this.UseResizeAction && _resize.IsPerforming)
            {
                _resize.Perform(e.Location);
            }
            else if (this.UseSelectAreaAction && _select_area.IsPerforming)
            {
                _select_area.Perform(e.Location);
            }
            else if (this.UseConnectAction && _connect.IsPerforming)
            {
                _connect.Perform(e.Location);
            }
            else
            {
                AElement actual_element_at = this.GetElementAt(e.Location);

                if (last_element_at != null && last_element_at != actual_element_at)
                {
                    onElementMouseLeave(last_element_at);
                }
                if (actual_element_at != null)
                {
                    switch (_action_type)
                    {
                        case ActionType.CONNECT:
                            if (actual_element_at is IConnectable && ((IConnectable)actual_element_at).CanConnect) { this.Cursor = _connect_cursor; }
                            break;
                        case ActionType.SELECT:
                            Cursor cursor = actual_element_at.GetCursor(e.Location);
                            if (cursor != null) { this.Cursor = cursor; }
                            break;
                    }

                    // The same element as last time gets a move event; a different element gets an
                    // enter event. The leave for the old one was raised just above.
                    if (actual_element_at == last_element_at) { onElementMouseMove(actual_element_at, e); }
                    else { onElementMouseEnter(actual_element_at, e); }
                }
                else { this.Cursor = Cursors.Arrow; }
            }

            // Unlock only if this call took the lock, so an outer holder keeps it.
            if (lock_drawhandled) { this.unlockDrawHandled(); }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Performs the OnMouseUp action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseUp action.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            e = this.apaptZoom(e);

            AElement element_at = this.GetElementAt(e.Location);

            bool performed = false;

            if (this.UseMoveAction && _move.IsPerforming)
            {
                // A press that never dragged is a click, so Ctrl+click can still add the element.
                performed = _move.HasPerformed;
                _move.Stop();
            }
            else if (this.UseResizeAction && _resize.IsPerforming)
            {
                performed = true;
                _resize.Stop();
            }
            else if (this.UseSelectAreaAction && _select_area.IsPerforming)
            {
                performed = true;
                _select_area.Stop();
            }
            else if (this.UseConnectAction && _connect.IsPerforming)
            {
                // A connect counts as performed only if a link was actually made. Otherwise the
                // release falls through to normal click selection below.
                performed = _connect.HasPerformed;
                _connect.Stop();
            }

            if (element_at != null) { onElementMouseUp(element_at, e); }

            if (e.Button == MouseButtons.Left)
            {
                // Everything currently selected except the element under the cursor; these are
                // dropped unless Control is held in multiselect mode.
                List<AElement> to_deselect = new List<AElement>(_selected_elements);

                // The release selects the element under the cursor only when no drag action ran,
                // so a finished move keeps the current selection.
                if (element_at != null && !performed)
                {
                    if (!_selected_elements.Contains(element_at)) { this.Select(element_at); }
                    else { to_deselect.Remove(element_at); }
                }

                // Same Control test as OnMouseDown: without Control, or without multiselect, a
                // plain click leaves only the clicked element selected.
                if (!performed && (!_multiselect || ((_keys_pressed | Keys.Control) != _keys_pressed)))
                {
                    this.Deselect(to_deselect);
                }
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Performs the OnMouseWheel action.
        /// </summary>
        /// <param name="e">The MouseEventArgs needed to perform the OnMouseWheel action.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Zooms only while exactly the configured modifier is held, and never when that key is
            // None; otherwise the wheel scrolls as normal.
            if (_keys_pressed == _wheel_zoom_key && _wheel_zoom_key != Keys.None)
            {
                // Delta is in multiples of 120 per notch, and the integer division drops partial
                // notches. With step 0.1, one notch up adds 0.1 and two notches add 0.2. A result
                // of zero or less is rejected by the Zoom setter.
                this.Zoom += (e.Delta / 120) * this.WheelZoomStep;
            }
            else
            {
                base.OnMouseWheel(e);
            }
        }

        /// <summary>
        /// Forwards the mouse moves of the child controls to the diagram.
        /// </summary>
        /// <param name="e">The ControlEventArgs needed to perform the OnControlAdded action.</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The handler is never removed, so a control added more than once forwards each move
            // several times.
            e.Control.MouseMove += (sender, me) =>
            {
                // Child coordinates are shifted by the child's location into this control's client
                // space before being handled as a diagram move.
                this.OnMouseMove(new MouseEventArgs(me.Button, me.Clicks, me.X + e.Control.Location.X, me.Y + e.Control.Location.Y, me.Delta));
            };
        }

        /// <summary>
        /// Performs the OnDragEnter action.
        /// </summary>
        /// <param name="drgevent">The DragEventArgs needed to perform the OnDragEnter action.</param>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            bool data_used = false;
            foreach (string format in drgevent.Data.GetFormats())
            {
                object obj = drgevent.Data.GetData(format);
                if (obj != null && obj is AElement)
                {
                    data_used = true;
                }
            }

            drgevent.Effect = (data_used) ? drgevent.AllowedEffect : DragDropEffects.None;
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Performs the OnDragDrop action.
        /// </summary>
        /// <param name="drgevent">The DragEventArgs needed to perform the OnDragDrop action.</param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Reads only the first data format; OnDragEnter accepted the drag if any format held
            // an AElement.
            AElement toadd = drgevent.Data.GetData(drgevent.Data.GetFormats()[0]) as AElement;
            if (toadd != null)
            {
                Point location = this.PointToClient(new Point(drgevent.X, drgevent.Y));
                // The drop point is in client pixels from PointToClient; like apaptZoom, it is
                // divided by zoom to get diagram units.
                toadd.Location = new Point((int)(location.X / _zoom), (int)(location.Y / _zoom));
                this.AddElement(toadd);
            }
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// The hidden child control takes focus (see NoFocus) so key events reach the diagram
        /// through it; this forwards key-down to OnKeyDown, which records the modifiers.
        /// </summary>
        void _dummy_control_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        void _dummy_control_KeyUp(object sender, KeyEventArgs e)
        {
            // Routes key-up from the focused hidden child back through this control's OnKeyUp, so
            // modifier state is cleared and selected elements get the key.
            this.OnKeyUp(e);
        }

        #endregion

        #region Listeners

        private void element_ElementInvalidated(object sender, ElementInvalidatedEventArgs e)
        {
            this.invalidate(e.InvalidatedRegion);
        }

        /// <summary>
        /// The repaint rectangle is widened by the move distance so both the old and new positions
        /// are redrawn. Example: moved +10 on x means X-10 and Width+10.
        /// </summary>
        private void element_ElementMoved(object sender, ElementMovedArgs e)
        {
            Rectangle rectangle = e.Element.DrawingRectangle;

            int delta_x = e.NewLocation.X - e.LastLocation.X;
            if (delta_x > 0) { rectangle.X -= delta_x; rectangle.Width += delta_x; }
            else { rectangle.Width -= delta_x; }

            int delta_y = e.NewLocation.Y - e.LastLocation.Y;
            if (delta_y > 0) { rectangle.Y -= delta_y; rectangle.Height += delta_y; }
            else { rectangle.Height -= delta_y; }

            this.invalidate(rectangle);
        }

        /// <summary>
        /// Grows the rectangle by the size change on each axis, so the area freed when an element
        /// shrinks is redrawn too.
        /// </summary>
        private void element_ElementResized(object sender, ElementResizedArgs e)
        {
            Rectangle rectangle = e.Element.DrawingRectangle;
            rectangle.Width += Math.Abs(e.NewSize.Width - e.LastSize.Width);
            rectangle.Height += Math.Abs(e.NewSize.Height - e.LastSize.Height);

            this.invalidate(rectangle);
        }

        #endregion

        #region Printing

        private void print(object sender, PrintPageEventArgs e)
        {
            // The grid flag and wallpaper are swapped for the print options while the page is
            // rendered, then put back at the end. This is not protected against an exception in
            // between.
            bool actual_show_grid = _grid_show;
            Bitmap actual_wallpaper = _wallpaper;

            //Draw the margin
            e.Graphics.DrawRectangle(_print_margin_pen, e.MarginBounds);

            //Draw the title at the top of the page
            SizeF size = e.Graphics.MeasureString(_print_title, _print_title_font);
            // Centred across the whole page width, with the title's bottom edge on the top margin
            // line.
            e.Graphics.DrawString(_print_title, _print_title_font, Brushes.Black, new PointF((e.PageBounds.Width - size.Width) / 2.0f, e.MarginBounds.Top - size.Height));

            _grid_show = _print_show_grid;
            if (!_print_show_watermark) { _wallpaper = null; }

            Graphics gout;

            // Renders the diagram at the control's pixel size, without the scroll offset, into a
            // bitmap that is then scaled onto the page.
            Bitmap b = new Bitmap(this.Width, this.Height);
            using (gout = Graphics.FromImage(b))
            {
                this.paint(new PaintEventArgs(gout, new Rectangle(new Point(0, 0), this.Size)));
            }

            float scale_factor_width = (float)e.MarginBounds.Width / (float)Size.Width;
            float scale_factor_height = (float)e.MarginBounds.Height / (float)Size.Height;
            // The smaller factor keeps the aspect ratio while fitting inside the margins. Example:
            // margins 1000×700 and control 800×400 give 1.25 and 1.75, so 1.25 is used and the
            // image is 1000×500.
            float scale_factor = (scale_factor_width < scale_factor_height) ? scale_factor_width : scale_factor_height;
            int scaled_width = (int)(this.Width * scale_factor);
            int scaled_height = (int)(this.Height * scale_factor);
            // Centred on the whole page rather than on the margin box, so uneven margins shift the
            // image against the drawn margin.
            Rectangle image_rectangle = new Rectangle((e.PageBounds.Width - scaled_width) / 2,
                                                      (e.PageBounds.Height - scaled_height) / 2,
                                                      scaled_width,
                                                      scaled_height);

            //Draw the image
            e.Graphics.DrawImage(b, image_rectangle, new Rectangle(0, 0, this.Width, this.Height), GraphicsUnit.Pixel);

            _wallpaper = actual_wallpaper;
            _grid_show = actual_show_grid;
        }

        #endregion

        #region Diagram Control

        /// <summary>
        /// Selects the specified element and adds the select highlight.
        /// </summary>
        /// <param name="element">The element to select.</param>
        public void Select(AElement element)
        {
            // If an outer caller holds the lock, nothing is invalidated here; that caller repaints
            // when it unlocks.
            bool lock_handled = lockDrawHandled();
            if (element != null && element.CanBeSelected && !_selected_elements.Contains(element) && this.onElementSelecting(element))
            {
                _selected_elements.Insert(0, element);
                element.Selected = true;
                this.onElementSelected(element);
                // Only reached when this call holds the lock, so _draw_handled is still true and
                // invalidate() does nothing. The unlock below repaints everything instead.
                if (lock_handled) { this.invalidate(element); }
            }
            if (lock_handled) { unlockDrawHandled(); }
        }

        /// <summary>
        /// Selects the specified elements and adds the select highlight.
        /// </summary>
        /// <param name="elements">The elements to select.</param>
        public void Select(List<AElement> elements)
        {
            // Each nested Select gets false from lockDrawHandled, so the whole batch ends in a
            // single repaint.
            bool lock_handled = lockDrawHandled();
            if (elements != null)
            {
                // Iterates a copy so handlers of the selecting events can change the passed list
                // (for example SelectAll passing _elements) without breaking the loop.
                List<AElement> elements_copy = new List<AElement>(elements);
                foreach (AElement element in elements_copy)
                {
                    this.Select(element);
                }
                if (lock_handled) { this.invalidate(elements_copy); }
            }
            if (lock_handled) { unlockDrawHandled(); }
        }

        /// <summary>
        /// Selects all the elements and adds the select highlight.
        /// </summary>
        public void SelectAll()
        {
            this.Select(_elements);
        }

        /// <summary>
        /// Deselects the specified element and removes the select highlight.
        /// </summary>
        /// <param name="element">The element to deselect.</param>
        public void Deselect(AElement element)
        {
            bool lock_handled = this.lockDrawHandled();
            if (_selected_elements.Contains(element) && this.onElementDeselecting(element))
            {
                _selected_elements.Remove(element);
                element.Selected = false;
                this.onElementDeselected(element);
                if (lock_handled) { this.invalidate(element); }
            }
            if (lock_handled) { this.unlockDrawHandled(); }
        }

        /// <summary>
        /// Deselects the specified elements and removes the select highlight.
        /// </summary>
        /// <param name="elements">The elements to deselect.</param>
        public void Deselect(List<AElement> elements)
        {
            bool lock_handled = this.lockDrawHandled();
            if (elements != null)
            {
                // Iterates a copy because callers may pass _selected_elements itself, which
                // Deselect(element) shrinks.
                List<AElement> elements_copy = new List<AElement>(elements);
                foreach (AElement element in elements_copy)
                {
                    this.Deselect(element);
                }
                if (lock_handled) { this.invalidate(elements_copy); }
            }
            if (lock_handled) { this.unlockDrawHandled(); }
        }

        /// <summary>
        /// Deselects all the elements and removes the select highlight.
        /// </summary>
        public void DeselectAll()
        {
            // Passes a snapshot; Deselect(List) copies again, so either copy is enough to keep the
            // loop from running over a list it is changing.
            this.Deselect(new List<AElement>(_selected_elements));
        }

        /// <summary>
        /// Adds the specified element to the diagram.
        /// </summary>
        /// <param name="element">The element to add to the diagram.</param>
        /// <returns>True if the element has been added. False if otherwise.</returns>
        public bool AddElement(AElement element)
        {
            // The element is added only if no ElementAdding handler cancels. It is then marked as
            // owned by this diagram and its invalidate, move and resize events are hooked up.
            if (this.onElementAdding(element))
            {
                _elements.Add(element);
                element._diagram = this;
                element.Invalidated += new ElementInvalidatedEventHandler(element_ElementInvalidated);
                element.Moved += new ElementMovedHandler(element_ElementMoved);
                element.Resized += new ElementResizedHandler(element_ElementResized);
                this.onElementAdded(element);
                this.invalidate(new List<AElement>(new AElement[] { element }));
                _dirty = true;
                return true;
            }
            return false;
        }

        public bool AddElements(List<AElement> elements)
        {
            bool done = true;
            // Keeps adding after a cancelled add; the result is true only if every element was
            // added.
            foreach (AElement element in elements) { done &= this.AddElement(element); }
            return done;
        }

        /// <summary>
        /// Removes the specified element from the diagram.
        /// </summary>
        /// <param name="element">The element to remove from the diagram.</param>
        /// <returns>True if the element has been deleted. False if otherwise.</returns>
        public bool RemoveElement(AElement element)
        {
            // Read before removal, so the area the element covered can still be repainted after it
            // leaves the list.
            Rectangle rectangle = (element != null) ? element.DrawingRectangle : Rectangle.Empty;

            // Nothing happens unless the element belongs to this diagram and no ElementRemoving
            // handler cancels.
            if (_elements.Contains(element) && onElementRemoving(element))
            {
                if (_selected_elements.Contains(element)) { _selected_elements.Remove(element); }
                _elements.Remove(element);
                // Exceptions thrown by element handlers are swallowed so the removal still
                // finishes.
                try { this.onElementRemoved(element); }
                catch { }
                // Only the Invalidated handler is detached here, so Moved and Resized remain
                // subscribed.
                element.Invalidated -= new ElementInvalidatedEventHandler(element_ElementInvalidated);
                this.invalidate(rectangle);
                try { this.Cursor = Cursors.Arrow; }
                catch { }
                _dirty = true;

                // Clears the link's endpoints after it has been taken out of the diagram.
                if (element is Link)
                {
                    ((Link)element).Origin = null;
                    ((Link)element).Destination = null;
                }
                return true;
            }
            return false;
        }

        public bool RemoveElements(List<AElement> elements)
        {
            bool done = true;
            // Iterates a copy, since RemoveAllElements passes _elements itself.
            List<AElement> elements_copy = new List<AElement>(elements);
            foreach (AElement element in elements_copy) { done &= this.RemoveElement(element); }
            return done;
        }

        public bool RemoveAllElements()
        {
            return this.RemoveElements(_elements);
        }

        /// <summary>
        /// Gets the element enclosing the specified position. 
        /// </summary>
        public AElement GetElementAt(Point position)
        {
            foreach (AElement element in _elements)
            {
                if (element.Contains(position)) { return element; }
            }
            return null;
        }

        public List<AElement> GetAllElementsAt(Point position)
        {
            List<AElement> elements = new List<AElement>();
            foreach (AElement element in _elements)
            {
                if (element.Contains(position)) { elements.Add(element); }
            }
            return elements;
        }

        public int GetZOrder(AElement element)
        {
            return _elements.IndexOf(element);
        }

        public bool SetZOrder(AElement element, int index)
        {
            // An index equal to Count is allowed and means append. After the remove, an index past
            // the shortened list also appends.
            if (_elements.Contains(element) && index >= 0 && index <= _elements.Count)
            {
                _elements.Remove(element);
                if (index < _elements.Count) { _elements.Insert(index, element); }
                else { _elements.Add(element); }
                _dirty = true;
                return true;
            }
            return false;
        }

        public bool SetZOrderFirst(AElement element)
        {
            return this.SetZOrder(element, 0);
        }

        public bool SetZOrderLast(AElement element)
        {
            return this.SetZOrder(element, _elements.Count);
        }

        public void Preview()
        {
            PrintPreviewDialog pdialog = new PrintPreviewDialog();
            pdialog.Document = _print_document;
            pdialog.ShowDialog();
        }

        public void Print()
        {
            PrintDialog dialog = new PrintDialog();
            dialog.Document = _print_document;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _print_document.Print();
            }
        }

        /// <summary>
        /// Prints right away using the caller's dialog, without showing it.
        /// </summary>
        public void Print(PrintDialog dialog)
        {
            dialog.Document = _print_document;
            _print_document.Print();
        }

        public void NoFocus()
        {
            _dummy_control.Focus();
        }

        #endregion

        #region Draw

        /// <summary>
        /// Sets the quality of the figure draw.
        /// </summary>
        /// <param name="smoothing_mode">The drawing quality of figures.</param>
        /// <param name="pixel_offset_mode">The drawing setting of the diagram.</param>
        /// <param name="composing_quality">The merging quality of multiple layers.</param>
        public void SetDrawingQuality(SmoothingMode smoothing_mode, PixelOffsetMode pixel_offset_mode, CompositingQuality composing_quality)
        {
            bool lock_handled = this.lockDrawHandled();
            this.SmoothingMode = smoothing_mode;
            this.PixelOffsetMode = pixel_offset_mode;
            this.ComposingQuality = composing_quality;
            if (lock_handled) { this.unlockDrawHandled(); }
        }

        private void paint(PaintEventArgs e)
        {
            if (_wallpaper != null)
            {
                // Drawn before the zoom transform, in pixels. The cached wallpaper is the
                // control's size, so the clip rectangle serves as both source and destination.
                e.Graphics.DrawImage(_wallpaper,
                                     e.ClipRectangle,
                                     e.ClipRectangle,
                                     GraphicsUnit.Pixel);
            }

            // The zoom and quality settings are scoped to this container so they don't reach
            // base.OnPaint, and the scroll translation set in OnPaint is restored afterwards.
            GraphicsContainer gcontainer = e.Graphics.BeginContainer();
            Matrix originalmatrix = e.Graphics.Transform;
            e.Graphics.ScaleTransform(_zoom, _zoom);

            if (_drawing_optimized)
            {
                e.Graphics.SmoothingMode = _smoothing_mode_optimized;
                e.Graphics.PixelOffsetMode = _pixel_offset_mode_optimized;
                e.Graphics.CompositingQuality = _composing_quality_optimized;
            }
            else
            {
                e.Graphics.SmoothingMode = _smoothing_mode;
                e.Graphics.PixelOffsetMode = _pixel_offset_mode;
                e.Graphics.CompositingQuality = _composing_quality;
            }

            // Layers are drawn in list order, so later layers cover earlier ones. The order is
            // grid (when shown), actions, connect, then elements.
            foreach (PaintEventHandler painter in _layers) { painter(this, e); }

            e.Graphics.EndContainer(gcontainer);
            e.Graphics.Transform = originalmatrix;
        }

        public void AddLayer(PaintEventHandler painter)
        {
            _layers.Add(painter);
            this.invalidate();
        }

        public void InsertLayer(uint index, PaintEventHandler painter)
        {
            try
            {
                _layers.Insert((int)index, painter);

                // Every built-in index at or after the insertion point moves up one, so the grid
                // position and the protected indexes still point at the same painters.
                for (int i = 0; i < _main_layers_indexes.Count; i++)
                {
                    if (index <= _main_layers_indexes[i]) { _main_layers_indexes[i]++; }
                }

                this.invalidate();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool RemoveLayerAt(uint index)
        {
            if (!_main_layers_indexes.Contains(index))
            {
                _layers.RemoveAt((int)index);
                this.invalidate();
                return true;
            }
            return false;
        }

        public bool RemoveLayer(PaintEventHandler painter)
        {
            int index = _layers.IndexOf(painter);
            // index > 0 refuses both a painter that isn't in the list (-1) and whatever sits at
            // position 0.
            return (index > 0 && this.RemoveLayerAt((uint)index));
        }

        public int GetLayerIndex(PaintEventHandler painter)
        {
            return _layers.IndexOf(painter);
        }

        private void paintGridLayer(object sender, PaintEventArgs e)
        {
            // Works in diagram units because the graphics are already scaled by zoom; the lines
            // cover the control's pixel size divided by zoom. GridStep refuses a step of 0, which
            // would never advance.
            for (uint x = _grid_step; x < this.Width / _zoom; x += _grid_step)
            {
                e.Graphics.DrawLine(_grid_pen, x, 0, x, this.Height / _zoom);
            }
            for (uint y = _grid_step; y < this.Height / _zoom; y += _grid_step)
            {
                e.Graphics.DrawLine(_grid_pen, 0, y, this.Width / _zoom, y);
            }
        }

        private void paintActionsLayer(object sender, PaintEventArgs e)
        {
            if (this.UseSelectAreaAction && _select_area.IsPerforming)
            {
                Rectangle rectangle = e.ClipRectangle;
                if (rectangle.IntersectsWith(_select_area.DrawingRectangle))
                {
                    _select_area.Draw(e.Graphics);
                }
            }
            if (this.UseResizeAction && _resize.IsPerforming && _resize.Optimized)
            {
                if (e.ClipRectangle.IntersectsWith(_resize.DrawingRectangle))
                {
                    _resize.Draw(e.Graphics);
                }
            }
        }

        private void paintConnectLayer(object sender, PaintEventArgs e)
        {
            if (this.UseConnectAction && _connect.IsPerforming)
            {
                if (e.ClipRectangle.IntersectsWith(_connect.DrawingRectangle))
                {
                    _connect.Draw(e.Graphics);
                }
            }
        }

        private void paintElementsLayer(object sender, PaintEventArgs e)
        {
            // Drawn from the last element to the first, so element 0 ends up on top. This matches
            // GetElementAt, which returns the first match, so the topmost element is the one hit.
            // SetZOrderFirst therefore brings an element to the front.
            for (int i = _elements.Count - 1; i >= 0; i--)
            {
                AElement element = _elements[i];
                if (element.Visible && element.Intersected(e.ClipRectangle))
                {
                    element.Draw(e.Graphics);
                }
            }
        }

        /// <summary>
        /// Invalidations are dropped while the draw lock is held; the unlocking caller repaints
        /// everything. Calls from another thread are marshalled to the UI thread.
        /// </summary>
        protected virtual void invalidate(Rectangle rectangle)
        {
            if (!_draw_handled)
            {
                if (this.InvokeRequired)
                {
                    InvalidateRectangle method = new InvalidateRectangle(this.invalidate);
                    this.Invoke(method, new object[] { rectangle });
                }
                else
                {
                    this.Invalidate(rectangle);
                }
            }
        }

        protected virtual void invalidate(Region region)
        {
            if (!_draw_handled)
            {
                if (this.InvokeRequired)
                {
                    InvalidateRegion method = new InvalidateRegion(this.invalidate);
                    this.Invoke(method, new object[] { region });
                }
                else
                {
                    this.Invalidate(region);
                }
            }
        }

        private void regionInvalidated(object sender, InvalidateDiagramEventArgs e)
        {
            this.invalidate(e.InvalidateRegion);
        }

        protected virtual void invalidate()
        {
            this.invalidate(new Rectangle(Point.Empty, this.Size));
        }

        protected virtual void invalidate(AElement element)
        {
            this.invalidate(element.DrawingRectangle);
        }

        /// <summary>
        /// A single region-union invalidation for the whole list, skipped early while the lock is
        /// held.
        /// </summary>
        protected virtual void invalidate(List<AElement> invalidated_elements)
        {
            if (!_draw_handled && invalidated_elements != null)
            {
                Region region = new Region();
                foreach (AElement element in invalidated_elements)
                {
                    region.Union(element.DrawingRectangle);
                }
                this.invalidate(region);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Turns client pixels into diagram units by dividing by zoom. At zoom 2, pixel (100,50)
        /// becomes (50,25). Hit tests and actions work in these units.
        /// </summary>
        private MouseEventArgs apaptZoom(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, (int)(e.X / _zoom), (int)(e.Y / _zoom), e.Delta);
        }

        /// <summary>
        /// The reverse of apaptZoom, used when handing positions back to event subscribers.
        /// Truncation in both directions can lose up to one unit.
        /// </summary>
        private MouseEventArgs unapaptZoom(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, (int)(e.X * _zoom), (int)(e.Y * _zoom), e.Delta);
        }

        /// <summary>
        /// Takes the redraw lock only if nobody holds it. Returns true when this caller took it,
        /// and only that caller may unlock. Nested callers get false and leave the outer holder to
        /// repaint once.
        /// </summary>
        private bool lockDrawHandled()
        {
            if (!_draw_handled)
            {
                _draw_handled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Releasing the lock does one full invalidate, because every invalidate request made while
        /// it was held was dropped, not queued.
        /// </summary>
        private void unlockDrawHandled()
        {
            _draw_handled = false;
            this.invalidate();
        }

        #endregion
    }
}
