using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using LabMUStudio_Common.Utils;
using LorbeDex.Services;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using LorbeDex.UI;
using LorbeDex.UI.Modules;
using Xunit;

namespace LorbeDex.Tests.UI
{
    public class UiRulesTests
    {
        private class KeyProbe : NumericTextBox
        {
            public bool Takes(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void NumericTextBoxTakesDigitsAndControlKeysAndReportsNewMaximum()
        {
            KeyProbe box = new KeyProbe();
            Assert.Equal(new[] { true, true, true, false, false, false },
                new[] { '7', '\b', '\r', 'a', '-', '.' }.Select(box.Takes).ToArray());

            int raised = 0;
            box.MaxValueChanged += (s, e) => raised++;
            box.MaxValue = 720;
            box.MaxValue = 720;
            box.MaxValue = 1920;
            Assert.Equal(2, raised);
        }

        [Fact]
        public void MatrixCrosspointsSitInTheirInputRowAndOutputColumnGroupedByOutput()
        {
            // AVMatrix reads a crosspoint's Tag "RC" as output R, input C, and checks _matrixRC for a pushed route.
            foreach (string control in new[] { "Matrix4", "Matrix8" })
            {
                XElement[] all = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../006_WPFControls/src", control + ".xaml")).Descendants().ToArray();
                Func<string, string, string> labelAt = (tag, grid) => (string)all.Single(e => (string)e.Attribute("Tag") == tag).Attribute(grid);
                XElement[] buttons = all.Where(e => e.Name.LocalName == "RadioButton").ToArray();
                Assert.Equal(control == "Matrix4" ? 16 : 64, buttons.Length);
                foreach (XElement b in buttons)
                {
                    string tag = (string)b.Attribute("Tag"), output = tag.Substring(0, 1), input = tag.Substring(1);
                    Assert.Equal("_matrix" + tag, (string)b.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml")));
                    Assert.Equal("Output" + output, (string)b.Attribute("GroupName"));
                    Assert.Equal(labelAt("input" + input + "label", "Grid.Row"), (string)b.Attribute("Grid.Row"));
                    Assert.Equal(labelAt("output" + output + "label", "Grid.Column"), (string)b.Attribute("Grid.Column"));
                }
            }
        }

        [Fact]
        public void ComboObjectsShowTheirLabelAndCarryTheirValue()
        {
            ComboBox combo = new ComboBox();
            combo.Items.Add(new GenericComboObject("Tile", 1));
            combo.Items.Add(new AspectRatioFormatComboObject(0, "Pillarbox", "pillarbox_out_16:9", null));
            Assert.Equal(new[] { "Tile", "Pillarbox" }, combo.Items.Cast<object>().Select(combo.GetItemText).ToArray());
            Assert.Equal(1, ((GenericComboObject)combo.Items[0]).Value);
            Assert.Equal("pillarbox_out_16:9", ((AspectRatioFormatComboObject)combo.Items[1]).Value);
        }

        [Fact]
        public void EncoderProfileImportReadsTheRtmpAddressAndSkipsOtherElements()
        {
            string xml = "<?xml version=\"1.0\"?><flashmedialiveencoder_profile><preset><name>x</name></preset>"
                + "<output><rtmp><url>rtmp://127.0.0.1/live</url><stream>cam1</stream></rtmp></output></flashmedialiveencoder_profile>";
            flashmedialiveencoder_profile root = (flashmedialiveencoder_profile)new XmlSerializer(typeof(flashmedialiveencoder_profile))
                .Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Assert.Equal(("rtmp://127.0.0.1/live", "cam1"), (root.output[0].rtmp[0].url, root.output[0].rtmp[0].stream));
        }

        [Fact]
        public void LedMeterScaleFollowsARangeSetAfterConstruction()
        {
            LedMeter meter = new LedMeter();
            meter.MinValue = -60;
            meter.MaxValue = 0;
            meter.ChangeValue(-30, -60);
            Assert.Equal(8, Field<bool[]>(meter, "_ledsLit").Count(lit => lit));
        }

        [Fact]
        public void CreateConfigKeepsTheIdOfAHeaderSetOnIt()
        {
            using (CreateConfig form = new CreateConfig(ConfigurationFileType.ROOM, false))
            {
                Header header = new Header { id = "room_7", name = "Studio", description = "d" };
                form.Header = header;
                form.GetType().GetMethod("okBtn_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Same(header, form.Header);
                Assert.Equal(("room_7", "Studio"), (header.id, header.name));
            }
        }

        [Fact]
        public void PanelCreationCompilesWithoutTheWpfAssemblies()
        {
            // Under Mono the WPF assemblies are missing; CreateObjectById must still run and reach
            // the panel constructor (which rejects the null owner) instead of failing to compile.
            ModuleShape shape = (ModuleShape)FormatterServices.GetUninitializedObject(typeof(ModuleShape));
            MethodInfo create = typeof(ModuleShape).GetMethod("CreateObjectById", BindingFlags.Instance | BindingFlags.NonPublic);
            Exception e = Assert.ThrowsAny<Exception>(() => create.Invoke(shape, new object[] { "VideoMixer", null, null, null }));
            Exception inner = e.InnerException ?? e;
            Assert.False(inner is TypeLoadException || inner is FileNotFoundException || inner is MissingMethodException, inner.ToString());
        }
    }
}
