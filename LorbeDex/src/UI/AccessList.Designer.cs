namespace LorbeDex.UI
{
    partial class AccessList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button _applyButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _accessColumn;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn _userNameColumn;
        private System.Windows.Forms.GroupBox _userListGroupBox;
        private System.Windows.Forms.DataGridView _usersGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn _userColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _profileColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn _operateColumn;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessList));
            this._userListGroupBox = new System.Windows.Forms.GroupBox();
            this._usersGridView = new System.Windows.Forms.DataGridView();
            this._userColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._userNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._profileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._accessColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._operateColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._applyButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._userListGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._usersGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _userListGroupBox
            // 
            this._userListGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._userListGroupBox.Controls.Add(this._usersGridView);
            this._userListGroupBox.Location = new System.Drawing.Point(2, 2);
            this._userListGroupBox.Name = "_userListGroupBox";
            this._userListGroupBox.Size = new System.Drawing.Size(505, 545);
            this._userListGroupBox.TabIndex = 0;
            this._userListGroupBox.TabStop = false;
            this._userListGroupBox.Text = "Users";
            // 
            // _usersGridView
            // 
            this._usersGridView.AllowUserToAddRows = false;
            this._usersGridView.AllowUserToDeleteRows = false;
            this._usersGridView.AllowUserToResizeRows = false;
            this._usersGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._usersGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._usersGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._usersGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._userColumn,
            this._userNameColumn,
            this._profileColumn,
            this._accessColumn,
            this._operateColumn});
            this._usersGridView.Location = new System.Drawing.Point(6, 19);
            this._usersGridView.Name = "_usersGridView";
            this._usersGridView.Size = new System.Drawing.Size(494, 520);
            this._usersGridView.TabIndex = 0;
            // 
            // _userColumn
            // 
            this._userColumn.HeaderText = "User";
            this._userColumn.Name = "_userColumn";
            this._userColumn.ReadOnly = true;
            // 
            // _userNameColumn
            // 
            this._userNameColumn.HeaderText = "User name";
            this._userNameColumn.Name = "_userNameColumn";
            this._userNameColumn.ReadOnly = true;
            // 
            // _profileColumn
            // 
            this._profileColumn.HeaderText = "Profile";
            this._profileColumn.Name = "_profileColumn";
            this._profileColumn.ReadOnly = true;
            // 
            // _accessColumn
            // 
            this._accessColumn.HeaderText = "Access";
            this._accessColumn.Name = "_accessColumn";
            // 
            // _operateColumn
            // 
            this._operateColumn.HeaderText = "Operate";
            this._operateColumn.Name = "_operateColumn";
            // 
            // _applyButton
            // 
            this._applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._applyButton.Location = new System.Drawing.Point(351, 553);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 1;
            this._applyButton.Text = "OK";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.Location = new System.Drawing.Point(432, 553);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // AccessList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 588);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._applyButton);
            this.Controls.Add(this._userListGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccessList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access List";
            this._userListGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._usersGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
