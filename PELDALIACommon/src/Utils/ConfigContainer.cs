/*
 * Stores named configuration objects as an array of ConfigElement pairs and round-trips the whole
 * array as a base64 string through the shared binary formatter in Serialization. GetSerialized
 * produces the string that the string constructor reads back. A string that cannot be decoded or
 * deserialized gives an empty container instead of an error. The indexer matches names by exact,
 * case-sensitive comparison, and its setter rejects values whose type is not marked serializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace PELDALIA.Common.Utils
{
    /// <summary>
    /// Dictionary that saves the settings
    /// </summary>
    public class ConfigContainer
    {
        
        /// <summary>
        /// Config elements of the container
        /// </summary>
        private ConfigElement[] _elements;

        /// <summary>
        /// Constructor.-
        /// </summary>
        public ConfigContainer()
        {
            // Starts empty rather than null so the loops in the indexer and ContainsKey need no
            // null check.
            _elements = new ConfigElement[0];
        }

        /// <summary>
        /// Constructor from serialized string
        /// </summary>
        /// <param name="cc_serialized">serialized string</param>
        public ConfigContainer(String cc_serialized)
        {
            try
            {
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(cc_serialized));
                ms.Position = 0;
                // The as cast yields null when the stream holds anything other than a
                // ConfigElement array.
                _elements = Serialization.Formatter.Deserialize(ms) as ConfigElement[];
            }
            catch { }
            // Any failure above, including a null or malformed base64 string, is swallowed and
            // leaves an empty container here.
            if (_elements == null) _elements = new ConfigElement[0];
        }
        
        /// <summary>
        /// Indexer
        /// </summary>
        public object this[string name]
        {
            get
            {
                for (int i = 0; i < _elements.Length; i++)
                {
                    if (_elements[i].Name == name) return _elements[i].Config;
                }
                // Returns null both for an unknown name and for a name stored with a null value;
                // ContainsKey tells the two apart.
                return null;
            }
            set
            {
                // Null is allowed and is stored as an entry; only a non-null value's own type is
                // checked, not the types of its fields.
                if (value != null && !value.GetType().IsSerializable)
                    throw new PELDALIA.Common.Exceptions.PELDALIAException("Config must be serializable.");
                bool added = false;
                // The loop does not stop at the first match, so every element with this name is
                // updated, including duplicates that deserialized data might carry.
                for (int i = 0; i < _elements.Length; i++)
                {
                    if (_elements[i].Name == name)
                    {
                        _elements[i].Config = value;
                        added = true;
                    }
                }
                if (!added)
                {
                    // Appending copies the whole array, so each new name costs time proportional
                    // to the current count.
                    List<ConfigElement> elems = new List<ConfigElement>(_elements);
                    elems.Add(new ConfigElement(name, value));
                    _elements = elems.ToArray();
                }
            }
        }

        public bool ContainsKey(string key)
        {
            for (int i = 0; i < _elements.Length; i++)
                if (_elements[i].Name == key) return true;
            return false;
        }

        public string GetSerialized()
        {
            MemoryStream ms = new MemoryStream();
            // Returns null if serialization fails, for example when a stored object holds a field
            // of a non-serializable type.
            try
            {
                Serialization.Formatter.Serialize(ms, _elements);
                return Convert.ToBase64String(ms.ToArray());
            }
            catch { return null; }
        }
    }

    /// <summary>
    /// a configuration element in the dictionary
    /// </summary>
    [Serializable]
    public class ConfigElement
    {
        /// <summary>
        /// configuration element name
        /// </summary>
        private string _name;
        /// <summary>
        /// the configuration object
        /// </summary>
        private object _config;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">name of the element</param>
        /// <param name="config">config object</param>
        public ConfigElement(string name, object config)
        {
            _name = name;
            _config = config;
        }

        /// <summary>
        /// name of the configuration element
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// configuration object
        /// </summary>
        public object Config
        {
            get
            {
                return _config;
            }
            // Only Config is writable; Name stays fixed because the container finds elements by
            // it.
            set
            {
                _config = value;
            }
        }
    }
}
