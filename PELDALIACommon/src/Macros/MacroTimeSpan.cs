using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PELDALIA.Common.Macros
{
	/// <summary>
	/// A macro action can have multiple targets of the same type but others that are not of the issuer type.
	/// Additionally, it can be sent without modification to the create actions.
	/// Components that are not shared (that are unique in each instance) may not have a place on this action.
	/// </summary>
	[Serializable]
	public class MacroTimeSpan : IMacroItem
	{
		public MacroTimeSpan(Type origin, string title, TimeSpan span)
		{
			_title = title;
			_origin = origin;
			_span = span;
		}

		/// <summary>
		/// The title is built once from the span, e.g. 90 seconds gives "00:01:30" in the resource
		/// format. Later changes to Span do not update it.
		/// </summary>
		public MacroTimeSpan(Type origin, TimeSpan span) : this(origin, string.Format(Properties.LResources.Macros_MacroAction_TimeSpanName, span.ToString()), span) { }

		#region Fields

		private TimeSpan _span;
		private string _title;
		private Type _origin;

		#endregion

		#region IMacroItem Members

		[Browsable(false)]
		public virtual string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		[Browsable(false)]
		public virtual Type Origin
		{
			get { return _origin; }
		}

		[Browsable(false)]
		public virtual string Type
		{
			get { return Properties.LResources.Macros_TimeSpanAction_Type; }
		}

		[Browsable(false)]
		public virtual System.Windows.Forms.Control[] Controls
		{
			get
			{
				// A new grid bound to this item is created on every call. Edits in it write Span
				// directly, the only browsable property.
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.SelectedObject = this;
				return new Control[] { grid };
			}
		}

		#endregion

		#region Properties

		[ReadOnly(false)]
		[Attributes.LocalizedDescription("Macros_MacroAction_Span_Description", typeof(Properties.LResources))]
		[Attributes.LocalizedDisplayName("Macros_MacroAction_Span_Name", typeof(Properties.LResources))]
		[Browsable(true)]
		public virtual TimeSpan Span
		{
			get { return _span; }
			set { _span = value; }
		}

		#endregion
	}
}
