/*
 * Shows a small dialog for naming a new input or output and choosing video or audio, or, in rename
 * mode, for changing only the name. The constructors build the controls, apply localized texts and
 * choose input or output icons; IOName then seeds the name box. OK and Enter in the name box both
 * run closeAndSave, which stores the id, name and type, sets OK and disposes the form; Cancel and
 * closing the window end with Cancel. The radio buttons rebuild the name box from a "video_" or
 * "audio_" prefix plus the stored name.
 */
using System;
namespace LorbeDex.UI
{
    using System.Windows.Forms;
    using System.Drawing;
    using LabMUStudio_Common.Utils;

    /// <summary>
    /// Description of AddIO.
    /// </summary>
    public class AddIO : Form
    {
        #region Attributes
        
        /// <summary>
        /// Stands for the id of the new IO
        /// </summary>
        /// <type>String</type>
        private string _id = null;
        /// <summary>
        /// Stands for the type of the new IO
        /// </summary>
        /// <type>String</type>
        private string _type = null;
        /// <summary>
        /// Stands for the name of the new IO
        /// </summary>
        /// <type>String</type>
        private string _name = null;
        /// <summary>
        /// Tells whether the dialog only renames an existing IO
        /// </summary>
        /// <type>bool</type>
        private bool _rename;

        #endregion Attributes

