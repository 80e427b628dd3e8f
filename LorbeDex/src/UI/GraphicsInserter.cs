/*
 * Lets the user edit a module's text overlay and graphic path and send the result to the server. A
 * rich text box previews the text with the chosen font, pixel size, alignment and colours, while
 * numeric boxes hold position and width and WPF buttons pick the resolution mode. Apply, or
 * Ctrl+Enter in the text box, builds a twelve-entry Parameter array and sends it with
 * alterObjectParameters. A resolution change sends only the mode entry. Server updates come back
 * through refreshParams, which writes _parameterIdValue and copies only the changed ids into the
 * controls. _parameterIdValue is the shared state: it must be filled by LoadParametersIndex before
 * any mode handler, refreshParams or getParameterValues reads it by key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Configuration;
using System.Drawing;
using System.IO;
using LorbeDex.Shapes;
using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Services;
using System.Text.RegularExpressions;
using LabMUStudio_Common.Utils;
using System.ComponentModel;

namespace LorbeDex.UI
{
    public partial class GraphicsInserter : ShapePanel
    {
        /// <summary>
        /// Taken from the owner's main form; supplies the HD licence flag, the session id and the
        /// service used for every parameter update.
        /// </summary>
        private LorbeDex.Services.Server _server;
        /// <summary>
        /// Parameter ids exchanged with the server; getParameterValues reads graphicPath, and the
        /// mode handlers read mode, as keys of _parameterIdValue, so these ids must be present in
        /// ParameterList.
        /// </summary>
        private const string PARAM_TEXT = "text";
        private const string PARAM_FONT = "font";
        private const string PARAM_SIZE = "size";
        private const string PARAM_X = "x";
        private const string PARAM_Y = "y";
        private const string PARAM_WIDTH = "width";
        private const string PARAM_HEIGHT = "height";
        private const string PARAM_LINES = "lines";
        private const string PARAM_FORECOLOR_R = "fgcolorR";
        private const string PARAM_FORECOLOR_G = "fgcolorG";
        private const string PARAM_FORECOLOR_B = "fgcolorB";
        private const string PARAM_ALIGN = "align";
        private const string PARAM_MODE = "mode";
        private const string PARAM_GRAPHIC_PATH = "graphicPath";

        // Stores the loaded fonts (just the names, not the instance itself)
        private Dictionary<int, string> _loadedFonts;

        // Color pickers for final text colour and background colour
        private ColorDialog _foreColorPicker;
        /// <summary>
        /// Both pickers are created in initializeControls with full-open disabled, so only the
        /// basic colour grid is offered.
        /// </summary>
        private ColorDialog _backColorPicker;

        // Back and fore colours parameters
        private int _fontColorR;
        /// <summary>
        /// The font components are sent as fgcolorR/G/B; they start as black and are overwritten by
        /// the picker or by refreshParams.
        /// </summary>
        private int _fontColorG;
        private int _fontColorB;
        /// <summary>
        /// The back colour starts as white and is applied only to the preview box;
        /// getParameterValues has no entry for it.
        /// </summary>
        private int _backColorR;
        private int _backColorG;
        private int _backColorB;

        // Stores DPI of monitor
        private float _dpi;

        // Font characteristics (bold or italic) Boolean controls
        private bool _bold;
        /// <summary>
        /// Both flags stay false from the constructor and nothing in this class sets them, so
        /// applyFontChange takes its plain-style branch.
        /// </summary>
        private bool _italic;

        // Saves the input text into a intermediate variable, with some NewLine containing enters
        private string _finalText;

        // Width of input text on PropertyGrid, based on resolution
        private int _maxWidth;

        // stores the align mode parameter
        private int _textAlignMode;

        // Saves the resolution mode
        private Mode _mode;

        // Stores graphic path
        private string _graphicPath;

        #region Constructor & Initialization

        /// <summary>
        /// The order matters: controls must exist before they are styled, the parameter
        /// dictionaries before the mode handlers can run, and _dpi before any size change reaches
        /// applyFontChange.
        /// </summary>
        public GraphicsInserter(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane)
        {
            // Checked first because every later step reads owner.ClientModule.
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            else
            {
                _server = owner.ClientModule.MainForm.Server;
                _finalText = "";
                _bold = false;
                _italic = false;
                _textAlignMode = 0;

                // Creates all controls; every line after this touches them.
                InitializeComponent();
                // Highlights the left button to match the initial _textAlignMode of 0.
                _alignLeftToolStripButton.BackColor = Color.SkyBlue;

                LoadParametersIndex();
                initializeLanguageLabels();
                initializeMode();

                // Adding each control to _canvas takes it out of the form's own Controls
                // collection, where InitializeComponent placed it.
                _canvas.Controls.Add(this._newSettingsGroupBox);
                _canvas.Controls.Add(_resolutionElementHost);
                _canvas.Controls.Add(_insertGraphBtn);
                _canvas.Controls.Add(_selectedGraphicLabel);

                // Uses _mode as it stands at construction; refreshParams or a resolution button
                // replaces these limits later, and _maxWidth stays 0 until one of them runs.
                _widthTextBox.MaxValue = CommonFunctions.getWidthFromResolution(_mode);
                _heightNumericTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);

                // Fits the canvas inside the panel, leaving 17 pixels of height and 2 of width.
                _canvas.Height = this.Height - 17;
                _canvas.Width = this.Width - 2;
                this.AllowEndUserDocking = false;

                // Its change handlers are attached last, so selecting the first font and size here
                // does not call applyFontChange while _dpi is still 0.
                initializeControls();

                // On Linux, Mono doesn't return always 96 for DPI nor doesn't update Graphic objects, so test this

                using (Graphics g = this.CreateGraphics())
                {
                    // Only a square DPI is trusted; if the X and Y values differ, 96 is used, so
                    // pixelsToPoints divides by one value for both axes.
                    if (g.DpiX == g.DpiY)
                    {
                        _dpi = g.DpiX;
                    }
                    else
                    {
                        _dpi = 96.0F;
                    }
                }
            }
        }

        /// <summary>
        /// SD PAL is always enabled and the two HD buttons only with an HD licence. Each call
        /// attaches the Checked handlers again, so a second call would make each button run its
        /// handler twice.
        /// </summary>
        public void initializeMode()
        {
            if (_server.HDLicense)
            {
                // Enable SDPAL button
                _resolutionButtons.SDPAL.IsEnabled = true;
                // Enable HD720p button
                _resolutionButtons.HD720p.IsEnabled = true;
                // Enable HD1080i button
                _resolutionButtons.HD1080i.IsEnabled = true;
            }
            else
            {
                // Enable SDPAL button
                _resolutionButtons.SDPAL.IsEnabled = true;
                // Disable HD720p button
                _resolutionButtons.HD720p.IsEnabled = false;
                // Disable HD1080i button
                _resolutionButtons.HD1080i.IsEnabled = false;
            }
            // Adds Status Changed events
            _resolutionButtons.SDPAL.Checked += PALChecked;
            // Each handler compares against the stored mode before acting, so a button checked
            // from refreshParams does not send the mode back to the server.
            _resolutionButtons.HD720p.Checked += HD720pChecked;
            _resolutionButtons.HD1080i.Checked += HD1080iChecked;
        }

        /// <summary>
        /// Sets button images, builds the font index, selects default font and size, resets the
        /// colours and creates the colour dialogs, then subscribes the toolbar events.
        /// </summary>
        private void initializeControls()
        {
            // Align Buttons
            this._alignLeftToolStripButton.Image = CommonFunctions.OtherImages("alignLeft");
            this._alignCenterToolStripButton.Image = CommonFunctions.OtherImages("alignCenter");
            this._alignRightToolStripButton.Image = CommonFunctions.OtherImages("alignRight");
            //Colors buttons
            this._fontColorButton.Image = CommonFunctions.OtherImages("FontColorIcon");
            this._backColorButton.Image = CommonFunctions.OtherImages("ChromaButton");

            // Fonts loaded when CharGenerator is opened
            _loadedFonts = new Dictionary<int, string>();

            // Loads the fonts names into our index.
            // More loaded fonts, can be easily added, by adding them into the Fonts ComboBox list
            // Using the Font Collection way is a more elegant one, as a possible future solution

            for (int a = 0; a < _fontsComboBox.Items.Count; a++)
            {
                // Keys are combo box positions, so _loadedFonts[_fontsComboBox.SelectedIndex] in
                // applyFontChange depends on the item list keeping this order.
                _loadedFonts.Add(a, (string)_fontsComboBox.Items[a]);
            }

            // Font initial value is Arial and size 8. Then sets all the
            // letters of text to Arial as default, because of initial text present into text box
            if (_sizeComboBox.Items.Count > 0)
            {
                // Chosen before the events are subscribed, so no font change is applied yet.
                _sizeComboBox.SelectedIndex = 0;
            }
            if (_fontsComboBox.Items.Count > 0)
            {
                _fontsComboBox.SelectedIndex = 0;
            }
            // Here the size is used directly as points, e.g. 8 gives an 8-point font, whereas
            // applyFontChange treats the size as pixels (8 px at 96 DPI is 6 pt).
            int newSize = Convert.ToInt16(_sizeComboBox.SelectedItem);
            _textToShow.Font = new Font(_loadedFonts[_fontsComboBox.SelectedIndex], (float)newSize);

            _fontColorR = 0;
            _fontColorG = 0;
            _fontColorB = 0;

            _backColorR = 255;
            _backColorG = 255;
            _backColorB = 255;

            // Color pickers initialization
            _foreColorPicker = new ColorDialog();
            // Limits each dialog to the basic colour grid.
            _foreColorPicker.AllowFullOpen = false;
            _foreColorPicker.FullOpen = false;

            _backColorPicker = new ColorDialog();
            _backColorPicker.AllowFullOpen = false;
            _backColorPicker.FullOpen = false;

            // Adds the tool strip events
            _fontsComboBox.SelectedIndexChanged += new EventHandler(_fontsComboBox_SelectedIndexChanged);
            _sizeComboBox.SelectedIndexChanged += new EventHandler(_fontsComboBox_SelectedIndexChanged);
            _sizeComboBox.TextChanged += new EventHandler(_fontsComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Replaces the designer texts with localized resource strings; the height and position
        /// labels keep their designer text.
        /// </summary>
        private void initializeLanguageLabels()
        {
            _fontLabel.Text = LorbeDex.Properties.Labels.FontTwoDots;
            _sizeLabel.Text = LorbeDex.Properties.Labels.SizeTwoDots;
            _applyButton.Text = LorbeDex.Properties.Labels.Apply;
            _cancelButton.Text = LorbeDex.Properties.Labels.Cancel;
            _widthLabel.Text = LorbeDex.Properties.Labels.Width;
            _alignCenterToolStripButton.ToolTipText = LorbeDex.Properties.Labels.AlignCenter;
            _alignLeftToolStripButton.ToolTipText = LorbeDex.Properties.Labels.AlignLeft;
            _alignRightToolStripButton.ToolTipText = LorbeDex.Properties.Labels.AlignRight;
            _fontColorButton.ToolTipText = LorbeDex.Properties.Labels.FontColor;
            _backColorButton.ToolTipText = LorbeDex.Properties.Labels.BackColor;
        }

        /// <summary>
        /// Maps each parameter id to its position and to its current value. Add throws on a
        /// duplicate id, and a later call would replace both dictionaries.
        /// </summary>
        private void LoadParametersIndex()
        {
            _parameterIdIndex = new Dictionary<string, int>();
            _parameterIdValue = new Dictionary<string, string>();

            for (int i = 0; i < this.ParameterList.Length; i++)
            {
                _parameterIdIndex.Add(this.ParameterList[i].id, i);
                _parameterIdValue.Add(this.ParameterList[i].id, this.ParameterList[i].value);
            }
        }

        #endregion

        #region Parameters Configuration & Preview

        /// <summary>
        /// Sends every editable value in one call, keyed by the module id and the server session.
        /// </summary>
        private void applyParameters()
        {
            Parameter[] alteredParameters = getParameterValues();

            _server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId,
                alteredParameters);
        }

        /// <summary>
        /// The array has exactly twelve slots, filled in a fixed order; height and mode are not
        /// part of it.
        /// </summary>
        private Parameter[] getParameterValues()
        {
            Parameter[] parameters = new Parameter[12];
            
            // forecolorR
            Parameter fontColorR = new Parameter();
            fontColorR.id = PARAM_FORECOLOR_R;
            fontColorR.value = _fontColorR.ToString();
            parameters[0] = fontColorR;

            // forecolorG
            Parameter fontColorG = new Parameter();
            fontColorG.id = PARAM_FORECOLOR_G;
            fontColorG.value = _fontColorG.ToString();
            parameters[1] = fontColorG;

            // forecolorB
            Parameter fontColorB = new Parameter();
            fontColorB.id = PARAM_FORECOLOR_B;
            fontColorB.value = _fontColorB.ToString();
            parameters[2] = fontColorB;

            // size
            Parameter size = new Parameter();
            size.id = PARAM_SIZE;
            size.value = _sizeComboBox.Text;
            parameters[3] = size;

            // font
            Parameter font = new Parameter();
            font.id = PARAM_FONT;
            font.value = _fontsComboBox.Text;
            parameters[4] = font;

            // text
            Parameter text = new Parameter();
            text.id = PARAM_TEXT;
            // i counts display lines, index is the first character of line i, and accumulator
            // counts newlines already added so later inserts land at the right place in
            // _finalText.
            int i = 0, index, textLines = 0;
            int accumulator = 0;
            _finalText = _textToShow.Text;
            // GetFirstCharIndexFromLine returns -1 past the last line, which ends the loop.
            while (_textToShow.GetFirstCharIndexFromLine(i) != -1)
            {
                index = _textToShow.GetFirstCharIndexFromLine(i);
                if (index != 0 && (_textToShow.Text[index-1] != '\n'))
                {
                    _finalText = _finalText.Insert(index + accumulator, "\n");
                    accumulator++;
                }
                i++;
            }
            // The number of display lines, 2 in the example above, sent as the lines parameter.
            textLines = i;
            
            text.value = _finalText;
            parameters[5] = text;

            // width
            Parameter width = new Parameter();
            width.id = PARAM_WIDTH;
            width.value = _widthTextBox.Text;
            parameters[6] = width;

            // x
            Parameter x = new Parameter();
            x.id = PARAM_X;
            x.value = _posXTextBox.Text;
            parameters[7] = x;

            // y
            Parameter y = new Parameter();
            y.id = PARAM_Y;
            y.value = _posYTextBox.Text;
            parameters[8] = y;

            // lines
            Parameter lines = new Parameter();
            lines.id = PARAM_LINES;
            lines.value = textLines.ToString(); ;
            parameters[9] = lines;

            // align mode
            Parameter align = new Parameter();
            align.id = PARAM_ALIGN;
            align.value = _textAlignMode.ToString();
            parameters[10] = align;

            // graphic Path
            Parameter graphicPath = new Parameter();
            graphicPath.id = PARAM_GRAPHIC_PATH;
            // Taken from the dictionary rather than _graphicPath, so it holds whatever
            // InsertGraph_Click or refreshParams stored last; a missing id throws
            // KeyNotFoundException.
            graphicPath.value = _parameterIdValue[PARAM_GRAPHIC_PATH];
            parameters[11] = graphicPath;

            return parameters;
        }

        // Convert pixels to Point, used by Font.GetHight(), which works with Points
        private float pixelsToPoints(int pixels)
        {
            // At 96 DPI, 32 pixels give 32 * 72 / 96 = 24 points.
            return (pixels * 72) / _dpi;
        }

        // Convert points(Font.GetHeight()) to pixels, to check font dimension
        private double pointsToPixels(double points)
        {
            // The reverse conversion: 24 points at 96 DPI give 32 pixels.
            return (points * _dpi) / 72;
        }

        #endregion

        #region Controls

        /// <summary>
        /// Treats the size box as a pixel height, clamps it to 1..160 and rebuilds the preview
        /// font, converting pixels to points with the monitor DPI.
        /// </summary>
        private void applyFontChange()
        {
            // An empty box or "0" becomes "1" before conversion.
            if (_sizeComboBox.Text == "" || _sizeComboBox.Text == "0") { _sizeComboBox.Text = "1"; }
            int fSize = CommonFunctions.convertToInt16(_sizeComboBox.Text);

            //Primeiro apply: controlar tamanho maximo
            if (fSize == 0)
            {
                fSize = 1;
                _sizeComboBox.Text = "1";
            }
            else if (fSize > 160)
            {
                fSize = 160;
                _sizeComboBox.Text = "160";
            }

            if (_bold)
            {
                // Bold wins when both flags are set; each styled branch returns so the plain font
                // below does not overwrite it.
                _textToShow.Font = new Font(_loadedFonts[_fontsComboBox.SelectedIndex],
                    pixelsToPoints(fSize), FontStyle.Bold);
                return;

            }
            else if (_italic)
            {
                _textToShow.Font = new Font(_loadedFonts[_fontsComboBox.SelectedIndex],
                    pixelsToPoints(fSize), FontStyle.Italic);
                return;
            }
            _textToShow.Font = new Font(_loadedFonts[_fontsComboBox.SelectedIndex],
                pixelsToPoints(fSize));
                
        }

        private void _fontsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            applyFontChange();
        }

        /// <summary>
        /// On OK the chosen colour is stored as three components for getParameterValues and shown
        /// in the preview; on cancel nothing changes.
        /// </summary>
        private void _fontColorButton_Click(object sender, EventArgs e)
        {
            if (_foreColorPicker.ShowDialog() == DialogResult.OK)
            {
                _fontColorR = CommonFunctions.convertToInt16(_foreColorPicker.Color.R);
                _fontColorG = CommonFunctions.convertToInt16(_foreColorPicker.Color.G);
                _fontColorB = CommonFunctions.convertToInt16(_foreColorPicker.Color.B);
                _textToShow.ForeColor = Color.FromArgb(_fontColorR, _fontColorG, _fontColorB);

            } // otherwise don't do anything, as the user cancelled the dialog
        }

        /// <summary>
        /// Shared by the size box, width and both position boxes: backspace passes, and any other
        /// key whose character is not a digit is swallowed.
        /// </summary>
        private void _posXTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // some special chars can be typed, like Backspace
            char tempKey = e.KeyChar;
            if (tempKey.ToString() == "\b") { }
            else
            {
                // Only numbers can be typed into box
                if (!Regex.IsMatch(e.KeyChar.ToString(), @"\d+"))
                {
                    e.Handled = true;
                }
            }

        }

        private void _posXTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            
        }

        /// <summary>
        /// Closes without sending anything; applied changes are already on the server.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sends everything, then selects all text so the next typing replaces it.
        /// </summary>
        private void _applyButton_Click(object sender, EventArgs e)
        {
            applyParameters();
            _textToShow.Focus();
            _textToShow.SelectAll();
        }

        /// <summary>
        /// On OK the path is stored both in the field and in the dictionary that getParameterValues
        /// reads, and shown in the label; it reaches the server only on the next apply.
        /// </summary>
        private void InsertGraph_Click(object sender, EventArgs e)
        {
            using (FileChooser chooser = new FileChooser(_server, true, true, _mode))
            {
                if (chooser.ShowDialog() == DialogResult.OK)
                {
                    _graphicPath = chooser.FileName;
                    _parameterIdValue[PARAM_GRAPHIC_PATH] = _graphicPath;
                    _selectedGraphicLabel.Text = _graphicPath;
                }
            }
        }

        private void _backColorButton_Click(object sender, EventArgs e)
        {
            if (_backColorPicker.ShowDialog() == DialogResult.OK)
            {
                _backColorR = CommonFunctions.convertToInt16(_backColorPicker.Color.R);
                _backColorG = CommonFunctions.convertToInt16(_backColorPicker.Color.G);
                _backColorB = CommonFunctions.convertToInt16(_backColorPicker.Color.B);
                _textToShow.BackColor = Color.FromArgb(_backColorR, _backColorG, _backColorB);

            } // otherwise don't do anything, as the user cancelled the dialog
        }

        /// <summary>
        /// Returns focus to the main form once the panel closes.
        /// </summary>
        private void GraphicsInserter_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restores focus to main form or editor
            ModuleShape.ClientModule.MainForm.Focus();
        }

        private void _widthTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when a mode change lowers the width limit: a width above _maxWidth is cut down to
        /// it and the preview font is rebuilt.
        /// </summary>
        private void _widthTextBox_MaxValueChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CommonFunctions.convertToInt16(_widthTextBox.Text) > _maxWidth)
            {
                _widthTextBox.Text = _maxWidth.ToString();
                applyFontChange();
            }
        }

        /// <summary>
        /// The width in pixels becomes the preview's right margin, so the preview shows text at the
        /// target width.
        /// </summary>
        private void _widthTextBox_Validated(object sender, EventArgs e)
        {
            CommonFunctions.convertToInt16(_widthTextBox.Text);

            _textToShow.RightMargin = CommonFunctions.convertToInt16(_widthTextBox.Text);
            applyFontChange();
        }

        /// <summary>
        /// Keeps the panel at least 440 by 290.
        /// </summary>
        private void GraphicsInserter_SizeChanged(object sender, EventArgs e)
        {
            if (this.Height < 290)
            {
                this.Height = 290;
            }
            if (this.Width < 440)
            {
                this.Width = 440;
            }
        }

        /// <summary>
        /// Widens the panel to the text box width plus 40 when the box outgrows it, but only while
        /// the box is under 1200 wide.
        /// </summary>
        private void _textToShow_SizeChanged(object sender, EventArgs e)
        {
            if (this.Width < _textToShow.Width && _textToShow.Width < 1200)
            {
                this.Width = _textToShow.Width + 40;
            }
        }

        /// <summary>
        /// Highlights the chosen button, stores 0 for the align parameter, and selects all text so
        /// SelectionAlignment reaches every paragraph before the selection is cleared.
        /// </summary>
        private void _alignLeftToolStripButton_Click(object sender, EventArgs e)
        {
            _alignLeftToolStripButton.BackColor = Color.SkyBlue;
            _alignCenterToolStripButton.BackColor = Color.Gray;
            _alignRightToolStripButton.BackColor = Color.Gray;
            _textAlignMode = 0;

            _textToShow.SelectAll();
            _textToShow.SelectionAlignment = HorizontalAlignment.Left;
            _textToShow.DeselectAll();
        }

        /// <summary>
        /// Same steps as left alignment, with mode 1.
        /// </summary>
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

        /// <summary>
        /// Same steps again, with mode 2.
        /// </summary>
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
        /// Ctrl alone plus Enter is marked as an input key so it reaches KeyDown; Ctrl+Shift+Enter
        /// does not match.
        /// </summary>
        private void _textToShow_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Return)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Ctrl+Enter does the same as the Apply button and marks the key handled.
        /// </summary>
        private void _textToShow_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.Return))
            {
                applyParameters();
                _textToShow.Focus();
                _textToShow.SelectAll();

                e.Handled = true;
            }
        }

        #endregion

        #region Resolutions control

        /// <summary>
        /// Acts only when the stored mode string differs from SD PAL: it updates _mode and the
        /// stored value, resets the width, height and position limits, and sends just the mode
        /// parameter. When refreshParams checks this button, the stored value already matches, so
        /// nothing is sent back.
        /// </summary>
        private void PALChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string paramValue = CommonFunctions.Mode2String(Mode.SDPAL);
            // If resolution mode is different from the previous
            if (_parameterIdValue[PARAM_MODE] != paramValue)
            {
                _mode = Mode.SDPAL;
                _parameterIdValue[PARAM_MODE] = paramValue;
                _maxWidth = CommonFunctions.getWidthFromResolution(_mode);
                _widthTextBox.MaxValue = _maxWidth;
                _heightNumericTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);
                _posXTextBox.MaxValue = _maxWidth;
                _posYTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);

                _server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, paramValue));
            }
            // Focus moves to the canvas in both cases, including when the mode was unchanged.
            _canvas.Focus();
        }

        /// <summary>
        /// Same steps as PALChecked, for HD 720p.
        /// </summary>
        private void HD720pChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string paramValue = CommonFunctions.Mode2String(Mode.HD720p);
            // If resolution mode is different from the previous
            if (_parameterIdValue[PARAM_MODE] != paramValue)
            {
                _mode = Mode.HD720p;
                _parameterIdValue[PARAM_MODE] = paramValue;
                _maxWidth = CommonFunctions.getWidthFromResolution(_mode);
                _widthTextBox.MaxValue = _maxWidth;
                _heightNumericTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);
                _posXTextBox.MaxValue = _maxWidth;
                _posYTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);

                _server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, paramValue));
            }
            _canvas.Focus();
        }

        /// <summary>
        /// Same steps as PALChecked, for HD 1080i.
        /// </summary>
        private void HD1080iChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string paramValue = CommonFunctions.Mode2String(Mode.HD1080i);
            // Sets Base Layer resolution to 1920x1080i
            // If resolution mode is different from the previous
            if (_parameterIdValue[PARAM_MODE] != paramValue)
            {
                _mode = Mode.HD1080i;
                _parameterIdValue[PARAM_MODE] = paramValue;
                _maxWidth = CommonFunctions.getWidthFromResolution(_mode);
                _widthTextBox.MaxValue = _maxWidth;
                _heightNumericTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);
                _posXTextBox.MaxValue = _maxWidth;
                _posYTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);

                _server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, paramValue));
            }

            _canvas.Focus();
        }

        #endregion

        #region Parameter Modification

        /// <summary>
        /// Stores every incoming value, then refreshes only the controls whose ids arrived, so
        /// fields absent from the list keep their current contents.
        /// </summary>
        public override void refreshParams(LorbeDex.Services.Parameter[] parameterList)
        {
            // Add throws if one list carries the same id twice.
            Dictionary<string, string> _changedParameters = new Dictionary<string, string>();
            foreach (Parameter param in parameterList)
            {
                _parameterIdValue[param.id] = param.value;
                _changedParameters.Add(param.id, param.value);
            }
            if (_changedParameters.ContainsKey(PARAM_MODE))
            {
                string paramValue = _parameterIdValue[PARAM_MODE];
                _mode = CommonFunctions.String2Mode(paramValue);
                switch (_mode)
                {
                    case Mode.SDPAL:
                        // Checking a button raises its Checked handler, which finds the stored
                        // mode equal and only focuses the canvas.
                        _resolutionButtons.SDPAL.IsChecked = true;
                        break;
                    case Mode.HD720p:
                        _resolutionButtons.HD720p.IsChecked = true;
                        break;
                    case Mode.HD1080i:
                        _resolutionButtons.HD1080i.IsChecked = true;
                        break;
                }

                _maxWidth = CommonFunctions.getWidthFromResolution(_mode);
                _widthTextBox.MaxValue = _maxWidth;
                _heightNumericTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);
                _posXTextBox.MaxValue = CommonFunctions.getWidthFromResolution(_mode);
                _posYTextBox.MaxValue = CommonFunctions.getHeightFromResolution(_mode);
            }
            if (_changedParameters.ContainsKey(PARAM_WIDTH))
            {
                // Also sets the preview's right margin, as _widthTextBox_Validated does.
                _widthTextBox.Text = _parameterIdValue[PARAM_WIDTH];
                _textToShow.RightMargin = CommonFunctions.convertToInt16(_widthTextBox.Text);
            }
            if (_changedParameters.ContainsKey(PARAM_HEIGHT))
            {
                _heightNumericTextBox.Text = _parameterIdValue[PARAM_HEIGHT];
            }
            if (_changedParameters.ContainsKey(PARAM_X))
            {
                _posXTextBox.Text = _parameterIdValue[PARAM_X];
            }
            if (_changedParameters.ContainsKey(PARAM_Y))
            {
                _posYTextBox.Text = _parameterIdValue[PARAM_Y];
            }
            if (_changedParameters.ContainsKey(PARAM_SIZE))
            {
                // Setting the text raises TextChanged, so applyFontChange clamps and applies the
                // new size.
                _sizeComboBox.Text = _parameterIdValue[PARAM_SIZE];
            }
            if (_changedParameters.ContainsKey(PARAM_FONT))
            {
                _fontsComboBox.Text = _parameterIdValue[PARAM_FONT];
            }
            if (_changedParameters.ContainsKey(PARAM_ALIGN))
            {
                // Values other than 0, 1 or 2 leave all three buttons grey and the alignment
                // unchanged.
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
            // A change to any one component reads all three from the dictionary, so all three ids
            // must exist; Color.FromArgb throws for values outside 0..255.
            if (_changedParameters.ContainsKey(PARAM_FORECOLOR_R) ||
                _changedParameters.ContainsKey(PARAM_FORECOLOR_G) ||
                _changedParameters.ContainsKey(PARAM_FORECOLOR_B))
            {
                int r = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_R]);
                int g = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_G]);
                int b = CommonFunctions.convertToInt16(_parameterIdValue[PARAM_FORECOLOR_B]);
                _textToShow.ForeColor = Color.FromArgb(r, g, b);
                _fontColorR = r;
                _fontColorG = g;
                _fontColorB = b;
            }
            if (_changedParameters.ContainsKey(PARAM_GRAPHIC_PATH))
            {
                // Stored and shown only; the path is sent again on the next apply from the
                // dictionary.
                _graphicPath = _parameterIdValue[PARAM_GRAPHIC_PATH];
                _selectedGraphicLabel.Text = _graphicPath;
            }
        }
        #endregion
    }
}
