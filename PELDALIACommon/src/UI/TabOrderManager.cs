using System.Collections.Generic;
using System.Windows.Forms;

namespace SMcMaster
{
	/// <summary>
	/// Sets the tab order of a container's controls from their positions.
	/// </summary>
	public class TabOrderManager
	{
		public enum TabScheme { None, AcrossFirst, DownFirst }

		private Control _container;

		public TabOrderManager(Control container)
		{
			_container = container;
		}

		/// <summary>
		/// Numbers the controls, and theirs in turn, down each column first (DownFirst) or along
		/// each row first (AcrossFirst). None leaves the order alone.
		/// </summary>
		public void SetTabOrder(TabScheme scheme)
		{
			if (scheme == TabScheme.None)
				return;
			List<Control> controls = new List<Control>();
			foreach (Control c in _container.Controls)
				controls.Add(c);
			controls.Sort(delegate(Control a, Control b)
			{
				int first = scheme == TabScheme.DownFirst ? a.Left.CompareTo(b.Left) : a.Top.CompareTo(b.Top);
				return first != 0 ? first : (scheme == TabScheme.DownFirst ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left));
			});
			for (int i = 0; i < controls.Count; i++)
			{
				controls[i].TabIndex = i;
				new TabOrderManager(controls[i]).SetTabOrder(scheme);
			}
		}
	}
}
