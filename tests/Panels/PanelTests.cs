/*
 * Opens each module's panel through PanelStudio, as a double click on its shape does, and drives
 * the panel's private handlers with Call while checking the parameter values the server holds.
 * studio.Set seeds a parameter before opening and studio.Value reads one back. studio.Push changes
 * a parameter through a second session and is given a condition on the panel that shows the change
 * arrived. Panels that start an outside program get a shell script in its place, which writes its
 * arguments to a temporary file. Most tests end with AssertClosesAndUnsubscribes, which needs the
 * panel still open and subscribed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.UI;
using LorbeDex.UI.Modules;
using Xunit;
using static LorbeDex.Tests.Panels.PanelStudio;

namespace LorbeDex.Tests.Panels
{
    /// <summary>
    /// Each panel opened from the room diagram as a double click does, driven through its own
    /// handlers against the lms stand-in; a second session changes the module as another client.
    /// </summary>
    public class PanelTests
    {
        /// <summary>Closing a panel ends its subscription, so the server has none left to end, and a
        /// double click opens a new one.</summary>
        static void AssertClosesAndUnsubscribes(PanelStudio studio, ShapePanel panel, string module)
        {
            // Close, then one pass of DoEvents, so the form is disposed before IsDisposed is
            // checked.
            panel.Close();
            Application.DoEvents();
            Assert.True(panel.IsDisposed);
            // FAIL means the server has no subscription left for this module, so closing the panel
            // ended it.
            Assert.Equal(ServiceResult.FAIL, studio.Server.LabMUStudioService.unSubscribeObjectChanges(studio.Server.SessionID, studio.Module(module).ModuleId));
            ShapePanel again = studio.Open(module);
            // The reopened panel must be a live new form, not the closed one.
            Assert.False(again == null || again.IsDisposed || again == panel);
            again.Close();
        }

        /// <summary>A script in place of an outside program: it writes its arguments to the output file.</summary>
        static void Script(string path, string output)
        {
            // The script overwrites output with its arguments joined by spaces plus a newline.
            // With no arguments it writes a bare newline, which the AVEditor test expects.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > " + output + "\n");
            // Made executable with chmod and waited on so the panel can start it at once. This
            // relies on a host with /bin/sh and chmod.
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
        }

        static string WaitForText(string file)
        {
            // Tries up to 200 times with 10 ms sleeps, about two seconds, for the file to exist
            // and be non-empty. It returns whatever is there, or an empty string if the file never
            // appeared.
            for (int i = 0; i < 200 && (!File.Exists(file) || new FileInfo(file).Length == 0); i++)
                Thread.Sleep(10);
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        [Fact]
        public void MPEG2TSOutStartsThePlayerOnTheModuleAddressOrWarnsWithoutIt()
        {
            // The player is looked for in a VLC folder beside the application's assembly. The test
            // creates that folder through Script and deletes it again in finally.
            string player = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "VLC"), output = Path.GetTempFileName();
            using (var studio = new PanelStudio())
                try
                {
                    // With no player there, Open returns null because no panel form opens, and
                    // ErrorVLC is shown.
                    Assert.Null(studio.Open("MPEG2TSVideoOut"));
                    Assert.Equal(new[] { Text("Messages", "ErrorVLC") }, studio.Messages);

                    studio.Messages.Clear();
                    Script(Path.Combine(player, "vlc.exe"), output);
                    // With port_number set to 5004, the script receives a udp address on loopback
                    // and that port, followed by mpeg2tsvideoout and --ignore-config. No message
                    // is shown.
                    studio.Set("MPEG2TSVideoOut", "port_number", "5004");
                    Assert.Null(studio.Open("MPEG2TSVideoOut"));
                    Assert.StartsWith("udp://@127.0.0.1:5004/    mpeg2tsvideoout --ignore-config", WaitForText(output));
                    Assert.Empty(studio.Messages);
                }
                finally
                {
                    Directory.Delete(player, true);
                    File.Delete(output);
                }
        }

        [Fact]
        public void AVEditorStartsTheProgramSetInTheSettingsOrSaysWhyNot()
        {
            // The application's Settings are reached by reflection. AVEditorUserPath is reset to
            // empty in finally so that later tests see no user path.
            object settings = typeof(MainForm).Assembly.GetType("LorbeDex.Properties.Settings").GetProperty("Default").GetValue(null);
            PropertyInfo path = settings.GetType().GetProperty("AVEditorUserPath");
            // A unique temporary path that does not exist until Script writes it.
            string editor = Path.Combine(Path.GetTempPath(), "aveditor-" + Guid.NewGuid().ToString("N")), output = Path.GetTempFileName();
            using (var studio = new PanelStudio())
                try
                {
                    // No path set and no installer to ask: the editor can't be found.
                    Assert.Null(studio.Open("AVEditor"));
                    // With neither a user path nor an installer to ask, the only message is that
                    // AVEditor could not be launched.
                    Assert.Equal(new[] { "Could not launch AVEditor" }, studio.Messages);

                    studio.Messages.Clear();
                    path.SetValue(settings, editor);
                    // A user path that points nowhere gives the broken-path message followed by
                    // the settings label.
                    Assert.Null(studio.Open("AVEditor"));
                    Assert.Equal(new[] { "AVEditor local path is broken", Text("Labels", "AVEditorSettings") }, studio.Messages);

                    studio.Messages.Clear();
                    // Once the script exists at that path, opening starts it with no arguments, so
                    // output holds only a newline.
                    Script(editor, output);
                    Assert.Null(studio.Open("AVEditor"));
                    Assert.Equal("\n", WaitForText(output));
                    Assert.Empty(studio.Messages);

                    // No user path: with no Windows Installer to ask, the module's server_path is started.
                    path.SetValue(settings, "");
                    // Deleted so that WaitForText waits for the next run instead of reading the
                    // previous one.
                    File.Delete(output);
                    // With the user path emptied, the module's server_path is the program that
                    // gets started.
                    studio.Set("AVEditor", "server_path", editor);
                    Assert.Null(studio.Open("AVEditor"));
                    Assert.Equal("\n", WaitForText(output));
                    Assert.Empty(studio.Messages);
                }
                finally
                {
                    path.SetValue(settings, "");
                    File.Delete(editor);
                    File.Delete(output);
                }
        }

        [Theory]
        [InlineData("Embedder", typeof(GenericPanel), "delay")]
        [InlineData("VideoMixer", typeof(VideoMixer), "mix")]
        [InlineData("Playout", typeof(Playout), "playlist")]
        [InlineData("Clock", typeof(Clock), "offset")]
        [InlineData("Equalizer", typeof(Equalizer), "mid")]
        [InlineData("AudioSpectrumAnalyzer", typeof(AudioSpectrumAnalyzer), "bands")]
        public void GenericPanelShowsSendsAndPollsTheModuleParameters(string module, Type panelType, string param)
        {
            // Each row names a module, the panel type it must open as, and one of its parameters.
            // Embedder opens the base GenericPanel type itself.
            using (var studio = new PanelStudio())
            {
                // The seeded 7 must appear in that parameter's text box when the panel opens.
                studio.Set(module, param, "7");
                ShapePanel panel = studio.Open(module);
                Assert.IsType(panelType, panel);
                TextBox box = Get<Dictionary<string, TextBox>>(panel, "_parameterTextBoxes")[param];
                Assert.Equal("7", box.Text);

                box.Text = "12";
                // The new button sends the box's edited text, 12, to the server.
                Call(panel, "newButton_Click", null, EventArgs.Empty);
                Assert.Equal("12", studio.Value(module, param));

                // A value pushed by the other session reaches the box with no call from the test.
                studio.Push(module, param, "3", () => box.Text == "3");
                Assert.Equal("3", box.Text);
                AssertClosesAndUnsubscribes(studio, panel, module);
            }
        }

        [Fact]
        public void AVServerPlaysLoopsJogsAndFollowsThePositions()
        {
            using (var studio = new PanelStudio())
            {
                studio.Set("AVServer", "fileName", "clip.avi");
                studio.Set("AVServer", "loop", "1");
                // The duration is 500 and the marks are 100 and 400. At open, the slider's maximum
                // follows the duration, and the module keeps the marks as they were.
                foreach (var mark in new[] { ("duration", "500"), ("frameInit", "100"), ("frameEnd", "400") })
                    studio.Set("AVServer", mark.Item1, mark.Item2);
                ShapePanel panel = studio.Open("AVServer");
                TrackBar progress = Get<TrackBar>(panel, "_progressTrackBar");
                Assert.Equal(500, progress.Maximum);
                Assert.Equal(new[] { "100", "400" }, new[] { studio.Value("AVServer", "frameInit"), studio.Value("AVServer", "frameEnd") });
                Assert.Equal("clip.avi", Get<TextBox>(panel, "_fileNameTextBox").Text);
                CheckBox loop = Get<CheckBox>(panel, "_loopCheckBox");
                Assert.True(loop.Checked);

                // The file is chosen among the server's AV files.
                string media = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "media-" + Guid.NewGuid().ToString("N"))).FullName;
                File.WriteAllText(Path.Combine(media, "news.mxf"), "");
                // The temporary folder serves as the server's media folder. The answer picks its
                // first file and presses OK. The folder is deleted as soon as the dialog call
                // returns.
                studio.MediaFolder = media;
                studio.Answer = form =>
                {
                    ListBox files = Get<ListBox>(form, "_fileList");
                    if (files.Items.Count > 0)
                    {
                        files.SelectedIndex = 0;
                        Call(form, "_okButton_Click", null, EventArgs.Empty);
                    }
                    return true;
                };
                Call(panel, "_openFolderButton_Click", null, EventArgs.Empty);
                Directory.Delete(media, true);
                // The chosen file is sent as the open parameter and shown in the file box.
                Assert.Equal("news.mxf", studio.Value("AVServer", "open"));
                Assert.Equal("news.mxf", Get<TextBox>(panel, "_fileNameTextBox").Text);

                // Unchecking loop sends 0 at once, with no apply.
                loop.Checked = false;
                Assert.Equal("0", studio.Value("AVServer", "loop"));
                // The same button toggles between PLAY and PAUSE.
                Call(panel, "_playPauseButton_Click", null, EventArgs.Empty);
                Assert.Equal("PLAY", studio.Value("AVServer", "status"));
                Call(panel, "_playPauseButton_Click", null, EventArgs.Empty);
                Assert.Equal("PAUSE", studio.Value("AVServer", "status"));
                // Ctrl+Alt+2 is sent as PLAY_BWD_2; the stop button then sends STOP.
                Call(panel, "AVServer_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.D2));
                Assert.Equal("PLAY_BWD_2", studio.Value("AVServer", "status"));
                Call(panel, "_stopButton_Click", null, EventArgs.Empty);
                Assert.Equal("STOP", studio.Value("AVServer", "status"));

                // The module's marks are kept at open; a new duration alone sets the slider's range and resets the marks to the whole clip.
                studio.Push("AVServer", "duration", "600", () => progress.Maximum == 600);
                Assert.Equal(new[] { "0", "600" }, new[] { studio.Value("AVServer", "frameInit"), studio.Value("AVServer", "frameEnd") });

                // An in mark set on its picker is sent; the picker ends at the out mark, so the in mark never passes it.
                DateTimeFrames init = Get<DateTimeFrames>(panel, "_initDateTimeFrames");
                // Setting the frames box to 10 sends frameInit 10 at once.
                init._framesUpDown.Value = 10;
                Assert.Equal("10", studio.Value("AVServer", "frameInit"));
                // Setting the time picker to its MaxDate gives 600 frames, the out mark, and no
                // more.
                init._dateTimePicker.Value = init._dateTimePicker.MaxDate;
                Assert.Equal("600", studio.Value("AVServer", "frameInit"));
                Assert.Equal(600, init.GetTotalFramesValue());

                // A position past the end is shown at the end; a step forward from there is not taken.
                studio.Push("AVServer", "framePos", "900", () => progress.Value == 600);
                // framePos 900 lies past the duration of 600, so the slider shows 600.
                Assert.Equal(600, progress.Value);
                // Ctrl+Shift+Right at the end sends nothing, so framePos stays 900.
                // Ctrl+Shift+Left then steps from the shown 600 to 599, not from 900.
                Call(panel, "AVServer_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Right));
                Assert.Equal("900", studio.Value("AVServer", "framePos"));
                Call(panel, "AVServer_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Left));
                Assert.Equal("599", studio.Value("AVServer", "framePos"));

                // Marking in at the position keeps the out mark; marking out before the in mark moves the in mark to 0.
                Call(panel, "_fixInitBtn_Click", null, EventArgs.Empty);
                // Marking in at 599 keeps the out mark at 600.
                Assert.Equal(new[] { "599", "600" }, new[] { studio.Value("AVServer", "frameInit"), studio.Value("AVServer", "frameEnd") });
                studio.Push("AVServer", "framePos", "100", () => progress.Value == 100);
                // Marking out at 100 falls before the in mark at 599, so the in mark moves to 0
                // and the marks become 0 to 100.
                Call(panel, "_fixEndBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "0", "100" }, new[] { studio.Value("AVServer", "frameInit"), studio.Value("AVServer", "frameEnd") });
                AssertClosesAndUnsubscribes(studio, panel, "AVServer");
            }
        }

        [Fact]
        public void FormatConverterSendsTheChosenConversionAndOffersNoHDModeWithoutLicence()
        {
            using (var studio = new PanelStudio())
            {
                // The seeded format selects mode 1, aspect 0 and conversion 1 in the three combos.
                // Only two modes are offered, since there is no HD licence.
                studio.Set("AspectRatioConverter", "aspect_ratio_format", "14:9_pillarbox_out_16:9");
                ShapePanel panel = studio.Open("AspectRatioConverter");
                ComboBox mode = Get<ComboBox>(panel, "_outputFormatCombo"), aspect = Get<ComboBox>(panel, "_16_9or4_3Combo"), conversion = Get<ComboBox>(panel, "_formatConversionCombo");
                Assert.Equal(new[] { 1, 0, 1 }, new[] { mode.SelectedIndex, aspect.SelectedIndex, conversion.SelectedIndex });
                Assert.Equal(2, mode.Items.Count);

                aspect.SelectedIndex = 1;
                // Aspect index 1 with conversion index 2 is sent as zoomEdgeCrop_out_4:3.
                conversion.SelectedIndex = 2;
                // An Apply whose call fails leaves the choice to be sent by the next one.
                string url = studio.Server.LabMUStudioService.Url;
                // The apply against loopback port 1 fails. The next apply, with the URL restored,
                // must still send the same choice.
                studio.Server.LabMUStudioService.Url = "http://127.0.0.1:1/";
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                studio.Server.LabMUStudioService.Url = url;
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal("zoomEdgeCrop_out_4:3", studio.Value("AspectRatioConverter", "aspect_ratio_format"));
                // Mode index 0 sends an empty format.
                mode.SelectedIndex = 0;
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal("", studio.Value("AspectRatioConverter", "aspect_ratio_format"));

                // A pushed anamorphic_squeeze_out_4:3 selects mode 1, aspect 1 and conversion 3.
                studio.Push("AspectRatioConverter", "aspect_ratio_format", "anamorphic_squeeze_out_4:3", () => conversion.SelectedIndex == 3);
                Assert.Equal(new[] { 1, 1, 3 }, new[] { mode.SelectedIndex, aspect.SelectedIndex, conversion.SelectedIndex });

                // Without the licence an HD conversion has no mode to show: the panel keeps what it showed.
                Assert.ThrowsAny<ArgumentException>(() => panel.refreshParams(new[] { new Parameter { id = "aspect_ratio_format", value = "pillarbox_out_720p" } }));
                Assert.Equal(1, mode.SelectedIndex);
                AssertClosesAndUnsubscribes(studio, panel, "AspectRatioConverter");
            }
        }

        [Fact]
        public void IntensitySendsInputOrOutputTypeAndShowsStatusAndMode()
        {
            using (var studio = new PanelStudio())
            {
                // An input_type of Composite shows as index 3 of the in/out combo.
                studio.Set("VIDEO_SYNC", "input_type", "Composite");
                ShapePanel panel = studio.Open("VIDEO_SYNC");
                ComboBox type = Get<ComboBox>(panel, "_inOutComboBox"), resolution = Get<ComboBox>(panel, "_inputConversionComboBox"), format = Get<ComboBox>(panel, "_inputResolComboBox");
                Assert.Equal(3, type.SelectedIndex);

                // Type index 2, conversion index 1 and resolution index 1 are sent as Component
                // with HD720toPALAnamorphic.
                type.SelectedIndex = 2;
                resolution.SelectedIndex = 1;
                format.SelectedIndex = 1;
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Component", "HD720toPALAnamorphic" }, new[] { studio.Value("VIDEO_SYNC", "input_type"), studio.Value("VIDEO_SYNC", "input_format") });

                // Without the licence no HD input stays unconverted: a 1080 input offers only the conversions to PAL.
                studio.Push("VIDEO_SYNC", "input_format", "HD1080toPALLetterbox", () => resolution.SelectedIndex == 2);
                Assert.Equal(new[] { 2, 0 }, new[] { resolution.SelectedIndex, format.SelectedIndex });
                Assert.Equal(2, format.Items.Count);
                Label status = Get<Label>(panel, "_statusLabel");
                // A pushed status appears in the status label unchanged.
                studio.Push("VIDEO_SYNC", "status", "1080i50", () => status.Text == "1080i50");
                Assert.Equal("1080i50", status.Text);
                AssertClosesAndUnsubscribes(studio, panel, "VIDEO_SYNC");

                // An output card sends its output type and shows the mode it runs in.
                studio.Set("THREE_ONE", "output_type", "HDMI_Composite_S-Video");
                panel = studio.Open("THREE_ONE");
                type = Get<ComboBox>(panel, "_inOutComboBox");
                Assert.Equal(1, type.SelectedIndex);
                type.SelectedIndex = 0;
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal("HDMI_Component", studio.Value("THREE_ONE", "output_type"));
                Label resolution2 = Get<Label>(panel, "_resolutionValueLbl");
                // The pushed mode appears in the resolution label.
                studio.Push("THREE_ONE", "mode", "720p50", () => resolution2.Text == "720p50");
                Assert.Equal("720p50", resolution2.Text);
                AssertClosesAndUnsubscribes(studio, panel, "THREE_ONE");

                // The SDI & HDMI card shows and sends its one output type.
                panel = studio.Open("IP_DELAY");
                Assert.Equal("SDI & HDMI", Get<ComboBox>(panel, "_inOutComboBox").SelectedItem);
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal("SDI_HDMI", studio.Value("IP_DELAY", "output_type"));
                AssertClosesAndUnsubscribes(studio, panel, "IP_DELAY");
            }
        }

        [Fact]
        public void HDMIInShowsTheStatusAndNoFrameWhenEmpty()
        {
            using (var studio = new PanelStudio())
            {
                // A status of 720p50 is shown as it is.
                studio.Set("HDMIIn0", "status", "720p50");
                ShapePanel panel = studio.Open("HDMIIn0");
                Label status = Get<Label>(panel, "_statusLabel");
                Assert.Equal("720p50", status.Text);

                // The wait condition only requires the text to change; the assert that follows
                // checks that an empty status shows the NullFrame label.
                studio.Push("HDMIIn0", "status", "", () => status.Text != "720p50");
                Assert.Equal(Text("Labels", "NullFrame"), status.Text);
                AssertClosesAndUnsubscribes(studio, panel, "HDMIIn0");
            }
        }

        [Fact]
        public void StreamStartsOnlyAnRtmpAddressAndKeepsCustomValuesInTheModuleRange()
        {
            using (var studio = new PanelStudio())
            {
                // MED_4_3 selects preset index 3.
                studio.Set("Stream", "preset", "MED_4_3");
                ShapePanel panel = studio.Open("Stream");
                ComboBox presets = Get<ComboBox>(panel, "_presetsCombo");
                Assert.Equal(3, presets.SelectedIndex);

                TextBox url = Get<TextBox>(panel, "_urlTxtBox");
                // An http address is refused with IncorrectRTMP, and the server's action reads
                // STOP.
                url.Text = "http://127.0.0.1/live";
                Call(panel, "_startBtn_Click", null, EventArgs.Empty);
                Assert.Equal("STOP", studio.Value("Stream", "action"));
                Assert.Equal(new[] { Text("Messages", "IncorrectRTMP") }, studio.Messages);

                // An rtmp address sends the url, START and the selected preset.
                url.Text = "rtmp://127.0.0.1/live";
                Call(panel, "_startBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "rtmp://127.0.0.1/live", "START", "MED_4_3" }, new[] { "url", "action", "preset" }.Select(p => studio.Value("Stream", p)));
                Call(panel, "_stopBtn_Click", null, EventArgs.Empty);
                Assert.Equal("STOP", studio.Value("Stream", "action"));

                RadioButton start = Get<RadioButton>(panel, "_startBtn");
                // A pushed status of ON checks the start radio button and shows ON in the status
                // label.
                studio.Push("Stream", "status", "ON", () => start.Checked);
                Assert.True(start.Checked);
                Assert.Equal("ON", Get<Label>(panel, "_statusValueLabel").Text);

                // The custom values are bounded by the module's ranges: a width over the maximum is refused.
                int step = 0;
                studio.Answer = form =>
                {
                    if (form is PresetsBrowser && (step == 0 || step == 2))
                    {
                        Get<TextBox>(form, "_widthTxtBox").Text = step++ == 0 ? "4000" : "400";
                        form.BeginInvoke((Action)(() => { Call(form, "_applyBtn_Click", null, EventArgs.Empty); step++; }));
                    }
                    return form is PresetsBrowser;
                };
                studio.Messages.Clear();
                Call(panel, "_presetBrowser_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { Text("Messages", "InvalidValues") }, studio.Messages);
                // The accepted custom values select preset index 6 and are sent with width 400 and
                // the other values shown.
                Assert.Equal(6, presets.SelectedIndex);
                Assert.Equal(new[] { "22050", "64", "400", "270", "300" }, new[] { "sample_rate", "audio_bitrate", "width", "height", "video_bitrate" }.Select(p => studio.Value("Stream", p)));

                // An encoder profile gives the address; a file that is not one is reported.
                string profile = Path.GetTempFileName();
                // A profile whose rtmp url and stream are joined with a slash to give the address.
                File.WriteAllText(profile, "<?xml version=\"1.0\"?><flashmedialiveencoder_profile><output><rtmp><url>rtmp://10.0.0.5/live</url><stream>cam2</stream></rtmp></output></flashmedialiveencoder_profile>");
                OpenFileDialog dialog = Get<OpenFileDialog>(panel, "_openFileDialog");
                ComboBox name = Get<ComboBox>(dialog, "fileNameComboBox");
                // The answer works the panel's own OpenFileDialog through its inner controls. If
                // the name box already holds the profile path, it only reports whether this form
                // is the dialog. Otherwise it types the path and queues a press of the open
                // button.
                studio.Answer = form =>
                {
                    if (name.FindForm() != form || name.Text == profile)
                        return name.FindForm() == form;
                    name.Text = profile;
                    form.BeginInvoke((Action)Get<Button>(dialog, "openSaveButton").PerformClick);
                    return true;
                };
                Call(panel, "_loadXmlDialog_Click", null, EventArgs.Empty);
                Assert.Equal("rtmp://10.0.0.5/live/cam2", url.Text);
                File.WriteAllText(profile, "<profile/>");
                // The name box is cleared so that the answer types the path again for the second
                // load.
                name.Text = "";
                Call(panel, "_loadXmlDialog_Click", null, EventArgs.Empty);
                File.Delete(profile);
                // Loading the file that is not a profile adds ImportError after the earlier
                // InvalidValues.
                Assert.Equal(new[] { Text("Messages", "InvalidValues"), Text("Messages", "ImportError") }, studio.Messages);
                AssertClosesAndUnsubscribes(studio, panel, "Stream");
            }
        }

        [Fact]
        public void VideoQualityAnalyzerSendsLayoutAndLineAndBoundsTheLineByTheMode()
        {
            using (var studio = new PanelStudio())
            {
                // Layout 2 and mode PAL are shown when the panel opens.
                studio.Set("VideoQualityAnalyzer", "layout", "2");
                studio.Set("VideoQualityAnalyzer", "mode", "PAL");
                ShapePanel panel = studio.Open("VideoQualityAnalyzer");
                ComboBox layout = Get<ComboBox>(panel, "_layoutCombo");
                NumericUpDown line = Get<NumericUpDown>(panel, "_lineUpDown");
                Assert.Equal(2, layout.SelectedIndex);
                Assert.Equal("PAL", Get<Label>(panel, "_resolutionModeLbl").Text);

                layout.SelectedIndex = 4;
                Get<RadioButton>(panel, "radioButton1").Checked = true;
                line.Value = 100;
                Get<CheckBox>(panel, "_colouredChkBox").Checked = true;
                Call(panel, "_applyButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "4", "-1", "100", "1" }, new[] { "layout", "field", "line", "coloured" }.Select(p => studio.Value("VideoQualityAnalyzer", p)));

                // A line past the mode's height is refused by the line box, so the push leaves it as it was.
                Assert.ThrowsAny<ArgumentException>(() => panel.refreshParams(new[] { new Parameter { id = "line", value = (line.Maximum + 1).ToString() } }));
                // A line one past the box's Maximum throws from refreshParams, and the box keeps
                // 100. A pushed line of 200 is within range and is shown.
                Assert.Equal(100, line.Value);
                studio.Push("VideoQualityAnalyzer", "line", "200", () => line.Value == 200);
                Assert.Equal(200, line.Value);
                AssertClosesAndUnsubscribes(studio, panel, "VideoQualityAnalyzer");
            }
        }
    }
}
