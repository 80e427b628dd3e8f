using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml.Serialization;
using System.IO;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Properties;
using LabMUStudio_Common.Utils;

namespace LorbeDex.UI.Modules
{
    public class Stream : ShapePanel
    {
        //Let's define the parameter id's

        private const String PARAM_URL = "url";
        private const String PARAM_ACTION = "action";
        private const String PARAM_STATUS = "status";
        private const String PARAM_SAMPLE_RATE = "sample_rate";
        private const String PARAM_AUDIO_BITRATE = "audio_bitrate";
        private const String PARAM_WIDTH = "width";
        private const String PARAM_HEIGHT = "height";
        private const String PARAM_VIDEO_BITRATE = "video_bitrate";
        private const String PARAM_PRESET = "preset";

        //Default values

        private const String DEFAULT_ACTION_START = "START";
        private const String DEFAULT_ACTION_STOP = "STOP";
        private const String DEFAULT_STATUS_ERROR = "ERROR";
        private const String DEFAULT_STATUS_ON = "ON";
        private const String DEFAULT_STATUS_OFF = "OFF";

        private const String DEFAULT_RTMP_URL = "rtmp://";

        private Server _server;

        //list with the parameters configuration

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

        public Stream(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane)
        {
            _server = owner.ClientModule.MainForm.Server;
            // The parameter index is loaded before the combo is filled, because
            // InitializePresetsComboBox looks parameters up through it.
            loadParametersIndex();
            InitializeComponent();
            InitializeLanguageLabels();
            InitializePresetsComboBox();
            if(!MaximizeBox)
                RemoveMaximizeFromTools();
            // The canvas is sized from the panel, leaving 17 pixels in height and 2 in width.
            _canvas.Height = this.Height - 17;
            _canvas.Width = this.Width - 2;
            AllowEndUserDocking = false;
            _canvas.Controls.Add(_groupBox);
        }

        private void InitializeLanguageLabels()
        {
            _startBtn.Text = Labels.Start;
            _stopBtn.Text = Labels.Stop;
            _groupBox.Text = Labels.StreamOptions;
            _serviceXmlLabel.Text = Labels.ServiceXMLFile;
            _statusLbl.Text = Labels.Status;

            ToolTip presetsToolTip = new ToolTip();
            presetsToolTip.SetToolTip(_presetBrowser, Labels.PresetsBrowser);

            ToolTip xmlToolTip = new ToolTip();
            xmlToolTip.SetToolTip(_loadXmlDialog, Labels.XMLBrowser);
        }

