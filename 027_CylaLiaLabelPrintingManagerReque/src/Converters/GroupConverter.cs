/*
 * Leaves values unchanged on the way to the target. On the way back, it turns a selected
 * SAPGroupModel into its Description string and passes null through. ProvideValue only defers to
 * BaseConverter, so the converter is supplied however that base class provides it.
 */
using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
using System;
using System.Windows.Data;
using CylaLia.LabelPrinting.Manager.Requests.Models;
using System.Globalization;

namespace CylaLia.LabelPrinting.Manager.Requests.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class GroupConverter : BaseConverter, IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return base.ProvideValue(serviceProvider);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value != null ? ((SAPGroupModel)value).Description : value;
        }
    }
}
