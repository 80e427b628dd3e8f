using System.Drawing;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.Plugins
{
    /// <summary>
    /// Plug-in metadata. Both constructors pass straight through to ConfigComponent.
    /// </summary>
    public class PluginInfo : ConfigComponent
    {
        public PluginInfo(APlugin owner, string name, Image icon, AConfigControl control, string description, string author, string copyright, string version)
            : base(owner, name, icon, control, description, author, copyright, version)
        {
        }

        public PluginInfo(APlugin owner, Image icon, AConfigControl control, string description)
            : base(owner, icon, control, description)
        {
        }
    }
}
