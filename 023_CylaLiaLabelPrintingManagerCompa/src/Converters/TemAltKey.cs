/*
 * Leaves values unchanged when displaying them. When a TemplatesRulesAltTR comes back from the
 * target, it is reduced to its DocEntry as a string, so the source property stores a key rather
 * than the record.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    [ValueConversion(typeof(TemplatesRulesAltTR), typeof(string))]
    public class TemAltKey : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than a TemplatesRulesAltTR, including null, is returned as it is.
            if (!(value is TemplatesRulesAltTR))
                return value;

            TemplatesRulesAltTR val = (TemplatesRulesAltTR)value;

            return val.DocEntry.ToString();
        }
    }
}
