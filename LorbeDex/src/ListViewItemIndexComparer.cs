namespace LorbeDex
{
	using System.Windows.Forms;
	using System.Collections.Generic;
	
	/// <summary>
	/// Compares list view items by their index.
	/// </summary>
	class ListViewItemIndexComparer : IComparer<ListViewItem>
	{
		public int Compare(ListViewItem x, ListViewItem y)
		{
			// Index is a list position or -1, so this difference never overflows.
			return x.Index - y.Index;
		}

		public bool Equals(ListViewItem x, ListViewItem y)
		{
			return x.Equals(y);
		}

		public int GetHashCode(ListViewItem obj)
		{
			return obj.GetHashCode();
		}
	}
}
