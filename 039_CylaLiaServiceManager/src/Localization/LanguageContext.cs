using System.ComponentModel;
using System.Globalization;

namespace CylaLia.ServiceManager.Localization
{
    /// <summary>
    /// The language the programs show; App.OnStartup sets Culture from the UI culture.
    /// </summary>
    public class LanguageContext : INotifyPropertyChanged
    {
        private static readonly LanguageContext instance = new LanguageContext();
        public static LanguageContext Instance { get { return instance; } }

        private CultureInfo culture = CultureInfo.CurrentUICulture;

        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Culture"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
