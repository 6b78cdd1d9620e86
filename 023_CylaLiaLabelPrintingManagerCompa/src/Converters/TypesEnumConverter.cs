/*
 * Parses bound text into TypeEnum and writes the member name back as text. Unlike
 * Types2EnumConverter, null input stays null here instead of becoming a default.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;

    [ValueConversion(typeof(TypeEnum), typeof(string))]
    public class TypesEnumConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TypeEnum ret = TypeEnum.Parameter;
            if (value != null)
            {
                // The parse is case-sensitive and accepts names or numeric text. For example,
                // "Parameter" or "1" both give Parameter. The initial value of ret is overwritten
                // here.
                bool res=Enum.TryParse<TypeEnum>(value.ToString(), out ret);
                if (res)
                    return (TypeEnum)ret;
                else
                    return null;
                
            }
            else
                return value;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
                // A null value stays null.
                return value?.ToString();
        }
    }
}
