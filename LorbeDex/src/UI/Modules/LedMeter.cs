/*
 * Draws a vertical level meter of 17 LED blocks: 8 green at the bottom, then 5 yellow, then 4 red
 * at the top, plus a separate peak LED. The span from MinValue to MaxValue is split evenly across
 * the LEDs. ChangeValue turns a level and a peak into on/off flags and invalidates only the LEDs
 * whose state changes. OnPaint then draws every LED from those flags. Index 0 of the rectangle and
 * flag arrays is the bottom LED.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorbeDex.UI.Modules
{
    public class LedMeter : UserControl
    {
        /// <summary>
        /// Each colour has a lit shade and an unlit shade. The brushes below are static, so every
        /// meter shares the same brushes.
        /// </summary>
        private static Color GREEN_LED_ON = Color.LimeGreen;
        private static Color GREEN_LED_OFF = Color.DarkGreen;
        private static Color YELLOW_LED_ON = Color.Yellow;
        private static Color YELLOW_LED_OFF = Color.Olive;
        private static Color RED_LED_ON = Color.Red;
        private static Color RED_LED_OFF = Color.Maroon;
        private static int NUM_RED_LEDS = 4;
        private static int NUM_YELLOW_LEDS = 5;
        private static int NUM_GREEN_LEDS = 8;
        private static int LED_RECT_WIDTH = 30;
        private static int LED_RECT_HEIGHT = 10;
        private static SolidBrush red_on_brush = new SolidBrush(RED_LED_ON);
        private static SolidBrush red_off_brush = new SolidBrush(RED_LED_OFF);
        private static SolidBrush yellow_on_brush = new SolidBrush(YELLOW_LED_ON);
        private static SolidBrush yellow_off_brush = new SolidBrush(YELLOW_LED_OFF);
        private static SolidBrush green_on_brush = new SolidBrush(GREEN_LED_ON);
        private static SolidBrush green_off_brush = new SolidBrush(GREEN_LED_OFF);
        /// <summary>
        /// Same grey as the control's BackColor; it draws the one-pixel line under each LED.
        /// </summary>
        private static SolidBrush gray = new SolidBrush(Color.FromArgb(118,118,118));

        private int _minValue;
        private int _maxValue;
        private double _divFactor;
        private double _currentValue;
        private int _numLeds;
        /// <summary>
        /// Lit flag for each LED, with index 0 at the bottom. CalcLedsLit writes it and DrawLeds
        /// reads it.
        /// </summary>
        private Boolean[] _ledsLit;
        private int _marginBetweenLeds;
        private int _peakLedIndex;
        private double _lastPeakValue;
        private int _width;
        /// <summary>
        /// LED rectangles and their border lines, indexed like _ledsLit and built by initRectangles
        /// from _width and the margin.
        /// </summary>
        private Rectangle[] _rectList;
        private Rectangle[] _borderList;
        private System.ComponentModel.IContainer components;
      
        public LedMeter()
        {
            this._currentValue =  0;
            this._lastPeakValue = 0;
            this._minValue = 0;
            this._maxValue = 100;
            this._marginBetweenLeds = 1;
            this._peakLedIndex = -1;
            _width = LED_RECT_WIDTH;
            initConstructor();
        }

        public LedMeter(int minValue, int maxValue, int marginBetweenLeds, int width)
        {
            _currentValue = 0;
            _minValue = minValue;
            _maxValue = maxValue;
            _marginBetweenLeds = marginBetweenLeds;
            if (width > 0)
            {
                _width = width;
            }
            else
            {
                _width = LED_RECT_WIDTH;
            }
            initConstructor();
        }

        /// <summary>
        /// The rectangle arrays must exist before initRectangles fills them. With Opaque set the
        /// background is not erased, so each paint relies on DrawLeds to cover the LEDs.
        /// </summary>
        internal void initConstructor()
        {
            this._numLeds = NUM_GREEN_LEDS + NUM_RED_LEDS + NUM_YELLOW_LEDS;
            // Value span covered by one LED. With the default 0 to 100 it is 100 / 17 ≈ 5.88. The
            // MinValue and MaxValue setters compute it again for the new range.
            this._divFactor = (this._maxValue - this._minValue) / ((double)_numLeds);
            this._rectList = new Rectangle[_numLeds];
            this._borderList = new Rectangle[_numLeds];
            InitializeComponent();
            initRectangles();
            this.SetStyle(ControlStyles.Opaque, true);
            this._ledsLit = new Boolean[_numLeds];
        }

        /// <summary>
        /// Lays LEDs out from the top down while filling indices from the last one down, so the top
        /// red LED at y 0 gets index 16 and the bottom green one gets index 0. Each 10-pixel LED
        /// has a one-pixel border right under it, and the next LED starts one margin below the
        /// LED's bottom edge. With a margin of 1, LEDs start every 11 pixels, 187 in all.
        /// </summary>
        internal void initRectangles()
        {
            Rectangle rect;
            int mPosY = 0;
            int mPosX = 0;

            int index = _numLeds;
            for (int i = 0; i < NUM_RED_LEDS; i++)
            {
                index -= 1;
                rect = new Rectangle(mPosX, mPosY, _width, LED_RECT_HEIGHT);
                _rectList[index] = rect;
                mPosY += LED_RECT_HEIGHT;
                rect = new Rectangle(mPosX, mPosY, _width, 1);
                _borderList[index] = rect;
                mPosY += _marginBetweenLeds;
            }

            for (int i = 0; i < NUM_YELLOW_LEDS; i++)
            {
                index -= 1;
                rect = new Rectangle(mPosX, mPosY, _width, LED_RECT_HEIGHT);
                _rectList[index] = rect;
                mPosY += LED_RECT_HEIGHT;
                rect = new Rectangle(mPosX, mPosY, _width, 1);
                _borderList[index] = rect;
                mPosY += _marginBetweenLeds;
            }

            for (int i = 0; i < NUM_GREEN_LEDS; i++)
            {
                index -= 1;
                rect = new Rectangle(mPosX, mPosY, _width, LED_RECT_HEIGHT);
                _rectList[index] = rect;
                mPosY += LED_RECT_HEIGHT;
                rect = new Rectangle(mPosX, mPosY, _width, 1);
                _borderList[index] = rect;
                mPosY += _marginBetweenLeds;
            }
        }

        /// <summary>
        /// Does nothing when neither reading has changed, so repeated calls cause no repaint. The
        /// peak index is the rounded LED count minus one, the topmost LED that level would light.
        /// On 0 to 100, a peak of 60 gives 60 / 5.88 = 10.2, which rounds to 10, so index 9. A
        /// count of 0 or less gives -1.
        /// </summary>
        public void ChangeValue(double newValue, double peakValue)
        {
            if (_currentValue != newValue || _lastPeakValue != peakValue)
            {
                _currentValue = newValue;
                // Convert.ToInt16 rounds to the nearest whole number and throws OverflowException
                // when the result falls outside the Int16 range.
                int peakLed = Convert.ToInt16((peakValue - _minValue) / _divFactor);
                this._peakLedIndex = peakLed > 0 ? peakLed - 1 : -1;
                _lastPeakValue = peakValue;
                CalcLedsLit();
            }
        }

        /// <summary>
        /// The rounded level count lights LEDs 0 up to count minus one, e.g. 30 on 0 to 100 gives
        /// 5.1, so LEDs 0 to 4 are lit and 5 to 16 are off.
        /// </summary>
        private void CalcLedsLit()
        {
            int ledsToLit = Convert.ToInt16((_currentValue - _minValue) / _divFactor);

            // A count above 17 skips this loop, and the switch-off loop below then starts past the
            // end, so an over-range level leaves the level flags as they were.
            if (ledsToLit <= _numLeds)
            {
                for (int i = 0; i < ledsToLit; i++)
                {
                    if (!_ledsLit[i])
                    {
                        // Invalidate only queues a repaint, and DrawLeds reads the flag set next,
                        // so only LEDs going from off to on are redrawn.
                        this.Invalidate(_rectList[i]);
                    }
                    _ledsLit[i] = true;
                }
            }

            // Everything from the level upward is switched off, again invalidating only LEDs that
            // change. A level below the minimum rounds to a negative count and switches off all.
            for (int i = Math.Max(ledsToLit, 0); i < _numLeds; i++ )
            {
                if (_ledsLit[i])
                {
                    this.Invalidate(_rectList[i]);
                }
                _ledsLit[i] = false;
            }
            
            // The peak is marked lit after the switch-off loop so that loop can't clear it.
            // Because its flag stays true, a later call switches it off and invalidates it once it
            // is above the level and no longer the peak.
            if (_peakLedIndex > 0 && _peakLedIndex < _numLeds)
            {
                this.Invalidate(_rectList[_peakLedIndex]);
                _ledsLit[_peakLedIndex] = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (e != null)
            {
                base.OnPaint(e);
                DrawLeds(e.Graphics);
            }
            else
            {
                throw new ArgumentNullException("paint event args");
            }
        }

        /// <summary>
        /// Walks the indices in the same order as initRectangles, 16 down to 0, so each colour band
        /// matches its position: 16 to 13 red, 12 to 8 yellow, 7 to 0 green.
        /// </summary>
        private void DrawLeds(Graphics graphics)
        {
            SolidBrush brush;
            int index = _numLeds;

            for (int i = 0; i < NUM_RED_LEDS; i++)
            {
                index -= 1;
                if (_ledsLit[index])
                {
                    brush = red_on_brush;
                }
                else
                {
                    brush = red_off_brush;
                }
                graphics.FillRectangle(brush, _rectList[index]);
                graphics.FillRectangle(gray, _borderList[index]);
            }

            for (int i = 0; i < NUM_YELLOW_LEDS; i++)
            {
                index -= 1;
                if (_ledsLit[index])
                {
                    brush = yellow_on_brush;
                }
                else
                {
                    brush = yellow_off_brush;
                }
                graphics.FillRectangle(brush, _rectList[index]);
                graphics.FillRectangle(gray, _borderList[index]);
            }

            for (int i = 0; i < NUM_GREEN_LEDS; i++)
            {
                index -= 1;
                if (_ledsLit[index])
                {
                    brush = green_on_brush;
                }
                else
                {
                    brush = green_off_brush;
                }
                graphics.FillRectangle(brush, _rectList[index]);
                graphics.FillRectangle(gray, _borderList[index]);
            }
        }

        /// <summary>
        /// Changing either limit recomputes _divFactor. The flags change only on the next
        /// ChangeValue that passes its change check.
        /// </summary>
        public int MinValue
        {
            get { return this._minValue; }
            set { this._minValue = value; this._divFactor = (this._maxValue - this._minValue) / ((double)_numLeds); }
        }

        public int MaxValue
        {
            get { return this._maxValue; }
            set { this._maxValue = value; this._divFactor = (this._maxValue - this._minValue) / ((double)_numLeds); }
        }

        public int LedWidth
        {
            get { return this._width; }
            set { this._width = value; }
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
            this.SuspendLayout();
            // 
            // LedMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(118,118,118);
            this.Name = "LedMeter";
            this.Size = new System.Drawing.Size(61, 294);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
