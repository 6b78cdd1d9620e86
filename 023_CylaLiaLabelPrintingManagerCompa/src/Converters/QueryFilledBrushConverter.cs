/*
 * Colours an element when its bound text is filled in. Any non-blank string yields one shared
 * brush. Null, empty or whitespace-only text yields DependencyProperty.UnsetValue, so the binding
 * falls back instead of setting a colour. The conversion works one way only.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Manager.Infrastructure.Converters;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    [ValueConversion(typeof(string), typeof(System.Windows.Media.Brush))]
    public class QueryFilledBrushConverter : BaseConverter, IValueConverter
    {
        /// <summary>
        /// A single instance is created once and returned for every filled value.
        /// </summary>
        private static readonly Brush FilledBrush = CreateFilledBrush();

        private static Brush CreateFilledBrush()
        {
            var brush = new SolidColorBrush(Color.FromRgb(46, 125, 50));
            // Freezing makes the brush immutable, which lets this one static instance be shared
            // across elements and threads.
            brush.Freeze();
            return brush;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                return FilledBrush;

            return DependencyProperty.UnsetValue;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) => base.ProvideValue(serviceProvider);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No value is pushed back to the source.
            return DependencyProperty.UnsetValue;
        }
    }
}
