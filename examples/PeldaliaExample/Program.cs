/*
 * Runs a console walk-through of the PELDALIA library. An in-process ExampleServer stands behind a
 * PELDALIAManager, and an example driver builds two module shapes, a tuner and a mux, that are
 * placed on a diagram and linked. The tuner's lock, perform and power calls are recorded into a
 * macro file. That file is then read back and replayed on a Windows Forms message loop that ends
 * when the macro completes. Finally the server's log, which collects the calls from both the live
 * run and the replay, is printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using PELDALIA.Common;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Events;
using PELDALIA.Common.Macros;
using PELDALIA.Common.Modules;
using PELDALIA.Common.Plugins;
using PELDALIA.Common.Server;
using PELDALIA.Common.UI;
using PELDALIA.Common.Utils;
using PELDALIA.Common.Utils.RF;

namespace PeldaliaExample
{
    /// <summary>
    /// The request object the tuner sends to the server. It is serializable because the recorder
    /// writes the run to a file.
    /// </summary>
    [Serializable]
    public class Tune
    {
        public int Khz;
        public Tune(int khz) { Khz = khz; }
        public override string ToString() { return "tune " + Khz + " kHz"; }
    }

    [Serializable]
    public class Reply
    {
        public string Text;
        public override string ToString() { return Text; }
    }

    /// <summary>
    /// Small in-process server: keeps each module's lock and power and answers Tune requests.
    /// </summary>
    public class ExampleServer : IServer
    {
        public event EventHandler LoggedOut;
        public readonly List<string> Log = new List<string>();
        readonly Dictionary<long, LockType> _locks = new Dictionary<long, LockType>();

        /// <summary>
        /// Accepts only Tune requests. Anything else, including null, throws ArgumentException. The
        /// reply text names the channel that ChannelPlan.Default gives for the frequency.
        /// </summary>
        public object Perform(long module_id, object request)
        {
            Tune tune = request as Tune;
            if (tune == null)
                throw new ArgumentException("unknown request " + request);
            Log.Add("server: module " + module_id + " " + tune);
            return new Reply { Text = "module " + module_id + " tuned to channel " + ChannelPlan.Default.GetChannel(tune.Khz) };
        }

        /// <summary>
        /// An id never seen before reads as default(LockType). Asking for NONE when the stored lock
        /// is NONE gives UNLOCK_NOT_LOCKED. Every other request succeeds and is logged, including
        /// replacing one lock type with another.
        /// </summary>
        public LockResult Lock(long module_id, LockType type)
        {
            LockType current;
            _locks.TryGetValue(module_id, out current);
            if (type == LockType.NONE && current == LockType.NONE)
                return LockResult.UNLOCK_NOT_LOCKED;
            _locks[module_id] = type;
            Log.Add("server: module " + module_id + " lock " + type);
            return LockResult.SUCCESS;
        }

        /// <summary>
        /// Power calls always succeed. They only add a log line.
        /// </summary>
        public bool TurnOn(long module_id) { Log.Add("server: module " + module_id + " on"); return true; }
        public bool TurnOff(long module_id) { Log.Add("server: module " + module_id + " off"); return true; }

        /// <summary>
        /// Logging out only raises LoggedOut. The lock table is kept.
        /// </summary>
        public void LogOut() { if (LoggedOut != null) LoggedOut(this, EventArgs.Empty); }
    }

    /// <summary>
    /// Fixed state: verbose is off and the mode is OPERATION. The change events are declared but
    /// never raised, because neither value can change.
    /// </summary>
    public class ExampleState : PELDALIAState
    {
        public bool Verbose { get { return false; } }
        public PELDALIAMode Mode { get { return PELDALIAMode.OPERATION; } }
        public event EventHandler<BAEventArgs<bool>> VerboseChanged;
        public event EventHandler<BAEventArgs<PELDALIAMode>> ModeChanged;
    }

    public class ExamplePlugin : APlugin
    {
        public ExamplePlugin() : base("Example plugin", null, null, "Says when it runs", "example", "none", "1.0") { }
        public override void Start() { Console.WriteLine("plugin: started"); }
        public override void Stop() { Console.WriteLine("plugin: stopped"); }
    }

    public class ExampleDriver : ADriver
    {
        /// <summary>
        /// Declares the two device types, tuner and mux, that GetPreferedDriverFor and the palette
        /// entries below rely on.
        /// </summary>
        public ExampleDriver() : base("Example driver", null, null, "Drives tuners and muxes", "example", "none", "1.0", new[] { "tuner", "mux" }) { }
        public override OperationModuleShape GetOperationModuleShape(ModuleShapeInfo info) { return new OperationModuleShape(info); }
        public override ConfigModuleShape GetConfigModuleShape(ModuleShapeInfo info) { return new ConfigModuleShape(info); }
        public override Image GetImage(string type) { return null; }
        /// <summary>
        /// Any type other than tuner reads as Multiplexer.
        /// </summary>
        public override string GetReadableType(string device_type) { return device_type == "tuner" ? "Tuner" : "Multiplexer"; }
        public override string GetGroup(string device_type) { return "RF"; }
        public override string GetDescription(string device_type) { return "A " + GetReadableType(device_type); }
    }

    static class Program
    {
        /// <summary>
        /// Builds a port named after its type and id. For example, Port(11, "ts-out", 21) is named
        /// ts-out11 and lists port 21 as its peer. The same one-peer list fills the first two peer
        /// arguments, and empty lists fill the last two.
        /// </summary>
        static ModulePort Port(long id, string type, long peer)
        {
            List<long> peers = new List<long> { peer }, none = new List<long>();
            return new ModulePort(id, type, type + id, peers, peers, none, none);
        }

        [STAThread]
        static void Main()
        {
            ExampleServer server = new ExampleServer();
            PELDALIAManager manager = PELDALIAManager.Instanciate(server, new TransmissionParameters(), null,
                new ChannelPlan("UHF", 8000, 306000, 21, 69), null, new ExampleState());
            // These two loops print the plugins and drivers the manager holds once it is created.
            foreach (APlugin p in manager.Plugins) Console.WriteLine("loaded plugin: " + p.Meta.Name + " from " + p.GetType().Assembly.Location);
            foreach (ADriver d in manager.Drivers) Console.WriteLine("loaded driver: " + d.Meta.Name + " " + d.Meta.Version + " for " + string.Join(", ", d.Meta.TypesHandled));
            manager.StartPlugins();
            // The palette entries and both shapes below use this one driver.
            ADriver driver = manager.GetPreferedDriverFor("tuner");

            // A diagram and the palette of modules the server knows.
            Form form = new Form();
            Diagram diagram = new Diagram();
            form.Controls.Add(diagram);
            List<ModuleShapeInfo> palette = new List<ModuleShapeInfo>();
            // The palette list is handed over empty and filled only afterwards.
            DiagramManager.Instanciate().SetDiagramAndPalette(diagram, palette);

            // The port types are registered before any ModulePort of these types is built.
            ModulePort.AddInPortType("ts-in");
            ModulePort.AddOutPortType("ts-out");
            // The tuner's ts-out port 11 names the mux's ts-in port 21 as its peer, and the mux's
            // port 21 names 11 back. This is the matching pair for the link below.
            palette.Add(new ModuleShapeInfo(driver, 1, "tuner", "Tuner A", "roof antenna", new[] { Port(10, "ts-in", 0), Port(11, "ts-out", 21) }, true, true, null));
            palette.Add(new ModuleShapeInfo(driver, 2, "mux", "Mux B", "", new[] { Port(20, "ts-out", 0), Port(21, "ts-in", 11) }, true, true, null));

            // Shapes come from palette entries by index: 0 is the tuner and 1 is the mux.
            OperationModuleShape tuner = driver.GetOperationModuleShape(palette[0]);
            OperationModuleShape mux = driver.GetOperationModuleShape(palette[1]);
            tuner.Location = new Point(20, 40);
            mux.Location = new Point(200, 40);
            diagram.AddElement(tuner);
            diagram.AddElement(mux);

            Link link = new Link(diagram);
            // Prints Connect's result along with the output and input modules each side sees
            // afterwards.
            Console.WriteLine("connected: " + link.Connect(tuner, mux) + ", " + tuner.Name + " -> " + string.Join(", ", tuner.OutputModules.ConvertAll(m => m.Name))
                + "; " + mux.Name + " inputs " + string.Join(", ", mux.InputModules.ConvertAll(m => m.Name)));
            // OriginPointIndex indexes the tuner's connectable points, and OriginTag is cast to
            // ModulePort to show which port the link starts from.
            Console.WriteLine("link leaves at " + tuner.GetAllConnectablePoints()[link.OriginPointIndex] + " (port " + ((ModulePort)link.OriginTag).Name + ")");

            tuner.SetStatus(ModuleStatus.OK, null, LockType.NONE, false, false);
            diagram.Select(tuner);   // makes it the recorder's current module

            // The macro file is placed next to the executable.
            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "example.peldalia");
            Recorder recorder = new Recorder("example");
            recorder.Filename = file;
            // Only the steps between RecordStart and RecordPause are recorded: lock, perform, turn
            // off and turn on.
            recorder.RecordStart();
            tuner.Lock = LockType.RW;
            Console.WriteLine("lock: " + tuner.Lock);
            Console.WriteLine("perform: " + tuner.Perform(new Tune(474000)));
            Console.WriteLine("turn off: " + tuner.TurnOff() + ", status " + tuner.Status);
            Console.WriteLine("turn on: " + tuner.TurnOn() + ", status " + tuner.Status);
            recorder.RecordPause();
            tuner.Perform(new Tune(858000));   // not recorded
            recorder.RecordStop();             // saves to the file
            Console.WriteLine("recorded " + recorder.Items.Count + " items into " + Path.GetFileName(file) + ":");
            foreach (IMacroItem item in recorder.Items) Console.WriteLine("  " + item.Title);

            Recorder macro;
            using (Stream s = File.OpenRead(file))
                macro = (Recorder)Serialization.Formatter.Deserialize(s);
            // Marks where the live calls end in the server log and the replayed ones begin.
            server.Log.Add("-- replay --");
            // The context is installed before Start. Application.Run then keeps this thread
            // pumping messages until the Completed handler calls ExitThread, and only then does
            // Main go on to print the log.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            macro.Completed += delegate { Application.ExitThread(); };
            macro.Start();
            Application.Run();

            foreach (string line in server.Log) Console.WriteLine(line);
            // Plugins started at the beginning are stopped last, after the replay.
            manager.StopPlugins();
        }
    }
}
