namespace LorbeDex.UI.Modules
{
    partial class PresetsBrowser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox _sampleRateCmbBox;
        private LabMUStudio_Common.Utils.NumericTextBox _audioBitrateTxtBox;
        private LabMUStudio_Common.Utils.NumericTextBox _videoBitrateTxtBox;
        private LabMUStudio_Common.Utils.NumericTextBox _widthTxtBox;
        private LabMUStudio_Common.Utils.NumericTextBox _heightTxtBox;
        private System.Windows.Forms.Label _sampleRateLbl;
        private System.Windows.Forms.Label _audioBitrateLbl;
        private System.Windows.Forms.Label _videoBitrateLbl;
        private System.Windows.Forms.Label _widthLbl;
        private System.Windows.Forms.Label _heightLbl;
        private System.Windows.Forms.Button _cancelBtn;
        private System.Windows.Forms.Button _applyBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._sampleRateCmbBox = new System.Windows.Forms.ComboBox();
            this._sampleRateLbl = new System.Windows.Forms.Label();
            this._audioBitrateLbl = new System.Windows.Forms.Label();
            this._videoBitrateLbl = new System.Windows.Forms.Label();
            this._widthLbl = new System.Windows.Forms.Label();
            this._heightLbl = new System.Windows.Forms.Label();
            this._cancelBtn = new System.Windows.Forms.Button();
            this._applyBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._heightTxtBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._widthTxtBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._videoBitrateTxtBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._audioBitrateTxtBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this.SuspendLayout();
            // 
            // _sampleRateCmbBox
            // 
            this._sampleRateCmbBox.FormattingEnabled = true;
            this._sampleRateCmbBox.Location = new System.Drawing.Point(80, 11);
            this._sampleRateCmbBox.Name = "_sampleRateCmbBox";
            this._sampleRateCmbBox.Size = new System.Drawing.Size(66, 21);
            this._sampleRateCmbBox.TabIndex = 0;            
            // 
            // _sampleRateLbl
            // 
            this._sampleRateLbl.AutoSize = true;
            this._sampleRateLbl.Location = new System.Drawing.Point(5, 14);
            this._sampleRateLbl.Name = "_sampleRateLbl";
            this._sampleRateLbl.Size = new System.Drawing.Size(68, 13);
            this._sampleRateLbl.TabIndex = 7;
            this._sampleRateLbl.Text = "Sample Rate";
            // 
            // _audioBitrateLbl
            // 
            this._audioBitrateLbl.AutoSize = true;
            this._audioBitrateLbl.Location = new System.Drawing.Point(6, 41);
            this._audioBitrateLbl.Name = "_audioBitrateLbl";
            this._audioBitrateLbl.Size = new System.Drawing.Size(67, 13);
            this._audioBitrateLbl.TabIndex = 8;
            this._audioBitrateLbl.Text = "Audio Bitrate";
            // 
            // _videoBitrateLbl
            // 
            this._videoBitrateLbl.AutoSize = true;
            this._videoBitrateLbl.Location = new System.Drawing.Point(6, 67);
            this._videoBitrateLbl.Name = "_videoBitrateLbl";
            this._videoBitrateLbl.Size = new System.Drawing.Size(67, 13);
            this._videoBitrateLbl.TabIndex = 9;
            this._videoBitrateLbl.Text = "Video Bitrate";
            // 
            // _widthLbl
            // 
            this._widthLbl.AutoSize = true;
            this._widthLbl.Location = new System.Drawing.Point(208, 14);
            this._widthLbl.Name = "_widthLbl";
            this._widthLbl.Size = new System.Drawing.Size(35, 13);
            this._widthLbl.TabIndex = 10;
            this._widthLbl.Text = "Width";
            // 
            // _heightLbl
            // 
            this._heightLbl.AutoSize = true;
            this._heightLbl.Location = new System.Drawing.Point(208, 41);
            this._heightLbl.Name = "_heightLbl";
            this._heightLbl.Size = new System.Drawing.Size(38, 13);
            this._heightLbl.TabIndex = 11;
            this._heightLbl.Text = "Height";
            // 
            // _cancelBtn
            // 
            this._cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelBtn.Location = new System.Drawing.Point(292, 92);
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.Size = new System.Drawing.Size(64, 23);
            this._cancelBtn.TabIndex = 6;
            this._cancelBtn.Text = "Cancelar";
            this._cancelBtn.UseVisualStyleBackColor = true;
            this._cancelBtn.Click += new System.EventHandler(this._cancelBtn_Click);
            // 
            // _applyBtn
            // 
            this._applyBtn.Location = new System.Drawing.Point(222, 92);
            this._applyBtn.Name = "_applyBtn";
            this._applyBtn.Size = new System.Drawing.Size(64, 23);
            this._applyBtn.TabIndex = 5;
            this._applyBtn.Text = "OK";
            this._applyBtn.UseVisualStyleBackColor = true;
            this._applyBtn.Click += new System.EventHandler(this._applyBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(148, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "[32,128]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "[100,5000]";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "[160,1024]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(300, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "[90,576]";
            // 
            // _heightTxtBox
            // 
            this._heightTxtBox.Location = new System.Drawing.Point(249, 38);
            this._heightTxtBox.MaxValue = 576;
            this._heightTxtBox.MinValue = 90;
            this._heightTxtBox.Name = "_heightTxtBox";
            this._heightTxtBox.Size = new System.Drawing.Size(50, 20);
            this._heightTxtBox.TabIndex = 4;
            // 
            // _widthTxtBox
            // 
            this._widthTxtBox.Location = new System.Drawing.Point(249, 12);
            this._widthTxtBox.MaxValue = 1024;
            this._widthTxtBox.MinValue = 160;
            this._widthTxtBox.Name = "_widthTxtBox";
            this._widthTxtBox.Size = new System.Drawing.Size(50, 20);
            this._widthTxtBox.TabIndex = 3;
            // 
            // _videoBitrateTxtBox
            // 
            this._videoBitrateTxtBox.Location = new System.Drawing.Point(80, 64);
            this._videoBitrateTxtBox.MaxValue = 5000;
            this._videoBitrateTxtBox.MinValue = 100;
            this._videoBitrateTxtBox.Name = "_videoBitrateTxtBox";
            this._videoBitrateTxtBox.Size = new System.Drawing.Size(66, 20);
            this._videoBitrateTxtBox.TabIndex = 2;
            // 
            // _audioBitrateTxtBox
            // 
            this._audioBitrateTxtBox.Location = new System.Drawing.Point(80, 38);
            this._audioBitrateTxtBox.MaxValue = 128;
            this._audioBitrateTxtBox.MinValue = 32;
            this._audioBitrateTxtBox.Name = "_audioBitrateTxtBox";
            this._audioBitrateTxtBox.Size = new System.Drawing.Size(66, 20);
            this._audioBitrateTxtBox.TabIndex = 1;
            // 
            // PresetsBrowser
            // 
            this.AcceptButton = this._applyBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelBtn;
            this.ClientSize = new System.Drawing.Size(363, 120);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._applyBtn);
            this.Controls.Add(this._cancelBtn);
            this.Controls.Add(this._heightLbl);
            this.Controls.Add(this._widthLbl);
            this.Controls.Add(this._videoBitrateLbl);
            this.Controls.Add(this._audioBitrateLbl);
            this.Controls.Add(this._sampleRateLbl);
            this.Controls.Add(this._heightTxtBox);
            this.Controls.Add(this._widthTxtBox);
            this.Controls.Add(this._videoBitrateTxtBox);
            this.Controls.Add(this._audioBitrateTxtBox);
            this.Controls.Add(this._sampleRateCmbBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PresetsBrowser";
            this.Text = "PresetsBrowser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
