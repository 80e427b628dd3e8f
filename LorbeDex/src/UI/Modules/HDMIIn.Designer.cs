using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.UI.Modules
{
    public class HDMIIn : ShapePanel
    {
        private const string PARAM_MODEL = "model";
        private const string PARAM_VIDEO_HW_DEVICE = "videoHWDevice";
        private const string PARAM_INTERFACE = "videoInterface";
        private const string PARAM_AUDIO_HW_DEVICE = "audioHWDevice";
        private const string PARAM_STATUS = "status";
        private Server _server;
        private IContainer components = null;
        private GroupBox _groupBox;
        private Label _statusLabel;
        private Label _status;
        private Button _closeButton;

        public HDMIIn(ModuleShape owner, DockPanel _panel, DockPane _pane) : base(owner, _panel, _pane)
        {
            _server = owner.ClientModule.MainForm.Server;
            this.loadParametersIndex();

            InitializeComponent();

            if (!base.MaximizeBox)
            {
                base.RemoveMaximizeFromTools();
            }
            _canvas.Height = base.Height - 17;
            _canvas.Width = base.Width - 2;
            base.AllowEndUserDocking = false;
            _canvas.Controls.Add(_groupBox);
        }

        private void _applyButton_Click(object sender, EventArgs e)
        {
        }

        private void _closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HDMIIn_FormClosed(object sender, FormClosedEventArgs e)
        {
            ModuleShape.ClientModule.MainForm.Focus();
        }

        public override void refreshParams(Parameter[] parameterList)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (Parameter param in parameterList)
            {
                this._parameterIdValue[param.id] = param.value;
                parameters.Add(param.id, param.value);
            }
            if (parameters.ContainsKey(PARAM_STATUS))
            {
                    string status = this._parameterIdValue[PARAM_STATUS];
                    if (status.Equals(string.Empty))
                    {
                        this._statusLabel.Text = Labels.NullFrame;
                        return;
                    }
                    _statusLabel.Text = status;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._closeButton = new System.Windows.Forms.Button();
            this._statusLabel = new System.Windows.Forms.Label();
            this._status = new System.Windows.Forms.Label();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._closeButton);
            this._groupBox.Controls.Add(this._statusLabel);
            this._groupBox.Controls.Add(this._status);
            this._groupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._groupBox.Location = new System.Drawing.Point(3, -1);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(284, 121);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Card Settings";
            // 
            // _closeButton
            // 
            this._closeButton.ForeColor = System.Drawing.Color.Black;
            this._closeButton.Location = new System.Drawing.Point(203, 92);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.TabIndex = 7;
            this._closeButton.Text = "Close";
            this._closeButton.UseVisualStyleBackColor = true;
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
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
            // HDMIIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 107);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(292, 145);
            this.MinimumSize = new System.Drawing.Size(292, 145);
            this.Name = "HDMIIn";
            this.Text = "HDMI In";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HDMIIn_FormClosed);
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
