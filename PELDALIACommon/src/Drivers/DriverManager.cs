/*
 * Discovers driver plug-ins once, in the static constructor, by loading every file in the drivers
 * folder beside the executable and creating each concrete ADriver subclass found, then builds a
 * map from each handled type string to the drivers serving it. The list for a type is kept in
 * preference order, with index 0 as the preferred driver. Availability events from each driver's
 * Meta add it back to, or remove it from, that map while the program runs. Callers receive copies
 * of lists, not the internal ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PELDALIA.Common.Properties;

namespace PELDALIA.Common.Drivers
{
    public static class DriverManager
    {
        static List<ADriver> _drivers;
        /// <summary>
        /// A key stays only while at least one driver is listed for it; removeDriverTypes drops a
        /// key when its list empties.
        /// </summary>
        static Dictionary<string, List<ADriver>> _type_to_drivers;

        /// <summary>
        /// getDrivers must run first because setAssociations walks the _drivers list it fills.
        /// </summary>
        static DriverManager()
        {
            getDrivers();
            setAssociations();
        }

        /// <summary>
        /// Returns a copy, empty for an unknown type, so callers cannot reorder the preference
        /// list.
        /// </summary>
        public static List<ADriver> GetDriversFor(string type)
        {
            List<ADriver> col = new List<ADriver>();
            if (_type_to_drivers.ContainsKey(type))
                col.AddRange(_type_to_drivers[type]);
            return col;
        }

        public static ADriver GetPreferedDriverFor(string type)
        {
            List<ADriver> col = GetDriversFor(type);
            if (col.Count > 0)
            {
                return col[0];
            }
            return null;
        }

        /// <summary>
        /// Moves driver to the front of the type's list so GetPreferedDriverFor returns it; e.g.
        /// [A, B, C] with C becomes [C, A, B]. Returns false if the type is unknown or the driver
        /// is not listed for it.
        /// </summary>
        public static bool SetPreferedDriverFor(string type, ADriver driver)
        {
            if (_type_to_drivers.ContainsKey(type))
            {
                List<ADriver> col = _type_to_drivers[type];
                if (col.Contains(driver))
                {
                    col.Remove(driver);
                    col.Insert(0, driver);
                    return true;
                }
            }
            return false;
        }

        [Browsable(false)]
        public static string DriversFullPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Settings.Default.DRIVERS_DIR); }
        }

        [Browsable(false)]
        public static List<ADriver> Drivers
        {
            get { return new List<ADriver>(_drivers); }
        }

        [Browsable(false)]
        public static List<ADriver> AvailableDrivers
        {
            get
            {
                List<ADriver> col = new List<ADriver>();
                foreach (ADriver driver in _drivers)
                {
                    if (driver.Meta.Available)
                        col.Add(driver);
                }
                return col;
            }
        }

        public static List<string> TypesHandled
        {
            get
            {
                return new List<string>(_type_to_drivers.Keys);
            }
        }

        /// <summary>
        /// A driver that becomes available again is appended at the end of each of its type lists,
        /// so it loses any earlier preferred position.
        /// </summary>
        static void driverAvailabilityChanged(object sender, EventArgs e)
        {
            ADriver driver = ((DriverInfo)sender).Owner as ADriver;
            if (driver != null)
            {
                if (driver.Meta.Available)
                {
                    addDriverTypes(driver);
                }
                else
                {
                    removeDriverTypes(driver);
                }
            }
        }

        private static void getDrivers()
        {
            _drivers = new List<ADriver>();
            if (Directory.Exists(DriversFullPath))
            {
                List<Module> modules = new List<Module>();
                foreach (string file in Directory.GetFiles(DriversFullPath))
                {
                    // Files that fail to load as assemblies are skipped silently.
                    try
                    {
                        modules.AddRange(Assembly.LoadFile(file).GetModules());
                    }
                    catch
                    { }
                }
                Module module;
                Type[] types;
                Type type;
                ADriver driver;
                for (int i = 0; i < modules.Count; i++)
                {
                    module = modules[i];
                    // An exception from any type, including one without a parameterless
                    // constructor, ends the scan of that module's remaining types without stopping
                    // the other modules.
                    try
                    {
                        types = module.GetTypes();
                        for (int j = 0; j < types.Length; j++)
                        {
                            type = types[j];
                            if (!type.IsAbstract && type.IsSubclassOf(typeof(ADriver)))
                            {
                                driver = (ADriver)type.GetConstructor(new Type[0]).Invoke(new object[0]);
                                driver.Meta.SetAvalability(true);
                                // Subscribing only after SetAvalability means that call cannot
                                // reach driverAvailabilityChanged while _type_to_drivers is still
                                // null.
                                driver.Meta.AvailabilityChanged += new EventHandler(driverAvailabilityChanged);
                                _drivers.Add(driver);
                            }
                        }
                    }
                    catch
                    { }
                }
            }
        }

        private static void setAssociations()
        {
            _type_to_drivers = new Dictionary<string, List<ADriver>>();
            foreach (ADriver driver in _drivers)
            {
                addDriverTypes(driver);
            }
        }

        private static void addDriverTypes(ADriver driver)
        {
            if (driver.Meta.Available)
            {
                foreach (string type in driver.Meta.TypesHandled)
                {
                    if (!_type_to_drivers.ContainsKey(type))
                    {
                        _type_to_drivers.Add(type, new List<ADriver>());
                    }
                    // The Contains check keeps a driver from being listed twice for a type,
                    // whether the type repeats in TypesHandled or the driver is added again.
                    if (!_type_to_drivers[type].Contains(driver))
                    {
                        _type_to_drivers[type].Add(driver);
                    }
                }
            }
        }

        private static void removeDriverTypes(ADriver driver)
        {
            foreach (string type in driver.Meta.TypesHandled)
            {
                _type_to_drivers[type].Remove(driver);
                if (_type_to_drivers[type].Count == 0)
                    _type_to_drivers.Remove(type);
            }
        }
    }
}
