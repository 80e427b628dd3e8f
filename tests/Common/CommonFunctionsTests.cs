/*
 * Checks the static helpers in CommonFunctions by pairing inputs with expected outputs. It covers
 * argument parsing, id generation, time and frame-rate maths, video mode and input format strings,
 * colour conversions, culture-invariant number parsing, module name mapping and embedded images.
 * The tests share no state.
 */
using System;
using System.Globalization;
using System.Linq;
using LabMUStudio_Common.Utils;
using Xunit;

namespace LorbeDex.Tests.Common
{
    public class CommonFunctionsTests
    {
        [Fact]
        public void ParseArgumentsReadsLoginOptionsAndSkipsUnknownOnes()
        {
            // The unknown --bogus and its value are skipped, and the options after them are still
            // read.
            CommonFunctions.parseArguments(new[] { "--username", "admin", "--bogus", "x", "--password", "pw", "--server", "http://127.0.0.1:8080", "--context", "3" },
                out string user, out string password, out string server, out int context);
            Assert.Equal(("admin", "pw", "http://127.0.0.1:8080", 3), (user, password, server, context));

            // With no arguments the strings stay null and the context stays 0.
            CommonFunctions.parseArguments(new string[0], out user, out password, out server, out context);
            Assert.Equal((null, null, null, 0), (user, password, server, context));
        }

        [Fact]
        public void GenerateIdGivesDistinctHexIds()
        {
            string a = CommonFunctions.GenerateId(), b = CommonFunctions.GenerateId();
            Assert.NotEqual(a, b);
            Assert.True(long.TryParse(a, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _));
        }

        [Fact]
        public void TimeAndFrameConversions()
        {
            // 3725 seconds is 1 hour (3600), 2 minutes (120) and 5 seconds. The 5 is returned, and
            // the hours and minutes come back through the out values.
            Assert.Equal(5, CommonFunctions.getTime(3725, out int h, out int m));
            Assert.Equal((1, 2), (h, m));
            // 86400 seconds is one day after the Unix epoch. Comparing in UTC keeps the check
            // independent of the machine's time zone.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), CommonFunctions.UNIXtoDateTime(86400).ToUniversalTime());
            Assert.Equal(25, CommonFunctions.getFrameRateFromMode(Mode.modePAL));
            Assert.Equal(50, CommonFunctions.getFrameRateFromMode(Mode.mode720p50));
            // 1080i50 gives 25 while 720p50 gives 50, and Mode.all also gives 25.
            Assert.Equal(25, CommonFunctions.getFrameRateFromMode(Mode.mode1080i50));
            Assert.Equal(25, CommonFunctions.getFrameRateFromMode(Mode.all));
        }

        [Fact]
        public void ModeStringsRoundTripAndGiveTheResolution()
        {
            foreach (var (mode, text, index, w, hgt) in new[] { (Mode.modePAL, "PAL", 0, 720, 576), (Mode.mode720p50, "720p50", 1, 1280, 720), (Mode.mode1080i50, "1080i50", 2, 1920, 1080) })
            {
                Assert.Equal(text, CommonFunctions.Mode2String(mode));
                Assert.Equal(mode, CommonFunctions.String2Mode(text));
                Assert.Equal((index, w, hgt), (CommonFunctions.Mode2int(mode), CommonFunctions.getWidthFromResolution(mode), CommonFunctions.getHeightFromResolution(mode)));
            }
            // Mode.all has no text, and an unrecognised string such as 1080p falls back to PAL.
            Assert.Equal("", CommonFunctions.Mode2String(Mode.all));
            Assert.Equal(Mode.modePAL, CommonFunctions.String2Mode("1080p"));
        }

