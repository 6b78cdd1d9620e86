/*
 * Turns a TransactionTypesTR record into display text by looking up its U_Name in
 * StaticData.TransactionTypes. On the way back it yields the record's U_Description. Both
 * directions return null unchanged.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    [ValueConversion(typeof(Requests.Models.SAPGroupModel), typeof(string))]
    public class ObjectTypeConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return value;
            // For any non-null value that is not a TransactionTypesTR, this direct cast throws
            // InvalidCastException.
            var val = (TransactionTypesTR)value;

            var name = StaticData.TransactionTypes[val.U_Name.ToString()];

            return name;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return value;
            // ConvertBack also expects the record itself, not a string, so the bound target must
            // hand back a TransactionTypesTR.
            var val = (TransactionTypesTR)value;

            return val.U_Description;
        }
    }
}
