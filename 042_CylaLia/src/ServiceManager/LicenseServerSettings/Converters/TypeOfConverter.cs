/*
 * Produces true when the static DatabaseSettings.CurrentSelection equals 1 and false otherwise. It
 * ignores the bound value, the target type, the parameter and the culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CylaLia.ServiceManager.LicenseServerSettings.Forms;

namespace CylaLia.ServiceManager.LicenseServerSettings.Converters
{
    [ValueConversion(typeof(Boolean), typeof(Boolean))]
    public class TypeOfConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                                System.Globalization.CultureInfo culture)
        {
            return DatabaseSettings.CurrentSelection == 1 ? true : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported; any attempt to write a value back throws.
            throw new NotSupportedException();
        }
    }
}
