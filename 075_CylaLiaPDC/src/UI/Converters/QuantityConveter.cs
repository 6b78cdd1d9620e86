using System;
using System.Globalization;
using System.Windows.Data;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.UI.Converters
{
    /// <summary>
    /// Shows a quantity with the company's number of decimal places (BaseModel.DecimalPlaces) and reads a typed one
    /// back.
    /// </summary>
    public class QuantityConveter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            double quantity = System.Convert.ToDouble(value, culture);
            return quantity.ToString("N" + BaseModel.DecimalPlaces, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return 0d;
            return double.Parse(text, NumberStyles.Number, culture);
        }
    }
}
