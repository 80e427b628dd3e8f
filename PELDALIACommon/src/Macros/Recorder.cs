using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils;
using PELDALIA.Common.Utils.Generics;
using PELDALIA.Common.Modules;

namespace PELDALIA.Common.Macros
{
	[Serializable]
	public class Recorder : IMacro, ISerializable
	{
		#region Fields

		[NonSerialized]
		protected List<IMacroItem> _items;
		private static string _item_serialization_id = "Items";

		private string _name;
		private string _filename;

		/// <summary>
		/// If the value is -1
		/// the macro is stopped/never played.
		/// If the value is greater or equal to 0
		/// the macro is paused/playing.
		/// If the value is -2 the macro has been stopped
		/// but the player has not been canceled yet.
		/// </summary>
		[NonSerialized]
		private int _playing_index;

		/// <summary>
		/// It indicates if the macro has been paused in an event raised.
		/// </summary>
		[NonSerialized]
		private bool _waiting;

		[NonSerialized]
		private BackgroundWorker _player;

		[NonSerialized]
		private SynchronizationContext _context;

		private bool _continuous; public event EventHandler StepCompleted; protected void onStepCompleted() { if (StepCompleted != null) { StepCompleted(this, null); } }

		#endregion

		#region Events

		public event EventHandler RecordStarted; protected void onRecordStarted() { if (RecordStarted != null) { RecordStarted(this, null); } }
		public event EventHandler RecordPaused; protected void onRecordPaused() { if (RecordPaused != null) { RecordPaused(this, null); } }
		public event EventHandler RecordResumed; protected void onRecordResumed() { if (RecordResumed != null) { RecordResumed(this, null); } }
		public event EventHandler RecordStopped; protected void onRecordStopped() { if (RecordStopped != null) { RecordStopped(this, null); } }
		public static event EventHandler FilterChanged; protected static void onFilterChanged(string name) { if (FilterChanged != null) { FilterChanged(name, null); } }

		#endregion

		#region Record

		[NonSerialized]
		private bool _record;

		private static Recorder _current;
		private static DateTime _last_action_time;
		[NonSerialized]
		private static List<Recorder> _playing;
		static Recorder()
		{
			_current = new Recorder(string.Empty);
			_last_action_time = DateTime.MaxValue;
			_playing = new List<Recorder>();
		}

		/// <summary>
		/// Delegate used
		/// in macro item filters.
		/// The item is any of the ones created by the other static
		/// methods in this class and must be handed down to the recorded macro anyway.
		/// False to stop the item from being added to the macro.
		/// </summary>
		public delegate bool FilterMacroItem(IMacroItem item);

		#region Methods

		private Recorder()
		{
			_items = null;
			_name = string.Empty;
			_filename = null;
			_continuous = true;
			_player = new BackgroundWorker();
			_player.DoWork += _player_DoWork;
			_player.ProgressChanged += _player_ProgressChanged;
			_player.RunWorkerCompleted += _player_RunWorkerCompleted;
			_player.WorkerReportsProgress = true;
			_player.WorkerSupportsCancellation = true;
			_playing_index = -1;
			_waiting = false;
			_record = false;
		}

		public Recorder(string name)
			: this()
		{
			_name = name;
		}

		/// <summary>
		/// The module that is being recorded but is not yet saved as a macro.
		/// Only one recorder at a time can be "recording";
		/// </summary>
		public virtual bool IsRecorder { get { return this == _current; } }
		/// <summary>
		/// Determines if <see cref="IsRecorder"/> is true
		/// and if the macro is actually recording user activity.
		/// </summary>
		public virtual bool IsRecording { get { return IsRecorder && _record; } }
		[NonSerialized]
		private static IModule _module;

		/// <summary>
		/// <c>True</c> to make the recorded items serialized to
		/// be executed as a whole (default, recommended) or <c>False</c>
		/// to make macro playing wait for user action at the end
		/// of each step at the recorded macro.
		/// The latter can be useful to test a recorded macro before
		/// by performing the same actions the macro has recorded.
		/// </summary>
		public bool Continuous
		{
			get { return _continuous; }
			set { _continuous = value; }
		}

		public virtual List<IMacroItem> Items
		{
			get { return _items; }
			set { _items = value; }
		}

		public IModule Module
		{
			get { return _module; }
			set { _module = value; }
		}

		public static IModule CurrentModule
		{
			get { return _module; }
			set { _module = value; }
		}

