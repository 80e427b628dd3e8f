using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace PELDALIA.Common.Utils.Generics
{
    /// <summary>
    /// Implements a Comparer for custom comparations of properties using reflection.
    /// </summary>
    /// <typeparam name="T">The type of the object to compare</typeparam>
    public class PropertyComparer<T> : IComparer<T>
    {
        protected PropertyDescriptor _property;
        protected ListSortDirection _direction;

        /// <summary>Creates a comparer instance</summary>
        /// <param name="property">PropertyDescriptor instance to use for reflection comparation</param>
        /// <param name="direction">Direction in which the objects have to be arranged in an ordered list</param>
        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            _property = property;
            _direction = direction;
        }

        /// <summary>Compares two objects</summary>
        /// <param name="x">First object to compare</param>
        /// <param name="y">Second object to compare</param>
        /// <returns>A value lower than 0 if the objects should go before one another, 0 if they are equal, o a value greater than 0 if they 
        /// should go in reverse order
        /// As you can see, it also takes into account the sorting direction</returns>
        public int Compare(T x, T y)
        {
            // Descending order is achieved by swapping the arguments rather than negating the
            // result.
            return _direction == ListSortDirection.Ascending ?
                Comparer.Default.Compare(_property.GetValue(x), _property.GetValue(y)) :
                Comparer.Default.Compare(_property.GetValue(y), _property.GetValue(x));
        }
    }
}
