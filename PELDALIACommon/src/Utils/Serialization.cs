using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Runtime.Serialization;
using System.IO;

namespace PELDALIA.Common.Utils
{
    public static class Serialization
    {
        public delegate void DeserializeFieldErrorHandler(object target, FieldInfo fieldInfo, Exception exception, SerializationInfo info, StreamingContext context);
        
        private static BinaryFormatter _formatter;
        private static Assembly[] _available_assemblies;

        static Serialization()
        {
            _formatter = new BinaryFormatter();
            _available_assemblies = AppDomain.CurrentDomain.GetAssemblies();
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Default formatter
        /// </summary>
        public static IFormatter Formatter
        {
            get
            {
                return _formatter;
            }
        }

        /// <summary>
        /// Available Assemblies
        /// </summary>
        public static Assembly[] AvailableAssemblies
        {
            get
            {
                return _available_assemblies;
            }
            set
            {
                _available_assemblies = value;
                SetBinder(new AssemblySerializationBinder(value));
            }
        }

        /// <summary>
        /// Sets the serialization binder to be used by the default formatter
        /// </summary>
        /// <param name="binder"></param>
        public static void SetBinder(SerializationBinder binder)
        {
            _formatter.Binder = binder;
        }

        /// <summary>
        /// Returns a formatter with the available assemblies
        /// </summary>
        /// <param name="assemblies">Array of available assemblies</param>
        /// <returns>IFormatter</returns>
        public static IFormatter GetFormatter(Assembly[] assemblies, bool ignore_namespace)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblySerializationBinder(assemblies, ignore_namespace);
            return formatter;
        }

        /// <summary>
        /// Returns a formatter with the available assembly
        /// </summary>
        /// <param name="assembly">available assembly</param>
        /// <returns>IFormatter</returns>
        public static IFormatter GetFormatter(Assembly assembly, bool ignore_namespace)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblySerializationBinder(new Assembly[] { assembly }, ignore_namespace);
            return formatter;
        }

