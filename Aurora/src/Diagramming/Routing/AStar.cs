using System;
using System.Collections.Generic;

using System.Drawing;
using Aurora.Diagramming.Elements;
using Aurora.Utils;

namespace Aurora.Diagramming.Routing {
    /// <summary>
    /// A star router returns the route giving the shortest path. The router explores
    /// all possible way in the diagram in order to return an optimal path.
    /// </summary>
    public class AStar : IRouter {
        /// <summary>
        /// Represent a A star research algorithm.
        /// </summary>
        /// <param name="origin">Origin of the route</param>
        /// <param name="destination">Destination of the route</param>
        /// <param name="path_cost">Output parameter containing the cost of the associated path</param>
        /// <returns>A list of point describing the drawing route</returns>
        private delegate List<Point> Algorithm(Point origin, Point destination, Point destination_centre, out uint path_cost);

        /// <summary>
        /// Return a list of neighbours given a reference point.
        /// </summary>
        /// <param name="reference">Reference point</param>
        /// <returns>List of neighbours</returns>
        private delegate List<Point> Neighbours(Point reference);

        private Diagram _diagram;
        private SortedAStarStack _closed_list;
        private Algorithm _algorithm;
        private Neighbours _neighbours;

        private IRouter _alternate_router;

        private bool _can_obstacle;
        private bool _diagonal;
        private int _step;
        private float _penalty;

        public AStar(Diagram diagram) {
            _diagram = diagram;
            _closed_list = new SortedAStarStack();
            _step = _diagram.Settings.AStarStep;
            _penalty = _diagram.Settings.AStarElementPenaltyFactor;

            // Fallback used when no A* route is found; the AlternateRouter setter rejects routers
            // that cannot guarantee a path.
            this.AlternateRouter = Settings.GetRouter(_diagram.Settings.AStarAlternateRouter, diagram);

            this.CanGoThroughObstacles = _diagram.Settings.AStarCanGoThroughObstacles;
            this.CanGoDiagonal = _diagram.Settings.AStarCanGoDiagonal;            
        }

        /// <summary>
        /// Returns the number of elements located between two locations.
        /// </summary>
        /// <param name="origin">The first location</param>
        /// <param name="destination">The second location</param>
        /// <returns>The number of elements located between the two locations</returns>
        private int elementsBetween(Point origin, Point destination) {
            int count = 0;
            Line line = new Line(origin, destination);

            foreach (AElement e in _diagram.Elements) {
                if (!(e is Link)) {
                    Rectangle rect = new Rectangle(e.Location, e.Size);
                    // Using inflate allow to be sure that an element should not be
                    // too closed to another one.
                    rect.Inflate(1, 1);                    
                    if (line.IntersectsWith(rect)) count++;
                }
            }

            return count;
        }

        private int elementsBetween(Point origin, Point destination, Point global_origin, Point global_destination) {
            int count = 0;
            Line line = new Line(origin, destination);

            foreach (AElement e in _diagram.Elements) {
                if (!(e is Link)) {
                    Rectangle rect = new Rectangle(e.Location, e.Size);
                    // Using inflate allow to be sure that an element should not be
                    // too closed to another one.
                    rect.Inflate(1, 1);
                    // Touching the border does not count here, and the segment's end points count
                    // as inside only when they are not the route's own ends, which sit on the
                    // connected elements.
                    if (line.IntersectsNoBorderWith(rect) || (origin != global_origin && rect.Contains(origin)) || (destination != global_destination && rect.Contains(destination))) count++;
                }
            }

            return count;
        }

        private List<Point> getNeighbours(Point reference) {
            List<Point> points = new List<Point>();

            // Checks only the four axis neighbours at ±Step; stepping by 2*Step skips the
            // reference point itself. E.g. Step 10 at (50,50) gives
            // (40,50),(60,50),(50,40),(50,60), dropping any off the diagram.
            for (int x = (int)(reference.X-Step) ; x<=reference.X+Step ; x+=2*(int)Step) {
                if (x >= 0 && x <_diagram.Width) {
                    points.Add(new Point(x, reference.Y));
                }
            }            

            for (int y = (int)(reference.Y-Step) ; y<=reference.Y+Step ; y+=2*(int)Step) {
                if (y >= 0 && y <_diagram.Height) {
                    points.Add(new Point(reference.X, y));
                }
            }

            return points;
        }

