/*
 * Shows a dialog that either creates a user or edits an existing user's name and role. Each
 * constructor sets the mode first, builds the controls and localizes them, then fills the role
 * combo with one entry per UserRoleType. It preselects the entry that matches a localized label.
 * getUserRoleLabel and getUserProfileFromLabel convert between roles and display text. The Apply
 * handler checks the fields, maps the chosen UserRoleType to Services.UserProfile, stores the
 * results in fields exposed as read-only properties, and closes with DialogResult.OK.
 */
using LorbeDex.Properties;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LorbeDex.UI.Configs___Users
{
    /// <summary>
    /// Modal dialog for adding or editing a user. Callers read the result through the properties
    /// below. Apply fills them only after validation passes, so after Cancel they stay null.
    /// </summary>
    public class CreateEditUser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chosen only by which constructor runs. It picks the title and decides whether the ID and
        /// password boxes can be edited and whether the password is captured.
        /// </summary>
        private bool _createMode;
        private string _userId;
        private string _userName;
        private string _userPassword;
        /// <summary>
        /// Holds the service-side profile that Apply converts from the combo's UserRoleType.
        /// </summary>
        private LorbeDex.Services.UserProfile _userProfile;

        private IContainer components;

        private Label _userIdLabel;
        private TextBox _userIdTextBox;

        private Label _userNameLabel;
        private TextBox _userNameTextBox;

        private Label _profileLabel;
        private ComboBox _profileComboBox;

        private Label _passwordLabel;
        private TextBox _passwordTextBox;

        private Button _applyButton;
        private Button _cancelButton;

        public CreateEditUser()
        {
            // The mode must be set before InitializeLanguageLabels and InitializeElements, because
            // both read it to choose the title and to lock fields.
            _createMode = true;
            InitializeComponent();
            InitializeLanguageLabels();
            // "OPERATOR" goes through the label lookup. Whether or not it equals the localized
            // Operator label, the lookup returns OPERATOR, so that entry is preselected.
            InitializeElements("OPERATOR");
        }

        /// <summary>
        /// roleLabel is matched against the localized labels,
        /// and any unmatched text selects OPERATOR.
        /// </summary>
        public CreateEditUser(string userId, string userName, String roleLabel)
        {
            _createMode = false;
            InitializeComponent();
            InitializeLanguageLabels();
            InitializeElements(roleLabel);
            // The ID and name are filled after InitializeElements has disabled the ID box, so the
            // user can see the ID but not change it.
            _userIdTextBox.Text = userId;
            _userNameTextBox.Text = userName;
        }

        /// <summary>
        /// Example: with comboValue equal to the Engineer label, the lookup returns ENGINEER, and
        /// currentIndex takes the combo position where that role was added. Unknown text maps to
        /// OPERATOR, which is itself a UserRoleType value, so a match is found.
        /// </summary>
        private void InitializeElements(String comboValue)
        {
            int index = 0;
            int currentIndex = 0;
            // Items are added in enum value order, one per value (the enum also holds other names
            // of the same roles), so the loop counter equals each role's position in the combo.
            foreach (UserRoleType roleValue in Enum.GetValues(typeof(UserRoleType)).Cast<UserRoleType>().Distinct())
            {
                // The combo shows the localized text, while the role itself travels with the item
                // for Apply to read.
                UserRoleComboObject roleComboObject = new UserRoleComboObject(getUserRoleLabel(roleValue), roleValue);
                _profileComboBox.Items.Add(roleComboObject);
                if (getUserProfileFromLabel(comboValue) == roleValue)
                {
                    currentIndex = index;
                }
                index++;
            }
            _profileComboBox.SelectedIndex = currentIndex;
            if (!_createMode)
            {
                _userIdTextBox.Enabled = false;
                // The filler text lets the empty-field check in Apply pass. In edit mode the
                // password box is never read, so UserPassword stays null.
                _passwordTextBox.Text = "**********";
                _passwordTextBox.Enabled = false;
            }
        }

        /// <summary>
        /// Depends on _createMode being set already, since it picks the Create or Edit title.
        /// </summary>
        private void InitializeLanguageLabels()
        {
            _userIdLabel.Text = Properties.Labels.UserID;
            _userNameLabel.Text = Properties.Labels.UserName;
            _profileLabel.Text = Properties.Labels.Profile;
            _passwordLabel.Text = Properties.Labels.Password;
            _applyButton.Text = Properties.Labels.Accept;
            _cancelButton.Text = Properties.Labels.Cancel;
            if (_createMode)
            {
                this.Text = Properties.Labels.CreateUser;
            }
            else
            {
                this.Text = Properties.Labels.EditUser;
            }

        }
        /// <summary>
        /// This is an exact, case-sensitive match against the labels of the current resource
        /// culture. Null or unknown text maps to OPERATOR.
        /// </summary>
        public UserRoleType getUserProfileFromLabel(String roleType)
        {
            // The checks run in a fixed order. If two labels had the same text in one culture, the
            // earlier role would win, with ADMIN checked first.
            if (roleType == Properties.Labels.Admin)
            {
                return UserRoleType.ADMIN;
            }
            if (roleType == Properties.Labels.ApplierEngineer)
            {
                return UserRoleType.APPENGINEER;
            }
            if (roleType == Properties.Labels.Engineer)
            {
                return UserRoleType.ENGINEER;
            }
            if (roleType == Properties.Labels.Operator)
            {
                return UserRoleType.OPERATOR;
            }
            return UserRoleType.OPERATOR;
        }
        /// <summary>
        /// Nothing is stored unless every check passes. Cancel or a failed check leaves the
        /// properties as they were.
        /// </summary>
        private void _applyButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as filled.
            if (_userIdTextBox.Text == "" || _userNameTextBox.Text == "" || _passwordTextBox.Text == "")
            {
                MessageBox.Show(Properties.Messages.EmptyFieldsNotAllowed);
                return;
            }
            _userName = _userNameTextBox.Text;
            // Stays OPERATOR if the selected role is none of the four cases below.
            LorbeDex.Services.UserProfile selectedProfile = LorbeDex.Services.UserProfile.OPERATOR;
            // SelectedItem is not null here: InitializeElements always sets SelectedIndex, and the
            // DropDownList style allows no free text.
            UserRoleComboObject selectedItem = (UserRoleComboObject)_profileComboBox.SelectedItem;
            switch (selectedItem.UserRole)
            {
                case UserRoleType.ADMIN:
                    selectedProfile = LorbeDex.Services.UserProfile.ADMIN;
                    break;
                case UserRoleType.APPENGINEER:
                    selectedProfile = LorbeDex.Services.UserProfile.APPENGINEER;
                    break;
                case UserRoleType.ENGINEER:
                    selectedProfile = LorbeDex.Services.UserProfile.ENGINEER;
                    break;
                case UserRoleType.OPERATOR:
                    selectedProfile = LorbeDex.Services.UserProfile.OPERATOR;
                    break;
            }

            _userProfile = selectedProfile;
            // In edit mode the box is disabled, so this is the ID passed to the constructor.
            _userId = _userIdTextBox.Text;

            // Edit mode skips this, so callers must not rely on UserPassword when editing.
            if (_createMode)
            {
                _userPassword = _passwordTextBox.Text;
            }

            // Setting DialogResult before Close is what lets ShowDialog callers tell an accepted
            // form from a cancelled one.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// These are meant to be read after the dialog returns OK; before Apply succeeds they hold
        /// no values.
        /// </summary>
        public string UserID
        {
            get { return _userId; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string UserPassword
        {
            get { return _userPassword; }
        }

        public LorbeDex.Services.UserProfile UserProfile
        {
            get { return _userProfile; }
        }

        /// <summary>
        /// This is the inverse of getUserProfileFromLabel. The two must stay in step so that a
        /// label maps back to the same role.
        /// </summary>
        public String getUserRoleLabel(UserRoleType roleType)
        {
            switch (roleType)
            {
                case UserRoleType.ADMIN:
                    return LorbeDex.Properties.Labels.Admin;
                case UserRoleType.APPENGINEER:
                    return LorbeDex.Properties.Labels.ApplierEngineer;
                case UserRoleType.ENGINEER:
                    return LorbeDex.Properties.Labels.Engineer;
                case UserRoleType.OPERATOR:
                    return LorbeDex.Properties.Labels.Operator;
                // Any other role is shown as Operator, and that label maps back to OPERATOR.
                default:
                    return LorbeDex.Properties.Labels.Operator;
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

        /// <summary>
        /// The ID box is capped at 20 characters, the name at 40 and the password at 10. The
        /// DropDownList style limits the profile to the listed roles.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateEditUser));
            this._userIdLabel = new System.Windows.Forms.Label();
            this._userIdTextBox = new System.Windows.Forms.TextBox();
            this._userNameLabel = new System.Windows.Forms.Label();
            this._userNameTextBox = new System.Windows.Forms.TextBox();
            this._profileLabel = new System.Windows.Forms.Label();
            this._profileComboBox = new System.Windows.Forms.ComboBox();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._passwordTextBox = new System.Windows.Forms.TextBox();
            this._applyButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _userIdLabel
            // 
            this._userIdLabel.AutoSize = true;
            this._userIdLabel.Location = new System.Drawing.Point(12, 12);
            this._userIdLabel.Name = "_userIdLabel";
            this._userIdLabel.Size = new System.Drawing.Size(44, 13);
            this._userIdLabel.TabIndex = 0;
            this._userIdLabel.Text = "User Id.";
            // 
            // _userIdTextBox
            // 
            this._userIdTextBox.Location = new System.Drawing.Point(110, 9);
            this._userIdTextBox.MaxLength = 20;
            this._userIdTextBox.Name = "_userIdTextBox";
            this._userIdTextBox.Size = new System.Drawing.Size(121, 20);
            this._userIdTextBox.TabIndex = 1;
            // 
            // _userNameLabel
            // 
            this._userNameLabel.AutoSize = true;
            this._userNameLabel.Location = new System.Drawing.Point(12, 38);
            this._userNameLabel.Name = "_userNameLabel";
            this._userNameLabel.Size = new System.Drawing.Size(58, 13);
            this._userNameLabel.TabIndex = 2;
            this._userNameLabel.Text = "User name";
            // 
            // _userNameTextBox
            // 
            this._userNameTextBox.Location = new System.Drawing.Point(110, 35);
            this._userNameTextBox.MaxLength = 40;
            this._userNameTextBox.Name = "_userNameTextBox";
            this._userNameTextBox.Size = new System.Drawing.Size(121, 20);
            this._userNameTextBox.TabIndex = 3;
            // 
            // _profileLabel
            // 
            this._profileLabel.AutoSize = true;
            this._profileLabel.Location = new System.Drawing.Point(12, 64);
            this._profileLabel.Name = "_profileLabel";
            this._profileLabel.Size = new System.Drawing.Size(36, 13);
            this._profileLabel.TabIndex = 4;
            this._profileLabel.Text = "Profile";
            // 
            // _profileComboBox
            // 
            this._profileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._profileComboBox.FormattingEnabled = true;
            this._profileComboBox.Location = new System.Drawing.Point(110, 61);
            this._profileComboBox.Name = "_profileComboBox";
            this._profileComboBox.Size = new System.Drawing.Size(121, 21);
            this._profileComboBox.TabIndex = 5;
            // 
            // _passwordLabel
            // 
            this._passwordLabel.AutoSize = true;
            this._passwordLabel.Location = new System.Drawing.Point(12, 91);
            this._passwordLabel.Name = "_passwordLabel";
            this._passwordLabel.Size = new System.Drawing.Size(53, 13);
            this._passwordLabel.TabIndex = 6;
            this._passwordLabel.Text = "Password";
            // 
            // _passwordTextBox
            // 
            this._passwordTextBox.Location = new System.Drawing.Point(110, 88);
            this._passwordTextBox.MaxLength = 10;
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.Size = new System.Drawing.Size(121, 20);
            this._passwordTextBox.TabIndex = 7;
            this._passwordTextBox.UseSystemPasswordChar = true;
            // 
            // _applyButton
            // 
            this._applyButton.Location = new System.Drawing.Point(75, 114);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 8;
            this._applyButton.Text = "button1";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(156, 114);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 9;
            this._cancelButton.Text = "button2";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // CreateEditUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 149);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._applyButton);
            this.Controls.Add(this._passwordTextBox);
            this.Controls.Add(this._passwordLabel);
            this.Controls.Add(this._profileComboBox);
            this.Controls.Add(this._profileLabel);
            this.Controls.Add(this._userNameTextBox);
            this.Controls.Add(this._userNameLabel);
            this.Controls.Add(this._userIdTextBox);
            this.Controls.Add(this._userIdLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateEditUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreateEditUser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
