namespace LorbeDex.UI.Modules {
    public partial class VTG {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.Button _color3Btn;
        private System.Windows.Forms.Button _color2Btn;
        private System.Windows.Forms.Button _color1Btn;
        private System.Windows.Forms.Button _color0Btn;
        private System.Windows.Forms.Button _cancelBtn;
        private System.Windows.Forms.Panel _color3Panel;
        private System.Windows.Forms.Panel _color2Panel;
        private System.Windows.Forms.Panel _color1Panel;
        private System.Windows.Forms.Panel _color0Panel;
        private System.Windows.Forms.Button _applyButton;
        private System.Windows.Forms.Label _layoutLbl;
        private System.Windows.Forms.ComboBox _comboBox;
        private System.Windows.Forms.Label label10;
        private LabMUStudio_Common.Utils.NumericTextBox textBox3V;
        private System.Windows.Forms.Label label11;
        private LabMUStudio_Common.Utils.NumericTextBox textBox3U;
        private System.Windows.Forms.Label label12;
        private LabMUStudio_Common.Utils.NumericTextBox textBox3Y;
        private System.Windows.Forms.Label label7;
        private LabMUStudio_Common.Utils.NumericTextBox textBox2V;
        private System.Windows.Forms.Label label8;
        private LabMUStudio_Common.Utils.NumericTextBox textBox2U;
        private System.Windows.Forms.Label label9;
        private LabMUStudio_Common.Utils.NumericTextBox textBox2Y;
        private System.Windows.Forms.Label label4;
        private LabMUStudio_Common.Utils.NumericTextBox textBox1V;
        private System.Windows.Forms.Label label5;
        private LabMUStudio_Common.Utils.NumericTextBox textBox1U;
        private System.Windows.Forms.Label label6;
        private LabMUStudio_Common.Utils.NumericTextBox textBox1Y;
        private System.Windows.Forms.Label label3;
        private LabMUStudio_Common.Utils.NumericTextBox textBox0V;
        private System.Windows.Forms.Label label2;
        private LabMUStudio_Common.Utils.NumericTextBox textBox0U;
        private System.Windows.Forms.Label _color0Lbl;
        private LabMUStudio_Common.Utils.NumericTextBox textBox0Y;
        private System.Windows.Forms.Integration.ElementHost _resolutionElementHost;
        private WPFControls.ResolutionButtons _resolutionButtons;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox3V = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox3U = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox3Y = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox2V = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox2U = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox2Y = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1V = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox1U = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1Y = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox0V = new LabMUStudio_Common.Utils.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox0U = new LabMUStudio_Common.Utils.NumericTextBox();
            this._color0Lbl = new System.Windows.Forms.Label();
            this.textBox0Y = new LabMUStudio_Common.Utils.NumericTextBox();
            this._layoutLbl = new System.Windows.Forms.Label();
            this._comboBox = new System.Windows.Forms.ComboBox();
            this._applyButton = new System.Windows.Forms.Button();
            this._cancelBtn = new System.Windows.Forms.Button();
            this._color3Panel = new System.Windows.Forms.Panel();
            this._color2Panel = new System.Windows.Forms.Panel();
            this._color1Panel = new System.Windows.Forms.Panel();
            this._color0Panel = new System.Windows.Forms.Panel();
            this._color3Btn = new System.Windows.Forms.Button();
            this._color2Btn = new System.Windows.Forms.Button();
            this._color1Btn = new System.Windows.Forms.Button();
            this._color0Btn = new System.Windows.Forms.Button();
            this._resolutionElementHost = new System.Windows.Forms.Integration.ElementHost();
            this._resolutionButtons = new WPFControls.ResolutionButtons();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this.label10);
            this._groupBox.Controls.Add(this.textBox3V);
            this._groupBox.Controls.Add(this.label11);
            this._groupBox.Controls.Add(this.textBox3U);
            this._groupBox.Controls.Add(this.label12);
            this._groupBox.Controls.Add(this.textBox3Y);
            this._groupBox.Controls.Add(this.label7);
            this._groupBox.Controls.Add(this.textBox2V);
            this._groupBox.Controls.Add(this.label8);
            this._groupBox.Controls.Add(this.textBox2U);
            this._groupBox.Controls.Add(this.label9);
            this._groupBox.Controls.Add(this.textBox2Y);
            this._groupBox.Controls.Add(this.label4);
            this._groupBox.Controls.Add(this.textBox1V);
            this._groupBox.Controls.Add(this.label5);
            this._groupBox.Controls.Add(this.textBox1U);
            this._groupBox.Controls.Add(this.label6);
            this._groupBox.Controls.Add(this.textBox1Y);
            this._groupBox.Controls.Add(this.label3);
            this._groupBox.Controls.Add(this.textBox0V);
            this._groupBox.Controls.Add(this.label2);
            this._groupBox.Controls.Add(this.textBox0U);
            this._groupBox.Controls.Add(this._color0Lbl);
            this._groupBox.Controls.Add(this.textBox0Y);
            this._groupBox.Controls.Add(this._layoutLbl);
            this._groupBox.Controls.Add(this._comboBox);
            this._groupBox.Controls.Add(this._applyButton);
            this._groupBox.Controls.Add(this._cancelBtn);
            this._groupBox.Controls.Add(this._color3Panel);
            this._groupBox.Controls.Add(this._color2Panel);
            this._groupBox.Controls.Add(this._color1Panel);
            this._groupBox.Controls.Add(this._color0Panel);
            this._groupBox.Controls.Add(this._color3Btn);
            this._groupBox.Controls.Add(this._color2Btn);
            this._groupBox.Controls.Add(this._color1Btn);
            this._groupBox.Controls.Add(this._color0Btn);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, 33);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(283, 271);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Video Test Generator Settings";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(189, 207);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "Color3 Cr";
            // 
            // textBox3V
            // 
            this.textBox3V.Location = new System.Drawing.Point(241, 204);
            this.textBox3V.MaxLength = 3;
            this.textBox3V.MaxValue = 255;
            this.textBox3V.MinValue = 0;
            this.textBox3V.Name = "textBox3V";
            this.textBox3V.Size = new System.Drawing.Size(36, 20);
            this.textBox3V.TabIndex = 32;
            this.textBox3V.Text = "128";
            this.textBox3V.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(94, 207);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 31;
            this.label11.Text = "Color3 Cb";
            // 
            // textBox3U
            // 
            this.textBox3U.Location = new System.Drawing.Point(147, 204);
            this.textBox3U.MaxLength = 3;
            this.textBox3U.MaxValue = 255;
            this.textBox3U.MinValue = 0;
            this.textBox3U.Name = "textBox3U";
            this.textBox3U.Size = new System.Drawing.Size(36, 20);
            this.textBox3U.TabIndex = 30;
            this.textBox3U.Text = "128";
            this.textBox3U.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 207);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 29;
            this.label12.Text = "Color3 Y";
            // 
            // textBox3Y
            // 
            this.textBox3Y.Location = new System.Drawing.Point(56, 204);
            this.textBox3Y.MaxLength = 3;
            this.textBox3Y.MaxValue = 255;
            this.textBox3Y.MinValue = 0;
            this.textBox3Y.Name = "textBox3Y";
            this.textBox3Y.Size = new System.Drawing.Size(36, 20);
            this.textBox3Y.TabIndex = 28;
            this.textBox3Y.Text = "16";
            this.textBox3Y.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(189, 181);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Color2 Cr";
            // 
            // textBox2V
            // 
            this.textBox2V.Location = new System.Drawing.Point(241, 178);
            this.textBox2V.MaxLength = 3;
            this.textBox2V.MaxValue = 255;
            this.textBox2V.MinValue = 0;
            this.textBox2V.Name = "textBox2V";
            this.textBox2V.Size = new System.Drawing.Size(36, 20);
            this.textBox2V.TabIndex = 26;
            this.textBox2V.Text = "128";
            this.textBox2V.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(94, 181);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Color2 Cb";
            // 
            // textBox2U
            // 
            this.textBox2U.Location = new System.Drawing.Point(147, 178);
            this.textBox2U.MaxLength = 3;
            this.textBox2U.MaxValue = 255;
            this.textBox2U.MinValue = 0;
            this.textBox2U.Name = "textBox2U";
            this.textBox2U.Size = new System.Drawing.Size(36, 20);
            this.textBox2U.TabIndex = 24;
            this.textBox2U.Text = "128";
            this.textBox2U.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Color2 Y";
            // 
            // textBox2Y
            // 
            this.textBox2Y.Location = new System.Drawing.Point(56, 178);
            this.textBox2Y.MaxLength = 3;
            this.textBox2Y.MaxValue = 255;
            this.textBox2Y.MinValue = 0;
            this.textBox2Y.Name = "textBox2Y";
            this.textBox2Y.Size = new System.Drawing.Size(36, 20);
            this.textBox2Y.TabIndex = 22;
            this.textBox2Y.Text = "16";
            this.textBox2Y.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(189, 155);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Color1 Cr";
            // 
            // textBox1V
            // 
            this.textBox1V.Location = new System.Drawing.Point(241, 152);
            this.textBox1V.MaxLength = 3;
            this.textBox1V.MaxValue = 255;
            this.textBox1V.MinValue = 0;
            this.textBox1V.Name = "textBox1V";
            this.textBox1V.Size = new System.Drawing.Size(36, 20);
            this.textBox1V.TabIndex = 20;
            this.textBox1V.Text = "128";
            this.textBox1V.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(94, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Color1 Cb";
            // 
            // textBox1U
            // 
            this.textBox1U.Location = new System.Drawing.Point(147, 152);
            this.textBox1U.MaxLength = 3;
            this.textBox1U.MaxValue = 255;
            this.textBox1U.MinValue = 0;
            this.textBox1U.Name = "textBox1U";
            this.textBox1U.Size = new System.Drawing.Size(36, 20);
            this.textBox1U.TabIndex = 18;
            this.textBox1U.Text = "128";
            this.textBox1U.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Color1 Y";
            // 
            // textBox1Y
            // 
            this.textBox1Y.Location = new System.Drawing.Point(56, 152);
            this.textBox1Y.MaxLength = 3;
            this.textBox1Y.MaxValue = 255;
            this.textBox1Y.MinValue = 0;
            this.textBox1Y.Name = "textBox1Y";
            this.textBox1Y.Size = new System.Drawing.Size(36, 20);
            this.textBox1Y.TabIndex = 16;
            this.textBox1Y.Text = "16";
            this.textBox1Y.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(189, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Color0 Cr";
            // 
            // textBox0V
            // 
            this.textBox0V.Location = new System.Drawing.Point(241, 126);
            this.textBox0V.MaxLength = 3;
            this.textBox0V.MaxValue = 255;
            this.textBox0V.MinValue = 0;
            this.textBox0V.Name = "textBox0V";
            this.textBox0V.Size = new System.Drawing.Size(36, 20);
            this.textBox0V.TabIndex = 14;
            this.textBox0V.Text = "128";
            this.textBox0V.TextChanged += new System.EventHandler(this.textBox0_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(94, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Color0 Cb";
            // 
            // textBox0U
            // 
            this.textBox0U.Location = new System.Drawing.Point(147, 126);
            this.textBox0U.MaxLength = 3;
            this.textBox0U.MaxValue = 255;
            this.textBox0U.MinValue = 0;
            this.textBox0U.Name = "textBox0U";
            this.textBox0U.Size = new System.Drawing.Size(36, 20);
            this.textBox0U.TabIndex = 12;
            this.textBox0U.Text = "128";
            this.textBox0U.TextChanged += new System.EventHandler(this.textBox0_TextChanged);
            // 
            // _color0Lbl
            // 
            this._color0Lbl.AutoSize = true;
            this._color0Lbl.Location = new System.Drawing.Point(6, 129);
            this._color0Lbl.Name = "_color0Lbl";
            this._color0Lbl.Size = new System.Drawing.Size(47, 13);
            this._color0Lbl.TabIndex = 11;
            this._color0Lbl.Text = "Color0 Y";
            // 
            // textBox0Y
            // 
            this.textBox0Y.Location = new System.Drawing.Point(56, 126);
            this.textBox0Y.MaxLength = 3;
            this.textBox0Y.MaxValue = 255;
            this.textBox0Y.MinValue = 0;
            this.textBox0Y.Name = "textBox0Y";
            this.textBox0Y.Size = new System.Drawing.Size(36, 20);
            this.textBox0Y.TabIndex = 10;
            this.textBox0Y.Text = "16";
            this.textBox0Y.TextChanged += new System.EventHandler(this.textBox0_TextChanged);
            // 
            // _layoutLbl
            // 
            this._layoutLbl.AutoSize = true;
            this._layoutLbl.ForeColor = System.Drawing.Color.White;
            this._layoutLbl.Location = new System.Drawing.Point(59, 16);
            this._layoutLbl.Name = "_layoutLbl";
            this._layoutLbl.Size = new System.Drawing.Size(39, 13);
            this._layoutLbl.TabIndex = 9;
            this._layoutLbl.Text = "Layout";
            // 
            // _comboBox
            // 
            this._comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBox.FormattingEnabled = true;
            this._comboBox.Location = new System.Drawing.Point(62, 32);
            this._comboBox.Name = "_comboBox";
            this._comboBox.Size = new System.Drawing.Size(139, 21);
            this._comboBox.TabIndex = 8;
            // 
            // _applyButton
            // 
            this._applyButton.ForeColor = System.Drawing.Color.Black;
            this._applyButton.Location = new System.Drawing.Point(120, 232);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 7;
            this._applyButton.Text = "Apply";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _cancelBtn
            // 
            this._cancelBtn.ForeColor = System.Drawing.Color.Black;
            this._cancelBtn.Location = new System.Drawing.Point(201, 232);
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.Size = new System.Drawing.Size(75, 23);
            this._cancelBtn.TabIndex = 6;
            this._cancelBtn.Text = "Close";
            this._cancelBtn.UseVisualStyleBackColor = true;
            this._cancelBtn.Click += new System.EventHandler(this._cancelBtn_Click);
            // 
            // _color3Panel
            // 
            this._color3Panel.Location = new System.Drawing.Point(243, 93);
            this._color3Panel.Name = "_color3Panel";
            this._color3Panel.Size = new System.Drawing.Size(23, 22);
            this._color3Panel.TabIndex = 5;
            // 
            // _color2Panel
            // 
            this._color2Panel.Location = new System.Drawing.Point(97, 94);
            this._color2Panel.Name = "_color2Panel";
            this._color2Panel.Size = new System.Drawing.Size(23, 22);
            this._color2Panel.TabIndex = 5;
            // 
            // _color1Panel
            // 
            this._color1Panel.Location = new System.Drawing.Point(243, 61);
            this._color1Panel.Name = "_color1Panel";
            this._color1Panel.Size = new System.Drawing.Size(23, 22);
            this._color1Panel.TabIndex = 5;
            // 
            // _color0Panel
            // 
            this._color0Panel.Location = new System.Drawing.Point(97, 62);
            this._color0Panel.Name = "_color0Panel";
            this._color0Panel.Size = new System.Drawing.Size(23, 22);
            this._color0Panel.TabIndex = 4;
            // 
            // _color3Btn
            // 
            this._color3Btn.ForeColor = System.Drawing.Color.Black;
            this._color3Btn.Location = new System.Drawing.Point(161, 92);
            this._color3Btn.Name = "_color3Btn";
            this._color3Btn.Size = new System.Drawing.Size(75, 23);
            this._color3Btn.TabIndex = 3;
            this._color3Btn.Text = "Color 3";
            this._color3Btn.UseVisualStyleBackColor = true;
            this._color3Btn.Click += new System.EventHandler(this._color3Btn_Click);
            // 
            // _color2Btn
            // 
            this._color2Btn.ForeColor = System.Drawing.Color.Black;
            this._color2Btn.Location = new System.Drawing.Point(15, 93);
            this._color2Btn.Name = "_color2Btn";
            this._color2Btn.Size = new System.Drawing.Size(75, 23);
            this._color2Btn.TabIndex = 2;
            this._color2Btn.Text = "Color 2";
            this._color2Btn.UseVisualStyleBackColor = true;
            this._color2Btn.Click += new System.EventHandler(this._color2Btn_Click);
            // 
            // _color1Btn
            // 
            this._color1Btn.ForeColor = System.Drawing.Color.Black;
            this._color1Btn.Location = new System.Drawing.Point(161, 61);
            this._color1Btn.Name = "_color1Btn";
            this._color1Btn.Size = new System.Drawing.Size(75, 23);
            this._color1Btn.TabIndex = 1;
            this._color1Btn.Text = "Color 1";
            this._color1Btn.UseVisualStyleBackColor = true;
            this._color1Btn.Click += new System.EventHandler(this._color1Btn_Click);
            // 
            // _color0Btn
            // 
            this._color0Btn.ForeColor = System.Drawing.Color.Black;
            this._color0Btn.Location = new System.Drawing.Point(15, 62);
            this._color0Btn.Name = "_color0Btn";
            this._color0Btn.Size = new System.Drawing.Size(75, 23);
            this._color0Btn.TabIndex = 0;
            this._color0Btn.Text = "Color 0";
            this._color0Btn.UseVisualStyleBackColor = true;
            this._color0Btn.Click += new System.EventHandler(this._color0Btn_Click);
            // 
            // _resolutionElementHost
            // 
            this._resolutionElementHost.Location = new System.Drawing.Point(164, 1);
            this._resolutionElementHost.Name = "_resolutionElementHost";
            this._resolutionElementHost.Size = new System.Drawing.Size(113, 36);
            this._resolutionElementHost.TabIndex = 37;
            this._resolutionElementHost.Text = "elementHost1";
            this._resolutionElementHost.Child = this._resolutionButtons;
            // 
            // VTG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 290);
            this.Controls.Add(this._resolutionElementHost);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(290, 328);
            this.MinimumSize = new System.Drawing.Size(290, 328);
            this.Name = "VTG";
            this.Text = "VTG";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
