/*
 * A push-style check box that, on each toggle, sets its form's TopMost to match and switches its
 * tooltip between the set and unset texts.
 */
using System;
using System.Windows.Forms;
using PELDALIA.Common.Properties;

namespace PELDALIA.Common.UI
{
	/// <summary>
	/// Button that keeps its form above the others, or not.
	/// </summary>
	public class TopMostButton : CheckBox
	{
		private ToolTip _tooltip = new ToolTip();

		public TopMostButton()
		{
			Appearance = Appearance.Button;
			Image = Resources.topmost;
			Width = 24;
			_tooltip.SetToolTip(this, LResources.UI_TopMost_Tooltip_Set);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			Form form = FindForm();
			// Before the button sits on a form, FindForm gives null, so only the tooltip changes.
			if (form != null)
				form.TopMost = Checked;
			_tooltip.SetToolTip(this, Checked ? LResources.UI_TopMost_Tooltip_Unset : LResources.UI_TopMost_Tooltip_Set);
		}
	}
}
