/*
 * Holds default values for the diagram, its elements, links, printing and routing as plain get/set
 * properties, grouped for property-grid display by System.ComponentModel Category attributes; no
 * setter checks or clamps its value. Several settings come in pairs, a full-quality one and an
 * Optimized one with cheaper defaults, covering the router, smoothing, pixel offset and
 * compositing. Two static helpers turn a Routers value into a new router instance and map an
 * instance back to its Routers value. Pens and brushes are handed out by reference, so changing a
 * returned pen changes the one stored here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using Aurora;
using Aurora.Diagramming.Routing;

namespace Aurora.Diagramming
{
    /// <summary>
    /// A Settings object is a collection of settings for the Diagram and its elements
    /// </summary>
    public class Settings
    {
        [Category("Actions")]
        private Brush _select_area_fill_brush = Brushes.Blue;
        /// <summary>
        /// Defaults to the shared system Brushes.Blue object, the same instance every Settings
        /// object and every other user of Brushes.Blue receives.
        /// </summary>
        public Brush SelectAreaFillBrush { get { return _select_area_fill_brush; } set { _select_area_fill_brush = value; } }

        #region Serialized
        #region Behavior
        /// <summary>
        /// Has no initializer, so a new Settings starts with the enum's zero value.
        /// </summary>
        private Actions.ActionType _action_type;
        [Category("Behavior")]
        public Actions.ActionType ActionType { get { return _action_type; } set { _action_type = value; } }
        private bool _resize_optimized = true;
        [Category("Behavior")]
        public bool ResizeOptimized { get { return _resize_optimized; } set { _resize_optimized = value; } }
        private bool _snap_to_grid = true;
        [Category("Behavior")]
        public bool SnapToGrid { get { return _snap_to_grid; } set { _snap_to_grid = value; } }
        /// <summary>
        /// The step defaults to 0.1 and the key to Control; neither is range-checked, so a zero or
        /// negative step is stored as given.
        /// </summary>
        private float _wheel_zoom_step = 0.1f;
        [Category("Behavior")]
        public float WheelZoomStep
        {
            get { return _wheel_zoom_step; }
            set { _wheel_zoom_step = value; }
        }
        private Keys _wheel_zoom_key = Keys.Control;
        [Category("Behavior")]
        public Keys WheelZoomKey { get { return _wheel_zoom_key; } set { _wheel_zoom_key = value; } }
        private bool _multiselect = true;
        [Category("Behavior")]
        public bool Multiselect { get { return _multiselect; } set { _multiselect = value; } }
        #endregion

        #region Routing

        /// <summary>
        /// Defaults to BASIC while RouterType defaults to ASTAR; the two are set independently and
        /// either can be turned into a router object with GetRouter.
        /// </summary>
        private Routers _optimized_router = Routers.BASIC;
        [Category("Routing")]
        public Routers OptimizedRouterType { get { return _optimized_router; } set { _optimized_router = value; } }
        private Routers _router = Routers.ASTAR;
        [Category("Routing")]
        public Routers RouterType { get { return _router; } set { _router = value; } }

        #endregion

        #region Diagram
        private float _zoom = 1f;
        [Category("Diagram")]
        public float Zoom { get { return _zoom; } set { _zoom = value; } }
        /// <summary>
        /// Unsigned, so negative spacing cannot be stored but zero can; the default of 20 equals
        /// the AStarStep default, though the two values are kept separately and AStarStep is an
        /// int.
        /// </summary>
        private uint _grid_step = 20;
        [Category("Diagram")]
        public uint GridStep { get { return _grid_step; } set { _grid_step = value; } }
        private Color _grid_color = Color.Gray;
        [Category("Diagram")]
        public Color GridColor { get { return _grid_color; } set { _grid_color = value; } }
        private DashStyle _grid_dash_style = DashStyle.Dot;
        [Category("Diagram")]
        public DashStyle GridDashStyle { get { return _grid_dash_style; } set { _grid_dash_style = value; } }
        private bool _grid_show = false;
        [Category("Diagram")]
        public bool GridShow { get { return _grid_show; } set { _grid_show = value; } }
        private SmoothingMode _smoothing_mode = SmoothingMode.HighQuality;
        [Category("Diagram")]
        public SmoothingMode SmoothingMode { get { return _smoothing_mode; } set { _smoothing_mode = value; } }
        private PixelOffsetMode _pixel_offset_mode = PixelOffsetMode.HighQuality;
        [Category("Diagram")]
        public PixelOffsetMode PixelOffsetMode { get { return _pixel_offset_mode; } set { _pixel_offset_mode = value; } }
        private CompositingQuality _composing_quality = CompositingQuality.HighQuality;
        [Category("Diagram")]
        public CompositingQuality ComposingQuality { get { return _composing_quality; } set { _composing_quality = value; } }
        /// <summary>
        /// The three Optimized settings default to None, None and HighSpeed, against HighQuality
        /// for their full-quality counterparts above; each member of a pair is changed on its own.
        /// </summary>
        private SmoothingMode _smoothing_mode_optimized = SmoothingMode.None;
        [Category("Diagram")]
        public SmoothingMode SmoothingModeOptimized { get { return _smoothing_mode_optimized; } set { _smoothing_mode_optimized = value; } }
        private PixelOffsetMode _pixel_offset_mode_optimized = PixelOffsetMode.None;
        [Category("Diagram")]
        public PixelOffsetMode PixelOffsetModeOptimized { get { return _pixel_offset_mode_optimized; } set { _pixel_offset_mode_optimized = value; } }
        private CompositingQuality _composing_quality_optimized = CompositingQuality.HighSpeed;
        [Category("Diagram")]
        public CompositingQuality ComposingQualityOptimized { get { return _composing_quality_optimized; } set { _composing_quality_optimized = value; } }
        #endregion

        #region Printing
        private bool _print_show_grid = false;
        [Category("Printing")]
        public bool PrintShowGrid { get { return _print_show_grid; } set { _print_show_grid = value; } }
        private bool _print_show_watermark = false;
        [Category("Printing")]
        public bool PrintShowWatermark { get { return _print_show_watermark; } set { _print_show_watermark = value; } }
        /// <summary>
        /// A new one-pixel black Pen is created for every Settings instance, so unlike the system
        /// brushes it is not shared between instances.
        /// </summary>
        private Pen _print_margin_pen = new Pen(Color.Black);
        [Category("Printing")]
        public Pen PrintMarginPen { get { return _print_margin_pen; } set { _print_margin_pen = value; } }
        #endregion

        #region Elements
        private Point _location = new Point(0, 0);
        [Category("Elements")]
        public Point Location { get { return _location; } set { _location = value; } }
        private Size _size = new Size(64, 64);
        [Category("Elements")]
        public Size Size { get { return _size; } set { _size = value; } }
        private bool _visible = true;
        [Category("Elements")]
        public bool Visible { get { return _visible; } set { _visible = value; } }
        private float _opacity = 1f;
        [Category("Elements")]
        public float Opacity { get { return _opacity; } set { _opacity = value; } }
        /// <summary>
        /// SelectionBorderWidth and SelectionBorderColor are the inputs SelectionBorderPen reads
        /// each time it builds a pen.
        /// </summary>
        private uint _select_border_width = 4;
        [Category("Elements")]
        public uint SelectionBorderWidth { get { return _select_border_width; } set { _select_border_width = value; } }
        private Color _select_border_color = Color.Gray;
        [Category("Elements")]
        public Color SelectionBorderColor { get { return _select_border_color; } set { _select_border_color = value; } }
        /// <summary>
        /// Each read builds a new Pen from a SmallCheckerBoard HatchBrush in the selection color
        /// over transparent, with SelectionBorderWidth as its width; later changes to color or
        /// width show up on the next read, and the caller holds the returned pen and its brush.
        /// </summary>
        [Browsable(false)]
        public Pen SelectionBorderPen { get { return new Pen(new HatchBrush(HatchStyle.SmallCheckerBoard, this._select_border_color, Color.Transparent), this._select_border_width); } }
        /// <summary>
        /// Like SelectAreaFillBrush, this default is the shared system Brushes.Aqua instance.
        /// </summary>
        private Brush _element_fill_brush = Brushes.Aqua;
        [Category("Elements")]
        public Brush ElementFillBrush { get { return _element_fill_brush; } set { _element_fill_brush = value; } }
        private Pen _element_border_pen = new Pen(Color.Black);
        [Category("Elements")]
        public Pen ElementBorderPen { get { return _element_border_pen; } set { _element_border_pen = value; } }
        /// <summary>
        /// Stored apart from ElementBorderPen, which is created with width 1; setting this value
        /// does not change that pen's width within this class.
        /// </summary>
        private uint _element_border_width = 2;
        [Category("Elements")]
        public uint ElementBorderWidth { get { return _element_border_width; } set { _element_border_width = value; } }
        private bool _show_shape_name = false;
        [Category("Elements")]
        public bool ShapeShowName { get { return _show_shape_name; } set { _show_shape_name = value; } }
        private string _shape_name = string.Empty;
        [Category("Elements")]
        public string ShapeName { get { return _shape_name; } set { _shape_name = value; } }
        /// <summary>
        /// A new 10-point regular Font in the generic sans-serif family is created for every
        /// Settings instance.
        /// </summary>
        private Font _shape_font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular);
        [Category("Elements")]
        public Font ShapeFont { get { return _shape_font; } set { _shape_font = value; } }
        private bool _show_shape_tooltip = false;
        [Category("Elements")]
        public bool ShapeShowTooltip { get { return _show_shape_tooltip; } set { _show_shape_tooltip = value; } }
        private string _shape_tooltip_text = string.Empty;
        [Category("Elements")]
        public string ShapeTooltipText { get { return _shape_tooltip_text; } set { _shape_tooltip_text = value; } }
        private Bitmap _shape_image = null;
        [Category("Elements")]
        public Bitmap ShapeImage { get { return _shape_image; } set { _shape_image = value; } }
        #endregion
        #region Links
        /// <summary>
        /// The line width is a float, while the arc radius below is an unsigned integer that
        /// defaults to 8.
        /// </summary>
        private float _link_lines_width = 2f;
        [Category("Links")]
        public float LinkLinesWidth { get { return _link_lines_width; } set { _link_lines_width = value; } }
        private uint _link_arc_radius = 8;
        [Category("Links")]
        public uint LinkArcRadius { get { return _link_arc_radius; } set { _link_arc_radius = value; } }
        private Color _link_color = Color.DarkCyan;
        [Category("Links")]
        public Color LinkColor { get { return _link_color; } set { _link_color = value; } }
        private Brush _link_selection_brush = Brushes.White;
        [Category("Links")]
        public Brush LinkSelectionBrush { get { return _link_selection_brush; } set { _link_selection_brush = value; } }
        /// <summary>
        /// By default a link starts with a CIRCLE endpoint and ends with an ARROW endpoint.
        /// </summary>
        private Elements.LinkEndpointStyle _link_origin_style = Elements.LinkEndpointStyle.CIRCLE;
        [Category("Links")]
        public Elements.LinkEndpointStyle LinkOriginStyle { get { return _link_origin_style; } set { _link_origin_style = value; } }
        private Elements.LinkEndpointStyle _link_destination_style = Elements.LinkEndpointStyle.ARROW;
        [Category("Links")]
        public Elements.LinkEndpointStyle LinkDestinationStyle { get { return _link_destination_style; } set { _link_destination_style = value; } }
        #endregion

        #region AStar
        private uint _astar_element_penalty_factor = 5;
        /// <summary>
        /// The A* settings share the Routing category with the router choices above, so they are
        /// grouped together in a property grid.
        /// </summary>
        [Category("Routing")]
        [Description("Tells to how many line changes is equals a crossing element")]
        public uint AStarElementPenaltyFactor { get { return _astar_element_penalty_factor; } set { _astar_element_penalty_factor = value; } }
        /// <summary>
        /// Both A* movement options default to false and are stored without any check against each
        /// other.
        /// </summary>
        private bool _astar_can_go_through_obstacles = false;
        [Category("Routing")]
        public bool AStarCanGoThroughObstacles { get { return _astar_can_go_through_obstacles; } set { _astar_can_go_through_obstacles = value; } }
        private bool _astar_can_go_diagonal = false;
        [Category("Routing")]
        public bool AStarCanGoDiagonal { get { return _astar_can_go_diagonal; } set { _astar_can_go_diagonal = value; } }
        private int _astar_step = 20;
        [Category("Routing")]
        public int AStarStep { get { return _astar_step; } set { _astar_step = value; } }
        /// <summary>
        /// Holds a Routers value rather than an instance; it defaults to BASIC and becomes a router
        /// object only when passed to GetRouter.
        /// </summary>
        private Routers _astar_alternate_router = Routers.BASIC;
        [Category("Routing")]
        public Routers AStarAlternateRouter { get { return _astar_alternate_router; } set { _astar_alternate_router = value; } }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new router each call: BASIC and DIRECT get parameterless instances, only ASTAR
        /// receives the diagram, and any other Routers value falls through to null.
        /// </summary>
        public static IRouter GetRouter(Routers type, Diagram diagram)
        {
            switch (type)
            {
                case Routers.BASIC: return new Basic();
                case Routers.DIRECT: return new Direct();
                case Routers.ASTAR: return new AStar(diagram);
            }
            return null;
        }

        public static Routers GetRouterType(IRouter router)
        {
            // Tests the instance against Direct, then Basic, then AStar, returning the first
            // match, so the order of these checks decides the result for a type that matches more
            // than one.
            if (router != null)
            {
                if (router is Direct) return Routers.DIRECT;
                if (router is Basic) return Routers.BASIC;
                if (router is AStar) return Routers.ASTAR;
            }
            // Reached for a null router or one of none of the three tested types; the result is -1
            // cast to Routers.
            return (Routers)(-1);
        }

        #endregion
    }
}
