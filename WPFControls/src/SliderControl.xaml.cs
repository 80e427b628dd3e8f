/*
 * Wraps the FreqSlider slider in a user control that exposes its height, value and the slider
 * itself, and steps its value up or down by a settable increment each time the mouse wheel turns
 * over the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



namespace WPFControls
{
    /// <summary>
    /// Interaction logic for SliderControl.xaml
    /// </summary>
    public partial class SliderControl : UserControl
    {
        double _increment;

        public SliderControl()
        {
            // The default step of 0.1 applies until Increment is set.
            _increment = 0.1;
            InitializeComponent();
        }

        public double FreqSliderHeight{
            get { return FreqSlider.Height; }
            set { FreqSlider.Height = value; }
        }

        public double FreqSliderValue
        {
            get { return FreqSlider.Value;}
        }

        public Slider FSlider{
            get{return FreqSlider;}
        }

        public double Increment
        {
            get { return _increment; }
            set { _increment = value; }
        }




        private void UserControl_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // A zero Delta counts as an upward turn, and WPF's range coercion keeps the value
            // within the slider's Minimum and Maximum.
            if (e.Delta >= 0)
            {
               FreqSlider.Value  += _increment;
            }
            else
            {
                FreqSlider.Value -= _increment;

            }
        }

    }


}
