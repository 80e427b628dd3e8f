using LorbeDex.Shapes;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.UI
{
    // Panels of the modules that have no panel of their own yet: each shows the module's
    // parameters and sends them as GenericPanel does.

    public class VideoMixer : GenericPanel
    {
        public VideoMixer(ModuleShape owner, DockPanel panel, DockPane pane) : base(owner, panel, pane) { }
    }

    public class Playout : GenericPanel
    {
        public Playout(ModuleShape owner, DockPanel panel, DockPane pane) : base(owner, panel, pane) { }
    }

    public class Clock : GenericPanel
    {
        public Clock(ModuleShape owner, DockPanel panel, DockPane pane) : base(owner, panel, pane) { }
    }

    public class Equalizer : GenericPanel
    {
        public Equalizer(ModuleShape owner, DockPanel panel, DockPane pane) : base(owner, panel, pane) { }
    }

    public class AudioSpectrumAnalyzer : GenericPanel
    {
        public AudioSpectrumAnalyzer(ModuleShape owner, DockPanel panel, DockPane pane) : base(owner, panel, pane) { }
    }
}
