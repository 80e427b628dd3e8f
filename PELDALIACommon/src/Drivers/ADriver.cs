/*
 * Abstract base for drivers. Both constructors pack the descriptive data into one DriverInfo,
 * exposed through Meta, which also receives the driver itself. Subclasses answer per-device-type
 * queries for module shapes, images, readable names, groups and descriptions.
 */
using System.Drawing;
using PELDALIA.Common.Utils;
using PELDALIA.Common.Modules;

namespace PELDALIA.Common.Drivers
{
    public abstract class ADriver
    {
        private DriverInfo _meta;

        public ADriver(string name, Image icon, AConfigControl control, string description, string author, string copyright, string version, string[] types_handled)
        {
            _meta =
                new DriverInfo(
                    this,
                    name,
                    icon,
                    control,
                    description,
                    author,
                    version,
                    copyright,
                    types_handled);
        }

        public ADriver(Image icon, AConfigControl control, string description, string[] types_handled) :
            this(null, icon, control, description, null, null, null, types_handled) { }

        public abstract OperationModuleShape GetOperationModuleShape(ModuleShapeInfo info);
        public abstract ConfigModuleShape GetConfigModuleShape(ModuleShapeInfo info);
        public abstract System.Drawing.Image GetImage(string type);
        public abstract string GetReadableType(string device_type);
        public abstract string GetGroup(string device_type);
        public abstract string GetDescription(string device_type);

        public DriverInfo Meta { get { return _meta; } }
        
    }
}
