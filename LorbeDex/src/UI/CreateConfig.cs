using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using LorbeDex.Structure;
using LorbeDex.Services;

using LabMUStudio_Common.Utils;

namespace LorbeDex.UI
{
	/// <summary>
	/// Description of CreateConfig.
	/// </summary>
    public class CreateConfig : Form
	{
        #region Attributes
        /// <summary>
        /// The Id label
        /// </summary>
        private Label _idLabel;
        /// <summary>
        /// The Name label
        /// </summary>
        private Label _nameLabel;
        /// <summary>
        /// The Type label
        /// </summary>
        private Label _typeLabel;
        /// <summary>
        /// The Description label
        /// </summary>
        private Label _descLabel;
        /// <summary>
        /// Necessary property for shutdown.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The Id textBox
        /// </summary>
        private TextBox idTxtBox;
        /// <summary>
        /// The Name textBox
        /// </summary>
        private TextBox nameTxtBox;
        
        /// <summary>
        /// The Type textbox
        /// </summary>
        private TextBox typeTxtBox;
        /// <summary>
        /// The Description textBox
        /// </summary>
        private TextBox _descTextBox;
        /// <summary>
        /// The button for accepting
        /// </summary>
        private Button _okButton;
        /// <summary>
        /// The button for canceling
        /// </summary>
        private Button _cancelButton;
        /// <summary>
        /// The label for _permissions
        /// </summary>
        private Label _permissionsLabel;
        /// <summary>
        /// The Combobox for _permissions
        /// </summary>
        private ComboBox _permissionsCombo;
        /// <summary>
        /// Stands for the _header
        /// </summary>
        /// <type>Header</type>
        private Header _header;
        
        #endregion

