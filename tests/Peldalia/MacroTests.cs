/*
 * Tests the macro recorder: a recording of module actions is read back from its file and replayed
 * against the shared World server, playback copes with empty and event-driven macros, and recorder
 * states and item filters turn away calls they cannot serve. Recording, AddItem and filters act
 * through static Recorder members, so each test stops recording and turns its filter off in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using PELDALIA.Common.Macros;
using PELDALIA.Common.Modules;
using PELDALIA.Common.Utils;
using Xunit;

namespace LorbeDex.Tests.Peldalia
{
    public class MacroTests
    {
        [Fact]
        public void RecordedMacroIsSavedLoadedAndReplayedAgainstTheServer()
        {
            OperationModuleShape m = World.Module("Rec");
            World.Diagram.Select(m);
            Recorder rec = new Recorder("rec") { Filename = Path.GetTempFileName() };
            Assert.True(rec.RecordStart());
            try
            {
                // The tuner request is recorded with a lock on READ taken before it, as the
                // expected titles below show.
                m.Perform(new TuneRequest(5));
                Assert.True(rec.RecordPause());
                m.TurnOff();
                Assert.True(rec.RecordResume());
                m.TurnOn();
            }
            finally
            {
                Assert.True(rec.RecordStop());
            }
            // The TurnOff made while paused leaves no item, and each recorded action is preceded
            // by its own lock step.
            Assert.Equal(new[] { "Perform lock on READ Rec", "Perform " + typeof(TuneRequest).FullName + " on tuner Rec", "Perform lock on RW Rec", "Turn on Rec" },
                rec.Items.OfType<MacroAction>().Select(a => a.Title));

            Recorder macro;
            // Replays the copy read back from the recorder's Filename, not the recorder instance
            // itself.
            using (Stream s = File.OpenRead(rec.Filename))
                macro = (Recorder)Serialization.Formatter.Deserialize(s);
            // Clearing the log first leaves only the calls made by the replay to compare.
            World.Server.Calls.Clear();
            World.Play(macro);
            string id = " " + m.Id;
            // Server calls read verb, module id, argument; with an id of 3 the first call is "lock
            // 3 READ".
            Assert.Equal(new[] { "lock" + id + " READ", "perform" + id + " 5", "lock" + id + " RW", "on" + id }, World.Server.Calls);
        }

        [Fact]
        public void AMacroWithUnreadableItemsPlaysNothingAndAnEventStepPlayedTwiceResumesThePlayerOnce()
        {
            // With a Windows Forms context, work the player posts runs only while pumpUntil pumps
            // messages, so Completed is counted there.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // An empty SerializationInfo gives a recorder with no readable items; Start still
            // returns true, but nothing plays.
            var unreadable = new Recorder(new SerializationInfo(typeof(Recorder), new FormatterConverter()), new StreamingContext());
            Assert.True(unreadable.Start());
            Assert.False(unreadable.IsPlaying);

            var step = new MacroEvent(typeof(Button), "click", typeof(Control).GetEvent("Click"));
            var macro = new Recorder("events") { Items = new List<IMacroItem> { step } };
            int completed = 0;
            macro.Completed += delegate { completed++; };
            // Pumps at most 500 times with 10 ms sleeps, about 5 seconds, and stops once completed
            // reaches n.
            Action<int> pumpUntil = n => { for (int i = 0; i < 500 && completed < n; i++) { Application.DoEvents(); Thread.Sleep(10); } };
            Assert.True(macro.Start());
            pumpUntil(1);
            // A second Start of the same macro is also accepted and completes again before the
            // event fires.
            Assert.True(macro.Start());
            pumpUntil(2);
            // The event the step waits for resumes the player once.
            typeof(MacroEvent).GetMethod("OnEventRaised", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(step, new object[] { null, EventArgs.Empty });
            pumpUntil(3);
            // Two starts and one raised event give exactly three completions.
            Assert.Equal(3, completed);
        }

        [Fact]
        public void RecorderStatesRefuseWhatTheyCannotDoAndFiltersDropItems()
        {
            IMacroItem span = new MacroTimeSpan(typeof(object), TimeSpan.Zero);
            Recorder rec = new Recorder("states") { Filename = Path.GetTempFileName() };
            // Pause and stop are refused before any recording has started.
            Assert.False(rec.RecordPause());
            Assert.False(rec.RecordStop());
            Assert.True(rec.RecordStart());
            try
            {
                // Only one recorder may record at a time, so a second RecordStart fails.
                Assert.False(new Recorder("other").RecordStart());
                // Playback is refused while this recorder is recording.
                Assert.False(rec.Start());
                Assert.True(rec.RecordPause());
                Assert.False(rec.IsRecording);
                Assert.False(rec.RecordPause());
                // While paused, AddItem turns away items.
                Assert.False(Recorder.AddItem(span));
                Assert.True(rec.RecordResume());
                Assert.True(Recorder.AddFilter("no spans", i => !(i is MacroTimeSpan), true));
                // A filter name can be added only once; the duplicate is refused whatever its
                // predicate.
                Assert.False(Recorder.AddFilter("no spans", i => true, true));
                // The filter's predicate is false for a MacroTimeSpan, so the span is dropped.
                Assert.False(Recorder.AddItem(span));
                Assert.True(Recorder.SetFilterUse("no spans", false));
                Assert.True(Recorder.AddItem(span));
            }
            finally
            {
                // Filters stay registered on Recorder, so this one is turned off even if an
                // assertion failed.
                Recorder.SetFilterUse("no spans", false);
                rec.RecordStop();
            }
            // Of the three AddItem calls, only the last one, made with the filter off, kept its
            // item.
            Assert.Single(rec.Items);
            Assert.False(rec.IsRecorder);
        }
    }
}
