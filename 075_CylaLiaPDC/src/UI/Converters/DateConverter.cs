using System;
using System.Globalization;
using System.Windows.Data;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.UI.Converters
{
    /// <summary>
    /// Shows a date in the terminal's date format (BaseModel.DateFormat, from the company's settings) and reads a
    /// typed one back; an empty date (DateTime.MinValue) shows as nothing.
    /// </summary>
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime date) || date == DateTime.MinValue)
                return string.Empty;
            return string.IsNullOrEmpty(BaseModel.DateFormat) ? date.ToShortDateString() : date.ToString(BaseModel.DateFormat);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return DateTime.MinValue;
            if (!string.IsNullOrEmpty(BaseModel.DateFormat) && DateTime.TryParseExact(text, BaseModel.DateFormat, culture, DateTimeStyles.None, out DateTime exact))
                return exact;
            return DateTime.Parse(text, culture);
        }
    }
}
