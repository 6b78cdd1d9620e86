/*
 * Converts a bound collection of grid column filters to the single filter at index 4; a null
 * source passes through, and ConvertBack returns whatever value it receives unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using CylaLia.LabelPrinting.Manager.Requests.Models;

namespace CylaLia.LabelPrinting.Manager.Requests.Converters
{
    public class GridFilterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null ? ((ObservableCollection<GridColumnFilter>)value)[4] : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
