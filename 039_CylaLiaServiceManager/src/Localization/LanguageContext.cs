using System.Globalization;

namespace CylaLia.ServiceManager.Localization
{
    /// <summary>
    /// The language the programs show; App.OnStartup sets Culture from the UI culture.
    /// </summary>
    public class LanguageContext
    {
        private static readonly LanguageContext instance = new LanguageContext();
        public static LanguageContext Instance { get { return instance; } }

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;
    }
}
