/*
 * Shows and edits the parameters of one server module in a docked panel: four stereo channel pairs
 * (1|2 to 7|8), a master bus and an aux bus, each with level meters and saturation LEDs. The
 * constructor builds the meters, sets every slider's bounds from the module's parameter minimum
 * and maximum, and then attaches the WPF event handlers. Each user change passes through a handler
 * that turns the control state into a string and compares it with the _parameterIdValue cache. If
 * the string differs, the handler updates the cache and calls alterObjectParameters with the
 * session id and module id. Values from the server arrive through refreshParams, which writes the
 * cache before moving any control, so the handlers raised by those moves find equal values and
 * send nothing back. Channel faders work in a piecewise fader scale that convertToFaderScale and
 * convertToServerScale map to and from; master, aux and balance sliders hold server values
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LabMUStudio_Common.Utils;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace LorbeDex.UI
{
    /// <summary>
    /// Classe que representa uma forma de AudioMixer
    /// </summary>
    public partial class AudioMixer : ShapePanel
    {

        #region FIELDS

        // Parâmetros do Controle de áudio
        private const String PARAM_GAIN_12 = "gain12";
        /// <summary>
        /// Together with gain12 above, these eleven ids cover channel pair 1|2. Each id is the key
        /// into _parameterIdIndex for its bounds, the key into _parameterIdValue for its last known
        /// value, and the id sent to the server.
        /// </summary>
        private const String PARAM_BAL_12 = "bal12";
        private const String PARAM_FADER_12 = "fader12";
        private const String PARAM_PEAK_12_L = "peak12L";
        private const String PARAM_PEAK_12_R = "peak12R";
        private const String PARAM_SAT_12_L = "sat12L";
        private const String PARAM_SAT_12_R = "sat12R";
        private const String PARAM_LEVEL_12_L = "level12L";
        private const String PARAM_LEVEL_12_R = "level12R";
        private const String PARAM_MUTE_12 = "mute12";
        private const String PARAM_PAN_INPUT_12 = "panInput12";

        /// <summary>
        /// The 3|4, 5|6 and 7|8 blocks repeat the same eleven ids with their own suffix. For each
        /// pair, gain is the stepped value in the text box driven by the up/down buttons, and fader
        /// is the slider level, so each channel has two separate level parameters.
        /// </summary>
        private const String PARAM_GAIN_34 = "gain34";
        private const String PARAM_BAL_34 = "bal34";
        private const String PARAM_FADER_34 = "fader34";
        private const String PARAM_PEAK_34_L = "peak34L";
        private const String PARAM_PEAK_34_R = "peak34R";
        private const String PARAM_SAT_34_L = "sat34L";
        private const String PARAM_SAT_34_R = "sat34R";
        private const String PARAM_LEVEL_34_L = "level34L";
        private const String PARAM_LEVEL_34_R = "level34R";
        private const String PARAM_MUTE_34 = "mute34";
        private const String PARAM_PAN_INPUT_34 = "panInput34";

        private const String PARAM_GAIN_56 = "gain56";
        private const String PARAM_BAL_56 = "bal56";
        private const String PARAM_FADER_56 = "fader56";
        private const String PARAM_PEAK_56_L = "peak56L";
        private const String PARAM_PEAK_56_R = "peak56R";
        private const String PARAM_SAT_56_L = "sat56L";
        private const String PARAM_SAT_56_R = "sat56R";
        private const String PARAM_LEVEL_56_L = "level56L";
        private const String PARAM_LEVEL_56_R = "level56R";
        private const String PARAM_MUTE_56 = "mute56";
        private const String PARAM_PAN_INPUT_56 = "panInput56";

        private const String PARAM_GAIN_78 = "gain78";
        private const String PARAM_BAL_78 = "bal78";
        private const String PARAM_FADER_78 = "fader78";
        private const String PARAM_PEAK_78_L = "peak78L";
        private const String PARAM_PEAK_78_R = "peak78R";
        private const String PARAM_SAT_78_L = "sat78L";
        private const String PARAM_SAT_78_R = "sat78R";
        private const String PARAM_LEVEL_78_L = "level78L";
        private const String PARAM_LEVEL_78_R = "level78R";
        private const String PARAM_MUTE_78 = "mute78";
        private const String PARAM_PAN_INPUT_78 = "panInput78";

        /// <summary>
        /// The master bus has no balance, mute, pan input or separate fader id. Its slider writes
        /// gainMaster directly, and both initializeFaders and refreshParams treat that value
        /// without the fader-scale conversion.
        /// </summary>
        private const String PARAM_GAIN_MASTER = "gainMaster";
        private const String PARAM_PEAK_MASTER_L = "peakMasterL";
        private const String PARAM_PEAK_MASTER_R = "peakMasterR";
        private const String PARAM_SAT_MASTER_L = "satMasterL";
        private const String PARAM_SAT_MASTER_R = "satMasterR";
        private const String PARAM_LEVEL_MASTER_L = "levelMasterL";
        private const String PARAM_LEVEL_MASTER_R = "levelMasterR";

        /// <summary>
        /// auxInput holds the source of the aux bus as a string from 0 to 4: 0 for master, then 1
        /// to 4 for the pairs in order. gainAux is the aux slider value in server units.
        /// </summary>
        private const String PARAM_AUX_INPUT_SELECT = "auxInput";
        private const String PARAM_GAIN_AUX = "gainAux";
        private const String PARAM_PEAK_AUX_L = "peakAuxL";
        private const String PARAM_PEAK_AUX_R = "peakAuxR";
        private const String PARAM_SAT_AUX_L = "satAuxL";
        private const String PARAM_SAT_AUX_R = "satAuxR";
        private const String PARAM_LEVEL_AUX_L = "levelAuxL";
        private const String PARAM_LEVEL_AUX_R = "levelAuxR";

        /// <summary>
        /// A single solo id covers all four channels. Its value is the index 1 to 4 of the soloed
        /// pair, or 0 for none, so at most one pair is soloed at a time.
        /// </summary>
        private const String PARAM_SOLO = "solo";

        /// <summary>
        /// The center-balance buttons cache and send DEFAULT_CERO_VALUE, and they compare it as
        /// text with _parameterIdValue. A cached balance written in another form, such as "0", is
        /// not equal to it, so a center click then still sends.
        /// </summary>
        private const String DEFAULT_CERO_VALUE = "0.000";
        private const String DEFAULT_ONE_VALUE = "1.000";

        /// <summary>
        /// Step size for the six faders. On the channel faders it is in fader scale, so on the
        /// linear part one step is 0.5 / 2.5 = 0.2 server units. On aux and master it is 0.5 server
        /// units.
        /// </summary>
        private const double INCREMENT = 0.5;

        /// <summary>
        /// Bounds for the stepped gain of the channel pairs, checked only by the up/down handlers.
        /// refreshParams does not apply them and displays whatever value the server sends.
        /// </summary>
        private const int MAX_GAIN = 12;
        private const int MIN_GAIN = -10;

        // Variável auxiliar
        private LorbeDex.Services.Server _server;
        /// <summary>
        /// loadDigitFont replaces this collection at construction, and the constructor later reads
        /// the first family from the replacement.
        /// </summary>
        private PrivateFontCollection _pfc = new PrivateFontCollection();

        /// <summary>
        /// 0 means no solo, and 1 to 4 mean pairs 1|2 to 7|8. Solo_Click and refreshParams keep
        /// this value equal to the solo parameter. Solo_Click reads it to decide between selecting
        /// a pair and clearing the solo.
        /// </summary>
        private int _soloSelection;

        #endregion

        #region METHODS

        /// <summary>
        /// Método Construtor da classe AudioMixer
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="_panel"></param>
        /// <param name="_pane"></param>
        public AudioMixer(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane)
        {
            // A null owner throws, because the server, the module id and the parameter tables are
            // all reached through it.
            if (owner != null)
            {
                // KeyPreview lets the form receive key events before its child controls do.
                this.KeyPreview = true;
                this._soloSelection = 0;
                // The server connection is taken from the owner's main form and kept for every
                // later alterObjectParameters call. The session id and module id are read again at
                // each call rather than stored here.
                this._server = owner.ClientModule.MainForm.Server;

                // The order of these calls matters. loadParametersIndex runs before
                // initalizePeakMeters, the first method here that looks up ids through
                // _parameterIdIndex. The meters must exist before initGroupBoxes adds them to the
                // channel, master and aux group boxes.
                this.loadDigitFont();
                this.loadParametersIndex();

                this.initalizePeakMeters();
                this.InitializeComponent();
                this.initGroupBoxes();
                this.initPanInputs();

                if (!this.MaximizeBox)
                {
                    this.RemoveMaximizeFromTools();
                }

                // Sizes the canvas to the form's size at construction; the group boxes added below
                // are placed on it.
                this._canvas.Height = this.Height;
                this._canvas.Width = this.Width;

                // AllowEndUserDocking is a property of the docking library's content windows;
                // false stops the user from re-docking this panel by dragging it.
                this.AllowEndUserDocking = false;

                // These run after InitializeComponent and read each parameter's minimum and
                // maximum strings through _parameterIdIndex and ParameterParam. A parameter id
                // without an entry in _parameterIdIndex makes the dictionary lookup throw, and the
                // constructor fails.
                this.initializeFaders();
                this.initializeBalance();
                this.initializeMuteSolo();
                this.initializeAuxButtons();

                // Adds the six group boxes to the canvas, each holding the meter pair placed in it
                // by initGroupBoxes.
                this._canvas.Controls.Add(this._ch12GroupBox);
                this._canvas.Controls.Add(this._ch34GroupBox);
                this._canvas.Controls.Add(this._ch56GroupBox);
                this._canvas.Controls.Add(this._ch78GroupBox);
                this._canvas.Controls.Add(this._masterGroupBox);
                this._canvas.Controls.Add(this._auxGroupBox);

                // This takes the first family loaded by loadDigitFont. If loading failed and the
                // collection is empty, ff[0] throws here even though loadDigitFont only showed a
                // message.
                FontFamily[] ff = this._pfc.Families;
                FontFamily family = ff[0];
                // A single 18-point Font object in the loaded family is shared by the four gain
                // text boxes.
                Font fnt = new Font(family, 18, FontStyle.Regular);
                this._gain12TextBox.Font = fnt;
                this._gain34TextBox.Font = fnt;
                this._gain56TextBox.Font = fnt;
                this._gain78TextBox.Font = fnt;
            }
            else
            {
                throw new ArgumentNullException("owner");
            }
        }

        /// <summary>
        /// Método responsável por carregar a fonte de dígitos usada nos mostradores de ganho.
        /// </summary>
        private unsafe void loadDigitFont()
        {
            // This replaces the collection created by the field initializer, so fonts loaded
            // earlier are not kept.
            this._pfc = new PrivateFontCollection();
            // Any exception while reading the resource, allocating, copying or adding the font is
            // caught, reported only in a message box, and construction continues.
            try
            {
                // The font memory must stay valid for as long as the collection uses it.
                byte[] fontData = Properties.Resources.Digit;
                // The bytes are copied into unmanaged memory from AllocCoTaskMem because
                // AddMemoryFont and AddFontMemResourceEx take a pointer and a length instead of a
                // managed array.
                IntPtr fontPointer = Marshal.AllocCoTaskMem(fontData.Length);
                Marshal.Copy(fontData, 0, fontPointer, fontData.Length);
                {
                    // pcFonts receives the number of fonts installed; the result is not used.
                    uint dummy = 0;
                    // The same memory is registered twice. The PrivateFontCollection supplies the
                    // family that the constructor uses for the gain boxes, and
                    // AddFontMemResourceEx makes the font data available to GDI text drawing in
                    // this process.
                    this._pfc.AddMemoryFont(fontPointer, LorbeDex.Properties.Resources.Digit.Length);
                    AddFontMemResourceEx(fontPointer, (uint)Properties.Resources.Digit.Length, IntPtr.Zero, ref dummy);
                }
            }
            catch
            {
                MessageBox.Show("Font does not correctly appear");
            }
        }

        private void initializeFaders()
        {
            this._fader12.Increment = INCREMENT;
            this._fader34.Increment = INCREMENT;
            this._fader56.Increment = INCREMENT;
            this._fader78.Increment = INCREMENT;
            this._faderAux.Increment = INCREMENT;
            this._faderMaster.Increment = INCREMENT;

            // Fader limits come from the server parameter bounds divided by 10 and are then passed
            // through convertToFaderScale. The sliders therefore work in fader scale, and any
            // value written to FSlider.Value must be converted the same way, as refreshParams
            // does.
            this._fader12.FSlider.Minimum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_12]].minimumValue) / 10);
            // For example, a maximum string of "120" gives 12 after dividing by 10, and
            // convertToFaderScale turns that into +30. That slider's top therefore sits at +30 in
            // fader scale.
            this._fader12.FSlider.Maximum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_12]].maximumValue) / 10);

            this._fader34.FSlider.Minimum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_34]].minimumValue) / 10);
            this._fader34.FSlider.Maximum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_34]].maximumValue) / 10);

            this._fader56.FSlider.Minimum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_56]].minimumValue) / 10);
            this._fader56.FSlider.Maximum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_56]].maximumValue) / 10);

            this._fader78.FSlider.Minimum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_78]].minimumValue) / 10);
            this._fader78.FSlider.Maximum = this.convertToFaderScale(Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_FADER_78]].maximumValue) / 10);

            // Aux and master limits are only divided by 10 and are not converted, so these two
            // sliders hold server values directly. Their change handlers and refreshParams
            // likewise skip the scale conversion.
            this._faderAux.FSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_GAIN_AUX]].minimumValue) / 10;
            this._faderAux.FSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_GAIN_AUX]].maximumValue) / 10;

            this._faderMaster.FSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_GAIN_MASTER]].minimumValue) / 10;
            this._faderMaster.FSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_GAIN_MASTER]].maximumValue) / 10;

            // Evento de modificação dos controles
            this._fader12.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChanged12);
            this._fader34.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChanged34);
            this._fader56.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChanged56);
            this._fader78.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChanged78);
            this._faderAux.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChangedAux);
            this._faderMaster.FSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.FaderChangedMaster);
        }

        private void initializeBalance()
        {
            // For example, a minimum string of "-10" and a maximum of "10" would give a slider
            // range of -1 to +1 in 0.1 steps.
            this._bal12.LRFaderSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_12]].minimumValue) / 10;
            this._bal34.LRFaderSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_34]].minimumValue) / 10;
            this._bal56.LRFaderSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_56]].minimumValue) / 10;
            this._bal78.LRFaderSlider.Minimum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_78]].minimumValue) / 10;

            this._bal12.LRFaderSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_12]].maximumValue) / 10;
            this._bal34.LRFaderSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_34]].maximumValue) / 10;
            this._bal56.LRFaderSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_56]].maximumValue) / 10;
            this._bal78.LRFaderSlider.Maximum = Convert.ToDouble(this.ParameterParam[this._parameterIdIndex[PARAM_BAL_78]].maximumValue) / 10;

            // Balance moves in 0.1 steps, and its slider uses the server bounds divided by 10,
            // without the fader conversion.
            this._bal12.Increment = 0.1;
            this._bal34.Increment = 0.1;
            this._bal56.Increment = 0.1;
            this._bal78.Increment = 0.1;

            // Sets the start at center before the handlers are attached below, so this assignment
            // sends nothing.
            this._bal12.LRFaderSlider.Value = 0;
            this._bal34.LRFaderSlider.Value = 0;
            this._bal56.LRFaderSlider.Value = 0;
            this._bal78.LRFaderSlider.Value = 0;

            // From here on, any change of the slider value, whether from the user or from
            // refreshParams and the center buttons, runs the matching BalNNChanged handler.
            this._bal12.LRFaderSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.Bal12Changed);
            this._bal34.LRFaderSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.Bal34Changed);
            this._bal56.LRFaderSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.Bal56Changed);
            this._bal78.LRFaderSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.Bal78Changed);
        }

        /// <summary>
        /// Each pair's Mute and Solo controls get the pair number as their Tag string. The shared
        /// handlers parse that Tag with Convert.ToInt16 to pick the channel, so the Tag text must
        /// stay 12, 34, 56 or 78 for the switches to match.
        /// </summary>
        private void initializeMuteSolo()
        {
            this._muteSolo12.Mute.Tag = "12";
            this._muteSolo12.Solo.Tag = "12";

            this._muteSolo34.Mute.Tag = "34";
            this._muteSolo34.Solo.Tag = "34";

            this._muteSolo56.Mute.Tag = "56";
            this._muteSolo56.Solo.Tag = "56";

            this._muteSolo78.Mute.Tag = "78";
            this._muteSolo78.Solo.Tag = "78";

            // Mute handles both Checked and Unchecked. Setting IsChecked from refreshParams
            // therefore also reaches these handlers, and the cache compare inside them is what
            // keeps that change from being sent back.
            this._muteSolo12.Mute.Checked += new System.Windows.RoutedEventHandler(this.Mute_Checked);
            this._muteSolo12.Mute.Unchecked += new System.Windows.RoutedEventHandler(this.Mute_Unchecked);
            this._muteSolo34.Mute.Checked += new System.Windows.RoutedEventHandler(this.Mute_Checked);
            this._muteSolo34.Mute.Unchecked += new System.Windows.RoutedEventHandler(this.Mute_Unchecked);
            this._muteSolo56.Mute.Checked += new System.Windows.RoutedEventHandler(this.Mute_Checked);
            this._muteSolo56.Mute.Unchecked += new System.Windows.RoutedEventHandler(this.Mute_Unchecked);
            this._muteSolo78.Mute.Checked += new System.Windows.RoutedEventHandler(this.Mute_Checked);
            this._muteSolo78.Mute.Unchecked += new System.Windows.RoutedEventHandler(this.Mute_Unchecked);

            // Solo handles Click only. Click comes from user clicks and not from setting IsChecked
            // in code, so the IsChecked changes made by Solo_Click and refreshParams do not call
            // Solo_Click again.
            this._muteSolo12.Solo.Click += new System.Windows.RoutedEventHandler(this.Solo_Click);
            this._muteSolo34.Solo.Click += new System.Windows.RoutedEventHandler(this.Solo_Click);
            this._muteSolo56.Solo.Click += new System.Windows.RoutedEventHandler(this.Solo_Click);
            this._muteSolo78.Solo.Click += new System.Windows.RoutedEventHandler(this.Solo_Click);
        }

        /// <summary>
        /// Gives each pan input control its pair number as Uid and labels its three buttons with
        /// the first input number, both numbers and the second number, for example 1, 1|2 and 2.
        /// The Checked event of every button goes to PanInput_Changed.
        /// </summary>
        private void initPanInputs()
        {
            // setParamPanInput turns this Uid into the pan input id, so the four Uid strings here
            // must match the ones it tests.
            this.panInput12Control.Uid = "12";
            this.panInput12Control.Input0.Content = "1";
            this.panInput12Control.Input0.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput12Control.Input1.Content = "1|2";
            this.panInput12Control.Input1.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput12Control.Input2.Content = "2";
            this.panInput12Control.Input2.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);

            this.panInput34Control.Uid = "34";
            this.panInput34Control.Input0.Content = "3";
            this.panInput34Control.Input0.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput34Control.Input1.Content = "3|4";
            this.panInput34Control.Input1.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput34Control.Input2.Content = "4";
            this.panInput34Control.Input2.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);

            this.panInput56Control.Uid = "56";
            this.panInput56Control.Input0.Content = "5";
            this.panInput56Control.Input0.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput56Control.Input1.Content = "5|6";
            this.panInput56Control.Input1.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput56Control.Input2.Content = "6";
            this.panInput56Control.Input2.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);

            this.panInput78Control.Uid = "78";
            this.panInput78Control.Input0.Content = "7";
            this.panInput78Control.Input0.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput78Control.Input1.Content = "7|8";
            this.panInput78Control.Input1.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
            this.panInput78Control.Input2.Content = "8";
            this.panInput78Control.Input2.Checked += new System.Windows.RoutedEventHandler(this.PanInput_Changed);
        }

        /// <summary>
        /// Only Checked is handled. Selecting an aux source raises Checked on the newly selected
        /// button; the button that loses its check raises Unchecked, which is not handled.
        /// </summary>
        private void initializeAuxButtons()
        {
            this._auxButtons.Ch12.Checked += new System.Windows.RoutedEventHandler(this.AuxButtonsChanged);
            this._auxButtons.Ch34.Checked += new System.Windows.RoutedEventHandler(this.AuxButtonsChanged);
            this._auxButtons.Ch56.Checked += new System.Windows.RoutedEventHandler(this.AuxButtonsChanged);
            this._auxButtons.Ch78.Checked += new System.Windows.RoutedEventHandler(this.AuxButtonsChanged);
            this._auxButtons.Master.Checked += new System.Windows.RoutedEventHandler(this.AuxButtonsChanged);

        }

        /// <summary>
        /// Each meter is built with the server min and max for its level parameter. initPeakMeters
        /// then sets MinValue and MaxValue to 0 and 100.
        /// </summary>
        private void initalizePeakMeters()
        {
            // The bound strings pass through CommonFunctions.convertStringToInt16. The last two
            // constructor arguments are 1 and 0 for all twelve meters.
            this._peak12LLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_12_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_12_L]].maximumValue), 1, 0);
            this._peak12RLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_12_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_12_R]].maximumValue), 1, 0);

            this._peak34LLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_34_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_34_L]].maximumValue), 1, 0);
            this._peak34RLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_34_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_34_R]].maximumValue), 1, 0);

            this._peak56LLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_56_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_56_L]].maximumValue), 1, 0);
            this._peak56RLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_56_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_56_R]].maximumValue), 1, 0);

            this._peak78LLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_78_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_78_L]].maximumValue), 1, 0);
            this._peak78RLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_78_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_78_R]].maximumValue), 1, 0);

            this._peakMasterLLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_MASTER_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_MASTER_L]].maximumValue), 1, 0);
            this._peakMasterRLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_MASTER_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_MASTER_R]].maximumValue), 1, 0);

            this._peakAuxLLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_AUX_L]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_AUX_L]].maximumValue), 1, 0);
            this._peakAuxRLedMeter = new UI.Modules.LedMeter(CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_AUX_R]].minimumValue), CommonFunctions.convertStringToInt16(this.ParameterParam[this._parameterIdIndex[PARAM_LEVEL_AUX_R]].maximumValue), 1, 0);

            // Layout, name and the 0..100 range are applied right after the meters are built,
            // before initGroupBoxes puts them into their group boxes.
            this.initPeakMeters();

        }

        /// <summary>
        /// Lays out every meter 10 pixels wide and 189 high. Each left meter sits near its box's
        /// left edge, each channel's right meter near x 110, and the master and aux right meters at
        /// x 191.
        /// </summary>
        private void initPeakMeters()
        {
            this._peak12RLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);

            this._peak12RLedMeter.LedWidth = 30;
            // Location is relative to the group box that receives the meter in initGroupBoxes. The
            // 1|2 left meter is therefore 13 pixels from that box's left edge and 277 from its
            // top.
            this._peak12RLedMeter.Location = new System.Drawing.Point(110, 277);
            this._peak12RLedMeter.MaxValue = 100;
            this._peak12RLedMeter.MinValue = 0;
            this._peak12RLedMeter.Name = "_peak12RLedMeter";
            this._peak12RLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak12RLedMeter.TabIndex = 32;

            this._peak12LLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak12LLedMeter.LedWidth = 30;
            this._peak12LLedMeter.Location = new System.Drawing.Point(13, 277);
            this._peak12LLedMeter.MaxValue = 100;
            this._peak12LLedMeter.MinValue = 0;
            this._peak12LLedMeter.Name = "_peak12LLedMeter";
            this._peak12LLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak12LLedMeter.TabIndex = 31;

            this._peak34RLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak34RLedMeter.LedWidth = 30;
            this._peak34RLedMeter.Location = new System.Drawing.Point(111, 277);
            this._peak34RLedMeter.MaxValue = 100;
            this._peak34RLedMeter.MinValue = 0;
            this._peak34RLedMeter.Name = "_peak34RLedMeter";
            this._peak34RLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak34RLedMeter.TabIndex = 33;

            this._peak34LLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak34LLedMeter.LedWidth = 30;
            this._peak34LLedMeter.Location = new System.Drawing.Point(15, 277);
            this._peak34LLedMeter.MaxValue = 100;
            this._peak34LLedMeter.MinValue = 0;
            this._peak34LLedMeter.Name = "_peak34LLedMeter";
            this._peak34LLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak34LLedMeter.TabIndex = 32;

            this._peak56RLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak56RLedMeter.LedWidth = 30;
            this._peak56RLedMeter.Location = new System.Drawing.Point(108, 277);
            this._peak56RLedMeter.MaxValue = 100;
            this._peak56RLedMeter.MinValue = 0;
            this._peak56RLedMeter.Name = "_peak56RLedMeter";
            this._peak56RLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak56RLedMeter.TabIndex = 35;

            this._peak56LLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak56LLedMeter.LedWidth = 30;
            this._peak56LLedMeter.Location = new System.Drawing.Point(12, 277);
            this._peak56LLedMeter.MaxValue = 100;
            this._peak56LLedMeter.MinValue = 0;
            this._peak56LLedMeter.Name = "_peak56LLedMeter";
            this._peak56LLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak56LLedMeter.TabIndex = 34;

            this._peak78RLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak78RLedMeter.LedWidth = 30;
            this._peak78RLedMeter.Location = new System.Drawing.Point(110, 277);
            this._peak78RLedMeter.MaxValue = 100;
            this._peak78RLedMeter.MinValue = 0;
            this._peak78RLedMeter.Name = "_peak78RLedMeter";
            this._peak78RLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak78RLedMeter.TabIndex = 37;

            this._peak78LLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peak78LLedMeter.LedWidth = 30;
            this._peak78LLedMeter.Location = new System.Drawing.Point(12, 277);
            this._peak78LLedMeter.MaxValue = 100;
            this._peak78LLedMeter.MinValue = 0;
            this._peak78LLedMeter.Name = "_peak78LLedMeter";
            this._peak78LLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peak78LLedMeter.TabIndex = 36;

            // Master and aux meters sit near the top of their boxes, at y 39 or 40, while the
            // channel meters start at 277.
            this._peakMasterRLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peakMasterRLedMeter.LedWidth = 30;
            this._peakMasterRLedMeter.Location = new System.Drawing.Point(191, 39);
            this._peakMasterRLedMeter.MaxValue = 100;
            this._peakMasterRLedMeter.MinValue = 0;
            this._peakMasterRLedMeter.Name = "_peakMasterRLedMeter";
            this._peakMasterRLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peakMasterRLedMeter.TabIndex = 33;

            this._peakMasterLLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peakMasterLLedMeter.LedWidth = 30;
            this._peakMasterLLedMeter.Location = new System.Drawing.Point(14, 39);
            this._peakMasterLLedMeter.MaxValue = 100;
            this._peakMasterLLedMeter.MinValue = 0;
            this._peakMasterLLedMeter.Name = "_peakMasterLLedMeter";
            this._peakMasterLLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peakMasterLLedMeter.TabIndex = 32;

            this._peakAuxLLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peakAuxLLedMeter.LedWidth = 30;
            this._peakAuxLLedMeter.Location = new System.Drawing.Point(14, 40);
            this._peakAuxLLedMeter.MaxValue = 100;
            this._peakAuxLLedMeter.MinValue = 0;
            this._peakAuxLLedMeter.Name = "_peakAuxLLedMeter";
            this._peakAuxLLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peakAuxLLedMeter.TabIndex = 35;

            this._peakAuxRLedMeter.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this._peakAuxRLedMeter.LedWidth = 30;
            this._peakAuxRLedMeter.Location = new System.Drawing.Point(191, 40);
            this._peakAuxRLedMeter.MaxValue = 100;
            this._peakAuxRLedMeter.MinValue = 0;
            this._peakAuxRLedMeter.Name = "_peakAuxRLedMeter";
            this._peakAuxRLedMeter.Size = new System.Drawing.Size(10, 189);
            this._peakAuxRLedMeter.TabIndex = 34;
        }

        /// <summary>
        /// Each meter is added to the group box of its own bus. Because child coordinates are
        /// relative to the parent, this is what places the coordinates from initPeakMeters inside
        /// the right box.
        /// </summary>
        private void initGroupBoxes()
        {
            this._ch12GroupBox.Controls.Add(this._peak12RLedMeter);
            this._ch12GroupBox.Controls.Add(this._peak12LLedMeter);

            this._ch34GroupBox.Controls.Add(this._peak34RLedMeter);
            this._ch34GroupBox.Controls.Add(this._peak34LLedMeter);

            this._ch56GroupBox.Controls.Add(this._peak56RLedMeter);
            this._ch56GroupBox.Controls.Add(this._peak56LLedMeter);

            this._ch78GroupBox.Controls.Add(this._peak78RLedMeter);
            this._ch78GroupBox.Controls.Add(this._peak78LLedMeter);

            this._auxGroupBox.Controls.Add(this._peakAuxLLedMeter);
            this._auxGroupBox.Controls.Add(this._peakAuxRLedMeter);

            this._masterGroupBox.Controls.Add(this._peakMasterRLedMeter);
            this._masterGroupBox.Controls.Add(this._peakMasterLLedMeter);
        }

        #region GAINEvents

        /// <summary>
        /// Steps gain by 1 dB within MIN_GAIN..MAX_GAIN (-10..+12), using the text box as the
        /// current value. Positive values get a leading "+" for display; the value sent to the
        /// server is the plain number, for example "3".
        /// </summary>
        private void _gain12upButton_Click(object sender, EventArgs e)
        {
            // The current gain is read back from the displayed text, so the text box holds the
            // state this handler starts from. This relies on convertToInt16 reading the "+3" form
            // written below as 3.
            String stringGain = this._gain12TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            // At +12 the text is left unchanged. The compare below then finds the cached value
            // equal and sends nothing.
            if (gain < LorbeDex.UI.AudioMixer.MAX_GAIN)
            {
                gain++;
                // For example, from "-1" an up click gives 0, shown as "0" without a sign; from
                // "0" it gives 1, shown as "+1", and "1" is what is cached and sent.
                if (gain > 0)
                {
                    this._gain12TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain12TextBox.Text = gain.ToString();
                }
            }
            // Only a value that differs from the last known one is sent. _parameterIdValue is
            // updated before the call, so the same check also stops echoes when refreshParams
            // later sets the control.
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_12] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_12] = gain.ToString();
                // paramsChangeMethod builds the parameter list from the id and value.
                // alterObjectParameters receives it together with the session id and this panel's
                // module id.
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_12, gain.ToString()));
            }
        }

        /// <summary>
        /// Same as the up handler, with the lower bound -10.
        /// </summary>
        private void _gain12downButton_Click(object sender, EventArgs e)
        {
            // For example, from "+1" a down click gives 0, shown as "0". At "-10" the text stays
            // the same, and only the cache compare below runs.
            string stringGain = this._gain12TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain > LorbeDex.UI.AudioMixer.MIN_GAIN)
            {
                gain--;
                if (gain > 0)
                {
                    this._gain12TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain12TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_12] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_12] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_12, gain.ToString()));
            }
        }

        /// <summary>
        /// The 3|4, 5|6 and 7|8 handlers repeat the 1|2 pair, each with its own text box and gain
        /// id.
        /// </summary>
        private void _gain34upButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain34TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain < LorbeDex.UI.AudioMixer.MAX_GAIN)
            {
                gain++;
                if (gain > 0)
                {
                    this._gain34TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain34TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_34] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_34] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_34, gain.ToString()));
            }
        }

        private void _gain34downButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain34TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain > LorbeDex.UI.AudioMixer.MIN_GAIN)
            {
                gain--;
                if (gain > 0)
                {
                    this._gain34TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain34TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_34] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_34] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_34, gain.ToString()));
            }
        }

        private void _gain56upButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain56TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain < LorbeDex.UI.AudioMixer.MAX_GAIN)
            {
                gain++;
                if (gain > 0)
                {
                    this._gain56TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain56TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_56] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_56] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_56, gain.ToString()));
            }
        }

        private void _gain56downButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain56TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain > LorbeDex.UI.AudioMixer.MIN_GAIN)
            {
                gain--;
                if (gain > 0)
                {
                    this._gain56TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain56TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_56] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_56] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_56, gain.ToString()));
            }
        }

        private void _gain78upButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain78TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain < LorbeDex.UI.AudioMixer.MAX_GAIN)
            {
                gain++;
                if (gain > 0)
                {
                    this._gain78TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain78TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_78] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_78] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_78, gain.ToString()));
            }
        }

        private void _gain78downButton_Click(object sender, EventArgs e)
        {
            String stringGain = this._gain78TextBox.Text;
            int gain = CommonFunctions.convertToInt16(stringGain);
            if (gain > LorbeDex.UI.AudioMixer.MIN_GAIN)
            {
                gain--;
                if (gain > 0)
                {
                    this._gain78TextBox.Text = "+" + gain.ToString();
                }
                else
                {
                    this._gain78TextBox.Text = gain.ToString();
                }
            }
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_78] != gain.ToString())
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_78] = gain.ToString();
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_78, gain.ToString()));
            }
        }

        #endregion

        #region FADER Events

        /// <summary>
        /// Master and aux sliders already hold server units, so the value is sent without
        /// conversion.
        /// </summary>
        private void FaderChangedMaster(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // The string from convertDoubleToString is both cached and sent, so the compare runs
            // on formatted text. Two slider positions that format the same count as unchanged and
            // send nothing.
            string value = CommonFunctions.convertDoubleToString(this._faderMaster.FSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_MASTER] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_MASTER] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_MASTER, value));
            }
        }

        /// <summary>
        /// Same as the master handler, for the aux slider and gainAux.
        /// </summary>
        private void FaderChangedAux(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string value = CommonFunctions.convertDoubleToString(this._faderAux.FSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_GAIN_AUX] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_GAIN_AUX] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_GAIN_AUX, value));
            }
        }

        /// <summary>
        /// Channel faders are converted back to server scale before the compare and send. The
        /// cached string is therefore in server units, matching what refreshParams stores.
        /// </summary>
        private void FaderChanged78(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // For example, a slider at -25 gives -10 here, and one at -85 gives -58. The value is
            // formatted before the compare, so it is compared in server units.
            double serverValue = this.convertToServerScale(this._fader78.FSlider.Value);
            string value = CommonFunctions.convertDoubleToString(serverValue);
            if (this._parameterIdValue[AudioMixer.PARAM_FADER_78] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_FADER_78] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_FADER_78, value));
            }
        }

        /// <summary>
        /// The 5|6, 3|4 and 1|2 handlers below repeat this, each with its own slider and fader id.
        /// </summary>
        private void FaderChanged56(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            double serverValue = this.convertToServerScale(this._fader56.FSlider.Value);
            string value = CommonFunctions.convertDoubleToString(serverValue);
            if (this._parameterIdValue[AudioMixer.PARAM_FADER_56] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_FADER_56] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_FADER_56, value));
            }
        }

        private void FaderChanged34(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            double serverValue = this.convertToServerScale(this._fader34.FSlider.Value);
            string value = CommonFunctions.convertDoubleToString(serverValue);
            if (this._parameterIdValue[AudioMixer.PARAM_FADER_34] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_FADER_34] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_FADER_34, value));
            }
        }

        private void FaderChanged12(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            double serverValue = this.convertToServerScale(this._fader12.FSlider.Value);
            string value = CommonFunctions.convertDoubleToString(serverValue);
            if (this._parameterIdValue[AudioMixer.PARAM_FADER_12] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_FADER_12] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_FADER_12, value));
            }
        }

        #endregion

        #region BALANCE

        /// <summary>
        /// Balance sliders hold server units, so no scale conversion is applied. refreshParams sets
        /// the slider straight from the cached value, and the same string compare then stops the
        /// echo, as long as the formatted slider value equals the string the server sent.
        /// </summary>
        private void Bal78Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string value = CommonFunctions.convertDoubleToString(this._bal78.LRFaderSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_78] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_78] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_78, value));
            }
        }

        private void Bal56Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string value = CommonFunctions.convertDoubleToString(this._bal56.LRFaderSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_56] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_56] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_56, value));
            }
        }

        /// <summary>
        /// Método responsável por mover o controle do BAL34
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bal34Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string value = CommonFunctions.convertDoubleToString(this._bal34.LRFaderSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_34] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_34] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_34, value));
            }
        }

        /// <summary>
        /// Método responsável por mover o controle do BAL12
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bal12Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            string value = CommonFunctions.convertDoubleToString(this._bal12.LRFaderSlider.Value);
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_12] != value)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_12] = value;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_12, value));
            }
        }

        /// <summary>
        /// Centers the balance. The cache is set to "0.000" before the slider moves, so the
        /// ValueChanged it raises finds the value unchanged and does not send a second time. This
        /// only holds if convertDoubleToString(0) gives "0.000".
        /// </summary>
        private void _centerCH12BalButton_Click(object sender, EventArgs e)
        {
            // For example, with a cached "0.300" the click caches "0.000", moves the slider to 0
            // and sends "0.000". With the cache already at "0.000", nothing happens, even if the
            // slider shows another position.
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_12] != AudioMixer.DEFAULT_CERO_VALUE)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_12] = AudioMixer.DEFAULT_CERO_VALUE;
                this._bal12.LRFaderSlider.Value = 0;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_12, DEFAULT_CERO_VALUE));
            }
        }

        /// <summary>
        /// Same as the 1|2 center button, for pair 3|4.
        /// </summary>
        private void _centerCH34BalButton_Click(object sender, EventArgs e)
        {
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_34] != AudioMixer.DEFAULT_CERO_VALUE)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_34] = AudioMixer.DEFAULT_CERO_VALUE;
                this._bal34.LRFaderSlider.Value = 0;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_34, DEFAULT_CERO_VALUE));
            }
        }

        private void _centerCH56BalButton_Click(object sender, EventArgs e)
        {
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_56] != AudioMixer.DEFAULT_CERO_VALUE)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_56] = AudioMixer.DEFAULT_CERO_VALUE;
                this._bal56.LRFaderSlider.Value = 0;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_56, DEFAULT_CERO_VALUE));
            }
        }

        private void _centerCH78BalButton_Click(object sender, EventArgs e)
        {
            if (this._parameterIdValue[AudioMixer.PARAM_BAL_78] != AudioMixer.DEFAULT_CERO_VALUE)
            {
                this._parameterIdValue[AudioMixer.PARAM_BAL_78] = AudioMixer.DEFAULT_CERO_VALUE;
                this._bal78.LRFaderSlider.Value = 0;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, this.paramsChangeMethod(PARAM_BAL_78, DEFAULT_CERO_VALUE));
            }
        }

        #endregion

        #region MUTE_SOLO

        /// <summary>
        /// The Tag set in initializeMuteSolo picks the channel. A tag outside 12/34/56/78 leaves
        /// send false and nothing is sent. The cache is written even when unchanged, so a check
        /// raised by refreshParams finds the value equal and is not sent back.
        /// </summary>
        private void Mute_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // sender is the Mute control whose state changed. Its Tag, not its position on the
            // form, picks the pair.
            System.Windows.Controls.CheckBox mute = (System.Windows.Controls.CheckBox)sender;
            int channel = Convert.ToInt16(mute.Tag);
            // A one-element list is filled by the matching case. For an unmatched channel it stays
            // empty, but it is never passed on, because send is still false.
            Parameter[] paramsList = new Parameter[1];
            bool send = false;

            switch (channel)
            {
                case 12:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_12] != "1")
                    {
                        send = true;
                    }
                    // For pair 1|2 the cache is set to "1" whether or not it already held that
                    // value, and the list is built each time. Only the send flag depends on the
                    // previous value.
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_12] = "1";
                    Parameter mute12 = new Parameter();
                    mute12.id = AudioMixer.PARAM_MUTE_12;
                    mute12.value = "1";
                    paramsList[0] = mute12;
                    break;
                case 34:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_34] != "1")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_34] = "1";
                    Parameter mute34 = new Parameter();
                    mute34.id = AudioMixer.PARAM_MUTE_34;
                    mute34.value = "1";
                    paramsList[0] = mute34;
                    break;
                case 56:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_56] != "1")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_56] = "1";
                    Parameter mute56 = new Parameter();
                    mute56.id = AudioMixer.PARAM_MUTE_56;
                    mute56.value = "1";
                    paramsList[0] = mute56;
                    break;
                case 78:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_78] != "1")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_78] = "1";
                    Parameter mute78 = new Parameter();
                    mute78.id = AudioMixer.PARAM_MUTE_78;
                    mute78.value = "1";
                    paramsList[0] = mute78;
                    break;

            }
            // Only a real change is sent, as a one-item list holding the mute id and its new
            // string.
            if (send)
            {
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsList);
            }
        }

        /// <summary>
        /// Mirror of Mute_Checked for the "0" state.
        /// </summary>
        private void Mute_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unchecked fires both for a user click and for refreshParams setting IsChecked to
            // false. In the second case the cache already holds the server's value.
            System.Windows.Controls.CheckBox mute = (System.Windows.Controls.CheckBox)sender;
            int channel = Convert.ToInt16(mute.Tag);
            Parameter[] paramsList = new Parameter[1];
            bool send = false;

            switch (channel)
            {
                case 12:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_12] != "0")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_12] = "0";
                    Parameter mute12 = new Parameter();
                    mute12.id = AudioMixer.PARAM_MUTE_12;
                    mute12.value = "0";
                    paramsList[0] = mute12;
                    break;
                case 34:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_34] != "0")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_34] = "0";
                    Parameter mute34 = new Parameter();
                    mute34.id = AudioMixer.PARAM_MUTE_34;
                    mute34.value = "0";
                    paramsList[0] = mute34;
                    break;
                case 56:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_56] != "0")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_56] = "0";
                    Parameter mute56 = new Parameter();
                    mute56.id = AudioMixer.PARAM_MUTE_56;
                    mute56.value = "0";
                    paramsList[0] = mute56;
                    break;
                case 78:
                    if (this._parameterIdValue[AudioMixer.PARAM_MUTE_78] != "0")
                    {
                        send = true;
                    }
                    this._parameterIdValue[AudioMixer.PARAM_MUTE_78] = "0";
                    Parameter mute78 = new Parameter();
                    mute78.id = AudioMixer.PARAM_MUTE_78;
                    mute78.value = "0";
                    paramsList[0] = mute78;
                    break;

            }
            // A send happens only when the cache held something other than "0" before this handler
            // wrote it.
            if (send)
            {
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsList);
            }
        }

        /// <summary>
        /// Solo is exclusive across the four channels, and the server value is 1..4 for channels
        /// 12..78 or 0 for none. Clicking the already soloed channel clears it. _soloSelection
        /// mirrors the server value and is used to detect that second click.
        /// </summary>
        private void Solo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A click on a RadioButton that is already checked still raises Click. That is how a
            // second click on the soloed pair reaches the else branch and clears the solo.
            System.Windows.Controls.RadioButton solo = (System.Windows.Controls.RadioButton)sender;
            int channel = Convert.ToInt16(solo.Tag);
            Parameter[] paramsList = new Parameter[1];
            // old_value is captured before the switch, so the send decision below depends on the
            // cached string and not on _soloSelection.
            string old_value = this._parameterIdValue[AudioMixer.PARAM_SOLO];

            switch (channel)
            {
                case 12:
                    // For example, with _soloSelection 3, a click on 1|2 caches "1", checks 1|2,
                    // unchecks the other three and stores 1. A further click on 1|2 then takes the
                    // else branch and caches "0".
                    if (this._soloSelection != 1)
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "1";
                        this._muteSolo12.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 1;
                    }
                    else
                    {
                        // Clearing unchecks only this button. Because the solo is exclusive, the
                        // other three are already unchecked at this point.
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "0";
                        this._muteSolo12.Solo.IsChecked = false;
                        this._soloSelection = 0;
                    }

                    break;
                case 34:
                    if (this._soloSelection != 2)
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "2";
                        this._muteSolo34.Solo.IsChecked = true;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 2;
                    }
                    else
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "0";
                        this._muteSolo34.Solo.IsChecked = false;
                        this._soloSelection = 0;
                    }
                    break;
                case 56:
                    if (this._soloSelection != 3)
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "3";
                        this._muteSolo56.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 3;
                    }
                    else
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "0";
                        this._muteSolo56.Solo.IsChecked = false;
                        this._soloSelection = 0;
                    }
                    break;
                case 78:
                    if (this._soloSelection != 4)
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "4";
                        this._muteSolo78.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._soloSelection = 4;
                    }
                    else
                    {
                        this._parameterIdValue[AudioMixer.PARAM_SOLO] = "0";
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 0;
                    }
                    break;

            }
            // Sends only when the solo value actually changed, compared to the value captured
            // before the switch.
            if (old_value != this._parameterIdValue[AudioMixer.PARAM_SOLO])
            {
                Parameter soloMode = new Parameter();
                soloMode.id = AudioMixer.PARAM_SOLO;
                soloMode.value = this._parameterIdValue[AudioMixer.PARAM_SOLO];
                paramsList[0] = soloMode;
                // The whole solo state is one parameter, so moving the solo from one pair to
                // another is a single send of the new index.
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsList);
            }
        }

        #endregion

        /// <summary>
        /// Método responsável por definir o PARAM_PAN_INPUT correto
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        internal String setParamPanInput(String val)
        {
            // The comparison is exact string equality, so the Uid must match exactly. A null val
            // throws at the first Equals call.
            if (val.Equals("12"))
            {
                return PARAM_PAN_INPUT_12;
            }
            if (val.Equals("34"))
            {
                return PARAM_PAN_INPUT_34;
            }
            if (val.Equals("56"))
            {
                return PARAM_PAN_INPUT_56;
            }
            if (val.Equals("78"))
            {
                return PARAM_PAN_INPUT_78;
            }
            // Any other Uid maps to the 1|2 id, so a control with an unexpected Uid writes to pair
            // 1|2.
            return PARAM_PAN_INPUT_12;
        }

        /// <summary>
        /// Uid selects the channel and Tag the button: 1 → "L", 2 → "S", 3 → "R". updatePanInput
        /// maps these to Input0/1/2. Any other Tag sends nothing. Handled on Checked only, so the
        /// button being unchecked raises nothing.
        /// </summary>
        private void PanInput_Changed(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.RadioButton panInput = (System.Windows.Controls.RadioButton)sender;
            // The pair comes from the control's Uid through setParamPanInput, and the button
            // within the pair comes from the RadioButton's Tag, parsed with Convert.ToInt16.
            String paramId = this.setParamPanInput(panInput.Uid);
            bool send = false;

            int channel = Convert.ToInt16(panInput.Tag);
            Parameter[] paramsList = new Parameter[1];
            Parameter panInputParam = new Parameter();
            panInputParam.id = paramId;
            switch (channel)
            {
                case 1:
                    // For example, if the cache holds "S" and the button tagged 1 is checked, the
                    // cache becomes "L" and "L" is sent. If the cache already held "L", as it does
                    // after refreshParams, nothing is sent.
                    if (this._parameterIdValue[paramId] != "L")
                        send = true;

                    this._parameterIdValue[paramId] = "L";

                    panInputParam.value = "L";
                    break;
                case 2:
                    if (this._parameterIdValue[paramId] != "S")
                        send = true;

                    this._parameterIdValue[paramId] = "S";

                    panInputParam.value = "S";
                    break;
                case 3:
                    if (this._parameterIdValue[paramId] != "R")
                        send = true;

                    this._parameterIdValue[paramId] = "R";

                    panInputParam.value = "R";

                    break;

            }
            // paramsList is filled only here, so it is never passed on empty.
            if (send)
            {
                paramsList[0] = panInputParam;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsList);
            }


        }

        /// <summary>
        /// Tag 0 means master and is sent as "0". Channel tags 12..78 are sent as 1..4, the same
        /// numbering refreshParams maps back to the buttons. Any other tag leaves the value
        /// unchanged, so nothing is sent.
        /// </summary>
        private void AuxButtonsChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.RadioButton auxButtons = (System.Windows.Controls.RadioButton)sender;
            // For example, a button tagged 34 maps to "2". If the cache already held "2", as it
            // does when refreshParams checked that button, the compare finds no change and nothing
            // is sent.
            int channel = Convert.ToInt16(auxButtons.Tag);
            string old_value = this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT];
            switch (channel)
            {
                case 0: this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT] = "0";
                    break;
                case 12: this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT] = "1";
                    break;
                case 34: this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT] = "2";
                    break;
                case 56: this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT] = "3";
                    break;
                case 78: this._parameterIdValue[AudioMixer.PARAM_AUX_INPUT_SELECT] = "4";
                    break;
            }

            if (this._parameterIdValue[PARAM_AUX_INPUT_SELECT] != old_value)
            {
                Parameter[] paramsList = new Parameter[1];
                Parameter auxInput = new Parameter();
                auxInput.id = PARAM_AUX_INPUT_SELECT;
                auxInput.value = this._parameterIdValue[PARAM_AUX_INPUT_SELECT];
                paramsList[0] = auxInput;
                this._server.LorbeDexService.alterObjectParameters(_server.SessionID, this.ModuleShape.ClientModule.ModuleId, paramsList);
            }
        }

        private void Xenyx_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owner's main form once this window has closed.
            this.ModuleShape.ClientModule.MainForm.Focus();
        }

        /// <summary>
        /// Values other than "L", "S" or "R" leave the buttons as they are.
        /// </summary>
        public void updatePanInput(WPFControls.InputControl sender, String value)
        {
            // The matching is case-sensitive. Setting IsChecked raises the button's Checked event
            // and so runs PanInput_Changed; because refreshParams caches the value first, that
            // handler finds it equal and sends nothing.
            if (value.Equals("L"))
            {
                sender.Input0.IsChecked = true;
            }
            else if (value.Equals("S"))
            {
                sender.Input1.IsChecked = true;
            }
            else if (value.Equals("R"))
            {
                sender.Input2.IsChecked = true;
            }

        }

        #region PARAM_REFRESH

        /// <summary>
        /// Método responsável por modificar a interface com os valores dos parâmetros passados
        /// </summary>
        /// <param name="parameterList"></param>
        public override void refreshParams(Parameter[] parameterList)
        {
            // map holds only the ids of this call, so each section below updates only the controls
            // whose parameters arrived now. _parameterIdValue keeps every id received so far.
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (Parameter param in parameterList)
            {
                // Every id is cached, including ids this panel never displays. Writing the whole
                // cache before any control moves lets the change handlers raised below see equal
                // values and send nothing.
                this._parameterIdValue[param.id] = param.value;
                // Dictionary.Add throws if one list holds the same id twice.
                map.Add(param.id, param.value);
            }

            // value is reused by the gain, solo and aux sections as scratch space for the parsed
            // integer.
            int value = 0;

            #region GAIN
            // Gain text is rewritten in the same signed form the up/down handlers use, so the next
            // button click reads back the server's value. For example, "5" shows as "+5", "0" as
            // "0" and "-3" as "-3".
            if (map.ContainsKey(PARAM_GAIN_12))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_GAIN_12]);
                if (value > 0)
                {
                    this._gain12TextBox.Text = "+" + value.ToString();
                }
                else
                {
                    this._gain12TextBox.Text = value.ToString();
                }
            }
            if (map.ContainsKey(PARAM_GAIN_34))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_GAIN_34]);
                if (value > 0)
                {
                    this._gain34TextBox.Text = "+" + value.ToString();
                }
                else
                {
                    this._gain34TextBox.Text = value.ToString();
                }
            }
            if (map.ContainsKey(PARAM_GAIN_56))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_GAIN_56]);
                if (value > 0)
                {
                    this._gain56TextBox.Text = "+" + value.ToString();
                }
                else
                {
                    this._gain56TextBox.Text = value.ToString();
                }
            }
            if (map.ContainsKey(PARAM_GAIN_78))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_GAIN_78]);
                if (value > 0)
                {
                    this._gain78TextBox.Text = "+" + value.ToString();
                }
                else
                {
                    this._gain78TextBox.Text = value.ToString();
                }
            }

            #endregion

            #region BAL

            // Balance values go to the slider without conversion. If the new value differs from
            // the slider's current value, the matching BalNNChanged runs and stops at the cache
            // compare.
            if (map.ContainsKey(PARAM_BAL_12))
            {
                this._bal12.LRFaderSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_BAL_12]);
            }
            if (map.ContainsKey(PARAM_BAL_34))
            {
                this._bal34.LRFaderSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_BAL_34]);
            }
            if (map.ContainsKey(PARAM_BAL_56))
            {
                this._bal56.LRFaderSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_BAL_56]);
            }
            if (map.ContainsKey(PARAM_BAL_78))
            {
                this._bal78.LRFaderSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_BAL_78]);
            }

            #endregion

            #region MUTE1|2

            // Any value other than "1" unchecks the box. If the box was checked, Mute_Unchecked
            // then compares the cache with "0", so only a value of exactly "0" passes without a
            // send from that handler.
            if (map.ContainsKey(PARAM_MUTE_12))
            {
                if (this._parameterIdValue[PARAM_MUTE_12].Equals("1"))
                {
                    this._muteSolo12.Mute.IsChecked = true;
                }
                else
                {
                    this._muteSolo12.Mute.IsChecked = false;
                }
            }
            if (map.ContainsKey(PARAM_MUTE_34))
            {
                if (this._parameterIdValue[PARAM_MUTE_34].Equals("1"))
                {
                    this._muteSolo34.Mute.IsChecked = true;
                }
                else
                {
                    this._muteSolo34.Mute.IsChecked = false;
                }
            }
            if (map.ContainsKey(PARAM_MUTE_56))
            {
                if (this._parameterIdValue[PARAM_MUTE_56].Equals("1"))
                {
                    this._muteSolo56.Mute.IsChecked = true;
                }
                else
                {
                    this._muteSolo56.Mute.IsChecked = false;
                }
            }
            if (map.ContainsKey(PARAM_MUTE_78))
            {
                if (this._parameterIdValue[PARAM_MUTE_78].Equals("1"))
                {
                    this._muteSolo78.Mute.IsChecked = true;
                }
                else
                {
                    this._muteSolo78.Mute.IsChecked = false;
                }
            }

            #endregion

            #region SOLO

            // _soloSelection is updated along with the buttons, so the next user click toggles
            // against the server's state. A value outside 0 to 4 leaves both the buttons and
            // _soloSelection as they were.
            if (map.ContainsKey(PARAM_SOLO))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SOLO]);
                switch (value)
                {
                    case 0:
                        this._muteSolo12.Solo.IsChecked = false;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 0;
                        break;
                    case 1:
                        this._muteSolo12.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 1;
                        break;
                    case 2:
                        this._muteSolo34.Solo.IsChecked = true;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 2;
                        break;
                    case 3:
                        this._muteSolo56.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._muteSolo78.Solo.IsChecked = false;
                        this._soloSelection = 3;
                        break;
                    case 4:
                        this._muteSolo78.Solo.IsChecked = true;
                        this._muteSolo34.Solo.IsChecked = false;
                        this._muteSolo56.Solo.IsChecked = false;
                        this._muteSolo12.Solo.IsChecked = false;
                        this._soloSelection = 4;
                        break;

                }
            }

            #endregion

            #region PAN_INPUT

            // Each pan input control is moved only when its own id arrived. The button is chosen
            // by the value string as matched in updatePanInput.
            if (map.ContainsKey(PARAM_PAN_INPUT_12))
            {
                this.updatePanInput(this.panInput12Control, this._parameterIdValue[PARAM_PAN_INPUT_12]);
            }
            if (map.ContainsKey(PARAM_PAN_INPUT_34))
            {
                this.updatePanInput(this.panInput34Control, this._parameterIdValue[PARAM_PAN_INPUT_34]);
            }
            if (map.ContainsKey(PARAM_PAN_INPUT_56))
            {
                this.updatePanInput(this.panInput56Control, this._parameterIdValue[PARAM_PAN_INPUT_56]);
            }
            if (map.ContainsKey(PARAM_PAN_INPUT_78))
            {
                this.updatePanInput(this.panInput78Control, this._parameterIdValue[PARAM_PAN_INPUT_78]);
            }

            #endregion

            #region FADER

            if (map.ContainsKey(PARAM_FADER_12))
            {
                // Server values are converted to fader scale; the ValueChanged this raises
                // converts back and compares against the cached string that was just stored.
                this._fader12.FSlider.Value = this.convertToFaderScale(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_FADER_12]));
            }
            if (map.ContainsKey(PARAM_FADER_34))
            {
                this._fader34.FSlider.Value = this.convertToFaderScale(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_FADER_34]));
            }
            if (map.ContainsKey(PARAM_FADER_56))
            {
                this._fader56.FSlider.Value = this.convertToFaderScale(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_FADER_56]));
            }
            if (map.ContainsKey(PARAM_FADER_78))
            {
                this._fader78.FSlider.Value = this.convertToFaderScale(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_FADER_78]));
            }
            // Aux and master sliders are set from the cached value directly, matching the
            // server-unit bounds given to them in initializeFaders.
            if (map.ContainsKey(PARAM_GAIN_AUX))
            {
                this._faderAux.FSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_GAIN_AUX]);
            }
            if (map.ContainsKey(PARAM_GAIN_MASTER))
            {
                this._faderMaster.FSlider.Value = CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_GAIN_MASTER]);
            }

            #endregion

            #region AUX|MASTER

            // Checking a button raises its Checked event and AuxButtonsChanged, which maps the
            // button's tag back to the same number and finds the cache equal. A value outside 0 to
            // 4 leaves the buttons as they are.
            if (map.ContainsKey(PARAM_AUX_INPUT_SELECT))
            {
                value = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_AUX_INPUT_SELECT]);
                switch (value)
                {
                    case 0:
                        this._auxButtons.Master.IsChecked = true;
                        break;
                    case 1:
                        this._auxButtons.Ch12.IsChecked = true;
                        break;
                    case 2:
                        this._auxButtons.Ch34.IsChecked = true;
                        break;
                    case 3:
                        this._auxButtons.Ch56.IsChecked = true;
                        break;
                    case 4:
                        this._auxButtons.Ch78.IsChecked = true;
                        break;
                }

            }



            #endregion

            #region PEAK METER

            // Level and peak are drawn together, so the pair is redrawn when either one arrives.
            // The other value is taken from the cache, which must already hold both ids; otherwise
            // the indexer throws.
            if (map.ContainsKey(PARAM_LEVEL_12_L) || map.ContainsKey(PARAM_PEAK_12_L))
            {
                // ChangeValue takes the level first and the peak second, both parsed with
                // convertToDouble from the cache.
                this._peak12LLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_12_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_12_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_12_R) || map.ContainsKey(PARAM_PEAK_12_R))
            {
                this._peak12RLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_12_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_12_R]));
            }

            if (map.ContainsKey(PARAM_LEVEL_34_L) || map.ContainsKey(PARAM_PEAK_34_L))
            {
                this._peak34LLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_34_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_34_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_34_R) || map.ContainsKey(PARAM_PEAK_34_R))
            {
                this._peak34RLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_34_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_34_R]));
            }

            if (map.ContainsKey(PARAM_LEVEL_56_L) || map.ContainsKey(PARAM_PEAK_56_L))
            {
                this._peak56LLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_56_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_56_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_56_R) || map.ContainsKey(PARAM_PEAK_56_R))
            {
                this._peak56RLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_56_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_56_R]));
            }

            if (map.ContainsKey(PARAM_LEVEL_78_L) || map.ContainsKey(PARAM_PEAK_78_L))
            {
                this._peak78LLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_78_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_78_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_78_R) || map.ContainsKey(PARAM_PEAK_78_R))
            {
                this._peak78RLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_78_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_78_R]));
            }

            if (map.ContainsKey(PARAM_LEVEL_MASTER_L) || map.ContainsKey(PARAM_PEAK_MASTER_L))
            {
                this._peakMasterLLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_MASTER_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_MASTER_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_MASTER_R) || map.ContainsKey(PARAM_PEAK_MASTER_R))
            {
                this._peakMasterRLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_MASTER_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_MASTER_R]));
            }

            if (map.ContainsKey(PARAM_LEVEL_AUX_L) || map.ContainsKey(PARAM_PEAK_AUX_L))
            {
                this._peakAuxLLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_AUX_L]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_AUX_L]));
            }

            if (map.ContainsKey(PARAM_LEVEL_AUX_R) || map.ContainsKey(PARAM_PEAK_AUX_R))
            {
                this._peakAuxRLedMeter.ChangeValue(CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_LEVEL_AUX_R]), CommonFunctions.convertToDouble(this._parameterIdValue[PARAM_PEAK_AUX_R]));
            }

            #endregion

            #region SATURATION METER

            // Each LED's On is set from the integer value of its own id alone, so unlike the
            // meters it needs no partner value from the cache.
            if (map.ContainsKey(PARAM_SAT_12_L))
            {
                this._sat12LLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_12_L]);
            }
            if (map.ContainsKey(PARAM_SAT_12_R))
            {
                this._sat12RLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_12_R]);
            }
            if (map.ContainsKey(PARAM_SAT_34_L))
            {
                this._sat34LLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_34_L]);
            }
            if (map.ContainsKey(PARAM_SAT_34_R))
            {
                this._sat34RLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_34_R]);
            }
            if (map.ContainsKey(PARAM_SAT_56_L))
            {
                this._sat56LLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_56_L]);
            }
            if (map.ContainsKey(PARAM_SAT_56_R))
            {
                this._sat56RLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_56_R]);
            }
            if (map.ContainsKey(PARAM_SAT_78_L))
            {
                this._sat78LLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_78_L]);
            }
            if (map.ContainsKey(PARAM_SAT_78_R))
            {
                this._sat78RLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_78_R]);
            }
            if (map.ContainsKey(PARAM_SAT_MASTER_L))
            {
                this._satMasterLLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_MASTER_L]);
            }
            if (map.ContainsKey(PARAM_SAT_MASTER_R))
            {
                this._satMasterRLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_MASTER_R]);
            }
            if (map.ContainsKey(PARAM_SAT_AUX_L))
            {
                this._satAuxLLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_AUX_L]);
            }
            if (map.ContainsKey(PARAM_SAT_AUX_R))
            {
                this._satAuxRLedControl.On = CommonFunctions.convertToInt16(this._parameterIdValue[PARAM_SAT_AUX_R]);
            }
                

            #endregion
        }

        /// <summary>
        /// Maps a fader position back to the server value. Above -75.1 it is linear with a factor
        /// of 2.5, so -25 → -10 and +30 → +12. Below that each fader step stands for 2.8 server
        /// units past -30, so -85 → -(30 + 10×2.8) = -58. This must stay the exact inverse of
        /// convertToFaderScale, or a value sent and read back drifts and triggers another send.
        /// </summary>
        private double convertToServerScale(double value)
        {
            double result = 0;
            // The -75.1 cut is used instead of -75 so a position of exactly -75 takes the linear
            // branch and still gives -30.
            if (value > -75.1)
            {
                // For example, -75 gives -30, and +25 gives +10.
                result = value / 2.5;
            }
            else
            {
                // For example, -80 gives -(30 + 5 × 2.8) = -44.
                result = -((30) + ((Math.Abs(value) - 75) * 2.8));
            }
            return result;
        }

        /// <summary>
        /// Inverse of convertToServerScale: linear ×2.5 down to -30, compressed below. Example: -10
        /// → -25; -58 → -(75 + 28/2.8) = -85. The breakpoint -30 maps to -75, which is where
        /// convertToServerScale switches branch, so both directions meet at the same knee.
        /// </summary>
        private double convertToFaderScale(double value)
        {
            double result = 0;
            // The -30.1 cut puts a server value of exactly -30 on the linear side, where it gives
            // -75 exactly.
            if (value > -30.1)
            {
                // For example, -30 gives -75, and +12 gives +30.
                result = value * 2.5;
            }
            else
            {
                // For example, -44 gives -(75 + 14 / 2.8) = -80, which is the inverse of the -80
                // example in convertToServerScale.
                result = -((75) + (Math.Abs(value) - 30) / 2.8);
            }
            return result;
        }

        #endregion



        #endregion
    }
}
