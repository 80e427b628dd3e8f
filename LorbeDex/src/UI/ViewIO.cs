/*
 * Dialog that edits a module's ports in two grids, inputs above and outputs below. Each grid has
 * Position, Type and Name columns, and rows can only be added through the "+" buttons, which
 * append an empty row. The "--" buttons remove the first selected row. Button and title texts come
 * from Labels once the designer layout exists. Cancel closes the form, while OK walks the input
 * rows and builds an Input for each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorbeDex.Properties;
using LorbeDex.Structure;

namespace LorbeDex.UI
{
    /// <summary>
    /// Dialog listing a module's ports in two grids, inputs above and outputs below, each row
    /// giving Position, Type and Name.
    /// </summary>
    public class ViewIO : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox _inputsGroupBox;
        private GroupBox _outputsGroupBox;
        /// <summary>
        /// The grids themselves hold the port rows. _okButton_Click reads cells by index (0 is
        /// Position, 1 is Type), so reordering these columns in the designer changes the ids it
        /// builds.
        /// </summary>
        private DataGridView _inputDataGridView;
        private DataGridView _outputDataGridView;
        private DataGridViewTextBoxColumn posColumn;
        private DataGridViewTextBoxColumn typeColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private Button _inputRemove;
        private Button _inputAdd;
        private Button _outputRemove;
        private Button _outputAdd;
        private Button _okButton;
        private Button _cancelButton;
        /// <summary>
        /// The output grid has its own column objects because a DataGridViewColumn can belong to
        /// only one grid; adding the input columns here would throw.
        /// </summary>
        private DataGridViewTextBoxColumn posOColumn;
        private DataGridViewTextBoxColumn typeOColumn;
        private DataGridViewTextBoxColumn nameOColumn;
        private List<String> _portTypeList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and the null check
            // skips it; base.Dispose still disposes the child controls.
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
            this._inputsGroupBox = new System.Windows.Forms.GroupBox();
            this._inputRemove = new System.Windows.Forms.Button();
            this._inputAdd = new System.Windows.Forms.Button();
            this._inputDataGridView = new System.Windows.Forms.DataGridView();
            this.posColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._outputsGroupBox = new System.Windows.Forms.GroupBox();
            this._outputRemove = new System.Windows.Forms.Button();
            this._outputAdd = new System.Windows.Forms.Button();
            this._outputDataGridView = new System.Windows.Forms.DataGridView();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.posOColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeOColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameOColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._inputsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._inputDataGridView)).BeginInit();
            this._outputsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._outputDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _inputsGroupBox
            // 
            this._inputsGroupBox.Controls.Add(this._inputRemove);
            this._inputsGroupBox.Controls.Add(this._inputAdd);
            this._inputsGroupBox.Controls.Add(this._inputDataGridView);
            this._inputsGroupBox.Location = new System.Drawing.Point(13, 12);
            this._inputsGroupBox.Name = "_inputsGroupBox";
            this._inputsGroupBox.Size = new System.Drawing.Size(506, 116);
            this._inputsGroupBox.TabIndex = 0;
            this._inputsGroupBox.TabStop = false;
            this._inputsGroupBox.Text = "Inputs";
            // 
            // _inputRemove
            // 
            this._inputRemove.Location = new System.Drawing.Point(477, 49);
            this._inputRemove.Name = "_inputRemove";
            this._inputRemove.Size = new System.Drawing.Size(23, 23);
            this._inputRemove.TabIndex = 3;
            this._inputRemove.Text = "--";
            this._inputRemove.UseVisualStyleBackColor = true;
            this._inputRemove.Click += new System.EventHandler(this._inputRemove_Click);
            // 
            // _inputAdd
            // 
            this._inputAdd.Location = new System.Drawing.Point(477, 20);
            this._inputAdd.Name = "_inputAdd";
            this._inputAdd.Size = new System.Drawing.Size(23, 23);
            this._inputAdd.TabIndex = 1;
            this._inputAdd.Text = "+";
            this._inputAdd.UseVisualStyleBackColor = true;
            this._inputAdd.Click += new System.EventHandler(this._inputAdd_Click);
            // 
            // _inputDataGridView
            // 
            this._inputDataGridView.AllowUserToAddRows = false;
            this._inputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._inputDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.posColumn,
            this.typeColumn,
            this.nameColumn});
            this._inputDataGridView.Location = new System.Drawing.Point(7, 20);
            this._inputDataGridView.Name = "_inputDataGridView";
            this._inputDataGridView.Size = new System.Drawing.Size(464, 90);
            this._inputDataGridView.TabIndex = 0;
            // 
            // posColumn
            // 
            this.posColumn.HeaderText = "Position";
            this.posColumn.Name = "posColumn";
            // 
            // typeColumn
            // 
            this.typeColumn.HeaderText = "Type";
            this.typeColumn.Name = "typeColumn";
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            // 
            // _outputsGroupBox
            // 
            this._outputsGroupBox.Controls.Add(this._outputRemove);
            this._outputsGroupBox.Controls.Add(this._outputAdd);
            this._outputsGroupBox.Controls.Add(this._outputDataGridView);
            this._outputsGroupBox.Location = new System.Drawing.Point(13, 138);
            this._outputsGroupBox.Name = "_outputsGroupBox";
            this._outputsGroupBox.Size = new System.Drawing.Size(506, 116);
            this._outputsGroupBox.TabIndex = 1;
            this._outputsGroupBox.TabStop = false;
            this._outputsGroupBox.Text = "Outputs";
            // 
            // _outputRemove
            // 
            this._outputRemove.Location = new System.Drawing.Point(477, 49);
            this._outputRemove.Name = "_outputRemove";
            this._outputRemove.Size = new System.Drawing.Size(23, 23);
            this._outputRemove.TabIndex = 5;
            this._outputRemove.Text = "--";
            this._outputRemove.UseVisualStyleBackColor = true;
            this._outputRemove.Click += new System.EventHandler(this._outputRemove_Click);
            // 
            // _outputAdd
            // 
            this._outputAdd.Location = new System.Drawing.Point(477, 20);
            this._outputAdd.Name = "_outputAdd";
            this._outputAdd.Size = new System.Drawing.Size(23, 23);
            this._outputAdd.TabIndex = 4;
            this._outputAdd.Text = "+";
            this._outputAdd.UseVisualStyleBackColor = true;
            this._outputAdd.Click += new System.EventHandler(this._outputAdd_Click);
            // 
            // _outputDataGridView
            // 
            this._outputDataGridView.AllowUserToAddRows = false;
            this._outputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._outputDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.posOColumn,
            this.typeOColumn,
            this.nameOColumn});
            this._outputDataGridView.Location = new System.Drawing.Point(7, 20);
            this._outputDataGridView.Name = "_outputDataGridView";
            this._outputDataGridView.Size = new System.Drawing.Size(464, 90);
            this._outputDataGridView.TabIndex = 2;
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(363, 259);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "button1";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(444, 259);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 3;
            this._cancelButton.Text = "button2";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // posOColumn
            // 
            this.posOColumn.HeaderText = "Position";
            this.posOColumn.Name = "posOColumn";
            // 
            // typeOColumn
            // 
            this.typeOColumn.HeaderText = "Type";
            this.typeOColumn.Name = "typeOColumn";
            // 
            // nameOColumn
            // 
            this.nameOColumn.HeaderText = "Name";
            this.nameOColumn.Name = "nameOColumn";
            // 
            // AddIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 290);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._outputsGroupBox);
            this.Controls.Add(this._inputsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddIO";
            this.Text = "AddIO";
            this._inputsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._inputDataGridView)).EndInit();
            this._outputsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._outputDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        public ViewIO()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it replaces the designer's placeholder texts
            // ("AddIO", "button1", "button2") on controls that must already exist.
            InitializeLabels();
            this._portTypeList = new List<String>();
        }

        private void InitializeLabels()
        {
            this.Text = Labels.IOTitle;
            this._okButton.Text = Labels.Ok;
            this._cancelButton.Text = Labels.Cancel;
        }

        private void _inputAdd_Click(object sender, EventArgs e)
        {
            AddRow(_inputDataGridView);
        }

        private void _inputRemove_Click(object sender, EventArgs e)
        {
            // GetFirstRow returns -1 when nothing is selected; with several rows selected only the
            // first one is removed.
            int selected = _inputDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (selected > -1)
            {
                _inputDataGridView.Rows.RemoveAt(selected);
            }
        }

        private void _outputAdd_Click(object sender, EventArgs e)
        {
            AddRow(_outputDataGridView);
        }

        private void _outputRemove_Click(object sender, EventArgs e)
        {
            // GetFirstRow gives -1 when no output row is selected, so the click then does nothing.
            int selected = _outputDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (selected > -1)
            {
                _outputDataGridView.Rows.RemoveAt(selected);
            }
        }

        /// <summary>
        /// Rows are added only here because AllowUserToAddRows is false; the new row starts with
        /// empty cells.
        /// </summary>
        private void AddRow(DataGridView dataGrid)
        {
            dataGrid.Rows.Add();
               
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Convert.ToString turns a null cell, as in a fresh row from AddRow, into an empty string
        /// instead of throwing. For example, Position 2 and Type "midi" give the id "midi2".
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            Input input;
            foreach (DataGridViewRow row in _inputDataGridView.Rows)
            {
                // Skips the grid's placeholder row, which appears only while AllowUserToAddRows is
                // enabled.
                if (!row.IsNewRow)
                {
                    input = new Input();                    
                    // The id is the Type cell's string form followed by the Position cell's, Type
                    // first.
                    input.id = Convert.ToString(row.Cells[1].Value) + Convert.ToString(row.Cells[0].Value);                    
                }
            }
        }

        #endregion
    }
}
