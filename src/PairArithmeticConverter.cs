/*
 * One-way multi-value converter that casts two bound values to double and returns
 * DoubleMath.WeightedSum with two coefficients read through EmbeddedDataReader.ReadDouble.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App
{
    public sealed class PairArithmeticConverter : IMultiValueConverter
    {
        public PairArithmeticConverter()
        {
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both positions come from EmbeddedDataReader. Each value must be a boxed double, or
            // the cast throws.
            var x = (double)values[EmbeddedDataReader.ReadInt32(924)];
            var y = (double)values[EmbeddedDataReader.ReadInt32(928)];
            
            return DoubleMath.WeightedSum(EmbeddedDataReader.ReadDouble(932), EmbeddedDataReader.ReadDouble(940), x, y);
        }


        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
