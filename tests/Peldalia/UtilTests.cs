/*
 * Exercises the PELDALIA utility classes one at a time: event registration by attribute, the
 * serialized ConfigContainer, the name-matching serialization binder, channel and DVB-T
 * transmission arithmetic, enum display names, and small collections and unit helpers. The colour
 * and message test reads World.Manager first. This makes sure the fixture, with its non-verbose
 * TestState, exists before any message box is asked for.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELDALIA.Common.Attributes;
using PELDALIA.Common.Events;
using PELDALIA.Common.Exceptions;
using PELDALIA.Common.Server;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils;
using PELDALIA.Common.Utils.Generics;
using PELDALIA.Common.Utils.RF;
using Xunit;
using EnumConverter = PELDALIA.Common.Converters.DescriptionEnumConverter;
using SizeUnit = PELDALIA.Common.Utils.Size.SizeUnit;

namespace LorbeDex.Tests.Peldalia
{
    /// <summary>
    /// Has one event marked [ManagableEvent] and one unmarked, so the registry counts can tell them
    /// apart. It carries no [Serializable] mark, and the ConfigContainer test uses it as a value
    /// that cannot be stored.
    /// </summary>
    public class Evented
    {
        [ManagableEvent] public event EventHandler Managed;
        public event EventHandler Plain;
    }

    public class UtilTests
    {
        [Fact]
        public void EventRegistryTakesManagableEventsOnce()
        {
            Assert.Equal(1, EventManager.AddAllManagableEventsOf(typeof(Evented)));
            // A type that is already registered adds nothing the second time.
            Assert.Equal(0, EventManager.AddAllManagableEventsOf(typeof(Evented)));
            Assert.Equal("Managed", Assert.Single(EventManager.GetEventsOf(typeof(Evented))).Name);
            // Only the unmarked Plain event is new at this point, so the full registration adds
            // one.
            Assert.Equal(1, EventManager.AddAllEventsOf(typeof(Evented)));
        }

        [Fact]
        public void ConfigContainerRoundTripsThroughItsText()
        {
            ConfigContainer config = new ConfigContainer();
            config["a"] = 3;
            config["b"] = "x";
            // Writing a key again replaces its value, and the copy made below reads 4.
            config["a"] = 4;
            ConfigContainer back = new ConfigContainer(config.GetSerialized());
            Assert.Equal(4, back["a"]);
            Assert.Equal("x", back["b"]);
            // A missing key reads as null rather than throwing.
            Assert.Null(back["c"]);
            Assert.Throws<PELDALIAException>(() => config["bad"] = new Evented());
            // Text that is not valid Base64 gives an empty container instead of an exception.
            Assert.False(new ConfigContainer("not base64").ContainsKey("a"));
        }

        [Fact]
        public void BinderMatchesByShortNameOnlyWhenToldToIgnoreNamespaces()
        {
            AssemblySerializationBinder loose = new AssemblySerializationBinder(new[] { typeof(TuneRequest).Assembly }, true);
            AssemblySerializationBinder strict = new AssemblySerializationBinder(new[] { typeof(TuneRequest).Assembly });
            // With namespaces ignored, the short name TuneRequest finds the type in the given
            // assembly despite the foreign namespace.
            Assert.Equal(typeof(TuneRequest), loose.BindToType("x", "Elsewhere.TuneRequest"));
            Assert.Null(strict.BindToType("x", "Elsewhere.TuneRequest"));
            Assert.Equal(typeof(TuneRequest), strict.BindToType("x", typeof(TuneRequest).FullName));
            // A framework type still binds by its full name, though it is not in the listed
            // assembly.
            Assert.Equal(typeof(int), strict.BindToType("x", "System.Int32"));
        }

        [Fact]
        public void ChannelPlanMapsFrequenciesToChannels()
        {
            ChannelPlan plan = new ChannelPlan("UHF", 8000, 306000, 21, 69);
            int offset;
            // Channel 21 is centred at 474000 and one channel step is 8000. So 475000 lies 1000
            // above centre, giving 21 + 1000/8000 = 21.125.
            Assert.Equal(21.125, plan.GetChannelD(475000));
            Assert.Equal(21, plan.GetChannel(475000, out offset));
            Assert.Equal(1000, offset);
            // 478000 is 4000 above channel 21's centre, exactly half a step, and the plan counts
            // it as channel 22.
            Assert.Equal(22, plan.GetChannel(478000, out offset));
            Assert.Equal(474000, plan.GetCentralFrequency(21));
            Assert.False(plan.IsFrequencyWithinChannelRange(306000));
            // 0.125 is 1/8, hence the one-eighth guard interval.
            Assert.Equal(GuardInterval.INTERVAL_1_8, RFEnumTranslator.GetGuardInterval(0.125));
        }

        [Fact]
        public void SymbolTimesAndBitratesFollowTheDvbTNumbers()
        {
            TransmissionParameters tp = new TransmissionParameters(Bandwidth.MHz_8, FECCodeRate.FEC_CR_2_3, FECCodeRate.FEC_CR_2_3,
                GuardInterval.INTERVAL_1_4, TransmissionMode.MODE_8K, Modulation.QAM_64);
            // In 8K mode at 8 MHz the useful part of a symbol lasts 896 µs. A 1/4 guard adds 896/4
            // = 224 µs, giving 1120 µs per symbol.
            Assert.Equal(896, tp.GetUsefulSymbolDuration(), 6);
            Assert.Equal(224, tp.GetGuardIntervalDuration(), 6);
            Assert.Equal(1120, tp.GetSymbolDuration(), 6);
            Assert.InRange(tp.GetBitrate(Priority.None), 19.90e6, 19.92e6);
            // The high- and low-priority streams together are expected to carry the same bitrate
            // as the stream with no priority split, to three decimals.
            Assert.Equal(tp.GetBitrate(Priority.None), tp.GetBitrate(Priority.HP) + tp.GetBitrate(Priority.LP), 3);
            tp.Modulation = Modulation.QPSK;
            // After switching to QPSK, the parameters report no hierarchy.
            Assert.False(tp.UseHierarchy);
        }

        [Fact]
        public void QuietStateKeepsMessagesOffScreenAndColoursMapBothWays()
        {
            Assert.NotNull(World.Manager);
            // ShowError is expected to return Cancel here without anyone answering a dialog.
            Assert.Equal(DialogResult.Cancel, MessageBoxs.ShowError("title", "text"));
            Assert.Equal(Color.Red, Colors.Get(Status.ERROR));
            Assert.Equal(Status.OK, Colors.Get(Color.Green));
        }

        [Fact]
        public void EnumMembersShowTheirLocalizedNames()
        {
            Assert.Equal("Connecting", LocalizedDisplayNameAttribute.GetValue(ModuleStatus.CONNECTING));
            DisplayNameAttribute rw = (DisplayNameAttribute)PELDALIA.Common.Attributes.Attributes.GetAttribute(typeof(LockType), "RW", typeof(DisplayNameAttribute));
            Assert.Equal("Read/write", rw.DisplayName);
            Assert.Null(PELDALIA.Common.Attributes.Attributes.GetAttribute(typeof(LockType), "NOPE", typeof(DisplayNameAttribute)));
            Assert.Equal("64-QAM", EnumConverter.GetEnumDescription(Modulation.QAM_64));
            Assert.Equal(Modulation.QAM_64, EnumConverter.GetEnumValue(typeof(Modulation), "64-QAM"));
        }

        [Fact]
        public void SmallUtilitiesKeepTheirLimitsAndUnits()
        {
            FixedList<int> list = new FixedList<int>(2);
            list.Add(1);
            // Adding two items to a list that holds one would exceed its capacity of 2. The throw
            // leaves the list unchanged, as the next AddRange shows by filling it to exactly 2.
            Assert.Throws<OutOfBoundsException>(() => list.AddRange(new[] { 2, 3 }));
            list.AddRange(new[] { 2 });
            Assert.Throws<OutOfBoundsException>(() => list.Add(3));
            // One mebibyte is 1048576 bytes and a kilobyte here is 1000 bytes, giving 1048.576.
            Assert.Equal(1048.576, PELDALIA.Common.Utils.Size.Convert(1, SizeUnit.MEBIBYTE, SizeUnit.KILOBYTE), 6);
            // The slash is dropped from the name rather than replaced.
            Assert.Equal("ab", IO.GetValidFileName("a/b"));
            Assert.False(IO.IsValidFileName("a/b"));
            PairList<string, int> pairs = new PairList<string, int> { new Pair<string, int>("a", 1), new Pair<string, int>("b", 2), new Pair<string, int>("a", 3) };
            // The indexer gathers every value paired with the key, in the order added, so repeated
            // keys keep all their values.
            Assert.Equal(new[] { 1, 3 }, pairs["a"]);
        }
    }
}