        private List<Point> getNeighboursDiagonal(Point reference) {
            List<Point> points = new List<Point>();

            // Covers the 3x3 grid at ±Step, including diagonals, minus the centre point: up to 8
            // neighbours.
            for (int x = (int)(reference.X - Step) ; x<=reference.X+Step ; x+=(int)Step) {
                for (int y = (int)(reference.Y - Step) ; y<=reference.Y+Step ; y+=(int)Step) {
                    if (x >= 0 && x <_diagram.Width && y >= 0 && y <_diagram.Height) {
                        if (x != reference.X || y != reference.Y) points.Add(new Point(x, y));
                    }
                }
            }            
            return points;
        }

        private bool candidate(Point reference, Point destination) {
            // The grid rarely lands exactly on the destination, so search stops once within Step+1
            // on both axes; recreatePath then bridges the gap.
            return (Math.Abs(reference.X - destination.X) <= (Step+1) &&
                   Math.Abs(reference.Y - destination.Y) <= (Step+1));
        }

        /// <summary>
        /// On an empty open list (no path), returns an empty route with cost 0; callers treat an
        /// empty route as a failure.
        /// </summary>
        private List<Point> recreatePath(SortedAStarStack open_list, SortedAStarStack closed_list, Point destination, Point destination_centre, out uint cost) {
            cost = 0;
            List<Point> route = new List<Point>();

            if (open_list.Count > 0) {                
                // The head of the open list is the candidate that ended the search.
                KeyValuePair<uint, AStarStackElement> current_pair = open_list.Pop();
                route.Add(current_pair.Value.Point);
                cost = current_pair.Value.Cost;                

                // The origin is stored as its own predecessor, which ends the walk back.
                while (current_pair.Value.Point != current_pair.Value.Previous) {
                    closed_list.FindValue(current_pair.Value.Previous, out current_pair);
                    // Collinear points are merged: when the new point lines up on the same axis as
                    // the first two, it replaces the first instead of being inserted, so straight
                    // runs keep only their end points.
                    if (route.Count >= 2 && (current_pair.Value.Point.X == route[0].X && route[0].X == route[1].X
                        || current_pair.Value.Point.Y == route[0].Y && route[0].Y == route[1].Y)) route[0] = current_pair.Value.Point;
                    else route.Insert(0, current_pair.Value.Point);
                }

                // Moves the last leg onto the destination along its dominant axis, then tries
                // shifting the last two points by the leftover offset toward a step boundary,
                // keeping the shift only if that segment crosses no element.
                if (route[route.Count-1] != destination && route.Count >= 2) {
                    int px = 0;
                    int py = 0;
                    bool add_px = true;
                    if (Math.Abs(destination_centre.Y - route[route.Count - 1].Y) > 
                        Math.Abs(destination_centre.X - route[route.Count - 1].X)) {
                        if (route[route.Count - 1].Y == route[route.Count - 2].Y) route[route.Count - 1] = new Point(destination.X, route[route.Count - 1].Y);
                        else route.Add(new Point(destination.X, route[route.Count - 1].Y));
                        py = destination.Y - route[route.Count - 1].Y;
                        add_px = (py > 0);
                        // py becomes Step minus the remaining distance, with sign folded in; e.g.
                        // Step 10, remaining 4 gives py 6 with add_px true, so both points move up
                        // by 6.
                        py = (add_px ? _step - py : _step + py);
                    }
                    else {
                        if (route[route.Count - 1].X == route[route.Count - 2].X) route[route.Count - 1] = new Point(route[route.Count-1].X, destination.Y);
                        else route.Add(new Point(route[route.Count-1].X, destination.Y));
                        px = destination.X - route[route.Count - 1].X;
                        add_px = (px > 0);
                        px = (add_px ? _step - px : _step + px);   
                    }

                    Point temp_point_1 = (add_px) ? new Point(route[route.Count - 2].X - px, route[route.Count - 2].Y - py) :
                        new Point(route[route.Count - 2].X + px, route[route.Count - 2].Y + py);

                    if (elementsBetween(temp_point_1, route[route.Count - 1]) == 0) {
                        route[route.Count - 2] = temp_point_1;
                        route[route.Count - 1] = (add_px) ? new Point(route[route.Count - 1].X - px, route[route.Count - 1].Y - py) :
                            new Point(route[route.Count - 1].X + px, route[route.Count - 1].Y + py);
                    }

                    if (route[route.Count - 1] != destination) route.Add(destination);
                }
                // An origin already within one step of the destination ends the search at once,
                // leaving the origin alone; the destination closes that route too.
                else if (route[route.Count - 1] != destination) route.Add(destination);
            }

            return route;
        }