        [Fact]
        public void InputFormatStringsRoundTripWithComboIndexes()
        {
            foreach (InputFormat f in Enum.GetValues(typeof(InputFormat)))
                Assert.Equal(f, CommonFunctions.String2InputFormat(CommonFunctions.InputFormat2String(f), true, out _, out _));

            // The bool argument changes only the second out value here: 2 when true and 1 when
            // false.
            Assert.Equal(InputFormat.HD1080toPALAnamorphic, CommonFunctions.String2InputFormat("HD1080toPALAnamorphic", true, out int mode, out int index));
            Assert.Equal((2, 2), (mode, index));
            CommonFunctions.String2InputFormat("HD1080toPALAnamorphic", false, out mode, out index);
            Assert.Equal((2, 1), (mode, index));
            // Unrecognised text gives PAL with both out values 0.
            Assert.Equal(InputFormat.PAL, CommonFunctions.String2InputFormat("nonsense", true, out mode, out index));
            Assert.Equal((0, 0), (mode, index));
        }

        [Fact]
        public void RgbYuvConversionsForSdAndHd()
        {
            // White maps to Y 235 and black to Y 16, with U and V at 128. Red's 82, 90 and 240 are
            // the BT.601 studio-range values.
            Assert.Equal(235, CommonFunctions.RGBToYUV(255, 255, 255, false, out int u, out int v));
            Assert.Equal((128, 128), (u, v));
            Assert.Equal(16, CommonFunctions.RGBToYUV(0, 0, 0, true, out u, out v));
            Assert.Equal((128, 128), (u, v));
            Assert.Equal(82, CommonFunctions.RGBToYUV(255, 0, 0, false, out u, out v));
            Assert.Equal((90, 240), (u, v));
            // Converting back, 235,128,128 gives 254 on each channel. Results are not clamped:
            // 16,16,16 with the flag set gives -200.
            Assert.Equal(254, CommonFunctions.YUVToRGB(235, 128, 128, false, out int g, out int b));
            Assert.Equal((254, 254), (g, b));
            Assert.Equal(-200, CommonFunctions.YUVToRGB(16, 16, 16, true, out g, out b));
        }

        [Fact]
        public void NumberConversionsUseInvariantCulture()
        {
            // Three decimals with a dot separator, whatever the current culture.
            Assert.Equal("1234.568", CommonFunctions.convertDoubleToString(1234.5678));
            Assert.Equal(1.5, CommonFunctions.convertToDouble("1.5"));
            // 2.5 yields 2, and an empty string yields 0 instead of throwing. 40000 is above
            // Int16's 32767, so that conversion overflows.
            Assert.Equal(2, CommonFunctions.convertToInt32("2.5"));
            Assert.Equal(0, CommonFunctions.convertToInt32(""));
            Assert.Throws<OverflowException>(() => CommonFunctions.convertStringToInt16("40000"));
        }

        [Fact]
        public void ModuleNamesMapToEngineNodesAndPaletteGroups()
        {
            // Names match only in their exact case, so avmatrix4 and null both give Generic.
            Assert.Equal(EngineNode.AV_MATRIX_4, CommonFunctions.ModuleLabelName("AVMatrix4"));
            Assert.Equal(EngineNode.VIDEO_SERVER, CommonFunctions.ModuleLabelName("AVServer"));
            Assert.Equal(EngineNode.FOUR_SD, CommonFunctions.ModuleLabelName("FOUR_SD"));
            Assert.Equal(EngineNode.Generic, CommonFunctions.ModuleLabelName("avmatrix4"));
            Assert.Equal(EngineNode.Generic, CommonFunctions.ModuleLabelName(null));

            // An unknown module name shares group 2 with AudioMixer.
            Assert.Equal(new[] { 0, 1, 2, 3, 2 }, new[] { "RoomInput", "AVCapture", "AudioMixer", "AVEditor", "Unknown" }.Select(CommonFunctions.ModuleGroupId));
        }

        [Fact]
        public void ModuleImagesLoadFromTheEmbeddedResources()
        {
            // Images come from embedded resources, and an unknown name gives null instead of
            // throwing.
            Assert.NotNull(CommonFunctions.ModulePaletteImage(EngineNode.AudioMixer));
            Assert.NotNull(CommonFunctions.ModuleDiagramImage(EngineNode.Generic));
            Assert.NotNull(CommonFunctions.MainFormIcons("exit"));
            Assert.Null(CommonFunctions.OtherImages("noSuchImage"));
        }
    }
}