        private void InitializePresetsComboBox()
        {
            _presetsCombo.Items.Add(PresetStream.ps_16_9_low_quality);
            _presetsCombo.Items.Add(PresetStream.ps_4_3_low_quality);
            _presetsCombo.Items.Add(PresetStream.ps_16_9_med_quality);
            _presetsCombo.Items.Add(PresetStream.ps_4_3_med_quality);
            _presetsCombo.Items.Add(PresetStream.ps_16_9_high_quality);
            _presetsCombo.Items.Add(PresetStream.ps_4_3_high_quality);
            _presetsCombo.Items.Add(PresetStream.customized);
            // Index 0 selects the first low-quality preset as the initial choice.
            _presetsCombo.SelectedIndex = 0;

            // Limits and defaults come from the module parameter definitions and are rounded to
            // int; each id must already be in the index, or the lookup throws.
            _srMin = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_SAMPLE_RATE]].minimumValue);
            _srMax = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_SAMPLE_RATE]].maximumValue);
            _srDef = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_SAMPLE_RATE]].defaultValue);
            _abMin = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_AUDIO_BITRATE]].minimumValue);
            _abMax = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_AUDIO_BITRATE]].maximumValue);
            _abDef = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_AUDIO_BITRATE]].defaultValue);
            _wMin = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_WIDTH]].minimumValue);
            _wMax = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_WIDTH]].maximumValue);
            _wDef = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_WIDTH]].defaultValue);
            _hMin = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_HEIGHT]].minimumValue);
            _hMax = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_HEIGHT]].maximumValue);
            _hDef = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_HEIGHT]].defaultValue);
            _vbMin = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_VIDEO_BITRATE]].minimumValue);
            _vbMax = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_VIDEO_BITRATE]].maximumValue);
            _vbDef = CommonFunctions.convertDoubleToInt32(ParameterParam[_parameterIdIndex[PARAM_VIDEO_BITRATE]].defaultValue);
        }

        #region Events

        private void _loadXmlDialog_Click(object sender, EventArgs e)
        {
            try
            {
                _openFileDialog.Filter = Labels.XMLFilter;
                _openFileDialog.FileName = "";
                if (_openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    flashmedialiveencoder_profile root = null;

                    using (FileStream readStream = new FileStream(_openFileDialog.FileName,
                    FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(flashmedialiveencoder_profile));
                        root = serializer.Deserialize(readStream) as flashmedialiveencoder_profile;
                        // Only the first output and its first RTMP entry are read; the address is
                        // built as url + "/" + stream. A missing element throws and is reported by
                        // the catch below.
                        _urlTxtBox.Text = root.output[0].rtmp[0].url + "/" + root.output[0].rtmp[0].stream;
                    }
                }
            }
            catch
            {
                MessageBox.Show(Messages.ImportError,
                    Labels.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Every parameter is sent with type "string", and the value is also written to the local
        /// map at once, before any server reply arrives.
        /// </summary>
        internal Parameter createParameter(String id, String value)
        {
            Parameter param = new Parameter();
            param.id = id; 
            param.type = "string"; 
            param.value = value;
            _parameterIdValue[id] = value;
            return param;
        }

        internal Boolean checkRTMPUrl(String url)
        {
            if (url.Length > 7)
            {
                if(url.Substring(0,7).Equals(DEFAULT_RTMP_URL))
                    return true;
            }
            return false;
        }

        private void _startBtn_Click(object sender, EventArgs e)
        {
            if (checkRTMPUrl(_urlTxtBox.Text))
            {
                // All three slots are filled before the call, since the request is only built when
                // the action is not already START.
                Parameter[] parameterList = new Parameter[3];
                // A START is only sent while the last known action is not already START, so
                // repeated clicks do not send it twice.
                if (_parameterIdValue[PARAM_ACTION] != DEFAULT_ACTION_START)
                {
                    String previousAction = _parameterIdValue[PARAM_ACTION];
                    parameterList[0] = createParameter(PARAM_URL, _urlTxtBox.Text);
                    parameterList[1] = createParameter(PARAM_ACTION, DEFAULT_ACTION_START);
                    parameterList[2] = createParameter(PARAM_PRESET, ((PresetStream)_presetsCombo.SelectedItem).Value);
                    sendAction(parameterList, previousAction);
                }
            }
            else
            {
                MessageBox.Show(Properties.Messages.IncorrectRTMP,
                    Properties.Labels.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void _stopBtn_Click(object sender, EventArgs e)
        {
            Parameter[] parameterList = new Parameter[1];
            // A STOP is only sent while the last known action is not already STOP.
            if (_parameterIdValue[PARAM_ACTION] != DEFAULT_ACTION_STOP)
            {
                String previousAction = _parameterIdValue[PARAM_ACTION];
                parameterList[0] = createParameter(PARAM_ACTION, DEFAULT_ACTION_STOP);
                sendAction(parameterList, previousAction);
            }
        }

        /// <summary>
        /// Sends a START or STOP request. Both buttons stay disabled during the synchronous service
        /// call, so no second request can be sent before it returns; if the call throws, the local
        /// action goes back to previousAction.
        /// </summary>
        private void sendAction(Parameter[] parameterList, String previousAction)
        {
            _stopBtn.Enabled = false;
            _startBtn.Enabled = false;
            try
            {
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, parameterList);
            }
            catch
            {
                _parameterIdValue[PARAM_ACTION] = previousAction;
                throw;
            }
            finally
            {
                _stopBtn.Enabled = true;
                _startBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the five custom audio and video values in one call; the preset itself is not sent
        /// here.
        /// </summary>
        private void updateCustomizedValues(String sr, String ab, String w, String h, String vb)
        {
            Parameter[] parameterList = new Parameter[5];
            // Index 6 is the customized entry, the last one added to the combo.
            _presetsCombo.SelectedIndex = 6;

            parameterList[0] = createParameter(PARAM_SAMPLE_RATE, sr);
            parameterList[1] = createParameter(PARAM_AUDIO_BITRATE, ab);
            parameterList[2] = createParameter(PARAM_WIDTH, w);
            parameterList[3] = createParameter(PARAM_HEIGHT, h);
            parameterList[4] = createParameter(PARAM_VIDEO_BITRATE, vb);

            _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, parameterList);
        }

        private void _presetBrowser_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the last known values, which must parse as numbers, and
            // with the limits read at startup.
            PresetsBrowser pb = new PresetsBrowser((PresetStream)_presetsCombo.SelectedItem,
                CommonFunctions.convertDoubleToInt32(_parameterIdValue[PARAM_SAMPLE_RATE]),
                _srMin, _srMax,
                CommonFunctions.convertDoubleToInt32(_parameterIdValue[PARAM_AUDIO_BITRATE]),
                _abMin, _abMax, CommonFunctions.convertDoubleToInt32(_parameterIdValue[PARAM_WIDTH]),
                _wMin, _wMax, CommonFunctions.convertDoubleToInt32(_parameterIdValue[PARAM_HEIGHT]),
                _hMin, _hMax, CommonFunctions.convertDoubleToInt32(_parameterIdValue[PARAM_VIDEO_BITRATE]),
                _vbMin, _vbMax);
            if (pb.ShowDialog() == DialogResult.OK)
            {
                updateCustomizedValues(pb.SampleRate, pb.AudioBitrate, pb.WidthVal, pb.HeightVal, pb.VideoBitrate);
            }
        }
        #endregion

        public override void refreshParams(Parameter[] parameterList)
        {

            Dictionary<String, String> parameterLocalList = new Dictionary<string, string>();

            // Every incoming value is stored in the shared map, but only ids present in this
            // update are acted on below, so absent ids keep their current UI. A duplicate id in
            // one list throws on Add.
            foreach (Parameter param in parameterList)
            {
                _parameterIdValue[param.id] = param.value;
                parameterLocalList.Add(param.id, param.value);
            }

            if (parameterLocalList.ContainsKey(PARAM_URL))
            {
                _urlTxtBox.Text = _parameterIdValue[PARAM_URL];
            }

            // Preset codes map to combo positions in the order InitializePresetsComboBox adds
            // them; an unknown code leaves the selection unchanged.
            if (parameterLocalList.ContainsKey(PARAM_PRESET))
            {
                String aux = _parameterIdValue[PARAM_PRESET];
                switch(aux)
                {
                    case "LOW_16_9":
                        _presetsCombo.SelectedIndex = 0;
                        break;
                    case "LOW_4_3":
                        _presetsCombo.SelectedIndex = 1;
                        break;
                    case "MED_16_9":
                        _presetsCombo.SelectedIndex = 2;
                        break;
                    case "MED_4_3":
                        _presetsCombo.SelectedIndex = 3;
                        break;
                    case "HIGH_16_9":
                        _presetsCombo.SelectedIndex = 4;
                        break;
                    case "HIGH_4_3":
                        _presetsCombo.SelectedIndex = 5;
                        break;
                    case "CUSTOM":
                        _presetsCombo.SelectedIndex = 6;
                        break;
                }
            }

            // A reported action is applied to the buttons before the status, so when both arrive
            // in one update the status decides the final checked button.
            if (parameterLocalList.ContainsKey(PARAM_ACTION))
            {
                String aux = _parameterIdValue[PARAM_ACTION];
                if (aux.Equals(DEFAULT_ACTION_START))
                {
                    applyStart();
                }
                else if (aux.Equals(DEFAULT_ACTION_STOP))
                {
                    applyStop();
                }
            }


            // A status of ON shows the started state, and both OFF and ERROR show the stopped
            // state; any other status only updates the label text.
            if (parameterLocalList.ContainsKey(PARAM_STATUS))
            {
                String aux = _parameterIdValue[PARAM_STATUS];
                _statusValueLabel.Text = aux;
                if (aux.Equals(DEFAULT_STATUS_ON))
                {
                    applyStart();
                }
                else if (aux.Equals(DEFAULT_STATUS_OFF))
                {
                    applyStop();
                }
                else if (aux.Equals(DEFAULT_STATUS_ERROR))
                {
                    applyStop();
                }
            }
        }

        private void applyStart()
        {
            // The click handlers are detached while Checked is set, so showing a state reported by
            // the server does not fire a START or STOP request back to it; they are reattached at
            // the end.
            _startBtn.Click -= _startBtn_Click;
            _stopBtn.Click -= _stopBtn_Click;
            _startBtn.Checked = true;
            _stopBtn.Checked = false;
            _startBtn.Click += _startBtn_Click;
            _stopBtn.Click += _stopBtn_Click;
        }

        private void applyStop()
        {
            // Same as applyStart: handlers are detached so that reflecting the server state does
            // not send a new STOP or START.
            _startBtn.Click -= _startBtn_Click;
            _stopBtn.Click -= _stopBtn_Click;
            _stopBtn.Checked = true;
            _startBtn.Checked = false;
            _startBtn.Click += _startBtn_Click;
            _stopBtn.Click += _stopBtn_Click;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._presetBrowser = new System.Windows.Forms.Button();
            this._presetsCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._statusValueLabel = new System.Windows.Forms.Label();
            this._statusLbl = new System.Windows.Forms.Label();
            this._loadXmlDialog = new System.Windows.Forms.Button();
            this._urlTxtBox = new System.Windows.Forms.TextBox();
            this._serviceXmlLabel = new System.Windows.Forms.Label();
            this._stopBtn = new System.Windows.Forms.RadioButton();
            this._startBtn = new System.Windows.Forms.RadioButton();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBox.Controls.Add(this._presetBrowser);
            this._groupBox.Controls.Add(this._presetsCombo);
            this._groupBox.Controls.Add(this.label1);
            this._groupBox.Controls.Add(this._statusValueLabel);
            this._groupBox.Controls.Add(this._statusLbl);
            this._groupBox.Controls.Add(this._loadXmlDialog);
            this._groupBox.Controls.Add(this._urlTxtBox);
            this._groupBox.Controls.Add(this._serviceXmlLabel);
            this._groupBox.Controls.Add(this._stopBtn);
            this._groupBox.Controls.Add(this._startBtn);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, -2);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(334, 124);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Stream options";
            // 
            // _presetBrowser
            // 
            this._presetBrowser.ForeColor = System.Drawing.Color.Black;			
            this._presetBrowser.Location = new System.Drawing.Point(291, 42);
            this._presetBrowser.Name = "_presetBrowser";
            this._presetBrowser.Size = new System.Drawing.Size(24, 20);
            this._presetBrowser.TabIndex = 1;
            this._presetBrowser.Text = "...";
			this._presetBrowser.UseVisualStyleBackColor = true;
			this._presetBrowser.Click += new System.EventHandler(this._presetBrowser_Click);
            // 
            // presetsCombo
            // 
            this._presetsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._presetsCombo.FormattingEnabled = true;
            this._presetsCombo.Location = new System.Drawing.Point(98, 43);
            this._presetsCombo.Name = "_presetsCombo";
            this._presetsCombo.Size = new System.Drawing.Size(187, 21);
            this._presetsCombo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Presets";
            // 
            // _statusValueLabel
            // 
            this._statusValueLabel.AutoSize = true;
            this._statusValueLabel.Location = new System.Drawing.Point(104, 25);
            this._statusValueLabel.Name = "_statusValueLabel";
            this._statusValueLabel.Size = new System.Drawing.Size(0, 13);
            this._statusValueLabel.TabIndex = 6;
            // 
            // _statusLbl
            // 
            this._statusLbl.AutoSize = true;
            this._statusLbl.Location = new System.Drawing.Point(55, 25);
            this._statusLbl.Name = "_statusLbl";
            this._statusLbl.Size = new System.Drawing.Size(37, 13);
            this._statusLbl.TabIndex = 6;
            this._statusLbl.Text = "Status";
            // 
            // _loadXmlDialog
            // 
            this._loadXmlDialog.ForeColor = System.Drawing.Color.Black;
            this._loadXmlDialog.Location = new System.Drawing.Point(291, 67);
            this._loadXmlDialog.Name = "_loadXmlDialog";
            this._loadXmlDialog.Size = new System.Drawing.Size(24, 20);
            this._loadXmlDialog.TabIndex = 3;
            this._loadXmlDialog.Text = "...";
            this._loadXmlDialog.UseVisualStyleBackColor = true;
            this._loadXmlDialog.Click += new System.EventHandler(this._loadXmlDialog_Click);
            // 
            // _urlTxtBox
            // 
            this._urlTxtBox.Location = new System.Drawing.Point(98, 68);
            this._urlTxtBox.Name = "_urlTxtBox";
            this._urlTxtBox.Size = new System.Drawing.Size(187, 20);
            this._urlTxtBox.TabIndex = 2;
            // 
            // _serviceXmlLabel
            // 
            this._serviceXmlLabel.AutoSize = true;
            this._serviceXmlLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._serviceXmlLabel.Location = new System.Drawing.Point(24, 71);
            this._serviceXmlLabel.Name = "_serviceXmlLabel";
            this._serviceXmlLabel.Size = new System.Drawing.Size(68, 13);
            this._serviceXmlLabel.TabIndex = 8;
            this._serviceXmlLabel.Text = "Service URL";
            this._serviceXmlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _stopBtn
            // 
            this._stopBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this._stopBtn.ForeColor = System.Drawing.Color.Black;
            this._stopBtn.Location = new System.Drawing.Point(179, 94);
            this._stopBtn.Name = "_stopBtn";
            this._stopBtn.Size = new System.Drawing.Size(75, 23);
            this._stopBtn.TabIndex = 5;
            this._stopBtn.Text = "STOP";
            this._stopBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._stopBtn.UseVisualStyleBackColor = true;
            this._stopBtn.Click += new System.EventHandler(this._stopBtn_Click);
            // 
            // _startBtn
            // 
            this._startBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this._startBtn.ForeColor = System.Drawing.Color.Black;
            this._startBtn.Location = new System.Drawing.Point(98, 94);
            this._startBtn.Name = "_startBtn";
            this._startBtn.Size = new System.Drawing.Size(75, 23);
            this._startBtn.TabIndex = 4;
            this._startBtn.Text = "START";
            this._startBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._startBtn.UseVisualStyleBackColor = true;
            this._startBtn.Click += new System.EventHandler(this._startBtn_Click);
            // 
            // _openFileDialog
            // 
            this._openFileDialog.FileName = "openFileDialog1";
            // 
            // Stream
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 107);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(340, 145);
            this.MinimumSize = new System.Drawing.Size(340, 145);
            this.Name = "Stream";
            this.Text = "Stream";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox _groupBox;
        private Label _serviceXmlLabel;
        private RadioButton _stopBtn;
        private RadioButton _startBtn;
        private System.ComponentModel.IContainer components;
        private OpenFileDialog _openFileDialog;
        private Button _loadXmlDialog;
        private TextBox _urlTxtBox;
        private Label _statusValueLabel;
        private Label _statusLbl;
        private Button _presetBrowser;
        private ComboBox _presetsCombo;
        private Label label1;
        #endregion
    }
}
