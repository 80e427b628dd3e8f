/*
 * Wraps a pair of radio buttons defined in the XAML and exposes each through a read-only property,
 * so hosting code can read their checked state and attach handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace WPFControls
{
    /// <summary>
    /// Interaction logic for AspectRatioButtons.xaml
    /// </summary>
    public partial class AspectRatioButtons : UserControl
    {
        public AspectRatioButtons()
        {
            InitializeComponent();
        }
        public RadioButton AspectRatio_4_3
        {
            get { return AR_4_3; }
        }
        public RadioButton AspectRatio_16_9
        {
            get { return AR_16_9; }
        }
    }
}
