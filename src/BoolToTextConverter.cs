/*
 * WPF value converter that maps a Boolean to one of two strings read through EmbeddedStringReader,
 * and maps text back to a Boolean.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App
{
    [ValueConversion(typeof(Boolean), typeof(String))]
    public sealed class BoolToTextConverter : IValueConverter
    {
        public BoolToTextConverter()
        {
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws on null or on any value that is not a boxed Boolean.
            var flag = (Boolean)value;
            if (flag)
            {
                return EmbeddedStringReader.ReadString( 3837);
            }
            return EmbeddedStringReader.ReadString( 3870);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as String;
            // The comparison uses the same string that Convert returns for false. A non-string
            // value becomes null through "as" and takes the other branch.
            if (String.Equals(text, EmbeddedStringReader.ReadString( 3870)))
            {
                return EmbeddedDataReader.ReadInt32(964) != 0;
            }
            return EmbeddedDataReader.ReadInt32(968) != 0;
        }
    }
}