        /// <summary>
        /// Returns a formatter with the available assemblies
        /// </summary>
        /// <param name="assemblies">Array of available assemblies</param>
        /// <returns>IFormatter</returns>
        public static IFormatter GetFormatter(Assembly[] assemblies)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblySerializationBinder(assemblies);
            return formatter;
        }

        /// <summary>
        /// Returns a formatter with the available assembly
        /// </summary>
        /// <param name="assemblies">available assembly</param>
        /// <returns>IFormatter</returns>
        public static IFormatter GetFormatter(Assembly assembly)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblySerializationBinder(new Assembly[] { assembly });
            return formatter;
        }

        /// <summary>
        /// Copies an object between two formatters
        /// </summary>
        /// <param name="argument">object to copy</param>
        /// <param name="origin">origin formatter</param>
        /// <param name="destination">destination formatter</param>
        /// <returns>object</returns>
        public static object ChangeFormatter(object argument, IFormatter origin, IFormatter destination)
        {
            if (argument == null) return null;
            if (origin == null || destination == null)
                throw new ArgumentNullException();

            MemoryStream ms = new MemoryStream();
            origin.Serialize(ms, argument);
            ms.Position = 0;
            return destination.Deserialize(ms);
        }

        /// <summary>
        /// Copies an object between the default formatter and a destination formatter
        /// </summary>
        /// <param name="argument">object to copy</param>
        /// <param name="destination">destination formatter</param>
        /// <returns>object</returns>
        public static object ChangeFormatter(object argument, IFormatter destination)
        {
            if (argument == null)
                return null;
            return ChangeFormatter(argument, GetFormatter(argument.GetType().Assembly), destination);
        }

        /// <summary>
        /// Copies an object between the default formatter and a destination formatter
        /// </summary>
        /// <param name="argument">object to copy</param>
        /// <param name="destination_assembly">destination formatter's assembly</param>
        /// <returns>object</returns>
        public static object ChangeFormatter(object argument, Assembly destination_assembly)
        {
            IFormatter destination = GetFormatter(destination_assembly);
            return ChangeFormatter(argument, destination);
        }

        /// <summary>
        /// Gets the list of members that should be retrieved in GetObjectData for a type
        /// </summary>
        /// <param name="object_type">type to inspect</param>
        /// <returns>list of info objects of the fields</returns>
        public static List<MemberInfo> GetMembersToGet(Type object_type)
        {
            return GetMembersToGet(object_type, typeof(object));
        }

        /// <summary>
        /// Gets the list of members that should be retrieved in GetObjectData for a type
        /// </summary>
        /// <param name="object_type">type to inspect</param>
        /// <param name="object_base_type">base type from where to start</param>
        /// <returns>list of info objects of the fields</returns>
        public static List<MemberInfo> GetMembersToGet(Type object_type, Type object_base_type)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            Type type = object_type;
            do
            {
                MemberInfo[] infos = type.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (MemberInfo info in infos)
                {
                    if (info.MemberType == MemberTypes.Field && !(info as FieldInfo).IsNotSerialized)
                    {
                        members.Add(info);
                    }
                }
                type = type.BaseType;
            } while (type != null && !object_base_type.IsSubclassOf(type));
            return members;
        }

        /// <summary>
        /// Puts the serializable data info into SerializationInfo (to be used declaring ISerializable.GetObjectData)
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        public static void GetObjectData(object target, SerializationInfo info, StreamingContext context)
        {
            GetObjectData(target, typeof(object), info, context);
        }

        /// <summary>
        /// Puts the serializable data info into SerializationInfo (to be used declaring ISerializable.GetObjectData)
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="base_type">base type where to start</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        public static void GetObjectData(object target, Type base_type, SerializationInfo info, StreamingContext context)
        {
            List<string> used_names = new List<string>();
            foreach (MemberInfo m_info in GetMembersToGet(target.GetType(), base_type))
            {
                if (m_info.MemberType == MemberTypes.Field)
                {
                    FieldInfo field = m_info as FieldInfo;
                    if (!field.FieldType.IsSubclassOf(typeof(Delegate)))
                    {
                        info.AddValue(GetFieldKey(field, used_names), field.GetValue(target));
                    }
                }
            }
        }

        /// <summary>
        /// Applies data in a SerializationInfo object to a target object
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        public static void SetObjectData(object target, SerializationInfo info, StreamingContext context)
        {
            SetObjectData(target, typeof(object), info, context);
        }

        /// <summary>
        /// Applies data in a SerializationInfo object to a target object
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="base_type">base type where to start</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        public static void SetObjectData(object target, Type base_type, SerializationInfo info, StreamingContext context)
        {
            SetObjectData(target, base_type, info, context, null);
        }

        /// <summary>
        /// Applies data in a SerializationInfo object to a target object
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        /// <param name="handler">deserialization fiedl error handler</param>
        public static void SetObjectData(object target, SerializationInfo info, StreamingContext context, DeserializeFieldErrorHandler handler)
        {
            SetObjectData(target, typeof(object), info, context, handler);
        }

        /// <summary>
        /// Applies data in a SerializationInfo object to a target object
        /// </summary>
        /// <param name="target">target object</param>
        /// <param name="base_type">base type where to start</param>
        /// <param name="info">SerializationInfo object</param>
        /// <param name="context">StreamingContext object</param>
        /// <param name="handler">deserialization fiedl error handler</param>
        public static void SetObjectData(object target, Type base_type, SerializationInfo info, StreamingContext context, DeserializeFieldErrorHandler handler)
        {
            List<string> used_names = new List<string>();
            foreach (MemberInfo m_info in GetMembersToGet(target.GetType(), base_type))
            {
                if (m_info.MemberType == MemberTypes.Field)
                {
                    string key = GetFieldKey(m_info as FieldInfo, used_names);
                    try
                    {
                        FieldInfo field = m_info as FieldInfo;
                        Object field_value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, info.GetValue(key, typeof(string)) as string) : info.GetValue(key, field.FieldType);
                        field.SetValue(target, field_value);
                    }
                    catch (Exception ex)
                    {
                        if (handler != null) handler(target, m_info as FieldInfo, ex, info, context);
                    }
                }
            }
        }

        private static string GetFieldKey(FieldInfo field, List<string> used_names)
        {
            if (field.FieldType.IsSubclassOf(typeof(Delegate)) || !used_names.Contains(field.Name))
            {
                if (!field.FieldType.IsSubclassOf(typeof(Delegate))) used_names.Add(field.Name);
                return field.Name;
            }
            return field.DeclaringType.FullName + "." + field.Name;
        }

        #region Callbacks
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            foreach (Assembly assembly in _available_assemblies)
                if (assembly.FullName == args.Name)
                    return assembly;
            return null;
        }
        #endregion
    }
}
