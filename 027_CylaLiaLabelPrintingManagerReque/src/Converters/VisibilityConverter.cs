/*
 * Hands back the received value in both Convert and ConvertBack, so the target gets exactly the
 * source value, whatever its type.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.Requests.Converters
{
    public class VisibilityConverter : IValueConverter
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
