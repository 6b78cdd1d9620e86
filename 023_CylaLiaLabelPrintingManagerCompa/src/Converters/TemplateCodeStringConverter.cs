/*
 * Turns a template key string into a TemplatesDefinitionTR for display. The name comes from
 * StaticData.Dict. ConvertBack reduces such a record back to its DocEntry text, so the two
 * directions round-trip.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
    [ValueConversion(typeof(TemplatesDefinitionTR), typeof(string))]
    public class TemplateCodeStringConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, if "12" is a key and Dict["12"] is "Box", the result is a record with
            // DocEntry 12 and U_Name "Box". Unknown keys are returned unchanged.
            if (value != null && StaticData.Dict.ContainsKey(value.ToString()))
            {
                return new TemplatesDefinitionTR
                {
                    DocEntry = Int32.Parse(value.ToString()),
                    U_Name = StaticData.Dict[value.ToString()]
                };
            }
            else
                return value;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TemplatesDefinitionTR)) return value;

            var val = (TemplatesDefinitionTR)value;

            return val.DocEntry.ToString();
        }
    }
}
