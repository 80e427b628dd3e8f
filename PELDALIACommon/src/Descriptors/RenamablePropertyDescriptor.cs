/*
 * Wraps an existing PropertyDescriptor, forwarding name, type, read-only state and value access to
 * it, while letting a DisplayNameAttribute passed at construction replace the caption a property
 * grid shows. Because Name still comes from the wrapped descriptor, access by name is unaffected
 * and only DisplayName differs, so several wrappers can give one property different captions.
 */
using System;
using System.ComponentModel;

namespace PELDALIA.Common.Descriptors
{
    /// <summary>
    /// Another way to rename properties shown in the property grid.
    /// This class has the advantage of allowing multiple names for the properties
    /// </summary>
    public class RenamablePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// All behaviour except DisplayName is delegated to this descriptor.
        /// </summary>
        private PropertyDescriptor _base_property_descriptor;
        /// <summary>
        /// Null when built with the single-argument constructor or when no DisplayNameAttribute was
        /// supplied; DisplayName then falls back to the wrapped descriptor.
        /// </summary>
        private DisplayNameAttribute _name;

        public RenamablePropertyDescriptor(PropertyDescriptor base_property_descriptor) : base(base_property_descriptor) { _base_property_descriptor = base_property_descriptor; }

        public RenamablePropertyDescriptor(PropertyDescriptor base_property_descriptor, Attribute[] attributes) : base(base_property_descriptor, attributes) 
        {
            _base_property_descriptor = base_property_descriptor;
            // Each match overwrites the previous one, so if the array holds several
            // DisplayNameAttributes the last one is used.
            foreach (Attribute attribute in attributes)
            {
                if (attribute is DisplayNameAttribute)
                    _name = (DisplayNameAttribute)attribute;
            }
        }

        public override string DisplayName
        {
            get
            {
                if (_name != null)
                    return _name.DisplayName;
                return _base_property_descriptor.DisplayName;
            }
        }

        public override string Name { get { return _base_property_descriptor.Name; } }

        public override bool IsReadOnly { get { return _base_property_descriptor.IsReadOnly; } }

        public override Type ComponentType { get { return _base_property_descriptor.ComponentType; } }

        public override Type PropertyType { get { return _base_property_descriptor.PropertyType; } }

        /// <summary>
        /// Reads and writes go straight to the wrapped descriptor, so renaming never changes which
        /// property is accessed.
        /// </summary>
        public override object GetValue(object component)
        {
            return _base_property_descriptor.GetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            _base_property_descriptor.SetValue(component, value);
        }

        public override bool CanResetValue(object component)
        {
            return _base_property_descriptor.CanResetValue(component);
        }

        public override void ResetValue(object component)
        {
            _base_property_descriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _base_property_descriptor.ShouldSerializeValue(component);
        }
    }
}
