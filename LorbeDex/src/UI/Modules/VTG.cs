/*
 * Runs the settings panel of a video test generator module: a layout choice, four colours each
 * held as Y, Cb and Cr text values, and an SD/HD resolution selector, all kept in step with the
 * server. Data flows two ways: user actions update the shared _parameterIdValue map and are sent
 * with alterObjectParameters, while refreshParams writes server-reported values into the same map
 * and then into the controls. The _hd flag, set from the chosen or reported mode and the HD
 * licence, is used by every RGB/YUV conversion, so each mode change re-runs the four checkColor
 * previews. The constructor must create the designer controls before the combo box and resolution
 * buttons are filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Shapes;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;
using System.Net;
using LorbeDex.Properties;
using System.Drawing;

namespace LorbeDex.UI.Modules
{
    public partial class VTG : ShapePanel
    {
        //console parameters
        private const string PARAM_Y0 = "y0";
        private const string PARAM_U0 = "u0";
        private const string PARAM_V0 = "v0";
        private const string PARAM_Y1 = "y1";
        private const string PARAM_U1 = "u1";
        private const string PARAM_V1 = "v1";
        private const string PARAM_Y2 = "y2";
        private const string PARAM_U2 = "u2";
        private const string PARAM_V2 = "v2";
        private const string PARAM_Y3 = "y3";
        private const string PARAM_U3 = "u3";
        private const string PARAM_V3 = "v3";
        /// <summary>
        /// Layout carries the combo box item value (0 to 3) and mode carries the resolution string
        /// produced by CommonFunctions.Mode2String.
        /// </summary>
        private const string PARAM_LAYOUT = "layout";
        private const string PARAM_MODE = "mode";
        /// <summary>
        /// Connection used for every parameter update; it also supplies the session id and the HD
        /// licence flag read when enabling resolution buttons.
        /// </summary>
        Server _server;
        /// <summary>
        /// One colour dialog per colour slot, created in InitializeComboBoxContents, so each dialog
        /// keeps its own last chosen colour between openings.
        /// </summary>
        private ColorDialog _color0Picker = null;
        private ColorDialog _color1Picker = null;
        private ColorDialog _color2Picker = null;
        private ColorDialog _color3Picker = null;
        /// <summary>
        /// Selects the HD variant of the RGB/YUV conversions; it only becomes true when an HD mode
        /// is chosen or reported and the server has an HD licence, and it returns to false on SD
        /// PAL.
        /// </summary>
        private bool _hd = false;

        public VTG(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane)
        {
            // The server reference is taken before anything else because
            // InitializeComboBoxContents reads _server.HDLicense.
            _server = owner.ClientModule.MainForm.Server;
            loadParametersIndex();
            // InitializeComponent has to run before InitializeComboBoxContents, which fills
            // _comboBox and wires _resolutionButtons, both created here.
            InitializeComponent();
            InitializeComboBoxContents();
            if (!this.MaximizeBox)
            {
                this.RemoveMaximizeFromTools();
            }

            // The canvas is sized from the form, 17 pixels shorter and 2 narrower, so the moved
            // controls fit inside it.
            _canvas.Height = this.Height - 17;
            _canvas.Width = this.Width - 2;
            this.AllowEndUserDocking = false;
            // Adding the group box and the WPF host to the canvas moves them there, since a
            // WinForms control has only one parent at a time.
            _canvas.Controls.Add(_groupBox);
            _canvas.Controls.Add(_resolutionElementHost); 
        }

        /// <summary>
        /// Besides the combo box this localises captions, creates the four colour dialogs and sets
        /// which resolution buttons are enabled and handled.
        /// </summary>
        private void InitializeComboBoxContents()
        {
            this.Text = Labels.VTG;
            _color0Picker = new ColorDialog();
            _color1Picker = new ColorDialog();
            _color2Picker = new ColorDialog();
            _color3Picker = new ColorDialog();
            
            _groupBox.Text = Labels.Settings;
            _applyButton.Text = Labels.Apply;
            _cancelBtn.Text = Labels.Close;
            _layoutLbl.Text = Labels.Layout;
            // Items are added in the order of their values 0, 1, 2, 3, so a combo index equals the
            // layout value; refreshParams relies on this when it turns the layout string straight
            // into SelectedIndex.
            GenericComboObject _squares = new GenericComboObject(Labels.Squares, 0);
            _comboBox.Items.Add(_squares);
            GenericComboObject _tile = new GenericComboObject(Labels.Tile, 1);
            _comboBox.Items.Add(_tile);
            GenericComboObject _verticalStripes = new GenericComboObject(Labels.VerticalStripes, 2);
            _comboBox.Items.Add(_verticalStripes);
            GenericComboObject _fields = new GenericComboObject(Labels.Fields, 3);
            _comboBox.Items.Add(_fields);

            // SD PAL is enabled in both branches; only the two HD buttons depend on the licence,
            // so an unlicensed user cannot pick an HD mode here.
            if (_server.HDLicense)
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
            // Handlers are attached after the enabled state is set, so only later checks of a
            // button reach PALChecked, HD720pChecked or HD1080iChecked.
            this._resolutionButtons.SDPAL.Checked += new System.Windows.RoutedEventHandler(PALChecked);
            this._resolutionButtons.HD720p.Checked += new System.Windows.RoutedEventHandler(HD720pChecked);
            this._resolutionButtons.HD1080i.Checked += new System.Windows.RoutedEventHandler(HD1080iChecked);
        }

        /// <summary>
        /// Sends a mode change only when the stored mode differs, updating the local map first so a
        /// repeated check of the same button sends nothing.
        /// </summary>
        private void PALChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string res = CommonFunctions.Mode2String(Mode.SDPAL);
            if (this._parameterIdValue[PARAM_MODE] != res)
            {
                _hd = false;
                this._parameterIdValue[PARAM_MODE] = res;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_MODE, res));
                // Recomputes every preview because the conversion now runs with _hd false and the
                // same Y, Cb, Cr numbers can give different RGB.
                checkColor0();
                checkColor1();
                checkColor2();
                checkColor3();
            }
            // Focus is moved to the canvas after the WPF button is clicked.
            _canvas.Focus();
        }

        private void HD720pChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            string res = CommonFunctions.Mode2String(Mode.HD720p);
            if (this._parameterIdValue[PARAM_MODE] != res)
            {
                // Without an HD licence the mode is still stored and sent, but _hd keeps its
                // previous value.
                if (_server.HDLicense) _hd = true;
                this._parameterIdValue[PARAM_MODE] = res;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_MODE, res));
                checkColor0();
                checkColor1();
                checkColor2();
                checkColor3();
            }
            _canvas.Focus();
        }

        private void HD1080iChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same flow as HD720pChecked with the 1080i mode string.
            string res = CommonFunctions.Mode2String(Mode.HD1080i);
            if (this._parameterIdValue[PARAM_MODE] != res)
            {
                if (_server.HDLicense) _hd = true;
                this._parameterIdValue[PARAM_MODE] = res;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_MODE, res));
                checkColor0();
                checkColor1();
                checkColor2();
                checkColor3();
            }
            _canvas.Focus();
        }

        /// <summary>
        /// Sends the layout and all colour values to the server
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void _applyButton_Click(object sender, EventArgs e)
        {
            // Sends the whole configuration in one call: index 0 is the layout and indexes 1 to 12
            // are Y, Cb, Cr for colours 0 to 3, taken as the current text of each box.
            try
            {
                Parameter[] list = new Parameter[13]; ;
                // The layout value comes from the selected GenericComboObject, not from the
                // selected index, though both match for the four items added here.
                list[0] = this.paramsCreateMethod(PARAM_LAYOUT, ((GenericComboObject)_comboBox.SelectedItem).Value.ToString());
                list[1] = this.paramsCreateMethod(PARAM_Y0, textBox0Y.Text);
                list[2] = this.paramsCreateMethod(PARAM_U0, textBox0U.Text);
                list[3] = this.paramsCreateMethod(PARAM_V0, textBox0V.Text);
                list[4] = this.paramsCreateMethod(PARAM_Y1, textBox1Y.Text);
                list[5] = this.paramsCreateMethod(PARAM_U1, textBox1U.Text);
                list[6] = this.paramsCreateMethod(PARAM_V1, textBox1V.Text);
                list[7] = this.paramsCreateMethod(PARAM_Y2, textBox2Y.Text);
                list[8] = this.paramsCreateMethod(PARAM_U2, textBox2U.Text);
                list[9] = this.paramsCreateMethod(PARAM_V2, textBox2V.Text);
                list[10] = this.paramsCreateMethod(PARAM_Y3, textBox3Y.Text);
                list[11] = this.paramsCreateMethod(PARAM_U3, textBox3U.Text);
                list[12] = this.paramsCreateMethod(PARAM_V3, textBox3V.Text);
                // A WebException raised while sending is caught and the click ends with no further
                // action.
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, list);
            }
            catch (WebException)
            {
            }
        }

        /// <summary>
        /// Handle the closing event... locate the dock content and close it as well
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void _cancelBtn_Click(object sender, EventArgs e)
        {
            // Closing the form ends the panel; any unsent edits stay only in the text boxes.
            this.Close();
        }

        private void VTG_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns focus to the main window once this panel has closed.
            this.ModuleShape.ClientModule.MainForm.Focus();
        }

        /// <summary>
        /// when the button is clicked the dialog will be shown
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">default events</param>
        private void _color0Btn_Click(object sender, EventArgs e)
        {
            int y0 = 0;
            int u0 = 0;
            int v0 = 0;
            int green = 0;
            // Nothing changes unless the dialog returns OK.
            if ((_color0Picker.ShowDialog()) == DialogResult.OK)
            {
                // RGBToYUV returns Y and gives Cb and Cr through out parameters, with _hd choosing
                // the SD or HD conversion.
                y0 = CommonFunctions.RGBToYUV(_color0Picker.Color.R, _color0Picker.Color.G, _color0Picker.Color.B, _hd, out u0, out v0);
                int blue = 0;
                CommonFunctions.YUVToRGB(y0, u0, v0, _hd, out green, out blue);
                Parameter[] list = new Parameter[3];
                // Writing the three boxes raises textBox0_TextChanged for each, which clamps the
                // value and redraws the preview from the YUV numbers.
                textBox0Y.Text = y0.ToString();
                textBox0U.Text = u0.ToString();
                textBox0V.Text = v0.ToString();
                list[0] = this.paramsCreateMethod(PARAM_Y0, textBox0Y.Text);
                list[1] = this.paramsCreateMethod(PARAM_U0, textBox0U.Text);
                list[2] = this.paramsCreateMethod(PARAM_V0, textBox0V.Text);
                // The preview is then overwritten with the exact RGB picked in the dialog rather
                // than the colour converted back from YUV.
                _color0Panel.BackColor = Color.FromArgb(_color0Picker.Color.R, _color0Picker.Color.G, _color0Picker.Color.B);
            }
        }

        /// <summary>
        /// when the button is clicked the dialog will be shown
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">default events</param>
        private void _color1Btn_Click(object sender, EventArgs e)
        {
            int y1 = 0;
            int u1 = 0;
            int v1 = 0;
            if ((_color1Picker.ShowDialog()) == DialogResult.OK)
            {
                // Same flow as _color0Btn_Click, for colour 1.
                y1 = CommonFunctions.RGBToYUV(_color1Picker.Color.R, _color1Picker.Color.G, _color1Picker.Color.B, _hd, out u1, out v1);
                Parameter[] list = new Parameter[3];
                textBox1Y.Text = y1.ToString();
                textBox1U.Text = u1.ToString();
                textBox1V.Text = v1.ToString();
                list[0] = this.paramsCreateMethod(PARAM_Y1, textBox1Y.Text);
                list[1] = this.paramsCreateMethod(PARAM_U1, textBox1U.Text);
                list[2] = this.paramsCreateMethod(PARAM_V1, textBox1V.Text);
                _color1Panel.BackColor = Color.FromArgb(_color1Picker.Color.R, _color1Picker.Color.G, _color1Picker.Color.B);
            }
        }

        /// <summary>
        /// when the button is clicked the dialog will be shown
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">default events</param>
        private void _color2Btn_Click(object sender, EventArgs e)
        {
            int y2 = 0;
            int u2 = 0;
            int v2 = 0;
            if ((_color2Picker.ShowDialog()) == DialogResult.OK)
            {
                // Same flow as _color0Btn_Click, for colour 2.
                y2 = CommonFunctions.RGBToYUV(_color2Picker.Color.R, _color2Picker.Color.G, _color2Picker.Color.B, _hd, out u2, out v2);
                Parameter[] list = new Parameter[3];
                textBox2Y.Text = y2.ToString();
                textBox2U.Text = u2.ToString();
                textBox2V.Text = v2.ToString();
                list[0] = this.paramsCreateMethod(PARAM_Y2, textBox2Y.Text);
                list[1] = this.paramsCreateMethod(PARAM_U2, textBox2U.Text);
                list[2] = this.paramsCreateMethod(PARAM_V2, textBox2V.Text);
                _color2Panel.BackColor = Color.FromArgb(_color2Picker.Color.R, _color2Picker.Color.G, _color2Picker.Color.B);
            }
        }

        /// <summary>
        /// when the button is clicked the dialog will be shown
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">default events</param>
        private void _color3Btn_Click(object sender, EventArgs e)
        {
            int y3 = 0;
            int u3 = 0;
            int v3 = 0;
            if ((_color3Picker.ShowDialog()) == DialogResult.OK)
            {
                // Same flow as _color0Btn_Click, for colour 3.
                y3 = CommonFunctions.RGBToYUV(_color3Picker.Color.R, _color3Picker.Color.G, _color3Picker.Color.B, _hd, out u3, out v3);
                Parameter[] list = new Parameter[3];
                textBox3Y.Text = y3.ToString();
                textBox3U.Text = u3.ToString();
                textBox3V.Text = v3.ToString();
                list[0] = this.paramsCreateMethod(PARAM_Y3, textBox3Y.Text);
                list[1] = this.paramsCreateMethod(PARAM_U3, textBox3U.Text);
                list[2] = this.paramsCreateMethod(PARAM_V3, textBox3V.Text);
                _color3Panel.BackColor = Color.FromArgb(_color3Picker.Color.R, _color3Picker.Color.G, _color3Picker.Color.B);
            }
        }

        /// <summary>
        /// Shared by the Y, Cb and Cr boxes of colour 0; sender tells which box changed, and an
        /// empty box is not clamped but still redraws the preview.
        /// </summary>
        private void textBox0_TextChanged(object sender, EventArgs e)
        {
            if (!((NumericTextBox)sender).Text.Equals(string.Empty))
            {
                // Out-of-range text is replaced by the box limit; for example typing 300 with
                // MaxValue 255 sets the text to 255, which raises this handler again, now in
                // range, so the preview is refreshed twice.
                int number = Convert.ToInt32(((NumericTextBox)sender).Text);
                if (number > ((NumericTextBox)sender).MaxValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MaxValue).ToString();
                else if (number < ((NumericTextBox)sender).MinValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MinValue).ToString();
            }
            checkColor0();
        }

        /// <summary>
        /// Same clamping and preview as textBox0_TextChanged, for colour 1.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!((NumericTextBox)sender).Text.Equals(string.Empty))
            {
                int number = Convert.ToInt32(((NumericTextBox)sender).Text);
                if (number > ((NumericTextBox)sender).MaxValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MaxValue).ToString();
                else if (number < ((NumericTextBox)sender).MinValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MinValue).ToString();
            }
            checkColor1();
        }

        /// <summary>
        /// Same clamping and preview as textBox0_TextChanged, for colour 2.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (!((NumericTextBox)sender).Text.Equals(string.Empty))
            {
                int number = Convert.ToInt32(((NumericTextBox)sender).Text);
                if (number > ((NumericTextBox)sender).MaxValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MaxValue).ToString();
                else if (number < ((NumericTextBox)sender).MinValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MinValue).ToString();
            }
            checkColor2();
        }

        /// <summary>
        /// Same clamping and preview as textBox0_TextChanged, for colour 3.
        /// </summary>
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            if (!((NumericTextBox)sender).Text.Equals(string.Empty))
            {
                int number = Convert.ToInt32(((NumericTextBox)sender).Text);
                if (number > ((NumericTextBox)sender).MaxValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MaxValue).ToString();
                else if (number < ((NumericTextBox)sender).MinValue)
                    ((NumericTextBox)sender).Text = (((NumericTextBox)sender).MinValue).ToString();
            }
            checkColor3();
        }

        /// <summary>
        /// stores the console returned parameters
        /// </summary>
        /// <param name="parameterList">the new values of the parameters</param>
        public override void refreshParams(LorbeDex.Services.Parameter[] parameterList)
        {
            // Holds only the ids present in this reply, so later blocks update just the controls
            // the server reported; a repeated id in parameterList makes Add throw.
            Dictionary<string, string> guiResponse = new Dictionary<string, string>();

            foreach (LorbeDex.Services.Parameter parameter in parameterList)
            {
                // Every reported value is stored in the shared map first, so controls are later
                // filled from the map and not from the reply.
                this._parameterIdValue[parameter.id] = parameter.value;
                guiResponse.Add(parameter.id, parameter.value);
            }

            string temp; int indexRes;
            if (guiResponse.ContainsKey(PARAM_LAYOUT))
            {
                temp = this._parameterIdValue[PARAM_LAYOUT];
                indexRes = CommonFunctions.convertStringToInt16(temp);
                // The layout string is used directly as the index; for example "2" selects the
                // third item, the vertical stripes layout.
                _comboBox.SelectedIndex = indexRes;
            }
            Mode mode;
            if (guiResponse.ContainsKey(PARAM_MODE))
            {
                temp = this._parameterIdValue[PARAM_MODE];
                mode = CommonFunctions.String2Mode(temp);
                // Checking a resolution button here can raise its Checked handler, but that
                // handler finds the mode already stored and so sends nothing back to the server.
                switch (mode)
                {
                    case Mode.SDPAL:
                        _hd = false;
                        _resolutionButtons.SDPAL.IsChecked = true; 
                        break;
                    case Mode.HD720p:
                        // An HD mode reported without a licence still checks the HD button but
                        // leaves _hd unchanged.
                        if (_server.HDLicense) _hd = true;
                        _resolutionButtons.HD720p.IsChecked = true;
                        break;
                    case Mode.HD1080i:
                        if (_server.HDLicense) _hd = true;
                        _resolutionButtons.HD1080i.IsChecked = true;
                        break;
                    default: break;
                }
                // Previews are redrawn after the mode is applied so they use the new _hd value.
                checkColor0();
                checkColor1();
                checkColor2();
                checkColor3();
            }
            // If any of the three components arrives, all three boxes are refilled from the map,
            // so the map must already hold the other two ids.
            if (guiResponse.ContainsKey(PARAM_Y0) || guiResponse.ContainsKey(PARAM_U0) || guiResponse.ContainsKey(PARAM_V0))
            {
                // Setting the text runs the colour 0 TextChanged handler, which clamps it before
                // checkColor0 runs again below.
                textBox0Y.Text = this._parameterIdValue[PARAM_Y0];
                textBox0U.Text = this._parameterIdValue[PARAM_U0];
                textBox0V.Text = this._parameterIdValue[PARAM_V0];
                checkColor0();
            }
            if (guiResponse.ContainsKey(PARAM_Y1) || guiResponse.ContainsKey(PARAM_U1) || guiResponse.ContainsKey(PARAM_V1))
            {
                textBox1Y.Text = this._parameterIdValue[PARAM_Y1];
                textBox1U.Text = this._parameterIdValue[PARAM_U1];
                textBox1V.Text = this._parameterIdValue[PARAM_V1];
                checkColor1();
            }
            if (guiResponse.ContainsKey(PARAM_Y2) || guiResponse.ContainsKey(PARAM_U2) || guiResponse.ContainsKey(PARAM_V2))
            {
                textBox2Y.Text = this._parameterIdValue[PARAM_Y2];
                textBox2U.Text = this._parameterIdValue[PARAM_U2];
                textBox2V.Text = this._parameterIdValue[PARAM_V2];
                checkColor2();
            }
            if (guiResponse.ContainsKey(PARAM_Y3) || guiResponse.ContainsKey(PARAM_U3) || guiResponse.ContainsKey(PARAM_V3))
            {
                textBox3Y.Text = this._parameterIdValue[PARAM_Y3];
                textBox3U.Text = this._parameterIdValue[PARAM_U3];
                textBox3V.Text = this._parameterIdValue[PARAM_V3];
                checkColor3();
            }
        }

        /// <summary>
        /// Converts the three colour 0 boxes back to RGB and paints the preview panel; the other
        /// checkColor methods repeat this for their colours.
        /// </summary>
        internal void checkColor0()
        {
            string Y = textBox0Y.Text;
            string U = textBox0U.Text;
            string V = textBox0V.Text;
            int iY = CommonFunctions.convertToInt16(Y);
            int iU = CommonFunctions.convertToInt16(U);
            int iV = CommonFunctions.convertToInt16(V);
            int iG = 0, iB = 0;
            // YUVToRGB returns red and gives green and blue through out parameters, using the same
            // _hd choice as the pickers.
            int iR = CommonFunctions.YUVToRGB(iY, iU, iV, _hd, out iG, out iB);
            // Any channel outside 0 to 255 would make Color.FromArgb throw, so the preview falls
            // back to a grey of 118 in all three channels.
            if (iR < 0 || iG < 0 || iB < 0 || iR > 255 || iG > 255 || iB > 255) iR = iG = iB = 118;
            _color0Panel.BackColor = Color.FromArgb(iR, iG, iB);
        }

        /// <summary>
        /// Same conversion and grey fallback as checkColor0, for colour 1.
        /// </summary>
        internal void checkColor1()
        {
            string Y = textBox1Y.Text;
            string U = textBox1U.Text;
            string V = textBox1V.Text;
            int iY = CommonFunctions.convertToInt16(Y);
            int iU = CommonFunctions.convertToInt16(U);
            int iV = CommonFunctions.convertToInt16(V);
            int iG = 0, iB = 0;
            int iR = CommonFunctions.YUVToRGB(iY, iU, iV, _hd, out iG, out iB);
            if (iR < 0 || iG < 0 || iB < 0 || iR > 255 || iG > 255 || iB > 255) iR = iG = iB = 118;
            _color1Panel.BackColor = Color.FromArgb(iR, iG, iB);
        }

        /// <summary>
        /// Same conversion and grey fallback as checkColor0, for colour 2.
        /// </summary>
        internal void checkColor2()
        {
            string Y = textBox2Y.Text;
            string U = textBox2U.Text;
            string V = textBox2V.Text;
            int iY = CommonFunctions.convertToInt16(Y);
            int iU = CommonFunctions.convertToInt16(U);
            int iV = CommonFunctions.convertToInt16(V);
            int iG = 0, iB = 0;
            int iR = CommonFunctions.YUVToRGB(iY, iU, iV, _hd, out iG, out iB);
            if (iR < 0 || iG < 0 || iB < 0 || iR > 255 || iG > 255 || iB > 255) iR = iG = iB = 118;
            _color2Panel.BackColor = Color.FromArgb(iR, iG, iB);
        }

        /// <summary>
        /// Same conversion and grey fallback as checkColor0, for colour 3.
        /// </summary>
        internal void checkColor3()
        {
            string Y = textBox3Y.Text;
            string U = textBox3U.Text;
            string V = textBox3V.Text;
            int iY = CommonFunctions.convertToInt16(Y);
            int iU = CommonFunctions.convertToInt16(U);
            int iV = CommonFunctions.convertToInt16(V);
            int iG = 0, iB = 0;
            int iR = CommonFunctions.YUVToRGB(iY, iU, iV, _hd, out iG, out iB);
            if (iR < 0 || iG < 0 || iB < 0 || iR > 255 || iG > 255 || iB > 255) iR = iG = iB = 118;
            _color3Panel.BackColor = Color.FromArgb(iR, iG, iB);
        }
    }
}
