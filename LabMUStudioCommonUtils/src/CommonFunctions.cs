/*
 * A static toolbox for the studio front end with no mutable state, only constants and one
 * read-only format string. It converts video mode and input format values to and from strings,
 * numbers, frame rates and frame sizes, and maps module name strings to EngineNode values. From an
 * EngineNode it picks a group number and palette or diagram bitmaps. It also parses two
 * command-line flag sets, converts colours between RGB and studio-range YUV, and turns text and
 * numbers into doubles and integers using the invariant culture. The methods do not depend on call
 * order; ModuleGroupId builds on ModuleLabelName, and the numeric helpers chain through
 * convertToDouble.
 */
using System;
using System.Windows.Forms;
using LabMUStudio_Common.Properties;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Globalization;

namespace LabMUStudio_Common.Utils
{
    /// <summary>
    /// Every member is static and stateless, so any method can be called from any thread and in any
    /// order; the results depend only on the arguments, the resources, the clock or the local time
    /// zone.
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// Custom numeric format with exactly three decimals and no group separators, used by
        /// convertDoubleToString; for example 2.5 is written as "2.500" and 12.3456 as "12.346".
        /// </summary>
        public static readonly String DoubleFormat = "0.000";
        /// <summary>
        /// Two-character marker that isNamedArgument looks for at the start of a token; every
        /// ARGUMENT_ constant below begins with it.
        /// </summary>
        public const String NAMED_ARGUMENT_PREFIX = "--";
        /// <summary>
        /// Flags read by parseArguments; the switch compares whole tokens exactly and
        /// case-sensitively, so "--Username" or "-username" is reported as unknown.
        /// </summary>
        public const String ARGUMENT_USERNAME = "--username";
        public const String ARGUMENT_PASSWORD = "--password";
        public const String ARGUMENT_SERVER = "--server";
        public const String ARGUMENT_CONTEXT = "--context";

        /// <summary>
        /// Flags read by parseVLCPlayerArguments; parseArguments does not know them and treats them
        /// as unknown tokens, and the reverse holds for the four flags above.
        /// </summary>
        public const String ARGUMENT_NAME = "--name";
        public const String ARGUMENT_IP = "--ip";
        public const String ARGUMENT_PORT = "--port";
        public const String ARGUMENT_HEIGHT = "--height";
        public const String ARGUMENT_WIDTH = "--width";
        public const String ARGUMENT_X = "--x";
        public const String ARGUMENT_Y = "--y";
         

        /// <summary>
        /// Splits a count of seconds into hours, minutes and seconds: hours and minutes come back
        /// through the out parameters and seconds is the return value. There is no day part, so
        /// 90000 gives 25 hours. For example, 3725 gives hours 1, minutes 62 - 60 = 2 and returns
        /// 5. C# integer division truncates toward zero, so -3725 gives -1, -2 and -5.
        /// </summary>
        public static int getTime(int totalSeconds, out int hours, out int minutes)
        {
            hours = totalSeconds / 3600;
            // Whole minutes minus the minutes already counted in hours keeps this in 0..59 for
            // non-negative input, whereas totalSeconds / 60 alone would be 62 for 3725.
            minutes = (totalSeconds / 60) - (hours * 60);
            int seconds = totalSeconds % 60;

            return seconds;
        }

        /// <summary>
        /// Turns a count of whole seconds since 1970-01-01 00:00 into a DateTime in the machine's
        /// local time zone; negative counts give moments before 1970.
        /// </summary>
        public static DateTime UNIXtoDateTime(long seconds)
        {
            // The epoch is built without a Kind and the seconds are added as a double; AddSeconds
            // throws ArgumentOutOfRangeException when the result falls outside the DateTime range.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(Convert.ToDouble(seconds));
            // Converts from universal to local time using the zone currently set on the machine,
            // so the same input shows different clock times on machines in different zones, for
            // example 0 becomes 01:00 in a zone one hour ahead.
            return TimeZone.CurrentTimeZone.ToLocalTime(dateTime);
        }

