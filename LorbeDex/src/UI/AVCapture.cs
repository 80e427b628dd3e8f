/*
 * Shows and edits the parameters of a server-side audio/video capture module: file name,
 * record/pause/stop status, maximum duration in frames, audio mask and video mode. Each user
 * action updates a local id-to-value cache (_parameterIdValue) and sends only the changed
 * parameters through alterObjectParameters. refreshParams applies batches pushed back from the
 * server to the same cache and to the controls, and sends nothing itself. Durations travel as
 * frame counts and are split into hours, minutes, seconds and leftover frames at the frame rate of
 * the current mode. The mode therefore has to be in place before any count is converted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;

using LorbeDex.Services;
using LorbeDex.Shapes;



using System.Windows;

using System.Text.RegularExpressions;
using LabMUStudio_Common.Utils;
using Mode = LabMUStudio_Common.Utils.Mode;

namespace LorbeDex.UI
{
    /// <summary>
    /// Capture panel built on ShapePanel. ParameterList, ParameterParam, _canvas and the two
    /// parameter dictionaries are used here but not declared here, so they come from the base
    /// class.
    /// </summary>
    public class AVCapture : ShapePanel
    {
        /// <summary>
        /// Parameter ids. Each is a key in the id dictionaries and the id of every Parameter sent
        /// to the server. refreshParams tests the literal "mode", which equals PARAM_MODE.
        /// </summary>
        private const string PARAM_FILE_NAME = "fileName";
        private const string PARAM_FRAME = "frame";
        private const string PARAM_STATUS = "status";
        private const string PARAM_MAX_DURATION = "maxDuration";
        private const string PARAM_AUDIO_MASK = "audioMask";
        private const string PARAM_MODE = "mode";

        #region private vars
        //// required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _fileNameLabel;
        private System.Windows.Forms.TextBox _fileNameTextBox;
        private System.Windows.Forms.TrackBar _progressTrackBar;
        private System.Windows.Forms.Button _recPauseButton;
        private System.Windows.Forms.Button _stopButton;
        private System.Windows.Forms.Button _selectFileButton;

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read-only display of the last frame position the server reported, split into time plus
        /// leftover frames.
        /// </summary>
        private DateTimeFrames _currentDateTimeFrame;
        /// <summary>
        /// Editable maximum duration. Its picker time and frame spinner are combined into one frame
        /// count by changeMaxDuration and _recPauseButton_Click.
        /// </summary>
        private DateTimeFrames _maxDateTimeFrame;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label _audioSelectLbl;
        private System.Windows.Forms.Button _selectAudiosBtn;
        private System.Windows.Forms.Integration.ElementHost _resolutionElementHost;
        private WPFControls.ResolutionButtons resolutionButtons1;

        /// <summary>
        /// Taken from the owner's main form. It supplies the session id, the HD license flag and
        /// the service used for every parameter change and file listing.
        /// </summary>
        private Server _server;
        /// <summary>
        /// True while the panel treats capture as running. It decides whether the record/pause
        /// button pauses or starts recording.
        /// </summary>
        private bool _record;

        /// <summary>
        /// Filled with the initial parameter values in the constructor, with max duration then
        /// forced to "0".
        /// </summary>
        private Dictionary<string, string> _previousValues;

        /// <summary>
        /// File name to size for the files the server listed at the last record start. Entries are
        /// added or overwritten, never removed.
        /// </summary>
        private Dictionary<string, int> _avFileList;

        /// <summary>
        /// Last max-duration count pushed into the editor. Starting at -1 means the first server
        /// value always reaches the editor.
        /// </summary>
        private int _maxDuration;
        /// <summary>
        /// Lower bound for both time editors, zero.
        /// </summary>
        private TimeSpan _minTimeSpan;
        /// <summary>
        /// Upper bound for both time editors, derived in the constructor from the max-duration
        /// parameter's maximumValue.
        /// </summary>
        private TimeSpan _maxTimeSpan;
        private TimeSpan _currentTimeSpan;
        /// <summary>
        /// Last frame shown in the current-frame display. Starting at -1 means the first server
        /// frame is always shown.
        /// </summary>
        private int _currentFrame;
        private TimeSpan _maxDurationCurrentTimeSpan; 
        /// <summary>
        /// Leftover frames of the upper bound, passed with it to the max-duration editor.
        /// </summary>
        private int _maxDurationOffset;

        private Mode _mode;
        /// <summary>
        /// Frames per second of _mode. Every count-to-time conversion divides by it, so it is reset
        /// whenever the mode changes.
        /// </summary>
        private int _frameRate;
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only on an explicit dispose, then lets the base
            // class clean up.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AVCapture));
            this._fileNameLabel = new System.Windows.Forms.Label();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this._progressTrackBar = new System.Windows.Forms.TrackBar();
            this._recPauseButton = new System.Windows.Forms.Button();
            this._stopButton = new System.Windows.Forms.Button();
            this._selectFileButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._audioSelectLbl = new System.Windows.Forms.Label();
            this._selectAudiosBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._maxDateTimeFrame = new DateTimeFrames();
            this._currentDateTimeFrame = new DateTimeFrames();
            this._resolutionElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.resolutionButtons1 = new WPFControls.ResolutionButtons();
            
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._progressTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // _fileNameLabel
            // 
            this._fileNameLabel.AutoSize = true;
            this._fileNameLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._fileNameLabel.Location = new System.Drawing.Point(11, 49);
            this._fileNameLabel.Name = "_fileNameLabel";
            this._fileNameLabel.Size = new System.Drawing.Size(58, 13);
            this._fileNameLabel.TabIndex = 0;
            this._fileNameLabel.Text = "File name: ";
            // 
            // _fileNameTextBox
            // 
            this._fileNameTextBox.Enabled = false;
            this._fileNameTextBox.Location = new System.Drawing.Point(77, 46);
            this._fileNameTextBox.Multiline = true;
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.Size = new System.Drawing.Size(208, 23);
            this._fileNameTextBox.TabIndex = 4;
            // 
            // _progressTrackBar
            // 
            this._progressTrackBar.AutoSize = false;
            this._progressTrackBar.Enabled = false;
            this._progressTrackBar.Location = new System.Drawing.Point(14, 77);
            this._progressTrackBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._progressTrackBar.Name = "_progressTrackBar";
            this._progressTrackBar.Size = new System.Drawing.Size(313, 27);
            this._progressTrackBar.TabIndex = 12;
            this._progressTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // _recPauseButton
            // 
            this._recPauseButton.BackColor = System.Drawing.Color.SlateGray;
            this._recPauseButton.Location = new System.Drawing.Point(340, 77);
            this._recPauseButton.Name = "_recPauseButton";
            this._recPauseButton.Size = new System.Drawing.Size(22, 22);
            this._recPauseButton.TabIndex = 19;
            this._recPauseButton.UseVisualStyleBackColor = false;
            this._recPauseButton.Click += new System.EventHandler(this._recPauseButton_Click);
            // 
            // _stopButton
            // 
            this._stopButton.BackColor = System.Drawing.Color.SlateGray;
            this._stopButton.Location = new System.Drawing.Point(365, 77);
            this._stopButton.Name = "_stopButton";
            this._stopButton.Size = new System.Drawing.Size(22, 22);
            this._stopButton.TabIndex = 20;
            this._stopButton.UseVisualStyleBackColor = false;
            this._stopButton.Click += new System.EventHandler(this._stopButton_Click);
            // 
            // _selectFileButton
            // 
            this._selectFileButton.Location = new System.Drawing.Point(291, 46);
            this._selectFileButton.Name = "_selectFileButton";
            this._selectFileButton.Size = new System.Drawing.Size(23, 23);
            this._selectFileButton.TabIndex = 21;
            this._selectFileButton.UseVisualStyleBackColor = true;
            this._selectFileButton.Click += new System.EventHandler(this._selectFileButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._resolutionElementHost);
            this.groupBox1.Controls.Add(this._audioSelectLbl);
            this.groupBox1.Controls.Add(this._selectAudiosBtn);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this._fileNameLabel);
            this.groupBox1.Controls.Add(this._fileNameTextBox);
            this.groupBox1.Controls.Add(this._progressTrackBar);
            this.groupBox1.Controls.Add(this._selectFileButton);
            this.groupBox1.Controls.Add(this._stopButton);
            this.groupBox1.Controls.Add(this._recPauseButton);
            this.groupBox1.Location = new System.Drawing.Point(2, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 170);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // _audioSelectLbl
            // 
            this._audioSelectLbl.AutoSize = true;
            this._audioSelectLbl.ForeColor = System.Drawing.Color.White;
            this._audioSelectLbl.Location = new System.Drawing.Point(321, 46);
            this._audioSelectLbl.Name = "_audioSelectLbl";
            this._audioSelectLbl.Size = new System.Drawing.Size(37, 26);
            this._audioSelectLbl.TabIndex = 31;
            this._audioSelectLbl.Text = "Audio\r\nSelect";
            // 
            // _selectAudiosBtn
            // 
            this._selectAudiosBtn.Image = global::LorbeDex.Properties.Resources.music_beam;
            this._selectAudiosBtn.Location = new System.Drawing.Point(364, 46);
            this._selectAudiosBtn.Name = "_selectAudiosBtn";
            this._selectAudiosBtn.Size = new System.Drawing.Size(24, 24);
            this._selectAudiosBtn.TabIndex = 30;
            this._selectAudiosBtn.UseVisualStyleBackColor = true;
            this._selectAudiosBtn.Click += new System.EventHandler(this._selectAudiosBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._maxDateTimeFrame);
            this.groupBox3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Location = new System.Drawing.Point(252, 100);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(110, 56);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Max. frame";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._currentDateTimeFrame);
            this.groupBox2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Location = new System.Drawing.Point(14, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(110, 56);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Current frame";
            // 
            // _maxDateTimeFrame
            // 
            this._maxDateTimeFrame.Location = new System.Drawing.Point(6, 16);
            this._maxDateTimeFrame.Name = "_maxDateTimeFrame";
            this._maxDateTimeFrame.Size = new System.Drawing.Size(99, 38);
            this._maxDateTimeFrame.TabIndex = 25;

            // 
            // _currentDateTimeFrame
            // 
            this._currentDateTimeFrame.Enabled = false;
            this._currentDateTimeFrame.Location = new System.Drawing.Point(6, 16);
            this._currentDateTimeFrame.Name = "_currentDateTimeFrame";
            this._currentDateTimeFrame.Size = new System.Drawing.Size(99, 38);
            this._currentDateTimeFrame.TabIndex = 24;
            // 
            // _resolutionElementHost
            // 
            this._resolutionElementHost.Location = new System.Drawing.Point(280, 8);
            this._resolutionElementHost.Name = "_resolutionElementHost";
            this._resolutionElementHost.Size = new System.Drawing.Size(112, 35);
            this._resolutionElementHost.TabIndex = 34;
            this._resolutionElementHost.Text = "Resolution Element Host";
            this._resolutionElementHost.Child = this.resolutionButtons1;

            // 
            // AVCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 152);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 190);
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Name = "AVCapture";
            this.ShowInTaskbar = false;
            this.Text = "AVCapture";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AVCapture_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._progressTrackBar)).EndInit();
            this.ResumeLayout(false);


        }
        #endregion
        #region Constructor & Public Members

        /// <summary>
        /// The order matters. The parameter index is built before mode and max duration are read,
        /// and controls are created before their events and images are set. A null owner throws
        /// ArgumentNullException.
        /// </summary>
        public AVCapture(ModuleShape owner, DockPanel panel, DockPane pane)
            : base(owner, panel, pane)
        {
            if (owner != null)
            {
                _server = owner.ClientModule.MainForm.Server;
                this._record = false;
                
                this._maxDuration = -1;
                this._currentFrame = -1;
                this._minTimeSpan = new TimeSpan(0, 0, 0);
                this.ModuleShape = owner;

                // Created again inside LoadParametersIndex.
                this._parameterIdIndex = new Dictionary<string, int>();
                this._avFileList = new Dictionary<string, int>();
                this._previousValues = new Dictionary<string, string>();

                // Dictionary.Add throws on a duplicate parameter id, so ids in ParameterList must
                // be unique.
                foreach (Parameter p in this.ParameterList){
                    this._previousValues.Add(p.id, p.value);
                }
                this.LoadParametersIndex();
                // Creates resolutionButtons1 and the time editors, which initializeMode and the
                // event wiring below depend on.
                InitializeComponent();
                InitializeLanguageLabels();
                initializeMode();
                // Throws KeyNotFoundException out of the constructor if the module has no "mode"
                // parameter.
                this._mode = CommonFunctions.String2Mode(this._parameterIdValue[PARAM_MODE]);
             
                //FRAME RATE
                this._frameRate = LabMUStudio_Common.Utils.CommonFunctions.getFrameRateFromMode(_mode);

                // Hides the base tool's maximize option when the form's own MaximizeBox is off,
                // which InitializeComponent sets.
                if(!base.MaximizeBox)
                    this.RemoveMaximizeFromTools();
                //SE SETEA TAMANO DE CANVAS SEGUN EL DE VENTANA
                this._canvas.Height = this.Height - 17;
                // Sizes the canvas a little smaller than the window so the group box fits inside
                // it.
                this._canvas.Width = this.Width - 2;

                this.AllowEndUserDocking = false;
                // Moves groupBox1 from the form onto the canvas. A WinForms control has a single
                // parent.
                this._canvas.Controls.Add(this.groupBox1);
                this._previousValues[PARAM_MAX_DURATION] = "0";
                // Both a time change and a frame-spinner change recompute and possibly send the
                // max duration.
                this._maxDateTimeFrame._dateTimePicker.ValueChanged += this._maxDateTimePicker_ValueChanged;
                this._maxDateTimeFrame._framesUpDown.ValueChanged += this._maxDateTimePicker_ValueChanged;
                // ICONOS DE CADA BOTON
                this._recPauseButton.Image = CommonFunctions.OtherImages("Rec");
                this._stopButton.Image = CommonFunctions.OtherImages("Stop");
                this._selectFileButton.Image = CommonFunctions.OtherImages("openFolder");

                // Splits the parameter's upper limit into a TimeSpan plus leftover frames. For
                // example, a limit of 90010 at a rate of 25 gives 3600 seconds and 10 frames.
                // getTime's out values and return become the hours, minutes and seconds.
                int maxDurationCounter = CommonFunctions.convertToInt32(this.ParameterParam[this._parameterIdIndex[PARAM_MAX_DURATION]].maximumValue);
                // A frame rate of zero here would throw DivideByZeroException.
                int maxDurationSeconds = maxDurationCounter / this._frameRate;
                int maxDurationHours = 0, maxDurationMinutes = 0;
                int maxDurationResult = CommonFunctions.getTime(maxDurationSeconds, out maxDurationHours, out maxDurationMinutes);
                int maxDurationFrames = maxDurationCounter % this._frameRate;
                this._maxTimeSpan = new TimeSpan(maxDurationHours, maxDurationMinutes, maxDurationResult);
                this._maxDurationOffset = maxDurationFrames;
            }
            else
            {
                throw new ArgumentNullException("owner");
            }
        }

        /// <summary>
        /// Replaces the designer's fixed captions with localized resource strings. The max-frame
        /// box is titled with the MaxDuration label.
        /// </summary>
        private void InitializeLanguageLabels()
        {
            this._fileNameLabel.Text = LorbeDex.Properties.Labels.FileName;
            this._audioSelectLbl.Text = LorbeDex.Properties.Labels.Select1 + "\r\n" + LorbeDex.Properties.Labels.Audio;
            
            this.groupBox2.Text = LorbeDex.Properties.Labels.CurrentFrame;
            this.groupBox3.Text = LorbeDex.Properties.Labels.MaxDuration;
        }

        
        /// <summary>
        /// Enables the resolution choices the server license allows: SD always, the two HD modes
        /// only with HDLicense. STOP paths call it again, which subscribes the Checked handlers
        /// once more. Each handler compares against the cached mode, so repeat runs for one check
        /// change nothing after the first.
        /// </summary>
        public void initializeMode()
        {
            if (this._server.HDLicense)
            {
                this.resolutionButtons1.SDPAL.IsEnabled = true;
                this.resolutionButtons1.HD720p.IsEnabled = true;
                this.resolutionButtons1.HD1080i.IsEnabled = true;
            }
            else
            {
                this.resolutionButtons1.SDPAL.IsEnabled = true;
                this.resolutionButtons1.HD720p.IsEnabled = false;
                this.resolutionButtons1.HD1080i.IsEnabled = false;
            }

            this.resolutionButtons1.SDPAL.Checked += PALChecked;
            this.resolutionButtons1.HD720p.Checked += HD720pChecked;
            this.resolutionButtons1.HD1080i.Checked += HD1080iChecked;
        }

        /// <summary>
        /// Maps each parameter id to its position in ParameterList and to its starting value. The
        /// position is later used to reach the matching ParameterParam entry, for example the
        /// max-duration limit. Duplicate ids throw.
        /// </summary>
        private void LoadParametersIndex()
        {
            this._parameterIdIndex = new Dictionary<string, int>();
            this._parameterIdValue = new Dictionary<string, string>();
            
            for (int i = 0; i < this.ParameterList.Length; i++){
                this._parameterIdIndex.Add(ParameterList[i].id, i);
                this._parameterIdValue.Add(ParameterList[i].id, ParameterList[i].value);
            }
        }

        /// <summary>
        /// Acts only when the cached mode differs. It updates the cache, the frame rate and both
        /// editors, recomputes the max duration at the new rate, and sends the mode last. Focus
        /// returns to the canvas in every case.
        /// </summary>
        private void PALChecked(Object sender, RoutedEventArgs e)
        {
            String newMode = CommonFunctions.Mode2String(Mode.NATURAL_PAL);

            if (this._parameterIdValue[PARAM_MODE] != newMode)
            {
                _mode = Mode.NATURAL_PAL;
                this._parameterIdValue[PARAM_MODE] = newMode;
                this._frameRate = LabMUStudio_Common.Utils.CommonFunctions.getFrameRateFromMode(_mode);
                this._currentDateTimeFrame.setFrameRate(this._frameRate);
                this._maxDateTimeFrame.setFrameRate(this._frameRate);
                //description: modificacion necesaria para que se lleven los mismos frames de fecha maxima a todas las pantallas
                changeMaxDuration();
                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, newMode));
            }
            this._canvas.Focus();
        }

        /// <summary>
        /// Same sequence as PALChecked, for the 720p mode.
        /// </summary>
        private void HD720pChecked(Object sender, RoutedEventArgs e)
        {
            String newMode = CommonFunctions.Mode2String(Mode.HD_720p);

            if (this._parameterIdValue[PARAM_MODE] != newMode)
            {
                _mode = Mode.HD_720p;
                this._parameterIdValue[PARAM_MODE] = newMode;
                this._frameRate = LabMUStudio_Common.Utils.CommonFunctions.getFrameRateFromMode(_mode);
                this._currentDateTimeFrame.setFrameRate(this._frameRate);
                this._maxDateTimeFrame.setFrameRate(this._frameRate);
                //description: modificacion necesaria para que se lleven los mismos frames de fecha maxima a todas las pantallas
                changeMaxDuration();
                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, newMode));
            }
            this._canvas.Focus();
        }

        /// <summary>
        /// Same sequence as PALChecked, for the 1080i mode.
        /// </summary>
        private void HD1080iChecked(Object sender, RoutedEventArgs e)
        {
            String newMode = CommonFunctions.Mode2String(Mode.HD_1080i);

            if (this._parameterIdValue[PARAM_MODE] != newMode)
            {
                _mode = Mode.HD_1080i;
                this._parameterIdValue[PARAM_MODE] = newMode;
                this._frameRate = LabMUStudio_Common.Utils.CommonFunctions.getFrameRateFromMode(_mode);
                this._currentDateTimeFrame.setFrameRate(this._frameRate);
                this._maxDateTimeFrame.setFrameRate(this._frameRate);
                //description: modificacion necesaria para que se lleven los mismos frames de fecha maxima a todas las pantallas
                changeMaxDuration();
                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, newMode));
            }
            this._canvas.Focus();
        }
        #region max duration functions
        /// <summary>
        /// Turns the max-duration editor into a frame count as frames + hours*3600*rate +
        /// minutes*60*rate + seconds*rate. For example, 01:02:03 plus 4 frames at 25 gives
        /// 90000+3000+75+4 = 93079. A count that differs from the cache becomes the trackbar
        /// maximum and is sent.
        /// </summary>
        private void changeMaxDuration()
        {
            //la cantidad de frames de la max duration anterior
            int lastMaxDurationCounter = CommonFunctions.convertToInt32(this._parameterIdValue[PARAM_MAX_DURATION]);
            //esta es la nueva cantidad de frames
            DateTime maxDurationLastTime = this._maxDateTimeFrame._dateTimePicker.Value;
            // Convert.ToInt16 throws OverflowException if the spinner value is outside the Int16
            // range.
            Int16 offset = System.Convert.ToInt16(this._maxDateTimeFrame._framesUpDown.Value);
            int newMaxDurationCounter = (int)offset + maxDurationLastTime.Hour * 3600 * this._frameRate + maxDurationLastTime.Minute * 60 * this._frameRate + maxDurationLastTime.Second * this._frameRate;
            //si las cantidades no son la misma que envie la cantidad nueva y seteo el trackbar con el total de frames de Max Duration
            if (newMaxDurationCounter != lastMaxDurationCounter)
            {
                DateTime maxDurationDateTime = this._maxDateTimeFrame._dateTimePicker.Value;
                double maxDurationFramesCount = maxDurationDateTime.Hour * 3600 * this._frameRate + maxDurationDateTime.Minute * 60 * this._frameRate + maxDurationDateTime.Second * this._frameRate + System.Convert.ToDouble(this._maxDateTimeFrame._framesUpDown.Value);
                Parameter[] parameterArray = new Parameter[1];
                Parameter parameter = new Parameter();
                parameter.id = PARAM_MAX_DURATION;
                parameter.value = System.Convert.ToInt32(maxDurationFramesCount).ToString();
                parameterArray[0] = parameter;

                // Compares the string form against the cache, so a value the server already holds
                // is not sent again.
                if (this._parameterIdValue[PARAM_MAX_DURATION] != parameter.value)
                {
                    this._parameterIdValue[PARAM_MAX_DURATION] = parameter.value;
                    this._progressTrackBar.Maximum = CommonFunctions.convertToInt32(maxDurationFramesCount);
                    this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, parameterArray);
                }
            }
        }

        /// <summary>
        /// Lets backspace through and marks any other key that is not a digit as handled, so it is
        /// not entered.
        /// </summary>
        private void _maxDurationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            if (keyChar.ToString() != "\b")
            { //code for allow only number
                if (!Regex.IsMatch(e.KeyChar.ToString(), @"\d+"))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Shared by the picker and the frame spinner.
        /// </summary>
        private void _maxDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            changeMaxDuration();
        }

        /// <summary>
        /// Does nothing while no file name is shown. When recording it pauses; otherwise it starts
        /// recording, possibly after an overwrite prompt. Both paths send the status together with
        /// the max duration recomputed from the editor. The local flag and button image change even
        /// when the status matches the cache.
        /// </summary>
        private void _recPauseButton_Click(object sender, System.EventArgs e)
        {
            if (_fileNameTextBox.Text != "")
            {
                Parameter parameterStatus = new Parameter();
                Parameter parameterMaxDuration = new Parameter();

                // STATUS
                parameterStatus.id = PARAM_STATUS;

                // MAX DURATION
                parameterMaxDuration.id = PARAM_MAX_DURATION;
                DateTime dateValue = this._maxDateTimeFrame._dateTimePicker.Value;
                // Same count as changeMaxDuration, for example 93079 for 01:02:03 plus 4 frames at
                // 25.
                int offset = System.Convert.ToInt16(this._maxDateTimeFrame._framesUpDown.Value);
                int maxDurationResult = offset + dateValue.Hour * 3600 * this._frameRate + dateValue.Minute * 60 * this._frameRate + dateValue.Second * this._frameRate;
                parameterMaxDuration.value = maxDurationResult.ToString();

                Parameter[] parameterArray = new Parameter[2];
                parameterArray[0] = parameterStatus;
                parameterArray[1] = parameterMaxDuration;

                ////SI ESTA GRABANDO EN ESE MOMENTO
                if (this._record)
                {
                    this._record = false;
                    this._recPauseButton.Image = CommonFunctions.OtherImages("Rec");
                    parameterStatus.value = "PAUSE";

                    // Sends and locks the editors only when PAUSE is new. A PAUSE already cached
                    // changes just the local flag and image.
                    if (this._parameterIdValue[PARAM_STATUS] != parameterStatus.value)
                    {
                        this._maxDateTimeFrame.Enabled = false;

                        this._selectAudiosBtn.Enabled = false;

                        this._parameterIdValue[PARAM_STATUS] = parameterStatus.value;
                        this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, parameterArray);
                    }
                }
                //SI ESTA EN PAUSA O EN STOP
                else
                {
                    // Si quiere grabar sobre el mismo avc pregunta si se quiere continuar
                    bool isContinue = true;
                    // The status is read from the cache before the list is fetched. A PAUSE here
                    // skips the overwrite check below.
                    String status = this._parameterIdValue[PARAM_STATUS];

                    // The warning about overwriting appears only when starting from STOP on a file
                    // name already in _avFileList. Resuming from PAUSE continues the same file
                    // without asking. No does not start recording, and Cancel returns before any
                    // state changes.
                    // The list holds the files now on the server (name and size).
                    foreach (AVFileData file in this._server.LabMUStudioService.listAVFiles(this._server.SessionID) ?? new AVFileData[0])
                        this._avFileList[file.name] = (int)file.size;
                    // The lookup uses the cached file name and the dictionary's default,
                    // case-sensitive comparison.
                    if (status != "PAUSE" && this._avFileList.ContainsKey(this._parameterIdValue[PARAM_FILE_NAME]))
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show(LorbeDex.Properties.Messages.FileOverwritten,
                            LorbeDex.Properties.Labels.Warning, MessageBoxButtons.YesNoCancel);
                        if (result == DialogResult.No)
                        {
                            isContinue = false;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    if (isContinue)
                    {
                        // Reached when there was no prompt, or the user answered Yes.
                        this._record = true;

                        _recPauseButton.Image = CommonFunctions.OtherImages("Pause");
                        parameterStatus.value = "RECORD";

                        if (this._parameterIdValue[PARAM_STATUS] != parameterStatus.value)
                        {
                            this._maxDateTimeFrame.Enabled = false;
                            this._selectAudiosBtn.Enabled = false;
                            // Locks the resolution choices while recording, so the mode cannot be
                            // changed during capture.
                            this.resolutionButtons1.SDPAL.IsEnabled = false;
                            this.resolutionButtons1.HD720p.IsEnabled = false;
                            this.resolutionButtons1.HD1080i.IsEnabled = false;

                            this._parameterIdValue[PARAM_STATUS] = parameterStatus.value;
                            this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, parameterArray);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always clears the local recording state. Only a status change from the cache re-enables
        /// the max-duration editor, audio selection and licensed resolutions, then sends STOP.
        /// </summary>
        private void _stopButton_Click(object sender, System.EventArgs e)
        {
            this._record = false;
            this._recPauseButton.Image = CommonFunctions.OtherImages("Rec");

            Parameter[] parameterArray = new Parameter[1];
            Parameter parameter = new Parameter();
            parameter.id = PARAM_STATUS;
            parameter.value = "STOP";
            parameterArray[0] = parameter;

            if (this._parameterIdValue[PARAM_STATUS] != parameter.value)
            {
                this._maxDateTimeFrame.Enabled = true;

                this._selectAudiosBtn.Enabled = true;

                // Restores the resolution buttons according to HDLicense instead of enabling all
                // three.
                this.initializeMode();

                this._parameterIdValue[PARAM_STATUS] = parameter.value;
                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, parameterArray);
            }
        }

        /// <summary>
        /// Opens the server file chooser, which the using block disposes. Only a new file name is
        /// applied: recording is reset locally, and the name is sent together with a STOP status.
        /// </summary>
        private void _selectFileButton_Click(object sender, EventArgs e)
        {
            using (FileChooser fileChooser = new FileChooser(this._server, false, false, Mode.NONE))
            {
                if (fileChooser.ShowDialog() == DialogResult.OK)
                {
                    Parameter[] parameterArray = new Parameter[2];
                    Parameter parameterFileName = new Parameter();
                    Parameter parameterStatus = new Parameter();
                    parameterFileName.id = PARAM_FILE_NAME;
                    parameterFileName.value = fileChooser.FileName;
                    parameterArray[0] = parameterFileName;
                    parameterStatus.id = PARAM_STATUS;
                    parameterStatus.value = "STOP";
                    parameterArray[1] = parameterStatus;

                    if (this._parameterIdValue[PARAM_FILE_NAME] != parameterFileName.value)
                    {
                        this._record = false;
                        this._recPauseButton.Image = CommonFunctions.OtherImages("Rec");
                        this._fileNameTextBox.Text = fileChooser.FileName;
                        this._parameterIdValue[PARAM_FILE_NAME] = parameterFileName.value;
                        this._parameterIdValue[PARAM_STATUS] = parameterStatus.value;
                        this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, this.ModuleShape.ClientModule.ModuleId, parameterArray);
                    }
                }
            }
        }

        /// <summary>
        /// Gives focus back to the main form once this window closes.
        /// </summary>
        private void AVCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.ModuleShape.ClientModule.MainForm.Focus();
        }

        /// <summary>
        /// The audio mask can be changed only while stopped. The dialog opens with the current
        /// mask, and only an OK result with a different mask is cached and sent.
        /// </summary>
        private void _selectAudiosBtn_Click(object sender, EventArgs e)
        {
            if (this._parameterIdValue[PARAM_STATUS] == "STOP")
            {
                LorbeDex.UI.Modules.SelectAudios aSelect = new LorbeDex.UI.Modules.SelectAudios(this._parameterIdValue[PARAM_AUDIO_MASK]);
                aSelect.ShowDialog();

                if (aSelect.DialogResult == DialogResult.OK &&
                    this._parameterIdValue[PARAM_AUDIO_MASK] != aSelect.AudioMaskParameter)
                {
                    this._parameterIdValue[PARAM_AUDIO_MASK] = aSelect.AudioMaskParameter;

                    Parameter[] arrParameters = new Parameter[1];
                    Parameter param = new Parameter();
                    param.id = PARAM_AUDIO_MASK;
                    param.value = aSelect.AudioMaskParameter;
                    arrParameters[0] = param;
                    this._parameterIdValue[PARAM_AUDIO_MASK] = param.value;

                    this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID,
                        this.ModuleShape.ClientModule.ModuleId, arrParameters);
                }
            }
        }

        #region refreshParams

        /// <summary>
        /// Stores every incoming value in the cache first. It then handles the groups in a fixed
        /// order: mode, status, max duration, frame, file name. Nothing is sent back. Any
        /// exception, such as a duplicate id in the batch, ends the refresh silently, and the
        /// groups after the failure are not applied.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList)
        {
            try
            {
                Dictionary<String, String> parametersRefreshed = new Dictionary<string, string>();

                foreach (Parameter p in parameterList)
                {
                    this._parameterIdValue[p.id] = p.value;
                    parametersRefreshed.Add(p.id, p.value);
                }

                // Because the cache already holds the new mode, checking the radio button below
                // triggers a Checked handler that finds no difference and sends nothing.
                if (parametersRefreshed.ContainsKey("mode"))
                {
                    String modeStr = this._parameterIdValue[PARAM_MODE];
                    this._mode = CommonFunctions.String2Mode(modeStr);

                    // A mode outside these three leaves the buttons unchanged.
                    switch (this._mode)
                    {
                        case (Mode.NATURAL_PAL):
                            resolutionButtons1.SDPAL.IsChecked = true;
                            break;
                        case (Mode.HD_720p):
                            resolutionButtons1.HD720p.IsChecked = true;
                            break;
                        case (Mode.HD_1080i):
                            resolutionButtons1.HD1080i.IsChecked = true;
                            break;
                    }
                    this._frameRate = LabMUStudio_Common.Utils.CommonFunctions.getFrameRateFromMode(_mode);
                    // Both controls are told the new rate here. The mode group comes before the
                    // max-duration and frame groups, so a batch that carries mode and counts
                    // together is converted at the new rate.
                    this._currentDateTimeFrame.setFrameRate(this._frameRate);
                    this._maxDateTimeFrame.setFrameRate(this._frameRate);
                }

                // Mirrors the local button handlers without sending. STOP unlocks the editors and
                // licensed resolutions, while PAUSE and RECORD lock them. Any other status is
                // ignored.
                if (parametersRefreshed.ContainsKey(PARAM_STATUS))
                {
                    String status = this._parameterIdValue[PARAM_STATUS];

                    if (status == "STOP")
                    {
                        this._record = false;
                        _recPauseButton.Image = CommonFunctions.OtherImages("Rec");
                        this._maxDateTimeFrame.Enabled = true;
                        this._selectAudiosBtn.Enabled = true;

                        this.initializeMode();
                    }
                    else if (status == "PAUSE")
                    {
                        this._record = false;
                        this._recPauseButton.Image = CommonFunctions.OtherImages("Rec");
                        this._maxDateTimeFrame.Enabled = false;
                        this._selectAudiosBtn.Enabled = false;

                        this.resolutionButtons1.SDPAL.IsEnabled  = false ;
                        this.resolutionButtons1.HD720p.IsEnabled= false;
                        this.resolutionButtons1.HD1080i.IsEnabled = false;
                    }
                    else if (status == "RECORD")
                    {
                        this._record = true;
                        _recPauseButton.Image = CommonFunctions.OtherImages("Pause");
                        this._maxDateTimeFrame.Enabled = false;
                        this._selectAudiosBtn.Enabled = false;

                        this.resolutionButtons1.SDPAL.IsEnabled = false;
                        this.resolutionButtons1.HD720p.IsEnabled = false;
                        this.resolutionButtons1.HD1080i.IsEnabled = false;
                    }
                }


                // Splits the count at the current rate. For example, 93079 at 25 gives 3723
                // seconds, which is 01:02:03, plus 4 frames. The editor is updated only when the
                // count differs from _maxDuration. If that update fires ValueChanged,
                // changeMaxDuration finds the count already cached and sends nothing.
                if (parametersRefreshed.ContainsKey(PARAM_MAX_DURATION))
                {
                    int maxDurationTCMax = Convert.ToInt32(this._parameterIdValue[PARAM_MAX_DURATION]);
                    // Sets the trackbar maximum before the frame group below assigns a Value
                    // against it.
                    this._progressTrackBar.Maximum = maxDurationTCMax;

                    int seconds = maxDurationTCMax / this._frameRate;//no esta mal, es como debe ser
                    int hours = 0, minutes = 0;
                    int step = CommonFunctions.getTime(seconds, out hours, out minutes);
                    int frames = maxDurationTCMax % this._frameRate;

                    //construct timespan
                    this._maxDurationCurrentTimeSpan = new TimeSpan(hours, minutes, step);
                    if (maxDurationTCMax != this._maxDuration)
                    {
                        this._maxDuration = maxDurationTCMax;
                        this._maxDateTimeFrame.SetValues(this._minTimeSpan, this._maxTimeSpan, this._maxDurationCurrentTimeSpan, frames, this._maxDurationOffset, false);
                    }
                }

                // Sets the trackbar position, then shows the same frame as time plus leftover
                // frames. For example, frame 1510 at 25 is 00:01:00 plus 10 frames. A frame
                // outside the trackbar range throws, which ends the refresh.
                if (parametersRefreshed.ContainsKey(PARAM_FRAME))
                {
                    int frame = Convert.ToInt32(this._parameterIdValue[PARAM_FRAME]);
                    this._progressTrackBar.Value = frame;
                    
                    int frameSeconds = frame / this._frameRate;//no esta mal, es como debe ser
                    int frameHours = 0, frameMinutes = 0;
                    int frameStep = CommonFunctions.getTime(frameSeconds, out frameHours, out frameMinutes);
                    int frameFrames = frame % this._frameRate;

                    this._currentTimeSpan = new TimeSpan(frameHours, frameMinutes, frameStep);

                    //si viene el mismo valor de frame del server, no se carga de nuevo
                    if (this._currentFrame != frame)
                    {
                        this._currentFrame = frame;
                        // The leftover frames are passed both as the current frames and as the
                        // offset argument.
                        this._currentDateTimeFrame.SetValues(this._minTimeSpan, this._maxTimeSpan, this._currentTimeSpan, frameFrames, frameFrames, false);
                    }
                }

                if (parametersRefreshed.ContainsKey(PARAM_FILE_NAME))
                {
                    // Shows the server's file name. The record/pause button needs this box to be
                    // non-empty.
                    this._fileNameTextBox.Text = this._parameterIdValue[PARAM_FILE_NAME];
                }
               
            }
            catch { }
        }
        #endregion
    }
}
