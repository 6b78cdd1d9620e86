/*
 * Pass-through converter: Convert and ConvertBack both return the input object unchanged and
 * ignore the target type, parameter and culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Converter
{
    public class KvPConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
