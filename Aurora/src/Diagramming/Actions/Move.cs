using System;
using System.Collections.Generic;
using System.Drawing;

using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Events;

namespace Aurora.Diagramming.Actions
{
    /// <summary>
    /// A Move object is used by a Diagram displaying it to move some elements
    /// </summary>
    public class Move : IAction
    {
        private Diagramming.Diagram _diagram;

        /// <summary>
        /// Set by the first Perform after Start. It lets a session that was started but never
        /// dragged end without having switched drawing modes.
        /// </summary>
        private bool _was_moving;
        private bool _is_moving;
        /// <summary>
        /// Every Perform offsets from this point and from the stored original locations, not from
        /// the last position. Clamping and snapping therefore never accumulate drift over a drag.
        /// </summary>
        private Point _first_mouse_position;
        private List<AElement> _moving_elements;
        /// <summary>
        /// Index i matches index i of _moving_elements. Start fills both lists in the same order.
        /// </summary>
        private List<Point> _moving_elements_original_location;


        #region Events

        public event InvalidateDiagramEventHandler Invalidated;
        protected void onInvalidated(Region invalidated_region)
        {
            if (Invalidated != null)
                Invalidated(this, new InvalidateDiagramEventArgs(invalidated_region));
        }

        public event EventHandler Started;
        protected void onStarted()
        {
            if (Started != null)
                Started(this, null);
        }

        public event EventHandler Finished;
        protected void onFinished()
        {
            if (Finished != null)
                Finished(this, null);
        }

        #endregion

        /// <summary>
        /// Creates a new Move action object
        /// </summary>
        /// <param name="diagram">The diagram on which the move happens</param>
        public Move(Diagram diagram)
        {
            _diagram = diagram;
            _is_moving = false;
            _was_moving = false;
        }

        /// <summary>
        /// Initiates a move session.
        /// </summary>
        /// <param name="mouse">The current mouse position</param>
        /// <param name="moving_elements">The elements to move</param>
        public void Start(Point mouse, List<AElement> moving_elements)
        {
            _first_mouse_position = mouse;
            // With a null list nothing is set up and IsPerforming stays false.
            _moving_elements = moving_elements;
            if (_moving_elements != null)
            {
                _moving_elements_original_location = new List<Point>(_moving_elements.Count);
                Region invalidated = new Region();
                foreach (AElement element in _moving_elements)
                {
                    _moving_elements_original_location.Add(element.Location);
                    // Dims the dragged elements. Stop doubles opacity to undo this.
                    element.Opacity /= 2;
                    invalidated.Union(element.DrawingRectangle);
                }
                _is_moving = true;
                _was_moving = false;
                onInvalidated(invalidated);
                onStarted();
            }
        }
        /// <summary>
        /// Returns true if a move session is in action, false otherwise.
        /// </summary>
        public bool IsPerforming { get { return _is_moving; } }
        /// <summary>
        /// Returns true once the current session has moved the elements at least once.
        /// </summary>
        public bool HasPerformed { get { return _was_moving; } }
        /// <summary>
        /// Executes a part of the move using the given mouse position
        /// </summary>
        /// <param name="mouse">The current mouse position</param>
        public void Perform(Point mouse)
        {
            if (!_was_moving)
            {
                _was_moving = true;
                // Optimized drawing is switched on only once actual movement begins.
                _diagram.DrawingOptimized = true;
            }

            //element visual move
            int dx = mouse.X - _first_mouse_position.X;
            int dy = mouse.Y - _first_mouse_position.Y;
            Region invalidated_region = new Region();
            // Both lists are read by index, so they must stay the same length for the whole
            // session.
            for (int i = 0; i < _moving_elements.Count; i++)
            {
                // The rectangle is added before and after the move so that both the vacated area
                // and the new area repaint.
                invalidated_region.Union(_moving_elements[i].DrawingRectangle);

                Point new_loc = _moving_elements_original_location[i];
                new_loc.Offset(dx, dy);
                // Left and top are clamped first, then right and bottom. If an element is wider
                // than the diagram, the right clamp wins and X ends up negative: width 50 in a
                // 40-wide diagram gives X = -10.
                if (new_loc.X < 0) new_loc.X = 0;
                if (new_loc.Y < 0) new_loc.Y = 0;
                if (new_loc.X > _diagram.Width - _moving_elements[i].Size.Width) new_loc.X = _diagram.Width - _moving_elements[i].Size.Width;
                if (new_loc.Y > _diagram.Height - _moving_elements[i].Size.Height) new_loc.Y = _diagram.Height - _moving_elements[i].Size.Height;
                if (_diagram.SnapToGrid)
                {
                    // Rounds to the nearest grid line, with ties going down. With step 20: X 29
                    // gives 20, X 31 gives 40, and X 30 gives 20 because 10 is not greater than
                    // 10.
                    int diff = new_loc.X % (int)_diagram.GridStep;
                    if (diff > _diagram.GridStep / 2) new_loc.X += (int)_diagram.GridStep - diff;
                    else new_loc.X -= diff;
                    diff = new_loc.Y % (int)_diagram.GridStep;
                    if (diff > _diagram.GridStep / 2) new_loc.Y += (int)_diagram.GridStep - diff;
                    else new_loc.Y -= diff;
                }
                _moving_elements[i].Location = new_loc;
                invalidated_region.Union(_moving_elements[i].DrawingRectangle);
            }

            onInvalidated(invalidated_region);

        }
        /// <summary>
        /// Terminates the move session.
        /// </summary>
        public void Stop()
        {
            Region invalidated_region = new Region(); 
            foreach (AElement element in _moving_elements)
            {
                element.Opacity *= 2;
                invalidated_region.Union(element.DrawingRectangle);
            }
            // State is reset before Finished is raised, so handlers see IsPerforming as false.
            _diagram.DrawingOptimized = false;
            _is_moving = false;
            onFinished();
        }
    }
}
