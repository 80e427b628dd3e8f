/*
 * A 4-by-4 grid of radio-button crosspoints, with a text box for each input and each output,
 * defined in the XAML and handed to hosting code through getMatrix and read-only properties.
 * Hosting code looks up a crosspoint by its output and input numbers and reaches the label boxes
 * through the tag properties. A key handler moves keyboard focus to the first crosspoint when
 * Return is pressed in a tag box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPFControls
{
    /// <summary>
    /// Interaction logic for Matrix4.xaml
    /// </summary>
    public partial class Matrix4 : UserControl
    {
        /// <summary>
        /// Each output's four crosspoints share the GroupName Output{n}: checking one input of an
        /// output unchecks that output's other inputs.
        /// </summary>
        public Matrix4()
        {
            // InitializeComponent must run before any accessor below is used, because it loads the
            // XAML and assigns the _matrix and tag fields that the accessors return.
            InitializeComponent();
        }
        /// <summary>
        /// Row is the output (XAML grid columns 2 to 5) and column the input (grid rows 2 to 5),
        /// both counted from 1, as AVMatrix reads a Tag (row*10+col). Anything outside 1 to 4, zero or negative included, yields null.
        /// </summary>
        public RadioButton getMatrix(int row, int column)
        {
            // The outer switch picks the row and the inner switch picks the column; for example,
            // getMatrix(2, 3) goes to case 2 and then case 3 and returns _matrix23.
            switch (row)
            {
                case 1:
                    switch (column)
                    {
                        case 1:
                            return _matrix11;
                        case 2:
                            return _matrix12;
                        case 3:
                            return _matrix13;
                        case 4:
                            return _matrix14;

                    }
                    // When the row is valid but the column is not, break leaves the outer switch,
                    // so getMatrix(1, 5) reaches the null return at the end.
                    break;
                case 2:
                    switch (column)
                    {
                        case 1:
                            return _matrix21;
                        case 2:
                            return _matrix22;
                        case 3:
                            return _matrix23;
                        case 4:
                            return _matrix24;
                    }
                    break;
                case 3:
                    switch (column)
                    {
                        case 1:
                            return _matrix31;
                        case 2:
                            return _matrix32;
                        case 3:
                            return _matrix33;
                        case 4:
                            return _matrix34;
                    }
                    break;
                case 4:
                    switch (column)
                    {
                        case 1:
                            return _matrix41;
                        case 2:
                            return _matrix42;
                        case 3:
                            return _matrix43;
                        case 4:
                            return _matrix44;
                    }
                    break;
            }
            return null;
        }
        /// <summary>
        /// The eight tag properties return the text boxes themselves rather than their text, so
        /// callers can read or change a label and subscribe to its events.
        /// </summary>
        public TextBox Input1Tag
        {
            get { return _input1Tag; }
        }
        public TextBox Input2Tag
        {
            get { return _input2Tag; }
        }
        public TextBox Input3Tag
        {
            get { return _input3Tag; }
        }
        public TextBox Input4Tag
        {
            get { return _input4Tag; }
        }
        public TextBox Output1Tag
        {
            get { return _output1Tag; }
        }
        public TextBox Output2Tag
        {
            get { return _output2Tag ; }
        }
        public TextBox Output3Tag
        {
            get { return _output3Tag; }
        }
        public TextBox Output4Tag
        {
            get { return _output4Tag; }
        }
        /// <summary>
        /// Only the Return key has an effect here; every other key passes through unhandled.
        /// </summary>
        private void _inputTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Focus moves to the crosspoint for output 1 and input 1, taking focus away from
                // the text box; the button is focused but not checked.
                _matrix11.Focus();
            }
        }
    }
}
