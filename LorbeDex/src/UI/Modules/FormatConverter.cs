/*
 * A docked settings panel lets the user pick an output video mode, an output aspect ratio and a
 * conversion method, and sends the result to the server as the single aspect_ratio_format
 * parameter. Three combo boxes form a cascade: the output mode handler fills the aspect ratio
 * combo, whose handler refills the conversion combo and lays out two preview pictures, and the
 * conversion handler sets the right-hand preview image. The Apply button sends the chosen value
 * only when it differs from the shared _parameterIdValue cache. refreshParams writes incoming
 * values into that cache and runs the cascade backwards through comboTranslator, so the combos
 * show the server's value.
 */
namespace LorbeDex.UI.Modules
{
    using LorbeDex.Services;
    using LorbeDex.Shapes;
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormatConverter : ShapePanel
    {

        /// <summary>
        /// Pixel sizes of the left and right previews, chosen by the selected aspect ratio; both
        /// previews share the 88 pixel height.
        /// </summary>
        private const int WIDTH_16_9 = 156;
        private const int HEIGHT_16_9_AND_4_3 = 88;
        private const int WIDTH_4_3 = 100;

        /// <summary>
        /// Parameter id sent by Apply. The constants below are its possible values; comboTranslator
        /// maps each one back to combo positions.
        /// </summary>
        private const string PARAM_ASPECT_RATIO_FORMAT = "aspect_ratio_format";
        private const string PB_OUT_16_9 = "pillarbox_out_16:9";
        private const string PB_14_9_OUT_16_9 = "14:9_pillarbox_out_16:9";
        private const string ZOOM_OUT_16_9 = "zoomEdgeCrop_out_16:9";
        private const string ANAMORPHIC_OUT_16_9 = "anamorphic_stretch_out_16:9";
        private const string LB_OUT_4_3 = "letterbox_out_4:3";
        private const string LB_14_9_OUT_4_3 = "14:9_letterbox_out_4:3";
        private const string ZOOM_OUT_4_3 = "zoomEdgeCrop_out_4:3";
        private const string ANAMORPHIC_OUT_4_3 = "anamorphic_squeeze_out_4:3";
        private const string PB_OUT_1080i = "pillarbox_out_1080i";
        private const string PB_14_9_OUT_1080i = "14:9_pillarbox_out_1080i";
        private const string ZOOM_OUT_1080i = "zoomEdgeCrop_out_1080i";
        private const string ANAMORPHIC_OUT_1080i = "anamorphic_stretch_out_1080i";
        private const string PB_OUT_720p = "pillarbox_out_720p";
        private const string PB_14_9_OUT_720p = "14:9_pillarbox_out_720p";
        private const string ZOOM_OUT_720p = "zoomEdgeCrop_out_720p";
        private const string ANAMORPHIC_OUT_720p = "anamorphic_stretch_out_720p";

        private IContainer components;
        private GroupBox _groupBox;
        private Button _cancelButton;
        private PictureBox _pictureBox1;
        private Label _labelFormat;
        private Label _labelOutputCombo;
        private ComboBox _formatConversionCombo;
        private ComboBox _16_9or4_3Combo;
        private Button _applyButton;
        private PictureBox _pictureBox2;
        private PictureBox _arrowPictureBox;
        private ComboBox _outputFormatCombo;
        private Label _outputModeLabel;
        private Server _server;
        /// <summary>
        /// Four choice lists, each holding four items in a fixed order. An item's list position is
        /// the conversion index that comboTranslator returns for its value.
        /// </summary>
        private List<AspectRatioFormatComboObject> _output16_9;
        private List<AspectRatioFormatComboObject> _output4_3;
        private List<AspectRatioFormatComboObject> _output1080i;
        private List<AspectRatioFormatComboObject> _output720p;


        /// <summary>
        /// Disposes the designer container only when called from Dispose, then lets the base class
        /// release the panel.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control with the form's own layout values. The Text values set
        /// here are replaced by InitializeLanguageLabels, and the preview sizes are replaced by the
        /// aspect ratio handler. Equal minimum and maximum sizes keep the window at a fixed size.
        /// </summary>
        private void InitializeComponent() {
            this._groupBox = new GroupBox();
            this._outputModeLabel = new Label();
            this._outputFormatCombo = new ComboBox();
            this._arrowPictureBox = new PictureBox();
            this._pictureBox2 = new PictureBox();
            this._applyButton = new Button();
            this._cancelButton = new Button();
            this._pictureBox1 = new PictureBox();
            this._labelFormat = new Label();
            this._labelOutputCombo = new Label();
            this._formatConversionCombo = new ComboBox();
            this._16_9or4_3Combo = new ComboBox();
            this._groupBox.SuspendLayout();
            ((ISupportInitialize)(this._arrowPictureBox)).BeginInit();
            ((ISupportInitialize)(this._pictureBox2)).BeginInit();
            ((ISupportInitialize)(this._pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._outputModeLabel);
            this._groupBox.Controls.Add(this._outputFormatCombo);
            this._groupBox.Controls.Add(this._arrowPictureBox);
            this._groupBox.Controls.Add(this._pictureBox2);
            this._groupBox.Controls.Add(this._applyButton);
            this._groupBox.Controls.Add(this._cancelButton);
            this._groupBox.Controls.Add(this._pictureBox1);
            this._groupBox.Controls.Add(this._labelFormat);
            this._groupBox.Controls.Add(this._labelOutputCombo);
            this._groupBox.Controls.Add(this._formatConversionCombo);
            this._groupBox.Controls.Add(this._16_9or4_3Combo);
            this._groupBox.ForeColor = System.Drawing.Color.White;
            this._groupBox.Location = new System.Drawing.Point(2, 2);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(350, 232);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Settings";
            // 
            // _outputModeLabel
            // 
            this._outputModeLabel.AutoSize = true;
            this._outputModeLabel.Location = new System.Drawing.Point(11, 22);
            this._outputModeLabel.Name = "_outputModeLabel";
            this._outputModeLabel.Size = new System.Drawing.Size(69, 13);
            this._outputModeLabel.TabIndex = 11;
            this._outputModeLabel.Text = "Output Mode";
            // 
            // _outputFormatCombo
            // 
            this._outputFormatCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this._outputFormatCombo.FormattingEnabled = true;
            this._outputFormatCombo.Location = new System.Drawing.Point(114, 19);
            this._outputFormatCombo.Name = "_outputFormatCombo";
            this._outputFormatCombo.Size = new System.Drawing.Size(230, 21);
            this._outputFormatCombo.TabIndex = 10;
            this._outputFormatCombo.SelectedValueChanged += new System.EventHandler(this._outputFormatCombo_SelectedValueChanged);
            // 
            // _arrowPictureBox
            // 
            this._arrowPictureBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this._arrowPictureBox.Image = global::LorbeDex.Properties.Resources.flecha;
            this._arrowPictureBox.Location = new System.Drawing.Point(141, 125);
            this._arrowPictureBox.Name = "_arrowPictureBox";
            this._arrowPictureBox.Size = new System.Drawing.Size(35, 61);
            this._arrowPictureBox.TabIndex = 9;
            this._arrowPictureBox.TabStop = false;            
            // 
            // _pictureBox2
            // 
            this._pictureBox2.Location = new System.Drawing.Point(182, WIDTH_4_3);
            this._pictureBox2.Name = "_pictureBox2";
            this._pictureBox2.Size = new System.Drawing.Size(120, 96);
            this._pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this._pictureBox2.TabIndex = 8;
            this._pictureBox2.TabStop = false;            
            // 
            // _applyButton
            // 
            this._applyButton.ForeColor = Color.Black;
            this._applyButton.Location = new System.Drawing.Point(180, 202);
            this._applyButton.Name = "_applyButton";
            this._applyButton.Size = new System.Drawing.Size(75, 23);
            this._applyButton.TabIndex = 6;
            this._applyButton.Text = "Apply";
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.ForeColor = Color.Black;
            this._cancelButton.Location = new System.Drawing.Point(261, 202);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 5;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _pictureBox1
            // 
            this._pictureBox1.Location = new System.Drawing.Point(14, WIDTH_4_3);
            this._pictureBox1.Name = "_pictureBox1";
            this._pictureBox1.Size = new System.Drawing.Size(120, 96);
            this._pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this._pictureBox1.TabIndex = 4;
            this._pictureBox1.TabStop = false;            
            // 
            // _labelFormat
            // 
            this._labelFormat.AutoSize = true;
            this._labelFormat.Location = new System.Drawing.Point(10, 76);
            this._labelFormat.Name = "_labelFormat";
            this._labelFormat.Size = new System.Drawing.Size(0, 13);
            this._labelFormat.TabIndex = 3;
            // 
            // _labelOutputCombo
            // 
            this._labelOutputCombo.AutoSize = true;
            this._labelOutputCombo.Location = new System.Drawing.Point(10, 49);
            this._labelOutputCombo.Name = "_labelOutputCombo";
            this._labelOutputCombo.Size = new System.Drawing.Size(103, 13);
            this._labelOutputCombo.TabIndex = 2;
            this._labelOutputCombo.Text = "Output Aspect Ratio";
            // 
            // _formatConversionCombo
            // 
            this._formatConversionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this._formatConversionCombo.FormattingEnabled = true;
            this._formatConversionCombo.Location = new System.Drawing.Point(114, 73);
            this._formatConversionCombo.Name = "_formatConversionCombo";
            this._formatConversionCombo.Size = new System.Drawing.Size(230, 21);
            this._formatConversionCombo.TabIndex = 1;
            this._formatConversionCombo.SelectedValueChanged += new System.EventHandler(this._formatConversionCombo_SelectedValueChanged);
            // 
            // _16_9or4_3Combo
            // 
            this._16_9or4_3Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this._16_9or4_3Combo.FormattingEnabled = true;
            this._16_9or4_3Combo.Location = new System.Drawing.Point(114, 46);
            this._16_9or4_3Combo.Name = "_16_9or4_3Combo";
            this._16_9or4_3Combo.Size = new System.Drawing.Size(230, 21);
            this._16_9or4_3Combo.TabIndex = 0;
            this._16_9or4_3Combo.SelectedValueChanged += new System.EventHandler(this._16_9or4_3Combo_SelectedValueChanged);
            // 
            // FormatConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 220);
            this.Controls.Add(this._groupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(357, 258);
            this.MinimumSize = new System.Drawing.Size(357, 258);
            this.Name = "FormatConverter";
            this.Text = "Format Converter";
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            ((ISupportInitialize)(this._arrowPictureBox)).EndInit();
            ((ISupportInitialize)(this._pictureBox2)).EndInit();
            ((ISupportInitialize)(this._pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }      
      
            
       /// <summary>
       /// Order matters here. _server must be set before InitializeComboBoxContents reads
       /// HDLicense, and the controls must exist before their labels and items are set.
       /// </summary>
       public FormatConverter(ModuleShape owner, DockPanel _panel, DockPane _pane) :
            base(owner, _panel, _pane) {

            _server = owner.ClientModule.MainForm.Server;            

             loadParametersIndex();          

            // This must run before the two initializers below, because they write to controls that
            // this call creates.
            InitializeComponent();

            InitializeLanguageLabels();

            InitializeComboBoxContents();                       

            //sets fixedSize flag
            if (!MaximizeBox) {
                // MaximizeBox is set to false in InitializeComponent, so this branch runs for this
                // panel.
                RemoveMaximizeFromTools();
            }

            //set initial size
            _canvas.Height = base.Height - 17;
            _canvas.Width = base.Width - 2;
            base.AllowEndUserDocking = false;

            // A control has only one parent, so adding the group box to the canvas moves it off
            // the form's own control list.
            _canvas.Controls.Add(_groupBox);
        
        }

       /// <summary>
       /// Replaces the designer texts with localized labels. It needs the controls that
       /// InitializeComponent creates.
       /// </summary>
       private void InitializeLanguageLabels()
       {
           this.Text = Properties.Labels.AspectRatioConverter;
           _labelOutputCombo.Text = Properties.Labels.OutputAR;           
           _groupBox.Text = Properties.Labels.Settings;
           _applyButton.Text = Properties.Labels.Apply;
           _cancelButton.Text = Properties.Labels.Cancel;
       }             

        /// <summary>
        /// Fills the output mode combo and builds the four conversion lists. Selecting index 0
        /// raises the output mode handler, which clears and disables the aspect ratio combo.
        /// </summary>
        private void InitializeComboBoxContents() {
            _outputFormatCombo.Items.Add(Properties.Labels.NoConversion);
            _outputFormatCombo.Items.Add(Properties.Labels.ModePAL);
                        
            // Output mode items 2 (720p) and 3 (1080i) exist only with an HD license, so those
            // combo indices are valid only in that case.
            if (_server.HDLicense) {        
                _outputFormatCombo.Items.Add(Properties.Labels.Mode720p50);
                _outputFormatCombo.Items.Add(Properties.Labels.Mode1080i50);
            }

            // This must stay at index 0 while the lists below are still null. Index 1 would reach
            // the aspect ratio handler, which calls _output16_9.ToArray() before the list exists.
            _outputFormatCombo.SelectedIndex = 0;
            _formatConversionCombo.Enabled = false;

            // Each item's first argument, 0 to 3, matches its position in the list.
            // comboTranslator relies on this order.
            _output16_9 = new List<AspectRatioFormatComboObject>();
            AspectRatioFormatComboObject obj =
                new AspectRatioFormatComboObject(0, Properties.Labels.Pillarbox, PB_OUT_16_9, Properties.Resources._4_3topillarbox);
            _output16_9.Add(obj);
            obj =
                new AspectRatioFormatComboObject(1, Properties.Labels.Pillarbox14_9, PB_14_9_OUT_16_9, Properties.Resources._4_3to14_9);
            _output16_9.Add(obj);
            obj =
                new AspectRatioFormatComboObject(2, Properties.Labels.ZoomEdgeCrop, ZOOM_OUT_16_9, Properties.Resources._4_3toZoom);
            _output16_9.Add(obj);
            obj =
                new AspectRatioFormatComboObject(3, Properties.Labels.Anamorphic_stretch, ANAMORPHIC_OUT_16_9, Properties.Resources._4_3toAnamorphic);            
            _output16_9.Add(obj);

            _output4_3 = new List<AspectRatioFormatComboObject>();
            obj =
                new AspectRatioFormatComboObject(0, Properties.Labels.Letterbox, LB_OUT_4_3, Properties.Resources._16_9toLetterbox);
            _output4_3.Add(obj);
            obj =
                new AspectRatioFormatComboObject(1, Properties.Labels.Letterbox14_9, LB_14_9_OUT_4_3, Properties.Resources._16_9toLB14_9);
            _output4_3.Add(obj);
            obj =
                new AspectRatioFormatComboObject(2, Properties.Labels.ZoomEdgeCrop, ZOOM_OUT_4_3,Properties.Resources._16_9toZoom);
            _output4_3.Add(obj);
            obj =
                new AspectRatioFormatComboObject(3, Properties.Labels.Anamorphic_squeeze, ANAMORPHIC_OUT_4_3, Properties.Resources._16_9toAnamorphic);
            _output4_3.Add(obj);

            // The 720p and 1080i lists reuse the 4:3-source images and labels of the 16:9 list and
            // differ only in the value they send.
            _output720p = new List<AspectRatioFormatComboObject>();
            obj =
                new AspectRatioFormatComboObject(0, Properties.Labels.Pillarbox, PB_OUT_720p, Properties.Resources._4_3topillarbox);
            _output720p.Add(obj);
            obj =
                new AspectRatioFormatComboObject(1, Properties.Labels.Pillarbox14_9, PB_14_9_OUT_720p, Properties.Resources._4_3to14_9);
            _output720p.Add(obj);
            obj =
                new AspectRatioFormatComboObject(2, Properties.Labels.ZoomEdgeCrop, ZOOM_OUT_720p, Properties.Resources._4_3toZoom);
            _output720p.Add(obj);
            obj =
                new AspectRatioFormatComboObject(3, Properties.Labels.Anamorphic_stretch, ANAMORPHIC_OUT_720p, Properties.Resources._4_3toAnamorphic);
            _output720p.Add(obj);

            _output1080i = new List<AspectRatioFormatComboObject>();
            obj =
                new AspectRatioFormatComboObject(0, Properties.Labels.Pillarbox, PB_OUT_1080i, Properties.Resources._4_3topillarbox);
            _output1080i.Add(obj);
            obj =
                new AspectRatioFormatComboObject(1, Properties.Labels.Pillarbox14_9, PB_14_9_OUT_1080i, Properties.Resources._4_3to14_9);
            _output1080i.Add(obj);
            obj =
                new AspectRatioFormatComboObject(2, Properties.Labels.ZoomEdgeCrop, ZOOM_OUT_1080i,Properties.Resources._4_3toZoom);
            _output1080i.Add(obj);
            obj =
                new AspectRatioFormatComboObject(3, Properties.Labels.Anamorphic_stretch, ANAMORPHIC_OUT_1080i, Properties.Resources._4_3toAnamorphic);
            _output1080i.Add(obj);

        }
             
        /// <summary>
        /// Maps a stored parameter value to combo positions. combo is the output mode index (0
        /// none, 1 PAL, 2 720p, 3 1080i). arCombo is 0 for 16:9 output, 1 for 4:3 output, or -1
        /// when the aspect ratio combo does not apply. The return value is the conversion index, or
        /// -1. For example, "14:9_letterbox_out_4:3" gives combo 1, arCombo 1 and returns 1.
        /// </summary>
        private int comboTranslator(string value, out int combo, out int arCombo) {
            switch (value) {
                case PB_OUT_16_9:
                    combo = 1;
                    arCombo = 0;
                    return 0;
                case PB_14_9_OUT_16_9:
                    combo = 1;
                    arCombo = 0;
                    return 1;
                case ZOOM_OUT_16_9:
                    combo = 1;
                    arCombo = 0;
                    return 2;
                case ANAMORPHIC_OUT_16_9:
                    combo = 1;
                    arCombo = 0;
                    return 3;                
                case LB_OUT_4_3:
                    combo = 1;
                    arCombo = 1;
                    return 0;
                case LB_14_9_OUT_4_3:
                    combo = 1;
                    arCombo = 1;
                    return 1;
                case ZOOM_OUT_4_3:
                    combo = 1;
                    arCombo = 1;
                    return 2;                
                case ANAMORPHIC_OUT_4_3:
                    combo = 1;
                    arCombo = 1;
                    return 3;                
                case PB_OUT_720p:
                    combo = 2;
                    arCombo = -1;
                    return 0;
                case PB_14_9_OUT_720p:
                    combo = 2;
                    arCombo = -1;
                    return 1;
                case ZOOM_OUT_720p:
                    combo = 2;
                    arCombo = -1;
                    return 2;   
                case ANAMORPHIC_OUT_720p:
                    combo = 2;
                    arCombo = -1;
                    return 3;                
                case PB_OUT_1080i:
                    combo = 3;
                    arCombo = -1;
                    return 0;
                case PB_14_9_OUT_1080i:
                    combo = 3;
                    arCombo = -1;
                    return 1;
                case ZOOM_OUT_1080i:
                    combo = 3;
                    arCombo = -1;
                    return 2;                
                case ANAMORPHIC_OUT_1080i:
                    combo = 3;
                    arCombo = -1;
                    return 3;
                // An empty or unrecognized value maps to "no conversion", with no aspect ratio and
                // no conversion selection.
                default:
                    combo = 0;
                    arCombo = -1;
                    return -1;
            }            
        }

        /// <summary>
        /// Index 0 means a 4:3 source converted to 16:9, and index 1 means the reverse. The
        /// conversion list is refilled only in PAL mode; in modes 2 and 3 the output mode handler
        /// has already loaded an HD list, and this handler only redraws the previews.
        /// </summary>
        private void _16_9or4_3Combo_SelectedValueChanged(object sender, EventArgs e) {
            if (((ComboBox)sender).SelectedIndex == 0) {
                _labelFormat.Text = Properties.Labels.From4_3;
                if (_outputFormatCombo.SelectedIndex == 1) {                    
                    _formatConversionCombo.Items.Clear();
                    _formatConversionCombo.Enabled = true;
                    _formatConversionCombo.Items.AddRange(_output16_9.ToArray());
                    _formatConversionCombo.SelectedIndex = 0;                   
                }
                _pictureBox1.Width = WIDTH_4_3;
                _pictureBox1.Height = HEIGHT_16_9_AND_4_3;
                _pictureBox1.Image = Properties.Resources._4_3;
                _arrowPictureBox.Visible = true;
                // The arrow sits 10 px to the right of the left preview, with the right preview 10
                // px beyond it. For index 0: arrow X = 14 + 100 + 10 = 124, right preview X = 124
                // + 35 + 10 = 169.
                _arrowPictureBox.Location = new Point(_pictureBox1.Location.X + _pictureBox1.Width + 10, (125));
                _pictureBox2.Location = new Point(_arrowPictureBox.Location.X + _arrowPictureBox.Width + 10, _pictureBox1.Location.Y);
                _pictureBox2.Width = WIDTH_16_9;
                _pictureBox2.Height = HEIGHT_16_9_AND_4_3;
            } else if (((ComboBox)sender).SelectedIndex == 1) {
                _labelFormat.Text = Properties.Labels.From16_9;
                if (_outputFormatCombo.SelectedIndex == 1) {                    
                    _formatConversionCombo.Items.Clear();
                    _formatConversionCombo.Enabled = true;
                    _formatConversionCombo.Items.AddRange(_output4_3.ToArray());
                    _formatConversionCombo.SelectedIndex = 0;                    
                }
                // For a 16:9 source the left preview is 156 wide, so the arrow moves to X = 14 +
                // 156 + 10 = 180 and the right preview to 225.
                _pictureBox1.Width = WIDTH_16_9;
                _pictureBox1.Height = HEIGHT_16_9_AND_4_3;
                _pictureBox1.Image = Properties.Resources._16_9;
                _arrowPictureBox.Visible = true;
                _arrowPictureBox.Location = new Point(_pictureBox1.Location.X + _pictureBox1.Width + 10, (125));
                _pictureBox2.Location = new Point(_arrowPictureBox.Location.X + _arrowPictureBox.Width + 10, _pictureBox1.Location.Y);
                _pictureBox2.Width = WIDTH_4_3;
                _pictureBox2.Height = HEIGHT_16_9_AND_4_3;
            }
        }      
      
        /// <summary>
        /// Each branch resets the dependent combos for the chosen mode. Setting
        /// _16_9or4_3Combo.SelectedIndex in branches 1 to 3 raises its handler, which redraws the
        /// previews (and in PAL mode loads the conversion list).
        /// </summary>
        private void _outputFormatCombo_SelectedValueChanged(object sender, EventArgs e) {
            // No conversion: everything below is emptied and disabled, so Apply sends an empty
            // value.
            if (((ComboBox)sender).SelectedIndex == 0) {
                _labelFormat.Text = ""; 
               _formatConversionCombo.Items.Clear();
               _formatConversionCombo.Enabled = false;
               _pictureBox1.Image = null;
               _pictureBox2.Image = null;
               _arrowPictureBox.Visible = false;
               _16_9or4_3Combo.Items.Clear();
               _16_9or4_3Combo.Enabled = false;
            } else if (((ComboBox)sender).SelectedIndex == 1) {
                _labelFormat.Text = ""; 
                _formatConversionCombo.Items.Clear();
                _formatConversionCombo.Enabled = false;
                _pictureBox1.Image = null;
                _pictureBox2.Image = null;
                _arrowPictureBox.Visible = false;
                _16_9or4_3Combo.Items.Clear();
                _16_9or4_3Combo.Items.Add(Properties.Labels.Output16_9);
                _16_9or4_3Combo.Items.Add(Properties.Labels.Output4_3);
                _16_9or4_3Combo.SelectedIndex = 0;
                _16_9or4_3Combo.Enabled = true;
            } else if (((ComboBox)sender).SelectedIndex == 2) {
                _labelFormat.Text = Properties.Labels.From4_3;
                _formatConversionCombo.Enabled = true;
                _formatConversionCombo.Items.Clear();
                _formatConversionCombo.Items.AddRange(_output720p.ToArray());
                _formatConversionCombo.SelectedIndex = 0;   
                _16_9or4_3Combo.Items.Clear();
                _16_9or4_3Combo.Items.Add(Properties.Labels.Output16_9);
                _16_9or4_3Combo.SelectedIndex = 0;
                _16_9or4_3Combo.Enabled = false;
            } else if (((ComboBox)sender).SelectedIndex == 3) {
                _labelFormat.Text = Properties.Labels.From4_3;
                _formatConversionCombo.Enabled = true;
                _formatConversionCombo.Items.Clear();
                _formatConversionCombo.Items.AddRange(_output1080i.ToArray());
                _formatConversionCombo.SelectedIndex = 0;   
                _16_9or4_3Combo.Items.Clear();
                _16_9or4_3Combo.Items.Add(Properties.Labels.Output16_9);
                _16_9or4_3Combo.SelectedIndex = 0;
                _16_9or4_3Combo.Enabled = false;
            }
        }
                      
        /// <summary>
        /// Shows the selected conversion's illustration in the right preview. The pictures use
        /// StretchImage, so the image fills whatever size the aspect ratio handler gave.
        /// </summary>
        private void _formatConversionCombo_SelectedValueChanged(object sender, EventArgs e) {
            _pictureBox2.Image = ((AspectRatioFormatComboObject)((ComboBox)sender).SelectedItem).Image;
        }       

        /// <summary>
        /// Builds a one-element parameter array. The value is the selected conversion's string for
        /// any output mode above 0, or an empty string for no conversion.
        /// </summary>
        private void _applyButton_Click(object sender, EventArgs e) {
            try {
                // The service takes an array, so a single parameter is wrapped in one.
                Parameter[] parameterList = new Parameter[1];
                Parameter param = new Parameter();
                
                if (_outputFormatCombo.SelectedIndex > 0) {
                    param.id = PARAM_ASPECT_RATIO_FORMAT;
                    param.value = ((AspectRatioFormatComboObject)_formatConversionCombo.SelectedItem).Value;
                } else {
                    param.id = PARAM_ASPECT_RATIO_FORMAT;
                    param.value = "";
                }

                // A request goes out only when the choice differs from the cached value. The cache
                // is updated after the service call, so a failed call is sent again on the next Apply.
                if (_parameterIdValue[PARAM_ASPECT_RATIO_FORMAT] != param.value) {
                    parameterList[0] = param;
                    _server.LabMUStudioService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, parameterList);
                    _parameterIdValue[PARAM_ASPECT_RATIO_FORMAT] = param.value;
                }
            } catch (System.Net.WebException) {
            }
        }

        /// <summary>
        /// Closes the panel without sending anything; the selections made since the last Apply are
        /// not written to the cache.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Copies every incoming parameter into the shared cache. A local dictionary records which
        /// ids arrived in this call, so the combos are reset only when aspect_ratio_format was
        /// among them.
        /// </summary>
        public override void refreshParams(Parameter[] parameterList) {
            Dictionary<string, string> paramIdValue = new Dictionary<string, string>();
            foreach (Parameter param in parameterList) {
                _parameterIdValue[param.id] = param.value;
                // Add throws ArgumentException if the list repeats an id, whereas the indexer on
                // the line above simply overwrites.
                paramIdValue.Add(param.id, param.value);
            }
            if (paramIdValue.ContainsKey(PARAM_ASPECT_RATIO_FORMAT)) {
                string value = _parameterIdValue[PARAM_ASPECT_RATIO_FORMAT];
                int combo;
                int arCombo;
                int result = this.comboTranslator(value, out combo, out arCombo);

                // The steps run from the top combo down, because each selection raises a handler
                // that rebuilds the next combo's items. For "14:9_letterbox_out_4:3": mode 1 fills
                // the aspect ratio combo, index 1 loads the 4:3 list, then conversion 1 is
                // selected.
                _outputFormatCombo.SelectedIndex = combo;
                if (arCombo > -1) {
                    _16_9or4_3Combo.SelectedIndex = arCombo;
                } else {
                    // HD and no-conversion values leave the aspect ratio combo as the mode handler
                    // set it, and disable it.
                    _16_9or4_3Combo.Enabled = false;
                }

                // -1 comes from an empty or unknown value; the mode handler has already cleared
                // the conversion list in that case.
                if (result > -1) {
                    _formatConversionCombo.SelectedIndex = result;
                }
            }
        }
    }
}
