// Replacement of WPFLocalizeExtension's LocalizeDictionary (the package is not served here): the one instance
// holding the UI culture, raising PropertyChanged when it is set.
using System.ComponentModel;
using System.Globalization;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary : INotifyPropertyChanged
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        private CultureInfo culture = CultureInfo.CurrentUICulture;

        public event PropertyChangedEventHandler PropertyChanged;

        public CultureInfo Culture
        {
            get => culture;
            set { culture = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Culture))); }
        }
    }
}