        #region For Dispose
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateConfig));
            this._idLabel = new System.Windows.Forms.Label();
            this._nameLabel = new System.Windows.Forms.Label();
            this._typeLabel = new System.Windows.Forms.Label();
            this._descLabel = new System.Windows.Forms.Label();
            this.idTxtBox = new System.Windows.Forms.TextBox();
            this.nameTxtBox = new System.Windows.Forms.TextBox();
            this.typeTxtBox = new System.Windows.Forms.TextBox();
            this._descTextBox = new System.Windows.Forms.TextBox();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._permissionsLabel = new System.Windows.Forms.Label();
            this._permissionsCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _idLabel
            // 
            this._idLabel.AutoSize = true;
            this._idLabel.Location = new System.Drawing.Point(12, 9);
            this._idLabel.Name = "_idLabel";
            this._idLabel.Size = new System.Drawing.Size(16, 13);
            this._idLabel.TabIndex = 0;
            this._idLabel.Text = "Id";
            // 
            // _nameLabel
            // 
            this._nameLabel.AutoSize = true;
            this._nameLabel.Location = new System.Drawing.Point(12, 35);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(35, 13);
            this._nameLabel.TabIndex = 1;
            this._nameLabel.Text = "Name";
            // 
            // _typeLabel
            // 
            this._typeLabel.AutoSize = true;
            this._typeLabel.Location = new System.Drawing.Point(12, 62);
            this._typeLabel.Name = "_typeLabel";
            this._typeLabel.Size = new System.Drawing.Size(31, 13);
            this._typeLabel.TabIndex = 3;
            this._typeLabel.Text = "Type";
            // 
            // _descLabel
            // 
            this._descLabel.AutoSize = true;
            this._descLabel.Location = new System.Drawing.Point(12, 114);
            this._descLabel.Name = "_descLabel";
            this._descLabel.Size = new System.Drawing.Size(60, 13);
            this._descLabel.TabIndex = 4;
            this._descLabel.Text = "Description";
            // 
            // idTxtBox
            // 
            this.idTxtBox.Enabled = false;
            this.idTxtBox.Location = new System.Drawing.Point(86, 9);
            this.idTxtBox.MaxLength = 32;
            this.idTxtBox.Name = "idTxtBox";
            this.idTxtBox.Size = new System.Drawing.Size(171, 20);
            this.idTxtBox.TabIndex = 1;
            // 
            // nameTxtBox
            // 
            this.nameTxtBox.Location = new System.Drawing.Point(86, 35);
            this.nameTxtBox.MaxLength = 32;
            this.nameTxtBox.Name = "nameTxtBox";
            this.nameTxtBox.Size = new System.Drawing.Size(171, 20);
            this.nameTxtBox.TabIndex = 1;
            this.nameTxtBox.TextChanged += new System.EventHandler(this.nameTxtBox_TextChanged);
            // 
            // typeTxtBox
            // 
            this.typeTxtBox.Enabled = false;
            this.typeTxtBox.Location = new System.Drawing.Point(86, 62);
            this.typeTxtBox.MaxLength = 32;
            this.typeTxtBox.Name = "typeTxtBox";
            this.typeTxtBox.Size = new System.Drawing.Size(171, 20);
            this.typeTxtBox.TabIndex = 3;
            this.typeTxtBox.Text = "config";
            // 
            // _descTextBox
            // 
            this._descTextBox.Location = new System.Drawing.Point(86, 114);
            this._descTextBox.MaxLength = 300;
            this._descTextBox.Multiline = true;
            this._descTextBox.Name = "_descTextBox";
            this._descTextBox.Size = new System.Drawing.Size(171, 85);
            this._descTextBox.TabIndex = 3;
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(89, 205);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 4;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(170, 205);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 5;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // _permissionsLabel
            // 
            this._permissionsLabel.AutoSize = true;
            this._permissionsLabel.Location = new System.Drawing.Point(12, 88);
            this._permissionsLabel.Name = "_permissionsLabel";
            this._permissionsLabel.Size = new System.Drawing.Size(62, 13);
            this._permissionsLabel.TabIndex = 13;
            this._permissionsLabel.Text = "Permissions";
            // 
            // _permissionsCombo
            // 
            this._permissionsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._permissionsCombo.FormattingEnabled = true;
            this._permissionsCombo.Items.AddRange(new object[] {
            Properties.Labels.Public,
            Properties.Labels.Private});
            this._permissionsCombo.Location = new System.Drawing.Point(86, 88);
            this._permissionsCombo.Name = "_permissionsCombo";
            this._permissionsCombo.Size = new System.Drawing.Size(171, 21);
            this._permissionsCombo.TabIndex = 2;
            // 
            // CreateConfig
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 240);
            this.Controls.Add(this._permissionsCombo);
            this.Controls.Add(this._permissionsLabel);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._descTextBox);
            this.Controls.Add(this.typeTxtBox);
            this.Controls.Add(this.nameTxtBox);
            this.Controls.Add(this.idTxtBox);
            this.Controls.Add(this._descLabel);
            this.Controls.Add(this._typeLabel);
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._idLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create new config";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateConfig_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Includes the designer with all its components and initialized the language, classified by the type of the object that will be created
        /// </summary>
        public CreateConfig(ConfigurationFileType type, bool showEasterEgg)
        {
            this.InitializeComponent();
            // Items are added in the designer, so an index can be set only after
            // InitializeComponent. Index 0 is Public and 1 is Private.
            this._permissionsCombo.SelectedIndex = 0;
            this._header = new Header();
            // The generated id fills the box even when it is hidden, so OK's id check passes.
            this.idTxtBox.Text = CommonFunctions.GenerateId();
            this.InitializeLanguageLabels(type);
            this.EvaluateShowEasterEgg(showEasterEgg);
        }
        /// <summary>
        ///  Includes the designer with all its components and initialized the language, classified by the type of the object that will be created
        /// </summary>
        /// <param name="type"></param>
        /// <param name="header"></param>
        public CreateConfig(ConfigurationFileType type, Header header, bool showEasterEgg)
        {
            this.InitializeComponent();
            this._permissionsCombo.SelectedIndex = 0;
            this._header = header;
            // These assignments fire nameTxtBox_TextChanged, so dots are stripped from header.name
            // as soon as it is shown.
            this.idTxtBox.Text = header.id;
            this.nameTxtBox.Text = header.name;
            this._descTextBox.Text = header.description;
            if (header.isPublic)
            {
                this._permissionsCombo.SelectedIndex = 0;
            }
            else
            {
                this._permissionsCombo.SelectedIndex = 1;
            }
            // Runs last, and overwrites the designer's "config" type text with the localized name
            // for this type.
            this.InitializeLanguageLabels(type);
            this.EvaluateShowEasterEgg(showEasterEgg);
        }
        /// <summary>
        ///  Includes the designer with all its components and initialized the language, classified by 
        ///  the type of the object that will be created
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        public CreateConfig(ConfigurationFileType type, string name, string desc, bool showEasterEgg)
        {
            this.InitializeComponent();
            this._permissionsCombo.SelectedIndex = 0;
            this._header = new Header();
            this.idTxtBox.Text = CommonFunctions.GenerateId();
            this.nameTxtBox.Text = name;
            this._descTextBox.Text = desc;
            this.InitializeLanguageLabels(type);
            this.EvaluateShowEasterEgg(showEasterEgg);
        }

        /// <summary>
        /// Hides the id label and textbox unless the easter egg is to be shown
        /// </summary>
        /// <param name="showEasterEgg"></param>
        private void EvaluateShowEasterEgg(bool showEasterEgg)
        {
            // Even when hidden, the id is still checked by OK's empty-field test and still written
            // to the header.
            if (!showEasterEgg)
            {
                this._idLabel.Visible = false;
                this.idTxtBox.Visible = false;
            }
        }
        #endregion

        #region InitializeLanguageLabels

        /// <summary>
        /// Changes names of different title
        /// </summary>
        /// <param name="type"></param>
        private void InitializeLanguageLabels(ConfigurationFileType type)
        {
            // For ROOM, the permission stays at whatever index the constructor set, because the
            // combo is locked.
            if (type == ConfigurationFileType.ROOM)
            {
                this._permissionsCombo.Enabled = false;
            }
            // MODULE and any other type give an empty string. An empty type text makes OK show
            // EmptyFields.
            String newStr = ConfigurationFileTypeConverter(type);
            Text = String.Format(Properties.Labels.CreateNewConfigCaption, newStr);
            typeTxtBox.Text = newStr;
            _idLabel.Text = Properties.Labels.Id;
            _nameLabel.Text = Properties.Labels.Name;
            _typeLabel.Text = Properties.Labels.Type;
            _descLabel.Text = Properties.Labels.Description;
            _okButton.Text = Properties.Labels.Ok;
            _permissionsLabel.Text = Properties.Labels.Permissions;
            _cancelButton.Text = Properties.Labels.Cancel;
        }
        #endregion

        #region Header

        /// <summary>
        /// Gets the _header, or sets the name and description shown
        /// </summary>
        /// <value>The _header</value>
        public Header Header {
            get { return _header; }
            // The setter takes the header and shows its id, name and description, as the
            // constructor with a header does; its fields change only when OK is accepted.
            set {
                this._header = value;
                this.idTxtBox.Text = value.id;
                this.nameTxtBox.Text = value.name;
                this. _descTextBox.Text = value.description;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles Click event on okBtn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okBtn_Click(object sender, EventArgs e)
        {
            try {
                bool final = !idTxtBox.Text.Equals(String.Empty);
                final = final && !nameTxtBox.Text.Equals(String.Empty);
                final = final && !typeTxtBox.Text.Equals(String.Empty);
                if (final) {
                    // Spaces become underscores. For example, "my id" is stored as "my_id".
                    _header.id = idTxtBox.Text.Replace(" ", "_");
                    _header.name = nameTxtBox.Text;
                    _header.type = typeTxtBox.Text;
                    _header.description = _descTextBox.Text;
                    bool isPublic = false;
                    // Index 0 is Public in either language (the items are the localized labels).
                    if (_permissionsCombo.SelectedIndex == 0)
                    {
                        isPublic = true;
                    }
                    _header.isPublic = isPublic;
                    // DialogResult is set before Dispose so the caller sees OK and can still read
                    // Header.
                    DialogResult = DialogResult.OK;
                    this.Dispose();
                } else {
                    MessageBox.Show(Properties.Messages.EmptyFields,"Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                }
            } catch  {
            }
        }

        /// <summary>
        /// Handles Click event on cancelBtn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Handles FormClosed event of the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CreateConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing with the title bar leaves DialogResult at None. It is reported as Cancel.
            if (this.DialogResult == DialogResult.None) {
                this.DialogResult = DialogResult.Cancel;
                this.Dispose();
            }
        }

        /// <summary>
        /// Handles TextChanged event of the nameTxtBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void nameTxtBox_TextChanged(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged again, and that second pass finds no dot and stops.
            // For example, "a.b.c" becomes "abc".
            if (nameTxtBox.Text.Contains("."))
            {
                String x = nameTxtBox.Text;
                x = x.Replace(".", "");
                nameTxtBox.Text = x;
            }
        }
        #endregion

        #region Others

        /// <summary>
        /// Disables the permissions and the description of the files while importing or copying experiments
        /// </summary>
        public void disableCopyImportConfigurationFields()
        {
            // The disabled fields keep their values, and OK still saves them into the header.
            this._descTextBox.Enabled = false;
            this._permissionsCombo.Enabled = false;
        }

        /// <summary>
        /// Converts from Enum to String the type
        /// </summary>
        /// <param name="type"></param>
        internal String ConfigurationFileTypeConverter(ConfigurationFileType type)
        {
            switch (type)
            {
                case ConfigurationFileType.CONFIGURATION:
                    return Properties.Labels.Config;
                case ConfigurationFileType.ROOM:
                    return Properties.Labels.Room;
                case ConfigurationFileType.MODULE:
                default:
                    return "";
            }
        }
        #endregion
	}
}
