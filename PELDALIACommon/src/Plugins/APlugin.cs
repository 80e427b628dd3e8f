using System.Drawing;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.Plugins
{
    /// <summary>
    /// Base for plugins: the constructor records the descriptive metadata, and subclasses
    /// start and stop their work when the manager asks them to.
    /// </summary>
    public abstract class APlugin
    {
        private PluginInfo _meta;

        public APlugin(string name, Image icon, AConfigControl control, string description, string author, string copyright, string version)
        {
            _meta = new PluginInfo(this, name, icon, control, description, author, copyright, version);
        }

        public APlugin(Image icon, AConfigControl control, string description)
        {
            _meta = new PluginInfo(this, icon, control, description);
        }

        public abstract void Start();
        public abstract void Stop();

        public PluginInfo Meta { get { return _meta; } }
    }
}
