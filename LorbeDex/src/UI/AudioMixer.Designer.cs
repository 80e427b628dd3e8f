using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace LorbeDex.UI
{
    partial class AudioMixer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox _gain12TextBox;
        private System.Windows.Forms.Button _gain12downButton;
        private System.Windows.Forms.Button _gain12upButton;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.Windows.Forms.Integration.ElementHost elementHost4;
        private System.Windows.Forms.Integration.ElementHost elementHost3;
        private WPFControls.MuteSoloControl _muteSolo56;
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private WPFControls.MuteSoloControl _muteSolo34;
        private System.Windows.Forms.Button _gain78downButton;
        private System.Windows.Forms.Button _gain78upButton;
        private System.Windows.Forms.TextBox _gain78TextBox;
        private System.Windows.Forms.Button _gain56downButton;
        private System.Windows.Forms.Button _gain56upButton;
        private System.Windows.Forms.TextBox _gain56TextBox;
        private System.Windows.Forms.Button _gain34downButton;
        private System.Windows.Forms.Button _gain34upButton;
        private System.Windows.Forms.TextBox _gain34TextBox;
        private System.Windows.Forms.Integration.ElementHost elementHost5;
        private WPFControls.BalanceControl _bal12;
        private System.Windows.Forms.Integration.ElementHost elementHost6;
        private WPFControls.BalanceControl _bal34;
        private System.Windows.Forms.Integration.ElementHost elementHost7;
        private WPFControls.BalanceControl _bal56;
        private System.Windows.Forms.Integration.ElementHost elementHost8;
        private WPFControls.BalanceControl _bal78;
        private System.Windows.Forms.Integration.ElementHost elementHost12;
        private WPFControls.SliderControl _fader78;
        private System.Windows.Forms.Integration.ElementHost elementHost11;
        private WPFControls.SliderControl _fader56;
        private System.Windows.Forms.Integration.ElementHost elementHost10;
        private WPFControls.SliderControl _fader34;
        private System.Windows.Forms.Integration.ElementHost elementHost9;
        private WPFControls.SliderControl _fader12;
        private System.Windows.Forms.GroupBox _ch12GroupBox;
        private System.Windows.Forms.GroupBox _ch34GroupBox;
        private System.Windows.Forms.GroupBox _ch56GroupBox;
        private System.Windows.Forms.GroupBox _ch78GroupBox;
        private System.Windows.Forms.GroupBox _masterGroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Integration.ElementHost elementHost13;
        private WPFControls.SliderControl _faderMaster;
        private System.Windows.Forms.GroupBox _auxGroupBox;
        private System.Windows.Forms.Integration.ElementHost elementHost14;
        private WPFControls.SliderControl _faderAux;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Integration.ElementHost elementHost15;
        private WPFControls.XenyxAuxButtons _auxButtons;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button _centerCH12BalButton;
        private System.Windows.Forms.Button _centerCH34BalButton;
        private System.Windows.Forms.Button _centerCH56BalButton;
        private System.Windows.Forms.Button _centerCH78BalButton;
        private LorbeDex.UI.Modules.LedMeter _peak12LLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak12RLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak34RLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak34LLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak56RLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak56LLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak78RLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peak78LLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peakMasterRLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peakMasterLLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peakAuxLLedMeter;
        private LorbeDex.UI.Modules.LedMeter _peakAuxRLedMeter;
        private LorbeDex.UI.Modules.LedControl _sat12LLedControl;
        private LorbeDex.UI.Modules.LedControl _sat12RLedControl;
        private LorbeDex.UI.Modules.LedControl _sat34RLedControl;
        private LorbeDex.UI.Modules.LedControl _sat34LLedControl;
        private LorbeDex.UI.Modules.LedControl _sat56RLedControl;
        private LorbeDex.UI.Modules.LedControl _sat56LLedControl;
        private LorbeDex.UI.Modules.LedControl _sat78RLedControl;
        private LorbeDex.UI.Modules.LedControl _sat78LLedControl;
        private LorbeDex.UI.Modules.LedControl _satMasterRLedControl;
        private LorbeDex.UI.Modules.LedControl _satMasterLLedControl;
        private LorbeDex.UI.Modules.LedControl _satAuxRLedControl;
        private LorbeDex.UI.Modules.LedControl _satAuxLLedControl;
        private WPFControls.MuteSoloControl _muteSolo78;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private WPFControls.MuteSoloControl _muteSolo12;
        private System.Windows.Forms.Integration.ElementHost panInput12Host;
        private WPFControls.InputControl panInput12Control;
        private System.Windows.Forms.Integration.ElementHost panInput34Host;
        private WPFControls.InputControl panInput34Control;
        private System.Windows.Forms.Integration.ElementHost panInput56Host;
        private WPFControls.InputControl panInput56Control;
        private System.Windows.Forms.Integration.ElementHost panInput78Host;
        private WPFControls.InputControl panInput78Control;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label40;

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

        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioMixer));
            this._gain78downButton = new System.Windows.Forms.Button();
            this._gain78upButton = new System.Windows.Forms.Button();
            this._gain78TextBox = new System.Windows.Forms.TextBox();
            this._gain56downButton = new System.Windows.Forms.Button();
            this._gain56upButton = new System.Windows.Forms.Button();
            this._gain56TextBox = new System.Windows.Forms.TextBox();
            this._gain34downButton = new System.Windows.Forms.Button();
            this._gain34upButton = new System.Windows.Forms.Button();
            this._gain34TextBox = new System.Windows.Forms.TextBox();
            this._gain12downButton = new System.Windows.Forms.Button();
            this._gain12upButton = new System.Windows.Forms.Button();
            this._gain12TextBox = new System.Windows.Forms.TextBox();
            this.elementHost4 = new System.Windows.Forms.Integration.ElementHost();
            this._muteSolo78 = new WPFControls.MuteSoloControl();
            this.elementHost3 = new System.Windows.Forms.Integration.ElementHost();
            this._muteSolo56 = new WPFControls.MuteSoloControl();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this._muteSolo34 = new WPFControls.MuteSoloControl();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this._muteSolo12 = new WPFControls.MuteSoloControl();
            this.elementHost8 = new System.Windows.Forms.Integration.ElementHost();
            this._bal78 = new WPFControls.BalanceControl();
            this.elementHost7 = new System.Windows.Forms.Integration.ElementHost();
            this._bal56 = new WPFControls.BalanceControl();
            this.elementHost6 = new System.Windows.Forms.Integration.ElementHost();
            this._bal34 = new WPFControls.BalanceControl();
            this.elementHost5 = new System.Windows.Forms.Integration.ElementHost();
            this._bal12 = new WPFControls.BalanceControl();
            this.elementHost12 = new System.Windows.Forms.Integration.ElementHost();
            this._fader78 = new WPFControls.SliderControl();
            this.elementHost11 = new System.Windows.Forms.Integration.ElementHost();
            this._fader56 = new WPFControls.SliderControl();
            this.elementHost10 = new System.Windows.Forms.Integration.ElementHost();
            this._fader34 = new WPFControls.SliderControl();
            this.elementHost9 = new System.Windows.Forms.Integration.ElementHost();
            this._fader12 = new WPFControls.SliderControl();
            this._ch12GroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panInput12Host = new System.Windows.Forms.Integration.ElementHost();
            this.panInput12Control = new WPFControls.InputControl();
            this.label36 = new System.Windows.Forms.Label();
            this._sat12LLedControl = new LorbeDex.UI.Modules.LedControl();
            this._sat12RLedControl = new LorbeDex.UI.Modules.LedControl();
            this._centerCH12BalButton = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._ch34GroupBox = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panInput34Host = new System.Windows.Forms.Integration.ElementHost();
            this.panInput34Control = new WPFControls.InputControl();
            this.label37 = new System.Windows.Forms.Label();
            this._sat34RLedControl = new LorbeDex.UI.Modules.LedControl();
            this._sat34LLedControl = new LorbeDex.UI.Modules.LedControl();
            this._centerCH34BalButton = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._ch56GroupBox = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panInput56Host = new System.Windows.Forms.Integration.ElementHost();
            this.panInput56Control = new WPFControls.InputControl();
            this.label38 = new System.Windows.Forms.Label();
            this._sat56RLedControl = new LorbeDex.UI.Modules.LedControl();
            this._sat56LLedControl = new LorbeDex.UI.Modules.LedControl();
            this._centerCH56BalButton = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._ch78GroupBox = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.panInput78Host = new System.Windows.Forms.Integration.ElementHost();
            this.panInput78Control = new WPFControls.InputControl();
            this.label39 = new System.Windows.Forms.Label();
            this._sat78RLedControl = new LorbeDex.UI.Modules.LedControl();
            this._sat78LLedControl = new LorbeDex.UI.Modules.LedControl();
            this._centerCH78BalButton = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._masterGroupBox = new System.Windows.Forms.GroupBox();
            this._satMasterRLedControl = new LorbeDex.UI.Modules.LedControl();
            this._satMasterLLedControl = new LorbeDex.UI.Modules.LedControl();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.elementHost13 = new System.Windows.Forms.Integration.ElementHost();
            this._faderMaster = new WPFControls.SliderControl();
            this.label7 = new System.Windows.Forms.Label();
            this._auxGroupBox = new System.Windows.Forms.GroupBox();
            this._satAuxRLedControl = new LorbeDex.UI.Modules.LedControl();
            this._satAuxLLedControl = new LorbeDex.UI.Modules.LedControl();
            this.label35 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.elementHost15 = new System.Windows.Forms.Integration.ElementHost();
            this._auxButtons = new WPFControls.XenyxAuxButtons();
            this.label19 = new System.Windows.Forms.Label();
            this.elementHost14 = new System.Windows.Forms.Integration.ElementHost();
            this._faderAux = new WPFControls.SliderControl();
            this.label1 = new System.Windows.Forms.Label();
            this._ch12GroupBox.SuspendLayout();
            this._ch34GroupBox.SuspendLayout();
            this._ch56GroupBox.SuspendLayout();
            this._ch78GroupBox.SuspendLayout();
            this._masterGroupBox.SuspendLayout();
            this._auxGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gain78downButton
            // 
            this._gain78downButton.ForeColor = System.Drawing.Color.Black;
            this._gain78downButton.Location = new System.Drawing.Point(85, 123);
            this._gain78downButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain78downButton.Name = "_gain78downButton";
            this._gain78downButton.Size = new System.Drawing.Size(23, 23);
            this._gain78downButton.TabIndex = 12;
            this._gain78downButton.Text = "-";
            this._gain78downButton.UseVisualStyleBackColor = true;
            this._gain78downButton.Click += new System.EventHandler(this._gain78downButton_Click);
            // 
            // _gain78upButton
            // 
            this._gain78upButton.ForeColor = System.Drawing.Color.Black;
            this._gain78upButton.Location = new System.Drawing.Point(85, 100);
            this._gain78upButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain78upButton.Name = "_gain78upButton";
            this._gain78upButton.Size = new System.Drawing.Size(23, 23);
            this._gain78upButton.TabIndex = 11;
            this._gain78upButton.Text = "+";
            this._gain78upButton.UseVisualStyleBackColor = true;
            this._gain78upButton.Click += new System.EventHandler(this._gain78upButton_Click);
            // 
            // _gain78TextBox
            // 
            this._gain78TextBox.BackColor = System.Drawing.Color.Black;
            this._gain78TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gain78TextBox.ForeColor = System.Drawing.Color.Lime;
            this._gain78TextBox.Location = new System.Drawing.Point(27, 105);
            this._gain78TextBox.Margin = new System.Windows.Forms.Padding(0);
            this._gain78TextBox.Multiline = true;
            this._gain78TextBox.Name = "_gain78TextBox";
            this._gain78TextBox.ReadOnly = true;
            this._gain78TextBox.Size = new System.Drawing.Size(58, 34);
            this._gain78TextBox.TabIndex = 10;
            this._gain78TextBox.Text = "-10";
            this._gain78TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _gain56downButton
            // 
            this._gain56downButton.ForeColor = System.Drawing.Color.Black;
            this._gain56downButton.Location = new System.Drawing.Point(84, 123);
            this._gain56downButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain56downButton.Name = "_gain56downButton";
            this._gain56downButton.Size = new System.Drawing.Size(23, 23);
            this._gain56downButton.TabIndex = 9;
            this._gain56downButton.Text = "-";
            this._gain56downButton.UseVisualStyleBackColor = true;
            this._gain56downButton.Click += new System.EventHandler(this._gain56downButton_Click);
            // 
            // _gain56upButton
            // 
            this._gain56upButton.ForeColor = System.Drawing.Color.Black;
            this._gain56upButton.Location = new System.Drawing.Point(84, 100);
            this._gain56upButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain56upButton.Name = "_gain56upButton";
            this._gain56upButton.Size = new System.Drawing.Size(23, 23);
            this._gain56upButton.TabIndex = 8;
            this._gain56upButton.Text = "+";
            this._gain56upButton.UseVisualStyleBackColor = true;
            this._gain56upButton.Click += new System.EventHandler(this._gain56upButton_Click);
            // 
            // _gain56TextBox
            // 
            this._gain56TextBox.BackColor = System.Drawing.Color.Black;
            this._gain56TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gain56TextBox.ForeColor = System.Drawing.Color.Lime;
            this._gain56TextBox.Location = new System.Drawing.Point(32, 105);
            this._gain56TextBox.Margin = new System.Windows.Forms.Padding(0);
            this._gain56TextBox.Multiline = true;
            this._gain56TextBox.Name = "_gain56TextBox";
            this._gain56TextBox.ReadOnly = true;
            this._gain56TextBox.Size = new System.Drawing.Size(52, 34);
            this._gain56TextBox.TabIndex = 7;
            this._gain56TextBox.Text = "-10";
            this._gain56TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _gain34downButton
            // 
            this._gain34downButton.ForeColor = System.Drawing.Color.Black;
            this._gain34downButton.Location = new System.Drawing.Point(86, 123);
            this._gain34downButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain34downButton.Name = "_gain34downButton";
            this._gain34downButton.Size = new System.Drawing.Size(23, 23);
            this._gain34downButton.TabIndex = 6;
            this._gain34downButton.Text = "-";
            this._gain34downButton.UseVisualStyleBackColor = true;
            this._gain34downButton.Click += new System.EventHandler(this._gain34downButton_Click);
            // 
            // _gain34upButton
            // 
            this._gain34upButton.ForeColor = System.Drawing.Color.Black;
            this._gain34upButton.Location = new System.Drawing.Point(86, 100);
            this._gain34upButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain34upButton.Name = "_gain34upButton";
            this._gain34upButton.Size = new System.Drawing.Size(23, 23);
            this._gain34upButton.TabIndex = 5;
            this._gain34upButton.Text = "+";
            this._gain34upButton.UseVisualStyleBackColor = true;
            this._gain34upButton.Click += new System.EventHandler(this._gain34upButton_Click);
            // 
            // _gain34TextBox
            // 
            this._gain34TextBox.BackColor = System.Drawing.Color.Black;
            this._gain34TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gain34TextBox.ForeColor = System.Drawing.Color.Lime;
            this._gain34TextBox.Location = new System.Drawing.Point(28, 105);
            this._gain34TextBox.Margin = new System.Windows.Forms.Padding(0);
            this._gain34TextBox.Multiline = true;
            this._gain34TextBox.Name = "_gain34TextBox";
            this._gain34TextBox.ReadOnly = true;
            this._gain34TextBox.Size = new System.Drawing.Size(58, 34);
            this._gain34TextBox.TabIndex = 4;
            this._gain34TextBox.Text = "-10";
            this._gain34TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _gain12downButton
            // 
            this._gain12downButton.ForeColor = System.Drawing.Color.Black;
            this._gain12downButton.Location = new System.Drawing.Point(87, 123);
            this._gain12downButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain12downButton.Name = "_gain12downButton";
            this._gain12downButton.Size = new System.Drawing.Size(23, 23);
            this._gain12downButton.TabIndex = 3;
            this._gain12downButton.Text = "-";
            this._gain12downButton.UseVisualStyleBackColor = true;
            this._gain12downButton.Click += new System.EventHandler(this._gain12downButton_Click);
            // 
            // _gain12upButton
            // 
            this._gain12upButton.ForeColor = System.Drawing.Color.Black;
            this._gain12upButton.Location = new System.Drawing.Point(87, 100);
            this._gain12upButton.Margin = new System.Windows.Forms.Padding(0);
            this._gain12upButton.Name = "_gain12upButton";
            this._gain12upButton.Size = new System.Drawing.Size(23, 23);
            this._gain12upButton.TabIndex = 2;
            this._gain12upButton.Text = "+";
            this._gain12upButton.UseVisualStyleBackColor = true;
            this._gain12upButton.Click += new System.EventHandler(this._gain12upButton_Click);
            // 
            // _gain12TextBox
            // 
            this._gain12TextBox.BackColor = System.Drawing.Color.Black;
            this._gain12TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gain12TextBox.ForeColor = System.Drawing.Color.Lime;
            this._gain12TextBox.Location = new System.Drawing.Point(29, 105);
            this._gain12TextBox.Margin = new System.Windows.Forms.Padding(0);
            this._gain12TextBox.Multiline = true;
            this._gain12TextBox.Name = "_gain12TextBox";
            this._gain12TextBox.ReadOnly = true;
            this._gain12TextBox.Size = new System.Drawing.Size(58, 34);
            this._gain12TextBox.TabIndex = 0;
            this._gain12TextBox.Text = "-10";
            this._gain12TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // elementHost4
            // 
            this.elementHost4.Location = new System.Drawing.Point(37, 244);
            this.elementHost4.Name = "elementHost4";
            this.elementHost4.Size = new System.Drawing.Size(58, 34);
            this.elementHost4.TabIndex = 17;
            this.elementHost4.Text = "elementHost4";
            this.elementHost4.Child = this._muteSolo78;
            // 
            // elementHost3
            // 
            this.elementHost3.Location = new System.Drawing.Point(37, 244);
            this.elementHost3.Name = "elementHost3";
            this.elementHost3.Size = new System.Drawing.Size(58, 34);
            this.elementHost3.TabIndex = 16;
            this.elementHost3.Text = "elementHost3";
            this.elementHost3.Child = this._muteSolo56;
            // 
            // elementHost2
            // 
            this.elementHost2.Location = new System.Drawing.Point(35, 244);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(58, 35);
            this.elementHost2.TabIndex = 15;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this._muteSolo34;
            // 
            // elementHost1
            // 
            this.elementHost1.Location = new System.Drawing.Point(38, 244);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(58, 34);
            this.elementHost1.TabIndex = 14;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this._muteSolo12;
            // 
            // elementHost8
            // 
            this.elementHost8.Location = new System.Drawing.Point(15, 163);
            this.elementHost8.Name = "elementHost8";
            this.elementHost8.Size = new System.Drawing.Size(102, 43);
            this.elementHost8.TabIndex = 3;
            this.elementHost8.Text = "elementHost8";
            this.elementHost8.Child = this._bal78;
            // 
            // elementHost7
            // 
            this.elementHost7.Location = new System.Drawing.Point(16, 163);
            this.elementHost7.Name = "elementHost7";
            this.elementHost7.Size = new System.Drawing.Size(102, 43);
            this.elementHost7.TabIndex = 2;
            this.elementHost7.Text = "elementHost7";
            this.elementHost7.Child = this._bal56;
            // 
            // elementHost6
            // 
            this.elementHost6.Location = new System.Drawing.Point(15, 163);
            this.elementHost6.Name = "elementHost6";
            this.elementHost6.Size = new System.Drawing.Size(102, 43);
            this.elementHost6.TabIndex = 1;
            this.elementHost6.Text = "elementHost6";
            this.elementHost6.Child = this._bal34;
            // 
            // elementHost5
            // 
            this.elementHost5.Location = new System.Drawing.Point(15, 163);
            this.elementHost5.Name = "elementHost5";
            this.elementHost5.Size = new System.Drawing.Size(102, 43);
            this.elementHost5.TabIndex = 0;
            this.elementHost5.Text = "elementHost5";
            this.elementHost5.Child = this._bal12;
            // 
            // elementHost12
            // 
            this.elementHost12.Location = new System.Drawing.Point(32, 324);
            this.elementHost12.Name = "elementHost12";
            this.elementHost12.Size = new System.Drawing.Size(58, 132);
            this.elementHost12.TabIndex = 3;
            this.elementHost12.Text = "elementHost12";
            this.elementHost12.Child = this._fader78;
            // 
            // elementHost11
            // 
            this.elementHost11.Location = new System.Drawing.Point(32, 324);
            this.elementHost11.Name = "elementHost11";
            this.elementHost11.Size = new System.Drawing.Size(58, 132);
            this.elementHost11.TabIndex = 2;
            this.elementHost11.Text = "elementHost11";
            this.elementHost11.Child = this._fader56;
            // 
            // elementHost10
            // 
            this.elementHost10.Location = new System.Drawing.Point(35, 324);
            this.elementHost10.Name = "elementHost10";
            this.elementHost10.Size = new System.Drawing.Size(58, 132);
            this.elementHost10.TabIndex = 1;
            this.elementHost10.Text = "elementHost10";
            this.elementHost10.Child = this._fader34;
            // 
            // elementHost9
            // 
            this.elementHost9.Location = new System.Drawing.Point(33, 324);
            this.elementHost9.Name = "elementHost9";
            this.elementHost9.Size = new System.Drawing.Size(58, 132);
            this.elementHost9.TabIndex = 0;
            this.elementHost9.Text = "elementHost9";
            this.elementHost9.Child = this._fader12;
            // 
            // _ch12GroupBox
            // 
            this._ch12GroupBox.Controls.Add(this.label8);
            this._ch12GroupBox.Controls.Add(this.panInput12Host);
            this._ch12GroupBox.Controls.Add(this.label36);
            this._ch12GroupBox.Controls.Add(this._sat12LLedControl);
            this._ch12GroupBox.Controls.Add(this._sat12RLedControl);
            this._ch12GroupBox.Controls.Add(this._centerCH12BalButton);
            this._ch12GroupBox.Controls.Add(this.label22);
            this._ch12GroupBox.Controls.Add(this.label21);
            this._ch12GroupBox.Controls.Add(this.label15);
            this._ch12GroupBox.Controls.Add(this.label11);
            this._ch12GroupBox.Controls.Add(this.label5);
            this._ch12GroupBox.Controls.Add(this.elementHost9);
            this._ch12GroupBox.Controls.Add(this.elementHost1);
            this._ch12GroupBox.Controls.Add(this.elementHost5);
            this._ch12GroupBox.Controls.Add(this._gain12TextBox);
            this._ch12GroupBox.Controls.Add(this._gain12downButton);
            this._ch12GroupBox.Controls.Add(this._gain12upButton);
            this._ch12GroupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._ch12GroupBox.Location = new System.Drawing.Point(12, 12);
            this._ch12GroupBox.Name = "_ch12GroupBox";
            this._ch12GroupBox.Size = new System.Drawing.Size(132, 482);
            this._ch12GroupBox.TabIndex = 16;
            this._ch12GroupBox.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 13);
            this.label8.TabIndex = 44;
            this.label8.Text = "INPUT CHANNEL";
            // 
            // panInput12Host
            // 
            this.panInput12Host.Location = new System.Drawing.Point(21, 35);
            this.panInput12Host.Name = "panInput12Host";
            this.panInput12Host.Size = new System.Drawing.Size(90, 49);
            this.panInput12Host.TabIndex = 43;
            this.panInput12Host.Text = "elementHost16";
            this.panInput12Host.Child = this.panInput12Control;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(53, 141);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(20, 13);
            this.label36.TabIndex = 42;
            this.label36.Text = "dB";
            // 
            // _sat12LLedControl
            // 
            this._sat12LLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat12LLedControl.Location = new System.Drawing.Point(10, 255);
            this._sat12LLedControl.Name = "_sat12LLedControl";
            this._sat12LLedControl.On = 0;
            this._sat12LLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat12LLedControl.TabIndex = 41;
            // 
            // _sat12RLedControl
            // 
            this._sat12RLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat12RLedControl.Location = new System.Drawing.Point(107, 255);
            this._sat12RLedControl.Name = "_sat12RLedControl";
            this._sat12RLedControl.On = 0;
            this._sat12RLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat12RLedControl.TabIndex = 40;
            // 
            // _centerCH12BalButton
            // 
            this._centerCH12BalButton.BackColor = System.Drawing.Color.DarkGray;
            this._centerCH12BalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_centerCH12BalButton.BackgroundImage")));
            this._centerCH12BalButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._centerCH12BalButton.FlatAppearance.BorderSize = 0;
            this._centerCH12BalButton.ForeColor = System.Drawing.Color.DarkGray;
            this._centerCH12BalButton.Location = new System.Drawing.Point(56, 200);
            this._centerCH12BalButton.Name = "_centerCH12BalButton";
            this._centerCH12BalButton.Size = new System.Drawing.Size(20, 17);
            this._centerCH12BalButton.TabIndex = 28;
            this._centerCH12BalButton.UseVisualStyleBackColor = false;
            this._centerCH12BalButton.Click += new System.EventHandler(this._centerCH12BalButton_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(77, 415);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 26);
            this.label22.TabIndex = 25;
            this.label22.Text = "-∞";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(81, 335);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 13);
            this.label21.TabIndex = 24;
            this.label21.Text = "0 dB";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(36, 309);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "FADER";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(44, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "GAIN";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "MUTE/SOLO";
            // 
            // _ch34GroupBox
            // 
            this._ch34GroupBox.Controls.Add(this.label9);
            this._ch34GroupBox.Controls.Add(this.panInput34Host);
            this._ch34GroupBox.Controls.Add(this.label37);
            this._ch34GroupBox.Controls.Add(this._sat34RLedControl);
            this._ch34GroupBox.Controls.Add(this._sat34LLedControl);
            this._ch34GroupBox.Controls.Add(this._centerCH34BalButton);
            this._ch34GroupBox.Controls.Add(this.label24);
            this._ch34GroupBox.Controls.Add(this.label23);
            this._ch34GroupBox.Controls.Add(this.label16);
            this._ch34GroupBox.Controls.Add(this.label12);
            this._ch34GroupBox.Controls.Add(this.label4);
            this._ch34GroupBox.Controls.Add(this.elementHost10);
            this._ch34GroupBox.Controls.Add(this.elementHost2);
            this._ch34GroupBox.Controls.Add(this.elementHost6);
            this._ch34GroupBox.Controls.Add(this._gain34TextBox);
            this._ch34GroupBox.Controls.Add(this._gain34upButton);
            this._ch34GroupBox.Controls.Add(this._gain34downButton);
            this._ch34GroupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._ch34GroupBox.Location = new System.Drawing.Point(150, 12);
            this._ch34GroupBox.Name = "_ch34GroupBox";
            this._ch34GroupBox.Size = new System.Drawing.Size(132, 482);
            this._ch34GroupBox.TabIndex = 17;
            this._ch34GroupBox.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 13);
            this.label9.TabIndex = 45;
            this.label9.Text = "INPUT CHANNEL";
            // 
            // panInput34Host
            // 
            this.panInput34Host.Location = new System.Drawing.Point(20, 35);
            this.panInput34Host.Name = "panInput34Host";
            this.panInput34Host.Size = new System.Drawing.Size(90, 49);
            this.panInput34Host.TabIndex = 44;
            this.panInput34Host.Text = "elementHost16";
            this.panInput34Host.Child = this.panInput34Control;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(53, 141);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(20, 13);
            this.label37.TabIndex = 43;
            this.label37.Text = "dB";
            // 
            // _sat34RLedControl
            // 
            this._sat34RLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat34RLedControl.Location = new System.Drawing.Point(107, 255);
            this._sat34RLedControl.Name = "_sat34RLedControl";
            this._sat34RLedControl.On = 0;
            this._sat34RLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat34RLedControl.TabIndex = 43;
            // 
            // _sat34LLedControl
            // 
            this._sat34LLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat34LLedControl.Location = new System.Drawing.Point(11, 255);
            this._sat34LLedControl.Name = "_sat34LLedControl";
            this._sat34LLedControl.On = 0;
            this._sat34LLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat34LLedControl.TabIndex = 42;
            // 
            // _centerCH34BalButton
            // 
            this._centerCH34BalButton.BackColor = System.Drawing.Color.DarkGray;
            this._centerCH34BalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_centerCH34BalButton.BackgroundImage")));
            this._centerCH34BalButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._centerCH34BalButton.FlatAppearance.BorderSize = 0;
            this._centerCH34BalButton.Location = new System.Drawing.Point(56, 200);
            this._centerCH34BalButton.Name = "_centerCH34BalButton";
            this._centerCH34BalButton.Size = new System.Drawing.Size(20, 17);
            this._centerCH34BalButton.TabIndex = 29;
            this._centerCH34BalButton.UseVisualStyleBackColor = false;
            this._centerCH34BalButton.Click += new System.EventHandler(this._centerCH34BalButton_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(78, 415);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(32, 26);
            this.label24.TabIndex = 26;
            this.label24.Text = "-∞";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(80, 335);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 13);
            this.label23.TabIndex = 25;
            this.label23.Text = "0 dB";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(41, 309);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 13);
            this.label16.TabIndex = 23;
            this.label16.Text = "FADER";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(44, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(33, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "GAIN";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 228);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "MUTE/SOLO";
            // 
            // _ch56GroupBox
            // 
            this._ch56GroupBox.Controls.Add(this.label10);
            this._ch56GroupBox.Controls.Add(this.panInput56Host);
            this._ch56GroupBox.Controls.Add(this.label38);
            this._ch56GroupBox.Controls.Add(this._sat56RLedControl);
            this._ch56GroupBox.Controls.Add(this._sat56LLedControl);
            this._ch56GroupBox.Controls.Add(this._centerCH56BalButton);
            this._ch56GroupBox.Controls.Add(this.label27);
            this._ch56GroupBox.Controls.Add(this.label25);
            this._ch56GroupBox.Controls.Add(this.label17);
            this._ch56GroupBox.Controls.Add(this.label13);
            this._ch56GroupBox.Controls.Add(this.label3);
            this._ch56GroupBox.Controls.Add(this.elementHost11);
            this._ch56GroupBox.Controls.Add(this.elementHost3);
            this._ch56GroupBox.Controls.Add(this.elementHost7);
            this._ch56GroupBox.Controls.Add(this._gain56downButton);
            this._ch56GroupBox.Controls.Add(this._gain56upButton);
            this._ch56GroupBox.Controls.Add(this._gain56TextBox);
            this._ch56GroupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._ch56GroupBox.Location = new System.Drawing.Point(288, 12);
            this._ch56GroupBox.Name = "_ch56GroupBox";
            this._ch56GroupBox.Size = new System.Drawing.Size(132, 482);
            this._ch56GroupBox.TabIndex = 18;
            this._ch56GroupBox.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 13);
            this.label10.TabIndex = 46;
            this.label10.Text = "INPUT CHANNEL";
            // 
            // panInput56Host
            // 
            this.panInput56Host.Location = new System.Drawing.Point(22, 35);
            this.panInput56Host.Name = "panInput56Host";
            this.panInput56Host.Size = new System.Drawing.Size(90, 49);
            this.panInput56Host.TabIndex = 45;
            this.panInput56Host.Text = "elementHost16";
            this.panInput56Host.Child = this.panInput56Control;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(54, 141);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(20, 13);
            this.label38.TabIndex = 44;
            this.label38.Text = "dB";
            // 
            // _sat56RLedControl
            // 
            this._sat56RLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat56RLedControl.Location = new System.Drawing.Point(105, 255);
            this._sat56RLedControl.Name = "_sat56RLedControl";
            this._sat56RLedControl.On = 0;
            this._sat56RLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat56RLedControl.TabIndex = 44;
            // 
            // _sat56LLedControl
            // 
            this._sat56LLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat56LLedControl.Location = new System.Drawing.Point(9, 255);
            this._sat56LLedControl.Name = "_sat56LLedControl";
            this._sat56LLedControl.On = 0;
            this._sat56LLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat56LLedControl.TabIndex = 43;
            // 
            // _centerCH56BalButton
            // 
            this._centerCH56BalButton.BackColor = System.Drawing.Color.DarkGray;
            this._centerCH56BalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_centerCH56BalButton.BackgroundImage")));
            this._centerCH56BalButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._centerCH56BalButton.FlatAppearance.BorderSize = 0;
            this._centerCH56BalButton.Location = new System.Drawing.Point(57, 200);
            this._centerCH56BalButton.Name = "_centerCH56BalButton";
            this._centerCH56BalButton.Size = new System.Drawing.Size(20, 17);
            this._centerCH56BalButton.TabIndex = 30;
            this._centerCH56BalButton.UseVisualStyleBackColor = false;
            this._centerCH56BalButton.Click += new System.EventHandler(this._centerCH56BalButton_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(78, 335);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "0 dB";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(75, 415);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(32, 26);
            this.label25.TabIndex = 26;
            this.label25.Text = "-∞";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(40, 309);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "FADER";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(44, 92);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 22;
            this.label13.Text = "GAIN";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "MUTE/SOLO";
            // 
            // _ch78GroupBox
            // 
            this._ch78GroupBox.Controls.Add(this.label40);
            this._ch78GroupBox.Controls.Add(this.panInput78Host);
            this._ch78GroupBox.Controls.Add(this.label39);
            this._ch78GroupBox.Controls.Add(this._sat78RLedControl);
            this._ch78GroupBox.Controls.Add(this._sat78LLedControl);
            this._ch78GroupBox.Controls.Add(this._centerCH78BalButton);
            this._ch78GroupBox.Controls.Add(this.label28);
            this._ch78GroupBox.Controls.Add(this.label26);
            this._ch78GroupBox.Controls.Add(this.label18);
            this._ch78GroupBox.Controls.Add(this.label14);
            this._ch78GroupBox.Controls.Add(this.label2);
            this._ch78GroupBox.Controls.Add(this.elementHost12);
            this._ch78GroupBox.Controls.Add(this.elementHost4);
            this._ch78GroupBox.Controls.Add(this.elementHost8);
            this._ch78GroupBox.Controls.Add(this._gain78downButton);
            this._ch78GroupBox.Controls.Add(this._gain78TextBox);
            this._ch78GroupBox.Controls.Add(this._gain78upButton);
            this._ch78GroupBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._ch78GroupBox.Location = new System.Drawing.Point(426, 12);
            this._ch78GroupBox.Name = "_ch78GroupBox";
            this._ch78GroupBox.Size = new System.Drawing.Size(132, 482);
            this._ch78GroupBox.TabIndex = 18;
            this._ch78GroupBox.TabStop = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(18, 16);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(94, 13);
            this.label40.TabIndex = 48;
            this.label40.Text = "INPUT CHANNEL";
            // 
            // panInput78Host
            // 
            this.panInput78Host.Location = new System.Drawing.Point(21, 35);
            this.panInput78Host.Name = "panInput78Host";
            this.panInput78Host.Size = new System.Drawing.Size(90, 49);
            this.panInput78Host.TabIndex = 47;
            this.panInput78Host.Text = "elementHost16";
            this.panInput78Host.Child = this.panInput78Control;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(53, 141);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(20, 13);
            this.label39.TabIndex = 45;
            this.label39.Text = "dB";
            // 
            // _sat78RLedControl
            // 
            this._sat78RLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat78RLedControl.Location = new System.Drawing.Point(107, 255);
            this._sat78RLedControl.Name = "_sat78RLedControl";
            this._sat78RLedControl.On = 0;
            this._sat78RLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat78RLedControl.TabIndex = 46;
            // 
            // _sat78LLedControl
            // 
            this._sat78LLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._sat78LLedControl.Location = new System.Drawing.Point(9, 255);
            this._sat78LLedControl.Name = "_sat78LLedControl";
            this._sat78LLedControl.On = 0;
            this._sat78LLedControl.Size = new System.Drawing.Size(16, 16);
            this._sat78LLedControl.TabIndex = 45;
            // 
            // _centerCH78BalButton
            // 
            this._centerCH78BalButton.BackColor = System.Drawing.Color.DarkGray;
            this._centerCH78BalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_centerCH78BalButton.BackgroundImage")));
            this._centerCH78BalButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._centerCH78BalButton.FlatAppearance.BorderSize = 0;
            this._centerCH78BalButton.Location = new System.Drawing.Point(56, 200);
            this._centerCH78BalButton.Name = "_centerCH78BalButton";
            this._centerCH78BalButton.Size = new System.Drawing.Size(20, 17);
            this._centerCH78BalButton.TabIndex = 31;
            this._centerCH78BalButton.UseVisualStyleBackColor = false;
            this._centerCH78BalButton.Click += new System.EventHandler(this._centerCH78BalButton_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(80, 335);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 13);
            this.label28.TabIndex = 27;
            this.label28.Text = "0 dB";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(77, 415);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(32, 26);
            this.label26.TabIndex = 26;
            this.label26.Text = "-∞";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(41, 309);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 13);
            this.label18.TabIndex = 23;
            this.label18.Text = "FADER";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(41, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 22;
            this.label14.Text = "GAIN";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "MUTE/SOLO";
            // 
            // _masterGroupBox
            // 
            this._masterGroupBox.Controls.Add(this._satMasterRLedControl);
            this._masterGroupBox.Controls.Add(this._satMasterLLedControl);
            this._masterGroupBox.Controls.Add(this.label31);
            this._masterGroupBox.Controls.Add(this.label30);
            this._masterGroupBox.Controls.Add(this.label29);
            this._masterGroupBox.Controls.Add(this.label20);
            this._masterGroupBox.Controls.Add(this.elementHost13);
            this._masterGroupBox.Controls.Add(this.label7);
            this._masterGroupBox.Location = new System.Drawing.Point(564, 258);
            this._masterGroupBox.Name = "_masterGroupBox";
            this._masterGroupBox.Size = new System.Drawing.Size(214, 236);
            this._masterGroupBox.TabIndex = 19;
            this._masterGroupBox.TabStop = false;
            // 
            // _satMasterRLedControl
            // 
            this._satMasterRLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._satMasterRLedControl.Location = new System.Drawing.Point(188, 17);
            this._satMasterRLedControl.Name = "_satMasterRLedControl";
            this._satMasterRLedControl.On = 0;
            this._satMasterRLedControl.Size = new System.Drawing.Size(16, 16);
            this._satMasterRLedControl.TabIndex = 47;
            // 
            // _satMasterLLedControl
            // 
            this._satMasterLLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._satMasterLLedControl.Location = new System.Drawing.Point(11, 17);
            this._satMasterLLedControl.Name = "_satMasterLLedControl";
            this._satMasterLLedControl.On = 0;
            this._satMasterLLedControl.Size = new System.Drawing.Size(16, 16);
            this._satMasterLLedControl.TabIndex = 46;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label31.Location = new System.Drawing.Point(124, 143);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(29, 13);
            this.label31.TabIndex = 30;
            this.label31.Text = "0 dB";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label30.Location = new System.Drawing.Point(115, 184);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 13);
            this.label30.TabIndex = 29;
            this.label30.Text = "-10 dB";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label29.Location = new System.Drawing.Point(114, 96);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 13);
            this.label29.TabIndex = 28;
            this.label29.Text = "+12 dB";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label20.Location = new System.Drawing.Point(94, 71);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 13);
            this.label20.TabIndex = 23;
            this.label20.Text = "GAIN";
            // 
            // elementHost13
            // 
            this.elementHost13.Location = new System.Drawing.Point(65, 86);
            this.elementHost13.Name = "elementHost13";
            this.elementHost13.Size = new System.Drawing.Size(58, 132);
            this.elementHost13.TabIndex = 0;
            this.elementHost13.Child = this._faderMaster;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Location = new System.Drawing.Point(58, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 26);
            this.label7.TabIndex = 14;
            this.label7.Text = "MASTER";
            // 
            // _auxGroupBox
            // 
            this._auxGroupBox.Controls.Add(this._satAuxRLedControl);
            this._auxGroupBox.Controls.Add(this._satAuxLLedControl);
            this._auxGroupBox.Controls.Add(this.label35);
            this._auxGroupBox.Controls.Add(this.label32);
            this._auxGroupBox.Controls.Add(this.label33);
            this._auxGroupBox.Controls.Add(this.label34);
            this._auxGroupBox.Controls.Add(this.elementHost15);
            this._auxGroupBox.Controls.Add(this.label19);
            this._auxGroupBox.Controls.Add(this.elementHost14);
            this._auxGroupBox.Controls.Add(this.label1);
            this._auxGroupBox.Location = new System.Drawing.Point(564, 12);
            this._auxGroupBox.Name = "_auxGroupBox";
            this._auxGroupBox.Size = new System.Drawing.Size(214, 240);
            this._auxGroupBox.TabIndex = 20;
            this._auxGroupBox.TabStop = false;
            // 
            // _satAuxRLedControl
            // 
            this._satAuxRLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._satAuxRLedControl.Location = new System.Drawing.Point(188, 19);
            this._satAuxRLedControl.Name = "_satAuxRLedControl";
            this._satAuxRLedControl.On = 0;
            this._satAuxRLedControl.Size = new System.Drawing.Size(16, 16);
            this._satAuxRLedControl.TabIndex = 48;
            // 
            // _satAuxLLedControl
            // 
            this._satAuxLLedControl.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._satAuxLLedControl.Location = new System.Drawing.Point(11, 19);
            this._satAuxLLedControl.Name = "_satAuxLLedControl";
            this._satAuxLLedControl.On = 0;
            this._satAuxLLedControl.Size = new System.Drawing.Size(16, 16);
            this._satAuxLLedControl.TabIndex = 47;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label35.Location = new System.Drawing.Point(144, 142);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(25, 13);
            this.label35.TabIndex = 34;
            this.label35.Text = "------";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label32.Location = new System.Drawing.Point(157, 142);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(29, 13);
            this.label32.TabIndex = 33;
            this.label32.Text = "0 dB";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label33.Location = new System.Drawing.Point(148, 183);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(38, 13);
            this.label33.TabIndex = 32;
            this.label33.Text = "-10 dB";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label34.Location = new System.Drawing.Point(147, 95);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(41, 13);
            this.label34.TabIndex = 31;
            this.label34.Text = "+12 dB";
            // 
            // elementHost15
            // 
            this.elementHost15.Location = new System.Drawing.Point(25, 63);
            this.elementHost15.Name = "elementHost15";
            this.elementHost15.Size = new System.Drawing.Size(83, 155);
            this.elementHost15.TabIndex = 24;
            this.elementHost15.Text = "elementHost15";
            this.elementHost15.Child = this._auxButtons;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label19.Location = new System.Drawing.Point(120, 67);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(33, 13);
            this.label19.TabIndex = 23;
            this.label19.Text = "GAIN";
            // 
            // elementHost14
            // 
            this.elementHost14.Location = new System.Drawing.Point(109, 85);
            this.elementHost14.Name = "elementHost14";
            this.elementHost14.Size = new System.Drawing.Size(58, 132);
            this.elementHost14.TabIndex = 15;
            this.elementHost14.Text = "elementHost14";
            this.elementHost14.Child = this._faderAux;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(83, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 26);
            this.label1.TabIndex = 14;
            this.label1.Text = "AUX";
            // 
            // AudioMixer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 488);
            this.Controls.Add(this._auxGroupBox);
            this.Controls.Add(this._masterGroupBox);
            this.Controls.Add(this._ch78GroupBox);
            this.Controls.Add(this._ch56GroupBox);
            this.Controls.Add(this._ch34GroupBox);
            this.Controls.Add(this._ch12GroupBox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(790, 526);
            this.MinimumSize = new System.Drawing.Size(790, 526);
            this.Name = "AudioMixer";
            this.Text = "Audio Mixer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Xenyx_FormClosed);
            this._ch12GroupBox.ResumeLayout(false);
            this._ch12GroupBox.PerformLayout();
            this._ch34GroupBox.ResumeLayout(false);
            this._ch34GroupBox.PerformLayout();
            this._ch56GroupBox.ResumeLayout(false);
            this._ch56GroupBox.PerformLayout();
            this._ch78GroupBox.ResumeLayout(false);
            this._ch78GroupBox.PerformLayout();
            this._masterGroupBox.ResumeLayout(false);
            this._masterGroupBox.PerformLayout();
            this._auxGroupBox.ResumeLayout(false);
            this._auxGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
