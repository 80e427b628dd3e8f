/*
 * Shows a fixed-size docked window that holds a 2x2, 4x4 or 8x8 grid of WPF radio buttons inside
 * an ElementHost, along with editable text boxes that label each input and output, and keeps the
 * grid in step with module parameters on a server. The id given to the constructor chooses the
 * grid size once. ConstructMatrix then fills the label and text-box maps and wires the handlers to
 * match. A click on a cell goes through matrix_Checked and alterParameter, which send the row's
 * OutputN parameter with the chosen input column as its value, or 0 for none; an edited label is
 * sent from tag_LostFocus. Server updates arrive through refreshParams, which caches them and
 * passes the batch to the retrieve method for the current grid size. _previousSelections and
 * _previousLabels hold the last state shown, so neither direction repeats an unchanged value.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;

using System.Drawing;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms.Integration;




using log4net;
using log4net.Core;

using LorbeDex.Structure;
using LorbeDex.Properties;
using LorbeDex.Services;
using LorbeDex.Shapes;

using WPFControls;

using WeifenLuo.WinFormsUI.Docking;

using LabMUStudio_Common.Utils;

using GroupBox = System.Windows.Forms.GroupBox;
using RadioButton = System.Windows.Controls.RadioButton;
using DockPanel = WeifenLuo.WinFormsUI.Docking.DockPanel;
using TextBox = System.Windows.Controls.TextBox;
using ToolTip = System.Windows.Controls.ToolTip;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
#endregion

namespace LorbeDex.UI
{
    /// <summary>
    /// Window for one routing grid. Each output row records at most one selected input column, kept
    /// in the inherited parameter cache under that row's OutputN id.
    /// </summary>
    public class AVMatrix : ShapePanel
    {
        #region Constants

        #region Parameters

        /// <summary>
        /// Parameter ids for the routing of output rows 1 to 8. Each value is the selected input
        /// column as a string, and "0" means no input is selected.
        /// </summary>
        internal const string PARAM_OUTPUT1 = "Output1";
        internal const string PARAM_OUTPUT2 = "Output2";
        internal const string PARAM_OUTPUT3 = "Output3";
        internal const string PARAM_OUTPUT4 = "Output4";
        internal const string PARAM_OUTPUT5 = "Output5";
        internal const string PARAM_OUTPUT6 = "Output6";
        internal const string PARAM_OUTPUT7 = "Output7";
        internal const string PARAM_OUTPUT8 = "Output8";

        /// <summary>
        /// Parameter ids for the input label texts. They are also the keys of _previousLabels and
        /// _textBoxDictionary, and tag_LostFocus expects each label TextBox's Tag to hold one of
        /// these ids.
        /// </summary>
        internal const string PARAM_INPUT1LABEL = "input1label";
        internal const string PARAM_INPUT2LABEL = "input2label";
        internal const string PARAM_INPUT3LABEL = "input3label";
        internal const string PARAM_INPUT4LABEL = "input4label";
        internal const string PARAM_INPUT5LABEL = "input5label";
        internal const string PARAM_INPUT6LABEL = "input6label";
        internal const string PARAM_INPUT7LABEL = "input7label";
        internal const string PARAM_INPUT8LABEL = "input8label";

        /// <summary>
        /// Output label ids. In every grid they are added to _textBoxDictionary after all the input
        /// ids, and the position arithmetic in matrixButton_MouseEnter depends on that order.
        /// </summary>
        internal const string PARAM_OUTPUT1LABEL = "output1label";
        internal const string PARAM_OUTPUT2LABEL = "output2label";
        internal const string PARAM_OUTPUT3LABEL = "output3label";
        internal const string PARAM_OUTPUT4LABEL = "output4label";
        internal const string PARAM_OUTPUT5LABEL = "output5label";
        internal const string PARAM_OUTPUT6LABEL = "output6label";
        internal const string PARAM_OUTPUT7LABEL = "output7label";
        internal const string PARAM_OUTPUT8LABEL = "output8label";
        
        #endregion

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the default layout: a group box holding an ElementHost whose WPF child stays null
        /// until ConstructMatrix picks a grid. The sizes set here are replaced by ConstructMatrix
        /// for the three known ids; only an unknown id keeps them. Layout is suspended while
        /// properties are set, and FormClosed is hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this._matrixGroupBox = new System.Windows.Forms.GroupBox();
            this._matrixHost = new System.Windows.Forms.Integration.ElementHost();

            this._matrixGroupBox.SuspendLayout();

            this.SuspendLayout();

            this._matrixGroupBox.Controls.Add(_matrixHost);
            this._matrixGroupBox.ForeColor = System.Drawing.Color.White;
            this._matrixGroupBox.Location = new System.Drawing.Point(2, 12);
            this._matrixGroupBox.Name = "_matrixGroupBox";
            this._matrixGroupBox.Size = new System.Drawing.Size(165, 206);
            this._matrixGroupBox.TabStop = false;
            this._matrixGroupBox.TabIndex = 0;
            this._matrixGroupBox.Text = "Matrix";

            this._matrixHost.Location = new System.Drawing.Point(7, 20);
            this._matrixHost.Name = "_matrixHost";
            this._matrixHost.Size = new System.Drawing.Size(152, 180);
            this._matrixHost.TabIndex = 0;
            this._matrixHost.Text = "elementHost1";
            
            this._matrixHost.Child = null;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(179, 230);
            this.Controls.Add(this._matrixGroupBox);
            this.MaximizeBox = false;
            this.Name = "AVMatrix";
            this.Text = "AVMatrix";

            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AVMatrix_FormClosed);

            this._matrixGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor(s)

        #region AVMatrix form

        /// <summary>
        /// Order matters here. The maps and the server reference are set first. InitializeComponent
        /// then creates the controls that ConstructMatrix resizes and fills, and the WPF child must
        /// exist before any handler is wired to it. A LabMUStudioException raised while building
        /// the grid is reported as message boxes, and the window is still created.
        /// </summary>
        public AVMatrix(ModuleShape owner, DockPanel _panel, DockPane _pane, String id)
            : base(owner, _panel, _pane)
        {
            // A null owner is rejected here, before its ClientModule is read below to reach the
            // server.
            if (owner == null)
                throw new ArgumentNullException("owner");

            // _id chooses the grid in ConstructMatrix and the refresh path in refreshParams. Only
            // "AVMatrix2", "AVMatrix4" and "AVMatrix8" are recognised, and it must not be null
            // because Equals is called on it.
            _id = id;

            // One slot per possible row, sized for the largest grid. Slot row-1 holds that row's
            // selected column, and 0 means nothing is selected.
            _previousSelections = new int[8];

            _previousLabels = new Dictionary<string, string>();

            // OrderedDictionary keeps insertion order and allows lookup by position as well as by
            // key. matrixButton_MouseEnter and the retrieve methods rely on both.
            _textBoxDictionary = new OrderedDictionary();

            // A new int array already holds zeros, so every row starts with nothing selected
            // either way.
            for (int i = 0; i < 8; i++)
            {
                _previousSelections[i] = 0;
            }

            // Maps a 1-based row number to its OutputN parameter id. A row outside 1..8 makes the
            // lookup in alterParameter throw KeyNotFoundException.
            _rowToParam = new Dictionary<int, string>();
            _rowToParam[1] = PARAM_OUTPUT1;
            _rowToParam[2] = PARAM_OUTPUT2;
            _rowToParam[3] = PARAM_OUTPUT3;
            _rowToParam[4] = PARAM_OUTPUT4;
            _rowToParam[5] = PARAM_OUTPUT5;
            _rowToParam[6] = PARAM_OUTPUT6;
            _rowToParam[7] = PARAM_OUTPUT7;
            _rowToParam[8] = PARAM_OUTPUT8;

            // Server connection used for every outgoing parameter change. It is read once, from
            // the owner's main form.
            _server = owner.ClientModule.MainForm.Server;
            
            loadParametersIndex();

            // Creates _matrixGroupBox and _matrixHost. ConstructMatrix below dereferences both, so
            // it has to run after this call.
            InitializeComponent();

            // InitializeComponent sets MaximizeBox to false, so as the code stands the maximize
            // tool is removed.
            if (!MaximizeBox)
            {
                RemoveMaximizeFromTools();
            }

            try
            {
                this.ConstructMatrix();
                this.AllowEndUserDocking = false;
            }
            catch(LabMUStudioException error)
            {
                // Each Data value is shown as its own message box. The values must be strings,
                // because each one is cast to string before it is shown.
                foreach (System.Collections.DictionaryEntry entry in error.Data)
                {
                    System.Windows.Forms.MessageBox.Show((string)entry.Value);
                }
            }
        }

        #endregion

        #endregion

        #region Methodes

        /// <summary>
        /// Moves the group box onto the inherited canvas. Then, depending on _id, it creates the
        /// WPF grid, seeds each label key with an empty previous label, registers each label
        /// TextBox in input-then-output order, applies fixed sizes and wires the handlers. An
        /// unrecognised id leaves _matrixType at 0, the host empty and both maps empty. Finally the
        /// window is locked at its resulting size.
        /// </summary>
        private void ConstructMatrix()
        {
            // The caption comes from the Labels resource and replaces the designer text.
            _matrixGroupBox.Text = Labels.Matrix;

            // Adding the group box to _canvas gives it a new parent, which removes it from the
            // form's own Controls collection where InitializeComponent placed it.
            this._canvas.Controls.Add(_matrixGroupBox);

            if (_id.Equals("AVMatrix2"))
            {
                _matrixType = 2;
                
                _matrixHost.Child = new WPFControls.Matrix2();

                Matrix2 matrix2 = (Matrix2)_matrixHost.Child;

                // Empty strings stand for "no label seen yet". A refresh that delivers an empty
                // label therefore leaves the text box untouched.
                _previousLabels.Add(PARAM_INPUT1LABEL, "");
                _previousLabels.Add(PARAM_INPUT2LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT1LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT2LABEL, "");

                // This insertion order puts inputs at positions 0..1 and outputs at 2..3, so
                // output row r sits at position _matrixType + r - 1.
                _textBoxDictionary.Add(PARAM_INPUT1LABEL, matrix2.Input1Tag);
                _textBoxDictionary.Add(PARAM_INPUT2LABEL, matrix2.Input2Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT1LABEL, matrix2.Output1Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT2LABEL, matrix2.Output2Tag);

                _matrixGroupBox.Height = 162;
                _matrixGroupBox.Width = 170;

                _matrixHost.Height = 140;
                _matrixHost.Width = 160;

                this.Height = 198;
                this.Width = 177;

                constructMatrix2Events();
            }
            else if (_id.Equals("AVMatrix4"))
            {
                // _matrixType is both the number of inputs and the number of outputs. It sizes the
                // labels array in the retrieve methods and offsets the output positions in
                // _textBoxDictionary.
                _matrixType = 4;

                _matrixHost.Child = new WPFControls.Matrix4();
                Matrix4 matrix4 = (Matrix4)_matrixHost.Child;

                _previousLabels.Add(PARAM_INPUT1LABEL, "");
                _previousLabels.Add(PARAM_INPUT2LABEL, "");
                _previousLabels.Add(PARAM_INPUT3LABEL, "");
                _previousLabels.Add(PARAM_INPUT4LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT1LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT2LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT3LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT4LABEL, "");

                _textBoxDictionary.Add(PARAM_INPUT1LABEL, matrix4.Input1Tag);
                _textBoxDictionary.Add(PARAM_INPUT2LABEL, matrix4.Input2Tag);
                _textBoxDictionary.Add(PARAM_INPUT3LABEL, matrix4.Input3Tag);
                _textBoxDictionary.Add(PARAM_INPUT4LABEL, matrix4.Input4Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT1LABEL, matrix4.Output1Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT2LABEL, matrix4.Output2Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT3LABEL, matrix4.Output3Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT4LABEL, matrix4.Output4Tag);

                _matrixGroupBox.Height = 260;
                _matrixGroupBox.Width = 255;

                _matrixHost.Height = 235;
                _matrixHost.Width = 245;

                this.Height = 298;
                this.Width = 262;

                constructMatrix4Events();
            }
            else if (_id.Equals("AVMatrix8"))
            {
                // The 8x8 grid uses every one of the eight _previousSelections slots and all
                // sixteen label ids.
                _matrixType = 8;

                _matrixHost.Child = new WPFControls.Matrix8();
                Matrix8 matrix8 = (Matrix8)_matrixHost.Child;

                _previousLabels.Add(PARAM_INPUT1LABEL, "");
                _previousLabels.Add(PARAM_INPUT2LABEL, "");
                _previousLabels.Add(PARAM_INPUT3LABEL, "");
                _previousLabels.Add(PARAM_INPUT4LABEL, "");
                _previousLabels.Add(PARAM_INPUT5LABEL, "");
                _previousLabels.Add(PARAM_INPUT6LABEL, "");
                _previousLabels.Add(PARAM_INPUT7LABEL, "");
                _previousLabels.Add(PARAM_INPUT8LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT1LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT2LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT3LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT4LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT5LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT6LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT7LABEL, "");
                _previousLabels.Add(PARAM_OUTPUT8LABEL, "");

                _textBoxDictionary.Add(PARAM_INPUT1LABEL, matrix8.Input1Tag);
                _textBoxDictionary.Add(PARAM_INPUT2LABEL, matrix8.Input2Tag);
                _textBoxDictionary.Add(PARAM_INPUT3LABEL, matrix8.Input3Tag);
                _textBoxDictionary.Add(PARAM_INPUT4LABEL, matrix8.Input4Tag);
                _textBoxDictionary.Add(PARAM_INPUT5LABEL, matrix8.Input5Tag);
                _textBoxDictionary.Add(PARAM_INPUT6LABEL, matrix8.Input6Tag);
                _textBoxDictionary.Add(PARAM_INPUT7LABEL, matrix8.Input7Tag);
                _textBoxDictionary.Add(PARAM_INPUT8LABEL, matrix8.Input8Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT1LABEL, matrix8.Output1Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT2LABEL, matrix8.Output2Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT3LABEL, matrix8.Output3Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT4LABEL, matrix8.Output4Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT5LABEL, matrix8.Output5Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT6LABEL, matrix8.Output6Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT7LABEL, matrix8.Output7Tag);
                _textBoxDictionary.Add(PARAM_OUTPUT8LABEL, matrix8.Output8Tag);

                _matrixGroupBox.Height = 302;
                _matrixGroupBox.Width = 315;

                _matrixHost.Height = 280;
                _matrixHost.Width = 305;

                this.Height = 339;
                this.Width = 322;

                constructMatrix8Events();
            }

            // The canvas follows the chosen window size, less 17 pixels of height and 2 of width.
            // For AVMatrix4, a 298 by 262 window gives a canvas 281 high and 260 wide.
            _canvas.Height = this.Height - 17;
            _canvas.Width = this.Width - 2;

            // Setting equal minimum and maximum sizes keeps the user from resizing the window.
            this.MaximumSize = new System.Drawing.Size(Width, Height);
            this.MinimumSize = new System.Drawing.Size(Width, Height);
        }

        /// <summary>
        /// Routes Click on each of the four cells to matrix_Checked, hovering to the tooltip
        /// handlers, and focus loss on the four label boxes to tag_LostFocus. Here the cells are
        /// listed by name, while the larger grids reach them through getMatrix.
        /// </summary>
        private void constructMatrix2Events()
        {
            Matrix2 matrix2 = (Matrix2)_matrixHost.Child;

            matrix2.matrix11.Click += new System.Windows.RoutedEventHandler(matrix_Checked);
            matrix2.matrix12.Click += new System.Windows.RoutedEventHandler(matrix_Checked);
            matrix2.matrix21.Click += new System.Windows.RoutedEventHandler(matrix_Checked);
            matrix2.matrix22.Click += new System.Windows.RoutedEventHandler(matrix_Checked);

            matrix2.matrix11.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
            matrix2.matrix11.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);
            matrix2.matrix12.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
            matrix2.matrix12.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);
            matrix2.matrix21.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
            matrix2.matrix21.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);
            matrix2.matrix22.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
            matrix2.matrix22.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);

            matrix2.Input1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix2.Input2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix2.Output1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix2.Output2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);

        }

        /// <summary>
        /// Same wiring for the 4x4 grid: 16 cells are reached through getMatrix with 1-based row
        /// and column, plus eight label boxes.
        /// </summary>
        private void constructMatrix4Events()
        {
            Matrix4 matrix4 = (Matrix4)_matrixHost.Child;

            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    RadioButton current = matrix4.getMatrix(i, j);
                    current.Click += new System.Windows.RoutedEventHandler(matrix_Checked);
                    current.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
                    current.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);
                }
            }

            matrix4.Input1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Input2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Input3Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Input4Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Output1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Output2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Output3Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix4.Output4Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);

        }

        /// <summary>
        /// Same wiring for the 8x8 grid: 64 cells through getMatrix, plus sixteen label boxes.
        /// </summary>
        private void constructMatrix8Events()
        {
            Matrix8 matrix8 = (Matrix8)_matrixHost.Child;

            for (int i = 1; i <= 8; i++)
            {
                for (int j = 1; j <= 8; j++)
                {
                    RadioButton current = matrix8.getMatrix(i, j);
                    current.Click += new System.Windows.RoutedEventHandler(matrix_Checked);
                    current.MouseEnter += new System.Windows.Input.MouseEventHandler(matrixButton_MouseEnter);
                    current.MouseLeave += new System.Windows.Input.MouseEventHandler(matrixButton_MouseLeave);
                }
            }

            matrix8.Input1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input3Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input4Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input5Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input6Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input7Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Input8Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output1Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output2Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output3Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output4Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output5Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output6Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output7Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
            matrix8.Output8Tag.LostFocus += new System.Windows.RoutedEventHandler(this.tag_LostFocus);
        }

        /// <summary>
        /// Sends one OutputN change for the given row, using column as the new value, where 0 means
        /// no input. The cached value is compared first and updated before the send, so repeating
        /// the current value sends nothing. Only id and value are filled in on the outgoing
        /// Parameter. Example: row 3 with column 2 sends id Output3 with value "2", unless the
        /// cache already holds "2".
        /// </summary>
        private void alterParameter(int row, int column)
        {
            //only one matrix parameter is sent at at a time
            if (this._parameterIdValue[_rowToParam[row]] != column.ToString())
            {
                this._parameterIdValue[_rowToParam[row]] = column.ToString();

                Parameter[] modifiedParameters = new Parameter[1];
                Parameter parameter = new Parameter();
                parameter.id = _rowToParam[row];
                parameter.value = column.ToString();
                modifiedParameters[0] = parameter;

                // Sends the one-element array with the session id and the owning module's id.
                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, modifiedParameters);
            }
        }

        /// <summary>
        /// Decodes the clicked cell from its Tag: the tens digit is the row and the ones digit is
        /// the column. The cell then toggles. Example: Tag "23" gives 23, so row 2 and column 3. If
        /// row 2 already had column 3, the click unchecks the cell and sends 0; otherwise it sends
        /// 3 and remembers it.
        /// </summary>
        private void matrix_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            //get the sender radio button
            RadioButton b = (RadioButton)sender;
           
            //get its tag
            int npos = System.Convert.ToInt16(((RadioButton)sender).Tag);

            // Both digits must be at least 1, since the row indexes _previousSelections at row-1
            // and _rowToParam from 1.
            int row = npos / 10 % 10;
            int col = npos % 10; 

            // A click on the row's current cell means "clear this row". WPF leaves a clicked radio
            // button checked, so the button is unchecked by hand.
            if (_previousSelections[row - 1] == col)
            {
                //unselect the button
                b.IsChecked = false;
                _previousSelections[row-1] = 0;
                
                alterParameter(row, 0);
            }
            else
            {
                // The new column is sent and then remembered, so a later click on this same cell
                // is read as a clear.
                alterParameter(row, col);

                _previousSelections[row-1] = col;
            }
        }

        /// <summary>
        /// Sends an edited label when its box loses focus, but only if the text differs from the
        /// last known label, so tabbing through the boxes sends nothing. The box's Tag must be one
        /// of the label ids in _previousLabels; a missing or non-string Tag makes the lookup throw.
        /// The outgoing id and type are copied from the ParameterList entry found through
        /// _parameterIdIndex, and the cache is updated to match.
        /// </summary>
        private void tag_LostFocus(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Moves the caret to the start so a long label shows its beginning once the box is
            // left.
            t.SelectionStart = 0;
            
            string paramId = t.Tag as string;
            
            if (_previousLabels[paramId] != t.Text)
            {
                _previousLabels[paramId] = t.Text;

                Parameter[] modifiedParameters = new Parameter[1];
                Parameter parameter = new Parameter();
                parameter.id = ParameterList[_parameterIdIndex[paramId]].id;
                parameter.type = ParameterList[_parameterIdIndex[paramId]].type;
                parameter.value = t.Text;
                modifiedParameters[0] = parameter;
                
                // Keeping the cache in step means the retrieve methods rebuild this same text on
                // the next refresh instead of an older value.
                this._parameterIdValue[parameter.id] = t.Text;

                _server.LabMUStudioService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, modifiedParameters);
            }
        }

        /// <summary>
        /// Removes the tooltip so the next hover builds a fresh one from the current label texts.
        /// </summary>
        private void matrixButton_MouseLeave(System.Object sender, MouseEventArgs e)
        {
            RadioButton b = sender as RadioButton;
            if(b.ToolTip != null)
                b.ToolTip = null;
        }

        /// <summary>
        /// Builds an "input -&gt; output" tooltip for the hovered cell from the current text of the
        /// label boxes. The column picks the input box at position column-1, and the row picks the
        /// output box at _matrixType + row - 1. Example: in the 4x4 grid, Tag "23" gives row 2 and
        /// column 3, so positions 2 (input3label) and 5 (output2label).
        /// </summary>
        private void matrixButton_MouseEnter(System.Object sender, MouseEventArgs e)
        {
            RadioButton b = sender as RadioButton;
            
            // The Tag must be a string. Read with as, any other Tag becomes null, converts to 0,
            // and makes column-1 negative.
            int to = System.Convert.ToInt16(b.Tag as string);

            //1 is the row and 1 the column
            int row = to / 10;
            int column = to % 10;

            string inputLabel = ((TextBox)_textBoxDictionary[column -1]).Text;
            string outputLabel = ((TextBox)_textBoxDictionary[_matrixType + row -  1]).Text;

            string final = inputLabel + " -> " + outputLabel;

            ToolTip tooltip = new ToolTip();
            tooltip.Content = final;

            b.ToolTip = tooltip;
        }

        /// <summary>
        /// Moves focus to the owning module's main form once this window has closed.
        /// </summary>
        private void AVMatrix_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            //help close the pop-ups
            this.ModuleShape.ClientModule.MainForm.Focus();
        }

        //for Matrix2
        private void retrieveMatrix2New(Dictionary<string, string> tempParamIdValue)
        {
            // Applies a refresh to the 2x2 grid. The labels for all four ids are read from the
            // full parameter cache, while cell state comes only from outputs present in this
            // batch. Any exception, such as a label id missing from the cache, is swallowed and
            // ends the update at that point, leaving the rest unchanged.
            try
            {
                Matrix2 m = (Matrix2)_matrixHost.Child;

                //matrix labels
                string[] labels = new string[_matrixType + _matrixType];

                // The array order matches the insertion order of _textBoxDictionary, so counter
                // pairs each label with its box.
                labels[0] = _parameterIdValue[PARAM_INPUT1LABEL];
                labels[1] = _parameterIdValue[PARAM_INPUT2LABEL];
                labels[2] = _parameterIdValue[PARAM_OUTPUT1LABEL];
                labels[3] = _parameterIdValue[PARAM_OUTPUT2LABEL];

                int counter = 0;

                //first part of the matrix
                foreach (System.Collections.DictionaryEntry t in _textBoxDictionary)
                {
                    // Only changed labels are written. Recording them in _previousLabels also
                    // keeps tag_LostFocus from sending a server-supplied label back.
                    if (_previousLabels[t.Key as string] != labels[counter])
                    {
                        _previousLabels[t.Key as string] = labels[counter];
                        ((TextBox)_textBoxDictionary[t.Key]).Text = labels[counter];
                    }
                    
                    counter++;
                }

                //second part of the matrix
                int value = 0;

                // An output absent from this batch keeps its current cells.
                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT1))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT1]);

                    // Values outside 0..2 are ignored. Example: Output1 = "2" while row 1 shows 1
                    // checks matrix12 and records 2; "0" unchecks both cells in the row.
                    switch (value)
                    {
                        case 0:
                            if (_previousSelections[0] != value)
                            {
                                m.matrix11.IsChecked = false;
                                m.matrix12.IsChecked = false;
                                _previousSelections[0] = 0;
                            }
                            break;
                        case 1:
                            if (_previousSelections[0] != value)
                            {
                                m.matrix11.IsChecked = true;
                                _previousSelections[0] = 1;
                            }
                            break;
                        case 2:
                            if (_previousSelections[0] != value)
                            {
                                m.matrix12.IsChecked = true;
                                _previousSelections[0] = 2;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Row 2 follows the same rules, using matrix21, matrix22 and slot 1.
                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT2))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT2]);

                    switch (value)
                    {
                        case 0:
                            if (_previousSelections[1] != value)
                            {
                                m.matrix21.IsChecked = false;
                                m.matrix22.IsChecked = false;
                                _previousSelections[1] = 0;
                            }
                            break;

                        case 1:
                            if (_previousSelections[1] != value)
                            {
                                m.matrix21.IsChecked = true;
                                _previousSelections[1] = 1;
                            }
                            break;

                        case 2:
                            if (_previousSelections[1] != value)
                            {
                                m.matrix22.IsChecked = true;
                                _previousSelections[1] = 2;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { ;}
        }

        //for Matrix4
        private void retrieveMatrix4New(Dictionary<string, string> tempParamIdValue)
        {
            // Applies a refresh to the 4x4 grid in the same two steps as the 2x2 version, but
            // reaches cells through getMatrix instead of by name. An exception anywhere is
            // swallowed, and any rows after it are left unapplied.
            try
            {
                Matrix4 m = (Matrix4)_matrixHost.Child;

                //matrix labels
                string[] labels = new string[_matrixType + _matrixType];

                // Eight labels, inputs first and then outputs, matching the positions in
                // _textBoxDictionary.
                labels[0] = _parameterIdValue[PARAM_INPUT1LABEL];
                labels[1] = _parameterIdValue[PARAM_INPUT2LABEL];
                labels[2] = _parameterIdValue[PARAM_INPUT3LABEL];
                labels[3] = _parameterIdValue[PARAM_INPUT4LABEL];
                labels[4] = _parameterIdValue[PARAM_OUTPUT1LABEL];
                labels[5] = _parameterIdValue[PARAM_OUTPUT2LABEL];
                labels[6] = _parameterIdValue[PARAM_OUTPUT3LABEL];
                labels[7] = _parameterIdValue[PARAM_OUTPUT4LABEL];

                int counter = 0;

                //first part of the matrix
                foreach (System.Collections.DictionaryEntry t in _textBoxDictionary)
                {
                    if (_previousLabels[t.Key as string] != labels[counter])
                    {
                        _previousLabels[t.Key as string] = labels[counter];
                        ((TextBox)_textBoxDictionary[t.Key]).Text = labels[counter];
                    }
                    
                    counter++;
                }
                
                //second part of the matrix
                int value = 0;

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT1))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT1]);

                    // When getMatrix gives a cell for the value, that cell is checked unless it is
                    // already recorded. When getMatrix gives none, the row is cleared instead.
                    if (m.getMatrix(1, value) != null)
                    {
                        if (_previousSelections[0] != value)
                        {
                            m.getMatrix(1, value).IsChecked = true;
                            _previousSelections[0] = value;
                        }
                    }
                    else
                    {
                        // Example: row 1 recorded 3 and the server sends a value that has no cell,
                        // so cell (1,3) is unchecked and slot 0 becomes 0. If getMatrix gives
                        // nothing for the old value either, the row is left as it was.
                        int old = _previousSelections[0];
                        if (m.getMatrix(1, old) != null)
                        {
                            m.getMatrix(1, old).IsChecked = false;
                            _previousSelections[0] = 0;
                        }
                    }
                }

                // Rows 2 to 4 repeat the row 1 logic, using slots 1 to 3.
                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT2))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT2]);

                    if (m.getMatrix(2, value) != null)
                    {
                        if (_previousSelections[1] != value)
                        {
                            m.getMatrix(2, value).IsChecked = true;
                            _previousSelections[1] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[1];
                        if (m.getMatrix(2, old) != null)
                        {
                            m.getMatrix(2, old).IsChecked = false;
                            _previousSelections[1] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT3))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT3]);

                    if (m.getMatrix(3, value) != null)
                    {
                        if (_previousSelections[2] != value)
                        {
                            m.getMatrix(3, value).IsChecked = true;
                            _previousSelections[2] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[2];
                        if (m.getMatrix(3, old) != null)
                        {
                            m.getMatrix(3, old).IsChecked = false;
                            _previousSelections[2] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT4))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT4]);

                    if (m.getMatrix(4, value) != null)
                    {
                        if (_previousSelections[3] != value)
                        {
                            m.getMatrix(4, value).IsChecked = true;
                            _previousSelections[3] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[3];
                        if (m.getMatrix(4, old) != null)
                        {
                            m.getMatrix(4, old).IsChecked = false;
                            _previousSelections[3] = 0;
                        }
                    }
                }
            }
            catch { ;}
        }

        //for Matrix8
        private void retrieveMatrix8New(Dictionary<string, string> tempParamIdValue)
        {
            // The 8x8 version of the same refresh, with sixteen labels and eight rows, each row
            // handled like those in retrieveMatrix4New. A swallowed exception stops the remaining
            // rows.
            try
            {
                Matrix8 m = (Matrix8)_matrixHost.Child;

                //matrix labels
                string[] labels = new string[_matrixType + _matrixType];

                // Positions 0..7 are inputs and 8..15 are outputs, in _textBoxDictionary order.
                labels[0] = _parameterIdValue[PARAM_INPUT1LABEL];
                labels[1] = _parameterIdValue[PARAM_INPUT2LABEL];
                labels[2] = _parameterIdValue[PARAM_INPUT3LABEL];
                labels[3] = _parameterIdValue[PARAM_INPUT4LABEL];
                labels[4] = _parameterIdValue[PARAM_INPUT5LABEL];
                labels[5] = _parameterIdValue[PARAM_INPUT6LABEL];
                labels[6] = _parameterIdValue[PARAM_INPUT7LABEL];
                labels[7] = _parameterIdValue[PARAM_INPUT8LABEL];
                labels[8] = _parameterIdValue[PARAM_OUTPUT1LABEL];
                labels[9] = _parameterIdValue[PARAM_OUTPUT2LABEL];
                labels[10] = _parameterIdValue[PARAM_OUTPUT3LABEL];
                labels[11] = _parameterIdValue[PARAM_OUTPUT4LABEL];
                labels[12] = _parameterIdValue[PARAM_OUTPUT5LABEL];
                labels[13] = _parameterIdValue[PARAM_OUTPUT6LABEL];
                labels[14] = _parameterIdValue[PARAM_OUTPUT7LABEL];
                labels[15] = _parameterIdValue[PARAM_OUTPUT8LABEL];

                int counter = 0;

                //first part of the matrix
                foreach (System.Collections.DictionaryEntry t in _textBoxDictionary)
                {
                    // counter runs from 0 to 15 alongside the ordered entries.
                    if (_previousLabels[t.Key as string] != labels[counter])
                    {
                        _previousLabels[t.Key as string] = labels[counter];
                        ((TextBox)_textBoxDictionary[t.Key]).Text = labels[counter];
                    }
                    
                    counter++;
                }
                

                //second part of the matrix
                int value = 0;

                // Each OutputN block maps to row N and slot N-1. A row's cells change only when
                // that output is in the batch.
                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT1))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT1]);

                    if (m.getMatrix(1, value) != null)
                    {
                        if (_previousSelections[0] != value)
                        {
                            m.getMatrix(1, value).IsChecked = true;
                            _previousSelections[0] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[0];
                        if (m.getMatrix(1, old) != null)
                        {
                            m.getMatrix(1, old).IsChecked = false;
                            _previousSelections[0] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT2))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT2]);

                    if (m.getMatrix(2, value) != null)
                    {
                        if (_previousSelections[1] != value)
                        {
                            m.getMatrix(2, value).IsChecked = true;
                            _previousSelections[1] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[1];
                        if (m.getMatrix(2, old) != null)
                        {
                            m.getMatrix(2, old).IsChecked = false;
                            _previousSelections[1] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT3))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT3]);

                    if (m.getMatrix(3, value) != null)
                    {
                        if (_previousSelections[2] != value)
                        {
                            m.getMatrix(3, value).IsChecked = true;
                            _previousSelections[2] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[2];
                        if (m.getMatrix(3, old) != null)
                        {
                            m.getMatrix(3, old).IsChecked = false;
                            _previousSelections[2] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT4))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT4]);

                    if (m.getMatrix(4, value) != null)
                    {
                        if (_previousSelections[3] != value)
                        {
                            m.getMatrix(4, value).IsChecked = true;
                            _previousSelections[3] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[3];
                        if (m.getMatrix(4, old) != null)
                        {
                            m.getMatrix(4, old).IsChecked = false;
                            _previousSelections[3] = 0;
                        }
                    }
                }
                // Rows 5 to 8 exist only in this grid, which is why _previousSelections has eight
                // slots.
                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT5))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT5]);

                    if (m.getMatrix(5, value) != null)
                    {
                        if (_previousSelections[4] != value)
                        {
                            m.getMatrix(5, value).IsChecked = true;
                            _previousSelections[4] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[4];
                        if (m.getMatrix(5, old) != null)
                        {
                            m.getMatrix(5, old).IsChecked = false;
                            _previousSelections[4] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT6))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT6]);

                    if (m.getMatrix(6, value) != null)
                    {
                        if (_previousSelections[5] != value)
                        {
                            m.getMatrix(6, value).IsChecked = true;
                            _previousSelections[5] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[5];
                        if (m.getMatrix(6, old) != null)
                        {
                            m.getMatrix(6, old).IsChecked = false;
                            _previousSelections[5] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT7))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT7]);

                    if (m.getMatrix(7, value) != null)
                    {
                        if (_previousSelections[6] != value)
                        {
                            m.getMatrix(7, value).IsChecked = true;
                            _previousSelections[6] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[6];
                        if (m.getMatrix(7, old) != null)
                        {
                            m.getMatrix(7, old).IsChecked = false;
                            _previousSelections[6] = 0;
                        }
                    }
                }

                if (tempParamIdValue.ContainsKey(PARAM_OUTPUT8))
                {
                    value = CommonFunctions.convertToInt16(tempParamIdValue[PARAM_OUTPUT8]);

                    if (m.getMatrix(8, value) != null)
                    {
                        if (_previousSelections[7] != value)
                        {
                            m.getMatrix(8, value).IsChecked = true;
                            _previousSelections[7] = value;
                        }
                    }
                    else
                    {
                        int old = _previousSelections[7];
                        if (m.getMatrix(8, old) != null)
                        {
                            m.getMatrix(8, old).IsChecked = false;
                            _previousSelections[7] = 0;
                        }
                    }
                }
            }
            catch { ;}
        }

        /// <summary>
        /// Entry point for parameter updates. Each parameter is written into the shared cache and
        /// into a batch dictionary, and the batch then goes to the retrieve method for the current
        /// grid. The batch lets cell updates touch only the outputs named in this call, while
        /// labels are read back from the whole cache. An id repeated within one list makes Add
        /// throw ArgumentException after the earlier entries are already cached.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList)
        {
            Dictionary<string, string> tempParamIdValue = new Dictionary<string, string>();

            //update parameters
            foreach (Parameter currentParameter in parameterList)
            {
                this._parameterIdValue[currentParameter.id] = currentParameter.value;
                tempParamIdValue.Add(currentParameter.id, currentParameter.value);
            }

            // The dispatch uses the same id strings as ConstructMatrix, so the retrieve method
            // matches the WPF child created there. An unknown id caches the values and updates
            // nothing on screen.
            if (_id == "AVMatrix2")
            {
                retrieveMatrix2New(tempParamIdValue);
            }
            else if (_id == "AVMatrix4")
            {
                retrieveMatrix4New(tempParamIdValue);
            }
            else if (_id == "AVMatrix8")
            {
                retrieveMatrix8New(tempParamIdValue);
            }
        }
        
        #endregion

        #region Attribute(s)
        
        /// <summary>
        /// Grid id from the constructor, compared in ConstructMatrix and refreshParams.
        /// </summary>
        private string _id;

        /// <summary>
        /// Filled once in the constructor for rows 1..8, whatever the grid size.
        /// </summary>
        private Dictionary<int, string> _rowToParam;

        private GroupBox _matrixGroupBox;
        private Server _server;

        /// <summary>
        /// Hosts the WPF grid inside the WinForms group box. Each method that reads its Child casts
        /// it to Matrix2, Matrix4 or Matrix8.
        /// </summary>
        private ElementHost _matrixHost;

        /// <summary>
        /// Last selected column per row, in slot row-1, with 0 for none. Click handling and refresh
        /// share it, so each side skips values already shown.
        /// </summary>
        private int[] _previousSelections;

        /// <summary>
        /// Label TextBoxes keyed by label id, inputs first and then outputs. They are read both by
        /// key and by position.
        /// </summary>
        private OrderedDictionary _textBoxDictionary;

        /// <summary>
        /// Last label text per id, whether typed or received. tag_LostFocus sends only when the
        /// text differs from it.
        /// </summary>
        private Dictionary<string, string> _previousLabels;

        /// <summary>
        /// 2, 4 or 8 for the known ids, otherwise 0. It is used as the number of inputs and of
        /// outputs.
        /// </summary>
        private int _matrixType;
        
        #endregion
    }
}
