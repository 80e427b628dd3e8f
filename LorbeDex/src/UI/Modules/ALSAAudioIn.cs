using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Aurora;
using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LabMUStudio_Common;
using LabMUStudio_Common.Utils;
using WeifenLuo.WinFormsUI.Docking;
using WPFControls;

namespace LorbeDex.UI.Modules
{
	public partial class ALSAAudioIn : ShapePanel
	{
		private Server _server;

		public ALSAAudioIn(ModuleShape owner, DockPanel _panel, DockPane _pane)
			: base(owner, _panel, _pane)
		{
			_server = owner.ClientModule.MainForm.Server;
			
			//load parameters from server
			loadParametersIndex();
			
			//auto initialize of graphical elements
			InitializeComponent();

			//load labels for internationalization
			InitializeLanguageLabels();
			
			//initialize faders position
			initializeFaders();

			//removing maximize button
			if (!this.MaximizeBox)
			{
				this.RemoveMaximizeFromTools();
			}
			
			// The canvas is sized from the fixed form size, 212 high by 176 wide, giving 195 by
			// 174.
			_canvas.Height = this.Height - 17;
			_canvas.Width = this.Width - 2;
			
			this.AllowEndUserDocking = false;

			//adding controls
			_canvas.Controls.Add(_groupBox);
		}

		/// <summary>
		/// Set all graphical controls (Faders and toggle buttons) value based on received parameters
		/// </summary>
		private void initializeFaders()
		{
			_volumeSlider.Increment = 10;
			
			// Range and start value come from the server parameters loaded by loadParametersIndex,
			// so that call must come before initializeFaders in the constructor.
			_volumeSlider.FSlider.Minimum = CommonFunctions.convertToDouble(ParameterParam[_parameterIdIndex[PARAM_VOLUME]].minimumValue);
			_volumeSlider.FSlider.Maximum = CommonFunctions.convertToDouble(ParameterParam[_parameterIdIndex[PARAM_VOLUME]].maximumValue);

			_volumeSlider.FSlider.Value = CommonFunctions.convertToDouble(_parameterIdValue[PARAM_VOLUME]);
			
			// The handler is attached after the initial value is set, so opening the panel sends
			// nothing to the server.
			_volumeSlider.FSlider.ValueChanged += FaderChanged;
		}

		private void InitializeLanguageLabels()
		{
			_groupBox.Text = LorbeDex.Properties.Labels.InputGain;
		}

		/// <summary>
		/// Method called when a value is changed by the faders or numeric field
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FaderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
            string value = CommonFunctions.convertDoubleToString(_volumeSlider.FSlider.Value);
			// Only a changed string is sent, so slider moves that format to the stored text send
			// nothing, and a value already taken from the server is not sent again.
			if (_parameterIdValue[PARAM_VOLUME] != value)
			{
				_parameterIdValue[PARAM_VOLUME] = value;
				
				_server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, paramsChangeMethod(PARAM_VOLUME, value));
			}
		}


		/// <summary>
		/// Method for parameters refreshment. If client received from server a method call for parameter change, this method is called to refresh
		/// all parameters value
		/// </summary>
		/// <param name="parameterList">List of parameters passed from server</param>
		public override void refreshParams(Parameter[] parameterList)
		{
			Dictionary<string, string> _values = new Dictionary<string, string>();
			foreach (Parameter p in parameterList)
			{
				// Every received parameter is stored, but only the volume one moves the slider; a
				// repeated id in parameterList makes Add throw.
				_parameterIdValue[p.id] = p.value;
				_values.Add(p.id, p.value);
			}

			if (_values.ContainsKey(PARAM_VOLUME))
			{
				// detaching event
				_volumeSlider.FSlider.ValueChanged -= FaderChanged;
                // Unhooking FaderChanged around this assignment keeps a server-driven update from
                // being sent straight back to the server; without it every refresh would echo an
                // alterObjectParameters call.
                _volumeSlider.FSlider.Value = CommonFunctions.convertToDouble(_parameterIdValue[PARAM_VOLUME]);
				// attaching event method
				_volumeSlider.FSlider.ValueChanged += FaderChanged;
			}
		}

		public static readonly String DoubleFormat = "0.0";

		// Constants
		private const string PARAM_VOLUME = "volume";
	}
}
