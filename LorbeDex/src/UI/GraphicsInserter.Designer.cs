namespace LorbeDex.UI
{
    partial class GraphicsInserter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox _textToShow;
        private System.Windows.Forms.ToolStrip _fontPropertiesToolStrip;
        private System.Windows.Forms.ToolStripLabel _fontLabel;
        private System.Windows.Forms.ToolStripComboBox _fontsComboBox;
        private System.Windows.Forms.ToolStripLabel _sizeLabel;
        private System.Windows.Forms.ToolStripComboBox _sizeComboBox;
        private System.Windows.Forms.ToolStripButton _alignLeftToolStripButton;
        private System.Windows.Forms.ToolStripButton _alignCenterToolStripButton;
        private System.Windows.Forms.ToolStripButton _alignRightToolStripButton;
        private System.Windows.Forms.ToolStripButton _fontColorButton;
        private System.Windows.Forms.ToolStripButton _backColorButton;
        private System.Windows.Forms.Button _applyButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.GroupBox _newSettingsGroupBox;
        private LabMUStudio_Common.Utils.NumericTextBox _heightNumericTextBox;
        private System.Windows.Forms.Label _heightLabel;
        private LabMUStudio_Common.Utils.NumericTextBox _widthTextBox;
        private System.Windows.Forms.Label _widthLabel;
        private System.Windows.Forms.Label _posYLabel;
        private System.Windows.Forms.Label _posXLabel;
        private LabMUStudio_Common.Utils.NumericTextBox _posYTextBox;
        private LabMUStudio_Common.Utils.NumericTextBox _posXTextBox;
        private System.Windows.Forms.Integration.ElementHost _resolutionElementHost;
        private WPFControls.ResolutionButtons _resolutionButtons;
        private System.Windows.Forms.Button _insertGraphBtn;
        private System.Windows.Forms.Label _selectedGraphicLabel;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsInserter));
            this._textToShow = new System.Windows.Forms.RichTextBox();
            this._fontPropertiesToolStrip = new System.Windows.Forms.ToolStrip();
            this._fontLabel = new System.Windows.Forms.ToolStripLabel();
            this._fontsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this._sizeLabel = new System.Windows.Forms.ToolStripLabel();
            this._sizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this._alignLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._alignCenterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._alignRightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._fontColorButton = new System.Windows.Forms.ToolStripButton();
            this._backColorButton = new System.Windows.Forms.ToolStripButton();
            this._applyButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._newSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this._heightNumericTextBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._heightLabel = new System.Windows.Forms.Label();
            this._widthTextBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._widthLabel = new System.Windows.Forms.Label();
            this._posYLabel = new System.Windows.Forms.Label();
            this._posXLabel = new System.Windows.Forms.Label();
            this._posYTextBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._posXTextBox = new LabMUStudio_Common.Utils.NumericTextBox();
            this._resolutionElementHost = new System.Windows.Forms.Integration.ElementHost();
            this._resolutionButtons = new WPFControls.ResolutionButtons();
            this._insertGraphBtn = new System.Windows.Forms.Button();
            this._selectedGraphicLabel = new System.Windows.Forms.Label();
            this._fontPropertiesToolStrip.SuspendLayout();
            this._newSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _textToShow
            // 
            this._textToShow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textToShow.BackColor = System.Drawing.SystemColors.MenuText;
            this._textToShow.HideSelection = false;
            this._textToShow.Location = new System.Drawing.Point(21, 52);
            this._textToShow.MaxLength = 100;
            this._textToShow.Name = "_textToShow";
            this._textToShow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this._textToShow.Size = new System.Drawing.Size(391, 174);
            this._textToShow.TabIndex = 0;
            this._textToShow.Text = "";
            this._textToShow.WordWrap = false;
            this._textToShow.SizeChanged += new System.EventHandler(this._textToShow_SizeChanged);
            this._textToShow.KeyDown += new System.Windows.Forms.KeyEventHandler(this._textToShow_KeyDown);
            this._textToShow.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._textToShow_PreviewKeyDown);
            // 
            // _fontPropertiesToolStrip
            // 
            this._fontPropertiesToolStrip.BackColor = System.Drawing.Color.Gray;
            this._fontPropertiesToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this._fontPropertiesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._fontLabel,
            this._fontsComboBox,
            this._sizeLabel,
            this._sizeComboBox,
            this._alignLeftToolStripButton,
            this._alignCenterToolStripButton,
            this._alignRightToolStripButton,
            this._fontColorButton,
            this._backColorButton});
            this._fontPropertiesToolStrip.Location = new System.Drawing.Point(21, 16);
            this._fontPropertiesToolStrip.Name = "_fontPropertiesToolStrip";
            this._fontPropertiesToolStrip.Size = new System.Drawing.Size(356, 25);
            this._fontPropertiesToolStrip.TabIndex = 5;
            this._fontPropertiesToolStrip.Text = "toolStrip1";
            // 
            // _fontLabel
            // 
            this._fontLabel.Name = "_fontLabel";
            this._fontLabel.Size = new System.Drawing.Size(34, 22);
            this._fontLabel.Text = "Font:";
            // 
            // _fontsComboBox
            // 
            this._fontsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fontsComboBox.Items.AddRange(new object[] {
            "Arial",
            "Courier New",
            "Tiresias PCfont",
            "Verdana"});
            this._fontsComboBox.Name = "_fontsComboBox";
            this._fontsComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // _sizeLabel
            // 
            this._sizeLabel.Name = "_sizeLabel";
            this._sizeLabel.Size = new System.Drawing.Size(30, 22);
            this._sizeLabel.Text = "Size:";
            // 
            // _sizeComboBox
            // 
            this._sizeComboBox.AutoSize = false;
            this._sizeComboBox.Items.AddRange(new object[] {
            "8",
            "16",
            "32",
            "64",
            "96",
            "128",
            "160"});
            this._sizeComboBox.Name = "_sizeComboBox";
            this._sizeComboBox.Size = new System.Drawing.Size(40, 23);
            this._sizeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._posXTextBox_KeyPress);
            // 
            // _alignLeftToolStripButton
            // 
            this._alignLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._alignLeftToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_alignLeftToolStripButton.Image")));
            this._alignLeftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._alignLeftToolStripButton.Name = "_alignLeftToolStripButton";
            this._alignLeftToolStripButton.Size = new System.Drawing.Size(23, 22);
            this._alignLeftToolStripButton.Text = "toolStripButton1";
            this._alignLeftToolStripButton.Click += new System.EventHandler(this._alignLeftToolStripButton_Click);
            // 
            // _alignCenterToolStripButton
            // 
            this._alignCenterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._alignCenterToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_alignCenterToolStripButton.Image")));
            this._alignCenterToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._alignCenterToolStripButton.Name = "_alignCenterToolStripButton";
            this._alignCenterToolStripButton.Size = new System.Drawing.Size(23, 22);
            this._alignCenterToolStripButton.Text = "toolStripButton2";
            this._alignCenterToolStripButton.Click += new System.EventHandler(this._alignCenterToolStripButton_Click);
            // 
            // _alignRightToolStripButton
            // 
            this._alignRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._alignRightToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("_alignRightToolStripButton.Image")));
            this._alignRightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._alignRightToolStripButton.Name = "_alignRightToolStripButton";
            this._alignRightToolStripButton.Size = new System.Drawing.Size(23, 22);
            this._alignRightToolStripButton.Text = "toolStripButton3";
            this._alignRightToolStripButton.Click += new System.EventHandler(this._alignRightToolStripButton_Click);
            // 
            // _fontColorButton
            // 
            this._fontColorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._fontColorButton.Image = ((System.Drawing.Image)(resources.GetObject("_fontColorButton.Image")));
            this._fontColorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._fontColorButton.Name = "_fontColorButton";
            this._fontColorButton.Size = new System.Drawing.Size(23, 22);
            this._fontColorButton.Text = "toolStripButton1";
            this._fontColorButton.ToolTipText = "Font color";
            this._fontColorButton.Click += new System.EventHandler(this._fontColorButton_Click);
            // 
            // _backColorButton
            // 
            this._backColorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._backColorButton.Image = ((System.Drawing.Image)(resources.GetObject("_backColorButton.Image")));
            this._backColorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._backColorButton.Name = "_backColorButton";
            this._backColorButton.Size = new System.Drawing.Size(23, 22);
            this._backColorButton.Text = "toolStripButton1";
            this._backColorButton.ToolTipText = "Background color";
            this._backColorButton.Click += new System.EventHandler(this._backColorButton_Click);
            // 
            // _applyButton
            // 
            this._applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._applyButton.ForeColor = System.Drawing.Color.Black;
            this._applyButton.Location = new System.Drawing.Point(256, 230);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 10;
            this._applyButton.Text = "Apply";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.ForeColor = System.Drawing.Color.Black;
            this._cancelButton.Location = new System.Drawing.Point(337, 230);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 11;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _newSettingsGroupBox
            // 
            this._newSettingsGroupBox.Controls.Add(this._heightNumericTextBox);
            this._newSettingsGroupBox.Controls.Add(this._heightLabel);
            this._newSettingsGroupBox.Controls.Add(this._widthTextBox);
            this._newSettingsGroupBox.Controls.Add(this._widthLabel);
            this._newSettingsGroupBox.Controls.Add(this._posYLabel);
            this._newSettingsGroupBox.Controls.Add(this._fontPropertiesToolStrip);
            this._newSettingsGroupBox.Controls.Add(this._cancelButton);
            this._newSettingsGroupBox.Controls.Add(this._textToShow);
            this._newSettingsGroupBox.Controls.Add(this._applyButton);
            this._newSettingsGroupBox.Controls.Add(this._posXLabel);
            this._newSettingsGroupBox.Controls.Add(this._posYTextBox);
            this._newSettingsGroupBox.Controls.Add(this._posXTextBox);
            this._newSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._newSettingsGroupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._newSettingsGroupBox.Location = new System.Drawing.Point(0, 28);
            this._newSettingsGroupBox.Name = "_newSettingsGroupBox";
            this._newSettingsGroupBox.Size = new System.Drawing.Size(421, 281);
            this._newSettingsGroupBox.TabIndex = 12;
            this._newSettingsGroupBox.TabStop = false;
            // 
            // _heightNumericTextBox
            // 
            this._heightNumericTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._heightNumericTextBox.Location = new System.Drawing.Point(160, 252);
            this._heightNumericTextBox.MaxValue = 0;
            this._heightNumericTextBox.MinValue = 0;
            this._heightNumericTextBox.Name = "_heightNumericTextBox";
            this._heightNumericTextBox.ReadOnly = true;
            this._heightNumericTextBox.Size = new System.Drawing.Size(34, 20);
            this._heightNumericTextBox.TabIndex = 15;
            this._heightNumericTextBox.Text = "0";
            // 
            // _heightLabel
            // 
            this._heightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._heightLabel.AutoSize = true;
            this._heightLabel.Location = new System.Drawing.Point(119, 255);
            this._heightLabel.Name = "_heightLabel";
            this._heightLabel.Size = new System.Drawing.Size(38, 13);
            this._heightLabel.TabIndex = 14;
            this._heightLabel.Text = "Height";
            // 
            // _widthTextBox
            // 
            this._widthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._widthTextBox.Location = new System.Drawing.Point(160, 230);
            this._widthTextBox.MaxValue = 0;
            this._widthTextBox.MinValue = 0;
            this._widthTextBox.Name = "_widthTextBox";
            this._widthTextBox.ReadOnly = true;
            this._widthTextBox.Size = new System.Drawing.Size(34, 20);
            this._widthTextBox.TabIndex = 13;
            this._widthTextBox.Text = "0";
            this._widthTextBox.MaxValueChanged += new System.ComponentModel.PropertyChangedEventHandler(this._widthTextBox_MaxValueChanged);
            this._widthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._posXTextBox_KeyPress);
            this._widthTextBox.Validated += new System.EventHandler(this._widthTextBox_Validated);
            // 
            // _widthLabel
            // 
            this._widthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._widthLabel.AutoSize = true;
            this._widthLabel.Location = new System.Drawing.Point(119, 233);
            this._widthLabel.Name = "_widthLabel";
            this._widthLabel.Size = new System.Drawing.Size(35, 13);
            this._widthLabel.TabIndex = 12;
            this._widthLabel.Text = "Width";
            // 
            // _posYLabel
            // 
            this._posYLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._posYLabel.AutoSize = true;
            this._posYLabel.Location = new System.Drawing.Point(18, 255);
            this._posYLabel.Name = "_posYLabel";
            this._posYLabel.Size = new System.Drawing.Size(38, 13);
            this._posYLabel.TabIndex = 7;
            this._posYLabel.Text = "Pos. Y";
            // 
            // _posXLabel
            // 
            this._posXLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._posXLabel.AutoSize = true;
            this._posXLabel.Location = new System.Drawing.Point(18, 233);
            this._posXLabel.Name = "_posXLabel";
            this._posXLabel.Size = new System.Drawing.Size(38, 13);
            this._posXLabel.TabIndex = 6;
            this._posXLabel.Text = "Pos. X";
            // 
            // _posYTextBox
            // 
            this._posYTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._posYTextBox.Location = new System.Drawing.Point(62, 252);
            this._posYTextBox.MaxValue = 0;
            this._posYTextBox.MinValue = 0;
            this._posYTextBox.Name = "_posYTextBox";
            this._posYTextBox.ReadOnly = true;
            this._posYTextBox.Size = new System.Drawing.Size(51, 20);
            this._posYTextBox.TabIndex = 9;
            this._posYTextBox.Text = "0";
            this._posYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._posYTextBox.TextChanged += new System.EventHandler(this._posXTextBox_TextChanged);
            this._posYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._posXTextBox_KeyPress);
            // 
            // _posXTextBox
            // 
            this._posXTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._posXTextBox.Location = new System.Drawing.Point(62, 230);
            this._posXTextBox.MaxValue = 0;
            this._posXTextBox.MinValue = 0;
            this._posXTextBox.Name = "_posXTextBox";
            this._posXTextBox.ReadOnly = true;
            this._posXTextBox.Size = new System.Drawing.Size(51, 20);
            this._posXTextBox.TabIndex = 8;
            this._posXTextBox.Text = "0";
            this._posXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._posXTextBox.TextChanged += new System.EventHandler(this._posXTextBox_TextChanged);
            this._posXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._posXTextBox_KeyPress);
            // 
            // _resolutionElementHost
            // 
            this._resolutionElementHost.Location = new System.Drawing.Point(309, -1);
            this._resolutionElementHost.Name = "_resolutionElementHost";
            this._resolutionElementHost.Size = new System.Drawing.Size(112, 35);
            this._resolutionElementHost.TabIndex = 15;
            this._resolutionElementHost.Text = "elementHost1";
            this._resolutionElementHost.Child = this._resolutionButtons;
            // 
            // _insertGraphBtn
            // 
            this._insertGraphBtn.Location = new System.Drawing.Point(4, 2);
            this._insertGraphBtn.Name = "_insertGraphBtn";
            this._insertGraphBtn.Size = new System.Drawing.Size(75, 23);
            this._insertGraphBtn.TabIndex = 16;
            this._insertGraphBtn.Text = "Insert Graph";
            this._insertGraphBtn.UseVisualStyleBackColor = true;
            this._insertGraphBtn.Click += new System.EventHandler(this.InsertGraph_Click);
            // 
            // _selectedGraphicLabel
            // 
            this._selectedGraphicLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._selectedGraphicLabel.AutoSize = true;
            this._selectedGraphicLabel.ForeColor = System.Drawing.Color.White;
            this._selectedGraphicLabel.Location = new System.Drawing.Point(85, 12);
            this._selectedGraphicLabel.Name = "_selectedGraphicLabel";
            this._selectedGraphicLabel.Size = new System.Drawing.Size(0, 13);
            this._selectedGraphicLabel.TabIndex = 17;
            // 
            // GraphicsInserter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 293);
            this.Controls.Add(this._selectedGraphicLabel);
            this.Controls.Add(this._insertGraphBtn);
            this.Controls.Add(this._resolutionElementHost);
            this.Controls.Add(this._newSettingsGroupBox);
            this.Name = "GraphicsInserter";
            this.Text = "Graphics Inserter";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GraphicsInserter_FormClosed);
            this.SizeChanged += new System.EventHandler(this.GraphicsInserter_SizeChanged);
            this.MaximumSize = new System.Drawing.Size(440, 331);
            this.MinimumSize = new System.Drawing.Size(440, 331);
            this._fontPropertiesToolStrip.ResumeLayout(false);
            this._fontPropertiesToolStrip.PerformLayout();
            this._newSettingsGroupBox.ResumeLayout(false);
            this._newSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