        #region InitializeComponent

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIO));
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._videoRadioButton = new System.Windows.Forms.RadioButton();
            this._audioRadioButton = new System.Windows.Forms.RadioButton();
            this._videoPictureBox = new System.Windows.Forms.PictureBox();
            this._audioPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._videoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._audioPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _nameTextBox
            // 
            this._nameTextBox.Location = new System.Drawing.Point(49, 8);
            this._nameTextBox.MaxLength = 24;
            this._nameTextBox.Name = "_nameTextBox";
            this._nameTextBox.Size = new System.Drawing.Size(171, 20);
            this._nameTextBox.TabIndex = 15;
            this._nameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nameTxtBox_KeyUp);
            // 
            // _nameLabel
            // 
            this._nameLabel.AutoSize = true;
            this._nameLabel.Location = new System.Drawing.Point(8, 11);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(35, 13);
            this._nameLabel.TabIndex = 10;
            this._nameLabel.Text = "Name";
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(145, 127);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 17;
            this._cancelButton.Text = "button2";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(64, 127);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 16;
            this._okButton.Text = "button1";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _videoRadioButton
            // 
            this._videoRadioButton.AutoSize = true;
            this._videoRadioButton.Checked = true;
            this._videoRadioButton.Location = new System.Drawing.Point(43, 39);
            this._videoRadioButton.Name = "_videoRadioButton";
            this._videoRadioButton.Size = new System.Drawing.Size(85, 17);
            this._videoRadioButton.TabIndex = 18;
            this._videoRadioButton.TabStop = true;
            this._videoRadioButton.Tag = "video";
            this._videoRadioButton.Text = "radioButton1";
            this._videoRadioButton.UseVisualStyleBackColor = true;
            this._videoRadioButton.CheckedChanged += new System.EventHandler(this._videoRadioButton_CheckedChanged);
            // 
            // _audioRadioButton
            // 
            this._audioRadioButton.AutoSize = true;
            this._audioRadioButton.Location = new System.Drawing.Point(133, 39);
            this._audioRadioButton.Name = "_audioRadioButton";
            this._audioRadioButton.Size = new System.Drawing.Size(85, 17);
            this._audioRadioButton.TabIndex = 19;
            this._audioRadioButton.Tag = "audio";
            this._audioRadioButton.Text = "radioButton2";
            this._audioRadioButton.UseVisualStyleBackColor = true;
            this._audioRadioButton.CheckedChanged += new System.EventHandler(this._audioRadioButton_CheckedChanged);
            // 
            // _videoPictureBox
            // 
            this._videoPictureBox.Location = new System.Drawing.Point(36, 62);
            this._videoPictureBox.Name = "_videoPictureBox";
            this._videoPictureBox.Size = new System.Drawing.Size(67, 53);
            this._videoPictureBox.TabIndex = 20;
            this._videoPictureBox.TabStop = false;
            // 
            // _audioPictureBox
            // 
            this._audioPictureBox.Location = new System.Drawing.Point(126, 62);
            this._audioPictureBox.Name = "_audioPictureBox";
            this._audioPictureBox.Size = new System.Drawing.Size(67, 53);
            this._audioPictureBox.TabIndex = 21;
            this._audioPictureBox.TabStop = false;
            // 
            // AddIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 158);
            this.Controls.Add(this._audioPictureBox);
            this.Controls.Add(this._videoPictureBox);
            this.Controls.Add(this._audioRadioButton);
            this.Controls.Add(this._videoRadioButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._nameTextBox);
            this.Controls.Add(this._nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddIO_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this._videoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._audioPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox _nameTextBox;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.RadioButton _videoRadioButton;
        private System.Windows.Forms.RadioButton _audioRadioButton;
        private System.Windows.Forms.PictureBox _videoPictureBox;
        private System.Windows.Forms.PictureBox _audioPictureBox;
        #endregion

        #endregion InitializeComponent
        
        #region Constructor

        /// <summary>
        /// Includes the designer with all its components and initialized the language
        /// </summary>
        public AddIO(EngineNode type)
        {
            // InitializeComponent must run first, because InitializeLanguageLabels and the image
            // lines below write to controls that it creates.
            InitializeComponent();
            this.InitializeLanguageLabels();
            this._rename = false;
            // EngineNode.Input (what the callers pass for an input) gets the input images. Every
            // other value gets the output images.
            if (type == EngineNode.Input) {
                this._videoPictureBox.Image = CommonFunctions.OtherImages("littleVideoInput");
                this._audioPictureBox.Image = CommonFunctions.OtherImages("littleAudioInput");
            } else {
                this._videoPictureBox.Image = CommonFunctions.OtherImages("littleVideoOutput");
                this._audioPictureBox.Image = CommonFunctions.OtherImages("littleAudioOutput");
            }
        }

        /// <summary>
        /// Includes the designer with all its components and initialized the language with rename
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rename"></param>
        public AddIO(EngineNode type, bool rename)
        {
            // Same setup as the one-argument constructor, plus the rename flag, which changes how
            // IOName fills the name box.
            InitializeComponent();
            this.InitializeLanguageLabels();
            this._rename = rename;
            
            if (type == EngineNode.Input) {
                this._videoPictureBox.Image = CommonFunctions.OtherImages("littleVideoInput");
                this._audioPictureBox.Image = CommonFunctions.OtherImages("littleAudioInput");
            } else {
                this._videoPictureBox.Image = CommonFunctions.OtherImages("littleVideoOutput");
                this._audioPictureBox.Image = CommonFunctions.OtherImages("littleAudioOutput");
            }
            
            
            // In rename mode the type can't be changed, so only the name box stays usable and
            // closeAndSave reads the type from the video button, which the designer checks by
            // default.
            if (this._rename)
            {
                this._videoPictureBox.Enabled = false;
                this._audioPictureBox.Enabled = false;
                this._videoRadioButton.Enabled = false;
                this._audioRadioButton.Enabled = false;
            }
        }
        #endregion

        #region InitializeLanguageLabels
        
        /// <summary>
        /// Changes names of different titles
        /// </summary>
        private void InitializeLanguageLabels()
        {
            // Replaces the designer placeholder texts such as "button1" and "radioButton1" with
            // the localized labels.
            this.Text = Properties.Labels.IOTitle;
            this._okButton.Text = Properties.Labels.Ok;
            this._cancelButton.Text = Properties.Labels.Cancel;
            this._nameLabel.Text = Properties.Labels.Name;
            this._videoRadioButton.Text = Properties.Labels.Video;
            this._audioRadioButton.Text = Properties.Labels.Audio;
        }
        #endregion

        #region IOName

        /// <summary>
        /// The name of the IO
        /// </summary>
        public string IOName {
            get { return _name; }
            // Outside rename mode the text gets a "video_" prefix even if audio is checked, so
            // IOName = "cam" shows "video_cam"; in rename mode "cam" is shown unchanged. The
            // stored _name keeps no prefix.
            set {
                this._name = value;
                if (!_rename) {
                    this._nameTextBox.Text = "video_" + _name;
                } else {
                    this._nameTextBox.Text = _name;
                }
            }
        }
        #endregion

        #region IOType

        /// <summary>
        /// The type of the IO
        /// </summary>
        public string IOType {
            // Stays null until OK succeeds, then holds the checked button's Tag, "video" or
            // "audio".
            get { return _type; }
        }
        #endregion

        #region IOId

        /// <summary>
        /// The Id of the IO
        /// </summary>
        public string IOId {
            // Stays null until OK succeeds; closeAndSave generates a fresh id on each accepted OK,
            // in rename mode as well.
            get { return _id; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles Click event on _okButton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _okButton_Click(object sender, System.EventArgs e)
        {
            closeAndSave();
        }

        /// <summary>
        /// Closes the form updating the information
        /// </summary>
        private void closeAndSave()
        {
            // Any exception raised while saving is caught and ignored, so the dialog then stays
            // open without a message.
            try {
                // An empty name shows the EmptyFields message and keeps the dialog open, leaving
                // the id, name and type unchanged.
                if (!_nameTextBox.Text.Equals(String.Empty)) {
                    _id = CommonFunctions.GenerateId();
                    // The saved name is the box text as typed, prefix included, so "video_cam" is
                    // stored rather than the "cam" given to IOName.
                    _name = _nameTextBox.Text;
                    if (_videoRadioButton.Checked) {
                        _type = (string)_videoRadioButton.Tag;
                    } else {
                        _type = (string)_audioRadioButton.Tag;
                    }
                    // DialogResult is set before Dispose, so it is already OK when the form closes
                    // and the FormClosed handler leaves it as it is.
                    DialogResult = DialogResult.OK;
                    this.Dispose();
                } else {
                    MessageBox.Show(Properties.Messages.EmptyFields, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } catch  {
            }
        }

        /// <summary>
        /// Handles Click event on _cancelButton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Handles FormClosed event of the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddIO_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a close that no button handled, such as the window's close box, still has None
            // here; it is turned into Cancel.
            if (this.DialogResult == DialogResult.None) {
                this.DialogResult = DialogResult.Cancel;
                this.Dispose();
            }
        }

        /// <summary>
        /// Handles KeyUp event of nameTxtBox if Enter is pressed the okButton is hitted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void nameTxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Because KeyUp is used, saving happens when Enter is released, through the same
            // checks as the OK button.
            if (e.KeyCode == Keys.Return) {
               closeAndSave();
            }
        }

        
        /// <summary>
        /// The box text is replaced by the prefix plus the stored _name, discarding any edits typed
        /// by hand; if IOName was never set, _name is null and the text becomes just "video_".
        /// </summary>
        void _videoRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _nameTextBox.Text = "video_" + _name;
        }

        /// <summary>
        /// Mirrors the video handler with the "audio_" prefix, so switching to audio after IOName =
        /// "cam" shows "audio_cam".
        /// </summary>
        void _audioRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _nameTextBox.Text = "audio_" + _name;
        }
        #endregion
    }
}
