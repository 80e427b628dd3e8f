// Stand-in: DockPanelSuite 3.1.1 ships no concrete theme, and its theme packages are not served
// here. A DockPanel needs a Theme with all its factories before a dock window shows; this is the
// smallest ThemeBase that draws plain tabs, pane captions and auto-hide strips. Docking by drag
// gets no indicators (the program's windows don't allow it).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.DockTheme
{
    public class PlainDockTheme : ThemeBase
    {
        public PlainDockTheme()
        {
            PlainFactories f = new PlainFactories();
            Extender.DockPaneCaptionFactory = f;
            Extender.DockPaneStripFactory = f;
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.DockIndicatorFactory = f;
        }
    }

    internal class PlainFactories : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
        DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
        DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
        DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
        DockPanelExtender.IDockIndicatorFactory
    {
        public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
        public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainStrip(pane); }
        public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
        public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
        public DockWindow CreateDockWindow(DockPanel panel, DockState state) { return new PlainDockWindow(panel, state); }
        public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
        public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
        public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new NoIndicator(); }
        public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new NoIndicator(); }
        public DockOutlineBase CreateDockOutline() { return new NoOutline(); }
        public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
    }

    /// <summary>
    /// Caption of a tool window pane: its text on the active or inactive caption colour.
    /// </summary>
    internal class PlainCaption : DockPaneCaptionBase
    {
        public PlainCaption(DockPane pane) : base(pane) { }

        protected override int MeasureHeight() { return Font.Height + 6; }

        /// <summary>
        /// Only the background and the caption text are painted. The DockPanelSuite theme packages'
        /// captions also draw close, auto-hide and options buttons, and this caption has none of
        /// them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            bool active = DockPane.IsActivated;
            using (Brush back = new SolidBrush(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption))
                e.Graphics.FillRectangle(back, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle,
                active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnRefreshChanges() { Invalidate(); }
    }

    /// <summary>
    /// Tab strip of a pane: one plain box per content, the active one white. A tool window pane
    /// with a single content shows no strip.
    /// </summary>
    internal class PlainStrip : DockPaneStripBase
    {
        public PlainStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override int MeasureHeight()
        {
            return (Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count <= 1) ? 0 : Font.Height + 8;
        }

        private Rectangle tabBounds(int index)
        {
            int x = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                if (i == index)
                    return new Rectangle(x, 0, w, Height - 1);
                x += w;
            }
            return Rectangle.Empty;
        }

        protected override Rectangle GetTabBounds(Tab tab) { return tabBounds(Tabs.IndexOf(tab)); }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
                if (tabBounds(i).Contains(point))
                    return i;
            return -1;
        }

        /// <summary>
        /// The body is empty, so a tab that runs past the strip's width is never scrolled into
        /// view. The theme packages' strips have an overflow button with a menu of tabs, and this
        /// strip has no such button.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content) { }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
            return path;
        }

        /// <summary>
        /// Each tab is painted as a filled box with its text and nothing else. The theme packages'
        /// document tabs also carry a close button and a highlight when the mouse is over them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            for (int i = 0; i < Tabs.Count; i++)
            {
                Rectangle r = tabBounds(i);
                bool active = Tabs[i].Content == DockPane.ActiveContent;
                e.Graphics.FillRectangle(active ? Brushes.White : SystemBrushes.ControlLight, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnRefreshChanges() { Invalidate(); }
    }

    /// <summary>
    /// Strips of the auto-hidden windows along the panel's edges, one box per content.
    /// </summary>
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] STATES = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

        public PlainAutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override int MeasureHeight() { return Font.Height + 8; }

        private IEnumerable<KeyValuePair<Tab, Rectangle>> tabs()
        {
            foreach (DockState state in STATES)
            {
                Rectangle strip = GetTabStripRectangle(state);
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                int offset = 0;
                PaneCollection panes = GetPanes(state);
                for (int p = 0; p < panes.Count; p++)
                {
                    for (int t = 0; t < panes[p].AutoHideTabs.Count; t++)
                    {
                        Tab tab = panes[p].AutoHideTabs[t];
                        int len = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 16;
                        Rectangle r = vertical ? new Rectangle(strip.X, strip.Y + offset, strip.Width, len)
                                               : new Rectangle(strip.X + offset, strip.Y, len, strip.Height);
                        offset += len;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, r);
                    }
                }
            }
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (KeyValuePair<Tab, Rectangle> kv in tabs())
                if (kv.Key == tab)
                    return kv.Value;
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (KeyValuePair<Tab, Rectangle> kv in tabs())
                if (kv.Value.Contains(point))
                    return kv.Key.Content;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
            foreach (KeyValuePair<Tab, Rectangle> kv in tabs())
            {
                Rectangle r = kv.Value;
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    if (r.Height > r.Width)
                        f.FormatFlags = StringFormatFlags.DirectionVertical;
                    e.Graphics.DrawString(kv.Key.Content.DockHandler.TabText, Font, SystemBrushes.ControlText, r, f);
                }
            }
        }

        /// <summary>
        /// The strip control spans the whole panel and the library clips it with a Region, which
        /// Mono does not apply to child windows; kept behind the dock windows, only its edges show.
        /// </summary>
        protected override void OnRefreshChanges()
        {
            if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                SendToBack();
            Invalidate();
        }
    }

    /// <summary>
    /// Drag indicator that is never shown and never hit.
    /// </summary>
    internal class NoIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
    {
        public Point Location { get; set; }
        public bool Visible { get; set; }
        public DockStyle Status { get; set; }
        public int Left { get { return Location.X; } }
        public int Top { get { return Location.Y; } }
        public int Right { get { return Location.X; } }
        public int Bottom { get { return Location.Y; } }
        public int Width { get { return 0; } }
        public int Height { get { return 0; } }
        public Rectangle ClientRectangle { get { return Rectangle.Empty; } }
        public Rectangle Bounds { get { return new Rectangle(Location, Size.Empty); } }
        public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
        public DockStyle HitTest(Point pt) { return DockStyle.None; }
    }

    internal class PlainDockWindow : DockWindow
    {
        public PlainDockWindow(DockPanel panel, DockState state) : base(panel, state) { }
    }

    internal class NoOutline : DockOutlineBase
    {
        /// <summary>
        /// Nothing is shown while a pane is dragged. The theme packages' outlines show a
        /// translucent frame over the place where the pane would dock.
        /// </summary>
        protected override void OnShow() { }
        protected override void OnClose() { }
    }
}
