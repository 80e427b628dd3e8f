namespace LabMUStudio_Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LabMUStudio_Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap A2DAudioConverter {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("A2DAudioConverter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap About__160x160_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("About__160x160_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap activateConfig {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("activateConfig", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap add {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("add", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap alignCenter {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("alignCenter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap alignLeft {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("alignLeft", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap alignRight {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("alignRight", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap ALSAAudioOut {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ALSAAudioOut", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Analog_SDI_Converter {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Analog_SDI_Converter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap arrow_down {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_down", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap arrow_up {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_up", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AspectRatio92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AspectRatio92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Audio92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Audio92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Audioin__67x53_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Audioin__67x53_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Audiomixer192x192 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Audiomixer192x192", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Audioout__67x53_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Audioout__67x53_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AudioSpectrumAnalyzer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AudioSpectrumAnalyzer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Audiotonegenerator__192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Audiotonegenerator__192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVCapture {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVCapture", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVEditor__192x152_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVEditor__192x152_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix2_192x152_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix2_192x152_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix2_92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix2_92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix4_192x152_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix4_192x152_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix4_92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix4_92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix8_108x186_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix8_108x186_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMatrix8_92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMatrix8_92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVMonitor92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVMonitor92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AVServer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AVServer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap blankIcon {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("blankIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap bold {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bold", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap CenterIcon {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CenterIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Character_generator__192x152_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Character_generator__192x152_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Character_generator__92X73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Character_generator__92X73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap chroma__60x60_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("chroma__60x60_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap clearPlaylist {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("clearPlaylist", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap clearSavedParams {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("clearSavedParams", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Clock {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Clock", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap configurationManagement {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("configurationManagement", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap De_Embedder {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("De_Embedder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DeckLinkSDIin_192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeckLinkSDIin_192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DeckLinkSDIin_92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeckLinkSDIin_92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DeckLinkSDIOut__192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeckLinkSDIOut__192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap DeckLinkSDIOut__92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeckLinkSDIOut__92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap delete {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("delete", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Display92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Display92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Edit {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Edit", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Embedder {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Embedder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap emergency {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("emergency", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap emergencySmall {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("emergencySmall", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Engineer55x55 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Engineer55x55", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Equalyzer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Equalyzer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Exit {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Exit", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap exportConfig {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("exportConfig", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap font_color_icon {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("font_color_icon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Graphics_inserter_192x152 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Graphics_inserter_192x152", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap HDMI_SDI_Converter {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HDMI_SDI_Converter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap HDMIIn_192x168 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HDMIIn_192x168", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap importConfig {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("importConfig", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Intensityin_192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Intensityin_192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Intensityin_92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Intensityin_92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Intensityout__192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Intensityout__192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Intensityout__92x73_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Intensityout__92x73_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap italic {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("italic", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap logout {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("logout", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap MiniRecorder_192x168_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MiniRecorder_192x168_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Mixer150x120 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Mixer150x120", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Mixer92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Mixer92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap MPEG2TSAudioOut {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MPEG2TSAudioOut", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Multiviewer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Multiviewer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap ok {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ok", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap OpenActiveConfig {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OpenActiveConfig", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap OpenFolder {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OpenFolder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Operator55x55 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Operator55x55", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap password {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("password", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Pause {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Pause", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Play {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Play", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Playlist__108x186__A {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Playlist__108x186__A", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Playout {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Playout", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Rec {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Rec", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Room150x100 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Room150x100", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Room92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Room92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Room_in {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Room_in", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Room_out {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Room_out", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap saveParams {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("saveParams", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap skip {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("skip", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Stop {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Stop", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap stopInstance {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stopInstance", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Stream {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Stream", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap switchMode {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("switchMode", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap underline {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("underline", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap UnforcedEmergency {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UnforcedEmergency", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap UnforcedEmergencySmall {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UnforcedEmergencySmall", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap userManagement {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("userManagement", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Video92x73 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Video92x73", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Videoin__67x53_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Videoin__67x53_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Videoout__67x53_ {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Videoout__67x53_", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap VideoQualityAnalyzer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VideoQualityAnalyzer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap VTG {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VTG", resourceCulture))); }
        }
    }
}
