namespace LorbeDex.UI.Modules
{
    partial class AudioTone
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.Button _applyBtn;
        private System.Windows.Forms.Label _freqLabel;
        private LabMUStudio_Common.Utils.NumericTextBox _freqTxtBox;
        private System.Windows.Forms.Integration.ElementHost _elementHost;
        private WPFControls.SliderControl _sliderControl;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._applyBtn = new System.Windows.Forms.Button();
            this._groupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this._freqLabel = new System.Windows.Forms.Label();
            this._freqTxtBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._elementHost = new System.Windows.Forms.Integration.ElementHost();
            this._sliderControl = new WPFControls.SliderControl();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _applyBtn
            // 
            this._applyBtn.ForeColor = System.Drawing.Color.Black;
            this._applyBtn.Location = new System.Drawing.Point(57, 62);
            this._applyBtn.Name = "_applyBtn";
            this._applyBtn.Size = new System.Drawing.Size(58, 23);
            this._applyBtn.TabIndex = 7;
            this._applyBtn.Text = "Apply";
            this._applyBtn.UseVisualStyleBackColor = true;
            this._applyBtn.Click += new System.EventHandler(this._applyBtn_Click);
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this.label1);
            this._groupBox.Controls.Add(this._applyBtn);
            this._groupBox.Controls.Add(this._freqLabel);
            this._groupBox.Controls.Add(this._freqTxtBox);
            this._groupBox.Controls.Add(this._elementHost);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, 5);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(139, 147);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(116, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Hz";
            // 
            // _freqLabel
            // 
            this._freqLabel.AutoSize = true;
            this._freqLabel.Location = new System.Drawing.Point(54, 20);
            this._freqLabel.Name = "_freqLabel";
            this._freqLabel.Size = new System.Drawing.Size(57, 13);
            this._freqLabel.TabIndex = 6;
            this._freqLabel.Text = "Frequency";
            // 
            // _freqTxtBox
            // 
            this._freqTxtBox.Location = new System.Drawing.Point(57, 36);
            this._freqTxtBox.MaxValue = 32767;
            this._freqTxtBox.MinValue = 0;
            this._freqTxtBox.Name = "_freqTxtBox";
            this._freqTxtBox.Size = new System.Drawing.Size(58, 20);
            this._freqTxtBox.TabIndex = 5;
            this._freqTxtBox.Text = "1000";
            this._freqTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._freqTxtBox_KeyPress);
            // 
            // _elementHost
            // 
            this._elementHost.Location = new System.Drawing.Point(6, 16);
            this._elementHost.Name = "_elementHost";
            this._elementHost.Size = new System.Drawing.Size(49, 125);
            this._elementHost.TabIndex = 4;
            this._elementHost.Text = "elementHost1";
            this._elementHost.Child = _sliderControl;
            // 
            // AudioTone
            // 
            this.AcceptButton = this._applyBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(130, 142);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(146, 180);
            this.MinimumSize = new System.Drawing.Size(146, 180);
            this.Name = "AudioTone";
            this.Text = "Audio Tone";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
