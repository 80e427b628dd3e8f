/*
 * Edits a remote module's video analysis settings (layout, field, line and coloured) in a
 * fixed-size docked panel and sends them to the server. Three radio buttons choose between all
 * fields, a single line and a single field. Their shared handler keeps _line and _field in step,
 * with -1 meaning not chosen. Apply packs the four values into a Parameter array and sends it with
 * the session and module IDs, while refreshParams pushes server values back into the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Properties;
using LabMUStudio_Common.Utils;

namespace LorbeDex.UI.Modules
{
    public class VideoQualityAnalyzer : ShapePanel
    {
        #region Parameters' Name
        /// <summary>
        /// These ids name the parameters both sent by Apply and matched in refreshParams.
        /// </summary>
        private const String PARAM_MODE = "mode";
        private const String PARAM_LAYOUT = "layout";
        private const String PARAM_FIELD = "field";
        private const String PARAM_LINE = "line";
        private const String PARAM_COLOURED = "coloured";
        #endregion

        #region Attributes
        private System.ComponentModel.IContainer components;
        private GroupBox _groupBox;
        private Button _applyButton;
        private NumericUpDown _lineUpDown;
        private Button _cancelButton;
        private Label _fieldLbl;
        private ComboBox _fieldCombo;
        private Label _lineLbl;
        private Label _layoutLbl;
        private ComboBox _layoutCombo;
        private CheckBox _colouredChkBox;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private RadioButton _allFieldsRadioBtn;
        private Label _resolutionModeLbl;
        private Label _modeLbl;
        private Server _server;
        /// <summary>
        /// Value of the selected _fieldCombo item (0 or 1), or -1 when no single field is chosen;
        /// Apply sends it as is.
        /// </summary>
        private int _field;
        /// <summary>
        /// Line number from _lineUpDown, or -1 when no single line is chosen.
        /// </summary>
        private int _line;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The line spinner's maximum of 1080 holds only until refreshParams sets it from the input
        /// mode's height.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._resolutionModeLbl = new System.Windows.Forms.Label();
            this._modeLbl = new System.Windows.Forms.Label();
            this._allFieldsRadioBtn = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this._colouredChkBox = new System.Windows.Forms.CheckBox();
            this._fieldLbl = new System.Windows.Forms.Label();
            this._fieldCombo = new System.Windows.Forms.ComboBox();
            this._lineLbl = new System.Windows.Forms.Label();
            this._layoutLbl = new System.Windows.Forms.Label();
            this._layoutCombo = new System.Windows.Forms.ComboBox();
            this._lineUpDown = new System.Windows.Forms.NumericUpDown();
            this._cancelButton = new System.Windows.Forms.Button();
            this._applyButton = new System.Windows.Forms.Button();
            this._groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lineUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._resolutionModeLbl);
            this._groupBox.Controls.Add(this._modeLbl);
            this._groupBox.Controls.Add(this._allFieldsRadioBtn);
            this._groupBox.Controls.Add(this.radioButton2);
            this._groupBox.Controls.Add(this.radioButton1);
            this._groupBox.Controls.Add(this._colouredChkBox);
            this._groupBox.Controls.Add(this._fieldLbl);
            this._groupBox.Controls.Add(this._fieldCombo);
            this._groupBox.Controls.Add(this._lineLbl);
            this._groupBox.Controls.Add(this._layoutLbl);
            this._groupBox.Controls.Add(this._layoutCombo);
            this._groupBox.Controls.Add(this._lineUpDown);
            this._groupBox.Controls.Add(this._cancelButton);
            this._groupBox.Controls.Add(this._applyButton);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, -2);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(276, 188);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Settings";
            // 
            // _resolutionModeLbl
            // 
            this._resolutionModeLbl.AutoSize = true;
            this._resolutionModeLbl.Location = new System.Drawing.Point(67, 16);
            this._resolutionModeLbl.Name = "_resolutionModeLbl";
            this._resolutionModeLbl.Size = new System.Drawing.Size(0, 13);
            this._resolutionModeLbl.TabIndex = 13;
            // 
            // _modeLbl
            // 
            this._modeLbl.AutoSize = true;
            this._modeLbl.Location = new System.Drawing.Point(33, 16);
            this._modeLbl.Name = "_modeLbl";
            this._modeLbl.Size = new System.Drawing.Size(34, 13);
            this._modeLbl.TabIndex = 12;
            this._modeLbl.Text = "Mode";
            // 
            // _allFieldsRadioBtn
            // 
            this._allFieldsRadioBtn.AutoSize = true;
            this._allFieldsRadioBtn.Checked = true;
            this._allFieldsRadioBtn.ForeColor = System.Drawing.Color.White;
            this._allFieldsRadioBtn.Location = new System.Drawing.Point(11, 59);
            this._allFieldsRadioBtn.Name = "_allFieldsRadioBtn";
            this._allFieldsRadioBtn.Size = new System.Drawing.Size(66, 17);
            this._allFieldsRadioBtn.TabIndex = 11;
            this._allFieldsRadioBtn.TabStop = true;
            this._allFieldsRadioBtn.Text = "All Fields";
            this._allFieldsRadioBtn.UseVisualStyleBackColor = true;
            this._allFieldsRadioBtn.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(11, 112);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(11, 84);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // _colouredChkBox
            // 
            this._colouredChkBox.AutoSize = true;
            this._colouredChkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._colouredChkBox.Location = new System.Drawing.Point(15, 136);
            this._colouredChkBox.Name = "_colouredChkBox";
            this._colouredChkBox.Size = new System.Drawing.Size(68, 17);
            this._colouredChkBox.TabIndex = 8;
            this._colouredChkBox.Text = "Coloured";
            this._colouredChkBox.UseVisualStyleBackColor = true;
            // 
            // _fieldLbl
            // 
            this._fieldLbl.AutoSize = true;
            this._fieldLbl.Enabled = false;
            this._fieldLbl.Location = new System.Drawing.Point(29, 112);
            this._fieldLbl.Name = "_fieldLbl";
            this._fieldLbl.Size = new System.Drawing.Size(29, 13);
            this._fieldLbl.TabIndex = 7;
            this._fieldLbl.Text = "Field";
            // 
            // _fieldCombo
            // 
            this._fieldCombo.DisplayMember = "0";
            this._fieldCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fieldCombo.Enabled = false;
            this._fieldCombo.FormattingEnabled = true;
            this._fieldCombo.Location = new System.Drawing.Point(70, 111);
            this._fieldCombo.Name = "_fieldCombo";
            this._fieldCombo.Size = new System.Drawing.Size(195, 21);
            this._fieldCombo.TabIndex = 6;
            this._fieldCombo.ValueMember = "0";
            this._fieldCombo.SelectedIndexChanged += new System.EventHandler(this._fieldCombo_SelectedIndexChanged);
            // 
            // _lineLbl
            // 
            this._lineLbl.AutoSize = true;
            this._lineLbl.Enabled = false;
            this._lineLbl.Location = new System.Drawing.Point(29, 84);
            this._lineLbl.Name = "_lineLbl";
            this._lineLbl.Size = new System.Drawing.Size(27, 13);
            this._lineLbl.TabIndex = 5;
            this._lineLbl.Text = "Line";
            // 
            // _layoutLbl
            // 
            this._layoutLbl.AutoSize = true;
            this._layoutLbl.Location = new System.Drawing.Point(29, 38);
            this._layoutLbl.Name = "_layoutLbl";
            this._layoutLbl.Size = new System.Drawing.Size(39, 13);
            this._layoutLbl.TabIndex = 4;
            this._layoutLbl.Text = "Layout";
            // 
            // _layoutCombo
            // 
            this._layoutCombo.DisplayMember = "0";
            this._layoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._layoutCombo.FormattingEnabled = true;
            this._layoutCombo.Location = new System.Drawing.Point(70, 36);
            this._layoutCombo.Name = "_layoutCombo";
            this._layoutCombo.Size = new System.Drawing.Size(195, 21);
            this._layoutCombo.TabIndex = 3;
            this._layoutCombo.ValueMember = "0";
            // 
            // _lineUpDown
            // 
            this._lineUpDown.Enabled = false;
            this._lineUpDown.Location = new System.Drawing.Point(70, 84);
            this._lineUpDown.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this._lineUpDown.Name = "_lineUpDown";
            this._lineUpDown.Size = new System.Drawing.Size(195, 20);
            this._lineUpDown.TabIndex = 2;
            this._lineUpDown.ValueChanged += new System.EventHandler(this._lineUpDown_ValueChanged);
            // 
            // _cancelButton
            // 
            this._cancelButton.ForeColor = System.Drawing.Color.Black;
            this._cancelButton.Location = new System.Drawing.Point(108, 156);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _applyButton
            // 
            this._applyButton.ForeColor = System.Drawing.Color.Black;
            this._applyButton.Location = new System.Drawing.Point(27, 156);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 0;
            this._applyButton.Text = "Apply";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // VideoQualityAnalyzer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 172);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(284, 210);
            this.MinimumSize = new System.Drawing.Size(284, 210);
            this.Name = "VideoQualityAnalyzer";
            this.Text = "VideoQualityAnalyzer";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lineUpDown)).EndInit();
            this.ResumeLayout(false);

       }

        /// <summary>
        /// InitializeComponent must run before InitializeComboBoxContents, which writes to the
        /// controls it creates.
        /// </summary>
        public VideoQualityAnalyzer(ModuleShape owner, WeifenLuo.WinFormsUI.Docking.DockPanel _panel, WeifenLuo.WinFormsUI.Docking.DockPane _pane) :
            base(owner, _panel, _pane)
        {
            _server = owner.ClientModule.MainForm.Server;

            _field = -1;
            _line = -1;
            
            loadParametersIndex();

            InitializeComponent();

            InitializeComboBoxContents();

            if (!this.MaximizeBox)
                this.RemoveMaximizeFromTools();

            this._canvas.Height = this.Height - 17;
            this._canvas.Width = this.Width -2; ;

            this.AllowEndUserDocking = false;
            // Adding the group box to _canvas moves it out of the form's own Controls, since a
            // WinForms control has one parent.
            this._canvas.Controls.Add(this._groupBox);

        }

        #region Interface

        /// <summary>
        /// Layout items carry values 0 to 6 in list order, and refreshParams selects a layout by
        /// index, so order and values must stay matched.
        /// </summary>
        private void InitializeComboBoxContents()
        {
            this.Text = LorbeDex.Properties.Labels.VideoQualityAnalyzer;
            _groupBox.Text = LorbeDex.Properties.Labels.Settings;
            _applyButton.Text = LorbeDex.Properties.Labels.Apply;
            _cancelButton.Text = LorbeDex.Properties.Labels.Cancel;
            _fieldLbl.Text = LorbeDex.Properties.Labels.Field;
            _lineLbl.Text = LorbeDex.Properties.Labels.Line;
            _colouredChkBox.Text = LorbeDex.Properties.Labels.Coloured;
            _layoutLbl.Text = LorbeDex.Properties.Labels.Layout;
            _allFieldsRadioBtn.Text = LorbeDex.Properties.Labels.AllFields;
           

            GenericComboObject obj_layout1 = new GenericComboObject(LorbeDex.Properties.Labels.Vectorscope601, 0);
            _layoutCombo.Items.Add(obj_layout1);

            GenericComboObject obj_layout2 = new GenericComboObject(LorbeDex.Properties.Labels.Vectorscope709, 1);
            _layoutCombo.Items.Add(obj_layout2);

            GenericComboObject obj_layout3 = new GenericComboObject(LorbeDex.Properties.Labels.Vectorscope_WF601, 2);
            _layoutCombo.Items.Add(obj_layout3);

            GenericComboObject obj_layout4 = new GenericComboObject(LorbeDex.Properties.Labels.Vectorscope_WF709, 3);
            _layoutCombo.Items.Add(obj_layout4);

            GenericComboObject obj_layout5 = new GenericComboObject(LorbeDex.Properties.Labels.Waveform, 4);
            _layoutCombo.Items.Add(obj_layout5);

            GenericComboObject obj_layout6 = new GenericComboObject(LorbeDex.Properties.Labels.Diamond601, 5);
            _layoutCombo.Items.Add(obj_layout6);

            GenericComboObject obj_layout7 = new GenericComboObject(LorbeDex.Properties.Labels.SplitDiamond601, 6);
            _layoutCombo.Items.Add(obj_layout7);

            // A selection is set on both combos so Apply and the field-mode handler never cast a
            // null SelectedItem.
            _layoutCombo.SelectedIndex = 0;

            GenericComboObject obj_field1 = new GenericComboObject(LorbeDex.Properties.Labels.Even, 0);
            _fieldCombo.Items.Add(obj_field1);

            GenericComboObject obj_field2 = new GenericComboObject(LorbeDex.Properties.Labels.Odd, 1);
            _fieldCombo.Items.Add(obj_field2);
            _fieldCombo.SelectedIndex = 0;

        }

        /// <summary>
        /// Layout comes from the selected item's value, field and line come from the cached fields,
        /// and coloured is sent as "1" or "0".
        /// </summary>
        private void _applyButton_Click(Object sender, EventArgs e)
        {
            Parameter layoutParam;
            Parameter fieldParam;
            Parameter lineParam;
            Parameter colouredParam;

            Parameter[] parameterList = new Parameter[4];

            try
            {
                layoutParam = new Parameter();
                layoutParam.id = PARAM_LAYOUT;
                layoutParam.value = ((((GenericComboObject)_layoutCombo.SelectedItem).Value).ToString());
                parameterList[0] = layoutParam;

                fieldParam = new Parameter();
                fieldParam.id = PARAM_FIELD;
                fieldParam.value = _field.ToString();
                parameterList[1] = fieldParam;

                lineParam = new Parameter();
                lineParam.id = PARAM_LINE;
                lineParam.value = _line.ToString();
                parameterList[2] = lineParam;

                colouredParam = new Parameter();
                colouredParam.id = PARAM_COLOURED;
                colouredParam.value = (_colouredChkBox.Checked==true ? "1" : "0");
                parameterList[3] = colouredParam;

                // A WebException from this call is caught and ignored, so the panel stays open and
                // shows nothing.
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, parameterList);
            }
            catch (System.Net.WebException)
            {
            }
        }

        /// <summary>
        /// Closes without sending anything, so any unapplied edits are lost.
        /// </summary>
        private void _cancelButton_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// All three radio buttons share this handler. A switch fires CheckedChanged on both the
        /// old and the new button, and each run acts on whichever button is now checked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (_allFieldsRadioBtn.Checked)
            {
                _line = -1;
                _field = -1;

                _lineLbl.Enabled = false;
                _lineUpDown.Enabled = false;
                _fieldLbl.Enabled = false;
                _fieldCombo.Enabled = false;

                _allFieldsRadioBtn.ForeColor = System.Drawing.Color.White;
            }
            else
                if (radioButton1.Checked)
                {
                    _lineLbl.Enabled = true;
                    _lineUpDown.Enabled = true;
                    _fieldLbl.Enabled = false;
                    _fieldCombo.Enabled = false;

                    // Takes the spinner's current value, since ValueChanged fires only when the
                    // value later changes.
                    _line = (int)_lineUpDown.Value;
                    _allFieldsRadioBtn.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
                }
            else if (radioButton2.Checked)
            {
                _lineLbl.Enabled = false;
                _lineUpDown.Enabled = false;
                _fieldLbl.Enabled = true;
                _fieldCombo.Enabled = true;
                _line = -1;
                // Takes the field from the combo's current selection; later changes arrive through
                // _fieldCombo_SelectedIndexChanged.
                _field = (int)((GenericComboObject)_fieldCombo.SelectedItem).Value;
                _allFieldsRadioBtn.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);

            }
        }

        /// <summary>
        /// Also runs when refreshParams sets the value; the spinner is disabled outside line mode,
        /// so the user can't change it there.
        /// </summary>
        private void _lineUpDown_ValueChanged(object sender, EventArgs e)
        {

            _line = (int)_lineUpDown.Value;
        }

        private void _fieldCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only field mode records the combo's value.
            if (radioButton2.Checked)
                _field = (int)((GenericComboObject)_fieldCombo.SelectedItem).Value;
        }

        #endregion

        #region Remote interface

        /// <summary>
        /// Each value is stored in the inherited _parameterIdValue, while the local dictionary
        /// marks only ids present in this call. Dictionary.Add throws if an id repeats within one
        /// list. Line is handled before field because the field branch tests _line.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList)
        {
            Dictionary<String, String> parametersList = new Dictionary<String, String>();
            foreach (Parameter parameter in parameterList)
            {
                _parameterIdValue[parameter.id] = parameter.value;
                parametersList.Add(parameter.id, parameter.value);
            }
            // An empty mode string shows the no-input message, and the spinner's maximum becomes
            // the height derived from the mode.
            if (parametersList.ContainsKey(PARAM_MODE)) {
                String modeStr = _parameterIdValue[PARAM_MODE];
                Mode mode = CommonFunctions.String2Mode(modeStr);
                if (modeStr.Equals(String.Empty))
                    _resolutionModeLbl.Text = Properties.Messages.NoInputSource;
                else
                    _resolutionModeLbl.Text = modeStr;

                _lineUpDown.Maximum = CommonFunctions.getHeightFromResolution(mode);
            }
            if (parametersList.ContainsKey(PARAM_LAYOUT))
            {
                
                String _layout = _parameterIdValue[PARAM_LAYOUT];
                int layoutkInt16 = CommonFunctions.convertStringToInt16(_layout);

                // The incoming number is used directly as the combo index, so it must fall within
                // the seven layout items.
                _layoutCombo.SelectedIndex = layoutkInt16;
            }
            if (parametersList.ContainsKey(PARAM_LINE))
            {
                _line = CommonFunctions.convertStringToInt16(_parameterIdValue[PARAM_LINE]);
                if (_line > -1)
                {
                    // NumericUpDown throws if this exceeds Maximum, so a lower maximum from the
                    // mode branch above applies first. Checking radioButton1 then runs the shared
                    // handler in line mode. For example, line "200" with field "-1" ends in line
                    // mode with _field at -1.
                    _lineUpDown.Value = _line;
                    radioButton1.Checked = true;
                }
            }
            if (parametersList.ContainsKey(PARAM_FIELD))
            {
                String fieldStr = _parameterIdValue[PARAM_FIELD];
                int fieldkInt16 = CommonFunctions.convertStringToInt16(fieldStr);

                // Checking radioButton2 runs the handler with the old combo selection. Setting
                // SelectedIndex then fires _fieldCombo_SelectedIndexChanged, which records the new
                // field.
                if (fieldkInt16 >= 0 && (_line == -1))
                {
                    _allFieldsRadioBtn.Checked = false;
                    radioButton1.Checked = false;
                    radioButton2.Checked = true;
                    _fieldCombo.SelectedIndex = fieldkInt16;
                }
                else if (fieldkInt16 == -1 && (_line == -1))
                {
                    _allFieldsRadioBtn.Checked = true;
                    radioButton1.Checked = false;
                    radioButton2.Checked = false;
                }
                // _field takes the server's value even when a line is set and the radio state is
                // left as it was.
                _field = fieldkInt16;
            }
            if (parametersList.ContainsKey(PARAM_COLOURED))
            {
                String _coloured = _parameterIdValue[PARAM_COLOURED];
                // Only the exact string "1" ticks the box; any other value clears it.
                if (_coloured.Equals("1"))
                {
                    _colouredChkBox.Checked = true;
                } else
	            {
                    _colouredChkBox.Checked = false;
	            }
            }
           
        }
        #endregion
    }
}
