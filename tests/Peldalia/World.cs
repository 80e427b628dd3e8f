/*
 * Builds the process-wide fixture the PELDALIA tests share. It provides serializable request and
 * reply types, a TestServer that logs calls, a fixed non-verbose state, and a counting plugin and
 * two drivers for the manager to load from a copy of this assembly. World's static constructor
 * lays out plugin and driver folders in a fresh temp directory and points the library's settings
 * at them. Only after that does it create the manager, the diagram and the port types. Its helpers
 * build palette entries, place modules on the diagram and play macros under a message loop. The
 * server's call log, the palette and the port list are shared by all tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aurora.Diagramming;
using PELDALIA.Common;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Events;
using PELDALIA.Common.Macros;
using PELDALIA.Common.Modules;
using PELDALIA.Common.Plugins;
using PELDALIA.Common.Server;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils.RF;
using Xunit;

namespace LorbeDex.Tests.Peldalia
{
    /// <summary>
    /// Marked [Serializable], and looked up by name in the binder test.
    /// </summary>
    [Serializable]
    public class TuneRequest
    {
        public int N;
        public TuneRequest(int n) { N = n; }
    }

    [Serializable]
    public class TuneReply
    {
        public int N;
        public override string ToString() { return "reply " + N; }
    }

    /// <summary>The caller's server: logs each call and answers a request with twice its number.</summary>
    public class TestServer : IServer
    {
        public event EventHandler LoggedOut;
        /// <summary>
        /// Each Perform, Lock, TurnOn and TurnOff appends one text entry here; tests clear the log
        /// before the calls they check.
        /// </summary>
        public List<string> Calls = new List<string>();
        /// <summary>
        /// Returned by every Lock that does not throw.
        /// </summary>
        public LockResult LockAnswer = LockResult.SUCCESS;
        /// <summary>
        /// When set, Perform and Lock throw it before logging anything; TurnOn and TurnOff do not
        /// look at it.
        /// </summary>
        public Exception Fail;

        public object Perform(long id, object request)
        {
            if (Fail != null) throw Fail;
            // The request is cast to TuneRequest, and the reply carries twice its number.
            Calls.Add("perform " + id + " " + ((TuneRequest)request).N);
            return new TuneReply { N = ((TuneRequest)request).N * 2 };
        }
        public LockResult Lock(long id, LockType type)
        {
            if (Fail != null) throw Fail;
            Calls.Add("lock " + id + " " + type);
            return LockAnswer;
        }
        public bool TurnOn(long id) { Calls.Add("on " + id); return true; }
        public bool TurnOff(long id) { Calls.Add("off " + id); return true; }
        /// <summary>
        /// Raises LoggedOut; the logout test shows the facade has no server afterwards.
        /// </summary>
        public void LogOut() { LoggedOut(this, EventArgs.Empty); }
    }

    /// <summary>
    /// Always reports non-verbose operation mode, and its change events are never raised.
    /// </summary>
    public class TestState : PELDALIAState
    {
        public bool Verbose { get { return false; } }
        public PELDALIAMode Mode { get { return PELDALIAMode.OPERATION; } }
        public event EventHandler<BAEventArgs<bool>> VerboseChanged;
        public event EventHandler<BAEventArgs<PELDALIAMode>> ModeChanged;
    }

    public class TestPlugin : APlugin
    {
        /// <summary>
        /// Count the calls to Start and Stop.
        /// </summary>
        public int Starts, Stops;
        public TestPlugin() : base("Test plugin", null, null, "counts", "tests", "(c) tests", "2.1") { }
        public override void Start() { Starts++; }
        public override void Stop() { Stops++; }
    }

    public class TestDriverA : ADriver
    {
        /// <summary>
        /// Offers two module types; TestDriverB passes a shorter list through the protected
        /// constructor.
        /// </summary>
        public TestDriverA() : this(new[] { "tuner", "mux" }) { }
        protected TestDriverA(string[] types) : base("A", null, null, "a", "tests", "(c) tests", "1.5", types) { }
        public override OperationModuleShape GetOperationModuleShape(ModuleShapeInfo info) { return new OperationModuleShape(info); }
        public override ConfigModuleShape GetConfigModuleShape(ModuleShapeInfo info) { return new ConfigModuleShape(info); }
        public override Image GetImage(string type) { return null; }
        public override string GetReadableType(string type) { return "Tuner"; }
        public override string GetGroup(string type) { return "RF"; }
        public override string GetDescription(string type) { return type; }
    }

    public class TestDriverB : TestDriverA
    {
        /// <summary>
        /// Has the same shapes and descriptions as A, but only the tuner type.
        /// </summary>
        public TestDriverB() : base(new[] { "tuner" }) { }
    }

    /// <summary>
    /// The caller's part, made once per process as the library wants: plugin and driver folders
    /// holding a copy of this assembly, the manager, a diagram and its palette.
    /// </summary>
    public static class World
    {
        public static readonly TestServer Server = new TestServer();
        public static readonly List<ModuleShapeInfo> Palette = new List<ModuleShapeInfo>();
        public static readonly Diagram Diagram;
        public static readonly PELDALIAManager Manager;
        static readonly List<long> AllPorts = new List<long>(), None = new List<long>();
        static long _next_id = 100;

        static World()
        {
            // A new folder name per run, so files from earlier runs cannot collide with this one.
            string dir = Path.Combine(Path.GetTempPath(), "peldalia-tests-" + Guid.NewGuid().ToString("N"));
            foreach (string sub in new[] { "Plugins", "Drivers" })
            {
                Directory.CreateDirectory(Path.Combine(dir, sub));
                // Both folders get the same copy of this assembly, which holds the plugin and
                // driver types above.
                File.Copy(typeof(World).Assembly.Location, Path.Combine(dir, sub, "TestParts.dll"));
                // The keys become PLUGINS_DIR and DRIVERS_DIR, and both are set before the manager
                // is created below.
                PELDALIA.Common.Properties.Settings.Default[sub.ToUpperInvariant() + "_DIR"] = Path.Combine(dir, sub);
            }
            // The manager gets the shared TestServer, default transmission parameters, the same
            // UHF plan the channel tests use, and the non-verbose state.
            Manager = PELDALIAManager.Instanciate(Server, new TransmissionParameters(), null, new ChannelPlan("UHF", 8000, 306000, 21, 69), null, new TestState());
            Diagram = new Diagram();
            // Registers the diagram and the palette list that Info fills.
            DiagramManager.Instanciate().SetDiagramAndPalette(Diagram, Palette);
            // These are the port type names that the ports built in Info use.
            ModulePort.AddInPortType("in");
            ModulePort.AddOutPortType("out");
        }

        /// <summary>
        /// Finds a loaded driver by its class name; List.Find yields null when none matches.
        /// </summary>
        public static ADriver Driver(string name) { return Manager.Drivers.Find(d => d.GetType().Name == name); }

        /// <summary>A palette entry with an output port then an input port, each accepting any other port.</summary>
        public static ModuleShapeInfo Info(string name)
        {
            // Interlocked keeps ids distinct across threads. The first call gets 101, so its ports
            // are 1010 (in) and 1011 (out).
            long id = Interlocked.Increment(ref _next_id);
            AllPorts.Add(id * 10);
            AllPorts.Add(id * 10 + 1);
            // Each port lists every id in the shared AllPorts list as allowed and excludes none;
            // the output port comes first in the array.
            ModulePort[] ports = { new ModulePort(id * 10 + 1, "out", "out", AllPorts, AllPorts, None, None), new ModulePort(id * 10, "in", "in", AllPorts, AllPorts, None, None) };
            ModuleShapeInfo info = new ModuleShapeInfo(Driver("TestDriverA"), id, "tuner", name, "", ports, true, true, null);
            Palette.Add(info);
            return info;
        }

        public static T Add<T>(T shape) where T : ModuleShape
        {
            Diagram.AddElement(shape);
            return shape;
        }

        /// <summary>An operation module on the diagram, reported OK by the server.</summary>
        public static OperationModuleShape Module(string name)
        {
            // The module is placed on the diagram first, then marked OK with no lock.
            OperationModuleShape m = Add(Driver("TestDriverA").GetOperationModuleShape(Info(name)));
            m.SetStatus(ModuleStatus.OK, null, LockType.NONE, false, false);
            // Clears whatever setup logged, so a test sees only its own server calls.
            Server.Calls.Clear();
            return m;
        }

        /// <summary>Plays a macro under a message loop, as the player needs.</summary>
        public static void Play(Recorder macro)
        {
            // Gives this thread a Windows Forms synchronization context for the player and the
            // timers.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // If Completed never fires, this timer still ends the loop after 10 seconds.
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 10000 };
            guard.Tick += delegate { Application.ExitThread(); };
            macro.Completed += delegate { Application.ExitThread(); };
            guard.Start();
            // Start must succeed before the loop runs. Application.Run then blocks until one of
            // the two handlers calls ExitThread.
            Assert.True(macro.Start());
            Application.Run();
            // Stopping the guard keeps it from ending a later loop on this thread.
            guard.Stop();
        }
    }
}
