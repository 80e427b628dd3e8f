using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace PELDALIA.Common.Utils
{
    public class AssemblySerializationBinder : SerializationBinder
    {
        /// <summary>
        /// array of posible assemblies
        /// </summary>
        private Assembly[] availableAssemblies;

        private bool _fullname = false;

        /// <summary>
        /// Constructor.-
        /// </summary>
        /// <param name="availableAssemblies">Assemblies to retrieve types from</param>
        public AssemblySerializationBinder(Assembly[] availableAssemblies)
            : this(availableAssemblies, false)
        {
        }

        /// <summary>
        /// Constructor.-
        /// </summary>
        /// <param name="availableAssemblies">Assemblies to retrieve types from</param>
        /// <param name="ignore_namespace">Sets if the binder should or not check the namespace when looking for a type</param>
        public AssemblySerializationBinder(Assembly[] availableAssemblies, bool ignore_namespace)
        {
            this.availableAssemblies=availableAssemblies;
            // This is the inverse of ignore_namespace: true means only an exact FullName match
            // counts.
            _fullname = !ignore_namespace;
        }
        
        /// <summary>
        /// Retrieves the type of the object serialized
        /// </summary>
        /// <param name="assemblyName">assembly name</param>
        /// <param name="typeName">type name</param>
        /// <returns></returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Without an assembly-qualified name, Type.GetType searches only the calling assembly
            // and mscorlib. assemblyName is not used anywhere in this method.
            System.Type t = System.Type.GetType(typeName);

            if (t != null)
            {
                return t;
            }
            else
            {
                // The last segment is the simple name, e.g. "A.B.Config" gives "Config".
                string[] natypeName = typeName.Split('.');
                for (int i = 0; i < availableAssemblies.Length; i++)
                {
                    // Assemblies are searched in array order and the first match wins. With
                    // namespaces ignored, same-named types from different namespaces resolve to
                    // whichever comes first.
                    Type[] types = availableAssemblies[i].GetTypes();
                    for (int j = 0; j < types.Length; j++)
                        if ((_fullname && types[j].FullName == typeName) || (!_fullname && natypeName.Length>0 && natypeName[natypeName.Length - 1] == types[j].Name))
                        {
                            return types[j];
                        }
                }
                // Null means no listed assembly defines a matching type.
                return null;
            }
        }
    }
}
