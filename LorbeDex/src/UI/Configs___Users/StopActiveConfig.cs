/*
 * Asks the user whether to stop the configuration that is running, and offers to save its current
 * status. The constructor stores applyAfter, builds the controls, swaps in localized texts whose
 * main message depends on that flag, and sets whether the save checkbox can be used. Each button
 * copies the checkbox into SaveStatus, stores Yes or No in Result and assigns DialogResult, which
 * ends a modal ShowDialog. Callers read Result and SaveStatus after the dialog returns.
 */
using System;
namespace LorbeDex.UI.Configs___Users
{
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Description of StopActiveConfig.
    /// </summary>
    public class StopActiveConfig : Form
    {
        
        #region Attributes

        /// <summary>
        /// Necessary property for shutdown.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label _stopActiveConfigLabel;
        private Button _yesButton;
        private Button _noButton;
        private PictureBox _stopPicBox;
        private CheckBox _saveActiveConfigParameters;
        /// <summary>
        /// Reported through Result. Closing from the title bar leaves this at No, while WinForms
        /// sets the form's own DialogResult to Cancel, so the two can differ.
        /// </summary>
        private DialogResult _result;
        /// <summary>
        /// Stays false unless a button handler copies the enabled checkbox, so closing without a
        /// button also reports false.
        /// </summary>
        private bool _saveStatus;
        /// <summary>
        /// Read only by InitializeLanguageLabels, to pick the main message text.
        /// </summary>
        private bool _applyAfter;
        #endregion

        #region For Dispose
        
