/*
 * Parses bound text into TypeEnum2 and writes the member name back as text. Null input yields
 * Number instead of null.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;

    [ValueConversion(typeof(TypeEnum2), typeof(string))]
    public class Types2EnumConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TypeEnum2 ret = TypeEnum2.Number;
            if (value != null)
            {

                // The parse is case-sensitive and accepts member names or numeric text. For
                // example, "Sql" and "2" both give Sql, while "sql" fails.
                bool res=Enum.TryParse<TypeEnum2>(value.ToString(), out ret);
                if (res)
                    return (TypeEnum2)ret;
                else
                    return null;

            }
            else
                return (TypeEnum2)ret;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
                // A null value gives null.
                return value?.ToString();
        }
    }
}
