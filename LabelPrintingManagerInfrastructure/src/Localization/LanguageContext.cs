using System.Globalization;
using System.Threading;

namespace CylaLia.LabelPrinting.Manager.Infrastructure.Localization
{
    /// <summary>
    /// The language the manager shows; the server settings screen sets it when the language is changed, and the
    /// manager's threads take it as their UI culture from then on.
    /// </summary>
    public class LanguageContext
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
                CultureInfo.DefaultThreadCurrentUICulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
            }
        }
    }
}