        /// <summary>
        /// Gets rid of unused components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is what keeps this
            // from throwing.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StopActiveConfig));
            this._stopActiveConfigLabel = new System.Windows.Forms.Label();
            this._yesButton = new System.Windows.Forms.Button();
            this._noButton = new System.Windows.Forms.Button();
            this._stopPicBox = new System.Windows.Forms.PictureBox();
            this._saveActiveConfigParameters = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._stopPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _stopActiveConfigLabel
            // 
            this._stopActiveConfigLabel.AutoSize = true;
            this._stopActiveConfigLabel.Location = new System.Drawing.Point(51, 9);
            this._stopActiveConfigLabel.Name = "_stopActiveConfigLabel";
            this._stopActiveConfigLabel.Size = new System.Drawing.Size(272, 39);
            this._stopActiveConfigLabel.TabIndex = 0;
            this._stopActiveConfigLabel.Text = "There is an active configuration currently running,\r\n before activating a new c" +
    "onfiguration, it is necessary to \r\n stop de current one. Do you want to proceed?";
            // 
            // _yesButton
            // 
            this._yesButton.Location = new System.Drawing.Point(167, 88);
            this._yesButton.Name = "_yesButton";
            this._yesButton.Size = new System.Drawing.Size(75, 23);
            this._yesButton.TabIndex = 1;
            this._yesButton.Text = "Yes";
            this._yesButton.UseVisualStyleBackColor = true;
            this._yesButton.Click += new System.EventHandler(this._yesButton_Click);
            // 
            // _noButton
            // 
            this._noButton.Location = new System.Drawing.Point(248, 88);
            this._noButton.Name = "_noButton";
            this._noButton.Size = new System.Drawing.Size(75, 23);
            this._noButton.TabIndex = 2;
            this._noButton.Text = "No";
            this._noButton.UseVisualStyleBackColor = true;
            this._noButton.Click += new System.EventHandler(this._noButton_Click);
            // 
            // _stopPicBox
            // 
            this._stopPicBox.ErrorImage = null;
            this._stopPicBox.Image = ((System.Drawing.Image)(resources.GetObject("_stopPicBox.Image")));
            this._stopPicBox.Location = new System.Drawing.Point(12, 9);
            this._stopPicBox.Name = "_stopPicBox";
            this._stopPicBox.Size = new System.Drawing.Size(33, 37);
            this._stopPicBox.TabIndex = 4;
            this._stopPicBox.TabStop = false;
            // 
            // _saveActiveConfigParameters
            // 
            this._saveActiveConfigParameters.AutoSize = true;
            this._saveActiveConfigParameters.Checked = true;
            this._saveActiveConfigParameters.CheckState = System.Windows.Forms.CheckState.Checked;
            this._saveActiveConfigParameters.Location = new System.Drawing.Point(84, 60);
            this._saveActiveConfigParameters.Name = "_saveActiveConfigParameters";
            this._saveActiveConfigParameters.Size = new System.Drawing.Size(136, 17);
            this._saveActiveConfigParameters.TabIndex = 5;
            this._saveActiveConfigParameters.Text = "Save the current status";
            this._saveActiveConfigParameters.UseVisualStyleBackColor = true;
            // 
            // StopActiveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 119);
            this.Controls.Add(this._saveActiveConfigParameters);
            this.Controls.Add(this._stopPicBox);
            this.Controls.Add(this._noButton);
            this.Controls.Add(this._yesButton);
            this.Controls.Add(this._stopActiveConfigLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StopActiveConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SolvoLix-Studio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StopActiveConfig_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._stopPicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Constructor

        /// <summary>
        /// The Form's Builder
        /// </summary>
        public StopActiveConfig(bool enableSaveStatus, bool applyAfter)
        {
            // Must be set before InitializeLanguageLabels runs, because that method picks the
            // label text from it.
            this._applyAfter = applyAfter;
            this.InitializeComponent();
            this.InitializeLanguageLabels();
            // The checkbox is enabled only when enableSaveStatus is false. While it is disabled,
            // both buttons report SaveStatus as false.
            if (enableSaveStatus) {
                _saveActiveConfigParameters.Enabled = false;
            } else {
                _saveActiveConfigParameters.Enabled = true;
            }
            
            // This is the default when the form is closed without either button, since only the
            // button handlers change it.
            this._result = DialogResult.No;
        }
        #endregion

        #region InitializeLanguageLabels
        /// <summary>
        /// 
        /// Changes names of different title
        /// 
        /// </summary>
        private void InitializeLanguageLabels()
        {
            // These replace the designer's fixed texts with localized ones, so they must run after
            // InitializeComponent.
            this._yesButton.Text = Properties.Labels.YesButton;
            this._noButton.Text = Properties.Labels.NoButton;
            // Only the label text depends on applyAfter; both buttons behave the same either way.
            if (_applyAfter)
            {
                this._stopActiveConfigLabel.Text = Properties.Labels.StopConfigFormLabelAfterActivate;
            }
            else
            {
                this._stopActiveConfigLabel.Text = Properties.Labels.StopConfigFormLabel;
            }
            this._saveActiveConfigParameters.Text = Properties.Labels.SaveStatusConfigFormLabel;
        }
        #endregion

        #region Result

        /// <summary>
        /// The dialog result
        /// </summary>
        public DialogResult Result
        {
            // Only Yes or No; the constructor's No holds until a button replaces it.
            get { return _result; }
        }

        /// <summary>
        /// Gets the SaveStatus flag
        /// </summary>
        public bool SaveStatus
        {
            get { return _saveStatus; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles Click event on _yesButton
        /// </summary>
        private void _yesButton_Click(object _sender, EventArgs _e)
        {
            // The checkbox is read before the form closes.
            if (_saveActiveConfigParameters.Enabled) {
                _saveStatus = _saveActiveConfigParameters.Checked;
            } else {
                _saveStatus = false;
            }
            // Setting DialogResult ends the dialog; callers then read Result and SaveStatus.
            _result = DialogResult.Yes;
            // _saveStatus is written before DialogResult ends the dialog, so both properties are
            // final when ShowDialog returns.
            this.DialogResult = _result;
        }

        /// <summary>
        /// Handles Click event on _noButton
        /// </summary>
        private void _noButton_Click(object _sender, EventArgs _e)
        {
            // Same checkbox rule as the Yes button, so SaveStatus can be true with a No answer.
            // For example, an enabled, checked box gives Result No and SaveStatus true.
            if (_saveActiveConfigParameters.Enabled) {
                _saveStatus = _saveActiveConfigParameters.Checked;
            } else {
                _saveStatus = false;
            }
            _result = DialogResult.No;
            this.DialogResult = _result;
        }

        /// <summary>
        /// Handles Closing event of the form
        /// </summary>
        void StopActiveConfig_FormClosing(object _sender, FormClosingEventArgs _e)
        {
            // The form is already closing here; calling Close() again re-entered this handler.
        }
        #endregion
    }
}
