/*
 * Pairs a date-time picker with a frames spin box, so that a moment can be chosen to the second
 * plus a frame number within that second. The frame rate sets the spin box range to 0 through rate
 * minus one. SetValues and SetValues2 widen the picker's limits before assigning a value, then
 * narrow them again. One change handler, shared by both controls, clamps the frames when the
 * picker sits exactly at its MaxDate or MinDate. GetTotalFramesValue turns the time of day plus
 * the frames into one frame count.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorbeDex.UI
{
    public class DateTimeFrames2 : UserControl
    {
        private System.ComponentModel.IContainer components;
        public NumericUpDown _framesUpDown;
        public DateTimePicker _dateTimePicker;
        private int _minFrames;
        /// <summary>
        /// Matches the default rate of 25, whose frames are numbered 0 to 24.
        /// </summary>
        private int _maxFrames = 24;
        private int _frameRate;

        /// <summary>
        /// Highest frame allowed while the picker is at MaxDate; readOnly mode also pins the frames
        /// to this value.
        /// </summary>
        private int _framesOffset;
        /// <summary>
        /// Lowest frame allowed while the picker is at MinDate; -1 turns this check off.
        /// </summary>
        private int _minValueFramesOffset;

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
            this._framesUpDown = new System.Windows.Forms.NumericUpDown();
            this._dateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this._framesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _framesUpDown
            // 
            this._framesUpDown.Location = new System.Drawing.Point(173, 0);
            this._framesUpDown.Name = "_framesUpDown";
            this._framesUpDown.Size = new System.Drawing.Size(34, 20);
            this._framesUpDown.TabIndex = 5;
            this._framesUpDown.ValueChanged += new System.EventHandler(this._valueChanged);
            // 
            // _dateTimePicker
            // 
            this._dateTimePicker.CustomFormat = "ddd, dd/MM/yyyy HH:mm:ss";
            this._dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this._dateTimePicker.Name = "_dateTimePicker";
            this._dateTimePicker.Size = new System.Drawing.Size(172, 20);
            this._dateTimePicker.TabIndex = 4;
            this._dateTimePicker.ValueChanged += new System.EventHandler(this._valueChanged);
            // 
            // DateTimeFrames2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._framesUpDown);
            this.Controls.Add(this._dateTimePicker);
            this.Name = "DateTimeFrames2";
            this.Size = new System.Drawing.Size(207, 20);
            ((System.ComponentModel.ISupportInitialize)(this._framesUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public DateTimeFrames2()
        {
            _minValueFramesOffset = -1;

            // This must run before the spin box is touched, because it creates the controls.
            InitializeComponent();
            _frameRate = 25;
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
        }

        public DateTimeFrames2(int frameRate)
        {
            InitializeComponent();
            _frameRate = frameRate;
            // For example, 30 fps gives frames 0 to 29.
            _maxFrames = frameRate - 1;
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
        }
        public void setFrameRate(int frameRate)
        {
            _frameRate = frameRate;
            _maxFrames = frameRate - 1;
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
        }

        public void SetValues(DateTime minValue, DateTime maxValue, DateTime currentValue, int frames, int framesOffset, bool readOnly)
        {
            //Reset the date time to avoid possible conflicts with the current datetime
            _dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
            // The limits are widened first so that assigning currentValue is not rejected by a
            // stale range left from an earlier call.
            _dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;
            _dateTimePicker.Value = currentValue;

            _dateTimePicker.MinDate = minValue;
            _dateTimePicker.MaxDate = maxValue;
            _framesOffset = framesOffset;
            // The range is reset before Value is set, because a frames value outside Minimum to
            // Maximum throws.
            _framesUpDown.Minimum = _minFrames;
            _framesUpDown.Maximum = _maxFrames;
            _framesUpDown.Value = frames;

            // Setting Minimum and Maximum both to the offset locks the spin box on that value.
            if (readOnly)
            {
                _framesUpDown.Minimum = _framesOffset;
                _framesUpDown.Maximum = _framesOffset;
            }
        }
        internal void SetValues2(DateTime minValue, int minOffset, DateTime maxValue, int maxOffset, DateTime currentValue, int frames)
        {
            _dateTimePicker.MinDate = DateTimePicker.MinimumDateTime;
            _dateTimePicker.MaxDate = DateTimePicker.MaximumDateTime;

            // The comparison is strict, so a value equal to either picker limit is skipped and the
            // previous value stays.
            if (currentValue > _dateTimePicker.MinDate && currentValue < _dateTimePicker.MaxDate) 
            {   
                //Assign the current value only if it is between datetimepicker min and max
                _dateTimePicker.Value = currentValue;
            }

            _dateTimePicker.MinDate = minValue;
            _dateTimePicker.MaxDate = maxValue;
            _framesOffset = maxOffset;
            _minValueFramesOffset = minOffset;
            // The spin range is not reset here, so frames must already lie within the current
            // range.
            _framesUpDown.Value = frames;

        }

        public int GetTotalFramesValue()
        {
            // Only the time of day counts and the date is ignored, so totals restart each day.
            DateTime time = _dateTimePicker.Value;

            // Frames are counted at _frameRate per second here. For example, at 25 fps 01:02:03 plus 4 frames gives
            // 90000 + 3000 + 75 + 4 = 93079.
            return ((time.Hour * 3600 * _frameRate) + (time.Minute * 60 * _frameRate) + (time.Second * _frameRate) + Convert.ToInt16(_framesUpDown.Value));
        }

        /// <summary>
        /// Setting the frames here raises this handler again, but the second pass finds nothing to
        /// change.
        /// </summary>
        private void _valueChanged(object sender, EventArgs e)
        {

            // For example, with MaxDate 10:00:00 and an offset of 12, frames of 20 drop to 12.
            if (_dateTimePicker.MaxDate == _dateTimePicker.Value && _framesUpDown.Value > _framesOffset)
            {
                _framesUpDown.Value = _framesOffset;
            }

            if (_minValueFramesOffset != -1 && _dateTimePicker.MinDate == _dateTimePicker.Value && _framesUpDown.Value < _minValueFramesOffset)
            {
                _framesUpDown.Value = _minValueFramesOffset;
            }


        }
    }
}