        /// <summary>
        /// Create a path between origin and destination points. This algorithm
        /// doesn't take into account the obstacles when choosing the neighbours
        /// and thus can cross some of them. If the path is impossible to build,
        /// the output list will be empty.
        /// </summary>
        /// <param name="origin">Origin of the route</param>
        /// <param name="destination">Destination of the route</param>
        /// <param name="destination_centre">Centre of the destination element</param>
        /// <param name="path_cost">Output parameter containing the cost of the associated path</param>
        /// <returns>A list of point describing the drawing route</returns>
        private List<Point> aStarNoObstacle(Point origin, Point destination, Point destination_centre, out uint path_cost) {
            SortedAStarStack open_list = new SortedAStarStack();

            // The origin is its own predecessor, with cost 0 and Manhattan distance as heuristic.
            open_list.Add(origin, origin, 0, Distances.ManhattanDistance(origin, destination));

            while (open_list.Count > 0 && !candidate(open_list.GetElementAt(0).Value.Point, destination)) {
                KeyValuePair<uint, AStarStackElement> kvp = open_list.Pop();
                _closed_list.Add(kvp);

                foreach (Point p in _neighbours(kvp.Value.Point)) {
                    if (!_closed_list.ExistValue(p)) {
                        // In this mode any crossing of an element forbids the step, so the search
                        // can fail and return an empty route.
                        if (elementsBetween(kvp.Value.Point, p, origin, destination) == 0) {
                            uint new_cost = kvp.Value.Cost + Distances.ManhattanDistance(kvp.Value.Point, p);
                            bool in_open_list = false;

                            KeyValuePair<uint, AStarStackElement> old;
                            if (open_list.FindValue(p, out old)) {
                                if (old.Value.Cost > new_cost) open_list.Remove(p);
                                else in_open_list = true;
                            }

                            if (!in_open_list) open_list.Add(p, kvp.Value.Point, new_cost, Distances.ManhattanDistance(p, destination), kvp.Value.Angle);
                        }
                    }
                }                
            }

            return recreatePath(open_list, _closed_list, destination, destination_centre, out path_cost);
        }

        /// <summary>
        /// Create a path between origin and destination points taking into account
        /// obstacles. The chosen path show we penalty the path going through some
        /// elements.
        /// </summary>
        /// <param name="origin">Origin of the route</param>
        /// <param name="destination">Destination of the route</param>
        /// <param name="destination_centre">Centre of the destination element</param>
        /// <param name="path_cost">Output parameter containing the cost of the associated path</param>
        private List<Point> aStarObstaclePenalty(Point origin, Point destination, Point destination_centre, out uint path_cost) {
            SortedAStarStack open_list = new SortedAStarStack();

            open_list.Add(origin, origin, 0, Distances.ManhattanDistance(origin, destination));

            while (open_list.Count > 0 && !candidate(open_list.GetElementAt(0).Value.Point, destination)) {
                KeyValuePair<uint, AStarStackElement> kvp = open_list.Pop();
                _closed_list.Add(kvp);

                foreach (Point p in _neighbours(kvp.Value.Point)) {
                    if (!_closed_list.ExistValue(p)) {
                        // The cost is the path cost so far, as in aStarNoObstacle, plus the
                        // Manhattan step and ElementPenalty per element crossed.
                        uint new_cost = (uint)(kvp.Value.Cost + Distances.ManhattanDistance(kvp.Value.Point, p) + (elementsBetween(kvp.Value.Point, p) * ElementPenalty));
                        bool in_open_list = false;

                        KeyValuePair<uint, AStarStackElement> old;
                        if (open_list.FindValue(p, out old)) {
                            if (old.Value.Cost > new_cost) open_list.Remove(p);
                            else in_open_list = true;
                        }

                        if (!in_open_list) open_list.Add(p, kvp.Value.Point, new_cost, Distances.ManhattanDistance(p, destination), kvp.Value.Angle);
                    }
                }                
            }

            return recreatePath(open_list, _closed_list, destination, destination_centre, out path_cost);
        }

        private List<Point> getRoute(Point origin, Point destination, Point destination_centre, out uint cost) {
            return _algorithm(origin, destination, destination_centre, out cost);
        }        

        private SortedAStarStack sortOriginsAndDestinations(List<Point> origin_points, List<Point> destination_points) {
            SortedAStarStack sorted = new SortedAStarStack();

            foreach (Point origin in origin_points)
                foreach (Point destination in destination_points)
                    sorted.Add(origin, destination, Distances.ManhattanDistance(origin, destination), 0);

            return sorted;
        }

