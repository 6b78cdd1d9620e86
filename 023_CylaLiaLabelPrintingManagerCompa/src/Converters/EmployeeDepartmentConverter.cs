/*
 * Maps between department entries and text for WPF bindings through the shared
 * StaticData.Departments dictionary. Convert looks up by value and returns the key, while
 * ConvertBack looks up by key and returns the value. Text that ConvertBack does not recognise is
 * stored in that shared dictionary under "-777". Convert later gives that text back for "-777".
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    [ValueConversion(typeof(Requests.Models.SAPGroupModel), typeof(string))]
    public class EmployeeDepartmentConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return value;
            if (value.ToString() == "-666") return "All";
            if (value.ToString() == "-777") return StaticData.Departments["-777"];
            // This is a reverse lookup that matches on the dictionary's values. When nothing
            // matches, FirstOrDefault returns a default pair, so the result is a null Key.
            return StaticData.Departments.FirstOrDefault(c => c.Value == value.ToString()).Key;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return value;

            string val = value.ToString();
            if (StaticData.Departments.ContainsKey(val)) return StaticData.Departments[val];

            // Any unknown text overwrites or creates the single "-777" entry, so only the latest
            // free text is kept. The change is visible to every user of StaticData.Departments.
            if (!StaticData.Departments.ContainsKey("-777"))
                StaticData.Departments.Add("-777", value.ToString());
            else
                StaticData.Departments["-777"] = value.ToString();

            return "-777";
        }
    }
}
