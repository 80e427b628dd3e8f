/*
 * Hosts a row of radio buttons that share one group. AddButton creates 30×30 buttons at run time,
 * appends them to the panel and widens the panel by 30 for each added button. Six buttons defined
 * in the XAML are exposed as read-only properties. Uid writes one value to Input0 through Input4,
 * and Active is a flag the control only stores.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace WPFControls
{
    /// <summary>
    /// Interaction logic for InputControl.xaml
    /// </summary>
    public partial class InputControl : UserControl
    {
        /// <summary>
        /// This counts only buttons made by AddButton, not the ones from the XAML.
        /// </summary>
        int numButtons;
        bool active;

        public InputControl()
        {
            this.InitializeComponent();
            numButtons = 0;
        }

        public RadioButton AddButton(string name)
        {
            RadioButton newbutton = new RadioButton();
            // Radio buttons sharing this GroupName are mutually exclusive, so checking one clears
            // the others in the group.
            newbutton.GroupName = "group";
            newbutton.Width = 30;
            newbutton.Height = 30;
            // WPF rejects a Name that is not a valid identifier, so the call throws before the
            // button is added.
            newbutton.Name = name;
            panel.Children.Add(newbutton);
            numButtons++;
            // After the third call the panel is 90 wide.
            panel.Width = 30 * numButtons;
            return newbutton;
        }

        /// <summary>
        /// This hides rather than overrides UIElement.Uid. Assigning Uid through a UIElement
        /// reference sets the control's own Uid instead. The property has no getter.
        /// </summary>
        public new string Uid
        {
            set
            {
                Input0.Uid = value;
                Input1.Uid = value;
                Input2.Uid = value;
                Input3.Uid = value;
                Input4.Uid = value;
            }
        }


        public int NumberOfButtons
        {
            get { return numButtons; }
        }


        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        public RadioButton Input0
        {
            get { return input0; }

        }
        public RadioButton Input1
        {
            get { return input1; }

        }
        public RadioButton Input2
        {
            get { return input2; }

        }
        public RadioButton Input3
        {
            get { return input3; }

        }
        public RadioButton Input4
        {
            get { return input4; }

        }
        public RadioButton Input5
        {
            get { return input5; }

        }
    }
}