        /// <summary>
        /// Returns the path between origin and destination using the A* algorithm.
        /// </summary>
        /// <param name="origin">Origin of the source link</param>
        /// <param name="destination">Destination of the source link</param>
        /// <returns>Routing path between origin and destination</returns>
        public List<Point> GetRoute(Point origin, Point destination) {
            uint cost;

            // A fresh closed list, as for each pair below; points closed by the previous search
            // would block this one.
            this.ResetClosedList();
            // With bare points the destination itself stands in for the destination centre.
            return getRoute(origin, destination, destination, out cost);
        }

        public List<Point> GetRoute(IConnectable origin, int origin_point_index, IConnectable destination, int destination_point_index) {
            List<Point> origin_points = (origin_point_index >= 0 ? new List<Point>(new Point[] {origin.GetAllConnectablePoints()[origin_point_index]}) : origin.GetAllConnectablePoints());
            List<Point> destination_points = (destination_point_index >= 0 ? new List<Point>(new Point[] { destination.GetAllConnectablePoints()[destination_point_index] }) : destination.GetAllConnectablePoints());
            SortedAStarStack sorted_origin_destionations = this.sortOriginsAndDestinations(origin_points, destination_points);

            uint best_cost = UInt32.MaxValue;
            List<Point> best_end_route = new List<Point>();

            while (sorted_origin_destionations.Count > 0) {
                // Every pair needs a fresh closed list, otherwise points closed by the previous
                // pair would block this search.
                this.ResetClosedList();
                KeyValuePair<uint, AStarStackElement> o_d = sorted_origin_destionations.Pop();
                uint current_cost;

                List<Point> current_route = getRoute(o_d.Value.Point, o_d.Value.Previous, destination.Centre, out current_cost);
                if (current_route.Count > 0) {
                    // A route costing under twice the pair's straight distance is accepted at once
                    // without trying the remaining pairs.
                    if (current_cost < 2*o_d.Key) return current_route;
                    else if (current_cost <= best_cost) {
                        best_cost = current_cost;
                        best_end_route = current_route;
                    }
                }
            }

            // The fallback is used only if every pair failed.
            if (best_end_route.Count == 0 && _alternate_router != null) best_end_route = _alternate_router.GetRoute(origin, origin_point_index, destination, destination_point_index);
            return best_end_route;
        }        

        /// <summary>
        /// Only the penalty mode may cross elements, so only it can always find a route.
        /// </summary>
        public bool EnsureFindPath { get { return _can_obstacle; } }

        /// <summary>
        /// Clears the closed list. This method has to be called every time in order
        /// to start a brand new research.
        /// </summary>
        public void ResetClosedList() {
            _closed_list = new SortedAStarStack();
        }

        /// <summary>
        /// Sets and returns if the algorihm can go through elements.
        /// </summary>
        public bool CanGoThroughObstacles {
            get { return _can_obstacle;  }
            set {
                _can_obstacle = value;

                if (_can_obstacle) _algorithm = new Algorithm(this.aStarObstaclePenalty);
                else _algorithm = new Algorithm(this.aStarNoObstacle);

                ResetClosedList();
            }
        }

        /// <summary>
        /// Sets and returns if the diagonal movements are possible.
        /// </summary>
        public bool CanGoDiagonal {
            get { return _diagonal; }
            set {
                _diagonal = value;

                if (value) _neighbours = new Neighbours(this.getNeighboursDiagonal);
                else _neighbours = new Neighbours(this.getNeighbours);

                ResetClosedList();
            }
        }

        /// <summary>
        /// Sets and returns the size of the step in pixel the algorithm uses.
        /// Higher the value is, more efficient the algorithm is but less accurate
        /// the result is as well.
        /// </summary>
        public uint Step {
            get { return (uint)_step; }
            // Zero is ignored, since the neighbour loops would not advance with a zero step.
            set { if (value != 0) _step = (int)value; }
        }

        /// <summary>
        /// Sets and gets the factor the algorithm uses to penalize the paths going
        /// through elements.
        /// </summary>
        public float ElementPenaltyFactor {
            get { return _penalty; }
            set { _penalty = value; }
        }

        /// <summary>
        /// Penalty per crossed element, scaled to the step: factor 3 with Step 10 gives 15.
        /// </summary>
        public uint ElementPenalty { get { return (uint)(_penalty * _step/2.0f); } }

        public IRouter AlternateRouter {
            get { return _alternate_router; }
            set {
                // Ignores routers that may fail too, so the fallback always yields a route when
                // set.
                if (value == null || value.EnsureFindPath) _alternate_router = value;
            }
        }
    }
}
