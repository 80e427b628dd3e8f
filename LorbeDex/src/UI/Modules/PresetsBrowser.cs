/*
 * Shows one preset's sample rate, audio and video bitrate, width and height in a dialog, lets the
 * user edit them and checks them against caller-given bounds before closing with OK. The
 * constructor stores the preset and a default, minimum and maximum per setting, builds the
 * controls, localizes their text, fills the sample-rate list and loads values from either the
 * defaults or the preset. On OK each value is range-checked, out-of-range controls turn red and
 * the dialog stays open with a warning. On success it closes with DialogResult.OK, and the caller
 * reads the edited values as strings through the public properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using LabMUStudio_Common.Utils;
namespace LorbeDex.UI.Modules
{
    public partial class PresetsBrowser : Form
    {
        /// <summary>
        /// Each Def/Min/Max triple comes straight from the constructor: Def fills the control for
        /// the customized preset, and Min and Max bound the check made on OK.
        /// </summary>
        private int _srDef;
        private int _srMin;
        private int _srMax;

        private int _abDef;
        private int _abMin;
        private int _abMax;

        private int _wDef;
        private int _wMin;
        private int _wMax;

        private int _hDef;
        private int _hMin;
        private int _hMax;

        private int _vbDef;
        private int _vbMin;
        private int _vbMax;

        /// <summary>
        /// Preset whose values are loaded, unless it is PresetStream.customized.
        /// </summary>
        private PresetStream _selectedPS;

        public PresetsBrowser(PresetStream ps, 
            int srDef, int srMin, int srMax,
            int abDef, int abMin, int abMax,
            int wDef, int wMin, int wMax,
            int hDef, int hMin, int hMax,
            int vbDef, int vbMin, int vbMax)
        {
            _selectedPS = ps;
            _srDef = srDef;
            _srMin = srMin;
            _srMax = srMax;

            _abDef = abDef;
            _abMin = abMin;
            _abMax = abMax;

            _wDef = wDef;
            _wMin = wMin;
            _wMax = wMax;

            _hDef = hDef;
            _hMin = hMin;
            _hMax = hMax;

            _vbDef = vbDef;
            _vbMin = vbMin;
            _vbMax = vbMax;

            // Order matters here: the controls must exist before their labels are set, and the
            // combo must hold its items before populateTxtBoxes selects one, since SelectedItem
            // only selects an item already in the list.
            InitializeComponent();
            InitializeLanguageLabels();
            populateSampleRateCombo();
            populateTxtBoxes();
        }

        /// <summary>
        /// Replaces the designer's fixed texts with localized resource strings, including the
        /// button captions and the window title.
        /// </summary>
        private void InitializeLanguageLabels()
        {
            this._sampleRateLbl.Text = LorbeDex.Properties.Labels.SampleRate;
            this._audioBitrateLbl.Text = LorbeDex.Properties.Labels.AudioBitrate;
            this._videoBitrateLbl.Text = LorbeDex.Properties.Labels.VideoBitrate;
            this._widthLbl.Text = LorbeDex.Properties.Labels.Width;
            this._heightLbl.Text = LorbeDex.Properties.Labels.Height;
            this._applyBtn.Text = LorbeDex.Properties.Labels.Apply;
            this._cancelBtn.Text = LorbeDex.Properties.Labels.Cancel;
            this.Text = LorbeDex.Properties.Labels.PresetsBrowser;
        }

        private void populateTxtBoxes()
        {
            // The customized preset has no values of its own, so the constructor's defaults fill
            // the controls; any other preset supplies its stored values.
            if (_selectedPS == PresetStream.customized)
            {                
                // If _srDef matches none of the three items, the selection is left as it was, so
                // the 44100 chosen in populateSampleRateCombo stays shown.
                this._sampleRateCmbBox.SelectedItem = _srDef;
                this._audioBitrateTxtBox.Text = this._abDef.ToString();
                this._widthTxtBox.Text = this._wDef.ToString();
                this._heightTxtBox.Text = this._hDef.ToString();
                this._videoBitrateTxtBox.Text = this._vbDef.ToString();                
            }
            else
            {                
                // SelectedItem, as above: SelectedValue does nothing on a combo without DataSource.
                _sampleRateCmbBox.SelectedItem = _selectedPS.SampleRate;
                _audioBitrateTxtBox.Text = _selectedPS.AudioBitrate.ToString();
                _widthTxtBox.Text = _selectedPS.Width.ToString();
                _heightTxtBox.Text = _selectedPS.Height.ToString();
                _videoBitrateTxtBox.Text = _selectedPS.VideoBitrate.ToString();
            }
        }
        /// <summary>
        /// Offers three sample rates and preselects 44100; DropDownList stops free typing, so the
        /// user can only pick one of these items.
        /// </summary>
        internal void populateSampleRateCombo()
        {
            this._sampleRateCmbBox.Items.Add(44100);
            this._sampleRateCmbBox.Items.Add(22050);
            this._sampleRateCmbBox.Items.Add(11025);
            this._sampleRateCmbBox.SelectedIndex = 0;
            this._sampleRateCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Returns the selected rate as text, for example "22050"; the other properties return the
        /// boxes' raw text, so callers parse the numbers themselves.
        /// </summary>
        public string SampleRate
        {
            get
            {
                return _sampleRateCmbBox.SelectedItem.ToString();
            }
        }

        public string AudioBitrate
        {
            get
            {
                return _audioBitrateTxtBox.Text;
            }
        }

        public string WidthVal
        {
            get
            {
                return _widthTxtBox.Text;
            }
        }
        public string HeightVal
        {
            get
            {
                return _heightTxtBox.Text;
            }
        }

        public string VideoBitrate
        {
            get
            {
                return _videoBitrateTxtBox.Text;
            }
        }

        /// <summary>
        /// Also reached by pressing Enter, since this button is the form's AcceptButton. When
        /// validation fails, the warning is shown and the form stays open with the bad fields in
        /// red.
        /// </summary>
        private void _applyBtn_Click(object sender, EventArgs e)
        {
            if (checkValidValues())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBox.Show(LorbeDex.Properties.Messages.InvalidValues, LorbeDex.Properties.Labels.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Also reached by pressing Escape, since this button is the form's CancelButton.
        /// </summary>
        private void _cancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The first check seeds the result, and each later one can only turn it to false. No check
        /// is skipped after a failure, so every control gets its red or black color in one pass.
        /// Example: an audio bitrate of 200 against [32,128] makes the result false, while width
        /// and height are still recolored.
        /// </summary>
        private bool checkValidValues()
        {
            bool valid = false;
            valid = SampleRateCmbBoxCheckValue();
            valid = AudioBitrateTxtBoxCheckValue() ? valid :false;
            valid = VideoBitrateTxtBoxCheckValue() ? valid : false;
            valid = WidthTxtBoxCheckValue() ? valid : false;
            valid = HeightTxtBoxCheckValue() ? valid : false;
            valid = VideoBitrateTxtBoxCheckValue() ? valid : false;

            return valid;
        }
        /// <summary>
        /// Bounds are inclusive: with _srMin 22050 and _srMax 44100, 11025 fails and turns the
        /// combo text red, while both end values pass and reset it to black.
        /// </summary>
        private bool SampleRateCmbBoxCheckValue()
        {
            int val = CommonFunctions.convertDoubleToInt32(_sampleRateCmbBox.SelectedItem.ToString());
            if (val > this._srMax || val < this._srMin)
            {
                _sampleRateCmbBox.ForeColor = Color.Red;
                return false;
            }
            else
            {
                _sampleRateCmbBox.ForeColor = Color.Black;
                return true;
            }
        }
        /// <summary>
        /// Same inclusive test for audio bitrate, using the _abMin and _abMax given to the
        /// constructor, not the MinValue and MaxValue the designer sets on the box.
        /// </summary>
        private bool AudioBitrateTxtBoxCheckValue()
        {
            int val = CommonFunctions.convertDoubleToInt32(this._audioBitrateTxtBox.Text);
            if (val > this._abMax || val < this._abMin)
            {
                _audioBitrateTxtBox.ForeColor = Color.Red;
                return false;
            }
            else
            {
                _audioBitrateTxtBox.ForeColor = Color.Black;
                return true;
            }
        }
        /// <summary>
        /// Video bitrate is checked against _vbMin and _vbMax; a value equal to either bound
        /// passes.
        /// </summary>
        private bool VideoBitrateTxtBoxCheckValue()
        {
            int val = CommonFunctions.convertDoubleToInt32(this._videoBitrateTxtBox.Text);
            if (val > this._vbMax || val < this._vbMin)
            {
                _videoBitrateTxtBox.ForeColor = Color.Red;
                return false;
            }
            else
            {
                _videoBitrateTxtBox.ForeColor = Color.Black;
                return true;
            }
        }
        /// <summary>
        /// Width is checked against _wMin and _wMax; the red color marks a failure until the next
        /// OK press recolors it.
        /// </summary>
        private bool WidthTxtBoxCheckValue()
        {
            int val = CommonFunctions.convertDoubleToInt32(this._widthTxtBox.Text);
            if (val > this._wMax || val < this._wMin)
            {
                _widthTxtBox.ForeColor = Color.Red;
                return false;
            }
            else
            {
                _widthTxtBox.ForeColor = Color.Black;
                return true;
            }
        }
        /// <summary>
        /// Height is checked against _hMin and _hMax, following the same red and black pattern.
        /// </summary>
        private bool HeightTxtBoxCheckValue()
        {
            int val = CommonFunctions.convertDoubleToInt32(this._heightTxtBox.Text);
            if (val > this._hMax || val < this._hMin)
            {
                _heightTxtBox.ForeColor = Color.Red;
                return false;
            }
            else
            {
                _heightTxtBox.ForeColor = Color.Black;
                return true;
            }
        }
    }
}
