/*
 * Builds one equalizer band from a Slider, a label showing its value in decibels and a polygon
 * that resets the value to zero when clicked. The mouse wheel nudges the value by a settable step.
 * The constructor creates one diagonal gradient brush, and the polygon handlers reassign it, so
 * the white fill set on press is undone on mouse up or leave.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace WPFControls
{
    /// <summary>
    /// Interaction logic for FrequencyEqSlider.xaml
    /// </summary>
    public partial class FrequencyEqSlider : UserControl
    {
        /// <summary>
        /// One decimal place: a value of 2 formats as "2.0", and 1.5 as "1.5".
        /// </summary>
        public static readonly string DoubleFormat = "0.0";
        private double _increment;
        public static Color color1 = Color.FromRgb(154, 156, 159);
        public static Color color2 = Color.FromRgb(24, 51, 79);
        public static Color color3 = Color.FromRgb(80, 85, 91);
        private LinearGradientBrush myLinearGradientBrush;
        private string _param = null;

        public FrequencyEqSlider()
        {
            // The default wheel step is finer than the fader's, so twenty notches move the band by
            // 1 dB.
            _increment = .05;
            this.InitializeComponent();
            // The brush is built once and shared by every polygon state that shows the gradient.
            myLinearGradientBrush = new LinearGradientBrush();
            myLinearGradientBrush.StartPoint = new Point(0, 0);
            myLinearGradientBrush.EndPoint = new Point(1, 1);

            // Stops run along the top-left to bottom-right diagonal: color1 is solid up to 15%,
            // blends into color2 by 65%, then into color3 at the corner.
            myLinearGradientBrush.GradientStops.Add(new GradientStop(color1, .15));
            myLinearGradientBrush.GradientStops.Add(new GradientStop(color2, .65));
            myLinearGradientBrush.GradientStops.Add(new GradientStop(color3, 1));


            _polygon.Fill = myLinearGradientBrush;
        }


        public double FreqSliderHeight
        {
            get { return this.Slider.Height; }
            set { this.Slider.Height = value; }
        }
        public double FreqSliderValue
        {
            get { return this.Slider.Value; }
            set { this.Slider.Value = value; }
        }
        public Slider FSlider
        {
            get { return this.Slider; }
        }

        public double Increment
        {
            get { return _increment; }
            set { this._increment = value; }
        }

        /// <summary>
        /// Anything written here is replaced the next time ValueChanged fires.
        /// </summary>
        public string ValueLabel
        {
            get { return (string)_valueLabel.Content; }
            set { _valueLabel.Content = value; }
        }
        /// <summary>
        /// The control only stores this string and never reads it itself.
        /// </summary>
        public string Param { get { return _param; } set { _param = value; } }
        private void UserControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {

            if (e.Delta >= 0) { Slider.Value += _increment; }
            else { Slider.Value -= _increment; }
        }
        private void _centerAlign_Click(object sender, RoutedEventArgs e)
        {
            // Setting the value raises ValueChanged only if it actually differs from zero, which
            // then updates the label.
            Slider.Value = 0;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // InvariantCulture keeps the decimal separator a dot on every system locale, so -3.5
            // shows as "-3.5 dB".
            _valueLabel.Content = this.Slider.Value.ToString(DoubleFormat, CultureInfo.InvariantCulture) + " dB";
        }

        private void Polygon_MouseUp(object sender, MouseButtonEventArgs e)
        {

            // Releasing the button also resets the band and restores the hover look, because the
            // pointer is still over the polygon.
            this.Slider.Value = 0;

            this._polygon.Stroke = Brushes.White;
            this._polygon.Fill = myLinearGradientBrush;
            this._polygon.StrokeThickness = 1;

        }

        private void Polygon_MouseEnter(object sender, MouseEventArgs e)
        {

            this._polygon.Stroke = Brushes.White;
            this._polygon.Fill = myLinearGradientBrush;
            this._polygon.StrokeThickness = 1;

        }

        private void _polygon_MouseLeave(object sender, MouseEventArgs e)
        {


            this._polygon.Stroke = Brushes.Black;
            this._polygon.Fill = myLinearGradientBrush;
            this._polygon.StrokeThickness = 1;

        }

        /// <summary>
        /// This is the pressed look; mouse up or leave puts the gradient back.
        /// </summary>
        private void _polygon_MouseDown(object sender, MouseButtonEventArgs e)
        {

            this._polygon.Stroke = Brushes.Black;
            this._polygon.Fill = Brushes.White;
            this._polygon.StrokeThickness = 1;

        }
    }
}
