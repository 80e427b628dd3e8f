/*
 * Drives a remote playback module. Play, stop, loop, file choice, slider moves and the three
 * time-plus-frame editors each become a one- or two-entry Parameter array, sent through
 * alterObjectParameters with the session id and module id. _parameterIdValue is the local copy of
 * the module's parameters; the status, loop, file and typed-value senders compare with it and
 * update it before sending. refreshParams writes server values into it before touching controls.
 * Frame numbers count at _frameRate per second and are split into a whole-second TimeSpan plus
 * leftover frames. Code that sets an editor detaches its ValueChanged handlers first and
 * reattaches them after, so programmatic updates are not sent as user edits.
 */
using LorbeDex.Properties;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.UI
{
	public partial class AVServer : LorbeDex.Shapes.ShapePanel
	{
		/// <summary>
		/// Parameter ids known to the module; the handlers below spell these same ids as string
		/// literals, so a renamed id has to change in both places.
		/// </summary>
		private const string PARAM_OPEN = "open";

		private const string PARAM_FILE_NAME = "fileName";

		private const string PARAM_FRAME_POS = "framePos";

		private const string PARAM_LOOP = "loop";

		private const string PARAM_STATUS = "status";

		private const string PARAM_DURATION = "duration";

		private const string PARAM_FRAME_INIT = "frameInit";

		private const string PARAM_FRAME_END = "frameEnd";

		private const string PARAM_MODE = "mode";

		/// <summary>
		/// Frames per second used by every frame-to-time conversion; it starts at 50 and is
		/// replaced when a "mode" parameter arrives in refreshParams. At 50, frame 3110 is 62
		/// seconds (00:01:02) plus 10 frames.
		/// </summary>
		private int _frameRate = 50;

		/// <summary>
		/// True while the panel believes the module is playing; it selects the button image and
		/// whether the next playPause sends PLAY or PAUSE.
		/// </summary>
		private bool _play;

		private Server _server;

		/// <summary>
		/// Mark-in and mark-out are each held twice: as a whole-second TimeSpan for the editors and
		/// as an absolute frame number. The frame fields start at -1, so the first refreshParams
		/// carrying non-negative marks always differs and redraws the editors.
		/// </summary>
		private TimeSpan _initTimeSpan;

		private int _initFrame;

		private TimeSpan _endTimeSpan;

		private int _endFrame;

		/// <summary>
		/// Slider position as TimeSpan and frame; kept in step by changeTrackBarValue, the slider
		/// handlers and refreshParams.
		/// </summary>
		private TimeSpan _currentTimeSpan;

		private int _currentFrame;

		/// <summary>
		/// Length of the open file in frames, copied from the "duration" parameter by
		/// setMaxTimeStamp; it is -1 until then.
		/// </summary>
		private int _currentFileDuration;

		/// <summary>
		/// Lower and upper editor bounds: zero, and the whole seconds of the duration, with
		/// _framesOffset holding the frames left over from that duration.
		/// </summary>
		private TimeSpan _minTimeSpan;

		private TimeSpan _maxTimeSpan;

		private int _framesOffset;

		/// <summary>
		/// These are the pixel margins at each end of the slider track, used by the mouse mapping.
		/// </summary>
		private const int TRACKBAR_LEFT = 8;

		/// <summary>
		/// Right-hand pixel margin; with the left one, the usable track width in the click mapping
		/// is Width minus 15.
		/// </summary>
		private const int TRACKBAR_RIGHT = 7;

		/// <summary>
		/// Needs a non-null owner, because the server connection and module id are reached through
		/// it.
		/// </summary>
		public AVServer(LorbeDex.Shapes.ModuleShape owner, DockPanel panel, DockPane pane)
			: base(owner, panel, pane)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}
			// Shared connection whose service and SessionID address every send below, together
			// with the owner's ModuleId.
			this._server = owner.ClientModule.MainForm.Server;
			this._play = false;
			this._currentTimeSpan = new TimeSpan(0);
			this._currentFrame = -1;
			this._initTimeSpan = new TimeSpan(0);
			this._initFrame = -1;
			this._endTimeSpan = new TimeSpan(0);
			this._endFrame = -1;
			this._currentFileDuration = -1;
			this._minTimeSpan = new TimeSpan(0, 0, 0);
			this._maxTimeSpan = new TimeSpan(0);
			this.ModuleShape = owner;
			// The maps are filled before any handler is attached, because every handler reads
			// _parameterIdValue by key and would throw KeyNotFoundException for an id missing from
			// ParameterList.
			this._parameterIdIndex = new Dictionary<string, int>();
			this.LoadParametersIndex();
			this.InitializeComponent();
			// RemoveMaximizeFromTools runs only when MaximizeBox is false, which the designer
			// settings set.
			if (!base.MaximizeBox)
			{
				this.RemoveMaximizeFromTools();
			}
			// Both the time picker and the frame spinner of each editor feed one handler, which
			// recomputes the whole frame number from the two parts.
			this._initDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._initDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
			this._currentDateTimeFrame._dateTimePicker.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
			this._currentDateTimeFrame._framesUpDown.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
			// The slider ignores the mouse wheel, so only clicks, drags and keys can move the
			// position that is sent.
			this._progressTrackBar.MouseWheel += new MouseEventHandler(this.DoNothing_MouseWheel);
			this.InitilizeLabels();
			// The canvas is sized from the form, less 17 pixels of height and 2 of width, and the
			// designer's group box is moved onto it.
			this._canvas.Height = base.Height - 17;
			this._canvas.Width = base.Width - 2;
			base.AllowEndUserDocking = false;
			this._canvas.Controls.Add(this.groupBox1);
			this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
			this._stopButton.Image = CommonFunctions.OtherImages("Stop");
			this._openFolderButton.Image = CommonFunctions.OtherImages("openFolder");
		}

		/// <summary>
		/// Overwrites the captions set by the designer with strings from the Labels resources.
		/// </summary>
		public override void InitilizeLabels()
		{
			this._loopCheckBox.Text = Labels.Loop;
			this._selectedFileLabel.Text = Labels.SelectedFile;
			this.groupBox2.Text = Labels.InitFrame;
			this.groupBox3.Text = Labels.Frame;
			this.groupBox4.Text = Labels.EndFrame;
			this._resetLbl.Text = Labels.ResetMark;
		}

		/// <summary>
		/// Builds two maps from ParameterList keyed by id: position in the list and current value.
		/// A repeated id makes Dictionary.Add throw ArgumentException, so construction fails.
		/// </summary>
		private void LoadParametersIndex()
		{
			this._parameterIdIndex = new Dictionary<string, int>();
			this._parameterIdValue = new Dictionary<string, string>();
			int last = this.ParameterList.Length - 1;
			for (int i = 0; i <= last; i++)
			{
				this._parameterIdIndex.Add(this.ParameterList[i].id, i);
				this._parameterIdValue.Add(this.ParameterList[i].id, this.ParameterList[i].value);
			}
		}

		/// <summary>
		/// Handles an edit of the mark-in editor. Both editors are converted to absolute frames
		/// (hours*3600*rate + minutes*60*rate + seconds*rate + frames), and the new mark-in is
		/// taken only if it changed and does not pass the mark-out shown in the other editor.
		/// Example at 50 fps: 00:00:04 plus 5 frames is 205; with mark-out 200 it is refused and
		/// the editor is put back.
		/// </summary>
		private void InitDateTimeFrame_ValueChanged(object sender, EventArgs e)
		{
			int storedInit = CommonFunctions.convertToInt32(this._parameterIdValue["frameInit"]);
			DateTime initTime = this._initDateTimeFrames._dateTimePicker.Value;
			int initFrames = Convert.ToInt32(this._initDateTimeFrames._framesUpDown.Value);
			int newInit = initFrames + initTime.Hour * 3600 * this._frameRate + initTime.Minute * 60 * this._frameRate + initTime.Second * this._frameRate;
			DateTime endTime = this._endDateTimeFrames._dateTimePicker.Value;
			int endFrames = Convert.ToInt32(this._endDateTimeFrames._framesUpDown.Value);
			int newEnd = endFrames + endTime.Hour * 3600 * this._frameRate + endTime.Minute * 60 * this._frameRate + endTime.Second * this._frameRate;
			// Splits the stored mark-in for a possible reset: getTime returns the seconds and
			// gives hours and minutes through its out arguments, so stored 3110 at 50 fps is 62
			// seconds, 0:01:02, with 10 frames left over.
			int totalSeconds = storedInit / this._frameRate;
			int hours = 0;
			int minutes = 0;
			int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
			int initFramesOffset = storedInit % this._frameRate;
			this._initTimeSpan = new TimeSpan(hours, minutes, seconds);
			if (newInit != storedInit && newInit <= newEnd)
			{
				DateTime pickerTime = this._initDateTimeFrames._dateTimePicker.Value;
				// Same formula as newInit, computed as a double and converted back; the sent value
				// is the frame count as decimal text.
				double frameValue = pickerTime.Hour * 3600 * this._frameRate + pickerTime.Minute * 60 * this._frameRate + pickerTime.Second * this._frameRate + Convert.ToDouble(this._initDateTimeFrames._framesUpDown.Value);
				Parameter[] array = new Parameter[1];
				Parameter parameter = new Parameter();
				parameter.id = "frameInit";
				parameter.value = Convert.ToInt32(frameValue).ToString();
				array[0] = parameter;
				// The cache check keeps a repeated event with the same value from sending twice;
				// the cache and _initFrame are updated before the call.
				if (this._parameterIdValue["frameInit"] != parameter.value)
				{
					this._initFrame = Convert.ToInt32(frameValue);
					this._parameterIdValue["frameInit"] = parameter.value;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
			else
			{
				// Refused or unchanged: the editor is reset to the stored mark-in, bounded by zero
				// and the mark-out, with handlers detached so the reset does not re-enter this
				// method.
				this._initDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
				this._initDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
				this._initDateTimeFrames.SetValues(this._minTimeSpan, this._endTimeSpan, this._initTimeSpan, initFramesOffset, this._endFrame % this._frameRate, false);
				this._initDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
				this._initDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
			}
		}

		/// <summary>
		/// Handles an edit of the current-position editor. A new position is taken only if it
		/// differs from the stored "framePos" and lies strictly before the stored mark-out; a
		/// refused edit leaves the editor showing what was typed, since there is no reset branch.
		/// </summary>
		private void CurrentTimeFrame_ValueChanged(object sender, EventArgs e)
		{
			int storedPos = CommonFunctions.convertToInt32(this._parameterIdValue["framePos"]);
			DateTime currentTime = this._currentDateTimeFrame._dateTimePicker.Value;
			int currentFrames = Convert.ToInt32(this._currentDateTimeFrame._framesUpDown.Value);
			int newPos = currentFrames + currentTime.Hour * 3600 * this._frameRate + currentTime.Minute * 60 * this._frameRate + currentTime.Second * this._frameRate;
			string status = this._parameterIdValue["status"];
			int storedEnd = CommonFunctions.convertToInt32(this._parameterIdValue["frameEnd"]);
			if (newPos != storedPos && newPos < storedEnd)
			{
				DateTime pickerTime = this._currentDateTimeFrame._dateTimePicker.Value;
				double frameValue = pickerTime.Hour * 3600 * this._frameRate + pickerTime.Minute * 60 * this._frameRate + pickerTime.Second * this._frameRate + Convert.ToDouble(this._currentDateTimeFrame._framesUpDown.Value);
				Parameter[] array = new Parameter[1];
				Parameter parameter = new Parameter();
				parameter.id = "framePos";
				parameter.value = Convert.ToInt32(frameValue).ToString();
				array[0] = parameter;
				if (this._parameterIdValue["framePos"] != parameter.value)
				{
					this._currentFrame = Convert.ToInt32(frameValue);
					this._parameterIdValue["framePos"] = parameter.value;
					// The slider moves before the send; TrackBar.Value throws
					// ArgumentOutOfRangeException for a frame above its Maximum.
					this._progressTrackBar.Value = this._currentFrame;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
		}

		/// <summary>
		/// Mirror of the mark-in handler for mark-out. The new value must differ from the stored
		/// one and be at least the mark-in, so equal marks are allowed: mark-in 205 with mark-out
		/// 205 is accepted.
		/// </summary>
		private void EndDateTimeFrame_ValueChanged(object sender, EventArgs e)
		{
			DateTime initTime = this._initDateTimeFrames._dateTimePicker.Value;
			int initFrames = Convert.ToInt32(this._initDateTimeFrames._framesUpDown.Value);
			int newInit = initFrames + initTime.Hour * 3600 * this._frameRate + initTime.Minute * 60 * this._frameRate + initTime.Second * this._frameRate;
			int storedEnd = CommonFunctions.convertToInt32(this._parameterIdValue["frameEnd"]);
			DateTime endTime = this._endDateTimeFrames._dateTimePicker.Value;
			int endFrames = Convert.ToInt32(this._endDateTimeFrames._framesUpDown.Value);
			int newEnd = endFrames + endTime.Hour * 3600 * this._frameRate + endTime.Minute * 60 * this._frameRate + endTime.Second * this._frameRate;
			int totalSeconds = storedEnd / this._frameRate;
			int hours = 0;
			int minutes = 0;
			int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
			int endFramesOffset = storedEnd % this._frameRate;
			this._endTimeSpan = new TimeSpan(hours, minutes, seconds);
			if (newEnd != storedEnd && newEnd >= newInit)
			{
				DateTime pickerTime = this._endDateTimeFrames._dateTimePicker.Value;
				double frameValue = pickerTime.Hour * 3600 * this._frameRate + pickerTime.Minute * 60 * this._frameRate + pickerTime.Second * this._frameRate + Convert.ToDouble(this._endDateTimeFrames._framesUpDown.Value);
				Parameter[] array = new Parameter[1];
				Parameter parameter = new Parameter();
				parameter.id = "frameEnd";
				parameter.value = Convert.ToInt32(frameValue).ToString();
				array[0] = parameter;
				if (this._parameterIdValue["frameEnd"] != parameter.value)
				{
					this._endFrame = Convert.ToInt32(frameValue);
					this._parameterIdValue["frameEnd"] = parameter.value;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
			else
			{
				this._endDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
				this._endDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
				// The reset bounds the end editor from the mark-in (whole seconds plus frames) up
				// to the file length (_maxTimeSpan plus _framesOffset).
				this._endDateTimeFrames.SetValues2(this._initTimeSpan, this._initFrame % this._frameRate, this._maxTimeSpan, this._framesOffset, this._endTimeSpan, endFramesOffset);
				this._endDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
				this._endDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
			}
		}

		/// <summary>
		/// Toggles between PLAY and PAUSE, but only once a file name is shown. The three editors
		/// are disabled while playing, so marks and position cannot be typed mid-play. _play and
		/// the image flip even when the send is skipped, and any exception, including one from the
		/// service call, is swallowed after the local state has flipped.
		/// </summary>
		private void playPause()
		{
			try
			{
				if (this._fileNameTextBox.Text != "")
				{
					Parameter[] array = new Parameter[1];
					Parameter parameter = new Parameter();
					parameter.id = "status";
					array[0] = parameter;
					if (this._play)
					{
						this._play = false;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
						parameter.value = "PAUSE";
						this._initDateTimeFrames.Enabled = true;
						this._endDateTimeFrames.Enabled = true;
						this._currentDateTimeFrame.Enabled = true;
					}
					else
					{
						this._play = true;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Pause");
						parameter.value = "PLAY";
						this._initDateTimeFrames.Enabled = false;
						this._endDateTimeFrames.Enabled = false;
						this._currentDateTimeFrame.Enabled = false;
					}
					if (this._parameterIdValue["status"] != parameter.value)
					{
						this._parameterIdValue["status"] = parameter.value;
						this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The button and the shuttle Play key share playPause, so both follow the same toggle.
		/// </summary>
		private void _playPauseButton_Click(object sender, EventArgs e)
		{
			this.playPause();
		}

		/// <summary>
		/// Sends STOP. _play and the image are reset every time, but the editors are re-enabled and
		/// the server called only when the cached status was not already STOP.
		/// </summary>
		private void stop()
		{
			try
			{
				this._play = false;
				this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
				Parameter[] array = new Parameter[1];
				Parameter parameter = new Parameter();
				parameter.id = "status";
				parameter.value = "STOP";
				array[0] = parameter;
				if (this._parameterIdValue["status"] != parameter.value)
				{
					this._parameterIdValue["status"] = parameter.value;
					this._initDateTimeFrames.Enabled = true;
					this._endDateTimeFrames.Enabled = true;
					this._currentDateTimeFrame.Enabled = true;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
			catch
			{
			}
		}

		private void _stopButton_Click(object sender, EventArgs e)
		{
			this.stop();
		}

		/// <summary>
		/// Lets the user pick a file through FileChooser. The text box shows the chosen name even
		/// when it equals the cached "open" value; only a different name resets play state,
		/// rebuilds the slider range from the currently cached "duration", redraws the current
		/// editor across the file and sends "open".
		/// </summary>
		private void _openFolderButton_Click(object sender, EventArgs e)
		{
			using (FileChooser fileChooser = new FileChooser(this._server, true, false, Mode.Other))
			{
				if (fileChooser.ShowDialog() == DialogResult.OK)
				{
					Parameter[] array = new Parameter[1];
					Parameter parameter = new Parameter();
					parameter.id = "open";
					parameter.value = fileChooser.FileName;
					this._fileNameTextBox.Text = fileChooser.FileName;
					array[0] = parameter;
					if (this._parameterIdValue["open"] != parameter.value)
					{
						this._play = false;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
						// setMaxTimeStamp runs first because the current editor's upper bound
						// comes from the _maxTimeSpan and _currentFileDuration it sets.
						this.setMaxTimeStamp();
						this._currentDateTimeFrame.SetValues2(this._minTimeSpan, 0, this._maxTimeSpan, this._currentFileDuration % this._frameRate, this._currentTimeSpan, 0);
						this._parameterIdValue["open"] = parameter.value;
						this._initDateTimeFrames.Enabled = true;
						this._endDateTimeFrames.Enabled = true;
						this._currentDateTimeFrame.Enabled = true;
						this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
					}
				}
			}
		}

		/// <summary>
		/// Sends "1" or "0" for the loop flag. When refreshParams sets the box, the value is
		/// already in the cache, so the resulting event sends nothing back.
		/// </summary>
		private void _loopCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Parameter[] array = new Parameter[1];
			Parameter parameter = new Parameter();
			parameter.id = "loop";
			if (this._loopCheckBox.Checked)
			{
				parameter.value = "1";
			}
			else
			{
				parameter.value = "0";
			}
			if (this._parameterIdValue["loop"] != parameter.value)
			{
				array[0] = parameter;
				this._parameterIdValue["loop"] = parameter.value;
				this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
			}
		}

		/// <summary>
		/// Gives focus back to the main window once this panel's form closes.
		/// </summary>
		private void AVServer_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.ModuleShape.ClientModule.MainForm.Focus();
		}

		/// <summary>
		/// Moves the slider to framePos and sends it unconditionally, with no cache check and no
		/// update of the cached "framePos". Example at 50 fps: frame 7525 is 150 seconds, shown as
		/// 00:02:30 plus 25 frames. framePos must lie in the slider's range, or setting Value
		/// throws.
		/// </summary>
		private void changeTrackBarValue(int framePos)
		{
			this._progressTrackBar.Value = framePos;
			this._currentFrame = framePos;
			int totalSeconds = framePos / this._frameRate;
			int hours = 0;
			int minutes = 0;
			int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
			int framesOffset = framePos % this._frameRate;
			this._currentTimeSpan = new TimeSpan(hours, minutes, seconds);
			this._currentDateTimeFrame._dateTimePicker.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
			this._currentDateTimeFrame._framesUpDown.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
			// Here the editor spans the whole file, from zero to the duration and its leftover
			// frames; handlers are detached so the redraw does not send a second position.
			this._currentDateTimeFrame.SetValues2(this._minTimeSpan, 0, this._maxTimeSpan, this._currentFileDuration % this._frameRate, this._currentTimeSpan, framesOffset);
			this._currentDateTimeFrame._dateTimePicker.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
			this._currentDateTimeFrame._framesUpDown.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
			Parameter[] array = new Parameter[1];
			Parameter parameter = new Parameter();
			parameter.id = "framePos";
			parameter.value = framePos.ToString();
			array[0] = parameter;
			this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
		}

		private void _progressTrackBar_MouseDown(object sender, MouseEventArgs e)
		{
			// Minimum is never changed from its default of 0, so the computed value runs from 0 to
			// Maximum.
			double value = 0.0;
			// Clicks within 8 pixels of the left edge map to the start, and clicks within 7 pixels
			// of the right edge map to the full range.
			if (e.X <= TRACKBAR_LEFT)
			{
				int start = 0;
				value = (double)start;
			}
			else if (e.X >= this._progressTrackBar.Width - TRACKBAR_RIGHT)
			{
				value = (double)(this._progressTrackBar.Maximum - this._progressTrackBar.Minimum);
			}
			else
			{
				// Inside the margins, the fraction of the usable width scales the range. Example:
				// width 251, X 130 and range 1000 give (130 - 8) / 236 ≈ 0.517, so a value near
				// 516.9 that convertToInt32 turns into the frame.
				double ratio = ((double)e.X - TRACKBAR_LEFT) / (double)(this._progressTrackBar.Width - TRACKBAR_LEFT - TRACKBAR_RIGHT);
				value = ratio * (double)(this._progressTrackBar.Maximum - this._progressTrackBar.Minimum);
			}
			int framePos = CommonFunctions.convertToInt32(value);
			this.changeTrackBarValue(framePos);
		}

		/// <summary>
		/// While the left button is held, this reads the slider's own Value (the mouse x is not
		/// used) and clamps it to 0..Maximum. It sends the value as "framePos" on every move event,
		/// with the same editor redraw as changeTrackBarValue. Exceptions are swallowed.
		/// </summary>
		private void _progressTrackBar_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					double position = (double)this._progressTrackBar.Value;
					if (position < 0.0)
					{
						position = 0.0;
					}
					else if (position > (double)this._progressTrackBar.Maximum)
					{
						position = (double)this._progressTrackBar.Maximum;
					}
					int frame = CommonFunctions.convertToInt32(position);
					this._currentFrame = frame;
					int totalSeconds = frame / this._frameRate;
					int hours = 0;
					int minutes = 0;
					int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
					int framesOffset = frame % this._frameRate;
					this._currentTimeSpan = new TimeSpan(hours, minutes, seconds);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame.SetValues2(this._minTimeSpan, 0, this._maxTimeSpan, this._currentFileDuration % this._frameRate, this._currentTimeSpan, framesOffset);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
					Parameter[] array = new Parameter[1];
					Parameter parameter = new Parameter();
					parameter.id = "framePos";
					parameter.value = Convert.ToInt32(position).ToString();
					array[0] = parameter;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// After a navigation key has moved the slider, publishes its new Value the same way as a
		/// drag. With LargeChange at 1, PageUp and PageDown move one frame like the arrows, and
		/// Home and End jump to the ends.
		/// </summary>
		private void _progressTrackBar_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				Keys keyCode = e.KeyCode;
				if (keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Up || keyCode == Keys.Down || keyCode == Keys.PageDown || keyCode == Keys.PageUp || keyCode == Keys.Home || keyCode == Keys.End)
				{
					double position = (double)this._progressTrackBar.Value;
					if (position < 0.0)
					{
						position = 0.0;
					}
					else if (position > (double)this._progressTrackBar.Maximum)
					{
						position = (double)this._progressTrackBar.Maximum;
					}
					int frame = CommonFunctions.convertToInt32(position);
					this._currentFrame = frame;
					int totalSeconds = frame / this._frameRate;
					int hours = 0;
					int minutes = 0;
					int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
					int framesOffset = frame % this._frameRate;
					this._currentTimeSpan = new TimeSpan(hours, minutes, seconds);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame.SetValues2(this._minTimeSpan, 0, this._maxTimeSpan, this._currentFileDuration % this._frameRate, this._currentTimeSpan, framesOffset);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
					Parameter[] array = new Parameter[1];
					Parameter parameter = new Parameter();
					parameter.id = "framePos";
					parameter.value = Convert.ToInt32(position).ToString();
					array[0] = parameter;
					this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// For MouseWheel, WinForms passes a HandledMouseEventArgs; setting Handled keeps the
		/// TrackBar from changing its value.
		/// </summary>
		private void DoNothing_MouseWheel(object sender, MouseEventArgs e)
		{
			HandledMouseEventArgs handledArgs = (HandledMouseEventArgs)e;
			handledArgs.Handled = true;
		}

		/// <summary>
		/// Sends a status text if it differs from the cache, and then re-enables the editors
		/// whatever that status is. It leaves _play and the button image alone, so the shuttle
		/// speed cases keep the button as it was.
		/// </summary>
		private void setStatusParam(string value)
		{
			Parameter[] array = new Parameter[1];
			Parameter parameter = new Parameter();
			parameter.id = "status";
			parameter.value = value;
			array[0] = parameter;
			if (this._parameterIdValue["status"] != parameter.value)
			{
				this._parameterIdValue["status"] = parameter.value;
				this._initDateTimeFrames.Enabled = true;
				this._endDateTimeFrames.Enabled = true;
				this._currentDateTimeFrame.Enabled = true;
				this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
			}
		}

		/// <summary>
		/// Maps translated shuttle keys to playback actions; KeyPreview on the form makes these
		/// keys arrive here before the focused control handles them. Keys that match no case do
		/// nothing.
		/// </summary>
		private void AVServer_KeyDown(object sender, KeyEventArgs e)
		{
			ShuttleXpress.ShuttleXpressKeys shuttleXpressKey = ShuttleXpress.eToShuttleXpressKeys(e);
			switch (shuttleXpressKey)
			{
			case ShuttleXpress.ShuttleXpressKeys.MarkInOut:
				this.fixInit();
				break;
			case ShuttleXpress.ShuttleXpressKeys.Play:
				this.playPause();
				break;
			case ShuttleXpress.ShuttleXpressKeys.Stop:
				this.stop();
				break;
			case ShuttleXpress.ShuttleXpressKeys.ResetMarkInOut:
				this.resetInitAndEnd();
				break;
			case ShuttleXpress.ShuttleXpressKeys.MarkOut:
				this.fixEnd();
				break;
			case ShuttleXpress.ShuttleXpressKeys.NextFrame:
				// Steps are bounded by the cached duration above and 0 below, which keeps
				// changeTrackBarValue within a slider range whose Maximum came from that duration.
				if (this._progressTrackBar.Value < CommonFunctions.convertToInt32(this._parameterIdValue["duration"]))
				{
					this.changeTrackBarValue(this._progressTrackBar.Value + 1);
				}
				break;
			case ShuttleXpress.ShuttleXpressKeys.PreviousFrame:
				if (this._progressTrackBar.Value > 0)
				{
					this.changeTrackBarValue(this._progressTrackBar.Value - 1);
				}
				break;
			// This case alone also marks playback as stopped locally before sending its status.
			case ShuttleXpress.ShuttleXpressKeys.MarkOutFwd_1:
				this._play = false;
				this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
				this.setStatusParam(StatusAVServerType.MARK_OUT_FWD_1.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_1:
				// Each shuttle position sends the enum member's name as the status text, such as
				// "PLAY_FWD_3".
				this.setStatusParam(StatusAVServerType.PLAY_FWD_1.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_2:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_2.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_3:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_3.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_4:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_4.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_5:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_5.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_6:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_6.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_7:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_7.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayFwd_8:
				this.setStatusParam(StatusAVServerType.PLAY_FWD_8.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_1:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_1.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_2:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_2.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_3:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_3.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_4:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_4.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_5:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_5.ToString());
				break;
			case ShuttleXpress.ShuttleXpressKeys.PlayBwd_6:
				this.setStatusParam(StatusAVServerType.PLAY_BWD_6.ToString());
				break;
			}
		}

		/// <summary>
		/// Rebuilds the slider range and the editors' upper bound from the cached "duration" in
		/// frames. Example at 50 fps: 7525 frames gives Maximum 7525, _maxTimeSpan 00:02:30 and
		/// _framesOffset 25. The split depends on _frameRate, so a mode change has to be applied
		/// first.
		/// </summary>
		private void setMaxTimeStamp()
		{
			int duration = CommonFunctions.convertToInt32(this._parameterIdValue["duration"]);
			this._progressTrackBar.Maximum = duration;
			int totalSeconds = duration / this._frameRate;
			int hours = 0;
			int minutes = 0;
			int seconds = CommonFunctions.getTime(totalSeconds, out hours, out minutes);
			int framesOffset = duration % this._frameRate;
			this._currentFileDuration = duration;
			this._maxTimeSpan = new TimeSpan(hours, minutes, seconds);
			this._framesOffset = framesOffset;
		}

		/// <summary>
		/// Applies values pushed from the server. All ids go into the cache first and controls are
		/// updated afterwards, so events raised by those updates compare equal and send nothing
		/// back. Sections run in a set order: status, mode, duration, marks, position, loop, file
		/// name. A list that repeats an id makes changed.Add throw ArgumentException, which the
		/// WebException catch does not take.
		/// </summary>
		public override void refreshParams(Parameter[] parameterList)
		{
			try
			{
				Dictionary<string, string> changed = new Dictionary<string, string>();
				foreach (Parameter parameter in parameterList)
				{
					this._parameterIdValue[parameter.id] = parameter.value;
					changed.Add(parameter.id, parameter.value);
				}
				// PLAY disables the editors and STOP and PAUSE enable them; any other status text,
				// such as a shuttle speed, leaves _play and the editors as they were.
				if (changed.ContainsKey("status"))
				{
					string status = this._parameterIdValue["status"];
					if (status == "STOP")
					{
						this._play = false;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
						this._initDateTimeFrames.Enabled = true;
						this._endDateTimeFrames.Enabled = true;
						this._currentDateTimeFrame.Enabled = true;
					}
					else if (status == "PAUSE")
					{
						this._play = false;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Play");
						this._initDateTimeFrames.Enabled = true;
						this._endDateTimeFrames.Enabled = true;
						this._currentDateTimeFrame.Enabled = true;
					}
					else if (status == "PLAY")
					{
						this._play = true;
						this._playPauseButton.Image = CommonFunctions.OtherImages("Pause");
						this._initDateTimeFrames.Enabled = false;
						this._endDateTimeFrames.Enabled = false;
						this._currentDateTimeFrame.Enabled = false;
					}
				}
				// Mode is handled before duration and the marks, so their frame-to-time splits
				// already use the new rate.
				if (changed.ContainsKey("mode"))
				{
					string modeText = this._parameterIdValue["mode"];
					Mode mode = CommonFunctions.String2Mode(modeText);
					this._frameRate = CommonFunctions.getFrameRateFromMode(mode);
					this._initDateTimeFrames.setFrameRate(this._frameRate);
					this._currentDateTimeFrame.setFrameRate(this._frameRate);
					this._endDateTimeFrames.setFrameRate(this._frameRate);
				}
				// A new duration rebuilds the slider range and moves the marks back to 0 and the
				// full length. That reset is also sent to the server, unless the same list carries
				// the marks (as the module's values do when the panel opens).
				if (changed.ContainsKey("duration"))
				{
					this.setMaxTimeStamp();
					if (!changed.ContainsKey("frameInit") && !changed.ContainsKey("frameEnd"))
						this.resetInitAndEnd();
				}
				// Both marks are recomputed from the cache, and each editor pair is redrawn only
				// when the cached frame differs from the field. When both marks change, the second
				// redraw repeats with _initFrame and _endFrame both updated.
				if (changed.ContainsKey("frameInit") || changed.ContainsKey("frameEnd"))
				{
					int initValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameInit"]);
					int initSeconds = initValue / this._frameRate;
					int initHours = 0;
					int initMinutes = 0;
					int initSecondsPart = CommonFunctions.getTime(initSeconds, out initHours, out initMinutes);
					int framesOffset = initValue % this._frameRate;
					this._initTimeSpan = new TimeSpan(initHours, initMinutes, initSecondsPart);
					int endValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameEnd"]);
					int endSeconds = endValue / this._frameRate;
					int endHours = 0;
					int endMinutes = 0;
					int endSecondsPart = CommonFunctions.getTime(endSeconds, out endHours, out endMinutes);
					int framesOffset2 = endValue % this._frameRate;
					this._endTimeSpan = new TimeSpan(endHours, endMinutes, endSecondsPart);
					if (this._initFrame != initValue)
					{
						this._initFrame = initValue;
						this._initDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._initDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
						// The mark-in editor is bounded by zero and the mark-out; the mark-out
						// editor is bounded by the mark-in and the file length.
						this._initDateTimeFrames.SetValues(this._minTimeSpan, this._endTimeSpan, this._initTimeSpan, framesOffset, this._endFrame % this._frameRate, false);
						this._endDateTimeFrames.SetValues2(this._initTimeSpan, this._initFrame % this._frameRate, this._maxTimeSpan, this._framesOffset, this._endTimeSpan, framesOffset2);
						this._initDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._initDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
					}
					if (this._endFrame != endValue)
					{
						this._endFrame = endValue;
						this._initDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._initDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
						this._initDateTimeFrames.SetValues(this._minTimeSpan, this._endTimeSpan, this._initTimeSpan, framesOffset, this._endFrame % this._frameRate, false);
						this._endDateTimeFrames.SetValues2(this._initTimeSpan, this._initFrame % this._frameRate, this._maxTimeSpan, this._framesOffset, this._endTimeSpan, framesOffset2);
						this._initDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._initDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
						this._endDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
					}
				}
				// The reported position is capped at the duration before it reaches the slider.
				// Unlike the local slider handlers, this redraw bounds the current editor by the
				// mark-in and mark-out, not by the whole file.
				if (changed.ContainsKey("framePos"))
				{
					int duration = CommonFunctions.convertToInt32(this._parameterIdValue["duration"]);
					int framePos = Convert.ToInt32(this._parameterIdValue["framePos"]);
					framePos = ((framePos <= duration) ? framePos : duration);
					this._progressTrackBar.Value = framePos;
					this._currentFrame = framePos;
					int posSeconds = framePos / this._frameRate;
					int posHours = 0;
					int posMinutes = 0;
					int posSecondsPart = CommonFunctions.getTime(posSeconds, out posHours, out posMinutes);
					int framesOffset3 = framePos % this._frameRate;
					this._currentTimeSpan = new TimeSpan(posHours, posMinutes, posSecondsPart);
					int initValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameInit"]);
					int initSeconds = initValue / this._frameRate;
					int initHours = 0;
					int initMinutes = 0;
					int initSecondsPart = CommonFunctions.getTime(initSeconds, out initHours, out initMinutes);
					this._initTimeSpan = new TimeSpan(initHours, initMinutes, initSecondsPart);
					int endValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameEnd"]);
					int endSeconds = endValue / this._frameRate;
					int endHours = 0;
					int endMinutes = 0;
					int endSecondsPart = CommonFunctions.getTime(endSeconds, out endHours, out endMinutes);
					this._endTimeSpan = new TimeSpan(endHours, endMinutes, endSecondsPart);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged -= new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame.SetValues2(this._initTimeSpan, this._initFrame % this._frameRate, this._endTimeSpan, this._endFrame % this._frameRate, this._currentTimeSpan, framesOffset3);
					this._currentDateTimeFrame._dateTimePicker.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
					this._currentDateTimeFrame._framesUpDown.ValueChanged += new EventHandler(this.CurrentTimeFrame_ValueChanged);
				}
				if (changed.ContainsKey("loop"))
				{
					// Only the exact text "1" checks the box; any other value clears it.
					if (this._parameterIdValue["loop"].Equals("1"))
					{
						this._loopCheckBox.Checked = true;
					}
					else
					{
						this._loopCheckBox.Checked = false;
					}
				}
				// The name is only displayed, but playPause reads this text box to decide whether
				// a file is loaded.
				if (changed.ContainsKey("fileName"))
				{
					this._fileNameTextBox.Text = this._parameterIdValue["fileName"];
				}
			}
			catch (WebException)
			{
			}
		}

		/// <summary>
		/// Redraws both mark editors for the given frames, with their handlers detached, and sets
		/// _initFrame; callers set _endFrame after it returns. Nothing is sent from here.
		/// </summary>
		private void changeInitEndFrames(int initValue, int endValue)
		{
			int initSeconds = initValue / this._frameRate;
			int initHours = 0;
			int initMinutes = 0;
			int initSecondsPart = CommonFunctions.getTime(initSeconds, out initHours, out initMinutes);
			int framesOffset = initValue % this._frameRate;
			this._initTimeSpan = new TimeSpan(initHours, initMinutes, initSecondsPart);
			int endSeconds = endValue / this._frameRate;
			int endHours = 0;
			int endMinutes = 0;
			int endSecondsPart = CommonFunctions.getTime(endSeconds, out endHours, out endMinutes);
			int framesOffset2 = endValue % this._frameRate;
			this._endTimeSpan = new TimeSpan(endHours, endMinutes, endSecondsPart);
			this._initFrame = initValue;
			this._initDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._initDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._dateTimePicker.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._framesUpDown.ValueChanged -= new EventHandler(this.EndDateTimeFrame_ValueChanged);
			this._initDateTimeFrames.SetValues(this._minTimeSpan, this._endTimeSpan, this._initTimeSpan, framesOffset, this._endFrame % this._frameRate, false);
			this._endDateTimeFrames.SetValues2(this._initTimeSpan, this._initFrame % this._frameRate, this._maxTimeSpan, this._framesOffset, this._endTimeSpan, framesOffset2);
			this._initDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._initDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.InitDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._dateTimePicker.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
			this._endDateTimeFrames._framesUpDown.ValueChanged += new EventHandler(this.EndDateTimeFrame_ValueChanged);
		}

		/// <summary>
		/// Sets mark-in to the slider position. If that is at or past the cached mark-out, mark-out
		/// moves to the end of the file so the pair stays ordered: slider 600, mark-out 500 and
		/// duration 7525 send 600 and 7525. Both marks go in one two-entry send, with no cache
		/// check.
		/// </summary>
		private void fixInit()
		{
			double position = (double)this._progressTrackBar.Value;
			int initValue = CommonFunctions.convertToInt32(position);
			int endValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameEnd"]);
			if (initValue >= endValue)
			{
				endValue = CommonFunctions.convertToInt32(this._parameterIdValue["duration"]);
			}
			this.changeInitEndFrames(initValue, endValue);
			Parameter[] array = new Parameter[2];
			Parameter parameter = new Parameter();
			parameter.id = "frameInit";
			parameter.value = initValue.ToString();
			array[0] = parameter;
			Parameter parameter2 = new Parameter();
			parameter2.id = "frameEnd";
			parameter2.value = endValue.ToString();
			array[1] = parameter2;
			this._initFrame = initValue;
			this._parameterIdValue["frameInit"] = parameter.value;
			this._endFrame = endValue;
			this._parameterIdValue["frameEnd"] = parameter2.value;
			this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
		}

		/// <summary>
		/// The button and the shuttle MarkInOut key both reach fixInit.
		/// </summary>
		private void _fixInitBtn_Click(object sender, EventArgs e)
		{
			this.fixInit();
		}

		/// <summary>
		/// Sets mark-out to the slider position; if that is at or before mark-in, mark-in falls
		/// back to frame 0. Example: mark-in 300 with the slider at 250 sends 0 and 250.
		/// </summary>
		private void fixEnd()
		{
			double position = (double)this._progressTrackBar.Value;
			int initValue = CommonFunctions.convertToInt32(this._parameterIdValue["frameInit"]);
			int endValue = CommonFunctions.convertToInt32(position);
			if (endValue <= initValue)
			{
				initValue = CommonFunctions.convertToInt32(0.0);
			}
			this.changeInitEndFrames(initValue, endValue);
			Parameter[] array = new Parameter[2];
			Parameter parameter = new Parameter();
			parameter.id = "frameInit";
			parameter.value = initValue.ToString();
			array[0] = parameter;
			Parameter parameter2 = new Parameter();
			parameter2.id = "frameEnd";
			parameter2.value = endValue.ToString();
			array[1] = parameter2;
			this._initFrame = initValue;
			this._parameterIdValue["frameInit"] = parameter.value;
			this._endFrame = endValue;
			this._parameterIdValue["frameEnd"] = parameter2.value;
			this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
		}

		/// <summary>
		/// The button and the shuttle MarkOut key both reach fixEnd.
		/// </summary>
		private void _fixEndBtn_Click(object sender, EventArgs e)
		{
			this.fixEnd();
		}

		/// <summary>
		/// Sets the marks to span the whole file, frame 0 to the cached duration, and sends both.
		/// refreshParams also calls this after a new duration unless the same list carried the
		/// marks.
		/// </summary>
		private void resetInitAndEnd()
		{
			int initValue = CommonFunctions.convertToInt32(0.0);
			int endValue = CommonFunctions.convertToInt32(this._parameterIdValue["duration"]);
			this.changeInitEndFrames(initValue, endValue);
			Parameter[] array = new Parameter[2];
			Parameter parameter = new Parameter();
			parameter.id = "frameInit";
			parameter.value = initValue.ToString();
			array[0] = parameter;
			Parameter parameter2 = new Parameter();
			parameter2.id = "frameEnd";
			parameter2.value = endValue.ToString();
			array[1] = parameter2;
			this._initFrame = initValue;
			this._parameterIdValue["frameInit"] = parameter.value;
			this._endFrame = endValue;
			this._parameterIdValue["frameEnd"] = parameter2.value;
			this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, array);
		}

		/// <summary>
		/// The button and the shuttle ResetMarkInOut key both reach resetInitAndEnd.
		/// </summary>
		private void _resetInitEndBtn_Click(object sender, EventArgs e)
		{
			this.resetInitAndEnd();
		}
	}
}
