using System;
using System.Reflection;
using System.Collections.Generic;

namespace PELDALIA.Common.Plugins
{
    /// <summary>
    /// Gathers a set of plugins.
    /// </summary>
    public static class PluginManager
    {
        #region Fields

        /// <summary>
        /// Plugins of the current domain.
        /// </summary>
        private static List<APlugin> _plugins;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the manager.
        /// </summary>
        static PluginManager()
        {
            // Loading runs once, on first use of any member, so a bad plugins folder shows up then
            // rather than at start-up.
            getPlugins();
        }

        #endregion

        #region Operations

        /// <summary>
        /// Starts the available plugins.
        /// </summary>
        internal static void StartPlugins()
        {
            foreach (APlugin plugin in _plugins)
                if (plugin.Meta.Available)
                    plugin.Start();
        }
        /// <summary>
        /// Stops the available plugins.
        /// </summary>
        internal static void StopPlugins()
        {
            foreach (APlugin plugin in _plugins)
                if (plugin.Meta.Available)
                    plugin.Stop();
        }


        #endregion

        #region Public properties

        /// <summary>
        /// Full path to the plugins' directory.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static string PluginsFullPath
        {
            // Resolved against the executable's folder, not the working directory, so the location
            // does not depend on how the client was launched.
            get { return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), PELDALIA.Common.Properties.Settings.Default.PLUGINS_DIR); }
        }
        /// <summary>
        /// Returns the loaded plugins.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static List<APlugin> Plugins
        {
            // Returns a copy; changing it does not affect the loaded set.
            get { return new List<APlugin>(_plugins); }
        }
        /// <summary>
        /// Returns the only available plugins.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static List<APlugin> AvailablePlugins
        {
            get
            {
                List<APlugin> available = new List<APlugin>();
                foreach (APlugin plugin in _plugins)
                    if (plugin.Meta.Available)
                        available.Add(plugin);
                return available;
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Called when a plugin's availability has been changed.
        /// </summary>
        /// <param name="sender">Event's owner.</param>
        /// <param name="e">Event's properties.</param>
        private static void pluginAvailabilityChanged(object sender, EventArgs e)
        {
            // The sender must be a PluginInfo; a different sender makes this cast throw.
            APlugin plugin = ((PluginInfo)sender).Owner as APlugin;
            if (plugin != null)
            {
                // A disabled plugin stays loaded, so it can be found and enabled again; the
                // Contains check keeps the list free of duplicates.
                if (plugin.Meta.Available && !_plugins.Contains(plugin))
                    _plugins.Add(plugin);
            }
        }
        /// <summary>
        /// Refreshes the plugins information from inner directory.
        /// </summary>
        private static void getPlugins()
        {
            // Files that cannot be loaded, or whose types cannot be listed or built, are skipped
            // silently by the empty catch. One failure abandons the remaining types of that file.
            _plugins = new List<APlugin> ();
            if (System.IO.Directory.Exists(PluginsFullPath))
            {
                foreach (string file in System.IO.Directory.GetFiles(PluginsFullPath))
                {
                    try
                    {
                        Module[] modules = Assembly.LoadFile(file).GetModules();
                        
                        foreach (Module module in modules)
                        {
                            Type[] types = module.GetTypes();
                            foreach (Type type in types)
                                if (!type.IsAbstract && type.IsSubclassOf(typeof(APlugin)))
                                {
                                    // Plugins need a public parameterless constructor; without one
                                    // GetConstructor returns null and the file is skipped.
                                    APlugin plugin = (APlugin)type.GetConstructor(Type.EmptyTypes).Invoke(null);
                                    // Availability is set before the handler is attached, so this
                                    // first change does not raise the handler and cannot add the
                                    // plugin twice.
                                    plugin.Meta.SetAvalability(true);
                                    plugin.Meta.AvailabilityChanged += pluginAvailabilityChanged;
                                    _plugins.Add(plugin);
                                }
                        }
                    }
                    catch { }
                }
            }
        }

        #endregion
    }
}
