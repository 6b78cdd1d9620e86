/*
 * Translates request status values for display. Convert passes the value's string form to
 * RequestStatusNames.Describe, and ConvertBack passes the entered text to
 * RequestStatusNames.CodeOf. Null passes through unchanged in either direction.
 */
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CylaLia.LabelPrinting.Manager.Requests.Converters
{
    public class RequestStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null ? RequestStatusNames.Describe(value.ToString()) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null ? RequestStatusNames.CodeOf(value.ToString()) : value;
        }
    }
}
