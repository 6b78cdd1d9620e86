/*
 * Converts a bound language value to the ToDescription result of the matching LanguagesEnum
 * member. ConvertBack returns its value unchanged.
 */
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.ServerInfo.Models;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Converter
{
    public class LanguagesEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Enum.Parse reads the value's text as a member name, case-sensitively, so
                // "Polish" gives Polish. Text that matches no member throws ArgumentException.
                return ((LanguagesEnum)Enum.Parse(typeof(LanguagesEnum), value.ToString())).ToDescription();
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
