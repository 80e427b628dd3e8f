/*
 * Sorts ListView items by the text of one subitem column, case-insensitively, in the direction
 * given by the owning ListView's Sorting property.
 */
using System.Collections;
using System.Windows.Forms;

namespace PELDALIA.Common.UI
{
    public class ListViewColumnComparer : IComparer
    {
        private int _column;
        private ListView _owner;
        private CaseInsensitiveComparer _comparer;

        public ListViewColumnComparer(ListView owner)
        {
            // -1 means no column has been chosen yet, and Compare treats all items as equal until
            // SortColumn is set.
            _column = -1;
            _owner = owner;
            _comparer = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            if (_column < 0)
                return 0;

            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            if (item1 == null || item2 == null)
                return 0;

            int compareResult = _comparer.Compare(item1.SubItems[_column].Text, item2.SubItems[_column].Text);
            // E.g. "apple" against "Banana" is negative; Ascending keeps that, Descending flips it
            // to positive, and None returns 0.
            if (_owner.Sorting == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (_owner.Sorting == SortOrder.Descending)
            {
                return -compareResult;
            }
            else
            {
                return 0;
            }
        }

        public int SortColumn
        {
            get { return _column; }
            set { _column = value; }
        }
    }
}
