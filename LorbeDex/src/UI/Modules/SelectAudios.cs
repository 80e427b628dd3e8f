/*
 * A modal dialog that edits an audio selection kept as the decimal string of a bit mask. The
 * constructor parses the incoming string and ticks the matching checkboxes. The two CheckedChanged
 * handlers keep the digital input apart from the four embedded audios: checking one side clears
 * the other. Apply packs the checkboxes back into a mask, stores its decimal string and closes
 * with OK. Close returns Cancel and leaves the stored string as it was, so the caller reads
 * AudioMaskParameter after the dialog closes.
 */
using System;
using System.Windows.Forms;
using LorbeDex.Properties;

namespace LorbeDex.UI.Modules {
    public class SelectAudios : Form {
        #region Class Consts

        // AUDIO
        private const byte AUDIO0 = 0x00;
        /// <summary>
        /// Each flag is one bit: Audio 1 to 4 use 1, 2, 4 and 8, so any mix of embedded audios ORs
        /// into 0–15. Digital uses 16 and does not overlap them.
        /// </summary>
        private const byte AUDIO1 = 0x01;
        private const byte AUDIO2 = 0x02;
        private const byte AUDIO3 = 0x04;
        private const byte AUDIO4 = 0x08;
        private const byte AUDIOD = 0x10;

        #endregion

        #region Class Member Variables

