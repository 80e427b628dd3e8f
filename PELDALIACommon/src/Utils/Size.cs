using System;

namespace PELDALIA.Common.Utils
{
    /// <summary>
    /// Unit sizes converter
    /// </summary>
    public static class Size
    {
        /// <summary>
        /// String format for double values like the one used in SIZE_FORMAT_XXX
        /// </summary>
        public static readonly string SIZE_FORMAT_DOUBLE = "{0:0.000}";
        /// <summary>
        /// String format for int values like the one used in SIZE_FORMAT_XXX
        /// </summary>
        public static readonly string SIZE_FORMAT_INT = "{0}";

        /// <summary>
        /// String format for Pebibytes unit
        /// </summary>
        public static readonly string SIZE_PEBIBYTE = "{0} PiB";
        /// <summary>
        /// String format for Petabytes unit
        /// </summary>
        public static readonly string SIZE_PETABYTE = "{0} PB";
        /// <summary>
        /// String format for Petabits unit
        /// </summary>
        public static readonly string SIZE_PETABIT = "{0} Pb";
        /// <summary>
        /// String format for Tebibytes unit
        /// </summary>
        public static readonly string SIZE_TEBIBYTE = "{0} TiB";
        /// <summary>
        /// String format for Terabytes unit
        /// </summary>
        public static readonly string SIZE_TERABYTE = "{0} TB";
        /// <summary>
        /// String format for Terabits unit
        /// </summary>
        public static readonly string SIZE_TERABIT = "{0} Tb";
        /// <summary>
        /// String format for Gibibytes unit
        /// </summary>
        public static readonly string SIZE_GIBIBYTE = "{0} GiB";
        /// <summary>
        /// String format for Gigabytes unit
        /// </summary>
        public static readonly string SIZE_GIGABYTE = "{0} GB";
        /// <summary>
        /// String format for Gigabits unit
        /// </summary>
        public static readonly string SIZE_GIGABIT = "{0} Gb";
        /// <summary>
        /// String format for Mebibytes unit
        /// </summary>
        public static readonly string SIZE_MEBIBYTE = "{0} MiB";
        /// <summary>
        /// String format for Megabytes unit
        /// </summary>
        public static readonly string SIZE_MEGABYTE = "{0} MB";
        /// <summary>
        /// String format for Megabits unit
        /// </summary>
        public static readonly string SIZE_MEGABIT = "{0} Mb";
        /// <summary>
        /// String format for Kibibytes unit
        /// </summary>
        public static readonly string SIZE_KIBIBYTE = "{0} KiB";
        /// <summary>
        /// String format for Kilobytes unit
        /// </summary>
        public static readonly string SIZE_KILOBYTE = "{0} kB";
        /// <summary>
        /// String format for Kilobits unit
        /// </summary>
        public static readonly string SIZE_KILOBIT = "{0} kb";
        /// <summary>
        /// String format for byte unit
        /// </summary>
        public static readonly string SIZE_BYTE = "{0} B";
        /// <summary>
        /// String format for bit unit
        /// </summary>
        public static readonly string SIZE_BIT = "{0} b";

        /// <summary>
        /// The amount of bits in a byte
        /// </summary>
        public static readonly ulong BITS_IN_BYTE = 8;
        /// <summary>
        /// The "normal" convertion order (this means, ^10). It is used commonly in internet transfer rates, and wherever the convertion is used for human-consumption.
        /// </summary>
        public static readonly ulong CONVERTION_NORMAL_ORDER = 1000;
        /// <summary>
        /// The binary convertion order. It is typically used in specific data handling operations whose unit differ to the "kibi", "mebi", "gibi"... ones.
        /// </summary>
        public static readonly ulong CONVERTION_BINARY_ORDER = 1024;

        /// <summary>
        /// Converts a value to a given unit
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="origin_type">The type of the value to convert</param>
        /// <param name="destination_type">The type to convert value to</param>
        /// <returns></returns>
        public static double Convert(double value, SizeUnit origin_type, SizeUnit destination_type)
        {
            // Both units are converted to bits before dividing. Example: 1 MEBIBYTE to KILOBYTE is
            // 1 * 8388608 / 8000 = 1048.576. Factors are integers, but the arithmetic is done in
            // double.
            return value * getFactor(origin_type) / getFactor(destination_type);
        }

        /// <summary>
        /// Gets the value of converting type unit to bits. If you want to have its value in a different unit, just use Size.Convert(...)
        /// </summary>
        /// <param name="type">The unit to convert to bits</param>
        /// <returns></returns>
        private static ulong getFactor(SizeUnit type)
        {
            // Every factor is expressed in bits, so byte units carry the extra multiplier of 8.
            switch (type)
            {
                case SizeUnit.BIT: return 1;
                case SizeUnit.BYTE: return BITS_IN_BYTE;
                // Math.Pow returns a double that is cast to ulong; the largest factor, 8 * 1024^5
                // (about 9.0e15), still fits without overflow.
                case SizeUnit.KILOBIT: return (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 1);
                case SizeUnit.KILOBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 1);
                case SizeUnit.KIBIBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_BINARY_ORDER, 1);
                case SizeUnit.MEGABIT: return (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 2);
                case SizeUnit.MEGABYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 2);
                case SizeUnit.MEBIBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_BINARY_ORDER, 2);
                case SizeUnit.GIGABIT: return (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 3);
                case SizeUnit.GIGABYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 3);
                case SizeUnit.GIBIBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_BINARY_ORDER, 3);
                case SizeUnit.TERABIT: return (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 4);
                case SizeUnit.TERABYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 4);
                case SizeUnit.TEBIBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_BINARY_ORDER, 4);
                case SizeUnit.PETABIT: return (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 5);
                case SizeUnit.PETABYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_NORMAL_ORDER, 5);
                case SizeUnit.PEBIBYTE: return BITS_IN_BYTE * (ulong)Math.Pow(CONVERTION_BINARY_ORDER, 5);
                // An unknown unit returns 0, so as an origin it yields 0, and as a destination the
                // double division gives infinity or NaN rather than throwing.
                default: return 0;
            }
        }



        /// <summary>
        /// Order of conversion
        /// </summary>
        public enum Orders { NONE = 0, KILO, MEGA, GIGA, TERA, PETA }

        /// <summary>
        /// Unit of size to convert to
        /// </summary>
        public enum SizeUnit
        {
            /// <summary>
            /// Decimal and binary byte units are grouped by magnitude; the numeric value carries no
            /// meaning for conversion, which is based only on the switch in getFactor.
            /// </summary>
            BIT = 0
            , BYTE
            , KILOBIT
            , KILOBYTE, KIBIBYTE
            , MEGABIT
            , MEGABYTE, MEBIBYTE
            , GIGABIT
            , GIGABYTE, GIBIBYTE
            , TERABIT
            , TERABYTE, TEBIBYTE
            , PETABIT
            , PETABYTE, PEBIBYTE
        }
    }
}
