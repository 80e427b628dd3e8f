#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

#endregion

namespace Aurora.Diagramming.Routing {
    /// <summary>
    /// The AStar stack system.
    /// </summary>
    public class SortedAStarStack {

        #region Attributes

        /// <summary>
        /// Entries stay ordered by key, which is cost plus heuristic, ascending; equal keys are
        /// ordered by ascending AngleEvaluation, so Pop returns the cheapest element with the
        /// fewest turns.
        /// </summary>
        private List<KeyValuePair<uint, AStarStackElement>> _stack;

        #endregion

        #region Public access

        #region Methods

        public SortedAStarStack() {
            _stack = new List<KeyValuePair<uint, AStarStackElement>>();
        }

        #region Stack methods

        /// <summary>
        /// Add a pair to the stack, sorted by key then by angle evaluation.
        /// </summary>
        public void Add(KeyValuePair<uint, AStarStackElement> element) {
            // Binary search over the half-open bounds a and c; the loop stops once only one
            // candidate slot separates them, and the check below picks between a and c.
            int a = 0, c = _stack.Count, m;
            while (c - a > 1) {
                m = (a + c) / 2;
                if (_stack[m].Key > element.Key)
                    c = m;
                else if (_stack[m].Key == element.Key) {
                    if (_stack[m].Value.AngleEvaluation > element.Value.AngleEvaluation) c = m;
                    else a = m;
                } else
                    a = m;
            }
            int p = a;
            // Insert before the element at a when it already sorts after the new one (greater key,
            // or equal key with an angle not smaller); otherwise insert at c, after it. On an
            // empty stack p stays 0.
            if ((Count > 0) && !(((_stack[a].Key == element.Key) && !(_stack[a].Value.AngleEvaluation < element.Value.AngleEvaluation)) || (_stack[a].Key > element.Key)))
                p = c;
            _stack.Insert(p, element);
        }

        /// <summary>
        /// Add an element to the stack using the params instead of a pair.
        /// </summary>
        public void Add(Point reference, Point parent, uint cost, uint heuristic, double previous_angle) {
            // The key is cost plus heuristic in unsigned arithmetic, so a sum above uint.MaxValue
            // wraps to a small key and sorts too early.
            Add(new KeyValuePair<uint, AStarStackElement>(cost + heuristic, new AStarStackElement(reference, parent, cost, heuristic, previous_angle)));
        }

        /// <summary>
        /// Add an element to the stack using the params instead of a pair.
        /// </summary>
        public void Add(Point reference, Point parent, uint cost, uint heuristic) {
            Add(new KeyValuePair<uint, AStarStackElement>(cost + heuristic, new AStarStackElement(reference, parent, cost, heuristic)));
        }

        /// <summary>
        /// Pop the next element from the stack.
        /// </summary>
        public KeyValuePair<uint, AStarStackElement> Pop() {
            // Throws ArgumentOutOfRangeException on an empty stack; callers check Count first.
            // RemoveAt(0) shifts the whole list, so each pop costs O(n).
            KeyValuePair<uint, AStarStackElement> result = _stack[0];
            _stack.RemoveAt(0);
            return result;
        }

        public KeyValuePair<uint, AStarStackElement> GetElementAt(int index) {
            return _stack[index];
        }

        /// <summary>
        /// Returns Count when no element holds the point; callers compare against Count rather than
        /// -1. Only the first match, in sorted order, is found.
        /// </summary>
        public int GetIndex(Point reference) {
            int i = 0;
            while (i < _stack.Count && _stack[i].Value.Point != reference) i++;
            return i;
        }

        public void RemoveAt(int index) {
            _stack.RemoveAt(index);
        }

        /// <summary>
        /// Remove the element in the stack with <paramref name="reference"/>.
        /// </summary>
        public bool Remove(Point reference) {
            int i = GetIndex(reference);
            if (i < _stack.Count) {
                _stack.RemoveAt(i);
                return true;
            } else
                return false;
        }

        /// <summary>
        /// True if the value exist in the stack points.
        /// </summary>
        public bool ExistValue(Point value) {
            foreach (KeyValuePair<uint, AStarStackElement> pair in _stack)
                if (value == pair.Value.Point)
                    return true;
            return false;
        }

        /// <summary>
        /// Find the element with the given point and the minimum cost.
        /// </summary>
        public bool FindValue(Point value, out KeyValuePair<uint, AStarStackElement> result) {
            // When nothing matches, result stays the default pair (key 0, null element) and the
            // method returns false.
            result = new KeyValuePair<uint, AStarStackElement>();
            bool found = false;
            uint min_cost = uint.MaxValue;
            foreach (KeyValuePair<uint, AStarStackElement> pair in _stack)
                if (value == pair.Value.Point && pair.Value.Cost < min_cost) {
                    result = pair;
                    min_cost = pair.Value.Cost;
                    found = true;
                }
            return found;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The number of elements in the stack.
        /// </summary>
        public int Count { get { return _stack.Count; } }

        #endregion

        #endregion

        #endregion

    }
}
