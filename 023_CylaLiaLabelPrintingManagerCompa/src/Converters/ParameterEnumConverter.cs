/*
 * Turns a property name into the matching ParametersModel from ParametersMappers, and turns a
 * ParametersModel back into its PropertyName. Null or empty input passes through unchanged in both
 * directions.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Core.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    [ValueConversion(typeof(ParametersModel), typeof(string))]
    public class ParameterEnumConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.ToString() == "") return value;
            

            // A fresh mapping list is requested on every conversion. No result is cached here.
            var parameters = ParametersMappers.GetParametersMappings();
            // The comparison is case-sensitive, so "itemcode" will not match "ItemCode". When no
            // mapping matches, the result is null.
            ParametersModel val = parameters.FirstOrDefault(c => c.PropertyName.Equals(value.ToString(), StringComparison.InvariantCulture));

            return val;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null||value.ToString()=="") return value;
            // A non-empty value that is not a ParametersModel makes this cast throw.
            ParametersModel val = (ParametersModel)value;

            return val.PropertyName;
        }
    }
}
