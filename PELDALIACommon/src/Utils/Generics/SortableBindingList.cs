using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PELDALIA.Common.Utils.Generics
{
    /// <summary>
    /// BindingList that supports sorting by a property
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _sorted = false;

        /// <summary>Specifies whether this BindingList supports sorting or not</summary>
        protected override bool SupportsSortingCore
        {
            // Sorting works only when the inner store is a List<T>, because it is sorted in place.
            get { return Items is List<T>; }
        }
        
        /// <summary>Specifies the status of the BindingList</summary>
        protected override bool IsSortedCore
        {
            get { return SupportsSortingCore ? _sorted : base.IsSortedCore; }
        }

        /// <summary>Applies the specified sort to the list</summary>
        /// <param name="prop">The property for sorting</param>
        /// <param name="direction">The sort direction</param>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            if (SupportsSortingCore)
            {
                ((List<T>)Items).Sort(new PropertyComparer<T>(prop, direction));
                // A Reset notification tells bound controls to reload every row after the in-place
                // sort.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                _sorted = true;
            }
            else
            {
                base.ApplySortCore(prop, direction);
                _sorted = false;
            }
        }

        /// <summary>Removes the current sort</summary>
        protected override void RemoveSortCore()
        {
            // Clearing the flag does not restore the previous order.
            if (SupportsSortingCore)
                _sorted = false;
            else
                base.RemoveSortCore();
        }
    }
}
