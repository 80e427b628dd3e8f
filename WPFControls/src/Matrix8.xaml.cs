/*
 * Builds an 8-by-8 grid of radio buttons for choosing which input feeds each output, with text
 * boxes that label the inputs and outputs. The constructor loads the XAML, tilts the eight output
 * labels, then fills a lookup table that maps a two-digit row-and-column number to each grid
 * button, and getMatrix reads from that table. Hosts reach the labels through the Input and Output
 * tag properties and the buttons through getMatrix; the class itself never reads or changes which
 * button is checked. A key handler moves focus into the grid when Enter is pressed in a label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace WPFControls
{
    /// <summary>
    /// Interaction logic for Matrix8.xaml
    /// </summary>
    public partial class Matrix8 : UserControl
    {
        /// <summary>
        /// Key is row * 10 + column, with both from 1 to 8. For example, row (output) 3, column
        /// (input) 5 gives 35, which is _matrix35.
        /// </summary>
        private Dictionary<int, RadioButton> _radioButtonsDictionary;

        public Matrix8()
        {
            // InitializeComponent must come first because it assigns the named XAML elements such
            // as _output1Tag and _matrix11; otherwise RotateTextBoxes would throw on a null field
            // and the dictionary would fill with nulls.
            InitializeComponent();
            this.RotateTextBoxes();

            // The table is filled only here, so getMatrix works as soon as the constructor returns
            // and maps to the buttons created by the XAML.
            this.InitializeRadioButtonDictionary();
        }

        /// <summary>
        /// Row and column must each be 1 to 8. Column (input) 0 is no input and returns null. Any
        /// other pair outside that range, including row 0, has no key and throws
        /// KeyNotFoundException. In the XAML, _matrixRC sits in grid row C (input) and column R
        /// (output) with group name OutputR. So each output column can have at most one checked
        /// input, while one input row can be checked under several outputs.
        /// </summary>
        public RadioButton getMatrix(int row, int column)
        {
            // This check comes before the lookup because row * 10 + 0 (10, 20 and so on up to 80)
            // is never a key, so column 0 would otherwise throw like an out-of-range value.
            if (column == 0) { return null; }
            else
            {
                // For example, getMatrix(8, 1) looks up 8 * 10 + 1 = 81 and returns _matrix81, the
                // button object itself, so setting its IsChecked changes the grid on screen.
                return this._radioButtonsDictionary[(row * 10) + column];
            }
        }

        /// <summary>
        /// Each input label text box is handed out as is, so a host can read or set its Text to
        /// name that input.
        /// </summary>
        public TextBox Input1Tag { get { return this._input1Tag; } }
        public TextBox Input2Tag { get { return this._input2Tag; } }
        public TextBox Input3Tag { get { return this._input3Tag; } }
        public TextBox Input4Tag { get { return this._input4Tag; } }
        public TextBox Input5Tag { get { return this._input5Tag; } }
        public TextBox Input6Tag { get { return this._input6Tag; } }
        public TextBox Input7Tag { get { return this._input7Tag; } }
        public TextBox Input8Tag { get { return this._input8Tag; } }

        /// <summary>
        /// The output labels, turned by RotateTextBoxes, are exposed the same way.
        /// </summary>
        public TextBox Output1Tag { get { return this._output1Tag; } }
        public TextBox Output2Tag { get { return this._output2Tag; } }
        public TextBox Output3Tag { get { return this._output3Tag; } }
        public TextBox Output4Tag { get { return this._output4Tag; } }
        public TextBox Output5Tag { get { return this._output5Tag; } }
        public TextBox Output6Tag { get { return this._output6Tag; } }
        public TextBox Output7Tag { get { return this._output7Tag; } }
        public TextBox Output8Tag { get { return this._output8Tag; } }

        /// <summary>
        /// Fills the table with 64 keys, 11 through 88 using only the digits 1 to 8, each mapped to
        /// the field with the same two digits.
        /// </summary>
        private void InitializeRadioButtonDictionary()
        {
            // Add throws ArgumentException if a key repeats, so each row-and-column pair must
            // appear exactly once in the list below.
            this._radioButtonsDictionary = new Dictionary<int, RadioButton>();
            // Keys run row by row: 11 to 18 for row 1, then 21 to 28, and so on up to 81 to 88.
            this._radioButtonsDictionary.Add(11, this._matrix11);
            this._radioButtonsDictionary.Add(12, this._matrix12);
            this._radioButtonsDictionary.Add(13, this._matrix13);
            this._radioButtonsDictionary.Add(14, this._matrix14);
            this._radioButtonsDictionary.Add(15, this._matrix15);
            this._radioButtonsDictionary.Add(16, this._matrix16);
            this._radioButtonsDictionary.Add(17, this._matrix17);
            this._radioButtonsDictionary.Add(18, this._matrix18);
            this._radioButtonsDictionary.Add(21, this._matrix21);
            this._radioButtonsDictionary.Add(22, this._matrix22);
            this._radioButtonsDictionary.Add(23, this._matrix23);
            this._radioButtonsDictionary.Add(24, this._matrix24);
            this._radioButtonsDictionary.Add(25, this._matrix25);
            this._radioButtonsDictionary.Add(26, this._matrix26);
            this._radioButtonsDictionary.Add(27, this._matrix27);
            this._radioButtonsDictionary.Add(28, this._matrix28);
            this._radioButtonsDictionary.Add(31, this._matrix31);
            this._radioButtonsDictionary.Add(32, this._matrix32);
            this._radioButtonsDictionary.Add(33, this._matrix33);
            this._radioButtonsDictionary.Add(34, this._matrix34);
            this._radioButtonsDictionary.Add(35, this._matrix35);
            this._radioButtonsDictionary.Add(36, this._matrix36);
            this._radioButtonsDictionary.Add(37, this._matrix37);
            this._radioButtonsDictionary.Add(38, this._matrix38);
            this._radioButtonsDictionary.Add(41, this._matrix41);
            this._radioButtonsDictionary.Add(42, this._matrix42);
            this._radioButtonsDictionary.Add(43, this._matrix43);
            this._radioButtonsDictionary.Add(44, this._matrix44);
            this._radioButtonsDictionary.Add(45, this._matrix45);
            this._radioButtonsDictionary.Add(46, this._matrix46);
            this._radioButtonsDictionary.Add(47, this._matrix47);
            this._radioButtonsDictionary.Add(48, this._matrix48);
            this._radioButtonsDictionary.Add(51, this._matrix51);
            this._radioButtonsDictionary.Add(52, this._matrix52);
            this._radioButtonsDictionary.Add(53, this._matrix53);
            this._radioButtonsDictionary.Add(54, this._matrix54);
            this._radioButtonsDictionary.Add(55, this._matrix55);
            this._radioButtonsDictionary.Add(56, this._matrix56);
            this._radioButtonsDictionary.Add(57, this._matrix57);
            this._radioButtonsDictionary.Add(58, this._matrix58);
            this._radioButtonsDictionary.Add(61, this._matrix61);
            this._radioButtonsDictionary.Add(62, this._matrix62);
            this._radioButtonsDictionary.Add(63, this._matrix63);
            this._radioButtonsDictionary.Add(64, this._matrix64);
            this._radioButtonsDictionary.Add(65, this._matrix65);
            this._radioButtonsDictionary.Add(66, this._matrix66);
            this._radioButtonsDictionary.Add(67, this._matrix67);
            this._radioButtonsDictionary.Add(68, this._matrix68);
            this._radioButtonsDictionary.Add(71, this._matrix71);
            this._radioButtonsDictionary.Add(72, this._matrix72);
            this._radioButtonsDictionary.Add(73, this._matrix73);
            this._radioButtonsDictionary.Add(74, this._matrix74);
            this._radioButtonsDictionary.Add(75, this._matrix75);
            this._radioButtonsDictionary.Add(76, this._matrix76);
            this._radioButtonsDictionary.Add(77, this._matrix77);
            this._radioButtonsDictionary.Add(78, this._matrix78);
            this._radioButtonsDictionary.Add(81, this._matrix81);
            this._radioButtonsDictionary.Add(82, this._matrix82);
            this._radioButtonsDictionary.Add(83, this._matrix83);
            this._radioButtonsDictionary.Add(84, this._matrix84);
            this._radioButtonsDictionary.Add(85, this._matrix85);
            this._radioButtonsDictionary.Add(86, this._matrix86);
            this._radioButtonsDictionary.Add(87, this._matrix87);
            this._radioButtonsDictionary.Add(88, this._matrix88);
        }

        /// <summary>
        /// Turns each of the eight output label boxes by 45 degrees about its own centre.
        /// </summary>
        private void RotateTextBoxes()
        {
            // All eight boxes share this one RotateTransform instance, so changing its Angle later
            // would turn every output label at once.
            RotateTransform rt = new RotateTransform();
            // In WPF a positive angle turns clockwise, and a render transform changes only
            // drawing, not layout, so each box keeps its unrotated slot in the grid.
            rt.Angle = 45;
            // A render transform origin is relative to the element's size, so (.5, .5) is the
            // centre of each box whatever its width and height.
            System.Windows.Point origin = new System.Windows.Point(.5, .5);
            this._output1Tag.RenderTransformOrigin = origin;
            this._output1Tag.RenderTransform = rt;
            this._output2Tag.RenderTransformOrigin = origin;
            this._output2Tag.RenderTransform = rt;
            this._output3Tag.RenderTransformOrigin = origin;
            this._output3Tag.RenderTransform = rt;
            this._output4Tag.RenderTransformOrigin = origin;
            this._output4Tag.RenderTransform = rt;
            this._output5Tag.RenderTransformOrigin = origin;
            this._output5Tag.RenderTransform = rt;
            this._output6Tag.RenderTransformOrigin = origin;
            this._output6Tag.RenderTransform = rt;
            this._output7Tag.RenderTransformOrigin = origin;
            this._output7Tag.RenderTransform = rt;
            this._output8Tag.RenderTransformOrigin = origin;
            this._output8Tag.RenderTransform = rt;
        }

        /// <summary>
        /// When Enter is pressed in a text box that raises this handler, keyboard focus moves to
        /// _matrix11, the button for row 1, column 1, so confirming a typed name leaves the text
        /// box.
        /// </summary>
        private void _inputTag_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Every other key is ignored, and e.Handled stays false, so the key event keeps
            // routing as usual.
            if (e.Key == System.Windows.Input.Key.Return) { this._matrix11.Focus(); }
        }
    }
}