        /// <summary>
        /// Creates a unique id
        /// </summary>
        /// <returns>hex long to string</returns>
        public static String GenerateId()
        {
            // Folds the 16 bytes of a new Guid into one long by multiplication. The product starts
            // at 1, the multiplicative identity.
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                // Adding 1 keeps a zero byte from zeroing the product. Sixteen factors of up to
                // 256 exceed the long range, so in the default unchecked context the product wraps
                // around modulo 2^64.
                i *= (b + 1);
            }
            // Subtracting the current tick count mixes the clock into the number, and the "x"
            // format writes the 64-bit two's-complement value as lowercase hex without a prefix,
            // so a negative result prints as up to 16 digits, for example -1 becomes
            // "ffffffffffffffff".
            return string.Format(CultureInfo.InvariantCulture, "{0:x}", i - DateTime.Now.Ticks);
        }
      
        /// <summary>
        /// Frames per second for a Mode: 50 for the progressive 720p50 mode and 25 for the others.
        /// Any value not listed also gives 25.
        /// </summary>
        public static int getFrameRateFromMode(Mode mode)
        {
            switch (mode)
            {
                case Mode.modePAL:
                    return 25;
                
                case Mode.mode720p50:
                    return 50;

                // 1080i50 is interlaced at 50 fields per second, which makes 25 full frames per
                // second, so it shares the PAL value instead of returning 50.
                case Mode.mode1080i50:
                    return 25;

                default:
                    return 25;
            }
        }

        /// <summary>
        /// Text form of a Mode. The three known values round-trip through String2Mode; any other
        /// value returns an empty string, which String2Mode in turn maps to modePAL.
        /// </summary>
        public static String Mode2String(Mode mode)
        {
            switch (mode)
            {
                case Mode.modePAL:
                    return "PAL";

                case Mode.mode720p50:
                    return "720p50";

                case Mode.mode1080i50:
                    return "1080i50";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Numeric index of a Mode: PAL 0, 720p50 1, 1080i50 2. Any other value also returns 0, so
        /// it cannot be told apart from PAL. The same 0/1/2 numbering appears as inputMode in
        /// String2InputFormat.
        /// </summary>
        public static int Mode2int(Mode mode)
        {
            switch (mode)
            {
                case Mode.modePAL:
                    return 0;

                case Mode.mode720p50:
                    return 1;

                case Mode.mode1080i50:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reverse of Mode2String, with exact, case-sensitive matching. "pal", an empty string or
        /// null all fall to the default and give modePAL, because a switch on a null string takes
        /// the default branch and does not throw.
        /// </summary>
        public static Mode String2Mode(String mode)
        {
            switch (mode)
            {
                case "PAL":
                    return Mode.modePAL;

                case "720p50":
                    return Mode.mode720p50;

                case "1080i50":
                    return Mode.mode1080i50;

                default:
                    return Mode.modePAL;
            }
        }

        /// <summary>
        /// Active picture width in pixels for a Mode; together with getHeightFromResolution it
        /// gives 720x576, 1280x720 or 1920x1080. Unknown modes fall back to the PAL width, matching
        /// the PAL fallbacks elsewhere in this class.
        /// </summary>
        public static int getWidthFromResolution(Mode mode)
        {
            switch (mode)
            {
                case Mode.modePAL:
                    return 720;

                case Mode.mode720p50:
                    return 1280;

                case Mode.mode1080i50:
                    return 1920;

                default:
                    return 720;
            }
        }

        /// <summary>
        /// Active picture height in pixels, paired with getWidthFromResolution; for example
        /// mode720p50 gives 720 here and 1280 there. Unknown modes give the PAL height of 576.
        /// </summary>
        public static int getHeightFromResolution(Mode mode)
        {
            switch (mode)
            {
                case Mode.modePAL:
                    return 576;

                case Mode.mode720p50:
                    return 720;

                case Mode.mode1080i50:
                    return 1080;
                default:
                    return 576;
            }
        }

        /// <summary>
        /// Writes each InputFormat member as text spelled exactly like the member name, which is
        /// the spelling String2InputFormat expects back. Any other value returns an empty string,
        /// which String2InputFormat reads as PAL.
        /// </summary>
        public static String InputFormat2String(InputFormat inputFormat)
        {
            switch (inputFormat)
            {
                case InputFormat.PAL:
                    return "PAL";

                case InputFormat.HD720:
                    return "HD720";

                case InputFormat.HD1080:
                    return "HD1080";

                case InputFormat.PALtoHD1080Letterbox:
                    return "PALtoHD1080Letterbox";

                case InputFormat.PALtoHD1080Anamorphic:
                    return "PALtoHD1080Anamorphic";

                case InputFormat.HD1080toPALLetterbox:
                    return "HD1080toPALLetterbox";

                case InputFormat.HD1080toPALAnamorphic:
                    return "HD1080toPALAnamorphic";

                case InputFormat.HD720toPALLetterbox:
                    return "HD720toPALLetterbox";

                case InputFormat.HD720toPALAnamorphic:
                    return "HD720toPALAnamorphic";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Parses the InputFormat text from InputFormat2String and also fills two indexes.
        /// inputMode follows the source format on the left of "to" using the 0/1/2 numbering of
        /// Mode2int, so PALtoHD1080Letterbox gives 0. inputFormatIndex is 0 for the plain formats;
        /// for conversions it is 1 for letterbox and 2 for anamorphic when hdLicense is true, and
        /// each drops by one when it is false. Example: "HD720toPALAnamorphic" gives inputMode 1
        /// with index 2 if licensed and 1 if not.
        /// </summary>
        public static InputFormat String2InputFormat(String inputFormat, bool hdLicense, out int inputMode, out int inputFormatIndex)
        {
            switch (inputFormat)
            {
                case "PAL":
                    inputMode = 0;
                    inputFormatIndex = 0;
                    return InputFormat.PAL;

                case "HD720":
                    inputMode = 1;
                    inputFormatIndex = 0;
                    return InputFormat.HD720;

                case "HD1080":
                    inputMode = 2;
                    inputFormatIndex = 0;
                    return InputFormat.HD1080;

                case "PALtoHD1080Letterbox":
                    inputMode = 0;
                    // Without the licence, letterbox shares index 0 with the plain format and
                    // anamorphic moves to 1, so these index values depend on the hdLicense flag
                    // the caller passes in.
                    inputFormatIndex = hdLicense ? 1 : 0;
                    return InputFormat.PALtoHD1080Letterbox;

                case "PALtoHD1080Anamorphic":
                    inputMode = 0;
                    inputFormatIndex = hdLicense ? 2 : 1;
                    return InputFormat.PALtoHD1080Anamorphic;

                case "HD720toPALLetterbox":
                    inputMode = 1;
                    inputFormatIndex = hdLicense ? 1 : 0;
                    return InputFormat.HD720toPALLetterbox;

                case "HD720toPALAnamorphic":
                    inputMode = 1;
                    inputFormatIndex = hdLicense ? 2 : 1;
                    return InputFormat.HD720toPALAnamorphic;

                case "HD1080toPALLetterbox":
                    inputMode = 2;
                    inputFormatIndex = hdLicense ? 1 : 0;
                    return InputFormat.HD1080toPALLetterbox;

                case "HD1080toPALAnamorphic":
                    inputMode = 2;
                    inputFormatIndex = hdLicense ? 2 : 1;
                    return InputFormat.HD1080toPALAnamorphic;

                // Unrecognised text, including null or a different letter case, quietly gives PAL
                // with both indexes 0, the same as the "PAL" case.
                default:
                    inputMode = 0;
                    inputFormatIndex = 0;
                    return InputFormat.PAL;
            }
        }

        /// <summary>
        /// returns the Node Type based on the name of the Node
        /// </summary>
        public static EngineNode ModuleLabelName(String moduleName)
        {
           
                // Each case string is spelled exactly like the EngineNode member it returns, so
                // the mapping is the identity on names. Matching is exact and case-sensitive, and
                // a name missing from this list gives Generic, not an error.
                switch (moduleName)
                {
                    case "AVEditor":
                        return EngineNode.AVEditor;
                    case "Room":
                        return EngineNode.Room;
                    case "RoomInput":
                        return EngineNode.RoomInput;
                    case "RoomOutput":
                        return EngineNode.RoomOutput;
                    case "VideoInput":
                        return EngineNode.VideoInput;
                    case "VideoOutput":
                        return EngineNode.VideoOutput;
                    case "AudioInput":
                        return EngineNode.AudioInput;
                    case "AudioOutput":
                        return EngineNode.AudioOutput;
                    case "AudioTone":
                        return EngineNode.AudioTone;
                    case "ALSAAudioIn":
                        return EngineNode.ALSAAudioIn;
                    case "ALSAAudioInMic0":
                        return EngineNode.ALSAAudioInMic0;
                    case "ALSAAudioInMic1":
                        return EngineNode.ALSAAudioInMic1;
                    case "ALSAAudioInLine":
                        return EngineNode.ALSAAudioInLine;
                    case "ALSAAudioInLine0":
                        return EngineNode.ALSAAudioInLine0;
                    case "ALSAAudioInLine1":
                        return EngineNode.ALSAAudioInLine1;
                    case "ALSAAudioIn12":
                        return EngineNode.ALSAAudioIn12;
                    case "ALSAAudioIn1":
                        return EngineNode.ALSAAudioIn1;
                    case "ALSAAudioIn2":
                        return EngineNode.ALSAAudioIn2;
                    case "ALSAAudioIn34":
                        return EngineNode.ALSAAudioIn34;
                    case "ALSAAudioIn3":
                        return EngineNode.ALSAAudioIn3;
                    case "ALSAAudioIn4":
                        return EngineNode.ALSAAudioIn4;
                    case "ALSAAudioIn56":
                        return EngineNode.ALSAAudioIn56;
                    case "ALSAAudioIn5":
                        return EngineNode.ALSAAudioIn5;
                    case "ALSAAudioIn6":
                        return EngineNode.ALSAAudioIn6;
                    case "ALSAAudioIn78":
                        return EngineNode.ALSAAudioIn78;
                    case "ALSAAudioIn7":
                        return EngineNode.ALSAAudioIn7;
                    case "ALSAAudioIn8":
                        return EngineNode.ALSAAudioIn8;
                    case "ALSAAudioIn90":
                        return EngineNode.ALSAAudioIn90;
                    case "ALSAAudioIn9":
                        return EngineNode.ALSAAudioIn9;
                    case "ALSAAudioIn10":
                        return EngineNode.ALSAAudioIn10;
                    case "ALSAAudioOut":
                        return EngineNode.ALSAAudioOut;
                    case "ALSAAudioOut12":
                        return EngineNode.ALSAAudioOut12;
                    case "ALSAAudioOut34":
                        return EngineNode.ALSAAudioOut34;
                    case "ALSAAudioOut56":
                        return EngineNode.ALSAAudioOut56;
                    case "ALSAAudioOut78":
                        return EngineNode.ALSAAudioOut78;
                    case "ALSAAudioOut90":
                        return EngineNode.ALSAAudioOut90;
                    case "DeltacastIn0":
                        return EngineNode.DeltacastIn0;
                    case "DeltacastIn1":
                        return EngineNode.DeltacastIn1;
                    case "DeltacastOut0":
                        return EngineNode.DeltacastOut0;
                    case "DeltacastOut1":
                        return EngineNode.DeltacastOut1;
                    case "AudioMixer":
                        return EngineNode.AudioMixer;
                    case "VideoMixer":
                        return EngineNode.VideoMixer;
                    case "MPEG2TSVideoOut":
                        return EngineNode.MPEG2TSVideoOut;
                    case "MPEG2TSAudioOut":
                        return EngineNode.MPEG2TSAudioOut;
                    case "AVMatrix2":
                        return EngineNode.AVMatrix2;
                    case "AVMatrix4":
                        return EngineNode.AVMatrix4;
                    case "AVMatrix8":
                        return EngineNode.AVMatrix8;
                    case "AVCapture":
                        return EngineNode.AVCapture;
                    case "AVServer":
                        return EngineNode.AVServer;
                    case "CharGenerator":
                        return EngineNode.CharGenerator;
                    case "Playout":
                        return EngineNode.Playout;
                    case "BlackMagicSDIIn0":
                        return EngineNode.BlackMagicSDIIn0;
                    case "BlackMagicSDIIn1":
                        return EngineNode.BlackMagicSDIIn1;
                    case "BlackMagicSDIOut0":
                        return EngineNode.BlackMagicSDIOut0;
                    case "BlackMagicSDIOut1":
                        return EngineNode.BlackMagicSDIOut1;
                    case "BlackMagicSDIIn2":
                        return EngineNode.BlackMagicSDIIn2;
                    case "BlackMagicSDIOut2":
                        return EngineNode.BlackMagicSDIOut2;
                    case "BlackMagicSDIIn3":
                        return EngineNode.BlackMagicSDIIn3;
                    case "BlackMagicSDIOut3":
                        return EngineNode.BlackMagicSDIOut3;
                    case "BlackMagicSDIIn4":
                        return EngineNode.BlackMagicSDIIn4;
                    case "BlackMagicSDIOut4":
                        return EngineNode.BlackMagicSDIOut4;
                    case "BlackMagicSDIIn5":
                        return EngineNode.BlackMagicSDIIn5;
                    case "BlackMagicSDIOut5":
                        return EngineNode.BlackMagicSDIOut5;
                    case "IntensityIn0":
                        return EngineNode.IntensityIn0;
                    case "IntensityOut0":
                        return EngineNode.IntensityOut0;
                    case "IntensityIn1":
                        return EngineNode.IntensityIn1;
                    case "IntensityOut1":
                        return EngineNode.IntensityOut1;
                    case "MiniRecorder0":
                        return EngineNode.MiniRecorder0;
                    case "MiniMonitor0":
                        return EngineNode.MiniMonitor0;
                    case "MiniRecorder1":
                        return EngineNode.MiniRecorder1;
                    case "MiniMonitor1":
                        return EngineNode.MiniMonitor1;
                    case "HDMIIn0":
                        return EngineNode.HDMIIn0;
                    case "HDMIIn1":
                        return EngineNode.HDMIIn1;
                    case "HDMIIn2":
                        return EngineNode.HDMIIn2;
                    case "HDMIIn3":
                        return EngineNode.HDMIIn3;
                    case "AspectRatioConverter":
                        return EngineNode.AspectRatioConverter;
                    case "A2DAudioConverter":
                        return EngineNode.A2DAudioConverter;
                    case "Analog2SDIConverter":
                        return EngineNode.Analog2SDIConverter;
                    case "HDMI2SDIConverter":
                        return EngineNode.HDMI2SDIConverter;
                    case "Clock":
                        return EngineNode.Clock;
                    case "Embedder":
                        return EngineNode.Embedder;
                    case "DeEmbedder":
                        return EngineNode.DeEmbedder;
                    case "Multiviewer":
                        return EngineNode.Multiviewer;
                    case "AudioSpectrumAnalyzer":
                        return EngineNode.AudioSpectrumAnalyzer;
                    case "Equalizer":
                        return EngineNode.Equalizer;
                    case "Stream":
                        return EngineNode.Stream;
                    case "V4L2In":
                        return EngineNode.V4L2In;
                    case "VideoQualityAnalyzer":
                        return EngineNode.VideoQualityAnalyzer;
                    case "VTG":
                        return EngineNode.VTG;
                    case "GraphicsInserter":
                        return EngineNode.GraphicsInserter;
                    // These upper-case names follow the same one-to-one spelling as the entries
                    // above; ModuleGroupId and both image methods have no case for them, so they
                    // reach each method's default branch.
                    case "UNICABLE2_COMMON_1400_314":
                        return EngineNode.UNICABLE2_COMMON_1400_314;
                    case "UNICABLE2_COMMON_1400_318":
                        return EngineNode.UNICABLE2_COMMON_1400_318;
                    case "UNICABLE2_COMMON_1400_614":
                        return EngineNode.UNICABLE2_COMMON_1400_614;
                    case "UNICABLE2_COMMON_1400_81418":
                        return EngineNode.UNICABLE2_COMMON_1400_81418;
                    case "SDI_VIDEO_PATTERN_1080":
                        return EngineNode.SDI_VIDEO_PATTERN_1080;
                    case "SDI_VIDEO_PATTERN_2":
                        return EngineNode.SDI_VIDEO_PATTERN_2;
                    case "SDI_VIDEO_PATTERN_4":
                        return EngineNode.SDI_VIDEO_PATTERN_4;
                    case "SDI_VIDEO_PATTERN_5":
                        return EngineNode.SDI_VIDEO_PATTERN_5;
                    case "SDI_VIDEO_DET":
                        return EngineNode.SDI_VIDEO_DET;
                    case "FOUR_IN_ONE":
                        return EngineNode.FOUR_IN_ONE;
                    case "FOUR_IN_FIVE":
                        return EngineNode.FOUR_IN_FIVE;
                    case "FOUR_SD":
                        return EngineNode.FOUR_SD;
                    case "FOUR_QUAD":
                        return EngineNode.FOUR_QUAD;
                    case "FOUR_HD_75":
                        return EngineNode.FOUR_HD_75;
                    case "FOUR_HD_50":
                        return EngineNode.FOUR_HD_50;
                    case "THREE_ONE":
                        return EngineNode.THREE_ONE;
                    case "THREE_FIVE":
                        return EngineNode.THREE_FIVE;
                    case "THREE_SD":
                        return EngineNode.THREE_SD;
                    case "THREE_QUAD":
                        return EngineNode.THREE_QUAD;
                    case "THREE_HD_75":
                        return EngineNode.THREE_HD_75;
                    case "THREE_HD_50":
                        return EngineNode.THREE_HD_50;
                    case "VIDEO_SYNC":
                        return EngineNode.VIDEO_SYNC;
                    case "VIDEO_SYNC_4":
                        return EngineNode.VIDEO_SYNC_4;
                    case "VIDEO_SYNC_418":
                        return EngineNode.VIDEO_SYNC_418;
                    case "VIDEO_SYNC_4_18":
                        return EngineNode.VIDEO_SYNC_4_18;
                    case "HD_SDI":
                        return EngineNode.HD_SDI;
                    case "HD_SDI_16":
                        return EngineNode.HD_SDI_16;
                    case "IP_DELAY":
                        return EngineNode.IP_DELAY;
                    case "IP_DELAY_4":
                        return EngineNode.IP_DELAY_4;

                    // Generic feeds into the other methods' defaults: ModuleGroupId gives it 2,
                    // ModulePaletteImage the Mixer92x73 bitmap and ModuleDiagramImage the
                    // Room150x100 bitmap.
                    default:
                        return EngineNode.Generic;
                }
            
        }

        /// <summary>
        /// Sorts a module name into a group number in two steps: the name is first turned into an
        /// EngineNode by ModuleLabelName, then the EngineNode is sorted. An unknown name therefore
        /// becomes Generic and lands in the default group, 2. Example: "HDMIIn2" gives HDMIIn2 and
        /// then 1, and "Equalizer" gives 2.
        /// </summary>
        public static int ModuleGroupId(String moduleName)
        {
            EngineNode module = ModuleLabelName(moduleName);
            switch (module)
            {
                case EngineNode.Room:
                case EngineNode.RoomInput:
                case EngineNode.RoomOutput:
                case EngineNode.VideoInput:
                case EngineNode.VideoOutput:
                case EngineNode.AudioInput:
                case EngineNode.AudioOutput:
                    // Group 0 holds the room node and the plain audio and video input and output
                    // endpoints.
                    return 0;

                case EngineNode.AudioTone:
                case EngineNode.ALSAAudioIn:
                case EngineNode.ALSAAudioInMic0:
                case EngineNode.ALSAAudioInMic1:
                case EngineNode.ALSAAudioInLine:
                case EngineNode.ALSAAudioInLine0:
                case EngineNode.ALSAAudioInLine1:
                case EngineNode.ALSAAudioIn12:
                case EngineNode.ALSAAudioIn1:
                case EngineNode.ALSAAudioIn2:
                case EngineNode.ALSAAudioIn34:
                case EngineNode.ALSAAudioIn3:
                case EngineNode.ALSAAudioIn4:
                case EngineNode.ALSAAudioIn56:
                case EngineNode.ALSAAudioIn5:
                case EngineNode.ALSAAudioIn6:
                case EngineNode.ALSAAudioIn78:
                case EngineNode.ALSAAudioIn7:
                case EngineNode.ALSAAudioIn8:
                case EngineNode.ALSAAudioIn90:
                case EngineNode.ALSAAudioIn9:
                case EngineNode.ALSAAudioIn10:
                case EngineNode.ALSAAudioOut:
                case EngineNode.ALSAAudioOut12:
                case EngineNode.ALSAAudioOut34:
                case EngineNode.ALSAAudioOut56:
                case EngineNode.ALSAAudioOut78:
                case EngineNode.ALSAAudioOut90:
                case EngineNode.DeltacastIn0:
                case EngineNode.DeltacastIn1:
                case EngineNode.DeltacastOut0:
                case EngineNode.DeltacastOut1:
                case EngineNode.BlackMagicSDIIn0:
                case EngineNode.BlackMagicSDIIn1:
                case EngineNode.BlackMagicSDIOut0:
                case EngineNode.BlackMagicSDIOut1:
                case EngineNode.BlackMagicSDIIn2:
                case EngineNode.BlackMagicSDIOut2:
                case EngineNode.BlackMagicSDIIn3:
                case EngineNode.BlackMagicSDIOut3:
                case EngineNode.BlackMagicSDIIn4:
                case EngineNode.BlackMagicSDIOut4:
                case EngineNode.BlackMagicSDIIn5:
                case EngineNode.BlackMagicSDIOut5:
                case EngineNode.IntensityIn0:
                case EngineNode.IntensityOut0:
                case EngineNode.IntensityIn1:
                case EngineNode.IntensityOut1:
                case EngineNode.MiniRecorder0:
                case EngineNode.MiniRecorder1:
                case EngineNode.MiniMonitor0:
                case EngineNode.MiniMonitor1:
                case EngineNode.HDMIIn0:
                case EngineNode.HDMIIn1:
                case EngineNode.HDMIIn2:
                case EngineNode.HDMIIn3:
                case EngineNode.MPEG2TSVideoOut:
                case EngineNode.MPEG2TSAudioOut:
                case EngineNode.AVCapture:
                case EngineNode.AVServer:
                case EngineNode.Stream:
                case EngineNode.V4L2In:
                    // Group 1 holds the numbered device inputs and outputs plus the capture,
                    // server, transport-stream, stream and V4L2In nodes.
                    return 1;

                case EngineNode.AudioMixer:
                case EngineNode.VideoMixer:
                case EngineNode.AVMatrix2:
                case EngineNode.AVMatrix4:
                case EngineNode.AVMatrix8:
                case EngineNode.CharGenerator:
                case EngineNode.Playout:
                case EngineNode.AspectRatioConverter:
                case EngineNode.A2DAudioConverter:
                case EngineNode.Analog2SDIConverter:
                case EngineNode.HDMI2SDIConverter:
                case EngineNode.Clock:
                case EngineNode.Multiviewer:
                case EngineNode.AudioSpectrumAnalyzer:
                case EngineNode.Equalizer:
                case EngineNode.VideoQualityAnalyzer:
                case EngineNode.VTG:
                case EngineNode.GraphicsInserter:
                    // Group 2 holds the mixing, routing, conversion, analysis and generation
                    // nodes. The same 2 also comes from the default branch.
                    return 2;
                case EngineNode.AVEditor:
                    // AVEditor is the only node given group 3.
                    return 3;
                // Every EngineNode not listed above also gets 2, including Embedder, DeEmbedder,
                // Generic and the upper-case names.
                default:
                    return 2;
            }
        }

        /// <summary>
        /// returns an image of the module
        /// </summary>
        public static Bitmap ModulePaletteImage(EngineNode module)
        {

            // Picks the bitmap shown for a node in the palette; many nodes share one image. The
            // plain AudioInput, AudioOutput, VideoInput and VideoOutput nodes, Generic and the
            // upper-case names have no case here and get the default Mixer92x73 image. The
            // Resources properties are read on each call.
            switch (module)
            {
                case EngineNode.AVEditor:
                    return Resources.AVEditor__192x152_;

                case EngineNode.Room:
                    return Resources.Room92x73;

                case EngineNode.RoomInput:
                    return Resources.Room_in;

                case EngineNode.RoomOutput:
                    return Resources.Room_out;

                case EngineNode.AudioTone:
                    return Resources.Audiotonegenerator__192x168_;

                // All ALSA input variants, whatever their channel numbering, share one audio
                // image.
                case EngineNode.ALSAAudioIn:
                case EngineNode.ALSAAudioInMic0:
                case EngineNode.ALSAAudioInMic1:
                case EngineNode.ALSAAudioInLine:
                case EngineNode.ALSAAudioInLine0:
                case EngineNode.ALSAAudioInLine1:
                case EngineNode.ALSAAudioIn12:
                case EngineNode.ALSAAudioIn1:
                case EngineNode.ALSAAudioIn2:
                case EngineNode.ALSAAudioIn34:
                case EngineNode.ALSAAudioIn3:
                case EngineNode.ALSAAudioIn4:
                case EngineNode.ALSAAudioIn56:
                case EngineNode.ALSAAudioIn5:
                case EngineNode.ALSAAudioIn6:
                case EngineNode.ALSAAudioIn78:
                case EngineNode.ALSAAudioIn7:
                case EngineNode.ALSAAudioIn8:
                case EngineNode.ALSAAudioIn90:
                case EngineNode.ALSAAudioIn9:
                case EngineNode.ALSAAudioIn10:
                    return Resources.Audio92x73;

                // The plain ALSA output and every numbered output variant below return the same
                // ALSAAudioOut bitmap.
                case EngineNode.ALSAAudioOut:
                    return Resources.ALSAAudioOut;

                    case EngineNode.ALSAAudioOut12:
                    return Resources.ALSAAudioOut;

                    case EngineNode.ALSAAudioOut34:
                    return Resources.ALSAAudioOut;

                    case EngineNode.ALSAAudioOut56:
                    return Resources.ALSAAudioOut;

                    case EngineNode.ALSAAudioOut78:
                    return Resources.ALSAAudioOut;

                    case EngineNode.ALSAAudioOut90:
                    return Resources.ALSAAudioOut;

                case EngineNode.DeltacastIn0:
                    return Resources.Video92x73;

                case EngineNode.DeltacastIn1:
                    return Resources.Video92x73;

                case EngineNode.DeltacastOut0:
                    return Resources.Display92x73;

                case EngineNode.DeltacastOut1:
                    return Resources.Display92x73;

                case EngineNode.IntensityIn0:
                    return Resources.Intensityin_92x73_;

                case EngineNode.IntensityOut0:
                    return Resources.Intensityout__92x73_;

                case EngineNode.IntensityIn1:
                    return Resources.Intensityin_92x73_;

                case EngineNode.IntensityOut1:
                    return Resources.Intensityout__92x73_;

                case EngineNode.BlackMagicSDIIn0:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIIn1:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIOut0:
                    return Resources.DeckLinkSDIOut__92x73_;

                case EngineNode.BlackMagicSDIOut1:
                    return Resources.DeckLinkSDIOut__92x73_;

                case EngineNode.BlackMagicSDIIn2:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIOut2:
                    return Resources.DeckLinkSDIOut__92x73_;

                case EngineNode.BlackMagicSDIIn3:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIOut3:
                    return Resources.DeckLinkSDIOut__92x73_;

                case EngineNode.BlackMagicSDIIn4:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIOut4:
                    return Resources.DeckLinkSDIOut__92x73_;

                case EngineNode.BlackMagicSDIIn5:
                    return Resources.DeckLinkSDIin_92x73_;

                case EngineNode.BlackMagicSDIOut5:
                    return Resources.DeckLinkSDIOut__92x73_;

                // Both MiniRecorder and both MiniMonitor nodes show the same MiniRecorder image.
                case EngineNode.MiniRecorder0:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniMonitor0:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniRecorder1:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniMonitor1:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.HDMIIn0:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn1:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn2:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn3:
                    return Resources.HDMIIn_192x168;

                case EngineNode.AudioMixer:
                    return Resources.Audiomixer192x192;

                case EngineNode.VideoMixer:
                    return Resources.Mixer92x73;

                case EngineNode.AVMatrix2:
                    return Resources.AVMatrix2_92x73_;

                case EngineNode.AVMatrix4:
                    return Resources.AVMatrix4_92x73_;

                case EngineNode.AVMatrix8:
                    return Resources.AVMatrix8_92x73_;

                case EngineNode.AVServer:
                    return Resources.AVServer;

                case EngineNode.AVCapture:
                    return Resources.AVCapture;

                case EngineNode.MPEG2TSVideoOut:
                    return Resources.AVMonitor92x73;

                case EngineNode.MPEG2TSAudioOut:
                    return Resources.MPEG2TSAudioOut;

                case EngineNode.Multiviewer:
                    return Resources.Multiviewer;

                case EngineNode.CharGenerator:
                    return Resources.Character_generator__92X73_;
                    case EngineNode.Playout:
                    return Resources.Playout;

                    case EngineNode.AspectRatioConverter:
                    return Resources.AspectRatio92x73;

                    case EngineNode.A2DAudioConverter:
                    return Resources.A2DAudioConverter;

                    case EngineNode.Analog2SDIConverter:
                    return Resources.Analog_SDI_Converter;

                    case EngineNode.HDMI2SDIConverter:
                    return Resources.HDMI_SDI_Converter;

                    case EngineNode.Clock:
                    return Resources.Clock;

                    case EngineNode.Embedder:
                    return Resources.Embedder;

                    case EngineNode.DeEmbedder:
                    return Resources.De_Embedder;

                    case EngineNode.AudioSpectrumAnalyzer:
                    return Resources.AudioSpectrumAnalyzer;

                    case EngineNode.Equalizer:
                    return Resources.Equalyzer;

                    case EngineNode.Stream:
                    return Resources.Stream;

                    // V4L2In has no image of its own and reuses the Intensity input image.
                    case EngineNode.V4L2In:
                    return Resources.Intensityin_92x73_;

                    case EngineNode.VideoQualityAnalyzer:
                    return Resources.VideoQualityAnalyzer;

                    case EngineNode.VTG:
                    return Resources.VTG;

                    case EngineNode.GraphicsInserter:
                    return Resources.Graphics_inserter_192x152;

                // Nodes without a case, Generic included, fall back to the video mixer image, so
                // an unknown module still gets a picture and never null.
                default:
                    return Resources.Mixer92x73;
            }
        }

        /// <summary>
        /// returns an image of the module
        /// </summary>
        public static Bitmap ModuleDiagramImage(EngineNode module)
        {
            // Picks the image for a node placed on the diagram, usually a different resource from
            // ModulePaletteImage for the same node, for example AVMatrix2 or CharGenerator. Unlike
            // the palette method, it has images for the plain audio and video input and output
            // nodes, shows all three room nodes with Room150x100, uses the playlist resource for
            // Playout, and falls back to Room150x100.
            switch (module)
            {
                case EngineNode.AVEditor:
                    return Resources.AVEditor__192x152_;

                case EngineNode.AudioTone:
                    return Resources.Audiotonegenerator__192x168_;

                case EngineNode.ALSAAudioIn:
                case EngineNode.ALSAAudioInMic0:
                case EngineNode.ALSAAudioInMic1:
                case EngineNode.ALSAAudioInLine:
                case EngineNode.ALSAAudioInLine0:
                case EngineNode.ALSAAudioInLine1:
                case EngineNode.ALSAAudioIn12:
                case EngineNode.ALSAAudioIn1:
                case EngineNode.ALSAAudioIn2:
                case EngineNode.ALSAAudioIn34:
                case EngineNode.ALSAAudioIn3:
                case EngineNode.ALSAAudioIn4:
                case EngineNode.ALSAAudioIn56:
                case EngineNode.ALSAAudioIn5:
                case EngineNode.ALSAAudioIn6:
                case EngineNode.ALSAAudioIn78:
                case EngineNode.ALSAAudioIn7:
                case EngineNode.ALSAAudioIn8:
                case EngineNode.ALSAAudioIn90:
                case EngineNode.ALSAAudioIn9:
                case EngineNode.ALSAAudioIn10:
                    // As in the palette, all ALSA input variants share the Audio92x73 bitmap.
                    return Resources.Audio92x73;

                case EngineNode.ALSAAudioOut:
                case EngineNode.ALSAAudioOut12:
                case EngineNode.ALSAAudioOut34:
                case EngineNode.ALSAAudioOut56:
                case EngineNode.ALSAAudioOut78:
                case EngineNode.ALSAAudioOut90:
                    // All ALSA output variants are grouped into one case here, giving the same
                    // result as the separate cases in ModulePaletteImage.
                    return Resources.ALSAAudioOut;

                case EngineNode.Room:
                    return Resources.Room150x100;

                case EngineNode.RoomInput:
                    return Resources.Room150x100;

                case EngineNode.RoomOutput:
                    return Resources.Room150x100;

                case EngineNode.AudioInput:
                    return Resources.Audioin__67x53_;

                case EngineNode.AudioOutput:
                    return Resources.Audioout__67x53_;

                case EngineNode.VideoInput:
                    return Resources.Videoin__67x53_;

                case EngineNode.VideoOutput:
                    return Resources.Videoout__67x53_;

                case EngineNode.DeltacastIn0:
                    return Resources.Video92x73;

                case EngineNode.DeltacastIn1:
                    return Resources.Video92x73;

                case EngineNode.DeltacastOut0:
                    return Resources.Display92x73;

                case EngineNode.DeltacastOut1:
                    return Resources.Display92x73;

                case EngineNode.AudioMixer:
                    return Resources.Audiomixer192x192;

                case EngineNode.VideoMixer:
                    return Resources.Mixer150x120;

                case EngineNode.AVMatrix2:
                    return Resources.AVMatrix2_192x152_;

                case EngineNode.AVMatrix4:
                    return Resources.AVMatrix4_192x152_;

                case EngineNode.AVMatrix8:
                    return Resources.AVMatrix8_108x186_;

                case EngineNode.AVServer:
                    return Resources.AVServer;

                case EngineNode.AVCapture:
                    return Resources.AVCapture;

                case EngineNode.Playout:
                    return Resources.Playlist__108x186__A;

                case EngineNode.MPEG2TSVideoOut:
                    return Resources.AVMonitor92x73;

                case EngineNode.MPEG2TSAudioOut:
                    return Resources.MPEG2TSAudioOut;

                case EngineNode.Multiviewer:
                    return Resources.Multiviewer;

                case EngineNode.BlackMagicSDIIn0:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIIn1:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIOut0:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.BlackMagicSDIOut1:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.BlackMagicSDIIn2:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIOut2:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.BlackMagicSDIIn3:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIOut3:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.BlackMagicSDIIn4:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIOut4:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.BlackMagicSDIIn5:
                    return Resources.DeckLinkSDIin_192x168_;

                case EngineNode.BlackMagicSDIOut5:
                    return Resources.DeckLinkSDIOut__192x168_;

                case EngineNode.CharGenerator:
                    return Resources.Character_generator__192x152_;

                case EngineNode.IntensityIn0:
                    return Resources.Intensityin_192x168_;

                case EngineNode.IntensityOut0:
                    return Resources.Intensityout__192x168_;

                case EngineNode.IntensityIn1:
                    return Resources.Intensityin_192x168_;

                case EngineNode.IntensityOut1:
                    return Resources.Intensityout__192x168_;

                case EngineNode.MiniRecorder0:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniMonitor0:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniRecorder1:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.MiniMonitor1:
                    return Resources.MiniRecorder_192x168_;

                case EngineNode.HDMIIn0:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn1:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn2:
                    return Resources.HDMIIn_192x168;

                case EngineNode.HDMIIn3:
                    return Resources.HDMIIn_192x168;

                case EngineNode.AspectRatioConverter:
                    return Resources.AspectRatio92x73;

                case EngineNode.A2DAudioConverter:
                    return Resources.A2DAudioConverter;

                case EngineNode.Analog2SDIConverter:
                    return Resources.Analog_SDI_Converter;

                case EngineNode.HDMI2SDIConverter:
                    return Resources.HDMI_SDI_Converter;

                case EngineNode.Clock:
                    return Resources.Clock;

                case EngineNode.Embedder:
                    return Resources.Embedder;

                case EngineNode.DeEmbedder:
                    return Resources.De_Embedder;

                case EngineNode.AudioSpectrumAnalyzer:
                    return Resources.AudioSpectrumAnalyzer;

                case EngineNode.Equalizer:
                    return Resources.Equalyzer;

                case EngineNode.Stream:
                    return Resources.Stream;

                // V4L2In again borrows the Intensity input image, in its diagram size.
                case EngineNode.V4L2In:
                    return Resources.Intensityin_192x168_;

                case EngineNode.VideoQualityAnalyzer:
                    return Resources.VideoQualityAnalyzer;

                case EngineNode.VTG:
                    return Resources.VTG;

                case EngineNode.GraphicsInserter:
                    return Resources.Graphics_inserter_192x152;

                // The diagram fallback differs from the palette one, so an unknown node looks
                // different in the two places.
                default:
                    return Resources.Room150x100;
            }
        }

        /// <summary>
        /// returns an image based on the name of the image
        /// </summary>
        public static Bitmap OtherImages(String name)
        {
            // Looks up an icon by a fixed, case-sensitive key. Several keys share one bitmap with
            // the node methods, such as the "little" input and output icons. Any other key,
            // including a different letter case, returns null, so callers must check for null
            // before using the result.
            switch (name)
            {
                case "blankIcon":
                    return Resources.blankIcon;

                case "activateConfig":
                    return Resources.activateConfig;

                case "importConfig":
                    return Resources.importConfig;
                    
                case "exportConfig":
                    return Resources.exportConfig;

                case "saveParams":
                    return Resources.saveParams;

                case "clearSavedParams":
                    return Resources.clearSavedParams;

                case "Engineer":
                    return Resources.Engineer55x55;

                case "Operator":
                    return Resources.Operator55x55;

                case "Play":
                    return Resources.Play;

                case "Pause":
                    return Resources.Pause;

                case "Rec":
                    return Resources.Rec;

                case "Stop":
                    return Resources.Stop;

                case "openFolder":
                    return Resources.OpenFolder;

                case "ChromaButton":
                    return Resources.chroma__60x60_;

                case "Italic":
                    return Resources.italic;

                case "Bold":
                    return Resources.bold;

                case "Underline":
                    return Resources.underline;

                case "FontColorIcon":
                    return Resources.font_color_icon;

                case "alignLeft":
                    return Resources.alignLeft;

                case "alignRight":
                    return Resources.alignRight;

                case "alignCenter":
                    return Resources.alignCenter;

                case "centerIcon":
                    return Resources.CenterIcon;

                case "editIcon":
                    return Resources.Edit;

                case "delete":
                    return Resources.delete;

                case "stopInstance":
                    return Resources.stopInstance;

                case "password":
                    return Resources.password;

                case "userManagement":
                    return Resources.userManagement;

                case "add":
                    return Resources.add;

                case "skip":
                    return Resources.skip;

                case "littleAudioInput":
                    return Resources.Audioin__67x53_;

                case "littleVideoInput":
                    return Resources.Videoin__67x53_;

                case "littleAudioOutput":
                    return Resources.Audioout__67x53_;

                case "littleVideoOutput":
                    return Resources.Videoout__67x53_;
                
                case "clearPlaylist":
                    return Resources.clearPlaylist;

                case "FORCED_EMERGENCY":
                    return Resources.UnforcedEmergency;

                case "EMERGENCY":
                    return Resources.emergency;

                case "EMERGENCYSMALL":
                    return Resources.emergencySmall;

                case "FORCED_EMERGENCYSMALL":
                    return Resources.UnforcedEmergencySmall;

                case "OK":
                    return Resources.ok;

                case "arrowUp":
                    return Resources.arrow_up;

                case "arrowDown":
                    return Resources.arrow_down;

                case "about":
                    return Resources.About__160x160_;

                default:
                    return null;
            }
        }

        /// <summary>
        /// returns an image based on the name of the image
        /// </summary>
        public static Bitmap MainFormIcons(String name)
        {
            // A separate key set for main-window commands; a key from OtherImages such as
            // "activateConfig" is not known here and returns null. "applyIcon" and
            // "userManagementIcon" give the same bitmaps as "activateConfig" and "userManagement"
            // in OtherImages.
            switch (name)
            {
                case "applyIcon":
                    return Resources.activateConfig;

                case "stopIcon":
                    return Resources.OpenActiveConfig;

                case "switchIcon":
                    return Resources.switchMode;

                case "configManagementIcon":
                    return Resources.configurationManagement;

                case "logout":
                    return Resources.logout;

                case "exit":
                    return Resources.Exit;

                case "userManagementIcon":
                    return Resources.userManagement;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the login flags from a command line into out values that start as null, or 0 for
        /// loadContext, so a flag that is absent keeps its default. Each known flag takes the next
        /// token as its value whatever that token looks like, and a later repeat of a flag
        /// overwrites the earlier value. Callers must give every flag a following value. Example:
        /// {"--server","srv","-v","--context","2"} sets server to "srv", prints "Unknown argument:
        /// -v" and sets loadContext to 2.
        /// </summary>
        public static void parseArguments(String[] args, out String username, out String password, out String server, out int loadContext)
        {
            username = null;
            password = null;
            server = null;
            loadContext = 0;
            if (args.Length > 0)
            {
                // The loop header does not advance i; each case moves it itself, by two for a flag
                // with its value and by one for an unknown token, so values are never read as
                // flags.
                for (int i = 0; i < args.Length; )
                {
                    switch (args[i])
                    {
                        case ARGUMENT_USERNAME:
                            {
                                username = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_PASSWORD:
                            {
                                password = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_SERVER:
                            {
                                server = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_CONTEXT:
                            {
                                // Convert.ToInt32 on a string parses with the current culture and
                                // throws FormatException for non-numeric text and
                                // OverflowException for numbers outside the int range.
                                loadContext = Convert.ToInt32(args[i + 1]);
                                i += 2;
                                break;
                            }
                        default:
                            {
                                // Unknown tokens are only written to the console and skipped one
                                // at a time, so a stray value after an unknown flag is reported as
                                // a separate unknown token.
                                Console.WriteLine("Unknown argument: " + args[i]);
                                i++;
                                break;
                            }
                    }
                }
            }
        }

        public static void parseVLCPlayerArguments(String[] args, out String name, out String ip, out String port, out int width, out int height, out int x, out int y)
        {
            name = null;
            ip = null;
            port = null;
            height = 0;
            width = 0;
            x = 0;
            y = 0;

            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; )
                {
                    switch (args[i])
                    {
                        case ARGUMENT_NAME:
                            {
                                name = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_IP:
                            {
                                ip = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_PORT:
                            {
                                port = args[i + 1];
                                i += 2;
                                break;
                            }
                        case ARGUMENT_WIDTH:
                            {
                                // The numeric settings use the same current-culture
                                // Convert.ToInt32 parsing as --context, with the same
                                // FormatException on text that is not a number.
                                width = Convert.ToInt32(args[i + 1]);
                                i += 2;
                                break;
                            }
                        case ARGUMENT_HEIGHT:
                            {
                                height = Convert.ToInt32(args[i + 1]);
                                i += 2;
                                break;
                            }
                        case ARGUMENT_X:
                            {
                                x = Convert.ToInt32(args[i + 1]);
                                i += 2;
                                break;
                            }
                        case ARGUMENT_Y:
                            {
                                y = Convert.ToInt32(args[i + 1]);
                                i += 2;
                                break;
                            }
                        default:
                            {
                                Console.WriteLine("Unknown argument: " + args[i]);
                                i++;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// True when the token starts with the two-character "--" prefix, compared ordinally; "--"
        /// alone counts. The length test runs first so that Substring(0, 2) is never called on ""
        /// or "-", where it would throw ArgumentOutOfRangeException.
        /// </summary>
        public static bool isNamedArgument(String str)
        {
            return str.Length >= 2 && str.Substring(0, 2) == NAMED_ARGUMENT_PREFIX;
        }

        /// <summary>
        /// Convert RGB to YUV based on ITU-R BT.601 (SD) or BT.709 (HD). Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="R">Value Red [0, 255]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <returns>Luma [16, 235]</returns>
        public static int RGBToYUV(int R, int G, int B, bool HD, out int U, out int V)
        {
            // Chooses the BT.709 coefficients when HD is true and BT.601 otherwise. Luma is the
            // return value and the two chroma values come back through out parameters, the same
            // layout as the two methods it calls.
            if (HD)
                return RGBToYUV_HD(R, G, B, out U, out V);
            else
                return RGBToYUV_SD(R, G, B, out U, out V);
        }

        /// <summary>
        /// Convert YUV to RGB based on ITU-R BT.601 (SD) or BT.709 (HD). Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="Y">Luma [16, 235]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <returns>Value Red [0, 255]</returns>
        public static int YUVToRGB(int Y, int U, int V, bool HD, out int G, out int B)
        {
            // The reverse dispatch: red is the return value, green and blue come back through out
            // parameters, and HD selects between the BT.709 and BT.601 inverse.
            if (HD)
                return YUVToRGB_HD(Y, U, V, out G, out B);
            else
                return YUVToRGB_SD(Y, U, V, out G, out B);
        }

        /// <summary>
        /// Convert RGB to YUV based on ITU-R BT.601. Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="R">Value Red [0, 255]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <returns>Luma [16, 235]</returns>
        public static int RGBToYUV_SD(int R, int G, int B, out int U, out int V)
        {
            // Offset 16 lifts luma to the bottom of the studio range and 128 centres chroma.
            // Math.Round rounds halves to even. Worked example: white 255,255,255 gives
            // 0.859*255+16 = 235.045, so 235, with U = V = 128; red 255,0,0 gives Y 82, U 90 and V
            // 240. Results are not clamped, so inputs outside 0..255 go outside the documented
            // ranges.
            int Y = (int)Math.Round(0.257 * R + 0.504 * G + 0.098 * B + 16);
            U = (int)Math.Round(-0.148 * R - 0.291 * G + 0.439 * B + 128);
            V = (int)Math.Round(0.439 * R - 0.368 * G - 0.071 * B + 128);

            return Y;
        }

        /// <summary>
        /// Convert RGB to YUV based on ITU-R BT.709. Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="R">Value Red [0, 255]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <returns>Luma [16, 235]</returns>
        public static int RGBToYUV_HD(int R, int G, int B, out int U, out int V)
        {
            // BT.709 weights green more heavily than BT.601 does. The luma weights still add up to
            // 0.859, so white still gives 235. Red 255,0,0 gives Y = 46.665+16, so 63, U =
            // 128-25.755, so 102, and V 240.
            int Y = (int)Math.Round(0.183 * R + 0.614 * G + 0.062 * B + 16);
            U = (int)Math.Round(-0.101 * R - 0.339 * G + 0.439 * B + 128);
            V = (int)Math.Round(0.439 * R - 0.399 * G - 0.040 * B + 128);

            return Y;
        }

        /// <summary>
        /// Convert YUV to RGB based on ITU-R BT.601. Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="Y">Luma [16, 235]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <returns>Value Red [0, 255]</returns>
        public static int YUVToRGB_SD(int Y, int U, int V, out int G, out int B)
        {
            // The (int) casts truncate toward zero instead of rounding, and nothing is clamped.
            // Red encoded as 82,90,240 decodes to R = 76.824+178.752 = 255.576, so 255, G = 0.664,
            // so 0, and B = 0.178, so 0. White 235,128,128 decodes to 1.164*219 = 254.916, so 254
            // on each channel. Out-of-gamut input can give values above 255 or below 0.
            int R = (int)(1.164 * (Y - 16) + 1.596 * (V - 128));
            G = (int)(1.164 * (Y - 16) - 0.813 * (V - 128) - 0.392 * (U - 128));
            B = (int)(1.164 * (Y - 16) + 2.017 * (U - 128));
            return R;
        }

        /// <summary>
        /// Convert YUV to RGB based on ITU-R BT.709. Y range is [16, 235]; U,V range is [16, 240].
        /// </summary>
        /// <param name="Y">Luma [16, 235]</param>
        /// <param name="U">Chroma [16, 240]</param>
        /// <param name="V">Chroma [16, 240]</param>
        /// <param name="G">Value Green [0, 255]</param>
        /// <param name="B">Value Blue [0, 255]</param>
        /// <returns>Value Red [0, 255]</returns>
        public static int YUVToRGB_HD(int Y, int U, int V, out int G, out int B)
        {
            // Same truncating, unclamped scheme with BT.709 inverse coefficients. Red encoded as
            // 63,102,240 gives R = 54.708+200.816, so 255, G = 0.55, so 0, and B = -0.204, which
            // truncates toward zero to 0.
            int R = (int)(1.164 * (Y - 16) + 1.793 * (V - 128));
            G = (int)(1.164 * (Y - 16) - 0.213 * (U - 128) - 0.533 * (V - 128));
            B = (int)(1.164 * (Y - 16) + 2.112 * (U - 128));
            return R;
        }

        /// <summary>
        /// An empty string counts as 0. Otherwise the text is parsed with invariant number rules,
        /// so "1.5" gives 1.5 whatever culture the machine uses. Non-numeric text throws
        /// FormatException.
        /// </summary>
        public static Double convertToDouble(String value)
        {
            return (value.Equals(String.Empty)) ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Turning a double into a double gives the value back unchanged, so the helpers below that
        /// call it on a double get their argument as is.
        /// </summary>
        public static Double convertToDouble(Double value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Every int fits exactly in a double, so no rounding occurs here.
        /// </summary>
        public static Double convertToDouble(int value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Formats with three decimals and a "." separator regardless of machine culture, for
        /// example 1234.5 becomes "1234.500" and 0 becomes "0.000".
        /// </summary>
        public static String convertDoubleToString(double value)
        {
            return convertToDouble(value).ToString(DoubleFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert.ToInt32 on a double rounds to the nearest integer with halves going to the even
        /// neighbour, so 2.5 gives 2, 3.5 gives 4 and -1.5 gives -2; values outside the int range
        /// throw OverflowException.
        /// </summary>
        public static Int32 convertDoubleToInt32(double value)
        {
            return convertToInt32(convertToDouble(value));
        }

        /// <summary>
        /// An empty string gives 0 directly; other text is parsed as an invariant-culture double
        /// and then rounded, so "2.7" gives 3 and "2.5" gives 2.
        /// </summary>
        public static Int32 convertDoubleToInt32(String value)
        {
            if (value.Equals(String.Empty))
                return 0;

            return convertToInt32(convertToDouble(value));
        }

        /// <summary>
        /// The result is widened to Int32, but the value must fit Int16 after rounding: "40000"
        /// throws OverflowException, while "-32768" returns -32768. An empty string returns 0.
        /// </summary>
        public static Int32 convertStringToInt16(String value )
        {
            if (value.Equals(String.Empty))
                return 0;

            return convertToInt16(convertToDouble(value));
        }

        /// <summary>
        /// Rounds half to even like convertDoubleToInt32, but with the narrower Int16 range, so
        /// 32767.4 gives 32767 and 32767.6 throws OverflowException.
        /// </summary>
        public static Int32 convertDoubleToInt16(double value) 
        {
            return convertToInt16(convertToDouble(value));
        }

        /// <summary>
        /// Gives the same result as convertStringToInt16, written as one conditional expression: an
        /// empty string gives 0, other text is parsed invariantly, rounded and range-checked
        /// against Int16.
        /// </summary>
        public static Int32 convertToInt16(String value)
        {
            return (value.Equals(String.Empty)) ? 0 : Convert.ToInt16(convertToDouble(value));
        }

        /// <summary>
        /// Convert.ToInt16 rounds half to even and throws OverflowException outside -32768..32767;
        /// the short result is then widened to Int32.
        /// </summary>
        public static Int32 convertToInt16(double value)
        {
            return Convert.ToInt16(value);
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 0.5 gives 0 and 1.5 gives 2, and throws
        /// OverflowException outside the Int32 range; the convert helpers that produce an Int32 end
        /// here.
        /// </summary>
        public static Int32 convertToInt32(double value) 
        {
            return Convert.ToInt32(value);
        }  

        /// <summary>
        /// An empty string gives 0; other text goes through the invariant-culture double parse and
        /// is then rounded, so "7.5" gives 8 and "6.5" gives 6.
        /// </summary>
        public static Int32 convertToInt32(String value) 
        {
            return (value.Equals(String.Empty)) ? 0 : Convert.ToInt32(convertToDouble(value));
        }                
    }
}
