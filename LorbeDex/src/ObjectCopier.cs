using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LorbeDex
{
    /// <summary>
    /// Deep copies of serializable objects.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Returns a copy of source and of everything it references; the type must be
        /// [Serializable]. A null source gives default(T).
        /// </summary>
        public static T Clone<T>(T source)
        {
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
