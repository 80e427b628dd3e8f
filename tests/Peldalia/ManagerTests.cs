/*
 * Checks the PELDALIA manager that World builds once and the tests share: its singleton rules,
 * plugin availability and driver preference order. Because the plugin and driver state is shared
 * across tests, each test restores availability and the preferred "tuner" driver in finally
 * blocks.
 */
using System.Linq;
using PELDALIA.Common;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Plugins;
using PELDALIA.Common.Utils.RF;
using Xunit;

namespace LorbeDex.Tests.Peldalia
{
    public class ManagerTests
    {
        /// <summary>
        /// Reads a public int counter field such as "Starts" or "Stops" from the plugin by
        /// reflection.
        /// </summary>
        static int Count(APlugin p, string field) { return (int)p.GetType().GetField(field).GetValue(p); }

        [Fact]
        public void ManagerIsMadeOnceWithTheCallersStateServerAndPresets()
        {
            Assert.NotNull(World.Manager);
            // A second Instanciate returns null and SetServer returns false because the manager
            // already exists; the state and server set up by World stay in place.
            Assert.Null(PELDALIAManager.Instanciate(new TestServer(), null, null, null, null, null));
            Assert.IsType<TestState>(PELDALIAManager.State);
            Assert.Equal(21, ChannelPlan.Default.GetChannel(474000));
            Assert.False(PELDALIAManager.SetServer(new TestServer()));
            Assert.EndsWith("PELDALIA", PELDALIAManager.UserDir);
        }

        [Fact]
        public void PluginFromThePluginsFolderStartsOnlyWhenAvailableAndCanBeEnabledAgain()
        {
            APlugin plugin = World.Manager.Plugins.Single(p => p.GetType().Name == "TestPlugin");
            string name = plugin.GetType().FullName;
            Assert.Equal("2.1", plugin.Meta.Version);
            // The counter is cumulative over the shared plugin, so only the change from this
            // baseline is checked.
            int starts = Count(plugin, "Starts");
            World.Manager.StartPlugins();
            Assert.Equal(starts + 1, Count(plugin, "Starts"));
            try
            {
                // While the plugin is unavailable, StartPlugins and StopPlugins leave its counters
                // unchanged.
                Assert.True(World.Manager.SetPluginAvailability(name, false));
                Assert.DoesNotContain(plugin, World.Manager.AvailablePlugins);
                World.Manager.StartPlugins();
                World.Manager.StopPlugins();
                Assert.Equal(starts + 1, Count(plugin, "Starts"));
                Assert.Equal(0, Count(plugin, "Stops"));
            }
            finally
            {
                Assert.True(World.Manager.SetPluginAvailability(name, true));
            }
            Assert.Contains(plugin, World.Manager.AvailablePlugins);
            // An unknown plugin name returns false.
            Assert.False(World.Manager.SetPluginAvailability("No.Such.Plugin", true));
        }

        [Fact]
        public void DriversFromTheDriversFolderServeTheirTypesInPreferenceOrder()
        {
            ADriver a = World.Driver("TestDriverA"), b = World.Driver("TestDriverB");
            Assert.Equal("1.5", a.Meta.Version);
            Assert.Equal("(c) tests", a.Meta.Copyright);
            // Together the two drivers handle "mux" and "tuner", and both of them serve "tuner".
            Assert.Equal(new[] { "mux", "tuner" }, DriverManager.TypesHandled.OrderBy(t => t));
            Assert.Equal(new[] { a, b }.OrderBy(d => d.GetType().Name), DriverManager.GetDriversFor("tuner").OrderBy(d => d.GetType().Name));
            try
            {
                // Preferring a driver moves it to the front of the type's list, so preferring a
                // gives the order a, b.
                Assert.True(World.Manager.SetPreferedDriverFor("tuner", b));
                Assert.Same(b, World.Manager.GetPreferedDriverFor("tuner"));
                Assert.True(World.Manager.SetPreferedDriverFor("tuner", a));
                Assert.Equal(new[] { a, b }, DriverManager.GetDriversFor("tuner"));
            }
            finally
            {
                World.Manager.SetPreferedDriverFor("tuner", a);
            }
            // Preferring b for "mux" fails because, as the next test shows, only a serves "mux"; a
            // type with no drivers such as "radar" also refuses.
            Assert.False(World.Manager.SetPreferedDriverFor("mux", b));
            Assert.False(World.Manager.SetPreferedDriverFor("radar", a));
            Assert.Empty(DriverManager.GetDriversFor("radar"));
            Assert.Null(World.Manager.GetPreferedDriverFor("radar"));
        }

        [Fact]
        public void DisabledDriverLeavesItsTypesAndComesBackLast()
        {
            ADriver a = World.Driver("TestDriverA"), b = World.Driver("TestDriverB");
            World.Manager.SetPreferedDriverFor("tuner", a);
            try
            {
                // Disabling a removes it from the "tuner" list and removes "mux" from the handled
                // types, while it stays in Drivers.
                Assert.True(World.Manager.SetDriverAvailability(a.GetType().FullName, false));
                Assert.Equal(new[] { b }, DriverManager.GetDriversFor("tuner"));
                Assert.DoesNotContain("mux", DriverManager.TypesHandled);
                Assert.DoesNotContain(a, World.Manager.AvailableDrivers);
                Assert.Contains(a, World.Manager.Drivers);
                // Re-enabling a appends it after b, so the finally block prefers a again to
                // restore the shared order.
                Assert.True(World.Manager.SetDriverAvailability(a.GetType().FullName, true));
                Assert.Equal(new[] { b, a }, DriverManager.GetDriversFor("tuner"));
            }
            finally
            {
                World.Manager.SetDriverAvailability(a.GetType().FullName, true);
                World.Manager.SetPreferedDriverFor("tuner", a);
            }
            Assert.False(World.Manager.SetDriverAvailability("No.Such.Driver", false));
        }
    }
}
