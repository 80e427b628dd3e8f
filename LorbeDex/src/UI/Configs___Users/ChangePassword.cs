/*
 * Collects an old, a new and a retyped password for one user ID, checks them locally, then asks
 * the server's LabMUStudioService to change the password using the stored session ID. The
 * constructor builds the controls, localizes their text and, in admin mode, fills and locks the
 * old-password box. AcceptChanges runs on the accept button and reports each outcome in a message
 * box. A rejected change leaves the form open; only a successful call closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorbeDex.UI.Configs___Users
{
    /// <summary>
    /// Sends a password change for one user over the server session. The dialog closes only after
    /// the service reports success.
    /// </summary>
    public class ChangePassword : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies both the service object and the session ID on each attempt, so the session must
        /// still be valid when Accept is pressed.
        /// </summary>
        private LorbeDex.Services.Server _server;
        /// <summary>
        /// Fixed at construction; every attempt targets this user.
        /// </summary>
        private string _userId;

        private IContainer components;

        private Label _oldPasswordLabel;
        private Label _newPasswordLabel;
        private Label _retypePasswordLabel;
        private TextBox _oldPasswordTextBox;
        private TextBox _newPasswordTextBox;
        private TextBox _retypePasswordTextBox;
        private Button _acceptButton;
        private Button _cancelButton;

        public ChangePassword(LorbeDex.Services.Server server, String userID, bool adminMode)
        {
            _server = server;
            _userId = userID;
            // The controls exist only after this call, so the label setup and the admin-mode lines
            // below must come after it.
            InitializeComponent();
            InitializeLanguageLabels();
            if (adminMode)
            {
                // The filler only satisfies the empty-field check. This text is still passed to
                // changeUserPassword as the old password.
                _oldPasswordTextBox.Text = LorbeDex.Properties.Labels.Asterisks;
                _oldPasswordTextBox.Enabled = false;
            }
        }

        private void InitializeLanguageLabels()
        {
            this.Text = Properties.Labels.ChangePassword;
            _acceptButton.Text = Properties.Labels.Accept;
            _cancelButton.Text = Properties.Labels.Cancel;
            _oldPasswordLabel.Text = Properties.Labels.OldPassword;
            _newPasswordLabel.Text = Properties.Labels.NewPassword;
            _retypePasswordLabel.Text = Properties.Labels.RetypePassword;
        }

        /// <summary>
        /// Runs the checks in order: empty fields, then retype match, then the service call. A
        /// failure at any step shows a message and returns without closing.
        /// </summary>
        private void AcceptChanges()
        {
            // Empty fields are rejected before the retype comparison, which is ordinal and
            // case-sensitive.
            if (_newPasswordTextBox.Text == "" || _oldPasswordTextBox.Text == "" || _retypePasswordTextBox.Text == "")
            {
                MessageBox.Show(Properties.Messages.EmptyFieldsNotAllowed);
                return;
            }

            // A mismatch never reaches the server; for example "abc1" against "Abc1" fails here.
            if (_newPasswordTextBox.Text == _retypePasswordTextBox.Text)
            {
                try
                {
                    LorbeDex.Services.UserInfo[] data;
                    LorbeDex.Services.ServiceResult result = _server.LabMUStudioService.changeUserPassword(_server.SessionID, _userId, _oldPasswordTextBox.Text, _newPasswordTextBox.Text, out data);
                    if (result != Services.ServiceResult.RESULT_SUCCESSFUL)
                    {
                        // Any non-success result becomes PWD_CHANGE_ERROR so it goes through the
                        // catch below. The dialog then stays open for another try.
                        throw new LorbeDex.Structure.LabMUStudioException(LorbeDex.Structure.LabMUStudioException.PWD_CHANGE_ERROR);
                    }
                    MessageBox.Show(Properties.Messages.PasswordChangeSuccess);
                    // No DialogResult is set before closing, so a caller cannot read success from
                    // it.
                    Close();
                }
                catch (LorbeDex.Structure.LabMUStudioException ex)
                {
                    // Each Data entry is shown in its own box, and its value must be a string.
                    // Only LabMUStudioException is caught; other errors from the service call
                    // propagate.
                    foreach (System.Collections.DictionaryEntry err in ex.Data)
                    {
                        MessageBox.Show((String)err.Value);
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Messages.RetypePasswordError);
            }
        }

        /// <summary>
        /// All validation lives in AcceptChanges; this handler only forwards the click.
        /// </summary>
        private void _acceptButton_Click(object sender, EventArgs e)
        {
            AcceptChanges();
        }

        /// <summary>
        /// Closes without contacting the server.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three password boxes are masked and capped at 10 characters. The placeholder
        /// captions set here are replaced by InitializeLanguageLabels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePassword));
            this._oldPasswordLabel = new System.Windows.Forms.Label();
            this._newPasswordLabel = new System.Windows.Forms.Label();
            this._retypePasswordLabel = new System.Windows.Forms.Label();
            this._oldPasswordTextBox = new System.Windows.Forms.TextBox();
            this._newPasswordTextBox = new System.Windows.Forms.TextBox();
            this._retypePasswordTextBox = new System.Windows.Forms.TextBox();
            this._acceptButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _oldPasswordLabel
            // 
            this._oldPasswordLabel.AutoSize = true;
            this._oldPasswordLabel.Location = new System.Drawing.Point(12, 9);
            this._oldPasswordLabel.Name = "_oldPasswordLabel";
            this._oldPasswordLabel.Size = new System.Drawing.Size(71, 13);
            this._oldPasswordLabel.TabIndex = 0;
            this._oldPasswordLabel.Text = "Old password";
            // 
            // _newPasswordLabel
            // 
            this._newPasswordLabel.AutoSize = true;
            this._newPasswordLabel.Location = new System.Drawing.Point(12, 35);
            this._newPasswordLabel.Name = "_newPasswordLabel";
            this._newPasswordLabel.Size = new System.Drawing.Size(77, 13);
            this._newPasswordLabel.TabIndex = 1;
            this._newPasswordLabel.Text = "New password";
            // 
            // _retypePasswordLabel
            // 
            this._retypePasswordLabel.AutoSize = true;
            this._retypePasswordLabel.Location = new System.Drawing.Point(12, 61);
            this._retypePasswordLabel.Name = "_retypePasswordLabel";
            this._retypePasswordLabel.Size = new System.Drawing.Size(115, 13);
            this._retypePasswordLabel.TabIndex = 2;
            this._retypePasswordLabel.Text = "Re-type new password";
            // 
            // _oldPasswordTextBox
            // 
            this._oldPasswordTextBox.Location = new System.Drawing.Point(132, 6);
            this._oldPasswordTextBox.MaxLength = 10;
            this._oldPasswordTextBox.Name = "_oldPasswordTextBox";
            this._oldPasswordTextBox.Size = new System.Drawing.Size(100, 20);
            this._oldPasswordTextBox.TabIndex = 3;
            this._oldPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // _newPasswordTextBox
            // 
            this._newPasswordTextBox.Location = new System.Drawing.Point(132, 32);
            this._newPasswordTextBox.MaxLength = 10;
            this._newPasswordTextBox.Name = "_newPasswordTextBox";
            this._newPasswordTextBox.Size = new System.Drawing.Size(100, 20);
            this._newPasswordTextBox.TabIndex = 4;
            this._newPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // _retypePasswordTextBox
            // 
            this._retypePasswordTextBox.Location = new System.Drawing.Point(131, 58);
            this._retypePasswordTextBox.MaxLength = 10;
            this._retypePasswordTextBox.Name = "_retypePasswordTextBox";
            this._retypePasswordTextBox.Size = new System.Drawing.Size(100, 20);
            this._retypePasswordTextBox.TabIndex = 5;
            this._retypePasswordTextBox.UseSystemPasswordChar = true;
            // 
            // _acceptButton
            // 
            this._acceptButton.Location = new System.Drawing.Point(76, 84);
            this._acceptButton.Name = "_acceptButton";
            this._acceptButton.Size = new System.Drawing.Size(75, 23);
            this._acceptButton.TabIndex = 6;
            this._acceptButton.Text = "button1";
            this._acceptButton.UseVisualStyleBackColor = true;
            this._acceptButton.Click += new System.EventHandler(this._acceptButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(157, 84);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 7;
            this._cancelButton.Text = "button2";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // ChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 116);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._acceptButton);
            this.Controls.Add(this._retypePasswordTextBox);
            this.Controls.Add(this._newPasswordTextBox);
            this.Controls.Add(this._oldPasswordTextBox);
            this.Controls.Add(this._retypePasswordLabel);
            this.Controls.Add(this._newPasswordLabel);
            this.Controls.Add(this._oldPasswordLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangePassword";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
