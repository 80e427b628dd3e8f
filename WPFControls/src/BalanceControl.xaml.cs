/*
 * Wraps the XAML Slider named Slider as a left/right fader. It exposes the slider's height, its
 * current value and the Slider itself, and moves the value by a settable step on each mouse-wheel
 * turn.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace WPFControls
{
    /// <summary>
    /// Interaction logic for BalanceControl.xaml
    /// </summary>
    public partial class BalanceControl : UserControl
    {
        private double _increment;

        public BalanceControl()
        {
            _increment = .1;
            this.InitializeComponent();

        }
        public double FreqSliderHeight
        {
            get { return this.Slider.Height; }
            set { this.Slider.Height = value; }
        }
        public double LRFaderSliderValue
        {
            get { return this.Slider.Value; }

        }
        public Slider LRFaderSlider
        {
            get { return this.Slider; }
        }

        public double Increment
        {
            get { return _increment; }
            set { this._increment = value; }
        }
        private void Slider_MouseWheel(object sender, MouseWheelEventArgs e)
        {

            // A wheel delta of zero counts as upward. The Slider coerces the result into its
            // Minimum–Maximum range, so a step past either end stops at that end.
            if (e.Delta >= 0) { this.Slider.Value += _increment; }
            else { this.Slider.Value -= _increment; }
        }
    }

}
