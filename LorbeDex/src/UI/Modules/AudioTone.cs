/*
 * Shows one frequency parameter two ways, a WPF slider hosted in the designer's ElementHost and a
 * numeric text box, and keeps them in step through the shared _parameterIdValue entry. A slider
 * move, the Apply button or Enter in the text box stores the new value and sends it to the server
 * with alterObjectParameters. refreshParams applies values pushed from the server to both controls
 * without sending them back. The constructor's order matters: the parameter index is loaded before
 * the slider reads it, and InitializeComponent creates the controls that initializeFaders
 * configures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Properties;
using LorbeDex.Shapes;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;
using WPFControls;

namespace LorbeDex.UI.Modules
{
    /// <summary>
    /// Audio tone generator
    /// </summary>
    public partial class AudioTone : ShapePanel
    {
        /// <summary>
        /// Double format
        /// </summary>
        public static readonly String DoubleFormat = "0.0";
        /// <summary>
        /// Frequency parameter name
        /// </summary>
        private const string PARAM_FREQ = "frequency";
        /// <summary>
        /// Supplies the session id and the service used by every parameter change sent from this
        /// panel.
        /// </summary>
        private Server _server = null;

        /// <summary>
        /// Audio tone constructor
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="_panel"></param>
        /// <param name="_pane"></param>
        public AudioTone(ModuleShape owner,WeifenLuo.WinFormsUI.Docking.DockPanel _panel,WeifenLuo.WinFormsUI.Docking.DockPane _pane) : 
            base(owner,_panel,_pane)
        {
            _server = owner.ClientModule.MainForm.Server;
            // Runs before initializeFaders, which looks up PARAM_FREQ in _parameterIdIndex and
            // _parameterIdValue.
            loadParametersIndex();
            InitializeComponent();
            InitializeLanguageLabels();
            initializeFaders();
            if (!MaximizeBox)
            {
                RemoveMaximizeFromTools();
            }
            _canvas.Height = Height - 17; //Height of the title bar, + borders
            _canvas.Width = Width - 2; //Borders

            AllowEndUserDocking = false;  
            // The group box is moved into the base panel's canvas so it appears inside the dock
            // content.
            _canvas.Controls.Add(_groupBox);
        }

        /// <summary>
        /// Initialize faders
        /// </summary>
        private void initializeFaders()
        {
            // Step of 20 between slider positions; the slider's range comes from the parameter's
            // metadata, not from the text box's 0 to 32767 limits.
            _sliderControl.Increment = 20;
            _sliderControl.FSlider.Minimum = CommonFunctions.convertToDouble(ParameterParam[_parameterIdIndex[PARAM_FREQ]].minimumValue);
            _sliderControl.FSlider.Maximum = CommonFunctions.convertToDouble(ParameterParam[_parameterIdIndex[PARAM_FREQ]].maximumValue);
            _sliderControl.FSlider.Value = CommonFunctions.convertToDouble(_parameterIdValue[PARAM_FREQ]);
            // Attached after the initial Value is set, so the startup assignment sends nothing to
            // the server.
            _sliderControl.FSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(FaderChanged);
        }

        /// <summary>
        /// Initialize language specific labels
        /// </summary>
        private void InitializeLanguageLabels()
        {
            _applyBtn.Text = Labels.Apply;
            _freqLabel.Text = Labels.Frequency;
            _groupBox.Text = Labels.Settings;
        }

        /// <summary>
        /// Slider value changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FaderChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string str=CommonFunctions.convertDoubleToString(_sliderControl.FSlider.Value);
            // Comparing the formatted strings means a slider move that formats to the stored value
            // triggers no text update and no server call.
            if (_parameterIdValue[PARAM_FREQ] != str)
            {
                _parameterIdValue[PARAM_FREQ] = str;
                _freqTxtBox.Text = str;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                                            paramsChangeMethod(PARAM_FREQ, str));
            }
        }

        /// <summary>
        /// Process command 
        /// </summary>
        internal void applyFrequency()
        {
            if (_parameterIdValue[PARAM_FREQ] != _freqTxtBox.Text)
            {
                //Update slider value
                double value = CommonFunctions.convertToDouble(_freqTxtBox.Text);
                // Storing the formatted value before moving the slider makes the resulting
                // FaderChanged see an equal string, so only one server call is made. For example,
                // text "1000" stores convertDoubleToString(1000); the slider handler formats 1000
                // the same way and stops.
                _parameterIdValue[PARAM_FREQ] = CommonFunctions.convertDoubleToString(value);
                _sliderControl.FSlider.Value = value;
                // The raw text box text is sent, not the formatted value stored above.
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                                            paramsChangeMethod(PARAM_FREQ, _freqTxtBox.Text));
            }
        }

        /// <summary>
        /// Apply is also the form's AcceptButton, so pressing Enter on the form runs this too.
        /// </summary>
        private void _applyBtn_Click(object sender, EventArgs e)
        {
            applyFrequency();
        }

        private void _freqTxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the box applies the value without needing the button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                applyFrequency();
            }
        }

        /// <summary>
        /// Update parameters
        /// </summary>
        /// <param name="parameterList"></param>
        public override void refreshParams(Services.Parameter[] parameterList)
        {
            Dictionary<string, string> dataParamList = new Dictionary<string, string>();
            foreach (Parameter param in parameterList)
            {
                _parameterIdValue[param.id] = param.value;
                // Add throws if parameterList holds the same id twice.
                dataParamList.Add(param.id, param.value);
            }

            //freq parameter changed
            if (dataParamList.ContainsKey(PARAM_FREQ))
            {
                // Detached so that setting the slider does not run FaderChanged and send the
                // server's own value back to it. Removing with a new delegate works because
                // delegates compare by target and method.
                _sliderControl.FSlider.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(FaderChanged);

                double value = CommonFunctions.convertToDouble(dataParamList[PARAM_FREQ]);
                _sliderControl.FSlider.Value = value;
                string str = CommonFunctions.convertDoubleToString(value);
                
                //Update values
                _parameterIdValue[PARAM_FREQ] = str;
                _freqTxtBox.Text = str.ToString();

                // Reattached after both controls hold the server value, so later user moves are
                // sent again.
                _sliderControl.FSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(FaderChanged);
            }
        }
    }
}
