#region Imports

using System;
using System.Linq;

using System.Drawing;

#endregion

namespace Aurora.Diagramming.Routing {
    /// <summary>
    /// Element on an AStarStack.
    /// </summary>
    public class AStarStackElement {

        #region Attributes

        private Point _point;
        private Point _previous;
        private uint _cost;
        private uint _heuristic_cost;

        private double _previous_angle;
        private double _angle;

        #endregion

        #region Public access

        #region Methods

        /// <param name="point">The point.</param>
        /// <param name="previous">The parent subpoint on the route.</param>
        public AStarStackElement(Point point, Point previous, uint cost, uint heuristic_cost, double previous_angle) {
            this._point = point;
            this._previous = previous;
            this._cost = cost;
            this._heuristic_cost = heuristic_cost;
            this._previous_angle = previous_angle;
            // Atan gives the slope angle in (-PI/2, PI/2), so a segment and its reverse share one
            // angle; vertical segments are special-cased to PI/2 to avoid dividing by zero.
            // Example: (0,0) to (3,3) gives PI/4.
            _angle = (_previous.X == _point.X) ? Math.PI / 2 : Math.Atan((double)(_point.Y - _previous.Y) / (_point.X - _previous.X));
        }

        /// <summary>
        /// Without a previous angle it is taken as 0, the horizontal direction, so a horizontal
        /// first step has no turn penalty.
        /// </summary>
        public AStarStackElement(Point point, Point previous, uint cost, uint heuristic_cost)
            : this(point, previous, cost, heuristic_cost, 0) {
        }

        public override string ToString() {
            return _point + " <- " + _previous + " [->" + _cost + " ; ~" + _heuristic_cost + "->]";
        }
        #endregion

        #region Properties

        /// <summary>
        /// The point.
        /// </summary>
        public Point Point { get { return _point; } }

        /// <summary>
        /// The parent subpoint on the route.
        /// </summary>
        public Point Previous { get { return _previous; } }

        /// <summary>
        /// The cost for get from the first point to this one (computed).
        /// </summary>
        public uint Cost {
            get { return _cost; }
            // Writable so a cheaper path to the same point can be recorded; this does not change
            // the element's key or its place in the stack.
            set { _cost = value; }
        }

        /// <summary>
        /// The cost for get from this point to the last one (evaluated).
        /// </summary>
        public uint HeuristicCost { get { return _heuristic_cost; } }

        public double PreviousAngle { get { return _previous_angle; } }

        public double Angle { get { return _angle; } }

        /// <summary>
        /// Angle between the previous line and the following one in radians.
        /// </summary>
        public double AngleEvaluation {
            get {
                // 0 for a straight continuation and PI/2 for a right-angle turn; the value ranges
                // from 0 to PI, which lets the stack prefer straighter paths among equal keys.
                return Math.Abs(_angle - _previous_angle);
            }
        }
        /// <summary>
        /// Evaluation of the stairway style.
        /// </summary>
        public double AngleStairwayEvaluation {
            get {
                // 0 at a right-angle turn and PI/2 for straight or fully reversed directions; a
                // lower value favours stair-step routes.
                return Math.Abs(Math.PI / 2 - AngleEvaluation);
            }
        }

        #endregion

        #endregion
    }
}
