/*
 * Lets a property grid show and accept the DescriptionAttribute text of enum members instead of
 * their names, offered as a closed drop-down list. ConvertTo turns a value into its description
 * through GetEnumDescription, and ConvertFrom turns text back into a value of the constructor's
 * enum type through GetEnumValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Aurora.Diagramming
{
    /// <summary>
    /// We use this converter to enable nice Description text representation of enums in property grids
    /// </summary>
    public class DescriptionEnumConverter : EnumConverter
    {
        /// <summary>
        /// Kept because ConvertFrom receives only the text, not the enum type it must produce.
        /// </summary>
        private Type _type;

        public DescriptionEnumConverter(Type type) : base(type) { _type = type; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            return GetEnumValue(_type, (string)value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            return GetEnumDescription((Enum)value);
        }

        public static string GetEnumDescription(Enum value)
        {
            // A value that is not one declared member, such as a flag combination, has no field of
            // its ToString name and yields "Unknown".
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            if (fieldInfo != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            return "Unknown";
        }

        public static object GetEnumValue(Type enum_type, string description)
        {
            // On each field the description is tried before the name, and the first matching field
            // wins; no match throws ArgumentException.
            foreach (FieldInfo fieldInfo in enum_type.GetFields())
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (attributes.Length > 0)
                {
                    if (attributes[0].Description == description)
                        return fieldInfo.GetValue(fieldInfo.Name);
                }
                if (fieldInfo.Name == description)
                {
                    return fieldInfo.GetValue(fieldInfo.Name);
                }
            }
            throw new ArgumentException();
        }
    }
}
