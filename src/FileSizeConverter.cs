/*
 * WPF converter that formats a boxed Int32 with a format string from EmbeddedStringReader.
 * ConvertBack ignores its input and returns a fixed integer read from EmbeddedDataReader.
 * FormatSize fills a table of unit labels at indices read from EmbeddedDataReader. It then divides
 * the size while it stays at or above a threshold, stepping the unit index on each pass, and
 * formats the remaining number together with its unit label.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Resources;

namespace App
{
    [ValueConversion(typeof(Int32), typeof(String))]
    public sealed class FileSizeConverter : IValueConverter
    {
        public FileSizeConverter()
        {
        }
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The cast throws on null or on any value that is not a boxed Int32.
            return ((Int32)value).ToString(EmbeddedStringReader.ReadString( 3649));
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return EmbeddedDataReader.ReadInt32(864);
        }
        private static String FormatSize(Int64 size)
        {
            // Both the array length and each slot index come from EmbeddedDataReader, so the label
            // order is set by that data.
            var units = new String[EmbeddedDataReader.ReadInt32(868)];
            units[EmbeddedDataReader.ReadInt32(872)] = EmbeddedStringReader.ReadString( 3652);
            units[EmbeddedDataReader.ReadInt32(876)] = EmbeddedStringReader.ReadString( 3655);
            units[EmbeddedDataReader.ReadInt32(880)] = EmbeddedStringReader.ReadString( 3660);
            units[EmbeddedDataReader.ReadInt32(884)] = EmbeddedStringReader.ReadString( 3665);
            units[EmbeddedDataReader.ReadInt32(888)] = EmbeddedStringReader.ReadString( 3567);
            units[EmbeddedDataReader.ReadInt32(892)] = EmbeddedStringReader.ReadString( 3572);
            units[EmbeddedDataReader.ReadInt32(896)] = EmbeddedStringReader.ReadString( 3577);
            units[EmbeddedDataReader.ReadInt32(900)] = EmbeddedStringReader.ReadString( 3582);
            units[EmbeddedDataReader.ReadInt32(904)] = EmbeddedStringReader.ReadString( 3587);
            Int32 index = EmbeddedDataReader.ReadInt32(908);
            // Each pass moves one unit up. The Int64 division truncates, so the fractional part is
            // dropped before formatting.
            while (size >= EmbeddedDataReader.ReadInt32(920))
            {
                index += EmbeddedDataReader.ReadInt32(912);
                size = size / EmbeddedDataReader.ReadInt32(916);
            }
            return String.Format(EmbeddedStringReader.ReadString( 3670), size, units[index]);
        }
    }
}
