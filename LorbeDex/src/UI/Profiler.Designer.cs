namespace LorbeDex.UI
{
    partial class Profiler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profiler));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            _richTextBox = new System.Windows.Forms.RichTextBox();
            _clearBtn = new System.Windows.Forms.Button();
            _closeBtn = new System.Windows.Forms.Button();
            _copyButton = new System.Windows.Forms.Button();
            _pauseButton = new System.Windows.Forms.CheckBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(_richTextBox);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(_pauseButton);
            splitContainer1.Panel2.Controls.Add(_copyButton);
            splitContainer1.Panel2.Controls.Add(_clearBtn);
            splitContainer1.Panel2.Controls.Add(_closeBtn);
            splitContainer1.Size = new System.Drawing.Size(753, 428);
            splitContainer1.SplitterDistance = 394;
            splitContainer1.TabIndex = 1;
            // 
            // _richTextBox
            // 
            _richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _richTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _richTextBox.Location = new System.Drawing.Point(0, 0);
            _richTextBox.Name = "_richTextBox";
            _richTextBox.Size = new System.Drawing.Size(753, 394);
            _richTextBox.TabIndex = 2;
            _richTextBox.Text = "";
            // 
            // _clearBtn
            // 
            _clearBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _clearBtn.Location = new System.Drawing.Point(594, 4);
            _clearBtn.Name = "_clearBtn";
            _clearBtn.Size = new System.Drawing.Size(75, 23);
            _clearBtn.TabIndex = 1;
            _clearBtn.Text = "Clear";
            _clearBtn.UseVisualStyleBackColor = true;
            _clearBtn.Click += new System.EventHandler(_clearBtn_Click);
            // 
            // _closeBtn
            // 
            _closeBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _closeBtn.Location = new System.Drawing.Point(675, 4);
            _closeBtn.Name = "_closeBtn";
            _closeBtn.Size = new System.Drawing.Size(75, 23);
            _closeBtn.TabIndex = 0;
            _closeBtn.Text = "Close";
            _closeBtn.UseVisualStyleBackColor = true;
            _closeBtn.Click += new System.EventHandler(_closeBtn_Click);
            // 
            // _copyButton
            // 
            _copyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _copyButton.Location = new System.Drawing.Point(367, 4);
            _copyButton.Name = "_copyButton";
            _copyButton.Size = new System.Drawing.Size(140, 23);
            _copyButton.TabIndex = 3;
            _copyButton.Text = "Copy last step to Clipboard";
            _copyButton.UseVisualStyleBackColor = true;
            _copyButton.Click += new System.EventHandler(_copyButton_Click);
            // 
            // _pauseButton
            // 
            _pauseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _pauseButton.Appearance = System.Windows.Forms.Appearance.Button;
            _pauseButton.Location = new System.Drawing.Point(513, 4);
            _pauseButton.Name = "_pauseButton";
            _pauseButton.Size = new System.Drawing.Size(75, 23);
            _pauseButton.TabIndex = 4;
            _pauseButton.Text = "Pause";
            _pauseButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _pauseButton.UseVisualStyleBackColor = true;
            _pauseButton.CheckedChanged += new System.EventHandler(_pauseButton_CheckedChanged);
            // 
            // Profiler
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(753, 428);
            Controls.Add(splitContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Profiler";
            Text = "Profiler";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Profiler_FormClosing);
            Load += new System.EventHandler(Profiler_Load);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox _richTextBox;
        private System.Windows.Forms.Button _clearBtn;
        private System.Windows.Forms.Button _closeBtn;
        private System.Windows.Forms.Button _copyButton;
        private System.Windows.Forms.CheckBox _pauseButton;
    }
}