        /// <summary>
        /// Holds the incoming mask string until the constructor has read it, and the new mask after
        /// Apply.
        /// </summary>
        private String _audioMaskParameter = "";

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _embeddedGroupBox;
        private System.Windows.Forms.Button _applyBtn;
        private System.Windows.Forms.Button _cancelBtn;
        private System.Windows.Forms.CheckBox _audioCheckBox4;
        private System.Windows.Forms.CheckBox _audioCheckBox3;
        private System.Windows.Forms.CheckBox _audioCheckBox2;
        private System.Windows.Forms.CheckBox _audioCheckBox1;
        private System.Windows.Forms.GroupBox _digitalGroupBox;
        private System.Windows.Forms.CheckBox _audioCheckBoxD;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAudios));
            this._embeddedGroupBox = new System.Windows.Forms.GroupBox();
            this._audioCheckBox4 = new System.Windows.Forms.CheckBox();
            this._audioCheckBox3 = new System.Windows.Forms.CheckBox();
            this._audioCheckBox2 = new System.Windows.Forms.CheckBox();
            this._audioCheckBox1 = new System.Windows.Forms.CheckBox();
            this._applyBtn = new System.Windows.Forms.Button();
            this._cancelBtn = new System.Windows.Forms.Button();
            this._digitalGroupBox = new System.Windows.Forms.GroupBox();
            this._audioCheckBoxD = new System.Windows.Forms.CheckBox();
            this._embeddedGroupBox.SuspendLayout();
            this._digitalGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _embeddedGroupBox
            // 
            this._embeddedGroupBox.Controls.Add(this._audioCheckBox4);
            this._embeddedGroupBox.Controls.Add(this._audioCheckBox3);
            this._embeddedGroupBox.Controls.Add(this._audioCheckBox2);
            this._embeddedGroupBox.Controls.Add(this._audioCheckBox1);
            this._embeddedGroupBox.Location = new System.Drawing.Point(3, 29);
            this._embeddedGroupBox.Name = "_embeddedGroupBox";
            this._embeddedGroupBox.Size = new System.Drawing.Size(108, 114);
            this._embeddedGroupBox.TabIndex = 0;
            this._embeddedGroupBox.TabStop = false;
            this._embeddedGroupBox.Text = "Embedded";
            // 
            // _audioCheckBox4
            // 
            this._audioCheckBox4.AutoSize = true;
            this._audioCheckBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._audioCheckBox4.Location = new System.Drawing.Point(6, 88);
            this._audioCheckBox4.Name = "_audioCheckBox4";
            this._audioCheckBox4.Size = new System.Drawing.Size(62, 17);
            this._audioCheckBox4.TabIndex = 3;
            this._audioCheckBox4.Text = "Audio 4";
            this._audioCheckBox4.UseVisualStyleBackColor = true;
            this._audioCheckBox4.CheckedChanged += new System.EventHandler(this._audioCheckBox_CheckedChanged);
            // 
            // _audioCheckBox3
            // 
            this._audioCheckBox3.AutoSize = true;
            this._audioCheckBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._audioCheckBox3.Location = new System.Drawing.Point(6, 65);
            this._audioCheckBox3.Name = "_audioCheckBox3";
            this._audioCheckBox3.Size = new System.Drawing.Size(62, 17);
            this._audioCheckBox3.TabIndex = 2;
            this._audioCheckBox3.Text = "Audio 3";
            this._audioCheckBox3.UseVisualStyleBackColor = true;
            this._audioCheckBox3.CheckedChanged += new System.EventHandler(this._audioCheckBox_CheckedChanged);
            // 
            // _audioCheckBox2
            // 
            this._audioCheckBox2.AutoSize = true;
            this._audioCheckBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._audioCheckBox2.Location = new System.Drawing.Point(6, 42);
            this._audioCheckBox2.Name = "_audioCheckBox2";
            this._audioCheckBox2.Size = new System.Drawing.Size(62, 17);
            this._audioCheckBox2.TabIndex = 1;
            this._audioCheckBox2.Text = "Audio 2";
            this._audioCheckBox2.UseVisualStyleBackColor = true;
            this._audioCheckBox2.CheckedChanged += new System.EventHandler(this._audioCheckBox_CheckedChanged);
            // 
            // _audioCheckBox1
            // 
            this._audioCheckBox1.AutoSize = true;
            this._audioCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._audioCheckBox1.Location = new System.Drawing.Point(6, 19);
            this._audioCheckBox1.Name = "_audioCheckBox1";
            this._audioCheckBox1.Size = new System.Drawing.Size(62, 17);
            this._audioCheckBox1.TabIndex = 0;
            this._audioCheckBox1.Text = "Audio 1";
            this._audioCheckBox1.UseVisualStyleBackColor = true;
            this._audioCheckBox1.CheckedChanged += new System.EventHandler(this._audioCheckBox_CheckedChanged);
            // 
            // _applyBtn
            // 
            this._applyBtn.Location = new System.Drawing.Point(69, 149);
            this._applyBtn.Name = "_applyBtn";
            this._applyBtn.Size = new System.Drawing.Size(75, 23);
            this._applyBtn.TabIndex = 1;
            this._applyBtn.Text = "Apply";
            this._applyBtn.UseVisualStyleBackColor = true;
            this._applyBtn.Click += new System.EventHandler(this._applyBtn_Click);
            // 
            // _cancelBtn
            // 
            this._cancelBtn.Location = new System.Drawing.Point(150, 149);
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.Size = new System.Drawing.Size(75, 23);
            this._cancelBtn.TabIndex = 2;
            this._cancelBtn.Text = "Close";
            this._cancelBtn.UseVisualStyleBackColor = true;
            this._cancelBtn.Click += new System.EventHandler(this._cancelBtn_Click);
            // 
            // _digitalGroupBox
            // 
            this._digitalGroupBox.Controls.Add(this._audioCheckBoxD);
            this._digitalGroupBox.Location = new System.Drawing.Point(117, 29);
            this._digitalGroupBox.Name = "_digitalGroupBox";
            this._digitalGroupBox.Size = new System.Drawing.Size(108, 114);
            this._digitalGroupBox.TabIndex = 3;
            this._digitalGroupBox.TabStop = false;
            this._digitalGroupBox.Text = "Digital Audio";
            // 
            // _audioCheckBoxD
            // 
            this._audioCheckBoxD.AutoSize = true;
            this._audioCheckBoxD.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._audioCheckBoxD.Location = new System.Drawing.Point(6, 19);
            this._audioCheckBoxD.Name = "_audioCheckBoxD";
            this._audioCheckBoxD.Size = new System.Drawing.Size(85, 30);
            this._audioCheckBoxD.TabIndex = 0;
            this._audioCheckBoxD.Text = "Digital Audio\r\nInput";
            this._audioCheckBoxD.UseVisualStyleBackColor = true;
            this._audioCheckBoxD.CheckedChanged += new System.EventHandler(this._audioCheckBoxD_CheckedChanged);
            // 
            // SelectAudios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 175);
            this.Controls.Add(this._digitalGroupBox);
            this.Controls.Add(this._cancelBtn);
            this.Controls.Add(this._applyBtn);
            this.Controls.Add(this._embeddedGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectAudios";
            this.Text = "Select Audios";
            this._embeddedGroupBox.ResumeLayout(false);
            this._embeddedGroupBox.PerformLayout();
            this._digitalGroupBox.ResumeLayout(false);
            this._digitalGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectAudios(String audioMaskParameter) {
            // Must be stored before InitializeCheckBoxes, which parses it. The controls it ticks
            // only exist once InitializeComponent has run.
            _audioMaskParameter = audioMaskParameter;
            InitializeComponent();
            InitilizeLanguageLabels();
            InitializeCheckBoxes();
        }

        #region Class Private Methods

        /// <summary>
        /// Initializes checkbox marks
        /// </summary>
        private void InitializeCheckBoxes() {
            long AudioMask = LabMUStudio_Common.Utils.CommonFunctions.convertToInt32(_audioMaskParameter);

            // Only a mask of exactly 16 selects digital. Any other value goes to the embedded
            // branch, where bit 16 is ignored: 17 ticks only Audio 1.
            if(AudioMask == AUDIOD) {
                // Detached so that setting the initial state does not run the exclusivity handler.
                _audioCheckBoxD.CheckedChanged -= _audioCheckBoxD_CheckedChanged;

                _audioCheckBoxD.Checked = true;

                _audioCheckBoxD.CheckedChanged += _audioCheckBoxD_CheckedChanged;
            }
            else {
                // Detached so that each assignment below does not fire the handler, which could
                // uncheck digital.
                _audioCheckBox1.CheckedChanged -= _audioCheckBox_CheckedChanged;
                _audioCheckBox2.CheckedChanged -= _audioCheckBox_CheckedChanged;
                _audioCheckBox3.CheckedChanged -= _audioCheckBox_CheckedChanged;
                _audioCheckBox4.CheckedChanged -= _audioCheckBox_CheckedChanged;

                // Any nonzero masked bit gives true. For example, mask 5 (4|1) ticks Audio 3 and
                // Audio 1.
                _audioCheckBox4.Checked = Convert.ToBoolean(AudioMask & AUDIO4);
                _audioCheckBox3.Checked = Convert.ToBoolean(AudioMask & AUDIO3);
                _audioCheckBox2.Checked = Convert.ToBoolean(AudioMask & AUDIO2);
                _audioCheckBox1.Checked = Convert.ToBoolean(AudioMask & AUDIO1);

                _audioCheckBox1.CheckedChanged += _audioCheckBox_CheckedChanged;
                _audioCheckBox2.CheckedChanged += _audioCheckBox_CheckedChanged;
                _audioCheckBox3.CheckedChanged += _audioCheckBox_CheckedChanged;
                _audioCheckBox4.CheckedChanged += _audioCheckBox_CheckedChanged;

            }
        }

        /// <summary>
        /// Sets labels in application language
        /// </summary>
        private void InitilizeLanguageLabels() {
            Text = Labels.SelectAudios;

            _embeddedGroupBox.Text = Labels.Embedded;
            _digitalGroupBox.Text = Labels.DigitalAudio;

            _audioCheckBoxD.Text = Labels.DigitalAudio + "\r\n" + Labels.Input;

            _applyBtn.Text = Labels.Accept;
            _cancelBtn.Text = Labels.Close;
        }

        #endregion

        #region Class Public Methods
        /// <summary>
        /// AudioMask selected with the set of checkboxes
        /// </summary>
        public String AudioMaskParameter {
            // Setting this after construction does not refresh the checkboxes; only Apply rebuilds
            // the value from them.
            set { _audioMaskParameter = value; }
            get { return _audioMaskParameter; }
        }

        #endregion

        #region UIControls Events

        /// <summary>
        /// Save current settings for all checkboxes and try to close form
        /// </summary>
        private void _applyBtn_Click(object sender, EventArgs e) {
            // Audio 1 needs no multiplier because its flag is 1. Audio 2 and Audio 4 checked give
            // 2|8 = 10. Because the handlers keep the two groups apart, the result is 16 or a
            // value in 0–15.
            long tmpRes = Convert.ToInt32(_audioCheckBox4.Checked) * AUDIO4 |
                        Convert.ToInt32(_audioCheckBox3.Checked) * AUDIO3 |
                        Convert.ToInt32(_audioCheckBox2.Checked) * AUDIO2 |
                        Convert.ToInt32(_audioCheckBox1.Checked) |
                        Convert.ToInt32(_audioCheckBoxD.Checked) * AUDIOD;

            // Every branch stores the same number as a decimal string: nothing checked gives "0"
            // and digital alone gives "16".
            if(tmpRes == AUDIO0)
                _audioMaskParameter = AUDIO0.ToString();
            else if(tmpRes == AUDIOD)
                _audioMaskParameter = AUDIOD.ToString();
            else
                _audioMaskParameter = tmpRes.ToString();

            // Setting DialogResult on a form shown with ShowDialog closes it, and the caller
            // receives OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Tries to close form
        /// </summary>
        private void _cancelBtn_Click(object sender, EventArgs e) {
            // The stored mask is not touched, so the caller still sees the string passed to the
            // constructor.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Raised when Digital checkbox state has been changed
        /// </summary>
        private void _audioCheckBoxD_CheckedChanged(object sender, EventArgs e) {
            // Unchecking digital leaves the embedded boxes as they are.
            if(!_audioCheckBoxD.Checked) return;

            // Without detaching, clearing Audio 1 while Audio 2 was still checked would fire the
            // embedded handler, and that handler would uncheck digital again.
            _audioCheckBox1.CheckedChanged -= _audioCheckBox_CheckedChanged;
            _audioCheckBox2.CheckedChanged -= _audioCheckBox_CheckedChanged;
            _audioCheckBox3.CheckedChanged -= _audioCheckBox_CheckedChanged;
            _audioCheckBox4.CheckedChanged -= _audioCheckBox_CheckedChanged;

            _audioCheckBox1.Checked =
                _audioCheckBox2.Checked =
                    _audioCheckBox3.Checked =
                        _audioCheckBox4.Checked = false;

            _audioCheckBox1.CheckedChanged += _audioCheckBox_CheckedChanged;
            _audioCheckBox2.CheckedChanged += _audioCheckBox_CheckedChanged;
            _audioCheckBox3.CheckedChanged += _audioCheckBox_CheckedChanged;
            _audioCheckBox4.CheckedChanged += _audioCheckBox_CheckedChanged;
        }

        /// <summary>
        /// Raised when one of Audio checkboxes state has been changed
        /// </summary>
        private void _audioCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Acts only when at least one embedded box ends up checked. Unchecking the last one
            // leaves digital off, so Apply would yield 0.
            if(!_audioCheckBox1.Checked && !_audioCheckBox2.Checked &&
               !_audioCheckBox3.Checked && !_audioCheckBox4.Checked) return;

            // Detached so that unchecking digital does not re-enter the digital handler.
            _audioCheckBoxD.CheckedChanged -= _audioCheckBoxD_CheckedChanged;

            _audioCheckBoxD.Checked = false;

            _audioCheckBoxD.CheckedChanged += _audioCheckBoxD_CheckedChanged;

        }

        #endregion
    }
}
