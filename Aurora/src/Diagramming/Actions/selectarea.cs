using System;
using System.Linq;
using System.Drawing;
using Aurora.Utils;
using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Actions
{
    /// <summary>
    /// Represents the action that selects several elements together in an Diagram.
    /// <remarks>
    /// It ensures that the diagram refresh is optimized (performance).
    /// </remarks>
    /// </summary>
    public class SelectArea : IAction
    {
        public event Events.InvalidateDiagramEventHandler Invalidated;
        
        protected void onInvalidated(Region invalidated_region)
        {
            if (Invalidated != null)
            {
                Invalidated(this, new Events.InvalidateDiagramEventArgs(invalidated_region));
            }
        }

        /// <summary>
        /// Public Diagram event that informs when the action has started.
        /// </summary>
        public event EventHandler Started;
        
        protected void onStarted()
        {
            if (Started != null)
            {
                Started(this, null);
            }
        }

        /// <summary>
        /// Public Diagram event that informs when the action has finished.
        /// </summary>
        public event EventHandler Finished;

        protected void onFinished()
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        /// <summary>
        /// The diagram instance that the action is currently working on.
        /// </summary>
        private Diagram _diagram;

        /// <summary>
        /// Indicates whether the action is currently selecting an area.
        /// </summary>
        private bool _was_selecting;

        /// <summary>
        /// The area that the user will select any element within.
        /// </summary>
        private SimpleRectangle _selection_area;

        /// <summary>
        /// The origin of the selection action.
        /// </summary>
        private Point _origin;

        /// <summary>
        /// Instantiates a new <see cref="SelectArea"/> action.
        /// </summary>
        /// <param name="diagram">The diagram the action is going to affect.</param>
        public SelectArea(Diagram diagram)
        {
            this._diagram = diagram;
            this._was_selecting = false;

            this._selection_area = new SimpleRectangle(this._diagram);
            this._selection_area.FillBrush = _diagram.Settings.SelectAreaFillBrush;
            this._selection_area.Opacity = 0.1f;
            this._selection_area.Visible = false;

            // The brush is copied, not linked, so it has to be reassigned whenever the diagram
            // settings change.
            this._diagram.SettingsChanged += delegate { this._selection_area.FillBrush = _diagram.Settings.SelectAreaFillBrush; };
        }

        /// <summary>
        /// Performs the initial code related to the action.
        /// </summary>
        /// <param name="start_point">The mouse position.</param>
        public void Start(Point start_point)
        {
            this._origin = start_point;
            // Clearing this flag lets the first Perform after Start switch the diagram into
            // optimized drawing.
            this._was_selecting = false;

            this._selection_area.Location = start_point;
            this._selection_area.Size = Size.Empty;
            this._selection_area.Visible = true;
            // Every drag starts from an empty selection, so only elements under the dragged area
            // end up selected.
            this._diagram.DeselectAll();

            onStarted();
        }

        /// <summary>
        /// Indicates whether the action is performing or not.
        /// </summary>
        public bool IsPerforming
        {
            // Visibility of the selection rectangle doubles as the running state: Start sets it
            // and Stop clears it.
            get { return this._selection_area.Visible; }
        }

        /// <summary>
        /// Performs the acual action work.
        /// </summary>
        /// <param name="mouse">The mouse position.</param>
        public void Perform(Point mouse)
        {
            if (!this._was_selecting)
            {
                this._was_selecting = true;
                // Optimized drawing is enabled once per drag and turned back off in Stop.
                this._diagram.DrawingOptimized = true;
            }

            Rectangle old_selection_drawing_rectangle = this._selection_area.DrawingRectangle;

            // set it to the plane
            this._selection_area.Location = new Point(Math.Min(this._origin.X, mouse.X), Math.Min(this._origin.Y, mouse.Y));
            // Min and Abs normalize the rectangle, so dragging in any direction from the origin
            // yields a non-negative size.
            this._selection_area.Size = new Size(Math.Abs(this._origin.X - mouse.X), Math.Abs(this._origin.Y - mouse.Y));

            Rectangle new_selection_drawing_rectangle = this._selection_area.DrawingRectangle;

            // The invalidated region collects the old and new selection bounds and every element
            // whose state changes, so only those areas are redrawn.
            Region selection_clips_region = new Region(Rectangle.Empty);
            // redraw only affected elements

            // unselect elements that previoulsy was selected, but now aren't
            selection_clips_region.Union(old_selection_drawing_rectangle);
            // Deselect removes the item from SelectedElements, so the index is stepped back to
            // avoid skipping the next one.
            for (int i = 0; i < this._diagram.SelectedElements.Count; i++)
            {
                if (!new_selection_drawing_rectangle.IntersectsWith(this._diagram.SelectedElements[i].DrawingRectangle))
                {
                    selection_clips_region.Union(this._diagram.SelectedElements[i].DrawingRectangle);

                    this._diagram.Deselect(this._diagram.SelectedElements[i]);
                    i--;
                }
            }

            // set drawable clips for unselected elements
            this.onInvalidated(selection_clips_region);

            // A fresh region is built for the newly selected elements and raised as a second
            // invalidation.
            selection_clips_region = new Region(Rectangle.Empty);

            // select elements that previously wasn't selected, but now are
            selection_clips_region.Union(new_selection_drawing_rectangle);
            foreach (AElement element in _diagram.Elements)
            {
                // An element is selected when its drawing rectangle merely touches the area. Full
                // containment is not required.
                if (!this._diagram.SelectedElements.Contains(element) && new_selection_drawing_rectangle.IntersectsWith(element.DrawingRectangle))
                {
                    this._diagram.Select(element);
                    selection_clips_region.Union(element.DrawingRectangle);
                }
            }

            // set drawable clips for selected elements
            this.onInvalidated(selection_clips_region);
        }

        /// <summary>
        /// Performs the final code related to the action.
        /// </summary>
        public void Stop()
        {
            this._selection_area.Visible = false;
            this._diagram.DrawingOptimized = false;

            onFinished();
        }

        public Rectangle DrawingRectangle
        {
            get
            {
                return this._selection_area.DrawingRectangle;
            }
        }

        public void Draw(Graphics g)
        {
            this._selection_area.Draw(g);
        }
    }
}
