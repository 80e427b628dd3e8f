/*
 * Edits a text overlay for one module shape and sends its settings to the server. The user types
 * into a rich text box and picks a font, pixel size, alignment, colours, position, width and
 * output resolution. Apply or Ctrl+Enter packs these into fourteen Parameter objects and sends
 * them with alterObjectParameters, while a resolution change sends only its own "mode" parameter.
 * The constructor wires controls before refreshParams fills them from server values, which happens
 * only on its first call. The colour components, _textAlignMode, _maxWidth and the
 * _parameterIdValue cache are shared by the event handlers and the parameter builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using LabMUStudio_Common.Utils;
using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;
using WeifenLuo.WinFormsUI.Docking;
using WPFControls;

namespace LorbeDex.UI
{
    public partial class CharGenerator : ShapePanel
    {
        /// <summary>
        /// Parameter ids exchanged with the server; the same strings key the _parameterIdValue
        /// cache and the array built by getParameterValues.
        /// </summary>
        private const string PARAM_TEXT = "text";
        private const string PARAM_FONT = "font";
        private const string PARAM_SIZE = "size";
        private const string PARAM_X = "x";
        private const string PARAM_Y = "y";
        private const string PARAM_WIDTH = "width";
        private const string PARAM_LINES = "lines";
        private const string PARAM_BACKCOLOR_R = "bgcolorR";
        private const string PARAM_BACKCOLOR_G = "bgcolorG";
        private const string PARAM_BACKCOLOR_B = "bgcolorB";
        private const string PARAM_FORECOLOR_R = "fgcolorR";
        private const string PARAM_FORECOLOR_G = "fgcolorG";
        private const string PARAM_FORECOLOR_B = "fgcolorB";
        private const string PARAM_ALIGN = "align";
        private const string PARAM_MODE = "mode";

        private LorbeDex.Services.Server _server;
        /// <summary>
        /// Maps each font combo box index to its font name; applyFontChange looks fonts up by
        /// SelectedIndex.
        /// </summary>
        private Dictionary<int, string> _loadedFonts;
        private ColorDialog _foreColorPicker;
        private ColorDialog _backColorPicker;
        /// <summary>
        /// Colour components kept as 0-255 integers so getParameterValues can send each one as its
        /// own parameter.
        /// </summary>
        private int _fontColorR, _fontColorG, _fontColorB;
        private int _backColorR, _backColorG, _backColorB;
        /// <summary>
        /// Screen DPI used by pixelsToPoints; it stays 0 until the end of the constructor.
        /// </summary>
        private float _dpi;
        private bool _bold, _italic;
        /// <summary>
        /// Text as sent, with a '\n' added at every display line break the text box made on its
        /// own.
        /// </summary>
        private string _finalText;
        /// <summary>
        /// Largest width allowed for the current resolution; it becomes the width box's MaxValue.
        /// </summary>
        private int _maxWidth;
        private int _textAlignMode; //0 - left, 1 - center, 2 - right
        /// <summary>
        /// Lets refreshParams fill the controls once; later calls change nothing.
        /// </summary>
        private bool _firstLoad;
        private Mode _mode;
        public CharGenerator(ModuleShape owner, DockPanel _panel, DockPane _pane) :
            base(owner, _panel, _pane)
        {
            // A null owner is rejected with ArgumentNullException, because the server and the
            // module id both come from it.
            if (owner != null)
            {
                this._server = owner.ClientModule.MainForm.Server;
                this._finalText = "";
                this._bold = false;
                this._italic = false;
                this._firstLoad = true;
                this._textAlignMode = 0;
                InitializeComponent();
                // Left alignment is the starting mode (_textAlignMode 0), so its button starts
                // highlighted.
                _alignLeftToolStripButton.BackColor = Color.SkyBlue;

                // The parameter cache has to exist before the resolution handlers or refreshParams
                // read _parameterIdValue.
                LoadParametersIndex();
                initializeLanguageLabels();

                initializeMode();

                // The group box and the WPF resolution host are moved onto the base panel's
                // canvas, so they are shown inside it.
                _canvas.Controls.Add(_newSettingsGroupBox);
                _canvas.Controls.Add(_resolutionElementHost);

                // The canvas is sized from the panel, leaving 17 px at the bottom and 2 px at the
                // side.
                this._canvas.Height = Height - 17;
                this._canvas.Width = Width - 2;

                //THIS SETTING DISABLES THE USER FROM DOCKING THE FORM WITHIN THE MAINFORM
                //****ENABLING THIS SHOULD BE A BUG REPORT!!****
                this.AllowEndUserDocking = false;
                // This runs before _dpi is measured below, and the font handlers are wired only at
                // its end, so no font change is applied while _dpi is still 0.
                initializeControls();

                using (Graphics g = this.CreateGraphics())
                {
                    // One DPI is used for both axes; when the horizontal and vertical values
                    // differ, 96 is used.
                    if (g.DpiX == g.DpiY)
                        _dpi = g.DpiX;
                    else
                        _dpi = 96;
                }
            }
            else
            {
                throw new ArgumentNullException("owner");
            }
        }

        /// <summary>
        /// SD PAL is always enabled; the two HD modes are enabled only with the server's HD
        /// licence. Each call subscribes the Checked handlers again, so a second call would run
        /// each handler twice per check.
        /// </summary>
        public void initializeMode()
        {
            if (_server.HDLicense == true)
            {
                _resolutionButtons.SDPAL.IsEnabled = true;
                _resolutionButtons.HD720p.IsEnabled = true;
                _resolutionButtons.HD1080i.IsEnabled = true;
            }
            else
            {
                _resolutionButtons.SDPAL.IsEnabled = true;
                _resolutionButtons.HD720p.IsEnabled = false;
                _resolutionButtons.HD1080i.IsEnabled = false;
            }

            _resolutionButtons.SDPAL.Checked += new System.Windows.RoutedEventHandler(PALChecked);
            _resolutionButtons.HD720p.Checked += new System.Windows.RoutedEventHandler(HD720pChecked);
            _resolutionButtons.HD1080i.Checked += new System.Windows.RoutedEventHandler(HD1080iChecked);
        }

        #region Methods
        /// <summary>
        /// Loads the toolbar icons, records the font list, selects the first size and font, sets
        /// black text on white, and creates the colour dialogs.
        /// </summary>
        private void initializeControls()
        {
            _alignLeftToolStripButton.Image = LabMUStudio_Common.Utils.CommonFunctions.OtherImages("alignLeft");
            _alignCenterToolStripButton.Image = LabMUStudio_Common.Utils.CommonFunctions.OtherImages("alignCenter");
            _alignRightToolStripButton.Image = LabMUStudio_Common.Utils.CommonFunctions.OtherImages("alignRight");
            _fontColorButton.Image = LabMUStudio_Common.Utils.CommonFunctions.OtherImages("FontColorIcon");
            _backColorButton.Image = LabMUStudio_Common.Utils.CommonFunctions.OtherImages("ChromaButton");
            //Setting fonts as installed
            _loadedFonts = new Dictionary<int, string>();
            // Index i in the combo box maps to the same font name, so SelectedIndex can be used as
            // the key.
            for (int i = 0; i < _fontsComboBox.Items.Count; i++)
            {
                _loadedFonts.Add(i, _fontsComboBox.Items[i].ToString());
            }


            //Adjusting the font combobox to display correctly
            if (_sizeComboBox.Items.Count > 0)
                _sizeComboBox.SelectedIndex = 0;
            // The first size item, "8", is used here as a point size; later changes go through
            // applyFontChange, which treats the size as pixels.
            if (_fontsComboBox.Items.Count > 0)
                _fontsComboBox.SelectedIndex = 0;

            //Adjusting textbox
            int _temp = Convert.ToInt16(_sizeComboBox.SelectedItem);
            _textToShow.Font = new System.Drawing.Font(_loadedFonts[_fontsComboBox.SelectedIndex], _temp);

            //Reset font colors
            _fontColorR = 0;
            _fontColorG = 0;
            _fontColorB = 0;

            _backColorR = 255;
            _backColorG = 255;
            _backColorB = 255;

            // AllowFullOpen set to false keeps the dialogs on their basic colour grid, with no
            // custom colour editor.
            _foreColorPicker = new ColorDialog();
            _foreColorPicker.AllowFullOpen = false;
            _foreColorPicker.FullOpen = false;

            _backColorPicker = new ColorDialog();
            _backColorPicker.AllowFullOpen = false;
            _backColorPicker.FullOpen = false;

            // The size box is wired to both SelectedIndexChanged and TextChanged, so picking a
            // listed size and typing one both reapply the font.
            this._fontsComboBox.SelectedIndexChanged += new System.EventHandler(this._fontsComboBox_SelectedIndexChanged);
            this._sizeComboBox.SelectedIndexChanged += new EventHandler(_fontsComboBox_SelectedIndexChanged);
            this._sizeComboBox.TextChanged += new System.EventHandler(_fontsComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Replaces the designer's fixed texts with the application's localized labels.
        /// </summary>
        private void initializeLanguageLabels()
        {

            this._fontLabel.Text = Labels.FontTwoDots;
            this._sizeLabel.Text = Labels.SizeTwoDots;
            this._applyButton.Text = Labels.Apply;
            this._cancelButton.Text = Labels.Cancel;
            this._widthLabel.Text = Labels.Width;
            this._alignCenterToolStripButton.ToolTipText = Labels.AlignCenter;
            this._alignLeftToolStripButton.ToolTipText = Labels.AlignLeft;
            this._alignRightToolStripButton.ToolTipText = Labels.AlignRight;
            this._fontColorButton.ToolTipText = Labels.FontColor;
            this._backColorButton.ToolTipText = Labels.BackColor;
        }

        /// <summary>
        /// Builds two lookups from ParameterList, id to position and id to value. A duplicate id
        /// makes Dictionary.Add throw.
        /// </summary>
        private void LoadParametersIndex()
        {
            this._parameterIdIndex = new Dictionary<string, int>();
            this._parameterIdValue = new Dictionary<string, string>();
            for (int i = 0; i < ParameterList.Length; i++)
            {
                this._parameterIdIndex.Add(ParameterList[i].id, i);
                this._parameterIdValue.Add(ParameterList[i].id, ParameterList[i].value);
            }
        }

        /// <summary>
        /// Sends the whole current state in one call, using the session id and this panel's module
        /// id.
        /// </summary>
        private void applyParameters()
        {
            Parameter[] _param = this.getParameterValues();
            this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, ModuleShape.ClientModule.ModuleId, _param);
        }

        private Parameter[] getParameterValues()
        {
            // Fixed order, fourteen slots: foreground RGB, size, font, text, width, x, y, line
            // count, background RGB, align. Mode is not included; the resolution handlers send it
            // on its own.
            Parameter[] returnValue = new Parameter[14];

            Parameter _red = new Parameter();
            _red.id = PARAM_FORECOLOR_R;
            _red.value = _fontColorR.ToString();
            returnValue[0] = _red;

            Parameter _green = new Parameter();
            _green.id = PARAM_FORECOLOR_G;
            _green.value = _fontColorG.ToString();
            returnValue[1] = _green;

            Parameter _blue = new Parameter();
            _blue.id = PARAM_FORECOLOR_B;
            _blue.value = _fontColorB.ToString();
            returnValue[2] = _blue;

            Parameter _size = new Parameter();
            _size.id = PARAM_SIZE;
            _size.value = this._sizeComboBox.Text;
            returnValue[3] = _size;

            Parameter _font = new Parameter();
            _font.id = PARAM_FONT;
            _font.value = this._fontsComboBox.Text;
            returnValue[4] = _font;

            Parameter _text = new Parameter();
            _text.id = PARAM_TEXT;


            // j counts display lines, k counts the '\n' characters already inserted, and _temp is
            // the first character index of line j.
            int j = 0, _temp, k = 0;
            int linesCount = 0;
            _finalText = _textToShow.Text;

            // GetFirstCharIndexFromLine returns -1 once j is past the last line, which ends the
            // loop.
            while (_textToShow.GetFirstCharIndexFromLine(j) != -1)
            {
                _temp = _textToShow.GetFirstCharIndexFromLine(j);

                if (_temp != 0 && _textToShow.Text[_temp - 1] != '\n')
                {
                    // Inserting shifts the later positions in _finalText, so k is added to indexes
                    // taken from the unchanged Text.
                    _finalText = _finalText.Insert(_temp + k, "\n");
                    k++;
                }
                j++;
            }
            // The line count sent is the number of display lines, including lines that wrapped.
            linesCount = j;
            _text.value = _finalText;
            returnValue[5] = _text;

            Parameter _width = new Parameter();
            _width.id = PARAM_WIDTH;
            _width.value = _widthTextBox.Text;
            returnValue[6] = _width;

            Parameter _posX = new Parameter();
            _posX.id = PARAM_X;
            _posX.value = _posXTextBox.Text;
            returnValue[7] = _posX;

            Parameter _posY = new Parameter();
            _posY.id = PARAM_Y;
            _posY.value = _posYTextBox.Text;
            returnValue[8] = _posY;

            Parameter _lines = new Parameter();
            _lines.id = PARAM_LINES;
            _lines.value = linesCount.ToString();
            returnValue[9] = _lines;

            Parameter _bgcolorR = new Parameter();
            _bgcolorR.id = PARAM_BACKCOLOR_R;
            _bgcolorR.value = _backColorR.ToString();
            returnValue[10] = _bgcolorR;

            Parameter _bgcolorG = new Parameter();
            _bgcolorG.id = PARAM_BACKCOLOR_G;
            _bgcolorG.value = _backColorG.ToString();
            returnValue[11] = _bgcolorG;

            Parameter _bgcolorB = new Parameter();
            _bgcolorB.id = PARAM_BACKCOLOR_B;
            _bgcolorB.value = _backColorB.ToString();
            returnValue[12] = _bgcolorB;

            Parameter _align = new Parameter();
            _align.id = PARAM_ALIGN;
            _align.value = _textAlignMode.ToString();
            returnValue[13] = _align;

            return returnValue;
        }

        /// <summary>
        /// Converts the pixel size the user picks into the point size Font expects. Example: 32 px
        /// at 96 DPI gives 32*72/96 = 24 pt.
        /// </summary>
        private float pixelsToPoints(int pixels) //sizes are meaning PT, not PX
        {
            return ((pixels) * 72 / _dpi);
        }

        private double pointsToPixels(double points) //sizes are meaning PT, not PX
        {
            return ((points) * _dpi / 72);
        }


        /// <summary>
        /// Clamps the size to 1-64 and rebuilds the text box font. Writing _sizeComboBox.Text
        /// raises TextChanged, which calls this method again; that second call finds the value in
        /// range, so it stops there.
        /// </summary>
        private void applyFontChange()
        {
            if (_sizeComboBox.Text == "" || _sizeComboBox.Text == "0")
                _sizeComboBox.Text = "1";
            int size = CommonFunctions.convertToInt16(_sizeComboBox.Text);
            // A size that converts to 0 is raised to 1, like an empty or "0" entry.
            if (size == 0)
            {
                size = 1;
                _sizeComboBox.Text = "1";
            }
            else
            {
                if (size > 64)
                {
                    size = 64;
                    _sizeComboBox.Text = "64";
                }
            }
            // Bold wins over italic; the two styles are never combined.
            if (_bold == true)
            {
                _textToShow.Font = new System.Drawing.Font(_loadedFonts[_fontsComboBox.SelectedIndex], pixelsToPoints(size), System.Drawing.FontStyle.Bold);
            }
            else if (_italic == true)
            {
                _textToShow.Font = new System.Drawing.Font(_loadedFonts[_fontsComboBox.SelectedIndex], pixelsToPoints(size), System.Drawing.FontStyle.Italic);
            }
            else
            {
                _textToShow.Font = new System.Drawing.Font(_loadedFonts[_fontsComboBox.SelectedIndex], pixelsToPoints(size));
            }
        }



        #endregion

        #region Event handlers
        /// <summary>
        /// Shared by font selection and by both size events, so any font or size change rebuilds
        /// the font.
        /// </summary>
        private void _fontsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            applyFontChange();
        }

        private void _fontColorButton_Click(object sender, System.EventArgs e)
        {
            // The chosen colour is kept as separate R, G, B values for sending and shown at once
            // as the text colour.
            if (_foreColorPicker.ShowDialog() == DialogResult.OK)
            {
                _fontColorR = CommonFunctions.convertToInt16(_foreColorPicker.Color.R);
                _fontColorG = CommonFunctions.convertToInt16(_foreColorPicker.Color.G);
                _fontColorB = CommonFunctions.convertToInt16(_foreColorPicker.Color.B);
                _textToShow.ForeColor = Color.FromArgb(_fontColorR, _fontColorG, _fontColorB);
            }

        }
        /// <summary>
        /// Shared by the size, X, Y and width boxes. Backspace is let through; any other character
        /// that is not a digit is dropped.
        /// </summary>
        private void _posXTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c.ToString() != "\b")
            {
                // \d also matches non-ASCII Unicode digits, so such characters get past this
                // check.
                if (!Regex.IsMatch(e.KeyChar.ToString(), @"\d+"))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Shared by the X and Y boxes: an emptied box shows "0", so a number is always sent. The
        /// reassignment raises TextChanged again, but the text is no longer empty, so it stops.
        /// </summary>
        private void _posXTextBox_TextChanged(object sender, System.EventArgs e)
        {
            TextBox _tempTextBox = (TextBox)sender;
            if (_tempTextBox.Text == "")
                _tempTextBox.Text = "0";
        }

        private void _cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After sending, the text is selected with focus, so the next typing replaces it.
        /// </summary>
        private void _applyButton_Click(object sender, System.EventArgs e)
        {
            this.applyParameters();
            _textToShow.Focus();
            _textToShow.SelectAll();
        }

        private void _backColorButton_Click(object sender, System.EventArgs e)
        {
            // Same flow as the font colour button, for the background colour.
            if (_backColorPicker.ShowDialog() == DialogResult.OK)
            {
                _backColorR = CommonFunctions.convertToInt16(_backColorPicker.Color.R);
                _backColorG = CommonFunctions.convertToInt16(_backColorPicker.Color.G);
                _backColorB = CommonFunctions.convertToInt16(_backColorPicker.Color.B);
                _textToShow.BackColor = Color.FromArgb(_backColorR, _backColorG, _backColorB);
            }
        }

        private void CharGenerator_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the main form once this panel closes.
            ModuleShape.ClientModule.MainForm.Focus();
        }

        private void _widthTextBox_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs when a resolution change sets a new MaxValue. A width above the new maximum is cut
        /// down to it, and the text box margin and font are updated to match.
        /// </summary>
        private void _widthTextBox_MaxValueChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CommonFunctions.convertToInt16(_widthTextBox.Text) > _maxWidth)
            {
                _widthTextBox.Text = _maxWidth.ToString();
                _textToShow.RightMargin = CommonFunctions.convertToInt16(_widthTextBox.Text);
                applyFontChange();
            }
        }

        /// <summary>
        /// When the width box loses focus, the typed width becomes the text box's right margin.
        /// </summary>
        private void _widthTextBox_Validated(object sender, EventArgs e)
        {
            var value = CommonFunctions.convertToInt16(_widthTextBox.Text);
            _textToShow.RightMargin = CommonFunctions.convertToInt16(_widthTextBox.Text);
            applyFontChange();
        }

        /// <summary>
        /// Holds the panel at 440 x 290 or more, the same as the designer's MinimumSize.
        /// </summary>
        private void CharGenerator_SizeChanged(object sender, System.EventArgs e)
        {
            if (this.Height < 290)
                this.Height = 290;
            if (this.Width < 440)
            {
                this.Width = 440;
            }
        }

        /// <summary>
        /// Widens the form to the text box width plus 40 px; once the text box is 1200 px or wider,
        /// the form is left as it is.
        /// </summary>
        private void _textToShow_SizeChanged(object sender, System.EventArgs e)
        {
            //Se não houver mais espaço para mostrar os caracteres atuais, aumentar Size do RichTextBox
            if (this.Width < _textToShow.Width && _textToShow.Width < 1200)
                this.Width = _textToShow.Width + 40;

        }

        /// <summary>
        /// Highlights the chosen button and greys the other two. SelectAll makes the alignment
        /// apply to every paragraph, and DeselectAll clears the selection afterwards.
        /// </summary>
        private void _alignLeftToolStripButton_Click(object sender, EventArgs e)
        {
            _alignLeftToolStripButton.BackColor = Color.SkyBlue;
            _alignCenterToolStripButton.BackColor = Color.Gray;
            _alignRightToolStripButton.BackColor = Color.Gray;
            // 0 is left, 1 is center, 2 is right; this number is sent as the "align" parameter.
            _textAlignMode = 0;
            _textToShow.SelectAll();
            _textToShow.SelectionAlignment = HorizontalAlignment.Left;
            _textToShow.DeselectAll();
        }

        private void _alignCenterToolStripButton_Click(object sender, EventArgs e)
        {
            _alignCenterToolStripButton.BackColor = Color.SkyBlue;
            _alignLeftToolStripButton.BackColor = Color.Gray;
            _alignRightToolStripButton.BackColor = Color.Gray;
            _textAlignMode = 1;
            _textToShow.SelectAll();
            _textToShow.SelectionAlignment = HorizontalAlignment.Center;
            _textToShow.DeselectAll();
        }

        private void _alignRightToolStripButton_Click(object sender, EventArgs e)
        {
            _alignRightToolStripButton.BackColor = Color.SkyBlue;
            _alignCenterToolStripButton.BackColor = Color.Gray;
            _alignLeftToolStripButton.BackColor = Color.Gray;
            _textAlignMode = 2;
            _textToShow.SelectAll();
            _textToShow.SelectionAlignment = HorizontalAlignment.Right;
            _textToShow.DeselectAll();
        }

        /// <summary>
        /// Marks Ctrl+Enter as an input key, so the text box gets it in KeyDown. The equality test
        /// matches Ctrl alone, not Ctrl+Shift.
        /// </summary>
        private void _textToShow_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.Return)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Ctrl+Enter works like the Apply button.
        /// </summary>
        private void _textToShow_KeyDown(object sender, KeyEventArgs e)
        {
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.Return)
            {
                this.applyParameters();
                _textToShow.Focus();
                _textToShow.SelectAll();
                e.Handled = true;
            }
        }
        #endregion


        /// <summary>
        /// Acts only when the mode differs from the cached value. Because the cache is updated
        /// before anything is sent, checking the same mode again sends nothing.
        /// </summary>
        private void PALChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string modeString = LabMUStudio_Common.Utils.CommonFunctions.Mode2String(Mode.SD_PAL);
            if (_parameterIdValue[PARAM_MODE] != modeString)
            {


                this._mode = Mode.SD_PAL;
                this._parameterIdValue[PARAM_MODE] = modeString;

                _maxWidth = LabMUStudio_Common.Utils.CommonFunctions.getWidthFromResolution(this._mode);
                // Setting MaxValue raises MaxValueChanged, which cuts down a width that is now too
                // large.
                _widthTextBox.MaxValue = _maxWidth;

                // Only the "mode" parameter is sent here; the other settings wait for Apply.
                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, modeString));

            }
            // Focus leaves the WPF radio button and returns to the canvas, whether or not the mode
            // changed.
            _canvas.Focus();

        }

        /// <summary>
        /// Same steps as PALChecked, for 720p.
        /// </summary>
        private void HD720pChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string modeString = LabMUStudio_Common.Utils.CommonFunctions.Mode2String(Mode.HD_720p);
            if (_parameterIdValue[PARAM_MODE] != modeString)
            {


                this._mode = Mode.HD_720p;
                _parameterIdValue[PARAM_MODE] = modeString;

                _maxWidth = LabMUStudio_Common.Utils.CommonFunctions.getWidthFromResolution(this._mode);
                _widthTextBox.MaxValue = _maxWidth;

                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, modeString));

            }
            _canvas.Focus();
        }

        /// <summary>
        /// Same steps as PALChecked, for 1080i.
        /// </summary>
        private void HD1080iChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string modeString = LabMUStudio_Common.Utils.CommonFunctions.Mode2String(Mode.HD1080i);
            if (_parameterIdValue[PARAM_MODE] != modeString)
            {


                this._mode = Mode.HD1080i;
                _parameterIdValue[PARAM_MODE] = modeString;

                _maxWidth = LabMUStudio_Common.Utils.CommonFunctions.getWidthFromResolution(this._mode);
                _widthTextBox.MaxValue = _maxWidth;

                this._server.LabMUStudioService.alterObjectParameters(this._server.SessionID, ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_MODE, modeString));

            }
            _canvas.Focus();
        }

        /// <summary>
        /// Fills the controls from server values on the first call only. Every received value is
        /// stored in the cache, and _receivedParams records which ids came in this call, so only
        /// those controls are touched.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList)
        {
            if (_firstLoad)
            {
                Dictionary<string, string> _receivedParams = new Dictionary<string, string>();
                foreach (Parameter p in parameterList)
                {
                    _parameterIdValue[p.id] = p.value;
                    // A duplicate id in parameterList makes Add throw, after the earlier values
                    // are already in the cache.
                    _receivedParams.Add(p.id, p.value);
                }

                // The cache already holds the new mode, so a Checked event caused by setting
                // IsChecked sees no change and sends nothing. Mode is applied before width, so
                // MaxValue is set when the stored width is written.
                if (_receivedParams.ContainsKey(PARAM_MODE))
                {
                    string modeString = _parameterIdValue[PARAM_MODE];
                    _mode = CommonFunctions.String2Mode(modeString);
                    switch (_mode)
                    {
                        case Mode.SD_PAL:
                            _resolutionButtons.SDPAL.IsChecked = true;
                            break;
                        case Mode.HD_720p:
                            _resolutionButtons.HD720p.IsChecked = true;
                            break;
                        case Mode.HD1080i:
                            _resolutionButtons.HD1080i.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                    _maxWidth = LabMUStudio_Common.Utils.CommonFunctions.getWidthFromResolution(this._mode);
                    _widthTextBox.MaxValue = _maxWidth;
                }

                if (_receivedParams.ContainsKey(PARAM_WIDTH))
                {
                    _widthTextBox.Text = _parameterIdValue[PARAM_WIDTH];
                    _textToShow.RightMargin = CommonFunctions.convertToInt16(_widthTextBox.Text);
                }

                if (_receivedParams.ContainsKey(PARAM_X))
                    _posXTextBox.Text = _parameterIdValue[PARAM_X];

                if (_receivedParams.ContainsKey(PARAM_Y))
                    _posYTextBox.Text = _parameterIdValue[PARAM_Y];

                // Setting the size text raises TextChanged, which runs applyFontChange and its
                // 1-64 clamp.
                if (_receivedParams.ContainsKey(PARAM_SIZE))
                    _sizeComboBox.Text = _parameterIdValue[PARAM_SIZE];

                if (_receivedParams.ContainsKey(PARAM_FONT))
                {
                    _fontsComboBox.Text = _parameterIdValue[PARAM_FONT];
                }

                // A value outside 0-2 leaves all three buttons grey and the alignment as it was.
                if (_receivedParams.ContainsKey(PARAM_ALIGN))
                {
                    _textAlignMode = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_ALIGN]);
                    _alignLeftToolStripButton.BackColor = Color.Gray;
                    _alignCenterToolStripButton.BackColor = Color.Gray;
                    _alignRightToolStripButton.BackColor = Color.Gray;
                    _textToShow.SelectAll();
                    if (_textAlignMode == 0)
                    {
                        _alignLeftToolStripButton.BackColor = Color.SkyBlue;
                        _textToShow.SelectionAlignment = HorizontalAlignment.Left;
                    }
                    else if (_textAlignMode == 1)
                    {
                        _alignCenterToolStripButton.BackColor = Color.SkyBlue;
                        _textToShow.SelectionAlignment = HorizontalAlignment.Center;
                    }
                    else if (_textAlignMode == 2)
                    {
                        _alignRightToolStripButton.BackColor = Color.SkyBlue;
                        _textToShow.SelectionAlignment = HorizontalAlignment.Right;
                    }
                    _textToShow.DeselectAll();
                }

                // If any one component arrives, all three are read from the cache, so a missing
                // one takes its value from ParameterList.
                if ((_receivedParams.ContainsKey(PARAM_FORECOLOR_R)) || (_receivedParams.ContainsKey(PARAM_FORECOLOR_G)) || (_receivedParams.ContainsKey(PARAM_FORECOLOR_B)))
                {
                    int _color_R = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_R]);
                    int _color_G = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_G]);
                    int _color_B = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_B]);
                    _textToShow.ForeColor = Color.FromArgb(_color_R, _color_G, _color_B);
                    _fontColorR = _color_R;
                    _fontColorG = _color_G;
                    _fontColorB = _color_B;
                }

                if ((_receivedParams.ContainsKey(PARAM_BACKCOLOR_R)) || (_receivedParams.ContainsKey(PARAM_BACKCOLOR_G)) || (_receivedParams.ContainsKey(PARAM_BACKCOLOR_B)))
                {
                    int _color_R = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_BACKCOLOR_R]);
                    int _color_G = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_BACKCOLOR_G]);
                    int _color_B = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_BACKCOLOR_B]);
                    _textToShow.BackColor = Color.FromArgb(_color_R, _color_G, _color_B);
                    _backColorR = _color_R;
                    _backColorG = _color_G;
                    _backColorB = _color_B;
                }
                // Cleared only here, so later calls of refreshParams leave the user's edits alone.
                _firstLoad = false;
            }
        }


    }//class
}//namespace
