/*
 * Shows and edits the card settings of one module in a docked panel. The constructor creates the
 * controls, builds the label/value dictionaries and combo item lists, then fills the controls for
 * one of six input or output card kinds, chosen by `blackMagicType`. Apply turns the selections
 * into parameters and sends them to the server with `alterObjectParameters`. `refreshParams` works
 * the other way: it writes incoming server values back into the labels and combos. Both directions
 * depend on the dictionaries and item arrays built by `InitializeTranslator`, and on the
 * constructor calling its steps in order.
 */
namespace LorbeDex.UI.Modules
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LorbeDex.Services;
    using WeifenLuo.WinFormsUI.Docking;
    using LorbeDex.UI.Docks;
    using LorbeDex.Shapes;
    using LabMUStudio_Common.Utils;

    public class Intensity : ShapePanel
    {
        private System.ComponentModel.IContainer components;
        private GroupBox _groupBox;
        private ComboBox _inOutComboBox;
        private Label _inputTypeLabel;
        private Label _statusLabel;
        private Label _status;
        private Button _closeButton;
        private Button _applyButton;
        private ComboBox _inputResolComboBox;
        private Label _inputFormatLabel;
        private Label _conversionLabel;
        private ComboBox _inputConversionComboBox;
        private Label _resolutionValueLbl;
        private Label _resolutionLbl;
        private Server _server;
        /// <summary>
        /// Card kind, compared against the `IntensityLowLevelTypes` values cast to int. It picks
        /// which controls are shown, which parameters Apply sends and which ones `refreshParams`
        /// reads.
        /// </summary>
        private int _blackMagicType;
        /// <summary>
        /// Maps a shown combo label to the parameter value sent to the server.
        /// `_intensityParameterTranslator2` is its inverse, used to reselect a label from a server
        /// value.
        /// </summary>
        private Dictionary<string, string> _intensityParameterTranslator;
        private Dictionary<string, string> _intensityParameterTranslator2;
        private const string PARAM_MODE = "mode";
        private const string PARAM_STATUS = "status";
        private const string PARAM_INPUT_TYPE = "input_type";
        private const string PARAM_OUTPUT_TYPE = "output_type";
        private const string PARAM_INPUT_FORMAT = "input_format";

        /// <summary>
        /// Items for the mode combo (PAL, 720p50, 1080i50). The next three arrays are the
        /// conversion lists for each mode; `loadInputFormatCombo` swaps between them.
        /// </summary>
        private GenericComboObject[] _itemsInputModes;
        private GenericComboObject[] _itemsPal;
        private GenericComboObject[] _itemsHD720;
        private GenericComboObject[] _itemsHD1080;
        


        /// <summary>
        /// Cleans up resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is only disposed when it was created and the call comes from
            // `Dispose()`, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._conversionLabel = new System.Windows.Forms.Label();
            this._inputConversionComboBox = new System.Windows.Forms.ComboBox();
            this._inputResolComboBox = new System.Windows.Forms.ComboBox();
            this._inputFormatLabel = new System.Windows.Forms.Label();
            this._closeButton = new System.Windows.Forms.Button();
            this._applyButton = new System.Windows.Forms.Button();
            this._inOutComboBox = new System.Windows.Forms.ComboBox();
            this._inputTypeLabel = new System.Windows.Forms.Label();
            this._statusLabel = new System.Windows.Forms.Label();
            this._status = new System.Windows.Forms.Label();
            this._resolutionValueLbl = new System.Windows.Forms.Label();
            this._resolutionLbl = new System.Windows.Forms.Label();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._resolutionValueLbl);
            this._groupBox.Controls.Add(this._resolutionLbl);
            this._groupBox.Controls.Add(this._conversionLabel);
            this._groupBox.Controls.Add(this._inputConversionComboBox);
            this._groupBox.Controls.Add(this._inputResolComboBox);
            this._groupBox.Controls.Add(this._inputFormatLabel);
            this._groupBox.Controls.Add(this._closeButton);
            this._groupBox.Controls.Add(this._applyButton);
            this._groupBox.Controls.Add(this._inOutComboBox);
            this._groupBox.Controls.Add(this._inputTypeLabel);
            this._groupBox.Controls.Add(this._statusLabel);
            this._groupBox.Controls.Add(this._status);
            this._groupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._groupBox.Location = new System.Drawing.Point(3, -1);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(305, 219);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Card Settings";
            // 
            // _conversionLabel
            // 
            this._conversionLabel.AutoSize = true;
            this._conversionLabel.Location = new System.Drawing.Point(4, 132);
            this._conversionLabel.Name = "_conversionLabel";
            this._conversionLabel.Size = new System.Drawing.Size(60, 13);
            this._conversionLabel.TabIndex = 11;
            this._conversionLabel.Text = "Conversion";
            // 
            // _inputConversionComboBox
            // 
            this._inputConversionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inputConversionComboBox.FormattingEnabled = true;
            this._inputConversionComboBox.Location = new System.Drawing.Point(79, 94);
            this._inputConversionComboBox.Name = "_inputConversionComboBox";
            this._inputConversionComboBox.Size = new System.Drawing.Size(220, 21);
            this._inputConversionComboBox.TabIndex = 10;
            this._inputConversionComboBox.SelectedValueChanged += new System.EventHandler(this._inputConversionComboBox_SelectedValueChanged);
            // 
            // _inputResolComboBox
            // 
            this._inputResolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inputResolComboBox.FormattingEnabled = true;
            this._inputResolComboBox.Location = new System.Drawing.Point(79, 129);
            this._inputResolComboBox.Name = "_inputResolComboBox";
            this._inputResolComboBox.Size = new System.Drawing.Size(220, 21);
            this._inputResolComboBox.TabIndex = 9;
            // 
            // _inputFormatLabel
            // 
            this._inputFormatLabel.AutoSize = true;
            this._inputFormatLabel.Location = new System.Drawing.Point(4, 97);
            this._inputFormatLabel.Name = "_inputFormatLabel";
            this._inputFormatLabel.Size = new System.Drawing.Size(67, 13);
            this._inputFormatLabel.TabIndex = 8;
            this._inputFormatLabel.Text = "Input Mode.:";
            // 
            // _closeButton
            // 
            this._closeButton.ForeColor = System.Drawing.Color.Black;
            this._closeButton.Location = new System.Drawing.Point(221, 177);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.TabIndex = 7;
            this._closeButton.Text = "Close";
            this._closeButton.UseVisualStyleBackColor = true;
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // _applyButton
            // 
            this._applyButton.ForeColor = System.Drawing.Color.Black;
            this._applyButton.Location = new System.Drawing.Point(123, 177);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 6;
            this._applyButton.Text = "Apply";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _inOutComboBox
            // 
            this._inOutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inOutComboBox.FormattingEnabled = true;
            this._inOutComboBox.Location = new System.Drawing.Point(79, 60);
            this._inOutComboBox.Name = "_inOutComboBox";
            this._inOutComboBox.Size = new System.Drawing.Size(220, 21);
            this._inOutComboBox.TabIndex = 3;
            // 
            // _inputTypeLabel
            // 
            this._inputTypeLabel.AutoSize = true;
            this._inputTypeLabel.Location = new System.Drawing.Point(4, 63);
            this._inputTypeLabel.Name = "_inputTypeLabel";
            this._inputTypeLabel.Size = new System.Drawing.Size(54, 13);
            this._inputTypeLabel.TabIndex = 2;
            this._inputTypeLabel.Text = "Input type";
            // 
            // _statusLabel
            // 
            this._statusLabel.AutoSize = true;
            this._statusLabel.Location = new System.Drawing.Point(100, 17);
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Size = new System.Drawing.Size(67, 13);
            this._statusLabel.TabIndex = 1;
            this._statusLabel.Text = "_statusLabel";
            // 
            // _status
            // 
            this._status.AutoSize = true;
            this._status.Location = new System.Drawing.Point(23, 17);
            this._status.Name = "_status";
            this._status.Size = new System.Drawing.Size(37, 13);
            this._status.TabIndex = 0;
            this._status.Text = "Status";
            // 
            // _resolutionValueLbl
            // 
            this._resolutionValueLbl.AutoSize = true;
            this._resolutionValueLbl.Location = new System.Drawing.Point(100, 35);
            this._resolutionValueLbl.Name = "_resolutionValueLbl";
            this._resolutionValueLbl.Size = new System.Drawing.Size(0, 13);
            this._resolutionValueLbl.TabIndex = 13;
            // 
            // _resolutionLbl
            // 
            this._resolutionLbl.AutoSize = true;
            this._resolutionLbl.Location = new System.Drawing.Point(23, 35);
            this._resolutionLbl.Name = "_resolutionLbl";
            this._resolutionLbl.Size = new System.Drawing.Size(57, 13);
            this._resolutionLbl.TabIndex = 12;
            this._resolutionLbl.Text = "Resolution";
            // 
            // Intensity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 207);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(315, 245);
            this.MinimumSize = new System.Drawing.Size(315, 245);
            this.Name = "Intensity";
            this.Text = "BlackMagic";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Intensity_FormClosed);
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Intensity"/> class.
        /// </summary>
        public Intensity(ModuleShape owner, DockPanel _panel, DockPane _pane, int blackMagicType)
            : base(owner, _panel, _pane)
        {
            // `_server` must be set before `InitializeTranslator`, because that method reads
            // `HDLicense` from it.
            this._server = owner.ClientModule.MainForm.Server;
            _blackMagicType = blackMagicType;
            _intensityParameterTranslator = new Dictionary<string, string>();
            _intensityParameterTranslator2 = new Dictionary<string, string>();
            loadParametersIndex();
            // The controls must exist before `InitializeComboBoxContents` fills them. The item
            // arrays from `InitializeTranslator` must exist before they are bound as `DataSource`.
            InitializeComponent();
            InitializeTranslator();
            InitializeComboBoxContents();
            if (!this.MaximizeBox)
            {
                this.RemoveMaximizeFromTools();
            }
            // The size is fixed at 315x245 by MinimumSize and MaximumSize, so the canvas becomes
            // 313 wide and 228 high.
            _canvas.Height = Height - 17;
            _canvas.Width = Width - 2;
            this.AllowEndUserDocking = false;
            // A WinForms control has only one parent, so adding `_groupBox` to the canvas takes it
            // out of the form's own Controls, where `InitializeComponent` put it.
            _canvas.Controls.Add(this._groupBox);
        }

        /// <summary>
        /// Inicializa el diccionario de pares clave-valor para las strings
        /// </summary>
        private void InitializeTranslator()
        {

            // Diccionario para traducir las Labels a los valores de parámetro
            _intensityParameterTranslator.Add(Properties.Labels.HDMIVHDMIA, "HDMI");
            // `Dictionary.Add` throws `ArgumentException` on a duplicate key. The localized label
            // texts must therefore all differ from each other and from the literal "SDI" entries.
            _intensityParameterTranslator.Add(Properties.Labels.HDMIVAnalogA, "HDMI_Analog");
            _intensityParameterTranslator.Add(Properties.Labels.ComponentVAnalogA, "Component");
            _intensityParameterTranslator.Add(Properties.Labels.CompositeVAnalogA, "Composite");
            _intensityParameterTranslator.Add(Properties.Labels.SVideoVAnalogA, "S-Video");
            _intensityParameterTranslator.Add(Properties.Labels.HDMICompositeSVideo, "HDMI_Composite_S-Video");
            _intensityParameterTranslator.Add(Properties.Labels.HDMIComponentVAnalogA, "HDMI_Component");
            _intensityParameterTranslator.Add("SDI", "SDI");
            _intensityParameterTranslator.Add("SDI & HDMI", "SDI_HDMI");

            //Diccionario para traducir a las Labels
            _intensityParameterTranslator2.Add("HDMI", Properties.Labels.HDMIVHDMIA);
            // Each entry reverses one entry above. A value with no entry here makes the lookups in
            // `refreshParams` throw `KeyNotFoundException`.
            _intensityParameterTranslator2.Add("HDMI_Analog", Properties.Labels.HDMIVAnalogA);
            _intensityParameterTranslator2.Add("Component", Properties.Labels.ComponentVAnalogA);
            _intensityParameterTranslator2.Add("Composite", Properties.Labels.CompositeVAnalogA);
            _intensityParameterTranslator2.Add("S-Video", Properties.Labels.SVideoVAnalogA);
            _intensityParameterTranslator2.Add("HDMI_Component", Properties.Labels.HDMIComponentVAnalogA);
            _intensityParameterTranslator2.Add("HDMI_Composite_S-Video", Properties.Labels.HDMICompositeSVideo);
            _intensityParameterTranslator2.Add("SDI", "SDI");
            _intensityParameterTranslator2.Add("SDI_HDMI", "SDI & HDMI");

            // Lista items de resolución de entrada
            GenericComboObject pal = new GenericComboObject(Properties.Labels.ModePAL, Mode.PAL);
            GenericComboObject hd720 = new GenericComboObject(Properties.Labels.Mode720p50, Mode.HD720p50);
            GenericComboObject hd1080 = new GenericComboObject(Properties.Labels.Mode1080i50, Mode.HD1080i50);
            _itemsInputModes = new GenericComboObject[] { pal, hd720, hd1080 };

            // Each item pairs a shown label with an enum value. Several items share the
            // `NoConversion`, `Letterbox` or `Anamorphic` label, so only their `Value` tells them
            // apart.
            GenericComboObject palNoConvert = new GenericComboObject(Properties.Labels.NoConversion, InputFormat.PAL);
            GenericComboObject hd720NoConvert = new GenericComboObject(Properties.Labels.NoConversion, InputFormat.HD720NoConvert);
            GenericComboObject hd1080NoConvert = new GenericComboObject(Properties.Labels.NoConversion, InputFormat.HD1080NoConvert);
            GenericComboObject palZoomEdgeCrop1080 = new GenericComboObject(Properties.Labels.ZoomEdgeCrop1080, InputFormat.PALtoHD1080500Cross);
            GenericComboObject palAnamorphic1080 = new GenericComboObject(Properties.Labels.Anamorphic1080, InputFormat.PALtoHD1080500);
            GenericComboObject hd720Letterbox = new GenericComboObject(Properties.Labels.Letterbox, InputFormat.HD720toPALLetterbox);
            GenericComboObject hd720Anamorphic = new GenericComboObject(Properties.Labels.Anamorphic, InputFormat.HD720toPALAnamorphic);
            GenericComboObject hd1080Letterbox = new GenericComboObject(Properties.Labels.Letterbox, InputFormat.HD1080i50toPALLetterbox);
            GenericComboObject hd1080Anamorphic = new GenericComboObject(Properties.Labels.Anamorphic, InputFormat.HD1080i50toPALAnamorphic);
            // The license changes both which items exist and where they sit. For example, 720p
            // letterbox is at index 1 with the license and at index 0 without it.
            // `String2InputFormat` is passed `HDLicense` so that the indices it returns match
            // these arrays.
            if (_server.HDLicense)
            {
                _itemsPal = new GenericComboObject[] { palNoConvert, palZoomEdgeCrop1080, palAnamorphic1080 };
                _itemsHD720 = new GenericComboObject[] { hd720NoConvert, hd720Letterbox, hd720Anamorphic };
                _itemsHD1080 = new GenericComboObject[] { hd1080NoConvert, hd1080Letterbox, hd1080Anamorphic };
            }
            else
            {
                // Without the license, PAL offers only "no conversion", and the HD modes offer
                // only their letterbox and anamorphic options.
                _itemsPal = new GenericComboObject[] { palNoConvert };
                _itemsHD720 = new GenericComboObject[] { hd720Letterbox, hd720Anamorphic };
                _itemsHD1080 = new GenericComboObject[] { hd1080Letterbox, hd1080Anamorphic };
            }            
        }

        /// <summary>
        /// Inicializas los valores por defecto de los combobox
        /// </summary>
        private void InitializeComboBoxContents()
        {
            _groupBox.Text = Properties.Labels.CardSettings;
            _status.Text = Properties.Labels.Status;
            _applyButton.Text = Properties.Labels.Apply;
            _closeButton.Text = Properties.Labels.Cancel;
            // Input kinds clear the "Resolution" caption. Output kinds keep it, and
            // `refreshParams` fills its value from the mode parameter.
            if (_blackMagicType == (int)IntensityLowLevelTypes.Input_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Input_SDI_HDMI || _blackMagicType == (int)IntensityLowLevelTypes.Input_HDMIA_SDI)
            {
                _resolutionLbl.Text = string.Empty;
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Ouput_SDI_HDMI || _blackMagicType == (int)IntensityLowLevelTypes.Output_HDMIA_SDI)
            {
                _resolutionLbl.Text = Properties.Labels.Resolution;
            }
            if (_blackMagicType == (int)IntensityLowLevelTypes.Input_HDMI_SDI)
            {
                _inOutComboBox.Items.Add(Properties.Labels.HDMIVHDMIA);
                _inOutComboBox.Items.Add(Properties.Labels.HDMIVAnalogA);
                _inOutComboBox.Items.Add(Properties.Labels.ComponentVAnalogA);
                _inOutComboBox.Items.Add(Properties.Labels.CompositeVAnalogA);
                _inOutComboBox.Items.Add(Properties.Labels.SVideoVAnalogA);
                // `_inputConversionComboBox` sits beside the "Input Mode" label and holds the
                // modes. `_inputResolComboBox` sits beside the "Conversion" label and holds the
                // conversions for the chosen mode. They start on PAL.
                _inputConversionComboBox.DataSource = _itemsInputModes;
                _inputResolComboBox.DataSource = _itemsPal;
                _inputTypeLabel.Text = Properties.Labels.InputType;
                _inputFormatLabel.Text = Properties.Labels.InputFormat;
                _conversionLabel.Text = Properties.Labels.Conversion;
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMI_SDI)
            {
                _inOutComboBox.Items.Add(Properties.Labels.HDMIComponentVAnalogA);
                _inOutComboBox.Items.Add(Properties.Labels.HDMICompositeSVideo);
                // Output kinds only choose the output type, so the mode and conversion rows are
                // hidden.
                _inputResolComboBox.Hide();
                _inputFormatLabel.Hide();
                _inputTypeLabel.Text = Properties.Labels.OutputType;
                _inputConversionComboBox.Hide();
                _conversionLabel.Hide();
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Input_SDI_HDMI)
            {
                // The shown item "SDI" is also the parameter value, which lets `refreshParams`
                // select it directly without the reverse dictionary.
                _inOutComboBox.Items.Add("SDI");
                _inputConversionComboBox.DataSource = _itemsInputModes;
                _inputResolComboBox.DataSource = _itemsPal;
                _inputTypeLabel.Text = Properties.Labels.InputType;
                _inputFormatLabel.Text = Properties.Labels.InputFormat;
                _conversionLabel.Text = Properties.Labels.Conversion;
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Ouput_SDI_HDMI)
            {
                _inOutComboBox.Items.Add("SDI");
                _inputResolComboBox.Hide();
                _inputFormatLabel.Hide();
                _inputConversionComboBox.Hide();
                _conversionLabel.Hide();
                _inputTypeLabel.Text = Properties.Labels.OutputType;
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Input_HDMIA_SDI)
            {
                _inOutComboBox.Items.Add("SDI");
                _inOutComboBox.Items.Add(Properties.Labels.HDMIVHDMIA);
                _inputConversionComboBox.DataSource = _itemsInputModes;
                _inputResolComboBox.DataSource = _itemsPal;
                _inputTypeLabel.Text = Properties.Labels.InputType;
                _inputFormatLabel.Text = Properties.Labels.InputFormat;
                _conversionLabel.Text = Properties.Labels.Conversion;
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMIA_SDI)
            {
                _inOutComboBox.Items.Add("SDI & HDMI");
                _inputResolComboBox.Hide();
                _inputFormatLabel.Hide();
                _inputConversionComboBox.Hide();
                _conversionLabel.Hide();
                _inputTypeLabel.Text = Properties.Labels.OutputType;
            }
            // Every branch above adds at least one item. If `_blackMagicType` matches none of the
            // six kinds, the list is empty and this line throws `ArgumentOutOfRangeException`.
            _inOutComboBox.SelectedIndex = 0;
        }

        private void _applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The shown label is turned back into its parameter value. For example, "SDI &
                // HDMI" becomes "SDI_HDMI".
                String inOutType = _intensityParameterTranslator[_inOutComboBox.SelectedItem.ToString()];
                Parameter[] parameters = null;
                Parameter par1 = new Parameter();
                if (_blackMagicType == (int)IntensityLowLevelTypes.Input_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Input_SDI_HDMI || _blackMagicType == (int)IntensityLowLevelTypes.Input_HDMIA_SDI)
                {
                    // Input kinds send two parameters: `input_type` at index 0 and `input_format`
                    // at index 1. The format comes from the `InputFormat` value of the selected
                    // conversion item, made into a string by `CommonFunctions`.
                    Parameter par2 = new Parameter();
                    par2.id = PARAM_INPUT_FORMAT;
                    GenericComboObject gCO = (GenericComboObject)_inputResolComboBox.SelectedItem;
                    InputFormat inFormat = (InputFormat)gCO.Value;
                    par2.value = CommonFunctions.InputFormat2String(inFormat);
                    parameters = new Parameter[2];
                    parameters[1] = par2;
                    par1.id = PARAM_INPUT_TYPE;
                }
                else if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Ouput_SDI_HDMI || _blackMagicType == (int)IntensityLowLevelTypes.Output_HDMIA_SDI)
                {
                    // Output kinds send only `output_type`, at index 0.
                    parameters = new Parameter[1];
                    par1.id = PARAM_OUTPUT_TYPE;
                }
                par1.value = inOutType;
                parameters[0] = par1;
                // Only a `WebException` from this call is caught; the panel then stays as it is
                // and shows no message. Other exceptions, such as a missing dictionary key, still
                // propagate.
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, parameters);
            }
            catch (System.Net.WebException) { }              
        }

        private void _closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Intensity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When the panel closes, focus goes back to the main form.
            ModuleShape.ClientModule.MainForm.Focus();
        }

        private void _inputConversionComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // The selected item's `Value` is the `Mode` it was built with in
            // `InitializeTranslator`.
            GenericComboObject gCO = (GenericComboObject)_inputConversionComboBox.SelectedItem;
            Mode inputResolution = (Mode)gCO.Value;
            loadInputFormatCombo(inputResolution);
        }

        /// <summary>
        /// Replacing `DataSource` swaps the whole conversion list. Any value other than the three
        /// modes leaves the current list in place.
        /// </summary>
        private void loadInputFormatCombo(Mode inputResolution)
        {
            if (inputResolution == Mode.PAL)
            {
                _inputResolComboBox.DataSource = _itemsPal;
            }
            else if (inputResolution == Mode.HD720p50)
            {
                _inputResolComboBox.DataSource = _itemsHD720;
            }
            else if (inputResolution == Mode.HD1080i50)
            {
                _inputResolComboBox.DataSource = _itemsHD1080;
            }
        }

        public override void refreshParams(Parameter[] parameterList)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Every incoming value is kept in `_parameterIdValue`, which lasts across calls. `dic`
            // holds only this batch, so each control below is touched only when its parameter
            // arrived now. A repeated id within one batch makes `dic.Add` throw.
            foreach (Parameter par in parameterList)
            {
                _parameterIdValue[par.id] = par.value;
                dic.Add(par.id, par.value);
            }
            string statusStr;
            if (dic.ContainsKey(PARAM_STATUS))
            {
                statusStr = _parameterIdValue[PARAM_STATUS];
                // An empty status string is shown as the `NullFrame` label instead of a blank.
                if (statusStr.Equals(string.Empty))
                {
                    _statusLabel.Text = Properties.Labels.NullFrame;
                }
                else
                {
                    _statusLabel.Text = statusStr;
                }
            }
            // Only output kinds show the mode text, next to the "Resolution" caption that
            // `InitializeComboBoxContents` left visible for them.
            if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Ouput_SDI_HDMI || _blackMagicType == (int)IntensityLowLevelTypes.Output_HDMIA_SDI)
            {
                if (dic.ContainsKey(PARAM_MODE))
                {
                    string mode = _parameterIdValue[PARAM_MODE];
                    _resolutionValueLbl.Text = mode;
                }
            }
            if (_blackMagicType == (int)IntensityLowLevelTypes.Input_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Input_HDMIA_SDI)
            {
                if (dic.ContainsKey(PARAM_INPUT_TYPE))
                {
                    string inputType = _parameterIdValue[PARAM_INPUT_TYPE];
                    // HDMI-based input kinds store values such as "HDMI_Analog". These are mapped
                    // back to their localized labels before being selected in the combo.
                    _inOutComboBox.SelectedItem = _intensityParameterTranslator2[inputType];
                }
                if (dic.ContainsKey(PARAM_INPUT_FORMAT))
                {
                    string inputFormat = _parameterIdValue[PARAM_INPUT_FORMAT];
                    int index1 = 0;
                    int index2 = 0;
                    // Decodes the stored format into two indices: one for the mode combo and one
                    // within that mode's conversion list. The `HDLicense` flag is passed because
                    // the lists differ with and without it.
                    CommonFunctions.String2InputFormat(inputFormat, _server.HDLicense, out index1, out index2);
                    // The mode must be selected first. Its `SelectedValueChanged` handler swaps
                    // the conversion list, and `index2` is only meaningful within the new list.
                    _inputConversionComboBox.SelectedIndex = index1;
                    _inputResolComboBox.SelectedIndex = index2;
                }
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Output_HDMI_SDI || _blackMagicType == (int)IntensityLowLevelTypes.Output_HDMIA_SDI)
            {
                if (dic.ContainsKey(PARAM_OUTPUT_TYPE))
                {
                    string outputType = _parameterIdValue[PARAM_OUTPUT_TYPE];
                    // For `Output_HDMIA_SDI`, the value "SDI_HDMI" maps back to "SDI & HDMI",
                    // which is the only item added for that kind.
                    _inOutComboBox.SelectedItem = _intensityParameterTranslator2[outputType];
                }
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Input_SDI_HDMI)
            {
                if (dic.ContainsKey(PARAM_INPUT_TYPE))
                {
                    string inputType = _parameterIdValue[PARAM_INPUT_TYPE];
                    // Here the stored value and the shown item are the same text ("SDI"), so no
                    // translation is needed.
                    _inOutComboBox.SelectedItem = inputType;
                }
                if (dic.ContainsKey(PARAM_INPUT_FORMAT))
                {
                    string inputFormat = _parameterIdValue[PARAM_INPUT_FORMAT];
                    int index1 = 0;
                    int index2 = 0;
                    CommonFunctions.String2InputFormat(inputFormat, _server.HDLicense, out index1, out index2);
                    _inputConversionComboBox.SelectedIndex = index1;
                    _inputResolComboBox.SelectedIndex = index2;
                }
            }
            else if (_blackMagicType == (int)IntensityLowLevelTypes.Ouput_SDI_HDMI)
            {
                // For this output kind, this branch reads `input_type` rather than `output_type`,
                // and selects the value as is.
                if (dic.ContainsKey(PARAM_INPUT_TYPE))
                {
                    string inputType = _parameterIdValue[PARAM_INPUT_TYPE];
                    _inOutComboBox.SelectedItem = inputType;
                }
            }
        }
    }
}
