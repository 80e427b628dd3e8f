using System;
using System.Collections.Generic;
using PELDALIA.Common.Properties;

namespace PELDALIA.Common.Utils.Generics
{
    /// <summary>
    /// Implements a List that can't have its capacity exceeded
    /// If Add or AddRange methods are called and their execution lead to surpassing of the capacity
    /// it throws an OutOfBoundsException
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FixedList<T> : List<T>
    {
        public FixedList(int capacity) : base(capacity) { }

        /// <summary>
        /// The capacity equals the array length, so the list starts full.
        /// </summary>
        public FixedList(T[] array)
            : base(array.Length)
        {
            AddRange(array);
        }
        
        /// <summary>Adds an item into the list</summary>
        /// <param name="item">Item to add</param>
        /// <exception cref="OutOfBoundsException">
        /// If the <paramref name="item"/> cannot be added
        /// because it would lead to exceeding the maximum size of the list
        /// </exception>
        public new void Add(T item)
        {
            // Capacity is the fixed limit. base.Add would grow it, so the check must come first.
            if (Count < Capacity)
            {
                base.Add(item);
            }
            else throw new OutOfBoundsException(Count, Capacity, 1);
        }

        /// <summary>Adds a collection of items into the list</summary>
        /// <param name="collection">Items to add</param>
        /// <exception cref="OutOfBoundsException">
        /// If some item in the <paramref name="collection"/> cannot be added
        /// because it would lead to exceeding the maximum size of the list
        /// </exception>
        public new void AddRange(IEnumerable<T> collection)
        {
            // The collection is counted first so nothing is added when it would not fit. It is
            // enumerated twice, which assumes it yields the same items both times.
            int col_counter = 0;
            foreach (T o in collection)    //take into account the number of elements in collection
                col_counter++;
            // Example: Count 3, Capacity 5 and 2 items fits. 3 items throws.
            if (Count + col_counter <= Capacity)
            {
                base.AddRange(collection);
            }
            else throw new OutOfBoundsException(Count, Capacity, col_counter);
        }
    }

    /// <summary>
    /// Exception thrown when the insertion of an item leads to the surpassing of the capacity of a FixedList
    /// </summary>
    public class OutOfBoundsException : Exception
    {
        private int _count;
        private int _capacity;
        private int _items;

        /// <summary>Builds an exception with the current count of elements, the list's capacity and the number of elements attempted to added</summary>
        public OutOfBoundsException(int count, int capacity, int items)
        {
            _count = count;
            _capacity = capacity;
            _items = items;
        }

        /// <summary>Gets a human readable string sent to the debug log with relevant Exception information.</summary>
        /// <returns>Human readable string representing the exception</returns>
        public override string ToString()
        {
            // The message takes the attempted item count, the current count and the capacity, in
            // that order.
            return string.Format(LResources.Generics_OutOfBoundsException_Message, _items, _count, _capacity) + "\n" + base.ToString();
        }
    }
}
