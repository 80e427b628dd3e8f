/*
 * Edits a time position as hours, minutes and seconds plus a frame number, and turns it into an
 * absolute frame count. A DateTimePicker holds the time on one fixed day, and a NumericUpDown
 * holds the frame within that second. SetValues or SetValues2 load the limits and the current
 * value. Both controls send ValueChanged to one handler, which keeps the frame inside the offsets
 * allowed at the first and last second. GetTotalFramesValue reads the pair back as frames since
 * midnight.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorbeDex.UI
{
    public class DateTimeFrames : UserControl
    {
        /// <summary>
        /// Highest frame number within a second. The value 24 matches the default rate of 25, and
        /// the paths that take a rate set it to the rate minus one, e.g. 30 gives frames 0 to 29.
        /// </summary>
        private int _maxFrames = 24;
        private const int _minFrames = 0;
        private int _frameRate;
        /// <summary>
        /// Highest frame allowed while the picker sits at MaxDate. _valueChanged pulls larger
        /// frames down to it, or to 0 if it is negative.
        /// </summary>
        private int _framesOffset;
        /// <summary>
        /// Lowest frame allowed while the picker sits at MinDate; -1 turns that check off.
        /// </summary>
        private int _minValueFramesOffset;
        private Color _labelsColor = Color.WhiteSmoke;
        private System.ComponentModel.IContainer components;
        private Label _frameLabel;
        private Label _hourLabel;
        public DateTimePicker _dateTimePicker;
        public NumericUpDown _framesUpDown;

        public DateTimeFrames()
        {
            this._minValueFramesOffset = -1;
            InitializeComponent();
            this._frameRate = 25;
            this._framesUpDown.Minimum = (_minFrames);
            this._framesUpDown.Maximum = (_maxFrames);
            this._frameLabel.ForeColor = _labelsColor;
            _hourLabel.ForeColor = _labelsColor;
        }

        public DateTimeFrames(int frameRate)
        {
            InitializeComponent();
            this._frameRate = frameRate;
            this._maxFrames = frameRate - 1;
            this._framesUpDown.Minimum = (_minFrames);
            this._framesUpDown.Maximum = (_maxFrames);
        }

        public void setFrameRate(int frameRate)
        {
            this._frameRate = frameRate;
            this._maxFrames = frameRate - 1;
            this._framesUpDown.Minimum = (_minFrames);
            this._framesUpDown.Maximum = (_maxFrames);
        }

        public void LabelsColor(Color color)
        {
            this._frameLabel.ForeColor = color;
            this._hourLabel.ForeColor = color;
        }

        public void SetForeColor(Color color)
        {
            _framesUpDown.ForeColor = color;
        }

        /// <summary>
        /// Sets the values for the fields: hour, minutes and frames
        /// </summary>
        /// <param name="minValue"> Minimum Time Value</param>
        /// <param name="maxValue"> Maximum Time Value</param>
        /// <param name="currentValue"> Current Time Value</param>
        /// <param name="framesOffset"> Offset frames for the max value of the timer</param>
        public void SetValues(TimeSpan minValue, TimeSpan maxValue, TimeSpan currentValue, int frames, int framesOffset, Boolean readOnly)
        {
            // The limits are opened to the full range first so the old MinDate and MaxDate can't
            // reject the new Value or the new limits with an ArgumentOutOfRangeException. The real
            // limits are applied only after Value is set.
            _dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
            _dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;
            // Only the time of day is kept. Value and both limits use the same fixed day, so
            // comparing them compares times, and any days or fractions of a second in the TimeSpan
            // are dropped.
            _dateTimePicker.Value = new DateTime(2011, 10, 24,
                currentValue.Hours,
                currentValue.Minutes,
                currentValue.Seconds);

            _dateTimePicker.MinDate = new DateTime(2011, 10, 24,
                minValue.Hours,
                minValue.Minutes,
                minValue.Seconds);

            _dateTimePicker.MaxDate = new DateTime(2011, 10, 24,
                maxValue.Hours,
                maxValue.Minutes,
                maxValue.Seconds);

            _framesOffset = framesOffset;
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
            // Throws ArgumentOutOfRangeException if frames is outside 0 to _maxFrames. Setting
            // Value raises ValueChanged, so _valueChanged clamps it to _framesOffset when the
            // picker is already at MaxDate.
            _framesUpDown.Value = frames;

            // Read-only mode pins the frame: when both limits equal the offset, the up-down
            // coerces its value to that offset, e.g. an offset of 10 leaves 10 as the only frame.
            if (readOnly)
            {
                _framesUpDown.Minimum = _framesOffset;
                _framesUpDown.Maximum = _framesOffset;
            }            
        }

        internal void SetValues2(TimeSpan minValue, int minOffset, TimeSpan maxValue, 
                                        int maxOffset, TimeSpan currentValue, int frames)
        {
            _dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
            _dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;
            _dateTimePicker.Value = new DateTime(2011, 10, 24,
                currentValue.Hours,
                currentValue.Minutes,
                currentValue.Seconds);

            _dateTimePicker.MinDate = new DateTime(2011, 10, 24,
                minValue.Hours,
                minValue.Minutes,
                minValue.Seconds);

            _dateTimePicker.MaxDate = new DateTime(2011, 10, 24,
                maxValue.Hours,
                maxValue.Minutes,
                maxValue.Seconds);

            // maxOffset is the highest frame allowed at MaxDate and minOffset the lowest at
            // MinDate. The up-down limits are reset to the full frame range.
            _framesOffset = maxOffset;
            _minValueFramesOffset = minOffset;
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
            _framesUpDown.Value = frames;
        }

        /// <summary>
        /// Frames since midnight, e.g. 00:01:02 at frame 3 and 25 fps gives 60×25 + 2×25 + 3 =
        /// 1553.
        /// </summary>
        public int GetTotalFramesValue()
        {
            DateTime time = _dateTimePicker.Value;
            return time.Hour * 3600 * this._frameRate +
                   time.Minute * 60 * this._frameRate +
                   time.Second * this._frameRate +
                   Convert.ToInt16(_framesUpDown.Value);
        }

        /// <summary>
        /// Handles ValueChanged from both the picker and the up-down, so moving either one onto a
        /// limit second re-checks the frame. Assigning _framesUpDown.Value here re-enters this
        /// method, but the new value passes both tests and nothing changes.
        /// </summary>
        private void _valueChanged(object sender, EventArgs e)
        {
            // Exact equality works because Value and MaxDate are both built on the same day from
            // whole seconds.
            if (_dateTimePicker.MaxDate == _dateTimePicker.Value &&
                _framesUpDown.Value > _framesOffset)
            {
                if (_framesOffset >= 0)
                {
                    this._framesUpDown.Value = _framesOffset;
                }
                else
                {
                    this._framesUpDown.Value = 0;
                }
            }
            // E.g. with minOffset 5 and the picker at MinDate, frame 2 is raised to 5.
            if (_minValueFramesOffset != -1 &&
                _dateTimePicker.MinDate == _dateTimePicker.Value &&
                _framesUpDown.Value < _minValueFramesOffset)
            {
                _framesUpDown.Value = _minValueFramesOffset;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this._framesUpDown = new System.Windows.Forms.NumericUpDown();
            this._frameLabel = new System.Windows.Forms.Label();
            this._hourLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._framesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _dateTimePicker
            // 
            this._dateTimePicker.CustomFormat = "HH:mm:ss";
            this._dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this._dateTimePicker.Name = "_dateTimePicker";
            this._dateTimePicker.ShowUpDown = true;
            this._dateTimePicker.Size = new System.Drawing.Size(66, 20);
            this._dateTimePicker.TabIndex = 0;
            this._dateTimePicker.ValueChanged += new System.EventHandler(this._valueChanged);
            // 
            // _framesUpDown
            // 
            this._framesUpDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._framesUpDown.Location = new System.Drawing.Point(72, 0);
            this._framesUpDown.Name = "_framesUpDown";
            this._framesUpDown.Size = new System.Drawing.Size(36, 20);
            this._framesUpDown.TabIndex = 1;
            this._framesUpDown.ValueChanged += new System.EventHandler(this._valueChanged);
            // 
            // _frameLabel
            // 
            this._frameLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._frameLabel.AutoSize = true;
            this._frameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._frameLabel.ForeColor = System.Drawing.Color.White;
            this._frameLabel.Location = new System.Drawing.Point(75, 22);
            this._frameLabel.Name = "_frameLabel";
            this._frameLabel.Size = new System.Drawing.Size(29, 12);
            this._frameLabel.TabIndex = 2;
            this._frameLabel.Text = "frame";
            // 
            // _hourLabel
            // 
            this._hourLabel.AutoSize = true;
            this._hourLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hourLabel.ForeColor = System.Drawing.Color.White;
            this._hourLabel.Location = new System.Drawing.Point(1, 22);
            this._hourLabel.Name = "_hourLabel";
            this._hourLabel.Size = new System.Drawing.Size(55, 12);
            this._hourLabel.TabIndex = 3;
            this._hourLabel.Text = "HH:MM:SS";
            // 
            // DateTimeFrames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._hourLabel);
            this.Controls.Add(this._frameLabel);
            this.Controls.Add(this._framesUpDown);
            this.Controls.Add(this._dateTimePicker);
            this.Name = "DateTimeFrames";
            this.Size = new System.Drawing.Size(108, 38);
            ((System.ComponentModel.ISupportInitialize)(this._framesUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
