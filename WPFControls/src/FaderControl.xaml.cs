/*
 * Makes the mouse wheel step a slider up or down by Increment, 0.1 by default, and exposes the
 * inner slider through Fader so hosts can set its range and read its value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
namespace WPFControls
{
    /// <summary>
    /// Interaction logic for FaderControl.xaml
    /// </summary>
    public partial class FaderControl : UserControl
    {
        private double _increment;

        public FaderControl()
        {
            this._increment = 0.1;
            InitializeComponent();
        }

        /// <summary>
        /// Each wheel event moves one step whatever its size, so a Delta of 120 or 240 both add
        /// Increment and a Delta of 0 also counts as up; the slider keeps the result within its
        /// Minimum and Maximum.
        /// </summary>
        private void CustomSlider_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (e.Delta >= 0) { customSlider.Value += this._increment; }
            else { customSlider.Value -= this._increment; }
        }

        private void CustomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        public Slider Fader
        {
            get
            {
                return this.customSlider;
            }
        }

        public double Increment { get { return this._increment; } set { this._increment = value; } }
    }
}
