using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace PELDALIA.Common.Macros
{
	/// <summary>
	/// A macro action can have multiple targets of the same type but others that are not of the issuer type.
	/// Additionally, it can be sent without modification to the create actions.
	/// Components that are not shared (that are unique in each instance) may not have a place on this action.
	/// </summary>
	[Serializable]
	public class MacroEvent : IMacroItem
	{
		/// <summary>
		/// Handler may be null, in which case raising the event only signals Done.
		/// </summary>
		public MacroEvent(Type origin, string title, EventInfo e, EventHandler handler)
		{
			_title = title;
			_origin = origin;
			_info = e;
			_handler = handler;
		}

		public MacroEvent(Type origin, string title, EventInfo e) : this(origin, title, e, null) { }

		/// <summary>
		/// The event actually being registered.
		/// </summary>
		public EventInfo EventInfo
		{
			get { return _info; }
			set { _info = value; }
		}

		/// <summary>
		/// The handler to be invoked when the event has been raised.
		/// </summary>
		public EventHandler Handler
		{
			get { return _handler; }
			set { _handler = value; }
		}

		/// <summary>
		/// Called when an actual event is raised by the user.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void OnEventRaised(object sender, EventArgs e)
		{
			// Handler is optional. Done is raised after it, so Done listeners see its effects, and
			// Done is not raised at all if the handler throws.
			if (_handler != null)
			{
				_handler.Invoke(sender, e);
			}

			if (Done != null)
			{
				Done();
			}
		}

		/// <summary>
		/// Raised each time OnEventRaised runs, with no arguments.
		/// </summary>
		public event ThreadStart Done;

		private string _title;
		private Type _origin;
		private EventInfo _info;
		private EventHandler _handler;

		#region IMacroItem Members

		[Browsable(false)]
		public string Title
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
		public Type Origin
		{
			get { return _origin; }
		}

		[Browsable(false)]
		public virtual string Type
		{
			get { return Properties.LResources.Macros_MacroEvent_Type; }
		}

		[Browsable(false)]
		public virtual System.Windows.Forms.Control[] Controls
		{
			// A new empty array on each call, never null.
			get { return new Control[0]; }
		}

		#endregion
	}
}
