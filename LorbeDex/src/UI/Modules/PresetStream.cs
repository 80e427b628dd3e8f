/*
 * Holds the settings for one audio/video stream preset: sample rate, audio bitrate, frame width
 * and height, and video bitrate. It also holds a display label and a separate key string exposed
 * as Value. Six static presets cover low, medium and high quality in 16:9 and 4:3 shapes, plus a
 * customized entry. Every field can be read and replaced through properties. Equality looks only
 * at the five numeric settings.
 */
using LorbeDex.Properties;
namespace LorbeDex.UI.Modules
{
    #region Enum classes
    public class PresetStream
    {
        #region Static Elements
            /// <summary>
            /// Within a quality tier both shapes share height, sample rate and bitrates, and only
            /// the width changes: 224/126 ≈ 1.78 gives 16:9, while 168/126 ≈ 1.33 gives 4:3.
            /// </summary>
            public static PresetStream ps_16_9_low_quality = new PresetStream(
                Labels.LOW_16_9,
                "LOW_16_9",
                11025,40,224,126,  150);
            public static PresetStream ps_4_3_low_quality = new PresetStream(
                Labels.LOW_4_3,
                "LOW_4_3",
                11025,40,168,126,150);
            public static PresetStream ps_16_9_med_quality = new PresetStream(
                Labels.MED_16_9,
                "MED_16_9",
                22050,64,480,270,300);
            public static PresetStream ps_4_3_med_quality = new PresetStream(
                Labels.MED_4_3,
                "MED_4_3",
                22050,64,360,270,300);
            public static PresetStream ps_16_9_high_quality = new PresetStream(
                Labels.HIGH_16_9,
                "HIGH_16_9",
                44100,128,720,404,540);
            public static PresetStream ps_4_3_high_quality = new PresetStream(
                Labels.HIGH_4_3,
                "HIGH_4_3",
                44100,128,540,404,540);
            /// <summary>
            /// Starts with the same numbers as the low 16:9 preset. It is one shared instance with
            /// public setters, so any change to its properties is seen wherever this field is used.
            /// </summary>
            public static PresetStream customized = new PresetStream(
                Labels.CUSTOM,
                "CUSTOM",
                11025,40,224,126, 150);
        #endregion
        private string _label;
        private string _serverLabel;
        private int _sample_rate;
        private int _audio_bitrate;
        private int _width;
        private int _height;
        private int _video_bitrate;
        /// <summary>
        /// Leaves both strings null and all numbers zero until the properties are set.
        /// </summary>
        public PresetStream() { }
        public PresetStream(string label, string server_label, int sample_rate,
            int audio_bitrate, int width, int height, int video_bitrate)
        {
            _label = label;
            _serverLabel = server_label;
            _sample_rate = sample_rate;
            _audio_bitrate = audio_bitrate;
            _width = width;
            _height = height;
            _video_bitrate = video_bitrate;
        }

        #region Access Methods
            public string Text
            {
                get { return _label; }
                set { _label = value; }
            }
            public string Value
            {
                get { return _serverLabel; }
                set { _serverLabel = value; }
            }
            public int SampleRate
            {
                get { return _sample_rate; }
                set { _sample_rate = value; }
            }
            public int VideoBitrate
            {
                get { return _video_bitrate; }
                set { _video_bitrate = value; }
            }
            public int AudioBitrate
            {
                get { return _audio_bitrate; }
                set { _audio_bitrate = value; }
            }
            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }
            public int Height
            {
                get { return _height; }
                set { _height = value; }
            }
        #endregion
        #region Equality
            /// <summary>
            /// Labels are ignored, so the customized preset with its starting values equals the low
            /// 16:9 preset. Any other object type, or null, falls to the base comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is PresetStream)
                {
                    return _sample_rate == ((PresetStream)obj)._sample_rate &&
                        _video_bitrate == ((PresetStream)obj)._video_bitrate &&
                        _audio_bitrate == ((PresetStream)obj)._audio_bitrate &&
                        _height == ((PresetStream)obj)._height &&
                        _width == ((PresetStream)obj)._width;
                }
                else return base.Equals(obj);
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        #endregion
            /// <summary>
            /// Returns the display label, which is null after the parameterless constructor until
            /// Text is set.
            /// </summary>
            public override string ToString()
            {
                return _label ;
            }
    }
    #endregion
}