		/// <summary>
		/// Resets the <see cref="Items"/> list
		/// and turns the record mode on.
		/// </summary>
		/// <returns></returns>
		public virtual bool RecordStart()
		{
			lock (_current)
			if (!_current.IsRecording)
			{
				_items = new List<IMacroItem>();
				_record = true;
				_last_action_time = DateTime.Now;
				_current = this;

				onRecordStarted();
				return true;
			}
			else
			{
				return false;
			}
		}
		public virtual bool RecordPause()
		{
			if (IsRecording)
			{
				_record = false;
				onRecordPaused();
				return true;
			}
			else
			{
				return false;
			}
		}
		public virtual bool RecordResume()
		{
			if (IsRecorder)
			{
				_record = true;
				onRecordResumed();
				return true;
			}
			else
			{
				return false;
			}
		}
		public virtual bool RecordStop()
		{
			if (IsRecorder)
			{
				_record = false;
				_current = new Recorder(string.Empty);

				onRecordStopped();
				Save();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Serializes <c>this</c> instance to
		/// the <see cref="Filename"/> value or,
		/// if null or empty, invokes the <see cref="SaveAs"/>
		/// method to let the user specify an
		/// output filename.
		/// </summary>
		public virtual void Save()
		{
			if (string.IsNullOrEmpty(_filename))
			{
				SaveAs();
			}
			else
			{
				try
				{
					using (Stream stream = File.Create(_filename))
					{
						Utils.Serialization.Formatter.Serialize(stream, this);
					}
				}
				catch (Exception e)
				{
					MessageBoxs.ShowError(Properties.LResources.General_Error, e.Message + "\n" + e.Source + "\n" + e.StackTrace);
				}
			}
		}

		/// <summary>
		/// Shows a <see cref="SaveFileDialog"/>
		/// defaulting to the fields <see cref="Name"/> and <see cref="Filename"/>.
		/// If a valid filename is given, invokes <see cref="Save"/>.
		/// </summary>
		public virtual void SaveAs()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.CheckPathExists = true;
			dlg.Filter = Properties.LResources.Macros_Recorder_FileFilter;
			dlg.InitialDirectory = Path.Combine(PELDALIAManager.UserDir, Properties.Resources.PELDALIAMacrosDir);
			dlg.RestoreDirectory = true;
			dlg.SupportMultiDottedExtensions = true;
			dlg.Title = Properties.LResources.Macros_Recorder_SaveTitle;

			dlg.FileName = string.IsNullOrEmpty(_filename) ? Utils.IO.GetValidFileName(_name) : _filename;

			if (dlg.ShowDialog() == DialogResult.OK &&
				!string.IsNullOrEmpty(dlg.FileName))
			{
				_filename = dlg.FileName;
				Save();
			}
		}

		/// <summary>
		/// Adds an item to the current recording IMacro.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static bool AddItem(IMacroItem item)
		{
			if (_current != null && _current._items != null && _current._record)
			{
				foreach (FilterMacroItem filter in _used_filters)
				if (!filter(item))
				{
					return false;
				}
				_current._items.Add(item);

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Adds an action to the current recording IMacro.
		/// </summary>
		/// <param name="action"></param>
		/// <returns></returns>
		public static bool AddAction(MacroAction action)
		{
			if (action != null)
			{
				if (action.Action.Target != null)
				{
					Debug.WriteLine("[PELDALIA DEBUG] Adding a non-static method to the macro. This is NOT recommended.\n" +
						"This may be because your method uses non-static variables. In that case you should use a delegate with parameters and set the parameters in the MacroAction.\n\t" +
						action.ToString() + "\n\tTarget: " + action.Action.Target.ToString());
				}
				DateTime now = DateTime.Now;
				TimeSpan span = now - _last_action_time;
				_last_action_time = now;
				AddItem(new MacroTimeSpan(_current.GetType(), span));
				return AddItem(action);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddAction(object sender, string title, Delegate method, object[] args)
		{
			if (sender != null && method != null)
			{
				MacroAction a = new MacroAction(sender.GetType(), title, method, args);
				AddAction(a);
				return a;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// The action has only one argument, but can be a delegate with more if
		/// this one is unique, and additional arguments will be sent using the remaining way.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddAction(object sender, string title, Delegate method, object arg)
		{
			return AddAction(sender, title, method, new object[] { arg });
		}

		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddAction(object sender, string title, ThreadStart method)
		{
			return AddAction(sender, title, method, null);
		}

		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddActionAndPerform(object sender, string title, Delegate method, object[] args)
		{
			MacroAction a = AddAction(sender, title, method, args);

			if (a != null)
			{
				a.Perform();
			}
			return a;
		}
		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// The action has only one argument, but can be a delegate with more if
		/// this one is unique, and additional arguments will be sent using the remaining way.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddActionAndPerform(object sender, string title, Delegate method, object arg)
		{
			return AddActionAndPerform(sender, title, method, new object[] { arg });
		}

		/// <summary>
		/// Adds a new action to the current recording IMacro.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="method"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static MacroAction AddActionAndPerform(object sender, string title, ThreadStart method)
		{
			return AddActionAndPerform(sender, title, method, null);
		}

		/// <summary>
		/// Adds a new event to the current recording IMacro.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="title"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public static MacroEvent EventRaised(object sender, EventArgs e, string title, EventInfo info)
		{
			if (sender != null)
			{
				MacroEvent m;
				foreach (Recorder r in _playing)
				{
					m = r.Current as MacroEvent;
					if (m != null && m.Origin == sender.GetType() && m.EventInfo == info)
					{
						m.OnEventRaised(sender, e);
					}
				}

				MacroEvent me = new MacroEvent(sender.GetType(), title, info);
				AddItem(me);
				return me;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Add a filter to the list of "ways" of <see cref="FilterMacroItem"/>.
		/// </summary>
		/// <param name="handler"></param>
		/// <returns></returns>
		public static bool AddFilter(string name, FilterMacroItem filter, bool default_use)
		{
			lock (_filters)
			{
				if (!_filters.ContainsKey(name))
				{
					_filters.Add(name, new Pair<FilterMacroItem, bool>(filter, false));

					onFilterChanged(name);
					if (default_use)
					{
						SetFilterUse(name, default_use);
					}
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		public static bool GetFilterUse(string name)
		{
			return _filters.ContainsKey(name) && _filters[name].Right;
		}
		public static bool SetFilterUse(string name, bool use)
		{
			FilterMacroItem filter;
			if (_filters.ContainsKey(name) && _filters[name].Right != use)
			{
				filter = _filters[name].Left;
				_filters[name] = new Pair<FilterMacroItem, bool>(filter, use);
				if (use)
				{
					if (!_used_filters.Contains(filter))
					{
						_used_filters.Add(filter);
					}
				}
				else
				{
					if (_used_filters.Contains(filter))
					{
						_used_filters.Remove(filter);
					}
				}

				onFilterChanged(name);
				return true;
			}
			else
			{
				return false;
			}
		}
		public static Dictionary<string, Pair<FilterMacroItem, bool>> Filters
		{
			get
			{
				Dictionary<string, Pair<FilterMacroItem, bool>> dict = new Dictionary<string, Pair<FilterMacroItem, bool>>();
				foreach (var e in _filters)
				{
					dict.Add(e.Key, new Pair<FilterMacroItem, bool>(e.Value.Left, e.Value.Right));
				}
				return dict;
			}
		}
		/// <summary>
		/// Gets a <see cref="CheckedListBox"/> that controls active status of
		/// all registered <see cref="FilterMacroItem"/> filters.
		/// </summary>
		/// <returns></returns>
		public static CheckedListBox GetFilterControl()
		{
			CheckedListBox list = new CheckedListBox();
			list.BorderStyle = BorderStyle.None;
			list.CheckOnClick = true;

			list.ItemCheck += (sender, e) =>
			{
				SetFilterUse(list.Items[e.Index].ToString(), e.NewValue == CheckState.Checked);
			};

			foreach (var p in _filters)
			{
				list.Items.Add(new TaggedString(p.Key, p.Value.Left), p.Value.Right);
			}

			FilterChanged += (sender, e) =>
			{
				string name = sender as string;
				if (name != null)
				{
					bool found = false;
					for (int i = 0; i < list.Items.Count; i++)
					{
						TaggedString s = list.Items[i] as TaggedString;
						if (s != null && s.ToString() == name)
						{
							if (list.GetItemChecked(i) != _filters[name].Right)
							{
								list.SetItemChecked(i, _filters[name].Right);
							}
							found = true;
						}
					}

					if (!found)
					{
						list.Items.Add(new TaggedString(name, _filters[name].Left), false);
					}
				}
			};

			return list;
		}

		#endregion

		#region Filters

		private static Dictionary<string, Pair<FilterMacroItem, bool>> _filters = new Dictionary<string, Pair<FilterMacroItem, bool>>();
		private static List<FilterMacroItem> _used_filters = new List<FilterMacroItem>();

		#endregion

		#endregion

		#region ISerializable Members

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.Serialization.GetObjectData(this, info, context);
			info.AddValue(_item_serialization_id, _items.ToArray());
		}

		public Recorder(SerializationInfo info, StreamingContext context) : this()
		{
			Utils.Serialization.SetObjectData(this, info, context);
			try
			{
				IMacroItem[] items = (IMacroItem[])info.GetValue(_item_serialization_id, typeof(IMacroItem[]));
				_items = new List<IMacroItem>(items);
			}
			catch { _items = new List<IMacroItem>(); }
		}

		#endregion

		#region IMacro Members

		public virtual string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public virtual string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}

		/// <summary>
		/// The flag used to determine if the macro has been paused
		/// by an event waiting for completion.
		/// </summary>
		public bool IsWaiting
		{
			get { return _waiting; }
		}

		/// <summary>
		/// Use this property to know if the macro is playing.
		/// the async method <see cref="BackgroundWorker.IsBusy"/>
		/// does not work as expected.
		/// </summary>
		public virtual bool IsPlaying
		{
			get { return _playing_index >= 0 && _playing_index < _items.Count; }
		}

		/// <summary>
		/// The current item being recorded/played.
		/// </summary>
		public IMacroItem Current
		{
			get { return IsPlaying ? _items[_playing_index] : null; }
		}

		/// <summary>
		/// Starts playing the macro from the very first
		/// step.
		/// </summary>
		/// <returns></returns>
		public virtual bool Start()
		{
			if (!IsRecorder && !IsPlaying)
			{
				_playing_index = 0;
				_waiting = false;
				_context = AsyncOperationManager.SynchronizationContext;
				_player.RunWorkerAsync();
				if (Started != null)
				{
					Started(this, null);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Makes a playing macro pause at the current step.
		/// </summary>
		/// <returns></returns>
		public virtual bool Pause()
		{
			if (!IsRecorder && IsPlaying)
			{
				_player.CancelAsync();
				if (Paused != null)
				{
					Paused(this, null);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Makes a paused macro play at the current pause step.
		/// </summary>
		/// <returns></returns>
		public virtual bool Resume()
		{
			if (!IsRecorder && IsPlaying)
			{
				if (!_player.IsBusy)
				{
					_player.RunWorkerAsync();
				}
				if (Resumed != null)
				{
					Resumed(this, null);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Stops a playing/paused macro and resets
		/// the current step.
		/// </summary>
		/// <returns></returns>
		public virtual bool Stop()
		{
			if (!IsRecorder && IsPlaying)
			{
				_playing_index = -2; // A value meaning "stopped now" and not "not playing".
				if (!_player.IsBusy)
				{
					_player.RunWorkerAsync();
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		#region Events

		/// <summary>
		/// Fired when the macro starts to play (but not when it's resumed).
		/// </summary>
		public event EventHandler Started;

		/// <summary>
		/// Fired when the macro is actually paused by the user (not a waiting state).
		/// </summary>
		public event EventHandler Paused;

		/// <summary>
		/// Fired when the macro is resumed (but not when it starts).
		/// </summary>
		public event EventHandler Resumed;

		/// <summary>
		/// Fired at each PROGRESSING step of the macro (not on pauses).
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged;
		/// <summary>
		/// Fired when the macro has completed all its steps.
		/// This does NOT mean the macro has stopped playing after a PauseAction.
		/// </summary>
		public event RunWorkerCompletedEventHandler Completed;

		#endregion

		#region Private threaded code

		private void _player_DoWork(object sender, DoWorkEventArgs e)
		{
			IMacroItem item;
			int progress;

			if (!_playing.Contains(this))
				_playing.Add(this);

			while (_playing_index >= 0 && _playing_index < _items.Count && !_player.CancellationPending)
			{
				item = _items[_playing_index]; // Self explanatory

				// Report status:
				progress = 100 * _playing_index / _items.Count;
				_player.ReportProgress(progress, item.Title);

				if (item is MacroAction)
				{
					// Perform it on the context that started the player and wait for it, to keep the recorded order:
					_context.Send(delegate { ((MacroAction)item).Perform(); }, null);
				}

				// Span control:
				else if (item is MacroTimeSpan)
				{
					MacroTimeSpan span = (MacroTimeSpan)item;
					Thread.Sleep(span.Span);
				}

				// Event control:
				else if (item is MacroEvent)
				{
					MacroEvent my_event = (MacroEvent)item;
					// Subscribed once however often the macro plays; each handler would start the player.
					my_event.Done -= _event_Done;
					my_event.Done += _event_Done;
					_waiting = true;
					_player.CancelAsync();
				}

				// Advance or return to parent macro:
				_playing_index++;
				if (!_continuous)
					_player.CancelAsync();
			}

		}

		private void _event_Done()
		{
			lock (_player)
			{
				_waiting = false;
				_player.RunWorkerAsync();
			}
		}

		private void _player_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(this, e);
			}
		}

		private void _player_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (_playing_index < 0 || _playing_index >= _items.Count)
			{
				if (Completed != null)
				{
					Completed(this, e);
				}
				_playing.Remove(this);
			}
			else
			{
				if(!_continuous)
					onStepCompleted();
			}
		}

		#endregion

		#endregion
	}
}
