/*
 * A dockable settings panel for a multiviewer module. It lets the user pick an output mode (SD,
 * 720p or 1080i) and an output aspect ratio with hosted WPF buttons, and sends each change to the
 * server. Chosen values are cached in the inherited _parameterIdValue map, and a handler sends an
 * update only when its value differs from the cached one. refreshParams writes server values into
 * that map before it checks buttons, so the Checked events it raises find nothing new and send
 * nothing back. The HD modes force 16:9 and lock the aspect-ratio choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;
using LorbeDex.Shapes;
using LorbeDex.Services;
using WeifenLuo.WinFormsUI.Docking;
using LabMUStudio_Common.Utils;
using WPFControls;
using System.Windows.Forms.Integration;
namespace LorbeDex.UI.Modules
{
    public class Multiviewer : ShapePanel
    {
        #region settings labels
        /// <summary>
        /// Parameter ids used both as keys in _parameterIdValue and as the ids sent in
        /// alterObjectParameters.
        /// </summary>
        private const string PARAM_ASPECT_RATIO = "aspect_ratio";
        private const string PARAM_MODE = "mode";
        #endregion
        #region controls
        private System.ComponentModel.IContainer components;
        private GroupBox _groupBox;
        private Button _cancelButton;
        private Label _labelOutputCombo;
        private ElementHost _resolutionElementHost;
        private ResolutionButtons _resolutionButtons;
        private ElementHost _aspectRatioHost;
        private AspectRatioButtons _aspectRatioButtons;
        private Label label1;
        #endregion
        #region variables
        /// <summary>
        /// Taken from the owner's main form; it supplies the session id, the HD license flag and
        /// the service that receives parameter changes.
        /// </summary>
        private Services.Server _server;
        #endregion
        #region Constructor
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this._aspectRatioHost = new System.Windows.Forms.Integration.ElementHost();
            this._aspectRatioButtons = new WPFControls.AspectRatioButtons();
            this._resolutionElementHost = new System.Windows.Forms.Integration.ElementHost();
            this._resolutionButtons = new WPFControls.ResolutionButtons();
            this._cancelButton = new System.Windows.Forms.Button();
            this._labelOutputCombo = new System.Windows.Forms.Label();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this.label1);
            this._groupBox.Controls.Add(this._aspectRatioHost);
            this._groupBox.Controls.Add(this._resolutionElementHost);
            this._groupBox.Controls.Add(this._cancelButton);
            this._groupBox.Controls.Add(this._labelOutputCombo);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(1, -1);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(280, 113);
            this._groupBox.TabIndex = 1;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Output Mode";
            // 
            // _aspectRatioHost
            // 
            this._aspectRatioHost.Location = new System.Drawing.Point(185, 33);
            this._aspectRatioHost.Name = "_aspectRatioHost";
            this._aspectRatioHost.Size = new System.Drawing.Size(76, 36);
            this._aspectRatioHost.TabIndex = 39;
             this._aspectRatioHost.Text = "elementHost1";
            this._aspectRatioHost.Child = this._aspectRatioButtons;
            // 
            // _resolutionElementHost
            // 
            this._resolutionElementHost.Location = new System.Drawing.Point(14, 33);
            this._resolutionElementHost.Name = "_resolutionElementHost";
            this._resolutionElementHost.Size = new System.Drawing.Size(113, 36);
            this._resolutionElementHost.TabIndex = 38;
            this._resolutionElementHost.Text = "elementHost1";
            this._resolutionElementHost.Child = this._resolutionButtons;
            // 
            // _cancelButton
            // 
            this._cancelButton.ForeColor = System.Drawing.Color.Black;
            this._cancelButton.Location = new System.Drawing.Point(186, 83);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 5;
            this._cancelButton.Text = "Close";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _labelOutputCombo
            // 
            this._labelOutputCombo.AutoSize = true;
            this._labelOutputCombo.Location = new System.Drawing.Point(158, 14);
            this._labelOutputCombo.Name = "_labelOutputCombo";
            this._labelOutputCombo.Size = new System.Drawing.Size(103, 13);
            this._labelOutputCombo.TabIndex = 2;
            this._labelOutputCombo.Text = "Output Aspect Ratio";
            // 
            // Multiviewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 98);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(286, 136);
            this.MinimumSize = new System.Drawing.Size(286, 136);
            this.Name = "Multiviewer";
            this.Text = "Multiviewer";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Order matters: _server must be set before InitializeLanguageLabels reads its license
        /// flag, and that method wires events on buttons created in InitializeComponent.
        /// </summary>
        public Multiviewer(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane) {
            _server = owner.ClientModule.MainForm.Server;
            loadParametersIndex();
            InitializeComponent();
            InitializeLanguageLabels();
            if (!MaximizeBox) { RemoveMaximizeFromTools(); }
            // Sizes the canvas from the panel's own size. For example, a Height of 136 gives a
            // canvas 119 high.
            _canvas.Height = Height - 17;
            _canvas.Width = Width - 2;
            AllowEndUserDocking = false;
            // Adding the group box to the canvas moves it off the panel, because a WinForms
            // control has only one parent.
            _canvas.Controls.Add(_groupBox);
        }
        private void InitializeLanguageLabels() {
            Text = Properties.Labels.Multiviewer;
            _labelOutputCombo.Text = Properties.Labels.OutputAR;
            _groupBox.Text = Properties.Labels.Settings;
            _cancelButton.Text = Properties.Labels.Close;
            // SD is enabled with or without the license; the two HD buttons are enabled only when
            // the server reports an HD license.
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
            
            // Handlers are attached after the enable states are set, so only user or refresh
            // checks reach them.
            _resolutionButtons.SDPAL.Checked += this.PALChecked;

            _resolutionButtons.HD720p.Checked += this.HD720pChecked;
            
            _resolutionButtons.HD1080i.Checked += this.HD1080iChecked;
            
            _aspectRatioButtons.AspectRatio_16_9.Checked += this.AR16_9Checked;
            
            _aspectRatioButtons.AspectRatio_4_3.Checked += this.AR4_3Checked;
        }
        #endregion
        #region event handlers
        private void AR16_9Checked(Object sender, RoutedEventArgs e)
        {
            const String targetValue = "AR_16_9";
            // The guard skips a redundant server call when the value is already cached, including
            // the echo from refreshParams checking the button.
            if (_parameterIdValue[PARAM_ASPECT_RATIO] != targetValue)
            {
                _parameterIdValue[PARAM_ASPECT_RATIO] = targetValue;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_ASPECT_RATIO, targetValue));
            }
            // Focus goes back to the canvas after every check, whether or not a change was sent.
            _canvas.Focus();
        }
        private void AR4_3Checked(Object sender, RoutedEventArgs e)
        {
            const String targetValue = "AR_4_3";
            if (_parameterIdValue[PARAM_ASPECT_RATIO] != targetValue)
            {
                _parameterIdValue[PARAM_ASPECT_RATIO] = targetValue;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_ASPECT_RATIO, targetValue));
            }
            _canvas.Focus();
        }
        /// <summary>
        /// Choosing SD only re-enables both aspect-ratio buttons; the current aspect selection and
        /// its stored value stay as they were.
        /// </summary>
        private void PALChecked(Object sender, RoutedEventArgs e)
        {
            String targetValue = CommonFunctions.Mode2String(Mode.SD);
            if (_parameterIdValue[PARAM_MODE] != targetValue)
            {
                _aspectRatioButtons.AspectRatio_16_9.IsEnabled = true;
                _aspectRatioButtons.AspectRatio_4_3.IsEnabled = true;
                _parameterIdValue[PARAM_MODE] = targetValue;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, targetValue));
            }
            _canvas.Focus();
        }
        private void HD720pChecked(Object sender, RoutedEventArgs e)
        {
            String targetValue = CommonFunctions.Mode2String(Mode.HD720p);
            if (_parameterIdValue[PARAM_MODE] != targetValue)
            {
                // Checking 16:9 here raises AR16_9Checked, so a stored 4:3 is sent as AR_16_9
                // before the mode change below is sent.
                _aspectRatioButtons.AspectRatio_16_9.IsChecked = true;
                _aspectRatioButtons.AspectRatio_4_3.IsChecked = false;
                _aspectRatioButtons.AspectRatio_16_9.IsEnabled = false;
                _aspectRatioButtons.AspectRatio_4_3.IsEnabled = false;
                _parameterIdValue[PARAM_MODE] = targetValue;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, targetValue));
            }
            _canvas.Focus();
        }
        private void HD1080iChecked(Object sender, RoutedEventArgs e)
        {
            String targetValue = CommonFunctions.Mode2String(Mode.HD1080i);
            if (_parameterIdValue[PARAM_MODE] != targetValue)
            {
                _aspectRatioButtons.AspectRatio_16_9.IsChecked = true;
                _aspectRatioButtons.AspectRatio_4_3.IsChecked = false;
                _aspectRatioButtons.AspectRatio_16_9.IsEnabled = false;
                _aspectRatioButtons.AspectRatio_4_3.IsEnabled = false;
                _parameterIdValue[PARAM_MODE] = targetValue;
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId,
                    paramsChangeMethod(PARAM_MODE, targetValue));
            }
            _canvas.Focus();
        }
        #endregion
        #region override methods
        /// <summary>
        /// Applies a batch of parameter values from the server: it caches every value, then updates
        /// the buttons only for the ids present in this batch.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList)
        {
            Dictionary<String, String> dict = new Dictionary<string, string>();
            foreach (Parameter param in parameterList)
            {
                _parameterIdValue[param.id] = param.value;
                // A list that holds the same id twice makes Add throw, after the earlier entries
                // are already cached.
                dict.Add(param.id, param.value);
            }

            if (dict.ContainsKey(PARAM_ASPECT_RATIO))
            {
                String value = _parameterIdValue[PARAM_ASPECT_RATIO];
                // Any value other than AR_16_9, including an unknown one, selects 4:3.
                if (value == "AR_16_9")
                {
                    _aspectRatioButtons.AspectRatio_16_9.IsChecked = true;
                }
                else
                {
                    _aspectRatioButtons.AspectRatio_4_3.IsChecked = true;
                }
            }
            if (dict.ContainsKey(PARAM_MODE))
            {
                String v = _parameterIdValue[PARAM_MODE];
                Mode mode = CommonFunctions.String2Mode(v);
                // A mode that maps to none of these three cases leaves the buttons unchanged.
                switch (mode)
                {
                    case Mode.SD:
                        _aspectRatioButtons.AspectRatio_16_9.IsEnabled = true;
                        _aspectRatioButtons.AspectRatio_4_3.IsEnabled = true;
                        _resolutionButtons.SDPAL.IsChecked = true;
                        break;
                    case Mode.HD720p:
                        // As in HD720pChecked, checking 16:9 can send an aspect-ratio change if
                        // the cached value is still AR_4_3.
                        _aspectRatioButtons.AspectRatio_16_9.IsChecked = true;
                        _aspectRatioButtons.AspectRatio_4_3.IsChecked = false;
                        _aspectRatioButtons.AspectRatio_16_9.IsEnabled = false;
                        _aspectRatioButtons.AspectRatio_4_3.IsEnabled = false;
                        _resolutionButtons.HD720p.IsChecked = true;
                        break;
                    case Mode.HD1080i:
                        _aspectRatioButtons.AspectRatio_16_9.IsChecked = true;
                        _aspectRatioButtons.AspectRatio_4_3.IsChecked = false;
                        _aspectRatioButtons.AspectRatio_16_9.IsEnabled = false;
                        _aspectRatioButtons.AspectRatio_4_3.IsEnabled = false;
                        _resolutionButtons.HD1080i.IsChecked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// The Close button only closes the panel; choices already made were sent when their
        /// buttons were checked.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e) {
            Close();
        }
        #endregion
    }
}
