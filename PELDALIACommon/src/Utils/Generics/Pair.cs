using System;
using System.Collections.Generic;

namespace PELDALIA.Common.Utils.Generics
{
    /// <summary>
    /// Basic generic class for storing a tuple of two elements
    /// </summary>
    /// <typeparam name="TLeft">Type of the left element</typeparam>
    /// <typeparam name="TRight">Type of the right element</typeparam>
    public struct Pair<TLeft, TRight>
    {
        /// <summary>
        /// Pair is a struct, so it is copied by value. Changing Left or Right on an element read
        /// from a list does not change the stored pair.
        /// </summary>
        private TLeft _left;
        private TRight _right;

        /// <summary>Creates a pair of (<paramref name="left"/>, <paramref name="right"/>)</summary>
        /// <param name="left">Left object</param>
        /// <param name="right">Right object</param>
        public Pair(TLeft left, TRight right)
        {
            _left = left;
            _right = right;
        }

        /// <summary>The left object</summary>
        public TLeft Left
        {
            get { return _left; }
            set { _left = value; }
        }

        /// <summary>The right object</summary>
        public TRight Right
        {
            get { return _right; }
            set { _right = value; }
        }
    }

    /// <summary>
    /// Basic generic class for storing a list of tuples (pairs)
    /// Adds some functionality to expose a simpler interface for treating both
    /// the left and right side of the list.
    /// </summary>
    /// <typeparam name="TLeft">Type of the left elements</typeparam>
    /// <typeparam name="TRight">Type of the right elements</typeparam>
    public class PairList<TLeft, TRight> : List<Pair<TLeft, TRight>>
    {
        /// <summary>Creates an empty list</summary>
        public PairList() : base() { }

        /// <summary>Creates a list initialized with <paramref name="collection"/> items</summary>
        /// <param name="collection">enumeration of pairs.</param>
        public PairList(IEnumerable<Pair<TLeft, TRight>> collection) : base(collection) { }

        /// <summary>Creates a list with a capacity of <paramref name="capacity"/></summary>
        /// <param name="capacity">Initial capacity of the list</param>
        public PairList(int capacity) : base(capacity) { }

        /// <summary>A list containing only the left elements of the pairs,
        /// in the same order as they appear in the pairs list.</summary>
        public List<TLeft> LeftList
        {
            get
            {
                List<TLeft> ret = new List<TLeft>(Count);
                foreach (Pair<TLeft, TRight> p in this)
                {
                    ret.Add(p.Left);
                }
                return ret;
            }
        }

        /// <summary>A list containing only the right elements of the pairs,
        /// in the same order as they appear in the pairs list.</summary>
        public List<TRight> RightList
        {
            get
            {
                List<TRight> ret = new List<TRight>(Count);
                foreach (Pair<TLeft, TRight> p in this)
                {
                    ret.Add(p.Right);
                }
                return ret;
            }
        }

        /// <summary>Return a list of the right elements of pairs 
        /// which left element is equal to <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The object to find on the left side</param>
        /// <value>The list of right elements if <paramref name="index"/> is found, an empty list otherwise.</value>
        public List<TRight> this[TLeft index] { 
            get 
            {
                List<TRight> ret = new List<TRight>();
                foreach (Pair<TLeft, TRight> p in this) 
                {
                    // Uses Equals on the stored left value, not on the key.
                    if (p.Left.Equals(index)) ret.Add(p.Right);
                }
                return ret;
            }
        }

        /// <summary>Checks the existance of a left element having the specified value</summary>
        /// <param name="left">The left element to find</param>
        /// <returns>True if an element is found, false otherwise</returns>
        public bool ContainsLeft(TLeft left)
        {
            // Linear scan. Stops at the first match.
            foreach (Pair<TLeft, TRight> p in this)
            {
                if (p.Left.Equals(left)) return true;
            }
            return false;
        }

        /// <summary>Checks the existance of a right element having the specified value</summary>
        /// <param name="right">The right element to find</param>
        /// <returns>True if an element is found, false otherwise</returns>
        public bool ContainsRight(TRight right)
        {
            foreach (Pair<TLeft, TRight> p in this)
            {
                // A null right element throws NullReferenceException here.
                if (p.Right.Equals(right)) return true;
            }
            return false;
        }
    }
}
