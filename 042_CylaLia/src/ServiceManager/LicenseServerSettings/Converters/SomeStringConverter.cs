/*
 * Converts a bound string to true only when it equals the literal "something" exactly
 * (case-sensitive), and to false otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CylaLia.ServiceManager.LicenseServerSettings.Converters
{
    [ValueConversion(typeof(string), typeof(bool))]
    class SomeStringConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string makes this cast throw; a null string compares unequal
            // and yields false.
            string s = (string)value;
            if (s == "something")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
