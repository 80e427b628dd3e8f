using LabMUStudio_Common.Utils;

namespace LorbeDex.UI
{
    partial class AVServer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._resetLbl = new System.Windows.Forms.Label();
            this._resetInitEndBtn = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._fixEndBtn = new System.Windows.Forms.Button();
            this._endDateTimeFrames = new DateTimeFrames();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._currentDateTimeFrame = new DateTimeFrames();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._fixInitBtn = new System.Windows.Forms.Button();
            this._initDateTimeFrames = new DateTimeFrames();
            this._endFrameLabel = new System.Windows.Forms.Label();
            this._currentFrameLabel = new System.Windows.Forms.Label();
            this._initFrameLabel = new System.Windows.Forms.Label();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this._loopCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedFileLabel = new System.Windows.Forms.Label();
            this._openFolderButton = new System.Windows.Forms.Button();
            this._progressTrackBar = new System.Windows.Forms.TrackBar();
            this._playPauseButton = new System.Windows.Forms.Button();
            this._stopButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._progressTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._resetLbl);
            this.groupBox1.Controls.Add(this._resetInitEndBtn);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this._endFrameLabel);
            this.groupBox1.Controls.Add(this._currentFrameLabel);
            this.groupBox1.Controls.Add(this._initFrameLabel);
            this.groupBox1.Controls.Add(this._fileNameTextBox);
            this.groupBox1.Controls.Add(this._loopCheckBox);
            this.groupBox1.Controls.Add(this._selectedFileLabel);
            this.groupBox1.Controls.Add(this._openFolderButton);
            this.groupBox1.Controls.Add(this._progressTrackBar);
            this.groupBox1.Controls.Add(this._playPauseButton);
            this.groupBox1.Controls.Add(this._stopButton);
            this.groupBox1.Location = new System.Drawing.Point(3, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 143);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // _resetLbl
            // 
            this._resetLbl.AutoSize = true;
            this._resetLbl.ForeColor = System.Drawing.Color.White;
            this._resetLbl.Location = new System.Drawing.Point(281, 69);
            this._resetLbl.Name = "_resetLbl";
            this._resetLbl.Size = new System.Drawing.Size(94, 13);
            this._resetLbl.TabIndex = 27;
            this._resetLbl.Text = "Reset Mark In/out";
            // 
            // _resetInitEndBtn
            // 
            this._resetInitEndBtn.ForeColor = System.Drawing.Color.Black;
            this._resetInitEndBtn.Location = new System.Drawing.Point(377, 67);
            this._resetInitEndBtn.Name = "_resetInitEndBtn";
            this._resetInitEndBtn.Size = new System.Drawing.Size(18, 18);
            this._resetInitEndBtn.TabIndex = 26;
            this._resetInitEndBtn.UseVisualStyleBackColor = true;
            this._resetInitEndBtn.Click += new System.EventHandler(this._resetInitEndBtn_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._fixEndBtn);
            this.groupBox4.Controls.Add(this._endDateTimeFrames);
            this.groupBox4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Location = new System.Drawing.Point(264, 83);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(134, 56);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "End. frame";
            // 
            // _fixEndBtn
            // 
            this._fixEndBtn.ForeColor = System.Drawing.Color.Black;
            this._fixEndBtn.Location = new System.Drawing.Point(114, 16);
            this._fixEndBtn.Name = "_fixEndBtn";
            this._fixEndBtn.Size = new System.Drawing.Size(18, 18);
            this._fixEndBtn.TabIndex = 20;
            this._fixEndBtn.UseVisualStyleBackColor = true;
            this._fixEndBtn.Click += new System.EventHandler(this._fixEndBtn_Click);
            // 
            // _endDateTimeFrames
            // 
            this._endDateTimeFrames.Location = new System.Drawing.Point(4, 16);
            this._endDateTimeFrames.Name = "_endDateTimeFrames";
            this._endDateTimeFrames.Size = new System.Drawing.Size(108, 38);
            this._endDateTimeFrames.TabIndex = 19;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._currentDateTimeFrame);
            this.groupBox3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Location = new System.Drawing.Point(143, 83);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(118, 56);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Current frame";
            // 
            // _currentDateTimeFrame
            // 
            this._currentDateTimeFrame.Location = new System.Drawing.Point(4, 16);
            this._currentDateTimeFrame.Name = "_currentDateTimeFrame";
            this._currentDateTimeFrame.Size = new System.Drawing.Size(108, 38);
            this._currentDateTimeFrame.TabIndex = 20;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._fixInitBtn);
            this.groupBox2.Controls.Add(this._initDateTimeFrames);
            this.groupBox2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Location = new System.Drawing.Point(5, 83);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(135, 56);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Init. frame";
            // 
            // _fixInitBtn
            // 
            this._fixInitBtn.ForeColor = System.Drawing.Color.Black;
            this._fixInitBtn.Location = new System.Drawing.Point(3, 16);
            this._fixInitBtn.Name = "_fixInitBtn";
            this._fixInitBtn.Size = new System.Drawing.Size(18, 18);
            this._fixInitBtn.TabIndex = 19;
            this._fixInitBtn.UseVisualStyleBackColor = true;
            this._fixInitBtn.Click += new System.EventHandler(this._fixInitBtn_Click);
            // 
            // _initDateTimeFrames
            // 
            this._initDateTimeFrames.ForeColor = System.Drawing.Color.White;
            this._initDateTimeFrames.Location = new System.Drawing.Point(23, 16);
            this._initDateTimeFrames.Name = "_initDateTimeFrames";
            this._initDateTimeFrames.Size = new System.Drawing.Size(108, 38);
            this._initDateTimeFrames.TabIndex = 18;
            // 
            // _endFrameLabel
            // 
            this._endFrameLabel.AutoSize = true;
            this._endFrameLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._endFrameLabel.Location = new System.Drawing.Point(260, 119);
            this._endFrameLabel.Name = "_endFrameLabel";
            this._endFrameLabel.Size = new System.Drawing.Size(26, 13);
            this._endFrameLabel.TabIndex = 23;
            this._endFrameLabel.Text = "End";
            // 
            // _currentFrameLabel
            // 
            this._currentFrameLabel.AutoSize = true;
            this._currentFrameLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._currentFrameLabel.Location = new System.Drawing.Point(141, 119);
            this._currentFrameLabel.Name = "_currentFrameLabel";
            this._currentFrameLabel.Size = new System.Drawing.Size(41, 13);
            this._currentFrameLabel.TabIndex = 22;
            this._currentFrameLabel.Text = "Current";
            // 
            // _initFrameLabel
            // 
            this._initFrameLabel.AutoSize = true;
            this._initFrameLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._initFrameLabel.Location = new System.Drawing.Point(47, 119);
            this._initFrameLabel.Name = "_initFrameLabel";
            this._initFrameLabel.Size = new System.Drawing.Size(21, 13);
            this._initFrameLabel.TabIndex = 21;
            this._initFrameLabel.Text = "Init";
            // 
            // _fileNameTextBox
            // 
            this._fileNameTextBox.Enabled = false;
            this._fileNameTextBox.Location = new System.Drawing.Point(83, 13);
            this._fileNameTextBox.Multiline = true;
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.Size = new System.Drawing.Size(274, 23);
            this._fileNameTextBox.TabIndex = 3;
            // 
            // _loopCheckBox
            // 
            this._loopCheckBox.AutoSize = true;
            this._loopCheckBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._loopCheckBox.Location = new System.Drawing.Point(296, 46);
            this._loopCheckBox.Name = "_loopCheckBox";
            this._loopCheckBox.Size = new System.Drawing.Size(50, 17);
            this._loopCheckBox.TabIndex = 12;
            this._loopCheckBox.Text = "Loop";
            this._loopCheckBox.UseVisualStyleBackColor = true;
            this._loopCheckBox.CheckedChanged += new System.EventHandler(this._loopCheckBox_CheckedChanged);
            // 
            // _selectedFileLabel
            // 
            this._selectedFileLabel.AutoSize = true;
            this._selectedFileLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this._selectedFileLabel.Location = new System.Drawing.Point(9, 18);
            this._selectedFileLabel.Name = "_selectedFileLabel";
            this._selectedFileLabel.Size = new System.Drawing.Size(68, 13);
            this._selectedFileLabel.TabIndex = 2;
            this._selectedFileLabel.Text = "Selected file:";
            // 
            // _openFolderButton
            // 
            this._openFolderButton.Location = new System.Drawing.Point(363, 13);
            this._openFolderButton.Name = "_openFolderButton";
            this._openFolderButton.Size = new System.Drawing.Size(23, 23);
            this._openFolderButton.TabIndex = 4;
            this._openFolderButton.UseVisualStyleBackColor = true;
            this._openFolderButton.Click += new System.EventHandler(this._openFolderButton_Click);
            // 
            // _progressTrackBar
            // 
            this._progressTrackBar.AutoSize = false;
            this._progressTrackBar.LargeChange = 1;
            this._progressTrackBar.Location = new System.Drawing.Point(38, 42);
            this._progressTrackBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._progressTrackBar.Name = "_progressTrackBar";
            this._progressTrackBar.Size = new System.Drawing.Size(251, 27);
            this._progressTrackBar.TabIndex = 5;
            this._progressTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this._progressTrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this._progressTrackBar_KeyUp);
            this._progressTrackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this._progressTrackBar_MouseDown);
            this._progressTrackBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this._progressTrackBar_MouseMove);
            // 
            // _playPauseButton
            // 
            this._playPauseButton.BackColor = System.Drawing.Color.SlateGray;
            this._playPauseButton.Location = new System.Drawing.Point(350, 42);
            this._playPauseButton.Name = "_playPauseButton";
            this._playPauseButton.Size = new System.Drawing.Size(22, 22);
            this._playPauseButton.TabIndex = 0;
            this._playPauseButton.UseVisualStyleBackColor = false;
            this._playPauseButton.Click += new System.EventHandler(this._playPauseButton_Click);
            // 
            // _stopButton
            // 
            this._stopButton.BackColor = System.Drawing.Color.SlateGray;
            this._stopButton.Location = new System.Drawing.Point(375, 42);
            this._stopButton.Name = "_stopButton";
            this._stopButton.Size = new System.Drawing.Size(22, 22);
            this._stopButton.TabIndex = 1;
            this._stopButton.UseVisualStyleBackColor = false;
            this._stopButton.Click += new System.EventHandler(this._stopButton_Click);
            // 
            // AVServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 126);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(412, 164);
            this.MinimumSize = new System.Drawing.Size(412, 164);
            this.Name = "AVServer";
            this.Text = "AVServer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AVServer_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AVServer_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._progressTrackBar)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button _playPauseButton;
        private System.Windows.Forms.Button _stopButton;
        private System.Windows.Forms.Label _selectedFileLabel;
        private System.Windows.Forms.TextBox _fileNameTextBox;
        private System.Windows.Forms.Button _openFolderButton;
        private System.Windows.Forms.TrackBar _progressTrackBar;
        private System.Windows.Forms.CheckBox _loopCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private DateTimeFrames _initDateTimeFrames;
        private DateTimeFrames _endDateTimeFrames;
        private DateTimeFrames _currentDateTimeFrame;
        private System.Windows.Forms.Label _endFrameLabel;
        private System.Windows.Forms.Label _currentFrameLabel;
        private System.Windows.Forms.Label _initFrameLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _fixEndBtn;
        private System.Windows.Forms.Button _fixInitBtn;
        private System.Windows.Forms.Button _resetInitEndBtn;
        private System.Windows.Forms.Label _resetLbl;

    }
}
