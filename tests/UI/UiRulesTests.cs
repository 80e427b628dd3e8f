/*
 * Checks UI control rules: which keys NumericTextBox accepts and when it raises MaxValueChanged,
 * that the Matrix4 and Matrix8 XAML crosspoints sit in the grid cell of their input and output
 * labels, and how many LedMeter LEDs light for a range set after construction.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using LabMUStudio_Common.Utils;
using LorbeDex.UI.Modules;
using Xunit;

namespace LorbeDex.Tests.UI
{
    public class UiRulesTests
    {
        /// <summary>
        /// Exposes the protected OnKeyPress; a key counts as taken when the handler leaves Handled
        /// false.
        /// </summary>
        private class KeyProbe : NumericTextBox
        {
            public bool Takes(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        /// <summary>
        /// Reads a private instance field by reflection; a wrong name makes GetField return null
        /// and the call throw.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void NumericTextBoxTakesDigitsAndControlKeysAndReportsNewMaximum()
        {
            KeyProbe box = new KeyProbe();
            // Digits, backspace and enter pass; letters, minus and the decimal point are refused.
            Assert.Equal(new[] { true, true, true, false, false, false },
                new[] { '7', '\b', '\r', 'a', '-', '.' }.Select(box.Takes).ToArray());

            int raised = 0;
            box.MaxValueChanged += (s, e) => raised++;
            box.MaxValue = 720;
            box.MaxValue = 720;
            box.MaxValue = 1920;
            // Setting 720 twice raises once, so the three sets raise twice in all.
            Assert.Equal(2, raised);
        }

        [Fact]
        public void MatrixCrosspointsSitInTheirInputRowAndOutputColumnGroupedByOutput()
        {
            // AVMatrix reads a crosspoint's Tag "RC" as output R, input C, and checks _matrixRC for a pushed route.
            foreach (string control in new[] { "Matrix4", "Matrix8" })
            {
                // The path climbs four levels from the test output directory to the control
                // sources.
                XElement[] all = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../WPFControls/src", control + ".xaml")).Descendants().ToArray();
                // Single throws if a label Tag is missing or repeated, so each label must appear
                // exactly once.
                Func<string, string, string> labelAt = (tag, grid) => (string)all.Single(e => (string)e.Attribute("Tag") == tag).Attribute(grid);
                XElement[] buttons = all.Where(e => e.Name.LocalName == "RadioButton").ToArray();
                // A 4x4 grid has 16 crosspoints and an 8x8 grid has 64.
                Assert.Equal(control == "Matrix4" ? 16 : 64, buttons.Length);
                foreach (XElement b in buttons)
                {
                    // The first character is the output and the rest the input, so "23" is output
                    // 2, input 3.
                    string tag = (string)b.Attribute("Tag"), output = tag.Substring(0, 1), input = tag.Substring(1);
                    Assert.Equal("_matrix" + tag, (string)b.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml")));
                    // Sharing a GroupName per output allows only one input per output to be
                    // checked.
                    Assert.Equal("Output" + output, (string)b.Attribute("GroupName"));
                    Assert.Equal(labelAt("input" + input + "label", "Grid.Row"), (string)b.Attribute("Grid.Row"));
                    Assert.Equal(labelAt("output" + output + "label", "Grid.Column"), (string)b.Attribute("Grid.Column"));
                }
            }
        }

        [Fact]
        public void LedMeterScaleFollowsARangeSetAfterConstruction()
        {
            LedMeter meter = new LedMeter();
            meter.MinValue = -60;
            meter.MaxValue = 0;
            // With -60 to 0 set after construction, the midpoint -30 lights 8 of the 17 LEDs.
            meter.ChangeValue(-30, -60);
            Assert.Equal(8, Field<bool[]>(meter, "_ledsLit").Count(lit => lit));
            // Full scale lights every LED; a level just under the minimum lights none.
            meter.ChangeValue(0, -60);
            Assert.Equal(17, Field<bool[]>(meter, "_ledsLit").Count(lit => lit));
            meter.ChangeValue(-62, -60);
            Assert.Equal(0, Field<bool[]>(meter, "_ledsLit").Count(lit => lit));
        }
    }
}
