using System;
using System.Globalization;
using System.Windows.Data;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Resources.Translations;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// The batch scanning dialog's title for the step it is at (BatchScanningModelState: Bin, Batch,
    /// Qty): the step's translated name, else the step's own name.
    /// </summary>
    public class TitleDialogConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is BatchScanningModelState state))
                return null;
            return Translations.ResourceManager.GetString(state.ToString(), Translations.Culture) ?? state.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
