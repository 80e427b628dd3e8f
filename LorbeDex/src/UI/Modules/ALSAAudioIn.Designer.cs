namespace LorbeDex.UI.Modules
{
    partial class ALSAAudioIn
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.Integration.ElementHost _elementHost;
        WPFControls.SliderControl _volumeSlider;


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
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._elementHost = new System.Windows.Forms.Integration.ElementHost();
            this._volumeSlider = new WPFControls.SliderControl();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._elementHost);
            this._groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, 0);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(157, 176);
            this._groupBox.TabIndex = 1;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Input Gain";
            // 
            // _elementHost
            // 
            this._elementHost.Location = new System.Drawing.Point(65, 37);
            this._elementHost.Name = "_elementHost";
            this._elementHost.Size = new System.Drawing.Size(49, 125);
            this._elementHost.TabIndex = 4;
            this._elementHost.Child = this._volumeSlider; // SLIDER
            // 
            // ALSAAudioIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(160, 174);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(176, 212);
            this.MinimumSize = new System.Drawing.Size(176, 212);
            this.Name = "ALSAAudioIn";
            this.Text = "ALSAAudioIn";
            this._groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
