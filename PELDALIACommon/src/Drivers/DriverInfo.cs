/*
 * Describes a driver as a ConfigComponent owned by that driver, adding the device types it handles
 * and a formatter built from the assembly that declares the driver's concrete type.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.Drivers
{
    /// <summary>
    /// Driver metadata: the types it handles and the formatter that reads the driver's own types.
    /// </summary>
    public class DriverInfo : ConfigComponent
    {
        private string[] _types_handled;
        private IFormatter _formatter;

        public DriverInfo(ADriver owner, string name, Image icon, AConfigControl control, string description, string author, string version, string copyright, string[] types_handled)
            : base(owner, name, icon, control, description, author, copyright, version)
        {
            // A null list becomes an empty array, so TypesHandled can always be enumerated.
            _types_handled = types_handled ?? new string[0];
            _formatter = Serialization.GetFormatter(owner.GetType().Assembly, true);
        }

        public IEnumerable<string> TypesHandled { get { return _types_handled; } }

        public IFormatter Formatter { get { return _formatter; } }
    }
}
