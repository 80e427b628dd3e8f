using System.ComponentModel;
using System.Windows.Forms;

namespace LabMUStudio_Common.Utils
{
    /// <summary>
    /// Text box that takes digits only; control keys (Backspace, Enter) pass through. MinValue and
    /// MaxValue are the bounds its owners clamp to; a new MaxValue raises MaxValueChanged.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private int _maxValue;

        public event PropertyChangedEventHandler MaxValueChanged;

        public int MinValue { get; set; }

        public int MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue == value)
                    return;
                _maxValue = value;
                MaxValueChanged?.Invoke(this, new PropertyChangedEventArgs("MaxValue"));
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
