using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Threading;

namespace PELDALIA.Common.Macros
{
	/// <summary>
	/// A macro action can have multiple targets of the same type but others that are not of the issuer type.
	/// Additionally, it can be sent without modification to the create actions.
	/// Components that are not shared (that are unique in each instance) may not have a place on this action.
	/// </summary>
	[Serializable]
	public class MacroAction : IMacroItem
	{
		private string _title;
		private Type _origin;
		private Delegate _action;
		private object[] _args;

		public MacroAction(Type origin, string title, Delegate action, object[] args)
		{
			_title = title;
			_origin = origin;
			// Args is stored before Action so that, for a parameterless delegate, the Action
			// setter's empty argument array wins; the reverse order would leave a single null
			// argument, which Invoke rejects.
			Args = args;
			Action = action;
		}
		public MacroAction(Type origin, string title, ThreadStart action) : this(origin, title, action, null) { }

		[Browsable(false)]
		public Delegate Action
		{
			get { return _action; }
			set
			{
				_action = value;
				// The value must not be null. For a parameterless method, any previously set Args
				// are dropped.
				if (_action.Method.GetParameters().Length == 0)
				{
					_args = new object[0];
				}
			}
		}
		[Browsable(false)]
		public object[] Args
		{
			get
			{
				// The caller's array is kept whole as the single element of _args, so Perform
				// passes it as one argument.
				return _args.Length > 0 ? (object[])_args[0] : null;
			}
			set
			{
				_args = new object[] { value };
			}
		}

		public void Perform()
		{
			_action.Method.Invoke(_action.Target, _args);
		}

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
			get { return Properties.LResources.Macros_MacroAction_Type; }
		}

		[Browsable(false)]
		public virtual System.Windows.Forms.Control[] Controls
		{
			get { return null; }
		}

		#endregion

		public override string ToString()
		{
			return string.Format(
				Properties.LResources.Format_List,
				string.Format(Properties.LResources.Format_Describe, Properties.LResources.General_Title, this.Title),
				string.Format(Properties.LResources.Format_List,
					string.Format(Properties.LResources.Format_Describe, Properties.LResources.General_Type, Type),
					string.Format(Properties.LResources.Format_Describe, Properties.LResources.General_Origin, Origin)));
		}
	}
}
