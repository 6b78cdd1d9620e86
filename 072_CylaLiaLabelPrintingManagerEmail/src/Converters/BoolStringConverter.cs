/*
 * Converts between "Y"/"N" strings and booleans for WPF bindings. Convert turns any non-null value
 * into true only when its text is exactly "Y", and ConvertBack turns a non-null boolean into "Y"
 * or "N". Null passes through unchanged in both directions.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolStringConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value,
            Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The comparison is ordinal and case-sensitive, so "y", "Yes" or "N" all give
                // false.
                if (value.ToString() == "Y")
                    return true;
                return false;
            }
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return base.ProvideValue(serviceProvider);
        }

        public object ConvertBack(object value,
                Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {

                // This is a direct cast, so a non-null value that is not a bool throws
                // InvalidCastException.
                if ((bool)value)
                    return "Y";
                return "N";
            }
            return value;
        }
    }
}
